/*
 * A button that answers the Help routed command. Subscribers to HelpClick take the request over;
 * with none, the button reads the text attached to it through Helpers.AttachedHelper and opens it
 * as a web site.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace CYSAREX.ControlLib.Controls
{
    public class TSButton : Button
    {
        public event RoutedEventHandler HelpClick;

        public TSButton()
        {
            DefaultStyleKey = typeof(TSButton);
            // Help is a routed command, so OnHelp runs whenever ApplicationCommands.Help is
            // executed on this button or routes to it.
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, OnHelp));
        }
        
        private void OnHelp(object sender, ExecutedRoutedEventArgs e)
        {
            if (HelpClick == null)
            {
                string url = Helpers.AttachedHelper.GetText(this);
                // Blank or whitespace text opens nothing.
                if (!string.IsNullOrWhiteSpace(url))
                {
                    Helpers.ExplorerHelper.OpenWebSite(url);
                }
            }
            else
            {
                HelpClick.Invoke(this,e);
            }
        }

        protected override void OnMouseEnter(System.Windows.Input.MouseEventArgs e)
        {
            base.OnMouseEnter(e);
        }
    }
}
