namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// One line of an exchange. ExchangeExchangeOptionId is a Guid carried as a string.
    /// </summary>
    public class ExchangeDetail
    {
        public int Id { get; set; }
        public decimal Amount { get; set; }
        public int ArticleId { get; set; }
        public string ExchangeExchangeOptionId { get; set; }
        public int ExchangeOptionId { get; set; }
    }
}
