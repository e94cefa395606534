/*
 * Fetches one article by id for a branch office through the sale provider proxy and wraps it in an
 * article response.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunGetArticle : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, ArticleResponse>
    {
        protected override ArticleResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            // args must be the int article id followed by the branch office Guid. A wrong type
            // throws InvalidCastException, which Run reports as Fail.
            var response = service.GetArticle((int)args[0], (System.Guid)args[1]);

            // A null status means Ok, and the service's business rules become the Business
            // messages.
            var result = new ArticleResponse(null, response.BusinessRules.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray())
            {
                Article = AdaptHelper.ArticleFromDto(response.Article)
            };
            return result;
        }
    }
}
