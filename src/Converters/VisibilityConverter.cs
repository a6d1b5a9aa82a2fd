/*
 * Maps a Visibility value, or Visible for any other input, through an option named by a string
 * parameter.
 */
using System;
using System.Globalization;
using System.Windows;

namespace CYSAREX.ControlLib.Converters
{
    public class VisibilityConverter : ConverterBase
    {
        protected override object ConvertMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-Visibility input such as a bool or null is treated as Visible, so true and false
            // give the same result.
            Visibility returnValue = Visibility.Visible;
            if (value is Visibility)
            {
                returnValue = (Visibility)value;
            }
            string option = parameter as string;
            // Inverse turns Visible into Collapsed and anything else into Visible. Hidden turns
            // Collapsed into Hidden. The two combined names turn Visible into Hidden and anything
            // else into Visible. Any other or missing parameter returns the value unchanged.
            switch (option)
            {
                case "Inverse":
                    if (returnValue == Visibility.Visible)
                    {
                        returnValue = Visibility.Collapsed;
                    }
                    else
                    {
                        returnValue = Visibility.Visible;
                    }
                    break;
                case "Hidden":
                    if (Visibility.Collapsed == returnValue)
                    { returnValue = Visibility.Hidden; }
                    break;
                case "InverseAndHidden":
                case "HiddenAndInverse":
                    if (Visibility.Visible != returnValue)
                    { returnValue = Visibility.Visible; }
                    else
                    { returnValue = Visibility.Hidden; }
                    break;
            }
            return returnValue;
        }

        protected override object ConvertBackMethod(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
