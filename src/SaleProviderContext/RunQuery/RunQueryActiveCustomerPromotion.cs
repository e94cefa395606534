/*
 * Queries the active promotions for one customer at a branch office and wraps the adapted list in
 * a promotion response.
 */
using System;
using System.Linq;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunQueryActiveCustomerPromotion : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, ActivePromotionResponse>
    {
        protected override ActivePromotionResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            // If the id string does not parse, TryParse leaves customerGuid at its default value
            // and the query still runs with it.
            Guid.TryParse((string)args[0], out var customerGuid);
            // args[1] is the serialized local time zone string and args[2] is the branch office
            // Guid.
            var response = service.QueryActiveCustomerPromotion(customerGuid, (string)args[1], (System.Guid)args[2]);

            // A null status gives Ok, and the service's business rules become the Business
            // messages.
            var result = new ActivePromotionResponse(null, response.BusinessRules.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray())
            {
                Promotions = AdaptHelper.PromotionListFromDto(response.Promotions),
            };
            return result;
        }
    }
}
