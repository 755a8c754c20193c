namespace IxdeNia.Services.Model
{
    /// <summary>
    /// 宿主程序的注册终结点：支付成功后用购买到的邮箱和注册码激活产品
    /// </summary>
    public interface IRegisters
    {
        /// <summary>
        /// 用邮箱和注册码注册（激活）产品，成功返回 true；在后台线程调用，可阻塞
        /// </summary>
        /// <param name="email">购买时的邮箱</param>
        /// <param name="code">注册码</param>
        bool IEmailAndCodeRegister(string email, string code);

        /// <summary>
        /// 把邮箱和注册码填入宿主的注册窗口
        /// </summary>
        /// <param name="email">购买时的邮箱</param>
        /// <param name="code">注册码</param>
        void SetEmailAndCodeOnRegisterWin(string email, string code);
    }
}
