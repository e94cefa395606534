namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// One line of a sale. 0 stands for an absent article or promotion id.
    /// </summary>
    public class SaleDetail
    {
        public int Id { get; set; }
        public decimal Amount { get; set; }
        public int ArticleId { get; set; }
        public string PosArticleRef { get; set; }
        public int PromotionId { get; set; }
        public string SalePromotionId { get; set; }
    }
}
