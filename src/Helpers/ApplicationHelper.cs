using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using CYSAREX.ControlLib.Enums;

namespace CYSAREX.ControlLib.Helpers
{
    public class ApplicationHelper
    {
        /// <summary>
        /// Right to left when the current UI culture reads right to left, else left to right.
        /// </summary>
        public static void ChangeFlowDirection(Window window)
        {
            window.FlowDirection = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft
                ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }

        /// <summary>
        /// The library's own image for the kind, such as Images/Information.png, or null for None.
        /// </summary>
        public static ImageSource GetIcon(EnumMessageImage image)
        {
            if (image == EnumMessageImage.None)
            {
                return null;
            }
            return new BitmapImage(new Uri(string.Format("pack://application:,,,/CYSAREX.ControlLib;component/Images/{0}.png", image)));
        }
    }
}
