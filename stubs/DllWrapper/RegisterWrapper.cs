// Stand-in for DllWrapper.Register.RegisterWrapper, the maker's licence library. The real one talks to
// the maker's licence server; this one never registers anybody: every registration and every check is
// refused, and nothing it answers lets a caller treat the product as registered or a device as licensed.
namespace DllWrapper.Register
{
    public class RegisterWrapper
    {
        private static readonly RegisterWrapper instance = new RegisterWrapper();

        public static RegisterWrapper Instance()
        {
            return instance;
        }

        public event CheckRegisterValidEventHandler CheckRegisterValidEvent;

        public bool Register(string email, string code)
        {
            return false;
        }

        /// <summary>Reports the refusal of the licence server to the subscribers.</summary>
        public void CheckRegisterInfoValid(bool afterRegister)
        {
            CheckRegisterValidEvent?.Invoke(this, afterRegister ? RegisterResult.Failed : RegisterResult.CanRegister);
        }

        public void RemoveRegisterInfo()
        {
        }

        public string GetRegCode()
        {
            return string.Empty;
        }

        public string GetRegEmail()
        {
            return string.Empty;
        }

        public LicenceInfo GetLicenceInfo()
        {
            return new LicenceInfo();
        }

        public int GetUsedDeviceCount()
        {
            return 0;
        }

        public int GetRecordPCCount()
        {
            return 0;
        }

        public ulong GetExpiresTime()
        {
            return 0;
        }

        public bool IsRegsitered()
        {
            return false;
        }

        public bool ExistDeviceID(string deviceId)
        {
            return false;
        }

        public void AddDeviceID(string deviceId)
        {
        }

        public WebPage CheckWebPageUrlOnStart()
        {
            return null;
        }
    }
}
