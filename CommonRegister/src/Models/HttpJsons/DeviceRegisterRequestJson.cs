/*
 * Request body for device registration, carrying the identifiers of the devices to register as one
 * string array.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class DeviceRegisterRequestJson
    {
        #region 数据定义

        private string[] _devices;

        #endregion

        #region 属性定义

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public string[] devices
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _devices;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _devices = value;
        }
        #endregion
    }
}
