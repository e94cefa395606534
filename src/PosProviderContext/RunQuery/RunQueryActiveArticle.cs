/*
 * Queries the active articles for a Guid from the sale provider service and returns them, with the
 * server's business rules, as an ActiveArticleResponse.
 */
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response;
using System;
using System.Linq;
using System.ServiceModel;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.RunQuery
{
    internal class RunQueryActiveArticle : RunServerQuery<ActiveArticleResponse>
    {
        protected override ActiveArticleResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args)
        {
            var localResponse = saleSvc.QueryActiveArticle((Guid)args[0]);
            // Passing null keeps the Ok status, so any rules the server reports travel with a
            // successful response.
            var response = new ActiveArticleResponse(null, localResponse.BusinessRules.Select(r => new ResponseData()
            {
                Code = r.Code,
                Message = r.Message
            }).ToArray())
            {
                // AdaptHelper converts the server list into the COM-side Article array.
                Articles = AdaptHelper.ArticleListFromDto(localResponse.Articles)
            };

            return response;
        }
    }
}
