namespace CYSAREX.Common.Helper
{
    public class StringUtil
    {
        /// <summary>
        /// The number in the text, read in the current culture, or defaultValue when the text
        /// does not parse.
        /// </summary>
        public static double StrToDouble(string value, double defaultValue)
        {
            double tmpResult;
            return double.TryParse(value, out tmpResult) ? tmpResult : defaultValue;
        }
    }
}
