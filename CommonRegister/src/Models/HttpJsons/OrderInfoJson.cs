namespace CommonRegister.Models.HttpJsons
{
    /// <summary>
    /// Carries the email and code of an activation-code order, both held as plain strings.
    /// </summary>
    public class OrderInfoJson
    {
        /// <summary>
        /// 激活码订单的信息
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// 激活码订单的信息
        /// </summary>
        public string Code { get; set; }
    }
}
