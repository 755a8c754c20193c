/*
 * Names the operation a view model is running; None (0) is the default and means no operation is
 * in progress.
 */
namespace CommonRegister.Enums
{
    /// <summary>
    /// 视图模型的操作类型
    /// </summary>
    public enum EnumCommonRegisterOperateType
    {
        None = 0,
        LogOn,
        LogOnBackground,
        GetAuth,
        GetPermissions,
        GetOrders,
    }
}
