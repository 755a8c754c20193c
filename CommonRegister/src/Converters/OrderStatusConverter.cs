/*
 * Maps a numeric order status code to a localized label from ViewHelper resources: 1, 8 and 9 mean
 * waiting for payment, 2 to 4 mean used, 5 means cancelled, and anything else is an error. A null
 * value gives an empty string.
 */
using CommonRegister.HelpersInternal;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    class OrderStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            int type = -1;
            // A failed parse sets type to 0, so text such as "abc" falls through to the error
            // label.
            int.TryParse(value.ToString(), out type);

            switch (type)
            {
                case 1:
                case 8:
                case 9: return ViewHelper.GetResource("Order_Status_Wait_Pay");
                case 2:
                case 3:
                case 4: return ViewHelper.GetResource("Order_Status_Used");
                case 5: return ViewHelper.GetResource("Order_Status_Cancel");
                default: return ViewHelper.GetResource("Order_Status_Error");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
