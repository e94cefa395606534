/*
 * Response for the available article query. It holds the base status and messages plus an Articles
 * array that stays null unless a query fills it.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    public class AvailableArticleResponse : BaseResponse
    {
        public AvailableArticleResponse()
        {
        }

        public AvailableArticleResponse(ResponseData responseData, ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public Article[] Articles { get; set; }
    }
}
