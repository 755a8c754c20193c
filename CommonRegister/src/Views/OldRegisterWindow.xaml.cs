/*
 * A WPF registration dialog that works through a shared MainViewModel. On load it aligns the view
 * model with the register wrapper's registration status, and after a register click it restores
 * the initial email and code. When unloaded it detaches the view model's handler, and when closed
 * it re-enables the owner and resets the view model. The close button leaves the window open in
 * the out-of-network state, and resizing keeps the window centred.
 */
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.ViewModels;
using CommonRegister.Views;
using DllWrapper.Register;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CommonRegister.Views
{
    /// <summary>
    /// OldRegisterWindow.xaml 的交互逻辑
    /// </summary>
#pragma warning disable CS0169
    public partial class OldRegisterWindow : Window
    {

        public OldRegisterWindow()
        {
            InitializeComponent();
            ResourceDictionaryHelper.SetFontFamilyForWindow(this);
        }


        /// <summary>
        /// 标题栏移动界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TitleBarGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the primary mouse button is not pressed, for example on a
                // right-click, and the empty catch ignores that.
                this.DragMove();
            }
            catch
            {

            }
        }

        /// <summary>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// 窗口退出
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (this.Owner == null)//说明MainWindow已经关闭
            {

            }
            else
            {
                // Input is re-enabled on the owner window only when one is still set.
                this.Owner.IsHitTestVisible = true;
            }
            // Reset runs on every close, with or without an owner.
            MainViewModel.Instance.Reset();
        }

        /// <summary>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewModel ctx = this.DataContext as MainViewModel;

            if (RegisterWrapper.Instance().IsRegsitered())
            {
                // This reads IsHasClickRegister before it is cleared below, so the state choice
                // depends on whether register was clicked.
                if (ctx.IsHasClickRegister)
                    ctx.SetUnRegisterState();
                else
                    ctx.SetRegisterState();
            }

            ctx.RgErrorVisible = Visibility.Collapsed;
            // This restores the initial email and code, then clears the flag so the restore
            // happens once per click.
            if (ctx.IsHasClickRegister)
            {
                ctx.EmailAddress = ctx.InitEmailAddress;
                ctx.RegisterCode = ctx.InitRegisterCode;
                ctx.IsHasClickRegister = false;
            }
        }


        #region 
        private void Win_Unloaded(object sender, RoutedEventArgs e)
        {
#pragma warning disable     
            MainViewModel ctx = this.DataContext as MainViewModel;

            // The view model's handler is detached so it no longer receives
            // CheckRegisterValidEvent after the window unloads.
            RegisterWrapper.Instance().CheckRegisterValidEvent -= ctx.RegisterEvent;

        }

        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            MainViewModel ctx = this.DataContext as MainViewModel;
            // In the RegisterOutOffNetWork state the window stays open and switches back to
            // CanRegister; any other state closes it.
            if (ctx.RgState != RegisterState.RegisterOutOffNetWork)
            {
                this.Close();
                return;
            }
            else
            {
                ctx.RgState = RegisterState.CanRegister;
            }
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        /// <summary>
        /// 窗体缩放时候移动坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Win_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Shifting by half the size change keeps the centre fixed: a width going from 400 to
            // 500 moves Left by 50.
            this.Left -= (e.NewSize.Width - e.PreviousSize.Width) / 2;

            this.Top -= (e.NewSize.Height - e.PreviousSize.Height) / 2;

            // Only Top is clamped, so the title bar cannot go above the screen; Left may go
            // negative.
            if (this.Top < 0)
            {
                this.Top = 0;
            }
        }
        #endregion
    }
}
