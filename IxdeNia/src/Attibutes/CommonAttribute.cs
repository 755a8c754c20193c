/*
 * Declares WPF attached properties that any element can carry and that XAML styles and templates
 * can read. The static constructor registers each property and stores it in its matching static
 * field. The Get/Set pairs are the accessors that XAML and code use to reach those values. Each
 * property is registered with Inherits, so a value set on a container is seen by its descendants
 * unless they set their own. Each is also registered with AffectsRender, so changing a value
 * causes the element to be drawn again.
 */
using System.Windows;

namespace IxdeNia.Attibutes
{
    public class CommonAttribute
    {
        /// <summary>
        /// Filled in by the static constructor. Its registered name "CornerRadius" must match the
        /// Get/Set method suffix, or XAML cannot resolve the attached property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty;

        public static readonly DependencyProperty SourceProperty;

        public static readonly DependencyProperty VisibilityProperty;

        /// <summary>
        /// Registered as "TextboBoxCornerRadius", spelled this way. XAML must use that exact
        /// spelling to match this field and its accessors.
        /// </summary>
        public static readonly DependencyProperty TextboBoxCornerRadiusProperty;

        public static readonly DependencyProperty TextContentProperty;

        public static readonly DependencyProperty TextContentHintProperty;

        /// <summary>
        /// Holds a bool rather than a Visibility value. Its default is false, unlike
        /// VisibilityProperty, whose default is Visible.
        /// </summary>
        public static readonly DependencyProperty VisibilityBoolProperty;

        public static readonly DependencyProperty BtnCornerRadiusProperty;

        public static readonly DependencyProperty CornerComboRadiusProperty;

        /// <summary>
        /// AttachedPropertyBrowsableForType limits where designers offer this property to
        /// FrameworkElement and its subclasses. It does not limit where GetValue or SetValue work.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            // The unboxing cast cannot meet null, because the property's default is a CornerRadius
            // struct with all four corners at zero.
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        /// <summary>
        /// Writes a local value on obj. Inheritance then passes it down to child elements that have
        /// no local value of their own.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerRadiusProperty, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static System.Windows.Media.ImageSource GetSource(DependencyObject obj)
        {
            // The default is null, so this returns null when no ancestor or the element itself has
            // set a source.
            return (System.Windows.Media.ImageSource)obj.GetValue(SourceProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSource(DependencyObject obj, System.Windows.Media.ImageSource value)
        {
            obj.SetValue(SourceProperty, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Visibility GetVisibility(DependencyObject obj)
        {
            // When nothing is set, this returns Visibility.Visible, the registered default.
            return (Visibility)obj.GetValue(VisibilityProperty);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVisibility(DependencyObject obj, Visibility value)
        {
            obj.SetValue(VisibilityProperty, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetTextboBoxCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(TextboBoxCornerRadiusProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTextboBoxCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(TextboBoxCornerRadiusProperty, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetTextContent(DependencyObject obj)
        {
            // The `as` cast returns null both when the property is unset and when the stored value
            // is not a string. It never throws on a type mismatch.
            return obj.GetValue(TextContentProperty) as string;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTextContent(DependencyObject obj, string value)
        {
            obj.SetValue(TextContentProperty, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetTextContentHint(DependencyObject obj)
        {
            // Returns null until a hint is set here or on an ancestor, because the registered
            // default is null.
            return obj.GetValue(TextContentHintProperty) as string;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTextContentHint(DependencyObject obj, string value)
        {
            obj.SetValue(TextContentHintProperty, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static bool GetVisibilityBool(DependencyObject obj)
        {
            // The unboxing cast is safe while unset, because the registered default is the boxed
            // value false.
            return (bool)obj.GetValue(VisibilityBoolProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVisibilityBool(DependencyObject obj, bool value)
        {
            obj.SetValue(VisibilityBoolProperty, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetBtnCornerRadius(DependencyObject obj)
        {
            // Falls back to an all-zero CornerRadius when neither this element nor any ancestor
            // sets a value.
            return (CornerRadius)obj.GetValue(BtnCornerRadiusProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetBtnCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(BtnCornerRadiusProperty, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerComboRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerComboRadiusProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCornerComboRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(CornerComboRadiusProperty, value);
        }

        /// <summary>
        /// The static fields have no initializers and are assigned only here. The runtime runs this
        /// before any static member is first used, so every accessor sees a registered property.
        /// Registering the same name twice for this owner type would throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static CommonAttribute()
        {
            // The `new CornerRadius()` default gives square corners, with each corner at 0.
            // Inherits lets one value set on a panel reach every child that does not set its own.
            CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

            // The null default means an inherited lookup with no setter anywhere up the tree
            // yields no image.
            SourceProperty = DependencyProperty.RegisterAttached("Source", typeof(System.Windows.Media.ImageSource), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

            // Visible is the default, so elements show until a value is set on them or on an
            // ancestor.
            VisibilityProperty = DependencyProperty.RegisterAttached("Visibility", typeof(Visibility), typeof(CommonAttribute), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

            TextboBoxCornerRadiusProperty = DependencyProperty.RegisterAttached("TextboBoxCornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

            // The string properties have a null default, so unset text reads as null rather than
            // as an empty string.
            TextContentProperty = DependencyProperty.RegisterAttached("TextContent", typeof(string), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

            TextContentHintProperty = DependencyProperty.RegisterAttached("TextContentHint", typeof(string), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

            // The false default is what GetVisibilityBool returns for elements where no ancestor
            // sets the property.
            VisibilityBoolProperty = DependencyProperty.RegisterAttached("VisibilityBool", typeof(bool), typeof(CommonAttribute), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

            BtnCornerRadiusProperty = DependencyProperty.RegisterAttached("BtnCornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

            // This is the last registration. Any property added to the class needs a field, a
            // Get/Set pair whose suffix matches the name here, and its own registration in this
            // constructor.
            CornerComboRadiusProperty = DependencyProperty.RegisterAttached("CornerComboRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.Inherits | FrameworkPropertyMetadataOptions.AffectsRender));

        }
    }
}
