/*
 * Finds, shows and closes WPF windows of the running application by type and optional title.
 * ShowDialog first closes other loaded dialogs through CloseDialogWindows, as an EnumCloseOthers
 * value selects, then shows the window modally over the main window. It and CloseAllWindow run
 * under one shared lock, and exceptions inside them are swallowed.
 */
using System;
using System.Windows;
using CYSAREX.ControlLib.Dialogs;
using CYSAREX.ControlLib.Enums;

namespace CYSAREX.ControlLib.Helpers
{
    /// <summary>
    /// windows帮助类
    /// </summary>
    public class WindowsHelper
    {
        /// <summary>
        /// Held by CloseAllWindow, and by ShowDialog for as long as its modal window is open, so
        /// calls from other threads wait until that dialog closes.
        /// </summary>
        private static object lockobj = new object();

        /// <summary>
        /// 获取指定窗体,没有创建
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public static Window GetWindowOrCreate<T>(string title = null)
           where T : Window
        {
            // Returns the first open window of type T whose title matches, or any of that type
            // when title is null or empty; if none matches, a new T is made through its
            // parameterless constructor and returned without being shown.
            foreach (Window window in Application.Current.Windows)
            {
                if (window is T)
                {
                    if (string.IsNullOrEmpty(title) || window.Title == title)
                    {
                        return window;
                    }
                }
            }
            return Activator.CreateInstance<T>();
        }

        /// <summary>
        /// 关闭所有指定窗体
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public static void CloseAllWindow<T>(string title = null)
           where T : Window
        {
            lock (lockobj)
            {
                foreach (Window window in Application.Current.Windows)
                {
                    if (window is T)
                    {
                        if (string.IsNullOrEmpty(title) || window.Title == title)
                        {
                            // A window that throws while closing is skipped so the remaining ones
                            // are still closed.
                            try
                            {
                                window.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 线程同步方式处理
        /// </summary>
        /// <param name="window"></param>
        public static void ShowDialog(Window window, EnumCloseOthers type = EnumCloseOthers.SameTypeDialog)
        {
            lock (lockobj)
            {
                try
                {
                    if (type != EnumCloseOthers.None)
                    {
                        CloseDialogWindows(type, window);
                    }
                    // The main window becomes owner of every other window shown here; if the main
                    // window itself is passed, its owner is left as is.
                    if (window != Application.Current.MainWindow)
                    {
                        window.Owner = Application.Current.MainWindow;
                    }
                    // A minimized owner is restored first, since the dialog is centred on it.
                    if (window.Owner != null && window.Owner.WindowState == WindowState.Minimized)
                    {
                        window.Owner.WindowState = WindowState.Normal;
                    }
                    window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    window.ShowDialog();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 关闭对话框窗体
        /// </summary>
        public static void CloseDialogWindows(EnumCloseOthers closetype, Window showWindow)
        {
            foreach (Window window in Application.Current.Windows)
            {
                try
                {
                    // Windows created but never shown are not loaded and are left open, and so is
                    // the main window, which is not a dialog.
                    if (window == showWindow || window == Application.Current.MainWindow || !window.IsLoaded)
                    {
                        continue;
                    }
                    // With AllDialog, only TSWindow instances flagged IsDialog are closed; any
                    // other window falls to the type test below, which closes nothing for
                    // AllDialog.
                    if (window is TSWindow && (window as TSWindow).IsDialog && closetype == EnumCloseOthers.AllDialog)
                    {
                        window.Close();
                    }
                    else
                    {
                        var type = window.GetType();
                        var showtype = showWindow.GetType();
                        // Compares exact runtime types, so a subclass counts as different. For
                        // example, showing a TSMessageBox with SameTypeDialog closes other loaded
                        // TSMessageBox windows, while OtherTypeDialog closes every loaded window
                        // of another type except the main window.
                        var istypeequal = type == showtype;
                        if (istypeequal && closetype == EnumCloseOthers.SameTypeDialog)
                        {
                            window.Close();
                        }
                        else if (!istypeequal && closetype == EnumCloseOthers.OtherTypeDialog)
                        {
                            window.Close();
                        }
                    }
                }
                catch
                {
                }
            }
        }
    }
}
