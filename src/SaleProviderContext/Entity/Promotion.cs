namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// A promotion, with its points and price. OnlyLoyal ones are for customers loyal to the
    /// branch office.
    /// </summary>
    public class Promotion
    {
        public int Id { get; set; }
        public int Points { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public bool OnlyLoyal { get; set; }
    }
}
