/*
 * Converts trader-style shorthand into plain numbers: notional amounts with a trailing letter
 * multiplier become decimal strings, and soft maturities such as "2W" or "3M" become day counts
 * from a trade date. IsNumeric underlies both conversions, first to let already-plain input pass
 * straight through and then to validate the part before the suffix letter. Every public method
 * logs failures through the logger given to the constructor, then throws a plain Exception that
 * carries only the original message.
 */
using System;
using System.Data.SqlClient;

namespace PelroRio.Service.FXCommonFunction.DBClass
{
    class PelroRio_FormatData
    {
        /// <summary>
        /// Logger used by each catch block; it must be non-null or error handling itself fails.
        /// </summary>
        NDLib.Core.Com.Logger oLogger;
        public PelroRio_FormatData(NDLib.Core.Com.Logger oLogger1)
        {
            oLogger = oLogger1;
        }
        public bool IsNumeric(string value)
        {
            try
            {

                double num;
                // Uses double.TryParse with the current culture, so null or empty input gives
                // false rather than an exception.
                if (double.TryParse(value, out num))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'IsNumeric' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }
        public string FormatNotional(string Amount)
        {

            try
            {


                string sValue = "";
                string sNotional = "";


                // Input that already parses as a number is returned exactly as given, not
                // reformatted.
                if (IsNumeric(Convert.ToString(Amount)))
                {
                    return Amount;
                }
                else if (Amount.Substring(0, 1) == ".")
                {
                    // Pads a leading dot so ".5K" becomes "0.5K" and its numeric part parses.
                    // Empty or null input fails at the Substring call and is logged and rethrown.
                    Amount = "0" + Amount;
                }


                // Splits off the last character as the multiplier letter, case-insensitive,
                // leaving the rest as the number.
                sValue = Amount.Substring(Amount.Length - 1, 1).ToString().ToUpper();
                sNotional = Amount.Substring(0, Amount.Length - 1);

                if (IsNumeric(Convert.ToString(sNotional)))
                {

                    switch (sValue)
                    {
                        case "K":
                            // Decimal arithmetic keeps the input's scale, so "1.5M" gives
                            // "1500000.0" and "0.5K" gives "500.0".
                            return Convert.ToString(decimal.Parse(sNotional) * 1000);
                        case "M":
                            return Convert.ToString(decimal.Parse(sNotional) * 1000000);
                        case "B":
                            return Convert.ToString(decimal.Parse(sNotional) * 1000000000);
                        case "T":
                            return Convert.ToString(decimal.Parse(sNotional) * 1000);
                        case "L":
                            return Convert.ToString(decimal.Parse(sNotional) * 100000);
                        case "P":
                            // P divides instead of multiplying, so "250P" gives "2.50".
                            return Convert.ToString(decimal.Parse(sNotional) / 100);
                        default:
                            // An unknown suffix letter, or a non-numeric remainder, yields an
                            // empty string rather than an error.
                            return "";
                    }
                }
                else

                    return "";

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'FormatNotional' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

        public int GetHardMaturityDays(string SoftMaturity, string TradeDate)
        {
            string sValue = "";
            string sNotional = "";

            try
            {
                // The suffix is split off before the numeric check, so an empty SoftMaturity
                // throws here and is rethrown.
                sValue = SoftMaturity.Substring(SoftMaturity.Length - 1, 1).ToString().ToUpper();
                sNotional = SoftMaturity.Substring(0, SoftMaturity.Length - 1);

                if (IsNumeric(SoftMaturity))
                {
                    // A bare number is taken as a day count already, so "30" returns 30.
                    return Convert.ToInt32(SoftMaturity);
                }
                else if (!IsNumeric(sNotional))
                {
                    return 0;
                }
                else
                {
                    DateTime newDate;
                    switch (sValue)
                    {

                        case "D":
                            return Convert.ToInt32(sNotional);
                        case "W":
                            // Weeks are a fixed seven days, so "2W" returns 14.
                            return Convert.ToInt32(sNotional) * 7;
                        case "M":
                            newDate = Convert.ToDateTime(TradeDate);
                            newDate = newDate.AddMonths(Convert.ToInt32(sNotional));
                            // Months and years are counted on the calendar from TradeDate, so the
                            // day total depends on month lengths and leap years, and AddMonths
                            // clamps to the last valid day of the target month.
                            return newDate.Subtract(Convert.ToDateTime(TradeDate)).Days;
                        case "Y":
                            newDate = Convert.ToDateTime(TradeDate);
                            newDate = newDate.AddYears(Convert.ToInt32(sNotional));
                            return newDate.Subtract(Convert.ToDateTime(TradeDate)).Days;
                        default:
                            return 0;
                    }

                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'GetHardMaturityDays' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message);
            }
        }

    }
}
