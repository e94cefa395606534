/*
 * Defines the COM-visible promotion counterpart of the exchange-option response. Both constructors
 * forward to BaseResponse, and Promotions stays null until a caller assigns the array, for example
 * from PromotionDetailedListFromDto.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Entity;
using System.Runtime.InteropServices;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class AvailablePromotionResponse : BaseResponse
    {
        public AvailablePromotionResponse()
            : base()
        {
        }
        public AvailablePromotionResponse(ResponseData responseData, ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }
        public Entity.PromotionDetailed[] Promotions { get; set; }
    }
}
