/*
 * Fits a signed-in user's email beside the username within a maximum width, measuring both strings
 * with FormattedText. When the pair overflows, the email is cut down to a prefix plus "...". The
 * seven bound values must arrive in order: email, username, padding Thickness, FontFamily, font
 * size, Brush and maximum width. A wrong count, a null email or username, or a NaN or infinite
 * width leaves the target unchanged through Binding.DoNothing.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace CommonRegister.Converters
{
    /// <summary>
    /// 用户登录状态顶部邮箱显示宽度转换
    /// </summary>
    class UserEmailWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
                return Binding.DoNothing;

            if (values.Length != 7)
                return Binding.DoNothing;

            if (values[0] == null || values[1] == null)
                return Binding.DoNothing;

            string email = values[0].ToString();
            string username = values[1].ToString();
            // values[2], values[4] and values[6] are unboxed directly, so these slots must already
            // hold a Thickness, a double and a double.
            Thickness padding = (Thickness)values[2];
            FontFamily fontFamily = values[3] as FontFamily;
            double fontSize = (double)values[4];
            Brush brush = values[5] as Brush;

            // Only the left and right padding count toward the width budget.
            double controlWidth = padding.Left + padding.Right;

            double maxWidth = (double)values[6];
            double maxSize = 0;

            if (double.IsNaN(maxWidth))
                return Binding.DoNothing;

            if (double.IsInfinity(maxWidth))
                return Binding.DoNothing;


            var formattedEmail = new FormattedText(email, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, brush);

            var formattedUserName = new FormattedText(username, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, brush);

            if (formattedEmail.WidthIncludingTrailingWhitespace + formattedUserName.WidthIncludingTrailingWhitespace + controlWidth > maxWidth)
            {
                maxSize = new FormattedText("...", CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, Brushes.Black).WidthIncludingTrailingWhitespace;

                // Starting at Length - 2 drops at least two characters. For "abcdef" the tries run
                // "abcd...", "abc..." and so on down to "...", returning the first one whose
                // prefix, ellipsis, username and padding fit. If none fits, the loop ends and the
                // full email is returned.
                for (int i = email.Length - 2; i >= 0; i--)
                {
                    var shortenedEmail = email.Substring(0, i) + "...";

                    var newSize = new FormattedText(email.Substring(0, i), CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, Brushes.Black).WidthIncludingTrailingWhitespace;

                    if (newSize + maxSize + formattedUserName.WidthIncludingTrailingWhitespace + controlWidth <= maxWidth)
                    {
                        return shortenedEmail;
                    }
                }
            }

            return email;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
