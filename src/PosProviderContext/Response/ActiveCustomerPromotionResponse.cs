/*
 * Carries a customer's active promotions, adding a promotion array to the base response's status
 * and business data.
 */
using System.Runtime.InteropServices;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Entity;
using VallaLio.Solution.LoyaltyPosProvider.Code;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response
{
    /// <summary>
    /// AutoDual exposes these members to COM clients through a dual interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class ActiveCustomerPromotionResponse : BaseResponse
    {
        /// <summary>
        /// Neither constructor sets this, so it stays null until assigned.
        /// </summary>
        public Promotion[] Promotions { get; set; }

        /// <summary>
        /// COM clients can only create the class through a public parameterless constructor.
        /// </summary>
        public ActiveCustomerPromotionResponse() { }

        public ActiveCustomerPromotionResponse(ResponseData responseData, ResponseData[] businessData = null) : base(responseData, businessData) { }
    }
}
