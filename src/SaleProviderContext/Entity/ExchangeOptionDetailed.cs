/*
 * Extends the exchange option with a description, a validity window, an activation date and a
 * quantity, all as plain settable properties.
 */
using System;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    public class ExchangeOptionDetailed : ExchangeOption
    {
        public string Description { get; set; }
        public DateTime ValidSinceDate { get; set; }
        public DateTime ValidToDate { get; set; }
        public DateTime ActivatedDate { get; set; }
        public int Quantity { get; set; }
    }
}
