/*
 * Writes the stored sign-in and the device lists into a fresh HKLM subkey named per test instance.
 * It reads them back through the helpers and compares the encrypted form in the registry with the
 * decrypted values. Dispose removes the whole subkey tree, and both writing and deleting need
 * rights to HKLM. The cases covered are a round trip, deletion by writing null, Decrypt passing
 * old plain text through, and the split between encrypted and plain device names.
 */
using System;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;
using Microsoft.Win32;
using Xunit;

namespace Tests.CommonRegister
{
    /// <summary>
    /// The stored sign-in and the device lists, under a key of their own that is removed afterwards.
    /// </summary>
    [Collection(AccountCollection.Name)]
    public class RegistryFormTests : IDisposable
    {
        private readonly string path = "CommonRegisterTests-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            // With false, a key that was never created is no error, so Dispose also works for a
            // test that failed before writing.
            Registry.LocalMachine.DeleteSubKeyTree(path, false);
        }

        /// <summary>
        /// A new object on each call, so the round trip is compared with an untouched copy.
        /// </summary>
        private static LogonResponseData SignIn() => new LogonResponseData
        {
            uid = "u-1",
            email = "MC-ABCD-EFG-HIJ-KLM-NO",
            access_token = "token-1",
            Password = "AAAAA-BBBBB-CCCCC-DDDDD-EEEEE",
            RegisterPCID = "pc-1",
            auth = new LogonAuthData { expire_time = 1900000000, total_pcs = 3, used_pcs = 1 },
        };

        [Fact]
        public void StoredSignIn_IsEncrypted_ReadsBack_AndIsDeletedByNull()
        {
            ToolKitSupport.WriteLogonInfoToRegedit(SignIn(), path);

            var stored = RegEditHelper.GetRegistryData(path, RegEditHelper.ReginfoKey);
            // The raw value must not hold the token in plain text; TestHelper decrypts it to check
            // the JSON field name and value.
            Assert.DoesNotContain("token-1", stored);
            Assert.Contains("\"access_token\":\"token-1\"", TestHelper.GetDecryptString(stored));
            var back = ConvertHelper.DecrypteObject<LogonResponseData>(stored);
            Assert.Equal("u-1", back.uid);
            Assert.Equal("AAAAA-BBBBB-CCCCC-DDDDD-EEEEE", back.Password);
            Assert.Equal("pc-1", back.RegisterPCID);
            // This rests on LogonAuthData's field-by-field equality, not on reference equality.
            Assert.Equal(SignIn().auth, back.auth);

            ToolKitSupport.WriteLogonInfoToRegedit(null, path);
            // After null is written the value reads back as an empty string, not as null.
            Assert.Equal(string.Empty, RegEditHelper.GetRegistryData(path, RegEditHelper.ReginfoKey));
        }

        [Fact]
        public void OldPlainForm_DecryptsToItself()
        {
            // AutoLogon takes Decrypt(x) == x for the old unencrypted form.
            Assert.Equal("plain old value", ConvertHelper.Decrypt("plain old value"));
            Assert.NotEqual("plain old value", ConvertHelper.Encrypt("plain old value"));
        }

        [Fact]
        public void DeviceNames_AreStoredEncrypted_ListedDecrypted_AndRemoved()
        {
            // A device list sits under a subkey named by the Base64 of the user id.
            var key = ConvertHelper.ToBase64String("u-1");
            RegEditHelper.AddRegisteryDevice(path, key, "dev-A");
            RegEditHelper.AddRegisteryDevice(path, key, "dev-B");
            RegEditHelper.AddRegisteryDevice(path, key, "dev-A");

            var raw = RegEditHelper.GetRegistryDevices(path, key, false);
            // Adding dev-A a second time made no new entry, so two values remain.
            Assert.Equal(2, raw.Length);
            // The raw names are the encrypted forms, so the plain name is not among them.
            Assert.DoesNotContain("dev-A", raw);
            // Sorted because the order in which the registry lists values is not part of the
            // contract.
            Assert.Equal(new[] { "dev-A", "dev-B" }, Sorted(RegEditHelper.GetRegistryDevices(path, key, true)));

            RegEditHelper.RemoveRegistryDevices(path, key, "dev-A");
            Assert.Equal(new[] { "dev-B" }, RegEditHelper.GetRegistryDevices(path, key, true));
        }

        [Fact]
        public void DeviceList_LeavesOutPlainNames_AndIsEmptyWithoutAccount()
        {
            // The old code-keyed list holds plain names: read raw when migrating, never as the account's list.
            var key = ConvertHelper.ToBase64String("AAAAAA-BBBBBB-CCCCCC-DDDDDD-EEEEEEEE");
            Registry.LocalMachine.CreateSubKey(path + @"\" + key).SetValue("old-device", true);
            Assert.Equal(new[] { "old-device" }, RegEditHelper.GetRegistryDevices(path, key, false));
            // The decrypted listing leaves out any name that is not in encrypted form.
            Assert.Empty(RegEditHelper.GetRegistryDevices(path, key, true));

            // No signed-in user gives the key "", which lists nothing.
            Assert.Empty(RegEditHelper.GetRegistryDevices(path, ConvertHelper.ToBase64String(null), true));
        }

        private static string[] Sorted(string[] items)
        {
            Array.Sort(items, StringComparer.Ordinal);
            return items;
        }
    }
}
