/*
 * Values are sums of powers of two, and each of them includes 1.
 */
namespace org.ralralor.ma.helpers
{
    public enum UserTypes
    {
        /// <summary>
        /// 2047 sets every bit from 1 through 1024, so it contains each of the other values.
        /// </summary>
        Administrator = 2047,

        DomainUser = 8 + 4 + 2 + 1,
        WebServiceUser = 2 + 1,
        WebServiceStructureSubmitter = 512 + 128 + 16 + 1
    }
}
