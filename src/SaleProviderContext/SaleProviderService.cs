/*
 * Entry point for calls to the sale provider service on behalf of one branch office. The
 * constructor builds the proxy once, and each public method creates a query object whose Run
 * reuses that proxy. Every method except ValidateBranchOfficeCode passes the parsed branch office
 * Guid as the last argument. Promotion and exchange queries also send the serialized local time
 * zone. Dispose aborts the proxy.
 */
using System;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext
{
    public class SaleProviderService : BaseServiceProvider
    {
        private readonly Guid branchOfficeId;
        /// <summary>
        /// The lower-cased id and the token go to the base as credentials.
        /// </summary>
        public SaleProviderService(string branchOfficeId, string token)
            : base(branchOfficeId.ToLower(), token)
        {
            NewProxy<SaleProviderSvcProxy, ISaleProviderApplicationService>();
            // An id that is not a valid Guid is not rejected. branchOfficeId keeps its default
            // value and is sent with every call.
            Guid.TryParse(branchOfficeId, out this.branchOfficeId);
        }

        public CustomerResponse GetCustomerByCard(string number)
        {
            return new RunGetCustomerByCard().Run(this, number, branchOfficeId);
        }

        public CustomerResponse GetCustomerByUid(string uidCode, string uidSerie)
        {
            return new RunGetCustomerByUid().Run(this, uidCode, uidSerie, branchOfficeId);
        }

        public SaleResponse AddSale(Sale sale)
        {
            // The sale is converted to its DTO before Run is entered, so a conversion error is
            // thrown here, outside Run's exception handling.
            return new RunAddSale().Run(this, AdaptHelper.SaleToDto(sale), branchOfficeId);
        }

        public ExchangeResponse AddExchange(Exchange exchange)
        {
            return new RunAddExchange().Run(this, AdaptHelper.ExchangeToDto(exchange), branchOfficeId);
        }

        public AvailableArticleResponse QueryAvailableArticle()
        {
            return new RunQueryAvailableArticle().Run(this, branchOfficeId);
        }

        public AvailableExchangeOptionResponse QueryAvailableExchangeOption()
        {
            // Sends the local time zone in TimeZoneInfo's serialized string form, ahead of the
            // branch office Guid.
            return new RunQueryAvailableExchangeOption().Run(this, TimeZoneInfo.Local.ToSerializedString(), branchOfficeId);
        }

        public ActivePromotionResponse QueryActivePromotion()
        {
            return new RunQueryActivePromotion().Run(this, TimeZoneInfo.Local.ToSerializedString(), branchOfficeId);
        }

        public AvailablePromotionResponse QueryAvailablePromotion()
        {
            return new RunQueryAvailablePromotion().Run(this, TimeZoneInfo.Local.ToSerializedString(), branchOfficeId);
        }

        public ActivePromotionResponse QueryActiveCustomerPromotion(string customerId)
        {
            // customerId is passed as the raw string, and RunQueryActiveCustomerPromotion parses
            // it.
            return new RunQueryActiveCustomerPromotion().Run(this, customerId, TimeZoneInfo.Local.ToSerializedString(), branchOfficeId);
        }

        public ArticleResponse GetArticle(int articleId)
        {
            return new RunGetArticle().Run(this, articleId, branchOfficeId);
        }

        public ValidateBranchOfficeResponse ValidateBranchOfficeCode(string code)
        {
            // The branch office Guid goes first here, matching what RunValidateBranchOffice reads.
            return new RunValidateBranchOffice().Run(this, branchOfficeId, code);
        }

        protected override void BeforeDispose()
        {
            // Only aborts a proxy that exists; a null proxy is skipped.
            var proxy = this.GetProxy<SaleProviderSvcProxy, ISaleProviderApplicationService>();
            if (proxy != null)
                proxy.Abort();
        }
    }
}
