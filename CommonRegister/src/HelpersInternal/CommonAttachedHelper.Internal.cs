/*
 * Holds the 29 static DependencyProperty identifiers that CommonAttachedHelper uses for its
 * attached properties, plus a constructor. The static constructor of CommonAttachedHelper fills
 * every identifier by registration, and the Get/Set accessors pass these identifiers to GetValue
 * and SetValue on the target object.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CommonRegister.HelpersInternal
{
	internal partial class CommonAttachedHelper
	{
		/// <summary>
		/// Each identifier is static readonly, so the language allows it to be assigned only in the
		/// static constructor. It is the key under which WPF stores that attached value on any
		/// DependencyObject. No instance of CommonAttachedHelper holds any of the values.
		/// </summary>
		public static readonly DependencyProperty CornerRadiusProperty;
		public static readonly DependencyProperty CornerRadius2Property;
		public static readonly DependencyProperty PressCheckBrushProperty;
		public static readonly DependencyProperty DisableBrushProperty;
		public static readonly DependencyProperty ForeOverBrushProperty;
		public static readonly DependencyProperty ForePressCheckBrushProperty;
		public static readonly DependencyProperty ForeDisableBrushProperty;
		public static readonly DependencyProperty DisableIconProperty;
		public static readonly DependencyProperty ThirdIconProperty;
		public static readonly DependencyProperty PressIconProperty;
		public static readonly DependencyProperty PressCheckIconProperty;
		public static readonly DependencyProperty OverBrushProperty;
		public static readonly DependencyProperty OrientationProperty;
		public static readonly DependencyProperty TextProperty;
		public static readonly DependencyProperty PaddingProperty;
		public static readonly DependencyProperty ThicknessProperty;
		public static readonly DependencyProperty IntValueProperty;
		public static readonly DependencyProperty DoubleValueProperty;
		public static readonly DependencyProperty StrokeThicknessProperty;
		public static readonly DependencyProperty BoolValueProperty;
		public static readonly DependencyProperty VisibilityProperty;
		public static readonly DependencyProperty IconWidthProperty;
		public static readonly DependencyProperty IconHeightProperty;
		public static readonly DependencyProperty Icon2Property;
		public static readonly DependencyProperty PressIcon2Property;
		public static readonly DependencyProperty IconBrushProperty;
		public static readonly DependencyProperty PlacementProperty;
		public static readonly DependencyProperty OpacityProperty;
		public static readonly DependencyProperty DockProperty;
		/// <summary>
		/// Only calls InitializeInstance, whose body is empty. Creating an instance neither
		/// registers nor changes any property.
		/// </summary>
		public CommonAttachedHelper()
		{
			InitializeInstance(this);
		}
	}
}
