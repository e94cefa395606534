using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response;
using System;
using System.Linq;
using System.ServiceModel;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.RunQuery
{
    internal class RunQueryActivePromotion : RunServerQuery<ActivePromotionResponse>
    {
        protected override ActivePromotionResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args)
        {
            // args[0] must be a boxed Guid; any other type throws InvalidCastException, which Run
            // turns into its coded response.
            var localResponse = saleSvc.QueryActivePromotion((Guid)args[0]);

            // Service business rules become the Business list while Response stays Ok, because
            // null is passed for it.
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
