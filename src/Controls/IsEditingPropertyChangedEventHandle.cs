/*
 * Declares a handler signature that receives the sender and the dependency-property change
 * details.
 */
using System.Windows;

namespace CYSAREX.ControlLib.Controls
{
    public delegate void IsEditingPropertyChangedEventHandle(object sender, DependencyPropertyChangedEventArgs arg);
}
