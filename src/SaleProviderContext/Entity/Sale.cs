using System;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// A sale made at the till. 0 stands for an absent id, null for an absent Guid string.
    /// </summary>
    public class Sale
    {
        public int Id { get; set; }
        public string CardNumber { get; set; }
        public int CustomerCardId { get; set; }
        public string CustomerId { get; set; }
        public string CustomerUidCode { get; set; }
        public string CustomerUidSerie { get; set; }
        public bool Delivery { get; set; }
        public SaleDetail[] Detail { get; set; }
        public string PaymentTypeCode { get; set; }
        public int Points { get; set; }
        public DateTime SaleDate { get; set; }
    }
}
