using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Entity;
using System.Runtime.InteropServices;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response
{
    /// <summary>
    /// AutoDual exposes a class interface for both early and late binding from COM, so reordering
    /// or removing public members changes the layout that compiled clients depend on.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class ArticleResponse : BaseResponse
    {
        /// <summary>
        /// A public parameterless constructor is required for COM clients to create the object.
        /// </summary>
        public ArticleResponse()
            : base()
        {
        }
        /// <summary>
        /// Article stays null unless the caller assigns it after construction.
        /// </summary>
        public ArticleResponse(ResponseData responseData, ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }
        public Entity.Article Article { get; set; }
    }
}
