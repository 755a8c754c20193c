namespace CommonRegister.Models.HttpJsons
{
    /// <summary>
    /// 返回数据实体模型
    /// </summary>
    public class ResponseDataBase<T> : ResponseBase
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        public T Data { get; set; }
    }
}
