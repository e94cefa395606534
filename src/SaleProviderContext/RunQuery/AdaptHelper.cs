/*
 * Translates data between the loyalty service's sale-provider DTOs and the till-side entities.
 * Every FromDto method returns null for null input and otherwise builds a new entity, replacing
 * absent values with sentinels. SaleToDto and ExchangeToDto go the other way, turning zero ids
 * back into nulls and parsing string ids into Guids. Within this class, sales and exchanges are
 * mapped in both directions, while customers, articles, options, promotions and branch offices are
 * only read into entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.RunQuery
{
    /// <summary>
    /// Maps between the service DTOs and the till-side entities. Nullable DTO values
    /// become sentinels on the entity side: 0 for ids and counts, DateTime.MinValue for dates, null
    /// for absent Guids, which are carried as strings.
    /// </summary>
    internal static class AdaptHelper
    {
        /// <summary>
        /// Copies the customer field by field; only Id is turned into a string, and the three
        /// offset-bearing dates are reduced to plain DateTime values.
        /// </summary>
        public static Entity.Customer CustomerFromDto(SaleProviderCustomerDto dto)
        {
            if (dto != null)
            {
                // Taking .DateTime of each offset value keeps its clock reading and drops the
                // offset, so dates from different offsets are not brought to a common zone.
                // CreatedDate is read without a null check, while both last-buy dates are checked
                // first.
                return new Entity.Customer
                    {
                        Id = dto.Id.ToString(),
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
                        LastBuyDate = dto.LastBuyDate == null ? DateTime.MinValue : dto.LastBuyDate.Value.DateTime,
                        LastBuyHereDate = dto.LastBuyHereDate == null ? DateTime.MinValue : dto.LastBuyHereDate.Value.DateTime,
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
            }

            return null;
        }

        public static Entity.Sale SaleFromDto(SaleProviderSaleDto dto)
        {
            if (dto != null)
            {
                // Detail is projected with Select, so a null Detail on the DTO throws
                // ArgumentNullException instead of giving null, and ToArray copies the lines at
                // once. Example: a line with ArticleId null, PromotionId 7 and no SalePromotionId
                // becomes ArticleId 0, PromotionId 7, SalePromotionId null.
                return new Entity.Sale
                {
                    Id = dto.Id,
                    CardNumber = dto.CardNumber,
                    CustomerCardId = dto.CustomerCardId == null ? 0 : dto.CustomerCardId.Value,
                    CustomerId = dto.CustomerId == null ? null : dto.CustomerId.Value.ToString(),
                    CustomerUidCode = dto.CustomerUidCode,
                    CustomerUidSerie = dto.CustomerUidSerie,
                    Delivery = dto.Delivery,
                    Detail = dto.Detail.Select(r => new Entity.SaleDetail()
                    {
                        Id = r.Id,
                        Amount = r.Amount,
                        ArticleId = r.ArticleId == null ? 0 : r.ArticleId.Value,
                        PosArticleRef = r.PosArticleRef,
                        PromotionId = r.PromotionId == null ? 0 : r.PromotionId.Value,
                        SalePromotionId = r.SalePromotionId == null ? null : r.SalePromotionId.Value.ToString()
                    }).ToArray(),
                    PaymentTypeCode = dto.PaymentTypeCode,
                    Points = dto.Points == null ? 0 : dto.Points.Value,
                    SaleDate = dto.SaleDate == null ? DateTime.MinValue : dto.SaleDate.Value.DateTime
                };
            }

            return null;
        }


        /// <summary>
        /// Reverse of SaleFromDto; sale and sale.Detail are dereferenced directly, so both must be
        /// non-null.
        /// </summary>
        public static SaleProviderSaleDto SaleToDto(Entity.Sale sale)
        {
            // Zero ids become null and string ids are parsed with Guid.Parse, which throws
            // FormatException for text that is not a Guid; 0 is therefore reserved to mean absent.
            // SaleDate is always sent as null. Example: CustomerCardId 0 and CustomerId null
            // produce two nulls on the DTO.
            return new SaleProviderSaleDto
                {
                    Id = sale.Id,
                    CardNumber = sale.CardNumber,
                    CustomerCardId = sale.CustomerCardId == 0 ? (int?)null : sale.CustomerCardId,
                    CustomerId = sale.CustomerId == null ? (Guid?)null : Guid.Parse(sale.CustomerId),
                    CustomerUidCode = sale.CustomerUidCode,
                    CustomerUidSerie = sale.CustomerUidSerie,
                    Delivery = sale.Delivery,
                    Detail = sale.Detail.Select(r => new SaleProviderSaleDetailDto()
                    {
                        Id = r.Id,
                        Amount = r.Amount,
                        ArticleId = r.ArticleId == 0 ? (int?)null : r.ArticleId,
                        PosArticleRef = r.PosArticleRef,
                        PromotionId = r.PromotionId == 0 ? (int?)null : r.PromotionId,
                        SalePromotionId = r.SalePromotionId == null ? (Guid?)null : Guid.Parse(r.SalePromotionId)
                    }).ToList(),
                    PaymentTypeCode = sale.PaymentTypeCode,
                    Points = sale.Points,
                    SaleDate = null
                };
        }

        public static SaleProviderExchangeDto ExchangeToDto(Entity.Exchange exchange)
        {
            if (exchange != null)
            {
                // CustomerId and each line's ExchangeExchangeOptionId are parsed unconditionally,
                // so both must hold Guid text. ArticleId and ExchangeOptionId are copied with no
                // zero-to-null mapping; only CustomerCardId uses the 0 sentinel. ExchangeDate is
                // always sent as null.
                return new SaleProviderExchangeDto
                    {
                        Id = exchange.Id,
                        CustomerCardId = exchange.CustomerCardId == 0 ? (int?)null : exchange.CustomerCardId,
                        CustomerId = Guid.Parse(exchange.CustomerId),
                        Detail = exchange.Detail.Select(r => new SaleProviderExchangeDetailDto()
                        {
                            Id = r.Id,
                            Amount = r.Amount,
                            ArticleId = r.ArticleId,
                            ExchangeExchangeOptionId = Guid.Parse(r.ExchangeExchangeOptionId),
                            ExchangeOptionId = r.ExchangeOptionId
                        }).ToList(),
                        ExchangeDate = null,
                        Points = exchange.Points,
                    };
            }
            return null;
        }

        public static Entity.Exchange ExchangeFromDto(SaleProviderExchangeDto dto)
        {
            if (dto != null)
            {
                // Mirror of ExchangeToDto: ids are turned into strings that ExchangeToDto can
                // parse back. Detail must be non-null because Select is called on it directly.
                return new Entity.Exchange
                    {
                        Id = dto.Id,
                        CustomerCardId = dto.CustomerCardId == null ? 0 : dto.CustomerCardId.Value,
                        CustomerId = dto.CustomerId.ToString(),
                        Detail = dto.Detail.Select(r => new Entity.ExchangeDetail()
                        {
                            Id = r.Id,
                            Amount = r.Amount,
                            ArticleId = r.ArticleId,
                            ExchangeExchangeOptionId = r.ExchangeExchangeOptionId.ToString(),
                            ExchangeOptionId = r.ExchangeOptionId
                        }).ToArray(),
                        ExchangeDate = dto.ExchangeDate == null ? DateTime.MinValue : dto.ExchangeDate.Value.DateTime,
                        Points = dto.Points,
                    };
            }

            return null;
        }

        /// <summary>
        /// A null sequence yields null, not an empty array, while an empty sequence yields an empty
        /// array. ToArray runs the query here, so a deferred source is enumerated once, inside this
        /// call.
        /// </summary>
        public static Entity.Article[] ArticleListFromDto(IEnumerable<SaleProviderArticleDto> query)
        {
            if (query != null)
            {
                return query.Select(r => new Entity.Article()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    IsProduct = r.IsProduct
                }).ToArray();
            }
            return null;
        }

        /// <summary>
        /// Declared as ExchangeOption[], but every element is an ExchangeOptionDetailed, so callers
        /// can downcast elements to reach the detailed fields.
        /// </summary>
        public static Entity.ExchangeOption[] ExchangeOptionDetailedListFromDto(IEnumerable<SaleProviderExchangeOptionDto> query)
        {
            if (query != null)
            {
                // Through array covariance, the returned array's runtime type is
                // ExchangeOptionDetailed[], so storing a plain ExchangeOption into it later throws
                // ArrayTypeMismatchException. ActivatedDate and Quantity get sentinels; the
                // validity dates are copied unchanged.
                return query.Select(r => new Entity.ExchangeOptionDetailed()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    Price = r.Price,
                    ActivatedDate = r.ActivatedDate == null ? DateTime.MinValue : r.ActivatedDate.Value.DateTime,
                    Description = r.Description,
                    Quantity = r.Quantity == null ? 0 : r.Quantity.Value,
                    ValidSinceDate = r.ValidSinceDate,
                    ValidToDate = r.ValidToDate
                }).ToArray();
            }
            return null;
        }

        /// <summary>
        /// Builds the summary promotion shape with five fields. PromotionDetailedListFromDto is the
        /// variant that also carries validity, weekday and minute-window data.
        /// </summary>
        public static Entity.Promotion[] PromotionListFromDto(IEnumerable<SaleProviderPromotionDto> query)
        {
            if (query != null)
            {
                return query.Select(r => new Entity.Promotion()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    Price = r.Price,
                    OnlyLoyal = r.OnlyLoyal
                }).ToArray();
            }
            return null;
        }

        public static Entity.PromotionDetailed[] PromotionDetailedListFromDto(IEnumerable<SaleProviderPromotionDetailedDto> query)
        {
            if (query != null)
            {
                // The weekday and holiday flags and the ValidSinceMinute/ValidToMinute window are
                // copied verbatim with no range check. Only ActivatedDate and Quantity are
                // replaced by sentinels when absent.
                return query.Select(r => new Entity.PromotionDetailed()
                {
                    Id = r.Id,
                    Points = r.Points,
                    Name = r.Name,
                    Price = r.Price,
                    OnlyLoyal = r.OnlyLoyal,
                    ValidToDate = r.ValidToDate,
                    ActivatedDate = r.ActivatedDate == null ? DateTime.MinValue : r.ActivatedDate.Value.DateTime,
                    Description = r.Description,
                    Quantity = r.Quantity == null ? 0 : r.Quantity.Value,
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
            }
            return null;
        }

        /// <summary>
        /// Single-item counterpart of ArticleListFromDto that maps the same four fields, so the two
        /// must be kept in step.
        /// </summary>
        public static Entity.Article ArticleFromDto(SaleProviderArticleDto dto)
        {
            if (dto != null)
            {
                return new Entity.Article
                {
                    Id = dto.Id,
                    Points = dto.Points,
                    Name = dto.Name,
                    IsProduct = dto.IsProduct
                };
            }

            return null;
        }

        public static Entity.BranchOffice BranchOfficeFromDto(SaleProviderBranchOfficeDto dto)
        {
            if (dto != null)
            {
                // Id and FranchiseGroupId are converted with ToString; Name, FranchiseGroupName
                // and Code pass through unchanged.
                return new Entity.BranchOffice
                {
                    Id = dto.Id.ToString(),
                    Name = dto.Name,
                    FranchiseGroupId = dto.FranchiseGroupId.ToString(),
                    FranchiseGroupName = dto.FranchiseGroupName,
                    Code = dto.Code
                };
            }

            return null;
        }
    }
}
