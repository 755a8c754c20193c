/*
 * Converts a bound value into a WPF Visibility. Without a converter parameter, the element shows
 * whenever the value's trimmed text is non-empty. With a parameter, it shows only when that text
 * equals one of the parameter's '|'-separated options, compared case-insensitively under
 * current-culture rules. Any exception during matching collapses the element, and binding back
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    class ObjectToVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var compare = string.Empty;
            if (value != null)
                compare = value.ToString().Trim();
            else
                compare = "";

            try
            {
                if (parameter == null)
                {
                    if (string.IsNullOrEmpty(compare))
                        return Visibility.Collapsed;
                    else
                        return Visibility.Visible;
                }

                var visible = false;
                // Only the value is trimmed, not the options. For example, parameter "Paid|Used"
                // with value " used " gives "used", which matches "Used" and returns Visible, but
                // "Paid| Used" would not match.
                var parameters = parameter.ToString().Split('|');

                for(int i = 0; i < parameters.Length; i++)
                {
                    var target = parameters[i];

                    if (compare.Equals(target, StringComparison.CurrentCultureIgnoreCase))
                    {
                        visible = true;
                        break;
                    }
                }


                if (visible == false)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
            catch
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
