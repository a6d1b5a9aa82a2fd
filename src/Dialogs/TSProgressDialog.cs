/*
 * Shows one modal progress window, shared through a static field. The first call creates and shows
 * it, and later calls made while it is open only swap in a new data model. Closing the window
 * clears the field, so the next call builds a fresh window. The cancel button and the close
 * command both ask the same callback whether to close.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CYSAREX.ControlLib.Enums;
using CYSAREX.ControlLib.ViewData.Model;
using CYSAREX.ControlLib.Helpers;

namespace CYSAREX.ControlLib.Dialogs
{
    /// <summary> 
    /// 用于显示处理进度的对话框           
    /// </summary>
    public partial class TSProgressDialog : TSWindow
    {
        /// <summary>
        /// Holds the open dialog, or null when none is open. Only ShowProgress sets it, and only
        /// the Closed handler clears it.
        /// </summary>
        private static TSProgressDialog _staticWin;

        public TSProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 点击Cancel
        /// </summary>
        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            // With no callback the window closes at once. Otherwise it closes only when the
            // callback returns true.
            if (FuncManualCloseResult == null || FuncManualCloseResult.Invoke())
            {
                this.Close();
            }
        }

        /// <summary>
        /// 显示或者刷新进度
        /// </summary>
        /// <param name="percent">
        /// 0-100：
        ///     0表示不确定，直接是一直转的动画； 
        ///     1-100：表示确定的进度，会显示百分比；
        ///</param>
        /// <param name="cancelClicked"> 
        /// func返回false，则对话框不关闭；返回true，则关闭对话框；
        /// </param>
        /// <param name="buttonContent"> Button显示的文字Cancel，Stop  
        /// </param>
        public static void ShowProgress(string description, Window owner, string title,  double percent, Func<bool> cancelClicked, string buttonContent)
        {
            // Uses the Information icon and leaves the detail and link texts empty.
            ShowProgress(description, owner, title, percent, cancelClicked, buttonContent, EnumMessageImage.Information);
        }

        /// <summary>
        /// 显示或者刷新进度条
        /// </summary>
        /// <param name="owner"> 如果为null，那么会用Application.Current.MainWindow作为父级窗口，否则设置的值作为父级窗口
        /// </param>
        /// <param name="percent"> 为0则进度条为IsIndeterminate
        /// </param>
        /// <param name="buttonContent"> Button显示的文字Cancel，Stop  
        /// </param>
        /// <param name="image"> 在对话框左上角显示的图标  
        /// </param>
        /// <param name="detailDescription"> 进度条下面显示的详细信息 
        /// </param>
        /// <param name="hyperlinkTip"> 详细信息下面的链接文字的注解  
        /// </param>
        /// <param name="hyperlinkRichText"> 详细信息下面显示的链接文字  
        /// </param>
        /// <param name="hyperlinkAddress"> 链接地址 
        /// </param>
        static void ShowProgress(string description, Window owner, string title, double percent, Func<bool> cancelClicked,
           string buttonContent, EnumMessageImage image = EnumMessageImage.Information, string detailDescription = "", string hyperlinkTip = "",
            string hyperlinkRichText = "", string hyperlinkAddress = "")
        {
            if (_staticWin == null)
            {
                _staticWin = new TSProgressDialog();
                // Clearing the field on close lets the next call create a new window instead of
                // updating a closed one.
                _staticWin.Closed += (s, e) => { _staticWin = null; };
                // The callback is captured only when the window is created, so a cancelClicked
                // passed by a later call is ignored while this window stays open.
                _staticWin.FuncManualCloseResult = cancelClicked;
            }
            if (owner != null)
            {
                _staticWin.Owner = owner;
            }
            else if (_staticWin != Application.Current.MainWindow)
            {
                // With no owner given, the main window is used, unless this dialog is itself the
                // main window, since WPF rejects a window as its own owner.
                _staticWin.Owner = Application.Current.MainWindow;
            }
            var tmpDataModel = new ProgressDialogModel
            {
                DescriptionMain = description,
                Title = title,
                MessageIcon = ApplicationHelper.GetIcon(image),
                CancelContent = buttonContent,
                DescriptionDetail = detailDescription,
                HyperlinkTips = hyperlinkTip
            };
            if (string.IsNullOrWhiteSpace(hyperlinkRichText))
            {
                // When no link text is given, the tooltip text is shown as the link text.
                hyperlinkRichText = hyperlinkTip;
            }
            tmpDataModel.HyperlinkRichText = hyperlinkRichText;
            tmpDataModel.HyperlinkAddress = hyperlinkAddress;
            tmpDataModel.ValueProcessed = percent;
            // A percent of 0 switches the bar to the indeterminate animation, and any other value
            // is shown as progress.
            tmpDataModel.IsIndeterminate = percent == 0;
            _staticWin.DataContext = tmpDataModel;
            if (!_staticWin.IsLoaded)
            {
                // ShowDialog returns only when the window closes, so the first call blocks here.
                // Calls that arrive while it is open see IsLoaded as true and only refresh the
                // DataContext.
                _staticWin.ShowDialog();
            }
        }
    }
}
