/*
 * Carries the point exchange options returned by the active-exchange-option query, together with
 * the response data and business-rule data kept by the base response.
 */
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    public class ActiveExchangeOptionResponse : BaseResponse
    {
        /// <summary>
        /// Leaves ExchangeOptions null until a caller assigns it.
        /// </summary>
        public ActiveExchangeOptionResponse()
        {
        }

        /// <summary>
        /// Both data arguments go unchanged to the base constructor, and businessData defaults to
        /// null when omitted.
        /// </summary>
        public ActiveExchangeOptionResponse(
            ResponseData responseData,
            ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        /// <summary>
        /// Opciones de Intercambio de Puntos encontrados para la Operación solicitada.
        /// </summary>
        public ExchangeOption[] ExchangeOptions { get; set; }
    }
}
