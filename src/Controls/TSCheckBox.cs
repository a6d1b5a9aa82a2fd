/*
 * A check box whose mouse press sets the value itself: null becomes false, and true and false
 * swap. Marking the press handled stops the base click from toggling it again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace CYSAREX.ControlLib.Controls
{
    public class TSCheckBox : CheckBox
    {

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            if (this.IsChecked == null)
            {
                this.IsChecked = false;
            }
            else
            {
                this.IsChecked = !this.IsChecked;
            }
            e.Handled = true;
        }
    }
}
