using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;
using System;
using System.Linq;
using System.ServiceModel;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunQueryActivePromotion : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, ActivePromotionResponse>
    {
        protected override ActivePromotionResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args)
        {
            // args[0] must be the serialized local time zone string and args[1] a boxed Guid; any
            // other type throws InvalidCastException, which Run turns into its coded response.
            var localResponse = saleSvc.QueryActivePromotion((string)args[0], (Guid)args[1]);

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
