/*
 * Sends one sale to the server through the proxy's AddSale and wraps the reply in a SaleResponse.
 * It copies every business rule into a ResponseData and adapts the recorded sale back to the Sale
 * entity, and the outcome argument is left null.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunAddSale : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, SaleResponse>
    {
        /// <summary>
        /// Expects args as (SaleProviderSaleDto sale, Guid branchOfficeId); the sale comes back as
        /// the server recorded it.
        /// </summary>
        protected override SaleResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            // The casts throw InvalidCastException if the caller passes the arguments in another
            // order or as other types.
            var response = service.AddSale((SaleProviderSaleDto)args[0], (System.Guid)args[1]);

            var result = new SaleResponse(null, response.BusinessRules.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray())
            {
                Sale = AdaptHelper.SaleFromDto(response.Sale)
            };
            return result;
        }
    }
}
