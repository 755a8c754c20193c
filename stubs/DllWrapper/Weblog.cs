// Stand-in for DllWrapper.Weblog.Weblog, the maker's web licence library. It never registers anybody
// and holds no licence.
using DllWrapper.Register;

namespace DllWrapper.Weblog
{
    public class Weblog
    {
        private static readonly Weblog instance = new Weblog();

        public static Weblog Instance()
        {
            return instance;
        }

        public string GetRegEmail()
        {
            return string.Empty;
        }

        public string GetRegCode()
        {
            return string.Empty;
        }

        public ulong GetExpiresTime()
        {
            return 0;
        }

        public bool RegisterForNewModel(string email, string code)
        {
            return false;
        }

        public LicenceInfo GetLicenceInfo()
        {
            return new LicenceInfo();
        }

        public bool Register(string email, string code)
        {
            return false;
        }

        public WebPage CheckWebPageUrlOnStart()
        {
            return null;
        }
    }
}
