/*
 * Carries the articles returned by the active-article query, together with the response data and
 * business-rule data kept by the base response.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    public class ActiveArticleResponse : BaseResponse
    {
        /// <summary>
        /// Leaves Articles null until a caller assigns it.
        /// </summary>
        public ActiveArticleResponse()
        {
        }

        /// <summary>
        /// Both data arguments go unchanged to the base constructor, and businessData defaults to
        /// null when omitted.
        /// </summary>
        public ActiveArticleResponse(
            ResponseData responseData,
            ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public Article[] Articles { get; set; }
    }
}
