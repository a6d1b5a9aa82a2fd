using System;
using System.Windows;
using CYSAREX.ControlLib.Contracts;

namespace CYSAREX.ControlLib.Navigations
{
    /// <summary>
    /// A contract for following a Uri from a source element, with an optional string parameter.
    /// </summary>
    public interface ILinkNavigator
    {
        CommandDictionary Commands { get; set; }

        void Navigate(Uri uri, FrameworkElement source, string parameter = null);
    }
}
