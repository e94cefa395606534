/*
 * Requests a branch office's available promotions as detailed entries and returns them with any
 * business rule messages.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunQueryAvailablePromotion : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, AvailablePromotionResponse>
    {
        protected override AvailablePromotionResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            // args[0] is the serialized local time zone and args[1] is the branch office Guid, the
            // order that QueryAvailablePromotion in the service uses.
            var response = service.QueryAvailablePromotion((string)args[0], (System.Guid)args[1]);

            var result = new AvailablePromotionResponse(null, response.BusinessRules.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray())
            {
                // Uses the detailed promotion adapter, unlike the customer promotion query.
                Promotions = AdaptHelper.PromotionDetailedListFromDto(response.Promotions),
            };
            return result;
        }
    }
}
