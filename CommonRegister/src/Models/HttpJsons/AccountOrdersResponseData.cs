/*
 * Deserialization shape for an account orders response: one array of order records, stored
 * unchanged by the property.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class AccountOrdersResponseData
    {
        #region 数据定义

        private ProductOrderInfo[] _orders;

        #endregion

        #region 属性定义

        /// <summary>
        /// Null when the field is absent.
        /// </summary>
        public ProductOrderInfo[] orders
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _orders;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _orders = value;
        }
        #endregion
    }
}
