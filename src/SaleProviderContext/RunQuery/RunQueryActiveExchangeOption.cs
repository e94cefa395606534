/*
 * Runs the active-exchange-option query on the sale provider service proxy and turns its reply
 * into an ActiveExchangeOptionResponse.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunQueryActiveExchangeOption :
        RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService,
            ActiveExchangeOptionResponse>
    {
        /// <summary>
        /// Positional arguments must come in order: a string first, then a boxed Guid; a wrong type
        /// at either position throws InvalidCastException.
        /// </summary>
        protected override ActiveExchangeOptionResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            var externalResponse =  service.QueryActiveExchangeOption((string)args[0], (System.Guid)args[1]);

            // Passes null as the main response data and maps each external business rule to a
            // ResponseData with the same code and message.
            return new ActiveExchangeOptionResponse(null,
                externalResponse.BusinessRules.Select(r => new ResponseData() { Code = r.Code, Message = r.Message }).ToArray())
            {
                // AdaptHelper converts the external exchange option objects into the response's
                // ExchangeOption array.
                ExchangeOptions = AdaptHelper.ExchangeOptionListFromDto(externalResponse.ExchangeOptions)
            };
        }
    }
}
