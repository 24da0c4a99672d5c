/*
 * Static numeric helpers that work mostly on the text form of a number rather than on arithmetic.
 * RoundUp and RoundDown cut the digit string after the decimal point. TruncateAmount first pads
 * the value to a fixed number of decimals and then cuts it. ConvertFormattedAmountToNumber expands
 * a one-letter unit suffix into a plain value, ZeroCheck raises tiny magnitudes to a floor, and
 * both part getters delegate to GetIntegralNDecimalParts and read one of its two ref outputs. No
 * state is shared between calls.
 */
namespace PelroRio.NDLib.Core.Com
{
    using System;
    public class Core_Number
    {
        /// <summary>
        /// The class keeps no fields, so an instance adds nothing; every helper below is static.
        /// </summary>
        public Core_Number(){ }
        /// <summary>
        /// Decimals rounded up
        /// Rounds up to nearest position of Decimal places specified
        /// e.g RoundUp(1.09866,3) will return 1.099
        /// </summary>
        public static double RoundUp(string I_strAmount, double I_dblDecimal)
        {
            // This stays 0 when the text has no decimal point, which makes the rounding branch
            // below unreachable for whole numbers.
            int intDecimalCount=0;
            int intDecimalPos;
            double dblSign=1;
            try
            {
                // Both operands are evaluated because the operator is the non-short-circuit |. A
                // null or empty string returns 0 instead of throwing.
                if ((Microsoft.VisualBasic.Information.IsNothing(I_strAmount) | Microsoft.VisualBasic.CompilerServices.Operators.CompareString(I_strAmount, "", false) <= 0))
                {
                    return 0;
                }
                // Commas are stripped first so that grouped input such as "1,234.5" passes the
                // IsNumeric check below.
                I_strAmount = I_strAmount.Replace(",", "");
                if (!Microsoft.VisualBasic.CompilerServices.Versioned.IsNumeric((object)I_strAmount))
                {
                    return 0;
                }
                // The sign is recorded here and reapplied at the end. The digit work is done on
                // the absolute value, so negatives round away from zero: "-1.09866" with 3 places
                // gives -1.099.
                if ((Microsoft.VisualBasic.Conversion.Val(I_strAmount) < 0))
                {
                    dblSign = -1;
                }
                // The value is re-rendered from Val, which drops the sign, any leading '+' and
                // trailing zeros ("1.500" becomes "1.5"). As a result, only significant decimal
                // digits are counted below.
                I_strAmount = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Math.Abs(Microsoft.VisualBasic.Conversion.Val(I_strAmount)));
                // This is the 1-based position of the point, or 0 when there is none. It also
                // serves as the 0-based start index of the digits after the point.
                intDecimalPos = (I_strAmount.IndexOf(".") + 1);
                if ((intDecimalPos > 0))
                {
                    // For "1.09866", intDecimalPos is 2 and Substring(2) is "09866", so
                    // intDecimalCount is 5.
                    intDecimalCount = I_strAmount.Substring(intDecimalPos).Length;
                }
                // Val ignores leading zeros in the fraction, so "09866" becomes "9866". With no
                // point present, Substring(0) is the whole number, but the intDecimalPos > 0 test
                // below then rejects it.
                string strFraction = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.Conversion.Val(I_strAmount.Substring(intDecimalPos)));
                if (((intDecimalPos > 0) 
                            & (Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(strFraction) != 0) 
                            && !(I_dblDecimal >= intDecimalCount) 
                            && (I_dblDecimal < intDecimalCount)))
                {
                    // The string is cut to intDecimalPos + places characters and one unit in the
                    // last kept place is added. For "1.09866" with 3 places, Left(s, 5) is
                    // "1.098", and 1.098 + 0.001 gives 1.099.
                    return (dblSign * (Microsoft.VisualBasic.Conversion.Val(Microsoft.VisualBasic.Strings.Left(I_strAmount, ((int)(Math.Round((intDecimalPos + I_dblDecimal)))))) + (1 / Math.Pow(10, I_dblDecimal))));
                }
                // This is reached when there are no more decimal digits than requested, or no
                // decimal part at all; the value is returned unchanged apart from its sign.
                return (dblSign * Microsoft.VisualBasic.Conversion.Val(I_strAmount));
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception in the Visual Basic Err state before it is
                // rethrown unchanged.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                throw;
            }
        }
        /// <summary>
        /// Round down
        /// Rounds down to the number of Decimal places specified
        /// e.g RoundDown (1.0986,3) will return 1.098
        /// </summary>
        public static double RoundDown(string I_strAmount, double I_dblDecimal)
        {
            try
            {
                // Unlike RoundUp, there is no null or numeric check here, so a null amount throws
                // at Replace. Non-numeric text reaches Val, which reads only a leading numeric
                // prefix.
                I_strAmount = I_strAmount.Replace(",", "");
                // This is the 1-based position of the decimal point, or 0 when there is none.
                int intDecimalPos = (I_strAmount.IndexOf(".") + 1);
                if ((intDecimalPos > 0))
                {
                    // Cutting the text discards extra digits without rounding, and the sign stays
                    // inside the kept text. For "1.0986" with 3 places, Left(s, 5) is "1.098",
                    // giving 1.098; "-1.0986" gives Left(s, 6), which is "-1.098".
                    return Microsoft.VisualBasic.Conversion.Val(Microsoft.VisualBasic.Strings.Left(I_strAmount, ((int)(Math.Round((intDecimalPos + I_dblDecimal))))));
                }
                return Microsoft.VisualBasic.Conversion.Val(I_strAmount);
            }
            catch (Exception ex)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                throw;
            }
        }

        /// <summary>
        /// method to truncate the amount for the specified decimal places.
        /// </summary>
        /// <param name="I_strAmount">Amount to be truncated. This should be a string 
        /// representing the value at full precision. Do not pass any number in 
        /// exponential notation.
        /// </param>
        /// <param name="I_lngTruncatePlaces">No. of decimal places to which the amount
        /// has to be truncated.
        /// </param>
        /// <returns>Truncated value</returns>
        public  static double TruncateAmount(string I_strAmount, long I_lngTruncatePlaces)
        {
            // FormatNumber renders the amount with exactly 20 decimals and no digit grouping, so
            // the text has a fixed layout and no thousands separators before it is cut.
            I_strAmount = System.Convert.ToString(Microsoft.VisualBasic.Strings.FormatNumber(I_strAmount, 
                                                                                             20, 
                                                                                             Microsoft.VisualBasic.TriState.UseDefault, 
                                                                                             Microsoft.VisualBasic.TriState.UseDefault, 
                                                                                             Microsoft.VisualBasic.TriState.False));
            // A zero amount skips the cutting and is simply converted back.
            if (Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(I_strAmount) != 0)
            {
                int lngDecimalCount;
                // This is the 1-based position of the point. Mid below is also 1-based, so
                // lngDecimal + 1 is the first fraction digit.
                int lngDecimal = I_strAmount.IndexOf(".") + 1;
                if (lngDecimal != 0)
                {
                    // This counts the characters after the point; after the formatting above, that
                    // count is 20.
                    lngDecimalCount = Microsoft.VisualBasic.Strings.Len((Microsoft.VisualBasic.Strings.Mid(I_strAmount, 
                                                                                                         lngDecimal + 1, 
                                                                                                         Microsoft.VisualBasic.Strings.Len(I_strAmount) - lngDecimal)));
                    if (lngDecimalCount > I_lngTruncatePlaces)
                    {
                        // The first lngDecimal + places characters are kept. For
                        // "1.23900000000000000000" with 2 places, lngDecimal is 2 and Mid(s, 1, 4)
                        // is "1.23". Negatives truncate toward zero the same way, so "-1.239"
                        // becomes "-1.23".
                        I_strAmount = Microsoft.VisualBasic.Strings.Mid(I_strAmount, 1, ((int)(lngDecimal + I_lngTruncatePlaces)));
                    }
                    else
                    {
                        if (Microsoft.VisualBasic.Strings.Len(lngDecimalCount) != 2)
                        {
                            I_strAmount = Microsoft.VisualBasic.Strings.Format(I_strAmount, "####,0000,00.00");
                        }
                    }
                }
            }
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(I_strAmount);
        }
        /// <summary>
        /// This function converts the value entered in K|M|B|T format to numeric.
        /// </summary>
        public static double ConvertFormattedAmountToNumber(string Amount)
        {

            
            double f;
            string strCurUnit = "";
            double dblAmt = 0;
            double dblActAmt = 0;
            dblActAmt = 0;

            // Blank or all-whitespace input yields 0; a null amount throws at Trim.
            if (Amount.Trim().Length == 0)
            {
                f = 0;
            }
            else
            {
                try
                {
                    // Plain numeric text needs no unit and is returned directly.
                    if (Microsoft.VisualBasic.CompilerServices.Versioned.IsNumeric((object)(Amount)))
                    {
                        return Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Amount);
                    }
                    if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.Left(Amount, 1), ".", false) == 0)
                    {
                        // A leading '0' is added so that ".5M" becomes "0.5M" and its number part
                        // "0.5" passes the numeric test.
                        Amount = "0" + Amount;
                    }
                    // Everything except the last character must be numeric, and that last
                    // character is taken as the unit. Otherwise the caller gets an exception with
                    // a usage message.
                    if (Microsoft.VisualBasic.CompilerServices.Versioned.IsNumeric(
                                                                                   (object)(Microsoft.VisualBasic.Strings.Left(Amount, Microsoft.VisualBasic.Strings.Len(Amount) - 1))))
                    {
                        dblAmt = Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble
                        (Microsoft.VisualBasic.Strings.Left(Amount, Microsoft.VisualBasic.Strings.Len(Amount) - 1));
                        strCurUnit = Microsoft.VisualBasic.Strings.Right(Amount, 1);
                    }
                    else
                    {
                        throw new Exception("Please enter valid amount, as '1M' or '3B'");
                    }
                    if (!Microsoft.VisualBasic.CompilerServices.Versioned.IsNumeric((object)(dblAmt)))
                    {
                        throw new Exception("Please enter valid amount, as '1M' or '3B'");
                    }
                    // Units are matched case-insensitively after UCase: "2.5k" gives 2.5 × 1000 =
                    // 2500 and "3B" gives 3,000,000,000.
                    if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(strCurUnit), 
                                                                                       "K", false) == 0)
                    {
                        dblActAmt = dblAmt * 1000;
                    }
                    else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(strCurUnit), "M", false) == 0)
                    {
                        dblActAmt = dblAmt * 1000000;
                    }
                    else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(strCurUnit), "B", false) == 0)
                    {
                        dblActAmt = dblAmt * 1000000000;
                    }
                    else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(strCurUnit), "T", false) == 0)
                    {
                        // T scales by a trillion, 1000000000000.
                        dblActAmt = dblAmt * 1000000000000;
                    }
                    else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(strCurUnit), "L", false) == 0)
                    {
                        // L scales by 100,000, so "4L" gives 400,000.
                        dblActAmt = dblAmt * 100000;
                    }
                    else if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Microsoft.VisualBasic.Strings.UCase(strCurUnit), "P", false) == 0)
                    {
                        // P divides rather than multiplies, so "50P" gives 0.5.
                        dblActAmt = dblAmt / 100;
                    }
                    else
                    {
                        // An unrecognised suffix returns 0 rather than throwing; for example, "5X"
                        // gives 0.
                        return 0;
                    }
                }
                catch (Exception ex)
                {
                    Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                    throw;
                }
                f = dblActAmt;
            }
            return f;
        }

        /// <summary>
        /// Function for making the small Variables to Very Small Non Zero values.
        /// </summary>
        public static  double ZeroCheck(double dblInput)
        {
            
            double f;
            // Any value whose magnitude is below 0.0000001, including 0 and small negatives, is
            // replaced by positive 0.0000001. For example, -0.00000005 becomes 0.0000001, so the
            // sign is lost.
            if ((System.Math.Abs(dblInput) < 0.0000001))
            {
                f = 0.0000001;
            }
            else
            {
                f = dblInput;
            }
            return f;
        }


        public static string GetIntegralPartOfDecimalNumber(double DecimalNumber)
        {
        string f = string.Empty;
        try { 
            double I_DoubleNumber = DecimalNumber;
            string O_IntegralPart = "";
            string O_DecimalPart = "";
            // The split is delegated, and only the integral text is kept: 12.75 gives "12".
            GetIntegralNDecimalParts(I_DoubleNumber,ref O_IntegralPart,ref O_DecimalPart);
            f = O_IntegralPart;
            return f;
        }
        catch(Exception e) { 
            Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
            // On an exception the result is the string "0", and the Err state is cleared so
            // nothing propagates.
            f = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0);
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
        }
            return f;
        }

        public static string GetDecimalPartOfDecimalNumber(double DecimalNumber)
        {
            string f = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0);
            try
            {
                double I_DoubleNumber = DecimalNumber;
                string O_IntegralPart = "";
                string O_DecimalPart = "";
                // Only the fraction text is kept: 12.75 gives "75", and a whole number such as 5
                // gives "0".
                GetIntegralNDecimalParts(I_DoubleNumber, ref O_IntegralPart, ref O_DecimalPart);
                f = O_DecimalPart;
                return f;
            }
            catch (Exception e)
            {
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(e);
                f = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
            return f;
        }

        /// <summary>
        /// This function splits the given decimal number into 
        /// Integral and Decimal number parts.
        /// </summary>
        /// <param name="DecimalNumber">
        /// Decimal number
        /// </param>
        /// <param name="IntegralPart">
        /// Output parameter to receive the integral part of the given decimal number.
        /// </param>
        /// <param name="DecimalPart">
        /// Output parameter to receive the decimal part of the given decimal number.
        /// </param>
        public static void GetIntegralNDecimalParts(double DecimalNumber, 
                                                    ref string IntegralPart, 
                                                    ref string DecimalPart)
        {
            string[] strItems = null;
            try
            {
                IntegralPart = "";
                DecimalPart = "";
                // The split uses double.ToString(), which follows the current culture, on '.'. If
                // no '.' appears, as with a comma separator or "1E-05", the whole text goes to
                // IntegralPart. Then -0.5 yields "-0" and "5".
                strItems = DecimalNumber.ToString().Split('.');
                if (!Microsoft.VisualBasic.Information.IsNothing(strItems) && strItems.Length > 0)
                {
                    IntegralPart = strItems[0];
                }
                if (!Microsoft.VisualBasic.Information.IsNothing(strItems) && strItems.Length>1)
                {
                    DecimalPart = strItems[1];
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded and then cleared at once, so this method never throws to
                // its caller.
                Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
                Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
            }
            finally
            {
                // The finally block always runs, so an empty or null part is always returned as
                // "0". Callers therefore never receive an empty string.
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(IntegralPart, "", false) <= 0)
                {
                    IntegralPart = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0);
                }
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(DecimalPart, "", false) <= 0)
                {
                    DecimalPart = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(0);
                }
                strItems = null;
            }
        }
    }
}
