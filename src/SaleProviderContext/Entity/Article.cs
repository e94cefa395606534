namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// An article of the loyalty programme, with the points it is worth.
    /// </summary>
    public class Article
    {
        public int Id { get; set; }
        public int Points { get; set; }
        public string Name { get; set; }
        public bool IsProduct { get; set; }
    }
}
