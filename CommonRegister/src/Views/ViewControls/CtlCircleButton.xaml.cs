/*
 * Control that clips itself to a circle. ViewHelper.ClipCircle is called again on every size
 * change, so the clip follows the current layout size.
 */
using CommonRegister.HelpersInternal;
using System.Windows;
using System.Windows.Controls;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// Interaction logic for CtlCircleButton.xaml
    /// </summary>
    public partial class CtlCircleButton : ViewControlBase
    {
        public CtlCircleButton()
        {
            InitializeComponent();
            SizeChanged += CtlCircleButton_SizeChanged;
        }

        void CtlCircleButton_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ViewHelper.ClipCircle(this);
        }
    }
}
