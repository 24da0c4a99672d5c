/*
 * Formats dates as day, abbreviated month and four-digit year text, reads loosely typed date
 * strings through the Visual Basic runtime, and finds month ends, quarter ends and tenor lengths
 * in days. String overloads check or convert the text and then call their DateTime overloads. The
 * date and date-time string overloads return an empty string for text that is not a date. The
 * MonthEnd and QuarterEnd string overloads let the conversion throw instead. When MonthEnd or
 * QuarterEnd is asked to skip a date that is already a period end, it steps one day ahead through
 * NextDay, parses NextDay's yyyyMMdd result and recomputes with skipping turned off.
 */
using System;
using System.Globalization;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;



namespace PelroRio.NDLib.Core.Com
{
    public class Core_Date
    {
        /// <summary>
        /// The MMM month abbreviation comes from the current culture, so text made here and read
        /// back by Conversions.ToDate relies on the same culture both times.
        /// </summary>
        public const string C_DDMMMYYYY_DATE_Format = "dd-MMM-yyyy";
        /// <summary>
        /// hh is a 12-hour clock, so tt is needed to tell morning from afternoon.
        /// </summary>
        public const string C_DDMMMYYYYhhmmsstt_DATETIME_Format = "dd-MMM-yyyy hh:mm:ss tt";
        public const string C_hhmmsstt_TIMEFormat = "hh:mm:ss tt";
        #region "DATE FUNCTIONS"
        public static string PelroRioDate(DateTime I_Date)
        {
            return Strings.Format(I_Date, C_DDMMMYYYY_DATE_Format);
        }
        /// <summary>
        /// Returns an empty string instead of throwing when Information.IsDate rejects the text;
        /// the format drops any time of day.
        /// </summary>
        public static string PelroRioDate(string I_Date)
        {
            if (!Information.IsDate(I_Date))
            {
                return "";
            }
            return PelroRioDate(Conversions.ToDate(I_Date));
        }
        public static string PelroRioCurrentDate()
        {
            return Strings.Format(DateAndTime.Now, C_DDMMMYYYY_DATE_Format);
        }
        public static string PelroRioDateTime(DateTime I_Date)
        {
            return Strings.Format(I_Date, C_DDMMMYYYYhhmmsstt_DATETIME_Format);
        }
        /// <summary>
        /// Follows the same empty-string rule as the date overload but keeps the time to the
        /// second.
        /// </summary>
        public static string PelroRioDateTime(string I_Date)
        {
            if (!Information.IsDate(I_Date))
            {
                return "";
            }
            return PelroRioDateTime(Conversions.ToDate(I_Date));
        }
        public static string PelroRioCurrentDateTime()
        {
            return Strings.Format(DateAndTime.Now, C_DDMMMYYYYhhmmsstt_DATETIME_Format);
        }
        public static string PelroRioCurrentTime()
        {
            return Strings.Format(DateAndTime.Now, C_hhmmsstt_TIMEFormat);
        }
        /// <summary>
        /// Uses the Gregorian rule: divisible by 4, except that a century must also divide by 400,
        /// so 1900 gives false while 2000 and 2024 give true.
        /// </summary>
        public static bool IsLeapYear(int intYear)
        {
            if (intYear % 4 == 0)
            {
                if (intYear % 100 == 0)
                {
                    if (intYear % 400 == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    return true;
                }

            }
            else
            {
                return false;
            }


        }

        /// <summary>
        /// The string overloads convert outside any try block, so text that is not a date throws
        /// the conversion's own exception rather than a MonthEnd one.
        /// </summary>
        public static string MonthEnd(ref string strDate)
        {
            DateTime dtinDate = Conversions.ToDate(strDate);
            return MonthEnd(ref dtinDate, false);
        }
        public static string MonthEnd(ref string strDate, bool blnSkipCurMthEnd)
        {
            DateTime dtinDate = Conversions.ToDate(strDate);
            return MonthEnd(ref dtinDate, blnSkipCurMthEnd);
        }

        /// <summary>
        /// Returns the last day of strDate's month as dd-MMM-yyyy text: a date in April gives day
        /// 30, February gives 29 in a leap year and 28 otherwise, and months outside the listed
        /// cases give 31.
        /// </summary>
        public static string MonthEnd(ref DateTime strDate, bool blnSkipCurMthEnd)
        {
            string functionReturnValue = "";

            try
            {
                string strDays = "";

                switch (strDate.Month)
                {
                    case 4:
                    case 6:
                    case 9:
                    case 11:
                        strDays = "30";
                        break;
                    case 2:
                        if (IsLeapYear(Convert.ToInt32(Math.Round(Conversion.Val(strDate.Year)))))
                        {
                            strDays = "29";
                        }
                        else
                        {
                            strDays = "28";
                        }
                        break;
                    default:
                        strDays = "31";
                        break;
                }
                // The day count always fits the month, so the constructor cannot reject it.
                functionReturnValue = new System.DateTime(strDate.Year, strDate.Month, Conversions.ToInteger(strDays)).ToString(C_DDMMMYYYY_DATE_Format);
                // With the flag set, a date equal to its own month end moves on to the next month:
                // the last day of April leads to 1 May from NextDay and then to 31 May. The
                // comparison is exact, so only a date with no time of day can match.
                if ((DateTime.Compare(Conversions.ToDate(functionReturnValue), strDate) == 0) & blnSkipCurMthEnd)
                {
                    string Next_Day = Conversions.ToString(strDate);
                    string Next_Month_NextDay = NextDay(ref Next_Day);
                    strDate = Conversions.ToDate(Next_Day);
                    // NextDay returns yyyyMMdd text, so the result is parsed with that exact
                    // pattern under the invariant culture.
                    DateTime dtNextMonthDay = DateTime.ParseExact(Next_Month_NextDay, "yyyyMMdd", CultureInfo.InvariantCulture);
                    return MonthEnd(ref dtNextMonthDay, false);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("MonthEnd Exception : " + ex.Message.ToString());
            }
            return functionReturnValue;
        }

        /// <summary>
        /// The string is taken by ref but never assigned. The method returns the following day as
        /// yyyyMMdd text, or an empty string when the input is not a date; the yyyy-MM-dd round
        /// trip drops any time of day first.
        /// </summary>
        public static string NextDay(ref string strDate)
        {
            string functionReturnValue = "";

            try
            {
                if (!Information.IsDate(strDate))
                {
                    functionReturnValue = "";
                }
                else
                {
                    DateTime dtinDate = Conversions.ToDate(Strings.Format(Conversions.ToDate(strDate), "yyyy-MM-dd"));
                    // DateAdd rolls over month and year ends, so the last day of December gives 1
                    // January of the next year.
                    functionReturnValue = Strings.Format(DateAndTime.DateAdd(DateInterval.Day, 1, dtinDate), "yyyyMMdd");
                }
            }
            catch (Exception ex)
            {
                // The failure is rethrown as a new Exception whose message carries a NextDay
                // prefix; the original is not attached as inner exception.
                throw new Exception("NextDay Exception : " + ex.Message.ToString());
            }

            return functionReturnValue;
        }
        public static string QuarterEnd(string strDate)
        {
            return QuarterEnd(Conversions.ToDate(strDate), false);
        }
        public static string QuarterEnd(string strDate, bool blnSkipCurQtrEnd)
        {
            return QuarterEnd(Conversions.ToDate(strDate), blnSkipCurQtrEnd);
        }
        /// <summary>
        /// Returns the quarter's last day as dd-MM-yyyy text, unlike MonthEnd's dd-MMM-yyyy; month
        /// 8, for example, gives 30-09 followed by strDate's year.
        /// </summary>
        public static string QuarterEnd(System.DateTime strDate, bool blnSkipCurQtrEnd)
        {
            string functionReturnValue = "";
            string strDays = "";

            try
            {
                // Month is always 1 to 12, so one of these cases always sets strDays.
                switch (strDate.Month)
                {
                    case 1:
                    case 2:
                    case 3:
                        strDays = "31-03";
                        break;
                    case 4:
                    case 5:
                    case 6:
                        strDays = "30-06";
                        break;
                    case 7:
                    case 8:
                    case 9:
                        strDays = "30-09";
                        break;
                    case 10:
                    case 11:
                    case 12:
                        strDays = "31-12";
                        break;
                }
                functionReturnValue = strDays + "-" + Conversions.ToString(strDate.Year);
                // The dd-MM-yyyy text is read back with that exact pattern, so the comparison
                // does not depend on the current culture.
                if ((DateTime.Compare(DateTime.ParseExact(functionReturnValue, "dd-MM-yyyy", CultureInfo.InvariantCulture), strDate) == 0) & blnSkipCurQtrEnd)
                {
                    string Next_Day = Conversions.ToString(strDate);
                    string Next_Qtr_NextDay = NextDay(ref Next_Day);
                    strDate = Conversions.ToDate(Next_Day);
                    // With the flag set and strDate on the quarter end, the next day starts a new
                    // quarter: 31-12 steps to 1 January and gives 31-03 of the following year.
                    functionReturnValue = QuarterEnd(DateTime.ParseExact(Next_Qtr_NextDay, "yyyyMMdd", CultureInfo.InvariantCulture), false);
                }

            }
            catch (Exception ex)
            {
                throw new Exception("QuarterEnd Exception : " + ex.Message.ToString());
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Returns true when the date part of strInputDate is the last day of its month.
        /// Reformatting as dd-MMM-yyyy drops any time of day before the comparison with MonthEnd's
        /// result.
        /// </summary>
        public static bool IsMonthEnd(string strInputDate)
        {
            string strMonthEnd = Strings.Format(Conversions.ToDate(strInputDate), C_DDMMMYYYY_DATE_Format);
            if (DateTime.Compare(Conversions.ToDate(MonthEnd(ref strMonthEnd)), Conversions.ToDate(Strings.Format(Conversions.ToDate(strInputDate), C_DDMMMYYYY_DATE_Format))) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns a tenor into a day count from I_TransDate. Plain numbers are taken as days as they
        /// stand, so 90 gives 90. Otherwise the last character is the unit and the rest is the
        /// count: 10D gives 10 and 2W gives 14. 3M and 1Y give the calendar days to the same day
        /// that many months or years later, which varies with I_TransDate. An unknown unit such as
        /// X, or any exception, gives 0.
        /// </summary>
        public static long GetHard_TenorDays(string I_SoftTenor, string I_TransDate)
        {
            long functionReturnValue = default;
            string Softtenor = "";
            long SoftWeek = 0;

            try
            {
                if (Versioned.IsNumeric(I_SoftTenor))
                {
                    functionReturnValue = Conversions.ToLong(I_SoftTenor);
                    return functionReturnValue;
                }
                Softtenor = Strings.Right(I_SoftTenor, 1);
                if (!Versioned.IsNumeric(Softtenor))
                {
                    Softtenor = Strings.UCase(Softtenor);
                }
                else
                {
                    // Here the last character is a digit but the whole text is not numeric, as
                    // with A5, so this conversion throws and the catch returns 0.
                    functionReturnValue = Conversions.ToLong(I_SoftTenor);
                    return functionReturnValue;
                }
                if (!Versioned.IsNumeric(Softtenor))
                {
                    SoftWeek = Conversions.ToLong(Strings.Left(I_SoftTenor, Strings.Len(I_SoftTenor) - 1));
                    if (!Versioned.IsNumeric(SoftWeek))
                    {
                        functionReturnValue = 0;
                        return functionReturnValue;
                    }
                }
                // Reformatting as dd-MMM-yyyy drops any time of day from the transaction date
                // before the day count.
                I_TransDate = PelroRioDate(Conversions.ToDate(I_TransDate));
                switch (Softtenor.Trim().ToUpper())
                {
                    case "D":
                        functionReturnValue = DateAndTime.DateDiff("d", Conversions.ToDate(I_TransDate), DateAndTime.DateAdd("D", SoftWeek, Conversions.ToDate(I_TransDate)));
                        break;
                    case "W":
                        functionReturnValue = DateAndTime.DateDiff("d", Conversions.ToDate(I_TransDate), DateAndTime.DateAdd("WW", SoftWeek, Conversions.ToDate(I_TransDate)));
                        break;
                    case "M":
                        // DateAdd by months clamps to the target month's last day, so 31 January
                        // plus one month gives the days to the end of February, which are 28 or
                        // 29.
                        functionReturnValue = DateAndTime.DateDiff("d", Conversions.ToDate(I_TransDate), DateAndTime.DateAdd("M", SoftWeek, Conversions.ToDate(I_TransDate)));
                        break;
                    case "Y":
                        functionReturnValue = DateAndTime.DateDiff("d", Conversions.ToDate(I_TransDate), DateAndTime.DateAdd("YYYY", SoftWeek, Conversions.ToDate(I_TransDate)));
                        break;
                    default:
                        functionReturnValue = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                functionReturnValue = 0;
                ProjectData.ClearProjectError();
            }
            return functionReturnValue;

        }
        #endregion
    }
}
