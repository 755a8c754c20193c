/*
 * Describes one product permission entry; it extends LogonAuthData and adds product identity
 * fields, and ExpireDate turns the inherited expire_time into local display text.
 */
using System;
using System.Runtime.CompilerServices;

namespace CommonRegister.Models.HttpJsons
{
    public class ProductPermission : LogonAuthData
    {
        #region 数据定义

        private int _pid;
        private string _product_name;
        private string _system; // 平台系统
        private int _unit_id;
        #endregion

        #region 属性定义

        public int pid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _pid;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _pid = value;
        }

        public string product_name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _product_name;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _product_name = value;
        }

        public string system
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _system;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _system = value;
        }

        public int unit_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _unit_id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _unit_id = value;
        }

        public string ExpireDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Zero means no expiry and returns the fixed text for long-term validity instead
                // of a date.
                if(expire_time == 0)
                {
                    return "长期有效";
                }

                // Builds the Unix epoch converted to local time, then adds expire_time seconds; in
                // a UTC+8 zone an expire_time of 86400 yields 1970-01-02 08:00, formatted as
                // 1970-01-02.
                var utcTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
                var dateTime = utcTime.AddSeconds(expire_time);
                // Only the date is kept; the time of day is dropped.
                return dateTime.ToString("yyyy-MM-dd");
            }
        }
        #endregion
    }
}
