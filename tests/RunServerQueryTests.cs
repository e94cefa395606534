using System;
using System.Net;
using System.Net.Sockets;
using VallaLio.Solution.LoyaltyPosProvider.Service.Code;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext;
using Xunit;

// The proxy reads SALE_PROVIDER_URL when it is made, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VallaLio.Solution.LoyaltyPosProvider.Service.Tests
{
    public class RunServerQueryTests
    {
        [Fact]
        public void NothingListeningGivesTheFailCodeNamingTheException()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var previous = Environment.GetEnvironmentVariable("SALE_PROVIDER_URL");
            Environment.SetEnvironmentVariable("SALE_PROVIDER_URL", "http://127.0.0.1:" + port + "/SaleProvider.svc");
            try
            {
                using (var service = new SaleProviderService(Guid.NewGuid().ToString(), "token"))
                {
                    var response = service.GetCustomerByCard("1000");

                    Assert.Equal(CodeConst.ResponseCode.Fail.Code, response.Response.Code);
                    Assert.Contains("[CommunicationException]", response.Response.Message);
                    Assert.Null(response.Customer);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("SALE_PROVIDER_URL", previous);
            }
        }
    }
}
