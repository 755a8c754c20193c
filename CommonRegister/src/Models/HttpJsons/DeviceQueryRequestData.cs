/*
 * Request body for a device query: the device identifiers to look up, sent as a single string
 * array.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class DeviceQueryRequestData
    {
        #region 数据定义

        private string[] _devices;

        #endregion

        #region 属性定义

        /// <summary>
        /// Left null unless assigned.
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
