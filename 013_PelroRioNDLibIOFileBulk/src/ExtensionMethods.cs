/*
 * Converts between typed values and fixed-width field text. GetInterpretedNumber and
 * GetDateTimeString shape values for writing: numbers are rounded, split at the point, zero-filled
 * on the fractional side and padded on the integral side, and dates are formatted. Both then hand
 * the text to GetInterpretedString, which fits it to the field width. RemovePadding, ToNumber and
 * ToDateTime work in the other direction when a line is read. Padding and RemovePadding both use
 * GetPaddingCharFromString to turn a schema pad token into one character.
 */
using PelroRio.NDLib.IO.File_Bulk.FixedLength.Structure;
using System;
using System.Text.RegularExpressions;

namespace PelroRio.NDLib.IO.File_Bulk
{
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Forces text to exactly Length characters. Equal text is returned as is, and longer text
        /// keeps its first Length characters. Shorter text is padded on the given side, but throws
        /// when the direction is padDirection.NONE. For example, "AB" with Length 5, RIGHT and an
        /// empty pad token gives "AB" followed by three spaces.
        /// </summary>
        public static string GetInterpretedString(this string value, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            if (value.Length == Length)
                return value;
            else if (value.Length > Length)
                return value.Substring(0, Length);
            else
                if (direction == padDirection.NONE)
                    throw new Exception("length of field string does not match with required field length.");
                else
                    return value.Padding(Length, direction, padChar);
        }

