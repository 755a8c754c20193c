/*
 * Defines a WPF radio button that carries the display data for one priced option as dependency
 * properties, so that styles, templates and bindings can read and set them. Each CLR property is a
 * thin wrapper over GetValue and SetValue on its registered property. No metadata registers a
 * change callback, so setting a value runs no logic here beyond normal WPF property notification.
 * The constructor loads the paired markup, and grouping and checked state come from the
 * RadioButton base.
 */
using System.Windows;
using System.Windows.Controls;

namespace IxdeNia.Controls
{
    public partial class OrderRadioButtonEx : RadioButton
    {
        /// <summary>
        /// Defaults to a CornerRadius with all four corners zero, so square corners unless a caller
        /// or style sets it.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register(
            "CornerRadius",
            typeof(CornerRadius),
            typeof(OrderRadioButtonEx), new PropertyMetadata(new CornerRadius()));

        /// <summary>
        /// Starts Collapsed, so any element bound to it takes no layout space until the value
        /// becomes Visible.
        /// </summary>
        public static readonly DependencyProperty VisibilityTitleProperty = DependencyProperty.Register(
            "VisibilityTitle",
            typeof(Visibility),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// The registered name must match the wrapper property's name, or XAML bindings and setters
        /// that use "ComboTitle" will not find it. The string defaults here and below are
        /// placeholder text shown until a real value is set.
        /// </summary>
        public static readonly DependencyProperty ComboTitleProperty = DependencyProperty.Register(
            "ComboTitle",
            typeof(string),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata("Combo Title"));

        public static readonly DependencyProperty NewPriceProperty = DependencyProperty.Register(
            "NewPrice",
            typeof(string),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata("New Price"));

        public static readonly DependencyProperty PriceLabelProperty = DependencyProperty.Register(
            "PriceLabel",
            typeof(string),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata("2305"));

        public static readonly DependencyProperty OldPriceProperty = DependencyProperty.Register(
            "OldPrice",
            typeof(string),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata("Old Price"));

        /// <summary>
        /// Defaults to Hidden rather than Collapsed, unlike VisibilityTitle, so a bound element
        /// keeps its reserved space and the layout does not shift when the monthly price is
        /// toggled.
        /// </summary>
        public static readonly DependencyProperty VisibilityMonthlyProperty = DependencyProperty.Register(
            "VisibilityMonthly",
            typeof(Visibility),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata(Visibility.Hidden));

        public static readonly DependencyProperty MonthlyPriceProperty = DependencyProperty.Register(
            "MonthlyPrice",
            typeof(string),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata("Monthly Price"));

        public static readonly DependencyProperty LicenseTextProperty = DependencyProperty.Register(
            "LicenseText",
            typeof(string),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata("License Text"));

        /// <summary>
        /// A plain flag defaulting to false that this class never reads itself; it only has an
        /// effect through bindings or triggers that refer to it.
        /// </summary>
        public static readonly DependencyProperty TemplateChooseProperty = DependencyProperty.Register(
            "TemplateChoose",
            typeof(bool),
            typeof(OrderRadioButtonEx),
            new PropertyMetadata(false));

        public CornerRadius CornerRadius
        {
            // The cast cannot fail, because WPF accepts only CornerRadius values for this property
            // and the default is non-null.
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            // A local value set here outranks style setters and raises change notification for
            // bindings.
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Visibility VisibilityTitle
        {
            get { return (Visibility)GetValue(VisibilityTitleProperty); }
            set { SetValue(VisibilityTitleProperty, value); }
        }

        /// <summary>
        /// 组合名称
        /// </summary>
        public string ComboTitle
        {
            // A null value reads back as null, here and in the other string getters.
            get { return GetValue(ComboTitleProperty)?.ToString(); }
            set { SetValue(ComboTitleProperty, value); }
        }

        /// <summary>
        /// 价格
        /// </summary>
        public string NewPrice
        {
            get { return GetValue(NewPriceProperty)?.ToString(); }
            set { SetValue(NewPriceProperty, value); }
        }

        /// <summary>
        ///价签（标识）
        /// </summary>
        public string PriceLabel
        {
            get { return GetValue(PriceLabelProperty)?.ToString(); }
            set { SetValue(PriceLabelProperty, value); }
        }

        /// <summary>
        /// 划线价格
        /// </summary>
        public string OldPrice
        {
            get { return GetValue(OldPriceProperty)?.ToString(); }
            set { SetValue(OldPriceProperty, value); }
        }

        /// <summary>
        /// 月承租显示
        /// </summary>
        public Visibility VisibilityMonthly
        {
            get { return (Visibility)GetValue(VisibilityMonthlyProperty); }
            set { SetValue(VisibilityMonthlyProperty, value); }
        }

        /// <summary>
        /// 月承租
        /// </summary>
        public string MonthlyPrice
        {
            get { return GetValue(MonthlyPriceProperty)?.ToString(); }
            set { SetValue(MonthlyPriceProperty, value); }
        }

        /// <summary>
        /// 授权文字
        /// </summary>
        public string LicenseText
        {
            get { return GetValue(LicenseTextProperty)?.ToString(); }
            set { SetValue(LicenseTextProperty, value); }
        }

        public bool TemplateChoose
        {
            // Safe to unbox: the property is typed bool with a false default, so GetValue never
            // returns null here.
            get { return (bool)GetValue(TemplateChooseProperty); }
            set { SetValue(TemplateChooseProperty, value); }
        }

        public OrderRadioButtonEx()
        {
            // Loads the markup for this partial class; without this call, content and resources
            // declared there would not be applied.
            InitializeComponent();
        }
    }
}
