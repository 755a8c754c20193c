/*
 * Picks a header resource from a bound logon flag. False yields
 * ResourceDictionaryHelper.NoLogonHeader and true yields LogonHeader. The result is null when the
 * chosen header is not set.
 */
using CommonRegister.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    internal class UserLogonConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object result;
            // The value is unboxed as bool, so the binding must supply a bool. A null value throws
            // here.
            if (!(bool)value)
            {
                if (ResourceDictionaryHelper.NoLogonHeader != null)
                {
                    result = ResourceDictionaryHelper.NoLogonHeader;
                }
                else
                {
                    result = null;
                }
            }
            else if (ResourceDictionaryHelper.LogonHeader != null)
            {
                result = ResourceDictionaryHelper.LogonHeader;
            }
            else
            {
                result = null;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
