/*
 * Calls each method of SaleProviderService once against the fixture's server and checks how the
 * server's data comes back. Guids arrive as strings, and detailed list items arrive as their own
 * subtype. The Ok helper makes a new service for each call and requires an Ok code with no
 * business rules, so any failed call stops its test at once. AddSale and AddExchange both change
 * the points on card 1000, so those tests compare the balance before and after the call rather
 * than expecting fixed numbers.
 */
using System;
using System.Linq;
using VallaLio.Solution.LoyaltyPosProvider.Service.Code;
using VallaLio.Solution.LoyaltyPosProvider.Service.Response;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity;
using Xunit;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.Tests
{
    /// <summary>
    /// One test for each call of SaleProviderService, against the stand-in server and its data file.
    /// </summary>
    [Collection("Server")]
    public class SaleProviderServiceTests
    {
        /// <summary>
        /// Customer ids kept as strings. The tests below expect Ana to hold card 1000, and Bruno to
        /// hold card 2000 and not be loyal at this branch office.
        /// </summary>
        private const string Ana = "a1b2c3d4-0001-4000-8000-000000000001";
        private const string Bruno = "a1b2c3d4-0002-4000-8000-000000000002";

        private static T Ok<T>(Func<SaleProviderService, T> call) where T : BaseResponse
        {
            // The service is disposed after every call. Assert.Empty also fails when Business is
            // null, so Business must be present and empty.
            using (var service = new SaleProviderService(ServerFixture.BranchOfficeId, ServerFixture.Token))
            {
                var response = call(service);
                Assert.Equal(CodeConst.ResponseCode.Ok.Code, response.Response.Code);
                Assert.Empty(response.Business);
                return response;
            }
        }

        [Fact]
        public void ValidateBranchOfficeCodeReturnsTheBranchOffice()
        {
            // BR-001 is the code that matches the fixture's branch office. FranchiseGroupId is
            // compared as a Guid string.
            var office = Ok(s => s.ValidateBranchOfficeCode("BR-001")).BranchOffice;

            Assert.Equal(ServerFixture.BranchOfficeId, office.Id);
            Assert.Equal("Centre", office.Name);
            Assert.Equal("0b7e4d2a-1c3f-4e5a-8b9c-6d7e8f9a0b12", office.FranchiseGroupId);
        }

        [Fact]
        public void GetCustomerByCardFindsTheCustomer()
        {
            var customer = Ok(s => s.GetCustomerByCard("2000")).Customer;

            Assert.Equal(Bruno, customer.Id);
            Assert.Equal("Bruno", customer.FirstName);
            Assert.False(customer.IsLoyalHere);
            // For a customer who is not loyal here, LastBuyHereDate is expected as
            // DateTime.MinValue, not null.
            Assert.Equal(DateTime.MinValue, customer.LastBuyHereDate);
        }

        [Fact]
        public void GetCustomerByUidFindsTheCustomer()
        {
            // UID code 12345678 with serie A identifies Ana, whose card is 1000.
            var customer = Ok(s => s.GetCustomerByUid("12345678", "A")).Customer;

            Assert.Equal(Ana, customer.Id);
            Assert.Equal("1000", customer.CardNumber);
        }

        [Fact]
        public void QueryAvailableArticleListsTheArticles()
        {
            var articles = Ok(s => s.QueryAvailableArticle()).Articles;

            // Assert.Equal on sequences compares item by item, so the articles must arrive in this
            // order.
            Assert.Equal(new[] { "Coffee", "Sandwich", "Delivery" }, articles.Select(a => a.Name));
        }

        [Fact]
        public void GetArticleFindsTheArticle()
        {
            var article = Ok(s => s.GetArticle(2)).Article;

            Assert.Equal("Sandwich", article.Name);
            Assert.Equal(25, article.Points);
        }

        [Fact]
        public void QueryActivePromotionListsThePromotionsActiveNow()
        {
            // Only promotions 1 and 2 are active now. By the order just checked, promotions[1] is
            // id 2, the OnlyLoyal one.
            var promotions = Ok(s => s.QueryActivePromotion()).Promotions;

            Assert.Equal(new[] { 1, 2 }, promotions.Select(p => p.Id));
            Assert.True(promotions[1].OnlyLoyal);
        }

        [Fact]
        public void QueryAvailablePromotionListsTheDetailedPromotionsNotExpired()
        {
            var promotions = Ok(s => s.QueryAvailablePromotion()).Promotions;

            // Promotion 3, valid only from 2098, shows up here but not in the active list. That is
            // the difference between the two calls.
            Assert.Equal(new[] { 1, 2, 3 }, promotions.Select(p => p.Id));
            Assert.Equal(new DateTime(2098, 1, 1), promotions[2].ValidSinceDate);
            Assert.Equal(1439, promotions[0].ValidToMinute);
            Assert.Equal(0, promotions[1].Quantity);
        }

        [Fact]
        public void QueryActiveCustomerPromotionLeavesOutOnlyLoyalForACustomerNotLoyal()
        {
            // Bruno is not loyal here, so promotion 2, the OnlyLoyal one, drops out of the active
            // list of 1 and 2.
            var promotions = Ok(s => s.QueryActiveCustomerPromotion(Bruno)).Promotions;

            Assert.Equal(new[] { 1 }, promotions.Select(p => p.Id));
        }

        [Fact]
        public void QueryAvailableExchangeOptionListsDetailedOptions()
        {
            var options = Ok(s => s.QueryAvailableExchangeOption()).ExchangeOptions;

            // Assert.IsType checks the exact type, so the single option must be an
            // ExchangeOptionDetailed, which carries Description and Quantity.
            var option = Assert.IsType<ExchangeOptionDetailed>(Assert.Single(options));
            Assert.Equal("Free coffee", option.Name);
            Assert.Equal("A coffee for 100 points", option.Description);
            Assert.Equal(50, option.Quantity);
        }

        [Fact]
        public void AddSaleRecordsTheSaleAndAddsItsPoints()
        {
            // The balance is read first because earlier tests may have changed the points on card
            // 1000.
            var before = Ok(s => s.GetCustomerByCard("1000")).Customer.Points;
            // A fresh Guid string, used to check that it comes back unchanged.
            var salePromotionId = Guid.NewGuid().ToString();
            // The second detail has no article, promotion or sale promotion, to show how unset
            // values come back. No SaleDate is set on either the sale or its details.
            var sale = new Sale
            {
                Id = 7,
                CardNumber = "1000",
                PaymentTypeCode = "CASH",
                Points = 35,
                Detail = new[]
                {
                    new SaleDetail { Id = 1, Amount = 2.5m, ArticleId = 1, PosArticleRef = "COF-1", PromotionId = 1, SalePromotionId = salePromotionId },
                    new SaleDetail { Id = 2, Amount = 4m, PosArticleRef = "MISC" }
                }
            };

            var recorded = Ok(s => s.AddSale(sale)).Sale;

            // The sale's 35 points are added to the balance exactly.
            Assert.Equal(before + 35, Ok(s => s.GetCustomerByCard("1000")).Customer.Points);
            // SaleDate was left unset on the sale, yet the recorded sale must carry a real date.
            Assert.NotEqual(DateTime.MinValue, recorded.SaleDate);
            // 0 and null travel as null and come back as 0 and null; Guid strings survive.
            Assert.Equal(0, recorded.CustomerCardId);
            Assert.Null(recorded.CustomerId);
            Assert.Equal(35, recorded.Points);
            Assert.Equal(salePromotionId, recorded.Detail[0].SalePromotionId);
            Assert.Equal(1, recorded.Detail[0].PromotionId);
            Assert.Equal(0, recorded.Detail[1].ArticleId);
            Assert.Equal(0, recorded.Detail[1].PromotionId);
            Assert.Null(recorded.Detail[1].SalePromotionId);
            Assert.Equal(4m, recorded.Detail[1].Amount);
        }

        [Fact]
        public void AddExchangeRecordsTheExchangeAndTakesItsPoints()
        {
            var before = Ok(s => s.GetCustomerByCard("1000")).Customer.Points;
            var optionId = Guid.NewGuid().ToString();
            // The exchange names Ana by CustomerId only, with no card. Her balance is still read
            // through card 1000, which she holds.
            var exchange = new Exchange
            {
                Id = 3,
                CustomerId = Ana,
                Points = 100,
                Detail = new[] { new ExchangeDetail { Id = 1, Amount = 1, ArticleId = 1, ExchangeExchangeOptionId = optionId, ExchangeOptionId = 1 } }
            };

            var recorded = Ok(s => s.AddExchange(exchange)).Exchange;

            // The exchange's 100 points are taken from the balance.
            Assert.Equal(before - 100, Ok(s => s.GetCustomerByCard("1000")).Customer.Points);
            Assert.Equal(Ana, recorded.CustomerId);
            // CustomerCardId was never set on the exchange, and it comes back as 0.
            Assert.Equal(0, recorded.CustomerCardId);
            Assert.NotEqual(DateTime.MinValue, recorded.ExchangeDate);
            Assert.Equal(optionId, recorded.Detail.Single().ExchangeExchangeOptionId);
            Assert.Equal(1, recorded.Detail.Single().ExchangeOptionId);
        }
    }
}