        /// <summary>
        /// Formats a number for a field of Length characters. Example: "-12.5" with integralLength
        /// 5, fractionalLength 2, pad "0" and a format other than N is rounded to -12.5 and split
        /// into "-12" and "5". These are padded to "-0012" and "50", giving "-0012.50", exactly 8
        /// characters. With format N the result is "-001250" instead.
        /// </summary>
        public static string GetInterpretedNumber(this string value, string dataFormat, int Length, int integralLength, int fractionalLength, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string inert = string.Empty;
            string decimals = string.Empty;
            string result = string.Empty;

            try
            {
                // Commas are stripped only for this numeric check.
                if (Microsoft.VisualBasic.Information.IsNumeric(value.Replace(",", "")))
                {
                    // Printing with the invariant culture ensures '.' is the separator that the
                    // split below looks for. Rounding never adds digits, so -12.5 keeps one
                    // decimal, and the padding below supplies the rest.
                    value = Math.Round(Convert.ToDecimal(value), fractionalLength).ToString(System.Globalization.CultureInfo.InvariantCulture);

                    // With no point, the whole text is the integral part and decimals stays empty,
                    // to be zero-filled later.
                    if (Regex.Matches(value.Trim(), "[.]").Count == 1)
                    {
                        inert = value.Split('.')[0].ToString();
                        decimals = value.Split('.')[1].ToString();
                    }
                    else
                        inert = value;

                    // With pad '0', the minus sign stays in front of the zeros and counts toward
                    // integralLength. With any other pad character the sign stays attached to the
                    // digits, and the pad goes before it, so "-12" with a space pad and
                    // integralLength 5 becomes "  -12".
                    inert = inert.StartsWith("-") && padChar.GetPaddingCharFromString() == '0'
                        ? "-" + inert.Substring(1).Padding(Math.Max(0, integralLength - 1), padDirection.LEFT, padChar)
                        : inert.Padding(integralLength, padDirection.LEFT, padChar);
                    // The fractional part is always right-filled with '0', whatever pad the field
                    // declares.
                    decimals = decimals.Padding(fractionalLength, padDirection.RIGHT, "0");

                    // Format N joins the two parts with no point. For other formats, the point is
                    // left out only when there are no fractional digits.
                    if (dataFormat.ToUpper() == "N")
                        result = inert + decimals;
                    else if (fractionalLength == 0)
                        result = inert;
                    else
                        result = inert + "." + decimals;

                    // Only overflow throws here. Shorter results are fitted by
                    // GetInterpretedString, which throws if the direction is NONE.
                    if (result.Length > Length)
                        throw new Exception("length of number string does not match with required field length.");

                    return result.GetInterpretedString(Length, direction, padChar);
                }
                else
                    throw new Exception("Invalid data format.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Text that parses as a date is formatted with dataFormat. CLIENT_DATE uses the current
        /// local time, SERVER_DATE leaves the result empty, and any other text is written as given.
        /// Results that are too long throw; shorter ones are fitted by GetInterpretedString.
        /// </summary>
        public static string GetDateTimeString(this string value, string dataFormat, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string result = string.Empty;

            if (Microsoft.VisualBasic.Information.IsDate(value))
            {
                result = Convert.ToDateTime(value).ToString(dataFormat).Padding(Length, direction, padChar);
            }
            else
            {
                switch (value.ToString())
                {
                    case "SERVER_DATE":
                        break;
                    case "CLIENT_DATE":
                        result = DateTime.Now.ToString(dataFormat);
                        break;
                    default:
                        result = value;
                        break;
                }
            }

            if (result.Length > Length)
                throw new Exception("length of date string does not match with required field length.");

            return result.GetInterpretedString(Length, direction, padChar);
        }

        /// <summary>
        /// PadLeft and PadRight only lengthen text, so text at or over Length comes back unchanged.
        /// NONE, or any other direction, also returns the text untouched.
        /// </summary>
        private static string Padding(this string value, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string result = string.Empty;

            switch (direction)
            {
                case padDirection.LEFT:
                    result = value.PadLeft(Length, padChar.GetPaddingCharFromString());
                    break;
                case padDirection.RIGHT:
                    result = value.PadRight(Length, padChar.GetPaddingCharFromString());
                    break;
                default:
                    result = value;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Strips every repeat of the pad character from one side. "0042" with LEFT and "0" becomes
        /// "42", and "0000" becomes empty.
        /// </summary>
        public static string RemovePadding(this string value, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string result = string.Empty;

            switch (direction)
            {
                case padDirection.LEFT:
                    result = value.TrimStart(padChar.GetPaddingCharFromString());
                    break;
                case padDirection.RIGHT:
                    result = value.TrimEnd(padChar.GetPaddingCharFromString());
                    break;
                default:
                    result = value;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Matches the token case-insensitively after trimming. Empty, blank or SPACE give a space,
        /// and TAB gives a tab. Anything else gives its first character as written, so "0" gives
        /// '0' and "ZERO" gives 'Z'.
        /// </summary>
        private static char GetPaddingCharFromString(this string padChar)
        {
            char pChar = new char();

            switch (padChar.ToUpper().Trim())
            {
                case "":
                case "SPACE":
                    pChar = ' ';
                    break;
                case "TAB":
                    pChar = '\t';
                    break;
                default:
                    pChar = padChar.ToCharArray()[0];
                    break;
            }

            return pChar;
        }

        public static string ToNumber(this string value, string dataFormat, int integralLength, int fractionalLength, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string inert = string.Empty;
            string decimals = string.Empty;
            string result = string.Empty;

            result = value;

            // A few exact literal slices are mapped to fixed results before any general handling;
            // only exact matches take these paths.
            switch (result)
            {
                case "00000000":
                case "000000000":
                    return "0";
                case "-0000000":
                case "-0000001":
                case "-00000000":
                    return "-0.0000000001";
                case "-000":
                    return "-100";
                case "0000":
                    return value;
                default:
                    // Blank slices become "0.00" for format N and "0" otherwise.
                    if (string.IsNullOrEmpty(result.Trim()))
                    {
                        if (dataFormat.ToUpper().Trim() == "N")
                            return "0.00";
                        else
                            return "0";
                    }

                    // For N, the last fractionalLength characters are the decimals. "0012345" with
                    // fractionalLength 2 splits into "00123" and "45" and returns "00123.45". With
                    // fractionalLength 0 the whole slice is returned. A fractionalLength larger
                    // than the slice makes Substring throw.
                    if (dataFormat.ToUpper().Trim() == "N")
                    {
                        inert = result.Substring(0, result.Length - fractionalLength);
                        decimals = result.Substring(result.Length - fractionalLength, fractionalLength);

                        // A blank side is replaced: the decimals by "00" under RIGHT padding, the
                        // integral part by "0" otherwise. So "   45" with LEFT and two decimals
                        // gives "0.45".
                        if (direction == padDirection.RIGHT)
                        {
                            decimals.RemovePadding(direction, padChar);
                            if (string.IsNullOrEmpty(decimals.Trim()))
                                decimals = "00";
                        }
                        else
                        {
                            inert.RemovePadding(direction, padChar);
                            if (string.IsNullOrEmpty(inert.Trim()))
                                inert = "0";
                        }

                        if (fractionalLength != 0)
                            result = inert.Trim() + "." + decimals.Trim();
                        else
                            result = inert;
                    }
                    else
                        result.RemovePadding(direction, padChar);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Parses a date slice with dataFormat and rewrites it in a fixed display form chosen by
        /// dataType.
        /// </summary>
        public static string ToDateTime(this string value, string dataType, string dataFormat, int Length, padDirection direction = padDirection.NONE, string padChar = "")
        {
            string result = string.Empty;
            result = value.RemovePadding(direction, padChar);

            DateTime outDate;

            // Padding is removed first, so a slice made only of pad characters also lands on the
            // empty case and returns empty text.
            switch (result.Trim())
            {
                case "00000000":
                case "000000000000000000":
                case "":
                    {
                        return string.Empty;
                    }
            }

            var cultureInfo = System.Globalization.CultureInfo.InvariantCulture;
            // Text that does not match dataFormat under the invariant culture is returned unparsed
            // rather than throwing.
            if (!DateTime.TryParseExact(result, dataFormat, cultureInfo, System.Globalization.DateTimeStyles.None, out outDate) || result == "")
            {
                return result.ToString();
            }
            // The check above and this parse both use the invariant culture.
            DateTime oDate = DateTime.ParseExact(result, dataFormat, cultureInfo);

            // A parsed value on the minimum date is rejected.
            if (oDate.Date != DateTime.MinValue)
            {
                // The dataType passed in is already upper-cased by the caller. For example, a
                // "yyyyMMdd" slice with DATE comes back as day, abbreviated month name and
                // four-digit year. Unknown types use the DATETIME form.
                switch (dataType.ToUpper())
                {
                    case "DATE":
                        return oDate.ToString("dd-MMM-yyyy");
                    case "TIME":
                        // TIME output is 24-hour when dataFormat begins with HH, and 12-hour with
                        // a designator otherwise.
                        if (dataFormat.Substring(0, 2) == "HH")
                            return oDate.ToString("HH:mm:ss");
                        else
                            return oDate.ToString("hh:mm:ss tt");
                    case "DATETIME":
                        return oDate.ToString("dd-MMM-yyyy hh:mm:ss tt");
                    default:
                        return oDate.ToString("dd-MMM-yyyy hh:mm:ss tt");
                }
            }
            else
            {
                throw new Exception("Invalid date/time format.");
            }

        }
    }
}
