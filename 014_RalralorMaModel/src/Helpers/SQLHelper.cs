namespace Ralralor.Ma.Helpers
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// SQL naming checks.
    /// </summary>
    public static class SQLHelper
    {
        /// <summary>
        /// Words reserved by standard SQL or by the supported databases (SQL Server, Oracle,
        /// MySQL), which cannot name a column without quoting.
        /// </summary>
        private static readonly HashSet<string> ReservedWords = new HashSet<string>(
            ("ADD ALL ALTER AND ANY AS ASC AUTHORIZATION BACKUP BEGIN BETWEEN BREAK BROWSE BULK BY CASCADE CASE CHECK CLOSE "
             + "CLUSTERED COLLATE COLUMN COMMIT COMPUTE CONNECT CONSTRAINT CONTAINS CONTINUE CONVERT CREATE CROSS CURRENT "
             + "CURRENT_DATE CURRENT_TIME CURRENT_TIMESTAMP CURRENT_USER CURSOR DATABASE DECLARE DEFAULT DELETE DENY DESC "
             + "DISTINCT DISTRIBUTED DOUBLE DROP ELSE END ESCAPE EXCEPT EXEC EXECUTE EXISTS EXIT FETCH FILE FOR FOREIGN FROM "
             + "FULL FUNCTION GOTO GRANT GROUP HAVING IDENTITY IF IN INDEX INNER INSERT INTERSECT INTO IS JOIN KEY KILL LEFT "
             + "LIKE LIMIT MERGE MINUS NATURAL NOT NULL OF OFF ON OPEN OPTION OR ORDER OUTER OVER PERCENT PRIMARY PRINT "
             + "PROCEDURE PUBLIC RAISERROR READ REFERENCES RESTRICT RETURN REVOKE RIGHT ROLLBACK ROW ROWNUM ROWS SCHEMA SELECT "
             + "SESSION_USER SET SOME SYSDATE TABLE THEN TO TOP TRAN TRANSACTION TRIGGER TRUNCATE UNION UNIQUE UPDATE USE "
             + "USER USING VALUES VIEW WHEN WHERE WHILE WITH").Split(' '),
            StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Checks that a name can be used as a column name: not empty and not a reserved word.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>True when the name is usable.</returns>
        public static bool IsValidColumn(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && !ReservedWords.Contains(name.Trim());
        }
    }
}
