/*
 * Shows a modal message box built from a DialogModel and reports which of its Yes, No or Cancel
 * buttons closed it. ShowMessageBox and ShowContentMessageBox do the work on the UI thread through
 * one shared static window. They create the window if none exists and pick its owner. They then
 * fill a fresh model with texts, icon and button visibilities from the flags, and block in
 * ShowDialog until a button handler records ClickedButton and closes the window. The other static
 * methods are presets that forward to ShowMessageBox.
 */
using System;
using System.Windows;
using System.Windows.Input;
using CYSAREX.ControlLib.Controls;
using CYSAREX.ControlLib.Enums;
using CYSAREX.ControlLib.Helpers;
using CYSAREX.ControlLib.ViewData.Model;

namespace CYSAREX.ControlLib.Dialogs
{
    /// <summary>
    /// TSMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class TSMessageBox : TSWindow
    {
        /// <summary>
        /// Runs after the hyperlink text is clicked and its address opened; each Show call replaces
        /// it with its actlinkClick argument, which may be null.
        /// </summary>
        public Action LinkClick;
        /// <summary>
        /// The message box shared by all static Show calls; it is set from creation until
        /// ShowDialog returns, and a call that finds it already loaded reuses it instead of opening
        /// a second box.
        /// </summary>
        static TSMessageBox _staticWin;

        public TSMessageBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by the button handlers just before closing and read by the Show methods after
        /// ShowDialog returns; closing the window any other way leaves the value it already had.
        /// </summary>
        public EnumMessageButton ClickedButton { get; protected set; }

        /// <summary>
        /// Acts only when the DataContext is a DialogModel, as the Show methods set it; the address
        /// is opened first and the callback runs after it.
        /// </summary>
        private void TSRichText_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (DataContext is DialogModel tmpModel)
            {
                ExplorerHelper.OpenWebSite(tmpModel.HyperlinkAddress);
                LinkClick?.Invoke();
            }
        }

        /// <summary>
        /// Closing ends the blocking ShowDialog in the Show method, which then reads ClickedButton;
        /// the No and Cancel handlers keep the same order.
        /// </summary>
        private void BtnYes_Click(object sender, RoutedEventArgs e)
        {
            ClickedButton = EnumMessageButton.Yes;
            Close();
        }

        private void BtnNo_Click(object sender, RoutedEventArgs e)
        {
            ClickedButton = EnumMessageButton.No;
            Close();
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            ClickedButton = EnumMessageButton.Cancel;
            Close();
        }

        public static EnumMessageButton ShowMessageBox(string description, Window owner,
            EnumMessageButton buttons,
            EnumMessageImage image,
            string title = "",
            string detailDescription = "",
            string hyperlinkTip = "",
            string hyperlinkRichText = "",
            string hyperlinkAddress = "",
            Action actlinkClick = null,
            string buttonContent1 = "Yes",
            string buttonContent2 = "No",
            string buttonContent3 = "Cancel",
            object detailContent = null)
        {
            // Stays None unless this call itself shows the dialog.
            EnumMessageButton result = EnumMessageButton.None;

            DispatcherHelper.OnUIThread(() =>
               {
                   if (_staticWin == null)
                   {
                       _staticWin = new TSMessageBox();
                       // An explicit owner wins; otherwise the main window is used only if it is a
                       // different window and already loaded, since WPF rejects an owner that has
                       // never been shown. With neither, the box has no owner.
                       if (owner != null)
                       {
                           _staticWin.Owner = owner;
                       }
                       else if (_staticWin != System.Windows.Application.Current.MainWindow
                       && System.Windows.Application.Current.MainWindow.IsLoaded)
                       {
                           _staticWin.Owner = System.Windows.Application.Current.MainWindow;
                       }
                   }
                   // Each visibility tests one flag: for example Yes | Cancel shows Yes and Cancel
                   // and collapses No. The three labels are set whether or not their buttons are
                   // visible.
                   DialogModel tmpModel = new DialogModel()
                   {
                       BtnCancelVisibility = (buttons & EnumMessageButton.Cancel) == EnumMessageButton.Cancel ? Visibility.Visible : System.Windows.Visibility.Collapsed,
                       BtnYesVisibility = (buttons & EnumMessageButton.Yes) == EnumMessageButton.Yes ? Visibility.Visible : System.Windows.Visibility.Collapsed,
                       BtnNoVisibility = (buttons & EnumMessageButton.No) == EnumMessageButton.No ? Visibility.Visible : System.Windows.Visibility.Collapsed,
                       DescriptionMain = description,
                       Title = title,
                       MessageIcon = ApplicationHelper.GetIcon(image),
                       CancelContent = buttonContent3,
                       NoContent = buttonContent2,
                       YesContent = buttonContent1,
                       DescriptionDetail = detailDescription,
                       HyperlinkTips = hyperlinkTip,
                       ControlContent = detailContent
                   };
                   // A blank or whitespace-only rich text falls back to the plain tip, so a caller
                   // giving only hyperlinkTip gets that text in both places.
                   if (string.IsNullOrWhiteSpace(hyperlinkRichText))
                   {
                       hyperlinkRichText = hyperlinkTip;
                   }
                   tmpModel.HyperlinkRichText = hyperlinkRichText;
                   tmpModel.HyperlinkAddress = hyperlinkAddress;
                   _staticWin.DataContext = tmpModel;
                   _staticWin.LinkClick = actlinkClick;
                   // If the shared box is already open (a Show call made while it is on screen),
                   // the new model and callback replace the old ones in place and this call
                   // returns None without waiting. Otherwise ShowDialog blocks until the box
                   // closes, and the window is dropped so the next call creates a fresh one.
                   if (!(_staticWin.IsLoaded))
                   {
                       _staticWin.ShowDialog();
                       result = _staticWin.ClickedButton;
                       _staticWin = null;
                   }
               });

