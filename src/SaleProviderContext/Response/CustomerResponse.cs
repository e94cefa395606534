using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    /// <summary>
    /// Returns one customer to the till. Customer stays null when the server found none, or when
    /// the call failed.
    /// </summary>
    public class CustomerResponse : BaseResponse
    {
        public CustomerResponse()
        {
        }

        public CustomerResponse(ResponseData responseData,
                                ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public SaleProviderContext.Entity.Customer Customer { get; set; }
    }
}
