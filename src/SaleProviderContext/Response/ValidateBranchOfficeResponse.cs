using VallaLio.Solution.LoyaltyPosProvider.Service.Response;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response
{
    /// <summary>
    /// Returns the branch office whose code was checked. BranchOffice stays null when the server
    /// did not confirm the code.
    /// </summary>
    public class ValidateBranchOfficeResponse : BaseResponse
    {
        public ValidateBranchOfficeResponse()
        {
        }

        public ValidateBranchOfficeResponse(ResponseData responseData,
                                            ResponseData[] businessData = null)
            : base(responseData, businessData)
        {
        }

        public SaleProviderContext.Entity.BranchOffice BranchOffice { get; set; }
    }
}
