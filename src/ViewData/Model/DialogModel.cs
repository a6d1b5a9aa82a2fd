using System.Windows;
using System.Windows.Media;

namespace CYSAREX.ControlLib.ViewData.Model
{
    /// <summary>
    /// What TSMessageBox shows. The dialogs replace the whole DataContext on each call, so the
    /// properties raise no change notification.
    /// </summary>
    public class DialogModel
    {
        public string Title { get; set; }
        public ImageSource MessageIcon { get; set; }
        public string DescriptionMain { get; set; }
        public string DescriptionDetail { get; set; }
        public string HyperlinkTips { get; set; }
        public string HyperlinkRichText { get; set; }
        public string HyperlinkAddress { get; set; }
        public object ControlContent { get; set; }
        public string YesContent { get; set; }
        public string NoContent { get; set; }
        public string CancelContent { get; set; }
        public Visibility BtnYesVisibility { get; set; }
        public Visibility BtnNoVisibility { get; set; }
        public Visibility BtnCancelVisibility { get; set; }
    }
}
