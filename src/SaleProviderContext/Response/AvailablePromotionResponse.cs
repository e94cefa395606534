/*
 * Returns detailed promotions on top of the BaseResponse fields. Each constructor leaves
 * Promotions null until it is assigned; the second passes response data and optional business data
 * to the base class.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    public class AvailablePromotionResponse : BaseResponse
    {
        public AvailablePromotionResponse()
        {
        }

        public AvailablePromotionResponse(ResponseData responseData,
                                 ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public SaleProviderContext.Entity.PromotionDetailed[] Promotions { get; set; }
    }
}
