/*
 * COM-visible response for a list of articles, adding an Articles array to the status and business
 * rules kept by BaseResponse.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Entity;
using System.Runtime.InteropServices;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ActiveArticleResponse : BaseResponse
    {
        public ActiveArticleResponse()
            : base()
        {
        }

        public ActiveArticleResponse(ResponseData responseData, ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        /// <summary>
        /// Neither constructor sets it, so it stays null on failed runs.
        /// </summary>
        public Article[] Articles { get; set; }
    }
}
