/*
 * Plain settings object read from JSON. Omitted entries stay null, or false for IsShowDeviceLimit.
 * Sizes and colours are kept as text, so each must be parsed where it is used.
 */
namespace CommonRegister.Models
{
    /// <summary>
    /// designConfig.xaml 中的界面设计配置（JSON）；每项均可省略
    /// </summary>
    internal class RegisterData
    {
        public string TextFontSize { get; set; }
        public string TitleHeightPx { get; set; }
        public string ButtonBackColor { get; set; }
        public string TextForeColor { get; set; }
        public string TitleBackColor { get; set; }
        public string BuyButtonBackColor { get; set; }
        public string LinkForeColor { get; set; }
        public string CheckBoxAndAddImageColor { get; set; }
        public string IconPath { get; set; }
        public bool IsShowDeviceLimit { get; set; }
    }
}
