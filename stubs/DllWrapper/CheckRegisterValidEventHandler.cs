// Stand-in for DllWrapper.Register.CheckRegisterValidEventHandler of the maker's licence library.
namespace DllWrapper.Register
{
    public delegate void CheckRegisterValidEventHandler(object sender, RegisterResult result);
}
