// A plain stand-in for the loyalty server's operations, not the server: each answer is computed from
// the data file and the request; what is not found or refused comes back as a business rule.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using VallaLio.Seed.NLayer.ExceptionHandling;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;

namespace VallaLio.Solution.LoyaltyApplication.Service.SaleProviderServer
{
    public class BranchOfficeAccount
    {
        public SaleProviderBranchOfficeDto Office { get; set; }
        public string Token { get; set; }
    }

    public class SaleProviderData
    {
        public List<BranchOfficeAccount> BranchOffices { get; set; }
        public List<SaleProviderCustomerDto> Customers { get; set; }
        public List<SaleProviderArticleDto> Articles { get; set; }
        public List<SaleProviderPromotionDetailedDto> Promotions { get; set; }
        public List<SaleProviderExchangeOptionDto> ExchangeOptions { get; set; }
        public List<SaleProviderSaleDto> Sales { get; set; } = new List<SaleProviderSaleDto>();
        public List<SaleProviderExchangeDto> Exchanges { get; set; } = new List<SaleProviderExchangeDto>();

        public static SaleProviderData Load()
        {
            return JsonSerializer.Deserialize<SaleProviderData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "SaleProviderData.json")));
        }
    }

    public class SaleProviderApplicationService : ISaleProviderApplicationService
    {
        private readonly SaleProviderData data;
        private readonly object gate = new object();

        public SaleProviderApplicationService(SaleProviderData data)
        {
            this.data = data;
        }

        public bool SignsIn(string userName, string password)
        {
            return Guid.TryParse(userName, out var id) && data.BranchOffices.Any(b => b.Office.Id == id && b.Token == password);
        }

        private static BusinessRule[] Rules(int code = 0, string message = null)
        {
            return message == null ? new BusinessRule[0] : new[] { new BusinessRule { Code = code, Message = message } };
        }

        /// <summary>
        /// Now, at the local time of the time zone the till sent in serialized form.
        /// </summary>
        private static DateTime LocalNow(string timeZone)
        {
            return TimeZoneInfo.ConvertTime(DateTimeOffset.UtcNow, TimeZoneInfo.FromSerializedString(timeZone)).DateTime;
        }

        private static bool IsActive(SaleProviderPromotionDetailedDto promotion, DateTime now)
        {
            var days = new[] { promotion.Sunday, promotion.Monday, promotion.Tuesday, promotion.Wednesday, promotion.Thursday, promotion.Friday, promotion.Saturday };
            var minute = now.Hour * 60 + now.Minute;
            return promotion.ValidSinceDate <= now && now <= promotion.ValidToDate && days[(int)now.DayOfWeek]
                && promotion.ValidSinceMinute <= minute && minute <= promotion.ValidToMinute;
        }

        private static SaleProviderPromotionDto Summary(SaleProviderPromotionDetailedDto promotion)
        {
            return new SaleProviderPromotionDto { Id = promotion.Id, Points = promotion.Points, Name = promotion.Name, Price = promotion.Price, OnlyLoyal = promotion.OnlyLoyal };
        }

        private static SaleProviderCustomerResponseDto CustomerAnswer(SaleProviderCustomerDto customer, string asked)
        {
            return new SaleProviderCustomerResponseDto { Customer = customer, BusinessRules = customer == null ? Rules(101, "No customer has " + asked) : Rules() };
        }

        public SaleProviderCustomerResponseDto GetCustomerByCard(string number, Guid branchOfficeId)
        {
            lock (gate)
                return CustomerAnswer(data.Customers.FirstOrDefault(c => c.CardNumber == number), "the card " + number);
        }

        public SaleProviderCustomerResponseDto GetCustomerByUid(string uidCode, string uidSerie, Guid branchOfficeId)
        {
            lock (gate)
                return CustomerAnswer(data.Customers.FirstOrDefault(c => c.UidCode == uidCode && c.UidSerie == uidSerie), "the uid " + uidCode + " " + uidSerie);
        }

        public SaleProviderSaleResponseDto AddSale(SaleProviderSaleDto sale, Guid branchOfficeId)
        {
            lock (gate)
            {
                var customer = data.Customers.FirstOrDefault(c => sale.CustomerId.HasValue ? c.Id == sale.CustomerId : c.CardNumber == sale.CardNumber);
                if (customer == null)
                    return new SaleProviderSaleResponseDto { BusinessRules = Rules(101, "No customer matches the sale") };
                sale.SaleDate = DateTimeOffset.Now;
                customer.Points += sale.Points ?? 0;
                data.Sales.Add(sale);
                return new SaleProviderSaleResponseDto { Sale = sale, BusinessRules = Rules() };
            }
        }

        public SaleProviderExchangeResponseDto AddExchange(SaleProviderExchangeDto exchange, Guid branchOfficeId)
        {
            lock (gate)
            {
                var customer = data.Customers.FirstOrDefault(c => c.Id == exchange.CustomerId);
                if (customer == null)
                    return new SaleProviderExchangeResponseDto { BusinessRules = Rules(101, "No customer has the id " + exchange.CustomerId) };
                if (customer.Points < exchange.Points)
                    return new SaleProviderExchangeResponseDto { BusinessRules = Rules(103, "The customer has " + customer.Points + " points, fewer than the " + exchange.Points + " asked") };
                exchange.ExchangeDate = DateTimeOffset.Now;
                customer.Points -= exchange.Points;
                data.Exchanges.Add(exchange);
                return new SaleProviderExchangeResponseDto { Exchange = exchange, BusinessRules = Rules() };
            }
        }

        public SaleProviderArticleListResponseDto QueryAvailableArticle(Guid branchOfficeId)
        {
            return new SaleProviderArticleListResponseDto { Articles = data.Articles.ToArray(), BusinessRules = Rules() };
        }

        /// <summary>
        /// The data has no rule that makes an article inactive, so this answers as
        /// QueryAvailableArticle.
        /// </summary>
        public SaleProviderArticleListResponseDto QueryActiveArticle(Guid branchOfficeId)
        {
            return QueryAvailableArticle(branchOfficeId);
        }

        public SaleProviderExchangeOptionListResponseDto QueryAvailableExchangeOption(string timeZone, Guid branchOfficeId)
        {
            var now = LocalNow(timeZone);
            return new SaleProviderExchangeOptionListResponseDto { ExchangeOptions = data.ExchangeOptions.Where(o => now <= o.ValidToDate).ToArray(), BusinessRules = Rules() };
        }

        public SaleProviderPromotionListResponseDto QueryActivePromotion(string timeZone, Guid branchOfficeId)
        {
            var now = LocalNow(timeZone);
            return new SaleProviderPromotionListResponseDto { Promotions = data.Promotions.Where(p => IsActive(p, now)).Select(Summary).ToArray(), BusinessRules = Rules() };
        }

        public SaleProviderPromotionDetailedListResponseDto QueryAvailablePromotion(string timeZone, Guid branchOfficeId)
        {
            var now = LocalNow(timeZone);
            return new SaleProviderPromotionDetailedListResponseDto { Promotions = data.Promotions.Where(p => now <= p.ValidToDate).ToArray(), BusinessRules = Rules() };
        }

        public SaleProviderPromotionListResponseDto QueryActiveCustomerPromotion(Guid customerId, string timeZone, Guid branchOfficeId)
        {
            SaleProviderCustomerDto customer;
            lock (gate)
                customer = data.Customers.FirstOrDefault(c => c.Id == customerId);
            if (customer == null)
                return new SaleProviderPromotionListResponseDto { BusinessRules = Rules(101, "No customer has the id " + customerId) };
            var active = QueryActivePromotion(timeZone, branchOfficeId);
            active.Promotions = active.Promotions.Where(p => customer.IsLoyalHere || !p.OnlyLoyal).ToArray();
            return active;
        }

        public SaleProviderArticleResponseDto GetArticle(int articleId, Guid branchOfficeId)
        {
            var article = data.Articles.FirstOrDefault(a => a.Id == articleId);
            return new SaleProviderArticleResponseDto { Article = article, BusinessRules = article == null ? Rules(102, "No article has the id " + articleId) : Rules() };
        }

        public SaleProviderBranchOfficeResponseDto ValidateBranchOffice(Guid branchOfficeId, string code)
        {
            var office = data.BranchOffices.Select(b => b.Office).FirstOrDefault(o => o.Id == branchOfficeId && o.Code == code);
            return new SaleProviderBranchOfficeResponseDto { BranchOffice = office, BusinessRules = office == null ? Rules(100, "The code " + code + " is not this branch office's") : Rules() };
        }
    }
}
