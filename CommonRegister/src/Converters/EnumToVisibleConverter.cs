/*
 * Shows an element only when the bound value parses to the same RegisterState as the converter
 * parameter, so each binding can show a panel for one state. Null, empty or unparsable values, and
 * any mismatch, collapse it.
 */
using CommonRegister.HelpersInternal;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    /// <summary>
    /// 枚举可见性
    /// </summary>
    internal class EnumToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            RegisterState state;
            if (value == null || string.IsNullOrEmpty(value.ToString()) || !(Enum.TryParse(value.ToString(), out state)))
                return Visibility.Collapsed;

            RegisterState destinationState;
            // Enum.TryParse accepts names or numbers, so the parameter "CanRegister" matches the
            // value RegisterState.CanRegister.
            if (Enum.TryParse(parameter.ToString(), out destinationState))
                return destinationState == state ? Visibility.Visible : Visibility.Collapsed;
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
