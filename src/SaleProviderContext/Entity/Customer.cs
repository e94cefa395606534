/*
 * Carries one loyalty customer as the till receives it: the customer lookups fill it through
 * AdaptHelper.CustomerFromDto and return it in CustomerResponse.Customer. It holds no logic, only
 * identity, card, address, dates and points.
 */
using System;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity
{
    /// <summary>
    /// A loyalty customer. Id is a Guid carried as a string; a date the server left empty is
    /// DateTime.MinValue.
    /// </summary>
    public class Customer
    {
        public string Id { get; set; }
        public string Apartment { get; set; }
        public DateTime BirthDate { get; set; }
        /// <summary>
        /// The number GetCustomerByCard searches by. It is kept as a string, so leading zeros
        /// survive.
        /// </summary>
        public string CardNumber { get; set; }
        public string CityName { get; set; }
        public string CountryName { get; set; }
        public DateTime CreatedDate { get; set; }
        public int CustomerCardId { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string Floor { get; set; }
        public DateTime FormDate { get; set; }
        public string GenderCode { get; set; }
        public bool IsLoyalHere { get; set; }
        public DateTime LastBuyDate { get; set; }
        public DateTime LastBuyHereDate { get; set; }
        public string LastName { get; set; }
        public string Neighborhood { get; set; }
        public string OtherCity { get; set; }
        public int Points { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        /// <summary>
        /// Together with UidSerie, this forms the pair that GetCustomerByUid searches by.
        /// </summary>
        public string UidCode { get; set; }
        public string UidSerie { get; set; }
        public string ZipCode { get; set; }
        public string StreetNumber { get; set; }
    }
}
