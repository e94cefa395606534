/*
 * Base for service wrappers. It stores the credentials a subclass passes in and one proxy object,
 * returns that proxy cast to the requested client type, and leaves disposal cleanup to the
 * subclass.
 */
using System;
using VallaLio.Seed.NLayer.Application;

namespace VallaLio.Solution.LoyaltyPosProvider.Service
{
    public abstract partial class BaseServiceProvider : IDisposable
    {
        private readonly string userName;
        private readonly string password;
        private object proxy;

        protected BaseServiceProvider(string userName, string password)
        {
            this.userName = userName;
            this.password = password;
        }
        public T GetProxy<T, TI>() where T : ApplicationClientBase<TI> where TI : class
        {
            // A null proxy comes back as null, and a proxy of another type throws
            // InvalidCastException.
            return (T)proxy;
        }

        protected abstract void BeforeDispose();
        public void Dispose()
        {
            BeforeDispose();
        }
    }
}
