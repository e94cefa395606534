// A plain stand-in for the loyalty server, not the server: it serves ISaleProviderApplicationService
// over SOAP (DataContractSerializer) at SALE_PROVIDER_URL, on loopback only, answering from the data
// in SaleProviderData.json, which it keeps in memory while it runs. Sign-in is a plain HTTP Basic
// check of a branch office id and its token.
using System;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using SoapCore;
using VallaLio.Solution.LoyaltyApplication.Service;
using VallaLio.Solution.LoyaltyApplication.Service.SaleProviderServer;

var url = new Uri(Environment.GetEnvironmentVariable("SALE_PROVIDER_URL") ?? "http://localhost:8733/SaleProvider.svc");
var service = new SaleProviderApplicationService(SaleProviderData.Load());

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddSoapCore();
builder.Services.AddSingleton<ISaleProviderApplicationService>(service);
var app = builder.Build();
app.Urls.Add("http://localhost:" + url.Port);

app.Use(async (context, next) =>
{
    var authorization = context.Request.Headers.Authorization.ToString();
    string[] credentials = null;
    if (authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
    {
        try
        {
            credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim())).Split(':', 2);
        }
        catch (FormatException)
        {
        }
    }
    if (credentials == null || credentials.Length != 2 || !service.SignsIn(credentials[0], credentials[1]))
    {
        context.Response.StatusCode = 401;
        context.Response.Headers.WWWAuthenticate = "Basic realm=\"SaleProvider\"";
        return;
    }
    await next();
});
((IApplicationBuilder)app).UseSoapEndpoint<ISaleProviderApplicationService>(url.AbsolutePath, new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);

app.Run();
