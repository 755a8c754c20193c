/*
 * Groups the code, user id, full name and identity token strings from third-party verification.
 */
namespace CommonRegister.Models.HttpJsons
{
    public class ThirdVertifyInfo
    {
        public string code { get; set; }
        public string userId { get; set; }
        public string fullName { get; set; }
        public string identityToken { get; set; }
    }
}
