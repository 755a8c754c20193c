/*
 * Deserialization shape for an account permissions response, carrying one array of product
 * permission records with their expiry data.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class AccountPermissionsResponseData
    {
        #region 数据定义

        private ProductPermission[] _products;

        #endregion

        #region 属性定义

        /// <summary>
        /// Null if the payload lacks this field.
        /// </summary>
        public ProductPermission[] products
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _products;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _products = value;
        }
        #endregion
    }
}
