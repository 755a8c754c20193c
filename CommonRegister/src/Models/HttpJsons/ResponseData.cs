using System;

namespace CommonRegister.Models.HttpJsons
{
    /// <summary>
    /// 返回数据实体模型
    /// </summary>
    public class ResponseData : ResponseBase
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        public String Data { get; set; }
    }
}
