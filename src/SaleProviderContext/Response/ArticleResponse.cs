/*
 * Wraps one article entity in a BaseResponse. The empty constructor leaves Article unset; the
 * other passes the response data and optional business data to the base.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    public class ArticleResponse : BaseResponse
    {
        public ArticleResponse()
        {
        }

        public ArticleResponse(ResponseData responseData,
                               ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public SaleProviderContext.Entity.Article Article { get; set; }
    }
}
