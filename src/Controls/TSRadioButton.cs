/*
 * A TSCheckBox that, each time it becomes checked or unchecked, sets every other TSRadioButton
 * among its parent Panel's Children to null. Without a Panel parent nothing else changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.ControlLib.Controls
{
    public class TSRadioButton : TSCheckBox
    {
        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            CheckNullOthers();
        }

        private void CheckNullOthers()
        {
            var tmpPanel = this.Parent as Panel;
            if (tmpPanel != null)
            {
                foreach (var radio in tmpPanel.Children)
                {
                    var item = radio as TSRadioButton;
                    if (item != null && item != this)
                    {
                       // Null, not false: under TSCheckBox's rule a later press on this sibling
                       // turns it false, not true.
                       item.IsChecked = null;
                    }
                }
            }
        }

        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            CheckNullOthers();
        }
    }
}
