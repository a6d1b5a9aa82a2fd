/*
 * Reports whether a sequence has any items: true for a non-empty sequence, or the reverse when the
 * parameter is "Inverse". Converting back is not supported.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>           
    /// 集合到Boolean转换        
    /// </summary>
    public class CollectionToBooleanConverter : ConverterBase
    {
        /// <summary>
        /// 正方向转换
        /// </summary>            
        /// <param name="parameter">      
        /// Inverse 则指集合不为空时结果为false，否则为true；      
        /// </param>
        protected override object ConvertMethod(object value, Type targetType, object parameter,
                                                CultureInfo culture)
        {
            // Null and sequences of value types such as List<int> both give null from this cast,
            // so they are treated as empty.
            var tmpCollection = value as IEnumerable<object>;
            bool tmpResult = true;
            var tmpPar = parameter as string;
            if (tmpPar == "Inverse")
            {
                // Count() walks the whole sequence unless it is a collection, so a lazy sequence
                // is enumerated on every evaluation.
                if (tmpCollection != null && tmpCollection.Count() > 0)
                {
                    tmpResult = false;
                }
            }
            else
            {
                if (tmpCollection == null || tmpCollection.Count() <= 0)
                {
                    tmpResult = false;
                }
            }

            return tmpResult;
        }

        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
                                                    CultureInfo culture)
        {
            // The base wrapper catches this, logs it and returns null to the binding.
            throw new System.NotSupportedException();
        }
    }
}
