/*
 * Asks the sale provider proxy for a branch office's available articles and returns them with the
 * call's business rule messages.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunQueryAvailableArticle : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, AvailableArticleResponse>
    {
        protected override AvailableArticleResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            // Only args[0] is read, and it must be the branch office Guid.
            var response = service.QueryAvailableArticle((System.Guid)args[0]);

            // A null status means Ok, and the Articles array comes from the adapter applied to the
            // returned DTOs.
            var result = new AvailableArticleResponse(null, response.BusinessRules.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray())
            {
                Articles = AdaptHelper.ArticleListFromDto(response.Articles),
            };
            return result;
        }
    }
}
