namespace CommonRegister.Models.HttpJsons
{
    /// <summary>
    /// Status code and optional error message common to every service reply.
    /// </summary>
    public class ResponseBase
    {
        /// <summary>
        /// 返回状态码
        /// </summary>
        public int Code { get; set; }
        /// <summary>
        /// 有时处理出错则返回错误消息
        /// </summary>
        public string Msg { get; set; }
    }
}
