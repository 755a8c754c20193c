// Stand-in for the licence details the maker's licence library returns from GetLicenceInfo. The
// stand-in holds no licence, so its details allow no device at all (a limit of 0 would mean "no limit").
namespace DllWrapper.Register
{
    public class LicenceInfo
    {
        public string Key { get; set; } = string.Empty;

        public int DeviceLimit { get; set; } = -1;

        public int PCLimit { get; set; }

        public ulong ExpireTime { get; set; }

        public int TimeLimit { get; set; }
    }
}
