/*
 * Registers 29 inheritable WPF attached properties owned by CommonAttachedHelper, and gives each
 * one a typed static Get/Set pair so XAML styles and templates can store corner radii, brushes,
 * icons, sizes and layout enums on any DependencyObject. The static constructor registers every
 * property before any accessor can run. Each property gets a default value and the AffectsRender
 * and Inherits options. Some accessors go through GetAttachedValue/SetAttachedValue and others
 * call obj.GetValue/obj.SetValue directly. Both routes end in the same DependencyObject call, so
 * the choice does not change the result. Getters cast the stored object back to the declared type.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace CommonRegister.HelpersInternal
{
    partial class CommonAttachedHelper
    {
		/// <summary>
		/// The XAML parser finds an attached property through static methods named Get&lt;Name&gt;
		/// and Set&lt;Name&gt;, where Name is the registered name. Renaming one of these methods
		/// breaks markup such as CommonAttachedHelper.CornerRadius="4". The attribute tells
		/// designers to offer the property on FrameworkElement targets.
		/// </summary>
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CornerRadius GetCornerRadius(DependencyObject obj)
		{
			// The unboxing cast cannot fail, because the registered default and every accepted
			// SetValue are CornerRadius values. Because the property inherits, setting 4 on a
			// panel makes a child with no local value read 4 here. An element with no value set on
			// itself or any ancestor reads all-zero radii.
			return (CornerRadius)GetAttachedValue(obj, CornerRadiusProperty);
		}
		/// <summary>
		/// A local value set here overrides the inherited value for this element and for its
		/// descendants that do not set their own.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
		{
			// The CornerRadius argument is boxed. It matches the registered type, so SetValue
			// accepts it.
			obj.SetValue(CommonAttachedHelper.CornerRadiusProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CornerRadius GetCornerRadius2(DependencyObject obj)
		{
			// CornerRadius2 is stored separately from CornerRadius. Setting one never changes the
			// other, and both default to all-zero radii.
			return (CornerRadius)GetAttachedValue(obj, CornerRadius2Property);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetCornerRadius2(DependencyObject obj, CornerRadius value)
		{
			obj.SetValue(CommonAttachedHelper.CornerRadius2Property, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Brush GetPressCheckBrush(DependencyObject obj)
		{
			// The registered default is null, so an element with no value set on itself or any
			// ancestor reads null. Callers must handle a null brush.
			return (Brush)GetAttachedValue(obj, PressCheckBrushProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPressCheckBrush(DependencyObject obj, Brush value)
		{
			// Passing null stores a local null. Unlike ClearValue, that local null also hides any
			// brush inherited from an ancestor, for this element and its descendants.
			SetAttachedValue(obj, PressCheckBrushProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Brush GetDisableBrush(DependencyObject obj)
		{
			// Same inheritance rules as the other brushes. The result is null until some element
			// in the ancestor chain sets a brush.
			return (Brush)GetAttachedValue(obj, DisableBrushProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetDisableBrush(DependencyObject obj, Brush value)
		{
			// Calls SetValue directly rather than through SetAttachedValue. The effect is
			// identical.
			obj.SetValue(CommonAttachedHelper.DisableBrushProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Brush GetForeOverBrush(DependencyObject obj)
		{
			// Reads the inherited or local ForeOverBrush. The cast to Brush passes null through
			// unchanged when nothing is set.
			return (Brush)GetAttachedValue(obj, ForeOverBrushProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetForeOverBrush(DependencyObject obj, Brush value)
		{
			// The value is inherited by child elements. Setting it on a container reaches every
			// descendant that has no local value.
			SetAttachedValue(obj, ForeOverBrushProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Brush GetForePressCheckBrush(DependencyObject obj)
		{
			// Returns null unless this element or an ancestor has a ForePressCheckBrush set.
			return (Brush)GetAttachedValue(obj, ForePressCheckBrushProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetForePressCheckBrush(DependencyObject obj, Brush value)
		{
			obj.SetValue(CommonAttachedHelper.ForePressCheckBrushProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Brush GetForeDisableBrush(DependencyObject obj)
		{
			// Reads straight from the DependencyObject. Casting a null result to Brush yields
			// null, not an exception.
			return (Brush)obj.GetValue(CommonAttachedHelper.ForeDisableBrushProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetForeDisableBrush(DependencyObject obj, Brush value)
		{
			SetAttachedValue(obj, ForeDisableBrushProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetDisableIcon(DependencyObject obj)
		{
			// The property is registered as object, so no cast is made. The caller gets back
			// whatever object was stored, or null by default.
			return obj.GetValue(CommonAttachedHelper.DisableIconProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetDisableIcon(DependencyObject obj, object value)
		{
			// Any object is accepted, because the registered type is object.
			SetAttachedValue(obj, DisableIconProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetThirdIcon(DependencyObject obj)
		{
			// Returns the stored object unchanged, or null when neither this element nor any
			// ancestor set ThirdIcon.
			return GetAttachedValue(obj, ThirdIconProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetThirdIcon(DependencyObject obj, object value)
		{
			// Stored as object, like the other icon properties, so SetValue never rejects the
			// value on type grounds.
			SetAttachedValue(obj, ThirdIconProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetPressIcon(DependencyObject obj)
		{
			// Reads PressIcon the same way as the other object-typed icons. It defaults to null.
			return GetAttachedValue(obj, PressIconProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPressIcon(DependencyObject obj, object value)
		{
			// A local value here is inherited by descendants that lack their own PressIcon.
			SetAttachedValue(obj, PressIconProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetPressCheckIcon(DependencyObject obj)
		{
			// Reads directly through GetValue. The result matches what GetAttachedValue would
			// return.
			return obj.GetValue(CommonAttachedHelper.PressCheckIconProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPressCheckIcon(DependencyObject obj, object value)
		{
			// Stores the icon object under PressCheckIconProperty on the target.
			SetAttachedValue(obj, PressCheckIconProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Brush GetOverBrush(DependencyObject obj)
		{
			// Cast to Brush. The result is null when no OverBrush is set on this element or its
			// ancestors.
			return (Brush)obj.GetValue(CommonAttachedHelper.OverBrushProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetOverBrush(DependencyObject obj, Brush value)
		{
			// Because of AffectsRender, a change here asks WPF to render the target again.
			SetAttachedValue(obj, OverBrushProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Orientation GetOrientation(DependencyObject obj)
		{
			// The value is unboxed to the Orientation enum. Unset elements read Horizontal, the
			// registered default.
			return (Orientation)GetAttachedValue(obj, OrientationProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetOrientation(DependencyObject obj, Orientation value)
		{
			// The enum is boxed as Orientation, matching the registered type.
			SetAttachedValue(obj, OrientationProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetText(DependencyObject obj)
		{
			// The cast to string returns null, the registered default, when no Text is set on this
			// element or any ancestor.
			return (string)GetAttachedValue(obj, TextProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetText(DependencyObject obj, string value)
		{
			// A null argument stores a local null, which hides any inherited Text for this element
			// and its descendants.
			SetAttachedValue(obj, TextProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Thickness GetPadding(DependencyObject obj)
		{
			// The value is unboxed to Thickness. Because Padding inherits, a child with no local
			// value reads its nearest ancestor's Padding.
			return (Thickness)GetAttachedValue(obj, PaddingProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPadding(DependencyObject obj, Thickness value)
		{
			// Stored under this helper's PaddingProperty, which is a different property from
			// Control.Padding. Setting it does not pad a control by itself.
			SetAttachedValue(obj, PaddingProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Thickness GetThickness(DependencyObject obj)
		{
			// Unset elements read a Thickness with all four sides 0.
			return (Thickness)GetAttachedValue(obj, ThicknessProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetThickness(DependencyObject obj, Thickness value)
		{
			// Writes directly through SetValue. The effect is the same as SetAttachedValue.
			obj.SetValue(CommonAttachedHelper.ThicknessProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int GetIntValue(DependencyObject obj)
		{
			// The unboxing to int is valid because the default is the int literal 0, and SetValue
			// accepts only int for this property.
			return (int)GetAttachedValue(obj, IntValueProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIntValue(DependencyObject obj, int value)
		{
			// Boxes the int. SetValue would reject any other boxed type for this property.
			obj.SetValue(CommonAttachedHelper.IntValueProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetDoubleValue(DependencyObject obj)
		{
			// Unboxed to double. Reads 0.0 unless a value is set on this element or an ancestor.
			return (double)GetAttachedValue(obj, DoubleValueProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetDoubleValue(DependencyObject obj, double value)
		{
			// The value is boxed as double, which matches the registered type.
			SetAttachedValue(obj, DoubleValueProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetStrokeThickness(DependencyObject obj)
		{
			// StrokeThickness is separate from Shape.StrokeThickness. Unset elements read 0.0
			// here.
			return (double)GetAttachedValue(obj, StrokeThicknessProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetStrokeThickness(DependencyObject obj, double value)
		{
			// Stores the double under this helper's own StrokeThicknessProperty.
			SetAttachedValue(obj, StrokeThicknessProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool GetBoolValue(DependencyObject obj)
		{
			// Unboxed to bool. The default is false.
			return (bool)obj.GetValue(CommonAttachedHelper.BoolValueProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetBoolValue(DependencyObject obj, bool value)
		{
			// A true set on a container is inherited by descendants that do not set their own
			// BoolValue.
			SetAttachedValue(obj, BoolValueProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Visibility GetVisibility(DependencyObject obj)
		{
			// This is a separate property from UIElement.Visibility. Storing Collapsed here does
			// not hide the element unless a style or template reads it. Unset elements read
			// Visible.
			return (Visibility)GetAttachedValue(obj, VisibilityProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetVisibility(DependencyObject obj, Visibility value)
		{
			// Stores the enum under this helper's VisibilityProperty only.
			SetAttachedValue(obj, VisibilityProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetIconWidth(DependencyObject obj)
		{
			// Unset elements read 0.0, so a template that binds a width to this value collapses
			// the icon to zero width until a value is set.
			return (double)obj.GetValue(CommonAttachedHelper.IconWidthProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIconWidth(DependencyObject obj, double value)
		{
			// Stores the width as a double under IconWidthProperty.
			SetAttachedValue(obj, IconWidthProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetIconHeight(DependencyObject obj)
		{
			// Reads directly through GetValue. The default is 0.0, like IconWidth.
			return (double)obj.GetValue(CommonAttachedHelper.IconHeightProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIconHeight(DependencyObject obj, double value)
		{
			// Writes the height as a boxed double.
			obj.SetValue(CommonAttachedHelper.IconHeightProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetIcon2(DependencyObject obj)
		{
			// Returns the stored object or null. Icon2 is independent of every other icon
			// property.
			return GetAttachedValue(obj, Icon2Property);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIcon2(DependencyObject obj, object value)
		{
			// Any object type is accepted here.
			SetAttachedValue(obj, Icon2Property, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object GetPressIcon2(DependencyObject obj)
		{
			// Returns the stored object, or null when nothing is set in the ancestor chain.
			return GetAttachedValue(obj, PressIcon2Property);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPressIcon2(DependencyObject obj, object value)
		{
			// Stores the object under PressIcon2Property, separately from PressIcon.
			SetAttachedValue(obj, PressIcon2Property, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Brush GetIconBrush(DependencyObject obj)
		{
			// Cast to Brush, giving null when nothing is set.
			return (Brush)obj.GetValue(CommonAttachedHelper.IconBrushProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetIconBrush(DependencyObject obj, Brush value)
		{
			// Writes directly through SetValue, with the same effect as the helper.
			obj.SetValue(CommonAttachedHelper.IconBrushProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static PlacementMode GetPlacement(DependencyObject obj)
		{
			// Unboxed to PlacementMode. Unset elements read Absolute, the registered default.
			return (PlacementMode)GetAttachedValue(obj, PlacementProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetPlacement(DependencyObject obj, PlacementMode value)
		{
			// This is a separate property from Popup.Placement. It does not position a popup
			// unless something reads it.
			SetAttachedValue(obj, PlacementProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetOpacity(DependencyObject obj)
		{
			// This is a separate property from UIElement.Opacity, which defaults to 1.0. Here an
			// unset element reads 0.0.
			return (double)GetAttachedValue(obj, OpacityProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetOpacity(DependencyObject obj, double value)
		{
			// Stores the double under this helper's OpacityProperty. It does not change how
			// transparent the element is by itself.
			SetAttachedValue(obj, OpacityProperty, value);
		}
		[AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Dock GetDock(DependencyObject obj)
		{
			// This is a separate property from DockPanel.Dock. Unset elements read Left.
			return (Dock)GetAttachedValue(obj, DockProperty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetDock(DependencyObject obj, Dock value)
		{
			// Boxes the Dock value. A change also triggers a re-render, because of AffectsRender.
			SetAttachedValue(obj, DockProperty, value);
		}
		/// <summary>
		/// 附加属性都是静态的，实例没有要初始化的状态
		/// </summary>
		private static void InitializeInstance(CommonAttachedHelper instance)
		{
		}

		/// <summary>
		/// The static constructor runs once, before any static member of CommonAttachedHelper is
		/// first used. It is the only place where the readonly identifiers can be assigned. No
		/// registration reads another, so their order does not matter. Registering the same name
		/// twice for this owner type throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static CommonAttachedHelper()
		{
			// AffectsRender makes WPF render the element again when the value changes. Inherits
			// makes the value flow down the element tree to descendants that have no local value.
			// Every registration in this constructor uses both options.
			CommonAttachedHelper.OverBrushProperty = DependencyProperty.RegisterAttached("OverBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			// The default must be boxed as exactly the registered type. The Orientation enum value
			// satisfies that.
			CommonAttachedHelper.OrientationProperty = DependencyProperty.RegisterAttached("Orientation", typeof(Orientation), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(System.Windows.Controls.Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(default(CornerRadius), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.CornerRadius2Property = DependencyProperty.RegisterAttached("CornerRadius2", typeof(CornerRadius), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(default(CornerRadius), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.TextProperty = DependencyProperty.RegisterAttached("Text", typeof(string), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.VisibilityProperty = DependencyProperty.RegisterAttached("Visibility", typeof(Visibility), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			// The literal is written as 0.0 on purpose. An int 0 would box as int and make
			// registration throw ArgumentException for a double property.
			CommonAttachedHelper.IconWidthProperty = DependencyProperty.RegisterAttached("IconWidth", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.ThicknessProperty = DependencyProperty.RegisterAttached("Thickness", typeof(Thickness), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(default(Thickness), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.ForeOverBrushProperty = DependencyProperty.RegisterAttached("ForeOverBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.ForeDisableBrushProperty = DependencyProperty.RegisterAttached("ForeDisableBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.DisableBrushProperty = DependencyProperty.RegisterAttached("DisableBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.DisableIconProperty = DependencyProperty.RegisterAttached("DisableIcon", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.Icon2Property = DependencyProperty.RegisterAttached("Icon2", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.PressIcon2Property = DependencyProperty.RegisterAttached("PressIcon2", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.IconBrushProperty = DependencyProperty.RegisterAttached("IconBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.BoolValueProperty = DependencyProperty.RegisterAttached("BoolValue", typeof(bool), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.IconHeightProperty = DependencyProperty.RegisterAttached("IconHeight", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			// DoubleValue, like the other double-typed properties, uses 0.0 so that the boxed
			// default is a double.
			CommonAttachedHelper.DoubleValueProperty = DependencyProperty.RegisterAttached("DoubleValue", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.ThirdIconProperty = DependencyProperty.RegisterAttached("ThirdIcon", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.StrokeThicknessProperty = DependencyProperty.RegisterAttached("StrokeThickness", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			// The int literal 0 matches the int registration here. 0.0 would fail the same type
			// check.
			CommonAttachedHelper.IntValueProperty = DependencyProperty.RegisterAttached("IntValue", typeof(int), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			// The default of 0.0 is what GetOpacity returns for an element with no value in its
			// ancestor chain.
			CommonAttachedHelper.OpacityProperty = DependencyProperty.RegisterAttached("Opacity", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.PressCheckBrushProperty = DependencyProperty.RegisterAttached("PressCheckBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.DockProperty = DependencyProperty.RegisterAttached("Dock", typeof(Dock), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(Dock.Left, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			// The default is given with its full type name, PlacementMode.Absolute.
			CommonAttachedHelper.PlacementProperty = DependencyProperty.RegisterAttached("Placement", typeof(PlacementMode), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(System.Windows.Controls.Primitives.PlacementMode.Absolute, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			// Each element starts with zero padding on all four edges.
			CommonAttachedHelper.PaddingProperty = DependencyProperty.RegisterAttached("Padding", typeof(Thickness), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(default(Thickness), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.PressIconProperty = DependencyProperty.RegisterAttached("PressIcon", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			CommonAttachedHelper.ForePressCheckBrushProperty = DependencyProperty.RegisterAttached("ForePressCheckBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
			// This is the last of the 29 registrations. After it, every identifier declared for
			// the class is non-null.
			CommonAttachedHelper.PressCheckIconProperty = DependencyProperty.RegisterAttached("PressCheckIcon", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
		}
		/// <summary>
		/// Casts both arguments before reading. An obj that is not a DependencyObject, or a
		/// property that is not a DependencyProperty, throws InvalidCastException. A null obj
		/// throws NullReferenceException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetAttachedValue(object obj, object property)
		{
			// Returns the effective value: a local value, then an inherited value, then the
			// registered default.
			return ((DependencyObject)obj).GetValue((DependencyProperty)property);
		}
		/// <summary>
		/// The value must match the property's registered type, or SetValue throws
		/// ArgumentException. The typed Set wrappers guarantee this. DependencyObject is tied to
		/// its creating thread, so calling from another thread throws InvalidOperationException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetAttachedValue(object obj, object property, object value)
		{
			((DependencyObject)obj).SetValue((DependencyProperty)property, value);
		}
	}
}
