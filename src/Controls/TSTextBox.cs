/*
 * A text box with Watermark and WatermarkForeground properties and its own default style key. It
 * binds the Delete command so that running it clears all the text, whatever the selection.
 * Watermark and WatermarkForeground only store values in this class's code, with gray as the
 * default foreground; reading them is left to styles or bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace CYSAREX.ControlLib.Controls
{
    public class TSTextBox : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.Register("Watermark", typeof(string), typeof(TSTextBox), new PropertyMetadata(null));
        public static readonly DependencyProperty WatermarkForegroundProperty =
            DependencyProperty.Register("WatermarkForeground", typeof(Brush), typeof(TSTextBox), new PropertyMetadata(new SolidColorBrush(Colors.Gray)));
        static TSTextBox()
        {
            // Setting the style key in the static constructor makes the theme look up a style
            // keyed by TSTextBox for every instance.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TSTextBox), new FrameworkPropertyMetadata(typeof(TSTextBox)));
        }
        public TSTextBox() :
            base()
        {
            // This binding on the control takes the Delete command in place of the text box's own
            // handling.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, OnDeleteText, OnCanDelete));
        }

        private void OnCanDelete(object sender, CanExecuteRoutedEventArgs e)
        {
            // Delete is always available, even on an empty box.
            e.CanExecute = true;
        }

        private void OnDeleteText(object sender, ExecutedRoutedEventArgs e)
        {
            // Clear empties the whole text, not just the selection.
            this.Clear();
        }

        public string Watermark
        {
            get
            {
                return (string)base.GetValue(WatermarkProperty);
            }
            set
            {
                base.SetValue(WatermarkProperty, value);
            }
        }
        public System.Windows.Media.Brush WatermarkForeground
        {

            get
            {
                return (Brush)GetValue(WatermarkForegroundProperty);
            }
            set
            {
                SetValue(WatermarkForegroundProperty, value);
            }
        }

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);
        }
    }
}
