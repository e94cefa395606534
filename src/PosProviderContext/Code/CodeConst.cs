/*
 * Holds one shared ResponseCodeTable, created on the first read of ResponseCode and handed back by
 * later reads.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Code.Tables;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Code
{
    /// <summary>
    /// Implement here all constant values.
    /// </summary>
    public static class CodeConst
    {
        /// <summary>
        /// Null until ResponseCode is first read.
        /// </summary>
        private static ResponseCodeTable responseCode;
        public static ResponseCodeTable ResponseCode { get { return responseCode ?? (responseCode = new ResponseCodeTable()); } }
    }
}
