/*
 * Static helpers for WPF views. They read an application string resource, walk the visual tree to
 * find a child or to set FlowDirection on every element, and clip an element to a circle or
 * rounded rectangle sized from its actual width and height.
 */
using System.Windows;
using System.Windows.Media;

namespace CommonRegister.HelpersInternal
{
    internal class ViewHelper
    {
        public static string GetResource(string key)
        {
            // TryFindResource yields null for a missing key, and ToString then throws, so callers
            // must pass a key that exists.
            return Application.Current.TryFindResource(key).ToString();
        }

        /// <summary>
        /// 获取子项
        /// </summary>
        internal static T GetChildElement<T>(DependencyObject parent, string childName = "")
        where T : FrameworkElement
        {
            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // This is a depth-first search. Only an exact type match counts, so derived types
                // are skipped, and an empty childName accepts the first element of that type.
                if (child.GetType() == typeof(T) &&
                   (((T)child).Name == childName || childName == ""))
                    return (T)child;

                var result = GetChildElement<T>(child, childName);
                if (result != null)
                    return result;
            }
            return null;
        }

        /// <summary>
        /// 设置方向
        /// </summary>
        internal static void SetFlowDirection(DependencyObject parent, FlowDirection value)
        {
            if (parent is FrameworkElement element)
                element.FlowDirection = value;

            var count = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                SetFlowDirection(child, value);
            }
        }

        /// <summary>
        /// 设置圆
        /// </summary>
        internal static void ClipCircle(FrameworkElement fe)
        {
            // ActualWidth and ActualHeight are zero before layout, so calling this too early gives
            // an empty clip.
            double x = fe.ActualWidth / 2;
            double y = fe.ActualHeight / 2;

            fe.Clip = new EllipseGeometry(new Point(x, y), x, y);
        }

        /// <summary>
        /// 设置圆角
        /// </summary>
        internal static void ClipCornerRadius(FrameworkElement grid, double radiusX)
        {
            if (radiusX < 0)
                radiusX = 0;
#pragma warning disable CS0618 // Type or member is obsolete
            // The corner radius is half of radiusX. For example, radiusX 20 gives 10-unit corners,
            // and a negative value becomes square corners.
            if (grid != null) grid.Clip = new RectangleGeometry(new Rect(0, 0, grid.ActualWidth, grid.ActualHeight), radiusX / 2, radiusX / 2);
#pragma warning restore CS0618 // Type or member is obsolete
        }
    }
}
