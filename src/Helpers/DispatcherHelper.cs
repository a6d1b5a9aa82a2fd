/*
 * Runs delegates on the dispatcher of the current WPF Application, either waiting for them or
 * queuing them. A missing application or dispatcher turns the call into a no-op.
 */
using System;
using System.Windows;
using CYSAREX.Common.Helper;
using System.Windows.Threading;

namespace CYSAREX.ControlLib.Helpers
{
    public class DispatcherHelper
    {
        public static void OnUIThread(Action action)
        {
            try
            {
                if (Application.Current == null || Application.Current.Dispatcher == null)
                {
                    LogHelper.WriteErrorLog("Application.Current == null");
                    return;
                }
                // Invoke blocks until the action finishes. Exceptions from the action land in the
                // catch and are logged, not rethrown.
                Application.Current.Dispatcher.Invoke(action);
            }catch(Exception e)
            {
                LogHelper.Error("DispatcherHelper.OnUIThread:", e);
            }
        }

        public static void UIThreadBeginInvoke(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            try
            {
                if (Application.Current == null || Application.Current.Dispatcher == null)
                    return;
                // Returns at once; an exception thrown later by the queued action is outside this
                // try.
                Application.Current.Dispatcher.BeginInvoke(action, priority);
            }
            catch (Exception)
            {
            }
        }

        public static void CloseWindowsOnUI<T>() where T : Window
        {
            DispatcherHelper.OnUIThread(() =>
            {
                WindowsHelper.CloseAllWindow<T>(null);
            });
        }
    }
}
