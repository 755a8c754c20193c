// Stand-in for DllWrapper.Register.RegisterResult of the maker's licence library: the outcomes the
// licence checks report.
namespace DllWrapper.Register
{
    public enum RegisterResult
    {
        None = 0,
        Success,
        OutOfNetwork,
        LicenceExpired,
        AccountBlack,
        EmailNotFound,
        CodeInvalid,
        Failed,
        NetworkError,
        CanNotFindEmail,
        CheckWait,
        ReRegister,
        CanRegister,
        CodeBalckList,
        CheckFailed,
        ServerResponseValid,
        CheckNetError,
        OffNetWorkOutRegisterDay,
        LogonFail
    }
}
