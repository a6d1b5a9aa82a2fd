/*
 * A base window that adds go-back, close-button and go-back-enabled options as dependency
 * properties and routes the standard window commands to its own handlers. The close command passes
 * through FuncManualCloseResult, which can stop the close. Maximize, restore and minimize are
 * enabled from ResizeMode, and the back command runs ActGoBack. On load, the window is passed to
 * ApplicationHelper.ChangeFlowDirection.
 */
using System;
using System.Windows;
using System.Windows.Input;
using CYSAREX.ControlLib.Helpers;

namespace CYSAREX.ControlLib.Dialogs
{


    /// <summary>
    /// 自己定义的消息框类 设置了一些全局通用的属性
    /// </summary>
    public class TSWindow : Window
    {
        /// <summary>
        /// 是否显示返回按钮
        /// </summary>
        public static readonly DependencyProperty ShowGobackProperty =
            DependencyProperty.Register("ShowGoback", typeof(bool), typeof(TSWindow), new PropertyMetadata(false));

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public static readonly DependencyProperty ShowCloseWindowProperty =
            DependencyProperty.Register("ShowCloseWindow", typeof(bool), typeof(TSWindow), new PropertyMetadata(true));

        /// <summary>
        /// 返回按钮可用
        /// </summary>
        public static readonly DependencyProperty CanGobackProperty =
            DependencyProperty.Register("CanGoback", typeof(bool), typeof(TSWindow), new PropertyMetadata(true));

        /// <summary>
        /// 是否显示返回按钮
        /// </summary>
        public bool ShowGoback
        {
            // ShowGoback defaults to false, while ShowCloseWindow and CanGoback default to true.
            get { return (bool)this.GetValue(ShowGobackProperty); }
            set { this.SetValue(ShowGobackProperty, value); }
        }

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool ShowCloseWindow
        {
            get { return (bool)this.GetValue(ShowCloseWindowProperty); }
            set { this.SetValue(ShowCloseWindowProperty, value); }
        }

        /// <summary>
        /// 返回按钮是否可以点击
        /// </summary>
        public bool CanGoback
        {
            get { return (bool)this.GetValue(CanGobackProperty); }
            set { this.SetValue(CanGobackProperty, value); }
        }

        /// <summary>
        /// 点击了返回按键
        /// </summary>
        public Action<ExecutedRoutedEventArgs> ActGoBack;

        /// <summary>
        /// 判断是模态窗口还是非模态窗口
        /// </summary>
        public bool IsDialog
        {
            // Read-only view of _isDialog, which defaults to true and is protected so derived
            // windows can change it.
            get { return _isDialog; }
        }

        /// <summary>
        /// 手动点击关闭（点击底部的关闭按键或者窗口头部的关闭X）时，需要进行的操作如果希望不关闭窗口，则返回false；希望关闭窗口则返回true。
        /// </summary>
        public Func<bool> FuncManualCloseResult { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        static TSWindow()
        {
            // Registers the implicit style keyed by TSWindow as this type's default style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TSWindow),
                new FrameworkPropertyMetadata(typeof(TSWindow)));
        }

        /// <summary>
        /// true为模态对话框，false为非模态对话框
        /// </summary>
        protected bool _isDialog = true;

        public TSWindow()
        {
            // Setting the key on each instance makes derived windows such as TSProgressDialog use
            // the TSWindow style as well, instead of one keyed by their own type.
            this.DefaultStyleKey = typeof(TSWindow);
            // Binding the close command here lets FuncManualCloseResult stop a close raised within
            // the window. Maximize and restore share one enable rule, and minimize has its own.
            CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, OnCloseWindow));
            CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, OnMaximizeWindow, OnCanResizeWindow));
            CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, OnMinimizeWindow, OnCanMinimizeWindow));
            CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, OnRestoreWindow, OnCanResizeWindow));
            CommandBindings.Add(new CommandBinding(NavigationCommands.BrowseBack, OnGoBack, OnCanGoBack));
            // Flow direction is applied on Loaded, after the window has been built.
            this.Loaded += new RoutedEventHandler(TSWindow_Loaded);
        }

        /// <summary>
        /// Window Loaded
        /// </summary>
        void TSWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ApplicationHelper.ChangeFlowDirection(this);
        }

        private void OnCanGoBack(object sender, CanExecuteRoutedEventArgs e)
        {
            // Going back is always enabled, and with no ActGoBack set the command does nothing.
            e.CanExecute = true;
        }

        private void OnGoBack(object sender, ExecutedRoutedEventArgs e)
        {
            if (ActGoBack != null)
            {
                ActGoBack(e);
            }
        }

        /// <summary>
        /// 判断能否调整窗口大小
        /// </summary>
        private void OnCanResizeWindow(object sender, CanExecuteRoutedEventArgs e)
        {
            // Only CanResize and CanResizeWithGrip enable maximize and restore, so a CanMinimize
            // window can minimize but not maximize.
            e.CanExecute = this.ResizeMode == ResizeMode.CanResize || this.ResizeMode == ResizeMode.CanResizeWithGrip;
        }

        /// <summary>
        /// 判断能否最小化窗口
        /// </summary>
        private void OnCanMinimizeWindow(object sender, CanExecuteRoutedEventArgs e)
        {
            // Minimizing is allowed for every ResizeMode except NoResize.
            e.CanExecute = this.ResizeMode != ResizeMode.NoResize;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void OnCloseWindow(object target, ExecutedRoutedEventArgs e)
        {
            // Returning false from FuncManualCloseResult keeps the window open, and a null
            // callback closes it. Only this command path checks the callback; calling Close
            // directly does not.
            if (FuncManualCloseResult == null || FuncManualCloseResult.Invoke())
            {
                SystemCommands.CloseWindow(this);
            }
        }

        /// <summary>
        /// 最大化窗口
        /// </summary>
        private void OnMaximizeWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        /// <summary>
        /// 最小化窗口
        /// </summary>
        private void OnMinimizeWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        /// <summary>
        /// 恢复窗口大小
        /// </summary>
        private void OnRestoreWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }
    }
}
