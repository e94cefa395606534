/*
 * Asks the sale provider service for the promotions available for a Guid and returns their
 * detailed form as an AvailablePromotionResponse, with the server's business rules.
 */
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response;
using System;
using System.Linq;
using System.ServiceModel;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.RunQuery
{
    internal class RunQueryAvailablePromotion : RunServerQuery<AvailablePromotionResponse>
    {
        protected override AvailablePromotionResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args)
        {
            // A missing args[0] throws IndexOutOfRangeException, which the catch-all in Run
            // reports as Fail.
            var localResponse = saleSvc.QueryAvailablePromotion((Guid)args[0]);

            var response = new AvailablePromotionResponse(null, localResponse.BusinessRules.Select(r => new ResponseData()
            {
                Code = r.Code,
                Message = r.Message
            }).ToArray())
            {
                // Uses the detailed adapter, unlike the active promotion queries, which use the
                // plain list adapter.
                Promotions = AdaptHelper.PromotionDetailedListFromDto(localResponse.Promotions)
            };

            return response;
        }
    }
}
