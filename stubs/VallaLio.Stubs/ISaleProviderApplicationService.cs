// Stand-in for the loyalty server's client contract, written from the calls the RunQuery classes make.
using System;
using System.ServiceModel;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;

namespace VallaLio.Solution.LoyaltyApplication.Service
{
    [ServiceContract]
    public interface ISaleProviderApplicationService
    {
        [OperationContract]
        SaleProviderCustomerResponseDto GetCustomerByCard(string number, Guid branchOfficeId);

        [OperationContract]
        SaleProviderCustomerResponseDto GetCustomerByUid(string uidCode, string uidSerie, Guid branchOfficeId);

        [OperationContract]
        SaleProviderSaleResponseDto AddSale(SaleProviderSaleDto sale, Guid branchOfficeId);

        [OperationContract]
        SaleProviderExchangeResponseDto AddExchange(SaleProviderExchangeDto exchange, Guid branchOfficeId);

        [OperationContract]
        SaleProviderArticleListResponseDto QueryAvailableArticle(Guid branchOfficeId);

        [OperationContract]
        SaleProviderArticleListResponseDto QueryActiveArticle(Guid branchOfficeId);

        [OperationContract]
        SaleProviderExchangeOptionListResponseDto QueryAvailableExchangeOption(string timeZone, Guid branchOfficeId);

        [OperationContract]
        SaleProviderPromotionListResponseDto QueryActivePromotion(string timeZone, Guid branchOfficeId);

        [OperationContract]
        SaleProviderPromotionDetailedListResponseDto QueryAvailablePromotion(string timeZone, Guid branchOfficeId);

        [OperationContract]
        SaleProviderPromotionListResponseDto QueryActiveCustomerPromotion(Guid customerId, string timeZone, Guid branchOfficeId);

        [OperationContract]
        SaleProviderArticleResponseDto GetArticle(int articleId, Guid branchOfficeId);

        [OperationContract]
        SaleProviderBranchOfficeResponseDto ValidateBranchOffice(Guid branchOfficeId, string code);
    }
}
