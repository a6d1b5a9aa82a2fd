/*
 * Rewrites text by replacing every occurrence of a search string with a highlight string. Both
 * strings are static, so every instance and binding uses the values set last. Converting back is
 * not supported.
 */
using System;
using System.Globalization;

namespace CYSAREX.ControlLib.Converters
{
    /// <summary>           
    /// 搜索文本高亮
    /// </summary>
    public class HighLightConverter : ConverterBase
    {
        /// <summary> 
        /// 要查找的值。      
        /// </summary>
        public static string SearchText { get; set; }

        /// <summary>
        /// This is written only through the setter-only HighlightSearchText property.
        /// </summary>
        private static string _highLightFormat;
        public static string HighlightSearchText 
        { 
            set 
            {
                _highLightFormat = value;
            }            
        }

        /// <summary>
        /// 正方向转换
        /// </summary>
        protected override object ConvertMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // The value comes back unchanged when either string is unset or empty, or when the two
            // strings are equal.
            if (value == null || string.IsNullOrEmpty(SearchText) || string.IsNullOrEmpty(_highLightFormat)||SearchText==_highLightFormat)
            {
                return value;
            }
            var tmpText = value.ToString();
            // Text that already contains the highlight string is returned as is, so a second pass
            // does not insert it again.
            if (tmpText.Contains(_highLightFormat))
            {
                return tmpText;
            }
            var tmpResult = new System.Text.StringBuilder();
            try
            {
                // Splitting on the search text and rejoining with the highlight string replaces
                // each match. Search "ab", highlight "X" and text "cabd" split into "c" and "d"
                // and give "cXd".
                var tmpTexts = tmpText.Split(new string[] { SearchText}, StringSplitOptions.None);
                for (int i = 0; i < tmpTexts.Length - 1; i++)
                {
                    string tmpT = tmpTexts[i];
                    tmpResult.Append(tmpT + _highLightFormat);
                }
                tmpResult.Append(tmpTexts[tmpTexts.Length - 1]);
            }
            catch
            {
            }
            return tmpResult.ToString();
        }
          
        /// <summary>
        /// 反方向转换
        /// </summary>
        protected override object ConvertBackMethod(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
