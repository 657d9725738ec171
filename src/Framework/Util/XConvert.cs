/*
 * Converts between form text and typed values with the invariant culture, so the same text parses
 * the same way whatever the server culture. Blank or bad input maps to 0 or the default DateTime,
 * and those map back to "" for dates.
 */
using System;
using System.Globalization;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    /// Moves values between form text and typed fields (dates as yyyy-MM-dd, numbers with a point).
    public class XConvert
    {
        public string ZZLiveBlock { get; set; } = "";
        public StreamContext Trans { get; set; }

        public string ToString(object oValue)
        {
            if (oValue is DateTime)
            {
                DateTime dValue = (DateTime)oValue;
                // The default DateTime stands for "no date" and is shown as "", which is also what
                // ToDateTime gives for bad input.
                return dValue == default(DateTime) ? "" : dValue.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            if (oValue is decimal)
            {
                // Up to ten decimals without trailing zeros: 12.50 gives "12.5" and 3 gives "3".
                return ((decimal)oValue).ToString("0.##########", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(oValue, CultureInfo.InvariantCulture) ?? "";
        }

        public int ToInt(string cText)
        {
            int nValue;
            // Blank or unparsable text yields 0, the same as the text "0".
            return int.TryParse((cText ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out nValue) ? nValue : 0;
        }

        public decimal ToDecimal(string cText)
        {
            decimal nValue;
            // NumberStyles.Number accepts a sign, a point and thousands commas: "1,234.5" gives
            // 1234.5.
            return decimal.TryParse((cText ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out nValue) ? nValue : 0;
        }

        public DateTime ToDateTime(string cText)
        {
            DateTime dValue;
            // Bad or empty text gives the default DateTime, which ToString and ToDateTimeString
            // turn back into "".
            return DateTime.TryParse((cText ?? "").Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out dValue) ? dValue : default(DateTime);
        }

        public string ToDateTimeString(DateTime dValue)
        {
            return dValue == default(DateTime) ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
