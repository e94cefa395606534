namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// An option to exchange points, with its points and price.
    /// </summary>
    public class ExchangeOption
    {
        public int Id { get; set; }
        public int Points { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
    }
}
