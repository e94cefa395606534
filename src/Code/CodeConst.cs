/*
 * Exposes a response code table that is created on the first read and reused for every later read,
 * so all callers share one instance.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.Code.Tables;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.Code
{
    public static class CodeConst
    {
        private static ResponseCodeTable responseCode;
        public static ResponseCodeTable ResponseCode
        {
            get { return responseCode ?? (responseCode = new ResponseCodeTable()); }
        }
    }
}
