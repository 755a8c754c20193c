/*
 * Shows a feedback status window with exactly one of three panels (sending, success or failed)
 * chosen by a feedback state, lets the user drag it by its title bar, and binds it to the shared
 * main view model once loaded.
 */
using System.Windows;
using System.Windows.Input;
using CommonRegister.Helpers;
using CommonRegister.ViewModels;

namespace CommonRegister.Views
{
    public partial class FeedbackDialogMessageBox : Window
    {
        internal FeedbackDialogMessageBox(HelpersInternal.FeedBackState feedBackState)
        {
            InitializeComponent();
            // Must follow InitializeComponent, since the PART_ elements exist only after the
            // markup is loaded.
            FeedBackMessageBox(feedBackState);
            ResourceDictionaryHelper.SetFontFamilyForWindow(this);
        }

        /// <summary>
        /// Can be called again on an open window to switch panels; any state other than IsSending
        /// or SendSuccess shows the failed panel.
        /// </summary>
        internal void FeedBackMessageBox(HelpersInternal.FeedBackState feedBackState)
        {
            if (feedBackState == HelpersInternal.FeedBackState.IsSending)
            {
                PART_FeedBackSendFailed.Visibility = Visibility.Collapsed;
                PART_FeedbackSuccess.Visibility = Visibility.Collapsed;
                PART_FeedbackSend.Visibility = Visibility.Visible;
            }
            else if (feedBackState == HelpersInternal.FeedBackState.SendSuccess)
            {
                PART_FeedBackSendFailed.Visibility = Visibility.Collapsed;
                PART_FeedbackSuccess.Visibility = Visibility.Visible;
                PART_FeedbackSend.Visibility = Visibility.Collapsed;
            }
            else
            {
                PART_FeedBackSendFailed.Visibility = Visibility.Visible;
                PART_FeedbackSuccess.Visibility = Visibility.Collapsed;
                PART_FeedbackSend.Visibility = Visibility.Collapsed;
            }
        }

        private void TitleBarGrid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left mouse button is not pressed, for example on a
                // right-click, so the empty catch ignores that.
                DragMove();
            }
            catch
            {
            }
        }

        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Bindings resolve against the singleton only from load onward.
            DataContext = MainViewModel.Instance;
        }
    }
}
