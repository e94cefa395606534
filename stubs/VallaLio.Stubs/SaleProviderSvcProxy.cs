// Stand-in for the loyalty server's client proxy, written from the calls the RunQuery classes make:
// each call goes over the WCF channel to the server.
using System;
using VallaLio.Seed.NLayer.Application;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;

namespace VallaLio.Solution.LoyaltyApplication.Service
{
    public class SaleProviderSvcProxy : ApplicationClientBase<ISaleProviderApplicationService>, ISaleProviderApplicationService
    {
        public SaleProviderCustomerResponseDto GetCustomerByCard(string number, Guid branchOfficeId)
        {
            return Channel.GetCustomerByCard(number, branchOfficeId);
        }

        public SaleProviderCustomerResponseDto GetCustomerByUid(string uidCode, string uidSerie, Guid branchOfficeId)
        {
            return Channel.GetCustomerByUid(uidCode, uidSerie, branchOfficeId);
        }

        public SaleProviderSaleResponseDto AddSale(SaleProviderSaleDto sale, Guid branchOfficeId)
        {
            return Channel.AddSale(sale, branchOfficeId);
        }

        public SaleProviderExchangeResponseDto AddExchange(SaleProviderExchangeDto exchange, Guid branchOfficeId)
        {
            return Channel.AddExchange(exchange, branchOfficeId);
        }

        public SaleProviderArticleListResponseDto QueryAvailableArticle(Guid branchOfficeId)
        {
            return Channel.QueryAvailableArticle(branchOfficeId);
        }

        public SaleProviderArticleListResponseDto QueryActiveArticle(Guid branchOfficeId)
        {
            return Channel.QueryActiveArticle(branchOfficeId);
        }

        public SaleProviderExchangeOptionListResponseDto QueryAvailableExchangeOption(string timeZone, Guid branchOfficeId)
        {
            return Channel.QueryAvailableExchangeOption(timeZone, branchOfficeId);
        }

        public SaleProviderPromotionListResponseDto QueryActivePromotion(string timeZone, Guid branchOfficeId)
        {
            return Channel.QueryActivePromotion(timeZone, branchOfficeId);
        }

        public SaleProviderPromotionDetailedListResponseDto QueryAvailablePromotion(string timeZone, Guid branchOfficeId)
        {
            return Channel.QueryAvailablePromotion(timeZone, branchOfficeId);
        }

        public SaleProviderPromotionListResponseDto QueryActiveCustomerPromotion(Guid customerId, string timeZone, Guid branchOfficeId)
        {
            return Channel.QueryActiveCustomerPromotion(customerId, timeZone, branchOfficeId);
        }

        public SaleProviderArticleResponseDto GetArticle(int articleId, Guid branchOfficeId)
        {
            return Channel.GetArticle(articleId, branchOfficeId);
        }

        public SaleProviderBranchOfficeResponseDto ValidateBranchOffice(Guid branchOfficeId, string code)
        {
            return Channel.ValidateBranchOffice(branchOfficeId, code);
        }
    }
}
