/*
 * Sends a code and a branch office id to the sale provider proxy and returns the branch office the
 * service reports, with any business rule messages.
 */
using System.Linq;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.RunQuery;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    internal class RunValidateBranchOffice : RunServerQuery<SaleProviderSvcProxy, ISaleProviderApplicationService, ValidateBranchOfficeResponse>
    {
        protected override ValidateBranchOfficeResponse RunCommand(SaleProviderSvcProxy service, params object[] args)
        {
            // The Guid comes first here and the code string second, the reverse of the queries,
            // where the Guid comes last.
            var response = service.ValidateBranchOffice((System.Guid)args[0], (string)args[1]);

            // A null status gives Ok, and business rules become Business messages.
            var result = new ValidateBranchOfficeResponse(null, response.BusinessRules.Select(r => new ResponseData { Code = r.Code, Message = r.Message }).ToArray())
            {
                BranchOffice = AdaptHelper.BranchOfficeFromDto(response.BranchOffice)
            };
            return result;
        }
    }
}
