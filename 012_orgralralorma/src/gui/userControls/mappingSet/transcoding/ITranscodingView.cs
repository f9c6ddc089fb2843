/*
 * Contract for a transcoding editor view: filling, clearing and populating the GUI, matching a
 * data set column to a DSD component, importing and exporting rules or codes, validating and
 * saving.
 */
using System;
using org.ralralor.ma.gui.Dialogs;
using Ralralor.Ma.Model;

namespace org.ralralor.ma.gui.userControls.mappingSet.transcoding
{
    internal interface ITranscodingView
    {
        bool ShowSync { get; }

        TranscodingTableInfo TableInfo { get; }

        int autoMatch(string fromColumn, string toComponent);

        /// <summary>
        /// Callers of this string overload get a compiler warning that points them to the
        /// DataSetColumn and DsdComponent overload, which returns nothing instead of an int.
        /// </summary>
        [Obsolete("Use the autoMatchDescription(DataSetColumn fromColumn, DsdComponent toComponent)")]
        int autoMatchDescription(string fromColumn, string toComponent);

        /// <summary>
        /// The dialog argument may be omitted, in which case null is passed.
        /// </summary>
        void autoMatchDescription(DataSetColumn fromColumn, DsdComponent toComponent, TranscodingDialog transcodingDialog = null);

        void clear();

        void exportRules(string fileName);

        void fill();

        string getExpression();

        bool hasRules();

        void importCodes(string fileName);

        void importRules(string fileName);

        void populateGui();

        void save();

        bool showActionComboBox();

        void showEmpty();

        bool showExport();

        bool showExpression();

        void Sync();

        bool validate();

        void getAssociations(DataSetColumn fromColumn, DsdComponent toComponent, TranscodingDialog transcodingDialog);
    }
}
