/*
 * Asks the sale provider service for the active promotions matching two Guids and returns them as
 * an ActivePromotionResponse with the server's business rules.
 */
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response;
using System;
using System.Linq;
using System.ServiceModel;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.RunQuery
{
    internal class RunQueryActiveCustomerPromotion : RunServerQuery<ActivePromotionResponse>
    {
        protected override ActivePromotionResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args)
        {
            // Both arguments must be boxed Guids; a null one throws on unboxing, and the base Run
            // reports Fail.
            var localResponse = saleSvc.QueryActiveCustomerPromotion((Guid)args[0], (Guid)args[1]);

            // Each server rule keeps its own code and message.
            var response = new ActivePromotionResponse(null, localResponse.BusinessRules.Select(r => new ResponseData()
            {
                Code = r.Code,
                Message = r.Message
            }).ToArray())
            {
                Promotions = AdaptHelper.PromotionListFromDto(localResponse.Promotions)
            };

            return response;
        }
    }
}
