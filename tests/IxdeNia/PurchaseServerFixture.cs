using System;
using IxdeNia.Helpers.Context;
using StubServers;
using Xunit;

namespace Tests.IxdeNia
{
    /// <summary>One purchase stand-in for the IxdeNia tests; AidedBase's base address points at it.</summary>
    public sealed class PurchaseServerFixture : IDisposable
    {
        public PurchaseServerFixture()
        {
            Server = new PurchaseServer(0);
            AidedBase.ServiceBaseAddress = Server.BaseAddress;
        }

        public PurchaseServer Server { get; }

        /// <summary>Points the services at a port where nothing listens, runs the action, then back.</summary>
        public void WithServiceDown(Action action)
        {
            string down;
            using (var closed = new PurchaseServer(0))
            {
                down = closed.BaseAddress;
            }
            AidedBase.ServiceBaseAddress = down;
            try
            {
                action();
            }
            finally
            {
                AidedBase.ServiceBaseAddress = Server.BaseAddress;
            }
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>The IxdeNia tests share AidedBase's statics, so they run one at a time.</summary>
    [CollectionDefinition("IxdeNia")]
    public class IxdeNiaCollection : ICollectionFixture<PurchaseServerFixture>
    {
    }
}
