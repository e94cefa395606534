/*
 * Fetches one article from the sale provider service and adapts it into an ArticleResponse, along
 * with any business rules the server returned; RunServerQuery handles the connection and the
 * errors.
 */
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response;
using System;
using System.Linq;
using System.ServiceModel;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.RunQuery
{
    internal class RunGetArticle : RunServerQuery<ArticleResponse>
    {
        protected override ArticleResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args)
        {
            // args[0] must be a boxed int and args[1] a boxed Guid; anything else throws and comes
            // back as the Fail code.
            var localResponse = saleSvc.GetArticle((int)args[0], (Guid)args[1]);
            var response = new ArticleResponse(null, localResponse.BusinessRules.Select(r => new ResponseData()
            {
                Code = r.Code,
                Message = r.Message
            }).ToArray())
            {
                Article = AdaptHelper.ArticleFromDto(localResponse.Article)
            };

            return response;
        }
    }
}
