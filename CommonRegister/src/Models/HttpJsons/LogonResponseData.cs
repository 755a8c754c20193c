/*
 * Models a logon response, where LogonResponseData holds account fields and nests a LogonAuthData
 * with expiry and usage counts. LogonAuthData computes IsExpired from expire_time and compares
 * instances field by field, with GetHashCode built from the same fields.
 */
using System;

namespace CommonRegister.Models.HttpJsons
{
    public class LogonResponseData
    {
        public string uid { get; set; }
        public ulong login_time { get; set; }
        public string access_token { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public LogonAuthData auth { get; set; }

        public string Password { get; set; }

        public string RegisterPCID { get; set; }
    }

    public class LogonAuthData
    {
        public ulong expire_time { get; set; }
        public int pcs { get; set; }
        public int used_pcs { get; set; }
        public int total_pcs { get; set; }
        public int devices { get; set; }
        public int used_devices { get; set; }
        public int total_devices { get; set; }
        public string kit_reg_code { get; set; }
        public string parent_pid { get; set; }

        public bool IsExpired
        {
            get
            {
                ulong timeSeconds = this.expire_time;
                // Zero is treated as no expiry, so IsExpired returns false.
                if (timeSeconds == 0)
                    return false;
                // The epoch is converted to local time before expire_time seconds are added, so
                // the result compares with local DateTime.Now. For example, expire_time 86400
                // gives 1970-01-02 00:00 UTC as local time.
                var timeZone = TimeZone.CurrentTimeZone;
                //先获得世界标准时
                var dateTime = timeZone.ToLocalTime(new DateTime(1970, 1, 1));
                //再将时间差累加上去
                dateTime = dateTime.AddSeconds(timeSeconds);
                // The comparison is strict, so at the exact expiry moment the data is not yet
                // expired.
                return DateTime.Now > dateTime;
            }
        }

        public override bool Equals(object obj)
        {
            // Exact type matching means a subclass instance never equals a LogonAuthData.
            if (obj == null || GetType() != obj.GetType())
                return false;
            LogonAuthData o = obj as LogonAuthData;
            if (o == null)
                return base.Equals(obj);
            // Strings are compared by value, and the used and total counts must all match.
            return this.expire_time == o.expire_time &&
                   this.pcs == o.pcs &&
                   this.total_pcs == o.total_pcs &&
                   this.used_pcs == o.used_pcs &&
                   this.devices == o.devices &&
                   this.total_devices == o.total_devices &&
                   this.used_devices == o.used_devices &&
                   this.parent_pid == o.parent_pid &&
                   this.kit_reg_code == o.kit_reg_code;
        }

        /// <summary>
        /// Hashes the fields that Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (expire_time, pcs, total_pcs, used_pcs, devices, total_devices, used_devices, parent_pid, kit_reg_code).GetHashCode();
        }
    }
}
