/*
 * Runs the active-article query on the sale provider service proxy and turns its reply into an
 * ActiveArticleResponse.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunQueryActiveArticle :
        RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService,
            ActiveArticleResponse>
    {
        /// <summary>
        /// args[0] must be a boxed Guid, otherwise the unboxing cast throws InvalidCastException.
        /// </summary>
        protected override ActiveArticleResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            var externalResponse =  service.QueryActiveArticle((System.Guid)args[0]);

            // Passes null as the main response data and maps each external business rule to a
            // ResponseData with the same code and message, keeping their order.
            return new ActiveArticleResponse(null,
                externalResponse.BusinessRules.Select(r => new ResponseData() { Code = r.Code, Message = r.Message }).ToArray())
            {
                // AdaptHelper converts the external article objects into the response's Article
                // array.
                Articles = AdaptHelper.ArticleListFromDto(externalResponse.Articles)
            };
        }
    }
}
