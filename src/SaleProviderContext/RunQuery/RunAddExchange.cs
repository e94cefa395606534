/*
 * Runs one AddExchange command on the server proxy and turns its answer into an ExchangeResponse.
 * Each business rule becomes a ResponseData, and the returned exchange is adapted back to the
 * entity. The outcome argument is passed as null, so only the rules and the exchange are set here.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunAddExchange : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, ExchangeResponse>
    {
        /// <summary>
        /// Expects args as (SaleProviderExchangeDto exchange, Guid branchOfficeId); the exchange
        /// comes back as the server recorded it.
        /// </summary>
        protected override ExchangeResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            var response = service.AddExchange((SaleProviderExchangeDto)args[0], (System.Guid)args[1]);

            // A rule with Code 5 and Message "x" becomes ResponseData { Code = 5, Message = "x" },
            // and the rules keep the server's order.
            var result = new ExchangeResponse(null, response.BusinessRules.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray())
            {
                Exchange = AdaptHelper.ExchangeFromDto(response.Exchange)
            };
            return result;
        }
    }
}
