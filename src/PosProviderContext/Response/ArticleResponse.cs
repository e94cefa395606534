/*
 * COM-visible response for one article, adding an Article to the status and business rules that
 * BaseResponse keeps.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Entity;
using System.Runtime.InteropServices;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ArticleResponse : BaseResponse
    {
        public ArticleResponse()
            : base()
        {
        }

        public ArticleResponse(ResponseData responseData, ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        /// <summary>
        /// Null after a failed run, because a failed run sets only the inherited properties.
        /// </summary>
        public Article Article { get; set; }
    }
}
