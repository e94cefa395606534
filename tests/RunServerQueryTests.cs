/*
 * Checks that SaleProviderService hands back a coded Response, not an exception, for four kinds of
 * trouble: a bad token, a wrong path, no listener, and a rule the server reports. Most tests build
 * a service against the fixture's server, sometimes after pointing SALE_PROVIDER_URL somewhere
 * else for the length of one call. Each test then reads Response, Business and Customer from the
 * result.
 */
using System;
using VallaLio.Solution.LoyaltyPosProvider.Service.Code;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext;
using VallaLio.Solution.LoyaltyPosProvider.Service.SaleProviderContext.Response;
using Xunit;

namespace VallaLio.Solution.LoyaltyPosProvider.Service.Tests
{
    /// <summary>
    /// The error paths of RunServerQuery that every call of SaleProviderService rests on: trouble with
    /// the server comes back as a coded Response, the server's business rules in Business.
    /// </summary>
    [Collection("Server")]
    public class RunServerQueryTests
    {
        /// <summary>
        /// The shared fixture of the Server collection. Only its Port is read, to build a URL on
        /// the live server with a different path.
        /// </summary>
        private readonly ServerFixture server;

        public RunServerQueryTests(ServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// Asks for card 1000 with the given token, and with url when one is given. A null url
        /// writes back the current value, so the fixture's URL stays in place. The variable is set
        /// before the service is made. The finally block restores it even if the call throws, so
        /// later tests reach the fixture's server again.
        /// </summary>
        private static CustomerResponse GetCustomerByCard(string token, string url = null)
        {
            var previous = Environment.GetEnvironmentVariable("SALE_PROVIDER_URL");
            Environment.SetEnvironmentVariable("SALE_PROVIDER_URL", url ?? previous);
            try
            {
                using (var service = new SaleProviderService(ServerFixture.BranchOfficeId, token))
                    return service.GetCustomerByCard("1000");
            }
            finally
            {
                Environment.SetEnvironmentVariable("SALE_PROVIDER_URL", previous);
            }
        }

        [Fact]
        public void AWrongTokenGivesTheMessageSecurityCode()
        {
            // Any token other than the fixture's is expected to be refused, and the result then
            // carries no customer.
            var response = GetCustomerByCard("wrong-token");

            Assert.Equal(CodeConst.ResponseCode.MessageSecurityException.Code, response.Response.Code);
            Assert.Null(response.Customer);
        }

        [Fact]
        public void AWrongPathGivesTheEndpointNotFoundCode()
        {
            // Uses the same host and port as the running server but a path other than
            // /SaleProvider.svc.
            var response = GetCustomerByCard(ServerFixture.Token, "http://localhost:" + server.Port + "/Other.svc");

            Assert.Equal(CodeConst.ResponseCode.EndpointNotFoundException.Code, response.Response.Code);
        }

        [Fact]
        public void NothingListeningGivesTheFailCodeNamingTheException()
        {
            // FreePort gives a port that was just released, so nothing should be listening there.
            // The message must name the exception type in square brackets.
            var response = GetCustomerByCard(ServerFixture.Token, "http://127.0.0.1:" + ServerFixture.FreePort() + "/SaleProvider.svc");

            Assert.Equal(CodeConst.ResponseCode.Fail.Code, response.Response.Code);
            Assert.Contains("[CommunicationException]", response.Response.Message);
            Assert.Null(response.Customer);
        }

        [Fact]
        public void AnUnknownCardGivesOkWithTheServerRuleInBusiness()
        {
            // Card 9999 is expected to be unknown. The call itself still reports Ok, and the
            // server's one rule (code 101, whose message contains the card number) arrives in
            // Business, with no customer.
            using (var service = new SaleProviderService(ServerFixture.BranchOfficeId, ServerFixture.Token))
            {
                var response = service.GetCustomerByCard("9999");

                Assert.Equal(CodeConst.ResponseCode.Ok.Code, response.Response.Code);
                var rule = Assert.Single(response.Business);
                Assert.Equal(101, rule.Code);
                Assert.Contains("9999", rule.Message);
                Assert.Null(response.Customer);
            }
        }
    }
}
