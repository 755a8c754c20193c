/*
 * A WPF text box for entering a code that exposes a command and a link-enable flag as dependency
 * properties for its template or bindings to use, with its markup loaded in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdeNia.Controls
{
    public partial class VerifyCodeTextBoxEX : TextBox
    {

        /// <summary>
        /// Defaults to null, so a bound element has no action until a command is assigned.
        /// </summary>
        public static readonly DependencyProperty CodeCmdProperty = DependencyProperty.Register("CodeCmd", typeof(ICommand), typeof(VerifyCodeTextBoxEX), new PropertyMetadata(null));

        public ICommand CodeCmd
        {
            get { return (ICommand)this.GetValue(CodeCmdProperty); }
            set { this.SetValue(CodeCmdProperty, value); }
        }




        /// <summary>
        /// Defaults to true and is separate from the text box's own IsEnabled.
        /// </summary>
        public static readonly DependencyProperty IsEnabledLinkProperty = DependencyProperty.Register("IsEnabledLink", typeof(bool), typeof(VerifyCodeTextBoxEX), new PropertyMetadata(true));

        public bool IsEnabledLink
        {
            get { return (bool)this.GetValue(IsEnabledLinkProperty); }
            set { this.SetValue(IsEnabledLinkProperty, value); }
        }

        public VerifyCodeTextBoxEX()
        {
            InitializeComponent();
        }

    }
}
