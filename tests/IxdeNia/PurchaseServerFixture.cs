using System;
using System.Linq;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Services;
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

        /// <summary>Asks the stand-in for a code for the phone and orders the recommended product with it.</summary>
        public BuyProductcComboServer Order(string phone, out Combo combo)
        {
            combo = ProductComboServer.GetInstance()._getCombos.First(c => c.Recommend == 1);
            PhoneVerifyCodeServer.GetInstance(phone);
            return BuyProductcComboServer.GetInstance(combo, phone, Server.LastCodeSentTo(phone));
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
