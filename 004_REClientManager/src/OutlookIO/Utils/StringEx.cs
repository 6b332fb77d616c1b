using System.Globalization;

namespace OutlookIO.Utils
{
    public static class StringEx
    {
        /// <summary>
        /// Reads the major.minor part of a version text ("16.0.0.18025" gives 16.0); defaultValue when it is no number.
        /// </summary>
        public static float TryParseFloat(string text, float defaultValue)
        {
            float result;
            string[] parts = (text ?? string.Empty).Split('.');
            string number = parts.Length > 1 ? parts[0] + "." + parts[1] : parts[0];
            return float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }
    }
}
