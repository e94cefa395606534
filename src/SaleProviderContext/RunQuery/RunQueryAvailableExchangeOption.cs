/*
 * Asks the sale provider service, through the proxy its base class passes to RunCommand, for the
 * available exchange options matching a time zone string and a Guid. It returns them in an
 * AvailableExchangeOptionResponse together with the server's business rules.
 */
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
    internal class RunQueryAvailableExchangeOption : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, AvailableExchangeOptionResponse>
    {
        protected override AvailableExchangeOptionResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args)
        {
            // args[0] must be the serialized local time zone string and args[1] a boxed Guid; a
            // wrong type throws InvalidCastException, which Run turns into its coded response.
            var localResponse = saleSvc.QueryAvailableExchangeOption((string)args[0], (Guid)args[1]);

            // Null is passed as the response data, and each server rule becomes a code and message
            // pair, kept in server order.
            var response = new AvailableExchangeOptionResponse(null, localResponse.BusinessRules.Select(r => new ResponseData()
            {
                Code = r.Code,
                Message = r.Message
            }).ToArray())
            {
                // The detailed adapter turns the server's option DTOs into the response's own
                // type.
                ExchangeOptions = AdaptHelper.ExchangeOptionDetailedListFromDto(localResponse.ExchangeOptions)
            };

            return response;
        }
    }
}
