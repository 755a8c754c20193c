/*
 * Response data for device registration, holding a single LogonAuthData object, the same base type
 * that ProductPermission extends.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class DeviceRegisterResponseData
    {
        #region 数据定义

        private LogonAuthData _auth;

        #endregion

        #region 属性定义

        /// <summary>
        /// Null if the response carries no auth.
        /// </summary>
        public LogonAuthData auth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _auth;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _auth = value;
        }
        #endregion
    }
}
