/*
 * Describes one order record from the orders response; its properties store deserialized values
 * unchanged, and FormatAmount combines amount and currency into display text.
 */
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class ProductOrderInfo
    {
        #region 数据定义

        private string _platform_oid;
        private string _custom_oid;
        /// <summary>
        /// Single precision, so large or many-digit amounts may not be held exactly; FormatAmount
        /// rounds to two decimals.
        /// </summary>
        private float _amount;
        private string _currency;
        /// <summary>
        /// Kept as a raw integer; no mapping to named states happens here.
        /// </summary>
        private int _status;
        /// <summary>
        /// Raw integer time value; this class neither converts nor formats it.
        /// </summary>
        private int _create_time;
        private string _goods_name;

        #endregion

        #region 属性定义

        public string platform_oid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _platform_oid;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _platform_oid = value;
        }

        public string custom_oid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _custom_oid;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _custom_oid = value;
        }

        public float amount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _amount;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _amount = value;
        }

        public string currency
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _currency;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _currency = value;
        }

        public int status
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _status;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _status = value;
        }

        public int create_time
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _create_time;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _create_time = value;
        }

        public string goods_name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _goods_name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _goods_name = value;
        }

        /// <summary>
        /// Fixed-point with two decimals, then a space and the currency code: amount 12.5 and
        /// currency USD give "12.50 USD", and a null currency leaves nothing after the space. The
        /// current culture picks the decimal separator.
        /// </summary>
        public string FormatAmount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => string.Format("{0:f2} {1}", amount, currency);
        }

        #endregion
    }
}
