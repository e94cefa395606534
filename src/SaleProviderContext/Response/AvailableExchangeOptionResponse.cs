/*
 * Returns an array of exchange options on top of the BaseResponse fields. Both constructors leave
 * ExchangeOptions null until it is assigned; the second passes response and optional business data
 * to the base.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    public class AvailableExchangeOptionResponse : BaseResponse
    {
        public AvailableExchangeOptionResponse()
        {
        }

        public AvailableExchangeOptionResponse(ResponseData responseData,
                                 ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public SaleProviderContext.Entity.ExchangeOption[] ExchangeOptions { get; set; }
    }
}
