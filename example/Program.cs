// The library's example: makes one call of SaleProviderService, as a till would, and prints the
// response as indented JSON.
// dotnet run --project example -- <branchOfficeId> <token> <Method> [arguments]
using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Entity;

// Checks that a branch office id, token and method name were given, opens a SaleProviderService
// with the first two, and dispatches on the method name to one service call. Any further arguments
// come from args[3] onward: GetArticle parses an int, and AddSale and AddExchange read a JSON file
// from that path. The service is disposed before printing, so only the returned object is used
// afterwards. Exit code 2 means bad usage or an unknown method, and 0 means a printed response.
if (args.Length < 3)
{
    Console.Error.WriteLine("usage: <branchOfficeId> <token> <Method> [arguments]");
    return 2;
}

object response;
using (var service = new SaleProviderService(args[0], args[1]))
{
    switch (args[2])
    {
        case "ValidateBranchOfficeCode": response = service.ValidateBranchOfficeCode(args[3]); break;
        case "GetCustomerByCard": response = service.GetCustomerByCard(args[3]); break;
        case "GetCustomerByUid": response = service.GetCustomerByUid(args[3], args[4]); break;
        case "QueryAvailableArticle": response = service.QueryAvailableArticle(); break;
        case "GetArticle": response = service.GetArticle(int.Parse(args[3])); break;
        case "QueryActivePromotion": response = service.QueryActivePromotion(); break;
        case "QueryAvailablePromotion": response = service.QueryAvailablePromotion(); break;
        case "QueryActiveCustomerPromotion": response = service.QueryActiveCustomerPromotion(args[3]); break;
        case "QueryAvailableExchangeOption": response = service.QueryAvailableExchangeOption(); break;
        // The file must hold a Sale in JSON whose property names match in case, such as
        // "CardNumber", since the default serializer options are case-sensitive.
        case "AddSale": response = service.AddSale(JsonSerializer.Deserialize<Sale>(File.ReadAllText(args[3]))); break;
        case "AddExchange": response = service.AddExchange(JsonSerializer.Deserialize<Exchange>(File.ReadAllText(args[3]))); break;
        default:
            Console.Error.WriteLine("unknown method: " + args[2]);
            return 2;
    }
}
// The exchange options come as ExchangeOptionDetailed in an ExchangeOption array: print them whole.
var resolver = new DefaultJsonTypeInfoResolver();
resolver.Modifiers.Add(typeInfo =>
{
    // Other types keep their default contract, and the derived type is registered without a
    // discriminator, so no type property is added to the output.
    if (typeInfo.Type == typeof(ExchangeOption))
        typeInfo.PolymorphismOptions = new JsonPolymorphismOptions { DerivedTypes = { new JsonDerivedType(typeof(ExchangeOptionDetailed)) } };
});
Console.WriteLine(JsonSerializer.Serialize(response, response.GetType(), new JsonSerializerOptions { WriteIndented = true, TypeInfoResolver = resolver }));
return 0;
