/*
 * Maps a bound value to Visibility by treating null, false, or anything with empty text as empty.
 * The string parameter picks the result. "collapsed" and the default collapse empty values,
 * "hidden" hides them, and "invert" shows empty values and hides the rest.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    internal class NullableToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string str;
            if (value is bool && !(bool)value)
            {
                str = string.Empty;
            }
            else if (value == null)
            {
                str = string.Empty;
            }
            else
            {
                str = value.ToString();
            }
            var tag = parameter as string;

            switch (tag)
            {
                case "collapsed":
                    return !string.IsNullOrEmpty(str) ? Visibility.Visible : Visibility.Collapsed;
                case "hidden":
                    return !string.IsNullOrEmpty(str) ? Visibility.Visible : Visibility.Hidden;
                default:
                    // For example, with "invert", true gives str "True", which is non-empty, so
                    // the result is Hidden. False gives an empty str, so the result is Visible.
                    return (tag == "invert") ? !string.IsNullOrEmpty(str) ? Visibility.Hidden : Visibility.Visible : !string.IsNullOrEmpty(str) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
