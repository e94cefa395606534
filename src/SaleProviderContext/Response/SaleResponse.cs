using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    /// <summary>
    /// Returns the sale the server recorded, with its date. Sale stays null when the call failed.
    /// </summary>
    public class SaleResponse : BaseResponse
    {
        public SaleResponse()
        {
        }

        public SaleResponse(ResponseData responseData,
                            ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public SaleProviderContext.Entity.Sale Sale { get; set; }
    }
}
