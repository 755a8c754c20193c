/*
 * Wraps view controls in DialogBase windows and shows them modally. ShowSingtonDialog keeps a
 * lock-guarded map from view type to the open dialog, so a second request for the same type
 * activates the existing window instead of opening another. The map entry is removed when that
 * dialog closes. All paths share CreateDialog for width, title and the choice of owner.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CommonRegister.Helpers;
using CommonRegister.Views.ViewControls;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 以模态对话框显示视图控件
    /// </summary>
    internal static class DialogHelper
    {
        /// <summary>
        /// 正在显示的单例对话框，按视图类型
        /// </summary>
        private static readonly Dictionary<Type, DialogBase> _showing = new Dictionary<Type, DialogBase>();

        /// <summary>
        /// 该类型的视图是否正在单例对话框中显示
        /// </summary>
        internal static bool IsShowing(Type viewType)
        {
            lock (_showing)
            {
                return viewType != null && _showing.ContainsKey(viewType);
            }
        }

        /// <summary>
        /// 同一类型的视图只显示一个对话框；已显示时激活它
        /// </summary>
        internal static void ShowSingtonDialog(ViewControlBase view, double width, string title, Window owner = null)
        {
            // The map is keyed by the view's runtime type, so two different instances of one view
            // class still count as the same dialog.
            var type = view.GetType();
            DialogBase shown;
            lock (_showing)
            {
                _showing.TryGetValue(type, out shown);
            }
            if (shown != null)
            {
                shown.Activate();
                return;
            }
            var dialog = CreateDialog(view, width, title, owner, true);
            lock (_showing)
            {
                _showing[type] = dialog;
            }
            try
            {
                // ShowDialog blocks in a nested message loop until the window closes, so a
                // repeated request raised on the UI thread in the meantime finds this entry; the
                // finally block removes the entry even if showing throws.
                dialog.ShowDialog();
            }
            finally
            {
                lock (_showing)
                {
                    _showing.Remove(type);
                }
            }
        }

        internal static void ShowDialog(ViewControlBase view, double width, string title, Window owner)
        {
            CreateDialog(view, width, title, owner, true).ShowDialog();
        }

        /// <summary>
        /// 不透明的对话框，用于承载 WinForms 浏览器控件
        /// </summary>
        internal static void ShowNoTransparencyDialog(ViewControlBase view, double width, string title, Window owner)
        {
            // Hosted WinForms controls are not drawn in a WPF window that has AllowsTransparency
            // set, which is why this path passes false.
            CreateDialog(view, width, title, owner, false).ShowDialog();
        }

        private static DialogBase CreateDialog(ViewControlBase view, double width, string title, Window owner, bool allowsTransparency)
        {
            var dialog = new DialogBase(allowsTransparency)
            {
                Width = width,
                Title = title ?? string.Empty,
                View = view,
            };
            owner = owner ?? Application.Current?.MainWindow;
            // WPF rejects an Owner that has never been shown, or that is the window itself, so an
            // unusable owner falls back to centring on screen.
            if (owner != null && owner != dialog && owner.IsVisible)
            {
                dialog.Owner = owner;
            }
            else
            {
                dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            return dialog;
        }
    }
}
