/*
 * Turns a Unix timestamp in seconds into a short local date. Zero or unparsable input shows the
 * reset tip resource. A past time shows the expired tip unless a converter parameter is given, in
 * which case the date is still shown.
 */
using CommonRegister.HelpersInternal;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    public class ExpiredTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
             ulong expiredtime = 0;
             ulong.TryParse(value == null ? "0" : value.ToString(), out expiredtime);

             if (expiredtime == 0) return Application.Current.TryFindResource(SR.EXPIRED_TIME_TIP_RESET).ToString();


             // This is the Unix epoch in local time, the base that the seconds are added to.
             DateTime nowTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

            var time = nowTime.AddSeconds(expiredtime);
            if (DateTime.Now > time && parameter == null) return Application.Current.TryFindResource(SR.EXPIRED_TIME_TIP_EXPIRED).ToString();
            return time.ToString("yyyy/M/d");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
