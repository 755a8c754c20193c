/*
 * Shows an element only while the bound RegisterState is CanRegister or RegisterSuccess. Every
 * other listed state collapses it, and so does any numeric value outside the named states.
 */
using System;
using System.Windows;
using System.Globalization;
using CommonRegister.HelpersInternal;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    /// <summary>
    /// 枚举可见性
    /// </summary>
    internal class StateTovisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed directly, so the binding must supply a RegisterState. A null
            // value or another boxed type throws here.
            var registerState = (RegisterState)value;

            switch (registerState)
            {
                case RegisterState.None:
                    return Visibility.Collapsed;
                case RegisterState.CanRegister:
                    return Visibility.Visible;
                case RegisterState.IsRegisting:
                    return Visibility.Collapsed;
                case RegisterState.RegisterSuccess:
                    return Visibility.Visible;
                case RegisterState.RegisterOutOffNetWork:
                    return Visibility.Collapsed;
                case RegisterState.RegisterFailed:
                    return Visibility.Collapsed;
                case RegisterState.BlackOrWithOutAccount:
                    return Visibility.Collapsed;
                // Integers cast into the enum that match no named state fall through to Collapsed
                // below.
                default:
                    break;
            }

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
