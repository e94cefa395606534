using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    /// <summary>
    /// Returns the exchange the server recorded, with its date. Exchange stays null when the call
    /// failed or the server refused it.
    /// </summary>
    public class ExchangeResponse : BaseResponse
    {
        public ExchangeResponse()
        {
        }

        public ExchangeResponse(ResponseData responseData,
                                ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public SaleProviderContext.Entity.Exchange Exchange { get; set; }
    }
}
