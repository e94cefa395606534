// Stand-in for the maker's framework class VallaLio.Seed.NLayer.Application.ApplicationClientBase,
// written from its callers: a WCF client that needs no configuration file to be made.
using System;
using System.ServiceModel;

namespace VallaLio.Seed.NLayer.Application
{
    /// <summary>
    /// Talks to the address in the setting SALE_PROVIDER_URL over basic HTTP, sending the user name
    /// and password of ClientCredentials.UserName as HTTP Basic credentials.
    /// </summary>
    public abstract class ApplicationClientBase<TI> : ClientBase<TI> where TI : class
    {
        protected ApplicationClientBase()
            : base(CreateBinding(), new EndpointAddress(Environment.GetEnvironmentVariable("SALE_PROVIDER_URL") ?? "http://localhost:8733/SaleProvider.svc"))
        {
        }

        private static BasicHttpBinding CreateBinding()
        {
            var binding = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            return binding;
        }
    }
}
