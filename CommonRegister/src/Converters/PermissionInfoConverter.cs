/*
 * Builds the permission summary text for a LogonAuthData binding from ViewHelper format resources.
 * A parameter of "used", in any letter case, reports the used device and PC counts, while any
 * other parameter or none reports totals. Values that are null or not LogonAuthData yield null.
 */
using CommonRegister.Models.HttpJsons;
using System;
using System.Globalization;
using System.Windows.Data;
using CommonRegister.HelpersInternal;

namespace CommonRegister.Converters
{
    class PermissionInfoConverter : IValueConverter
    {
        /// <summary>
        /// 单个用户授权信息
        /// </summary>
        private string UsedInfo(LogonAuthData data)
        {
            var totalPcs = data.total_pcs;
            var totalDev = data.total_devices;
            var usedPcs = data.used_pcs;
            var usedDev = data.used_devices;

            // The licensed device total only picks the format, and the numbers shown are usage.
            // For example, total_devices 3, used_devices 1 and used_pcs 2 fill the device-and-PC
            // text with 1 and 2.
            if (totalDev > 0)
                return string.Format(ViewHelper.GetResource("Logon_Auth_Preview_Permission"), usedDev, usedPcs);
            else
                return string.Format(ViewHelper.GetResource("Logon_Auth_Preview_Permission2"), usedPcs);
        }

        /// <summary>
        /// 汇总授权信息
        /// </summary>
        private string TotalInfo(LogonAuthData data)
        {
            var totalPcs = data.total_pcs;
            var totalDev = data.total_devices;

            var emptyInfo = ViewHelper.GetResource("Logon_Auth_Preview_Permission3");

            // There are four outcomes. No devices and no PCs gives the empty text. 0 devices and 5
            // PCs gives the PC-only text with 5. 3 devices and 0 PCs gives the device-only text
            // with 3, followed by ", " and the empty text. Both positive gives the combined text
            // with both counts.
            if (totalDev <= 0)
            {
                if (totalPcs <= 0)
                    return emptyInfo;

                return string.Format(ViewHelper.GetResource("Logon_Auth_Preview_Permission2"), totalPcs);
            }

            if (totalPcs <= 0)
                return string.Format(ViewHelper.GetResource("Logon_Auth_Preview_Permission4"), totalDev) + ", " + emptyInfo;

            return string.Format(ViewHelper.GetResource("Logon_Auth_Preview_Permission"), totalDev, totalPcs);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            LogonAuthData info = null;

            if (value == null)
                return null;

            else
            {
                if (value is LogonAuthData)
                    info = value as LogonAuthData;
                else
                    return null;
            }
            
            if (parameter != null)
            {
                if (parameter.ToString().ToLower() == "used")
                    return UsedInfo(info);
            }

            //信息汇总
            return TotalInfo(info);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
