/*
 * Builds licence, order and permission models directly and checks their derived properties. Expiry
 * is measured against the current clock in Unix seconds, and equality excludes a look-alike type.
 * The amount text is checked under invariant culture, and the date text under the machine's local
 * zone.
 */
using System;
using System.Globalization;
using System.Threading;
using CommonRegister.Models.HttpJsons;
using Xunit;

namespace Tests.CommonRegister
{
    /// <summary>
    /// Licence data (expiry, equality), order and permission display rules, and codes that are absent.
    /// </summary>
    public class AccountModelTests
    {
        /// <summary>
        /// Converts a UTC time to the whole seconds since the Unix epoch that expire_time holds;
        /// the cast drops any fraction of a second.
        /// </summary>
        private static ulong Seconds(DateTime utc) => (ulong)(utc - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;

        [Fact]
        public void Expiry_ZeroNeverExpires_PastHasExpired()
        {
            Assert.False(new LogonAuthData { expire_time = 0 }.IsExpired);
            // Two days either side of now keeps both checks clear of the time the test itself
            // takes.
            Assert.True(new LogonAuthData { expire_time = Seconds(DateTime.UtcNow.AddDays(-2)) }.IsExpired);
            Assert.False(new LogonAuthData { expire_time = Seconds(DateTime.UtcNow.AddDays(2)) }.IsExpired);
        }

        [Fact]
        public void Equality_IsFieldByField_OfTheSameType()
        {
            // The local factory gives a fresh, equal instance on each call, so each variant below
            // differs from the baseline in exactly one field.
            LogonAuthData Auth() => new LogonAuthData { expire_time = 5, pcs = 1, used_pcs = 1, total_pcs = 2, devices = 3, used_devices = 1, total_devices = 4, kit_reg_code = "k", parent_pid = "p" };
            Assert.Equal(Auth(), Auth());
            var other = Auth();
            other.used_devices = 2;
            Assert.NotEqual(Auth(), other);
            other = Auth();
            other.kit_reg_code = "x";
            Assert.NotEqual(Auth(), other);
            Assert.False(Auth().Equals(null));
            // A permission with the same counts is another type, so GetAuth still takes the server's auth.
            Assert.False(Auth().Equals(new ProductPermission { expire_time = 5, pcs = 1, used_pcs = 1, total_pcs = 2, devices = 3, used_devices = 1, total_devices = 4, kit_reg_code = "k", parent_pid = "p" }));
        }

        [Fact]
        public void OrderAmount_HasTwoDecimalsAndTheCurrency()
        {
            // The culture is pinned to invariant so the decimal separator is a dot, and is
            // restored in finally so later tests on this thread see the culture they expect.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                Assert.Equal("12.50 USD", new ProductOrderInfo { amount = 12.5f, currency = "USD" }.FormatAmount);
                // With no currency the text still ends in the separating space: amount with two
                // decimals, a space, then the currency as it is.
                Assert.Equal("3.00 ", new ProductOrderInfo { amount = 3f }.FormatAmount);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void PermissionExpireDate_ZeroIsLongTerm_ElseTheDay()
        {
            // A default permission has expire_time 0, which gives the fixed long-term text instead
            // of a date.
            Assert.Equal("长期有效", new ProductPermission().ExpireDate);
            // Noon UTC stays on the same day in any zone within twelve hours of UTC.
            Assert.Equal("2030-06-15", new ProductPermission { expire_time = Seconds(new DateTime(2030, 6, 15, 12, 0, 0, DateTimeKind.Utc)) }.ExpireDate);
        }
    }
}
