/*
 * Checks a branch office, given a Guid and a string, against the sale provider service and returns
 * the adapted branch office with the server's business rules.
 */
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Response;
using System;
using System.Linq;
using System.ServiceModel;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.RunQuery
{
    internal class RunValidateBranchOffice : RunServerQuery<ValidateBranchOfficeResponse>
    {
        protected override ValidateBranchOfficeResponse RunCommand(SaleProviderSvcProxy saleSvc, params object[] args)
        {
            // A null args[1] passes through as a null string, but a null args[0] fails to unbox
            // and Run reports Fail.
            var localResponse = saleSvc.ValidateBranchOffice((Guid)args[0], (string)args[1]);

            var response = new ValidateBranchOfficeResponse(null, localResponse.BusinessRules.Select(r => new ResponseData()
            {
                Code = r.Code,
                Message = r.Message
            }).ToArray())
            {
                BranchOffice = AdaptHelper.BranchOfficeFromDto(localResponse.BranchOffice)
            };

            return response;
        }
    }
}
