/*
 * Defines a COM-visible response that carries an array of detailed exchange options on top of
 * BaseResponse. Both constructors only forward to the base, and ExchangeOptions stays null until a
 * caller sets it.
 */
using System.Runtime.InteropServices;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Entity;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response
{
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComVisible(true)]
    public class AvailableExchangeOptionResponse : BaseResponse
    {
        public AvailableExchangeOptionResponse()
            : base()
        {
        }
        public AvailableExchangeOptionResponse(ResponseData responseData, ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }
        public Entity.ExchangeOptionDetailed[] ExchangeOptions { get; set; }
    }
}
