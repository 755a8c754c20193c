/*
 * Holds the fields of a logon request, named in lowercase snake_case as written, with devices as a
 * string array and third_verify_info nesting a ThirdVertifyInfo.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class LogonRequestJson
    {
        public int pid { get; set; }
        public string username { get; set; }
        public string sms_code { get; set; }
        public string password { get; set; }
        public string uuid { get; set; }
        public string[] devices { get; set; }
        public string license_id { get; set; }
        public ThirdVertifyInfo third_verify_info { get; set; }
        public int platform { get; set; }
        public string ip { get; set; }
        public string equipment { get; set; }
    }
}
