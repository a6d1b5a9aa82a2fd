/*
 * A ComboBox subclass with only an empty constructor and no behavior of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYSAREX.ControlLib.Controls
{
    public class TSComboBox : ComboBox
    {
        public TSComboBox()
        {
        }
    }
}
