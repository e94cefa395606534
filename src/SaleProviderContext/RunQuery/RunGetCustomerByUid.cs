/*
 * Looks up one customer by the uid code and serie pair through the proxy, then builds the
 * CustomerResponse the same way the card lookup does. The business rules are copied into
 * ResponseData, the customer is adapted from its DTO, and the outcome is left null.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunGetCustomerByUid : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, CustomerResponse>
    {
        /// <summary>
        /// Expects args as (string uidCode, string uidSerie, Guid branchOfficeId), the order used by
        /// SaleProviderService.GetCustomerByUid.
        /// </summary>
        protected override CustomerResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            // The two strings go in the order code, then serie. Swapping them causes no cast
            // error, only a lookup of the wrong pair.
            var response = service.GetCustomerByUid((string)args[0], (string)args[1], (System.Guid)args[2]);

            var result = new CustomerResponse(null, response.BusinessRules.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray())
            {
                Customer = AdaptHelper.CustomerFromDto(response.Customer)
            };
            return result;
        }
    }
}
