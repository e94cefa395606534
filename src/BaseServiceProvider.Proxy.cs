using VallaLio.Seed.NLayer.Application;

namespace VallaLio.Solution.LoyaltyPosProvider.Service
{
    public abstract partial class BaseServiceProvider
    {
        /// <summary>
        /// Creates a new proxy that signs in with the stored user name and password, and keeps it
        /// where GetProxy reads it. The proxy held before is dropped.
        /// </summary>
        public void NewProxy<T, TI>() where T : ApplicationClientBase<TI>, new() where TI : class
        {
            var newProxy = new T();
            newProxy.ClientCredentials.UserName.UserName = userName;
            newProxy.ClientCredentials.UserName.Password = password;
            proxy = newProxy;
        }
    }
}
