/*
 * Converts between the sale-provider DTOs and the POS-provider entity types, with one static
 * method for each shape. Every method returns null for a null input instead of throwing. Where the
 * DTO side uses nullable ids or dates and the entity side uses plain values, the FromDto methods
 * turn a missing value into a sentinel (0, Guid.Empty or DateTime.MinValue). SaleToDto and
 * ExchangeToDto turn 0 and Guid.Empty back into null, so nulls survive a round trip but a real
 * zero id cannot. List methods materialize their input with ToArray.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using VallaLio.Seed.Core;
using VallaLio.Seed.NLayer.Core;

using VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.Entity;

using VallaLio.Solution.LoyaltyApplication.Core.Shared;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;
namespace VallaLio.Solution.LoyaltyPosProvider.Service.PosProviderContext.RunQuery
{
    /// <summary>
    /// The methods keep no fields and share no state, so they can be called in any order and
    /// independently of one another.
    /// </summary>
    public static class AdaptHelper
    {
        /// <summary>
        /// Copies the customer fields one-to-one; the date-with-offset values are reduced to their
        /// DateTime part, which drops the offset. A missing LastBuyDate or LastBuyHereDate becomes
        /// DateTime.MinValue, so MinValue in the entity means the DTO had no date.
        /// </summary>
        public static Entity.Customer CustomerFromDto(SaleProviderCustomerDto dto)
        {
            // A null DTO yields null rather than an empty Customer, so callers must null-check the
            // result.
            if (dto != null)
                return new Entity.Customer()
                {
                    Id = dto.Id,
                    Apartment = dto.Apartment,
                    BirthDate = dto.BirthDate,
                    CardNumber = dto.CardNumber,
                    CityName = dto.CityName,
                    CountryName = dto.CountryName,
                    CreatedDate = dto.CreatedDate.DateTime,
                    CustomerCardId = dto.CustomerCardId,
                    Email = dto.Email,
                    FirstName = dto.FirstName,
                    Floor = dto.Floor,
                    FormDate = dto.FormDate,
                    GenderCode = dto.GenderCode,
                    IsLoyalHere = dto.IsLoyalHere,
                    LastBuyDate = dto.LastBuyDate.HasValue?dto.LastBuyDate.Value.DateTime : DateTime.MinValue,
                    LastBuyHereDate = dto.LastBuyHereDate.HasValue ? dto.LastBuyHereDate.Value.DateTime : DateTime.MinValue,
                    LastName = dto.LastName,
                    Neighborhood = dto.Neighborhood,
                    OtherCity = dto.OtherCity,
                    Points = dto.Points,
                    StateName = dto.StateName,
                    Street = dto.Street,
                    UidCode = dto.UidCode,
                    UidSerie = dto.UidSerie,
                    ZipCode = dto.ZipCode,
                    StreetNumber = dto.StreetNumber
                };
            else
                return null;
        }
        /// <summary>
        /// Builds a Sale entity and maps each detail row into a SaleDetail array. Missing ids
        /// become sentinels: a null CustomerId gives Guid.Empty, and a null ArticleId or
        /// PromotionId on a line gives 0. A null Detail collection makes Select throw
        /// ArgumentNullException instead of producing an empty array.
        /// </summary>
        public static Entity.Sale SaleFromDto(SaleProviderSaleDto dto)
        {
            // A missing SaleDate becomes DateTime.MinValue, so the entity coming out of this
            // method never carries a null SaleDate.
            if (dto != null)
                return new Entity.Sale()
                {
                    Id = dto.Id,
                    CardNumber = dto.CardNumber,
                    CustomerCardId = dto.CustomerCardId.HasValue?dto.CustomerCardId.Value : 0,
                    CustomerId = dto.CustomerId.HasValue ? dto.CustomerId.Value : Guid.Empty,
                    CustomerUidCode = dto.CustomerUidCode,
                    CustomerUidSerie = dto.CustomerUidSerie,
                    Delivery = dto.Delivery,
                    Detail = dto.Detail.Select(r => new Entity.SaleDetail()
                    {
                        Id = r.Id,
                        Amount = r.Amount,
                        ArticleId = r.ArticleId.HasValue?r.ArticleId.Value:0,
                        PosArticleRef = r.PosArticleRef,
                        PromotionId = r.PromotionId.HasValue ? r.PromotionId.Value : 0,
                        SalePromotionId = r.SalePromotionId.HasValue ? r.SalePromotionId.Value : Guid.Empty
                    }).ToArray(),
                    PaymentTypeCode = dto.PaymentTypeCode,
                    Points = dto.Points,
                    SaleDate = dto.SaleDate == null ? DateTime.MinValue:dto.SaleDate.Value.DateTime
                    };
            else
                return null;
        }
        /// <summary>
        /// The inverse of SaleFromDto: CustomerCardId, ArticleId and PromotionId equal to 0, and
        /// ids equal to Guid.Empty, are sent as null. For example, a card id of 42 stays 42 and 0
        /// becomes null. The detail rows become a List instead of an array. Because SaleFromDto
        /// turns a null date into MinValue, a sale read and written back sends MinValue and not
        /// null.
        /// </summary>
        public static SaleProviderSaleDto SaleToDto(Entity.Sale sale)
        {
            // Only a null SaleDate is sent as null; any other value is converted to a
            // DateTimeOffset.
            if (sale != null)
                return new SaleProviderSaleDto()
                {
                    Id = sale.Id,
                    CardNumber = sale.CardNumber,
                    CustomerCardId = sale.CustomerCardId==0?(int?)null:sale.CustomerCardId,
                    CustomerId = sale.CustomerId==Guid.Empty?(Guid?)null:sale.CustomerId,
                    CustomerUidCode = sale.CustomerUidCode,
                    CustomerUidSerie = sale.CustomerUidSerie,
                    Delivery = sale.Delivery,
                    Detail = sale.Detail.Select(r => new SaleProviderSaleDetailDto()
                    {
                        Id = r.Id,
                        Amount = r.Amount,
                        ArticleId = r.ArticleId == 0 ?(int?)null : r.ArticleId,
                        PosArticleRef = r.PosArticleRef,
                        PromotionId = r.PromotionId == 0 ? (int?)null : r.PromotionId,
                        SalePromotionId = r.SalePromotionId==Guid.Empty?(Guid?)null:r.SalePromotionId
                    }).ToList(),
                    PaymentTypeCode = sale.PaymentTypeCode,
                    Points = sale.Points,
                    SaleDate = sale.SaleDate == null ? (DateTimeOffset?)null : sale.SaleDate.Value
                            
                };
            else
                return null;
        }
        /// <summary>
        /// Only CustomerCardId gets the 0-to-null mapping here. CustomerId, the detail ids and
        /// ExchangeDate are copied as they are, so the entity and DTO types for those members must
        /// already match or convert implicitly.
        /// </summary>
        public static SaleProviderExchangeDto ExchangeToDto(Entity.Exchange exchange)
        {
            // As with sales, a null Detail collection on the entity makes Select throw, while a
            // null exchange returns null.
            if (exchange != null)
                return new SaleProviderExchangeDto()
                {
                    Id = exchange.Id,
                    CustomerCardId = exchange.CustomerCardId == 0 ? (int?)null : exchange.CustomerCardId,
                    CustomerId = exchange.CustomerId,
                    Detail = exchange.Detail.Select(r => new SaleProviderExchangeDetailDto()
                    {
                        Id = r.Id,
                        Amount = r.Amount,
                        ArticleId = r.ArticleId,
                        ExchangeExchangeOptionId = r.ExchangeExchangeOptionId,
                        ExchangeOptionId = r.ExchangeOptionId
                    }).ToList(),
                    ExchangeDate = exchange.ExchangeDate,
                    Points = exchange.Points
                };
            else
                return null;
        }

        /// <summary>
        /// Mirrors ExchangeToDto: a null CustomerCardId becomes 0, and ExchangeDate, which is not
        /// nullable on the DTO, loses its offset through .DateTime. Detail rows become an
        /// ExchangeDetail array with every id copied unchanged.
        /// </summary>
        public static Entity.Exchange ExchangeFromDto(SaleProviderExchangeDto dto)
        {
            // Null input returns null; an empty Detail list gives an empty array.
            if (dto != null)
                return new Entity.Exchange()
                {
                    Id = dto.Id,
                    CustomerCardId = dto.CustomerCardId.HasValue?dto.CustomerCardId.Value : 0,
                    CustomerId = dto.CustomerId,
                    Detail = dto.Detail.Select(r => new Entity.ExchangeDetail()
                    {
                        Id = r.Id,
                        Amount = r.Amount,
                        ArticleId = r.ArticleId,
                        ExchangeExchangeOptionId = r.ExchangeExchangeOptionId,
                        ExchangeOptionId = r.ExchangeOptionId
                    }).ToArray(),
                    ExchangeDate = dto.ExchangeDate.DateTime,
                    Points = dto.Points
                };
            else
                return null;
        }




        /// <summary>
        /// Maps each exchange option to an entity with only Id, Points, Name and Price. A null
        /// sequence returns null and an empty one returns an empty array. ToArray enumerates the
        /// query exactly once here, so any deferred query behind it runs inside this call.
        /// </summary>
        public static Entity.ExchangeOption[] ExchangeOptionListFromDto(IEnumerable<SaleProviderExchangeOptionDto> query)
        {
            if (query != null)
                return query.Select(r => new Entity.ExchangeOption()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    Price = r.Price
                }).ToArray();
            else
                return null;
        }

        /// <summary>
        /// Uses the same field mapping as ArticleFromDto, so a field added to one should be added
        /// to the other to keep list and single results alike.
        /// </summary>
        public static Entity.Article[] ArticleListFromDto(IEnumerable<SaleProviderArticleDto> query)
        {
            if (query != null)
                return query.Select(r => new Entity.Article()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    IsProduct = r.IsProduct
                }).ToArray();
            else
                return null;
        }

        /// <summary>
        /// Extends the basic exchange-option mapping with dates, description and quantity. A null
        /// Quantity becomes 0, so the entity cannot tell a missing quantity from zero.
        /// ActivatedDate drops its offset, while ValidSinceDate and ValidToDate are copied without
        /// conversion.
        /// </summary>
        public static Entity.ExchangeOptionDetailed[] ExchangeOptionDetailedListFromDto(IEnumerable<SaleProviderExchangeOptionDetailedDto> query)
        {
            // Null input returns null; otherwise every element is mapped and the result is
            // materialized at once.
            if (query != null)
                return query.Select(r => new Entity.ExchangeOptionDetailed()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    Price = r.Price,
                    ActivatedDate = r.ActivatedDate.DateTime,
                    Description = r.Description,
                    Quantity = r.Quantity.HasValue ? r.Quantity.Value : 0,
                    ValidSinceDate = r.ValidSinceDate,
                    ValidToDate = r.ValidToDate
                }).ToArray();
            else
                return null;
        }

        /// <summary>
        /// Like ExchangeOptionListFromDto but also copies OnlyLoyal; the same null, empty and
        /// single-enumeration behaviour applies.
        /// </summary>
        public static Entity.Promotion[] PromotionListFromDto(IEnumerable<SaleProviderPromotionDto> query)
        {
            if (query != null)
                return query.Select(r => new Entity.Promotion()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    Price = r.Price,
                    OnlyLoyal = r.OnlyLoyal
                }).ToArray();
            else
                return null;
        }

        /// <summary>
        /// Adds the scheduling data to the promotion mapping: one flag for each weekday plus
        /// Holiday, and the ValidSinceMinute to ValidToMinute window, all copied unchanged. A null
        /// Quantity becomes 0 and ActivatedDate drops its offset.
        /// </summary>
        public static Entity.PromotionDetailed[] PromotionDetailedListFromDto(IEnumerable<SaleProviderPromotionDetailedDto> query)
        {
            // Null input returns null; the sequence is enumerated once into an array.
            if (query != null)
                return query.Select(r => new Entity.PromotionDetailed()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    Price = r.Price,
                    OnlyLoyal = r.OnlyLoyal,
                    ValidToDate = r.ValidToDate,
                    ActivatedDate = r.ActivatedDate.DateTime,
                    Description = r.Description,
                    Quantity = r.Quantity.HasValue ? r.Quantity.Value : 0,
                    ValidSinceDate = r.ValidSinceDate,
                    Friday = r.Friday,
                    Holiday = r.Holiday,
                    Monday = r.Monday,
                    Saturday = r.Saturday,
                    Sunday = r.Sunday,
                    Thursday = r.Thursday,
                    Tuesday = r.Tuesday,
                    ValidSinceMinute = r.ValidSinceMinute,
                    ValidToMinute = r.ValidToMinute,
                    Wednesday = r.Wednesday
                }).ToArray();
            else
                return null;
        }

        /// <summary>
        /// Maps a single article with the same four fields as ArticleListFromDto; null in gives
        /// null out.
        /// </summary>
        public static Entity.Article ArticleFromDto(SaleProviderArticleDto dto)
        {
            if (dto != null)
                return new Entity.Article()
                {
                    Id = dto.Id,
                    Points = dto.Points,
                    Name = dto.Name,
                    IsProduct = dto.IsProduct
                };
            else
                return null;
        }

        /// <summary>
        /// Copies the branch office and its franchise group id and name as they are; a null DTO
        /// returns null.
        /// </summary>
        public static Entity.BranchOffice BranchOfficeFromDto(SaleProviderBranchOfficeDto dto)
        {
            if (dto != null)
                return new Entity.BranchOffice()
                {
                    Id = dto.Id,
                    Name = dto.Name,
                    FranchiseGroupId = dto.FranchiseGroupId,
                    FranchiseGroupName = dto.FranchiseGroupName,
                    Code = dto.Code
                };
            else
                return null;
        }
    }
}
