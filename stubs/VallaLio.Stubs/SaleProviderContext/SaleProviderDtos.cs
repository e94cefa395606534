// Stand-in for the loyalty server's transfer objects, written from what AdaptHelper and the RunQuery
// classes read and write. Plain classes: the DataContractSerializer carries their public properties.
using System;
using System.Collections.Generic;
using VallaLio.Seed.NLayer.ExceptionHandling;

namespace VallaLio.Solution.LoyaltyApplication.Service.SaleProviderContext
{
    public class SaleProviderCustomerDto
    {
        public Guid Id { get; set; }
        public string Apartment { get; set; }
        public DateTime BirthDate { get; set; }
        public string CardNumber { get; set; }
        public string CityName { get; set; }
        public string CountryName { get; set; }
        public DateTimeOffset CreatedDate { get; set; }
        public int CustomerCardId { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string Floor { get; set; }
        public DateTime FormDate { get; set; }
        public string GenderCode { get; set; }
        public bool IsLoyalHere { get; set; }
        public DateTimeOffset? LastBuyDate { get; set; }
        public DateTimeOffset? LastBuyHereDate { get; set; }
        public string LastName { get; set; }
        public string Neighborhood { get; set; }
        public string OtherCity { get; set; }
        public int Points { get; set; }
        public string StateName { get; set; }
        public string Street { get; set; }
        public string UidCode { get; set; }
        public string UidSerie { get; set; }
        public string ZipCode { get; set; }
        public string StreetNumber { get; set; }
    }

    public class SaleProviderSaleDto
    {
        public int Id { get; set; }
        public string CardNumber { get; set; }
        public int? CustomerCardId { get; set; }
        public Guid? CustomerId { get; set; }
        public string CustomerUidCode { get; set; }
        public string CustomerUidSerie { get; set; }
        public bool Delivery { get; set; }
        public List<SaleProviderSaleDetailDto> Detail { get; set; }
        public string PaymentTypeCode { get; set; }
        public int? Points { get; set; }
        public DateTimeOffset? SaleDate { get; set; }
    }

    public class SaleProviderSaleDetailDto
    {
        public int Id { get; set; }
        public decimal Amount { get; set; }
        public int? ArticleId { get; set; }
        public string PosArticleRef { get; set; }
        public int? PromotionId { get; set; }
        public Guid? SalePromotionId { get; set; }
    }

    public class SaleProviderExchangeDto
    {
        public int Id { get; set; }
        public int? CustomerCardId { get; set; }
        public Guid CustomerId { get; set; }
        public List<SaleProviderExchangeDetailDto> Detail { get; set; }
        public DateTimeOffset? ExchangeDate { get; set; }
        public int Points { get; set; }
    }

    public class SaleProviderExchangeDetailDto
    {
        public int Id { get; set; }
        public decimal Amount { get; set; }
        public int ArticleId { get; set; }
        public Guid ExchangeExchangeOptionId { get; set; }
        public int ExchangeOptionId { get; set; }
    }

    public class SaleProviderArticleDto
    {
        public int Id { get; set; }
        public int Points { get; set; }
        public string Name { get; set; }
        public bool IsProduct { get; set; }
    }

    public class SaleProviderExchangeOptionDto
    {
        public int Id { get; set; }
        public int Points { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public DateTimeOffset? ActivatedDate { get; set; }
        public string Description { get; set; }
        public int? Quantity { get; set; }
        public DateTime ValidSinceDate { get; set; }
        public DateTime ValidToDate { get; set; }
    }

    public class SaleProviderPromotionDto
    {
        public int Id { get; set; }
        public int Points { get; set; }
        public string Name { get; set; }
        public decimal Price { get; set; }
        public bool OnlyLoyal { get; set; }
    }

    public class SaleProviderPromotionDetailedDto : SaleProviderPromotionDto
    {
        public DateTimeOffset? ActivatedDate { get; set; }
        public string Description { get; set; }
        public int? Quantity { get; set; }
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
    }

    public class SaleProviderBranchOfficeDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid FranchiseGroupId { get; set; }
        public string FranchiseGroupName { get; set; }
        public string Code { get; set; }
    }

    /// <summary>
    /// What every call returns beside its payload: the business rules the server reported.
    /// </summary>
    public class SaleProviderResponseDto
    {
        public BusinessRule[] BusinessRules { get; set; }
    }

    public class SaleProviderCustomerResponseDto : SaleProviderResponseDto
    {
        public SaleProviderCustomerDto Customer { get; set; }
    }

    public class SaleProviderSaleResponseDto : SaleProviderResponseDto
    {
        public SaleProviderSaleDto Sale { get; set; }
    }

    public class SaleProviderExchangeResponseDto : SaleProviderResponseDto
    {
        public SaleProviderExchangeDto Exchange { get; set; }
    }

    public class SaleProviderArticleResponseDto : SaleProviderResponseDto
    {
        public SaleProviderArticleDto Article { get; set; }
    }

    public class SaleProviderArticleListResponseDto : SaleProviderResponseDto
    {
        public SaleProviderArticleDto[] Articles { get; set; }
    }

    public class SaleProviderExchangeOptionListResponseDto : SaleProviderResponseDto
    {
        public SaleProviderExchangeOptionDto[] ExchangeOptions { get; set; }
    }

    public class SaleProviderPromotionListResponseDto : SaleProviderResponseDto
    {
        public SaleProviderPromotionDto[] Promotions { get; set; }
    }

    public class SaleProviderPromotionDetailedListResponseDto : SaleProviderResponseDto
    {
        public SaleProviderPromotionDetailedDto[] Promotions { get; set; }
    }

    public class SaleProviderBranchOfficeResponseDto : SaleProviderResponseDto
    {
        public SaleProviderBranchOfficeDto BranchOffice { get; set; }
    }
}
