/*
 * Shows or hides an element depending on whether a sequence has items. The parameter selects
 * inversion and whether the hidden state is Hidden or Collapsed. Converting back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>           
    /// 集合到可见性转换        
    /// </summary>
    public class CollectionToVisibilityConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>            
        /// <param name="parameter">      
        /// Inverse 则指数量越大，Visibility越小；      
        /// </param>
        protected override object ConvertMethod(object value, Type targetType, object parameter,
                                                CultureInfo culture)
        {
            //根据个数显示和隐藏
            var tmpCollection = value as IEnumerable<object>;
            // Null, or a sequence that does not cast to IEnumerable<object> (such as a list of
            // ints), counts as empty.
            var tmpResult = Visibility.Visible;
            //当转换器参数中含有Inverse时则取反  
            var tmpPar = parameter as string;
            // With no parameter, empty gives Collapsed. With "Inverse", non-empty gives Collapsed.
            // With "Hidden", empty gives Hidden. With "InverseAndHidden" or "HiddenAndInverse",
            // non-empty gives Hidden. Any other outcome is Visible.
            switch (tmpPar)
            {
                case "Inverse":
                    if (tmpCollection != null && tmpCollection.Count() > 0)
                    {
                        tmpResult = Visibility.Collapsed;
                    }
                    break;
                case "Hidden":
                    if (tmpCollection == null || tmpCollection.Count() <= 0)
                    {
                        tmpResult = Visibility.Hidden;
                    }
                    break;
                case "InverseAndHidden":
                case "HiddenAndInverse":
                    if (tmpCollection != null && tmpCollection.Count() > 0)
                    {
                        tmpResult = Visibility.Hidden;
                    }
                    break;
                default:
                    if (tmpCollection == null || tmpCollection.Count() <= 0)
                    {
                        tmpResult = Visibility.Collapsed;
                    }
                    break;
            }

            return tmpResult;
        }

        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
                                                    CultureInfo culture)
        {
            // The base wrapper catches this, logs it and returns null.
            throw new System.NotSupportedException();
        }
    }
}
