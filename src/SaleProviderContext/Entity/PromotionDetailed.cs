using System;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// Adds description, validity dates and minute window, weekday and holiday flags, activation
    /// date and quantity to a promotion.
    /// </summary>
    public class PromotionDetailed : Promotion
    {
        public string Description { get; set; }
        public DateTime ValidSinceDate { get; set; }
        public DateTime ValidToDate { get; set; }
        public int ValidSinceMinute { get; set; }
        public int ValidToMinute { get; set; }
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }
        public bool Holiday { get; set; }
        public DateTime ActivatedDate { get; set; }
        public int Quantity { get; set; }
    }
}
