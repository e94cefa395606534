using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    /// <summary>
    /// Returns the promotions active now at the till, or for one customer. Promotions stays null
    /// until a query fills it.
    /// </summary>
    public class ActivePromotionResponse : BaseResponse
    {
        public ActivePromotionResponse()
        {
        }

        public ActivePromotionResponse(ResponseData responseData,
                                       ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public SaleProviderContext.Entity.Promotion[] Promotions { get; set; }
    }
}
