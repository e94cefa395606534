using System;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// An exchange of a customer's points. CustomerId is a Guid carried as a string.
    /// </summary>
    public class Exchange
    {
        public int Id { get; set; }
        public int CustomerCardId { get; set; }
        public string CustomerId { get; set; }
        public ExchangeDetail[] Detail { get; set; }
        public DateTime ExchangeDate { get; set; }
        public int Points { get; set; }
    }
}