            return result;
        }

        public static EnumMessageButton ShowOneButtonMessageBox(string description,
            string buttonContent,
            string title = "",
            string detailDescription = "",
            string hyperlinkTip = "",
            string hyperlinkRichText = "",
            string hyperlinkAddress = "",
            Action actlinkClick = null,
            EnumMessageImage image = EnumMessageImage.Information)
        {
            // Shows only the Yes button, labelled with buttonContent, with no explicit owner;
            // clicking it returns Yes.
            return ShowMessageBox(description, null, EnumMessageButton.Yes, image, title,
                detailDescription, hyperlinkTip, hyperlinkRichText, hyperlinkAddress, actlinkClick, buttonContent);
        }

        public static EnumMessageButton ShowTwoButtonMessageBox(string description,
            string btnOKContent, string btnCancelContent,
            EnumMessageImage messageImage = EnumMessageImage.Question,
            string title = "",
            string detailDescription = "",
            string hyperlinkTip = "",
            string hyperlinkRichText = "",
            string hyperlinkAddress = "",
            Action actlinkClick = null)
        {
            // The OK label goes on the Yes button and the cancel label on the Cancel button; the
            // No label is empty because that button stays collapsed.
            return ShowMessageBox(description, null, EnumMessageButton.Yes | EnumMessageButton.Cancel,
                messageImage, title, detailDescription, hyperlinkTip, hyperlinkRichText, hyperlinkAddress, actlinkClick, btnOKContent, "", btnCancelContent);
        }

        public static EnumMessageButton ShowContentMessageBox(string description,
            Window owner,
            object detailContent = null,
            string title = "",
            EnumMessageButton buttons = EnumMessageButton.Yes, string buttonContent1 = "Yes",
            EnumMessageImage image = EnumMessageImage.Information,
            string buttonContent2 = "No",
            string buttonContent3 = "Cancel",
            string hyperlinkTip = "",
            string hyperlinkRichText = "",
            string hyperlinkAddress = "",
            Action actlinkClick = null)
        {
            // Same sequence as ShowMessageBox, except that DescriptionDetail is not set and the
            // main window becomes owner without its IsLoaded being tested.
            EnumMessageButton result = EnumMessageButton.None;

            DispatcherHelper.OnUIThread(() =>
            {
                if (_staticWin == null)
                {
                    _staticWin = new TSMessageBox();
                    if (owner != null)
                    {
                        _staticWin.Owner = owner;
                    }
                    else if (_staticWin != System.Windows.Application.Current.MainWindow)
                    {
                        _staticWin.Owner = System.Windows.Application.Current.MainWindow;
                    }
                }
                DialogModel tmpModel = new DialogModel()
                {
                    BtnCancelVisibility = (buttons & EnumMessageButton.Cancel) == EnumMessageButton.Cancel ? Visibility.Visible : System.Windows.Visibility.Collapsed,
                    BtnYesVisibility = (buttons & EnumMessageButton.Yes) == EnumMessageButton.Yes ? Visibility.Visible : System.Windows.Visibility.Collapsed,
                    BtnNoVisibility = (buttons & EnumMessageButton.No) == EnumMessageButton.No ? Visibility.Visible : System.Windows.Visibility.Collapsed,
                    DescriptionMain = description,
                    Title = title,
                    MessageIcon = ApplicationHelper.GetIcon(image),
                    CancelContent = buttonContent3,
                    NoContent = buttonContent2,
                    YesContent = buttonContent1,
                    HyperlinkTips = hyperlinkTip,
                    ControlContent = detailContent
                };
                if (string.IsNullOrWhiteSpace(hyperlinkRichText))
                {
                    hyperlinkRichText = hyperlinkTip;
                }
                tmpModel.HyperlinkRichText = hyperlinkRichText;
                tmpModel.HyperlinkAddress = hyperlinkAddress;
                _staticWin.DataContext = tmpModel;
                _staticWin.LinkClick = actlinkClick;
                if (!(_staticWin.IsLoaded))
                {
                    _staticWin.ShowDialog();
                    result = _staticWin.ClickedButton;
                    _staticWin = null;
                }
            });

            return result;
        }

        public static void ShowResult(string description, Window owner, bool isSuccess, string title = "", string detailDescription = "", string hyperlinkTip = "", string hyperlinkRichText = "", string hyperlinkAddress = "",
            Action actlinkClick = null, string buttonCancelContent = "Ok")
        {
            // Only the Cancel button is visible, labelled Ok by default, and the clicked button is
            // not returned; isSuccess only picks the OK or Error icon.
            EnumMessageImage messageImage = isSuccess ? EnumMessageImage.OK : EnumMessageImage.Error;
            ShowMessageBox(description, owner, EnumMessageButton.Cancel, messageImage, title, detailDescription,
                hyperlinkTip, hyperlinkRichText, hyperlinkAddress, actlinkClick, "", "", buttonCancelContent);
        }
    }
}
