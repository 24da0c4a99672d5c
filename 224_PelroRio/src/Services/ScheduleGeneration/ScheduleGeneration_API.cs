/*
 * Computes schedule dates for financial trades: maturity, fixing, spot and settlement dates from
 * tenors and holiday calendars, business-day counts and offsets, day count fractions, and full
 * fixing/settlement schedules parsed from a semicolon-separated schedule CSV. The date methods
 * either load holiday rows and a weekday weekend-flag row through the DB provider and walk the
 * calendar themselves, or hand those tables to StaticScheduleGenFunctions. Results are formatted
 * with Core_Date.PelroRioDate. GenerateScheduleFromCSV is the centre: GetDateFromOffset,
 * GetFixingDaysOffsetCSV, GetActualDaysFromCSV and GetActualFixingDaysFromTradeDateAndCSV all
 * build their schedule through it, and it can keep results in the static scheduleDict cache.
 * Logger, debug flag, cache and settlement-date strings are static, so every instance shares them.
 * Failures inside the try blocks are rethrown wrapped in PelroRioServiceException, except in
 * GetFixingDaysOffsetCSV_XML, which returns "0".
 */
using PelroRio.DataContract.ScheduleGeneration;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace PelroRio.Services.ScheduleGeneration
{
    /// <summary>
    /// The only per-instance state is the DB provider. The logger, debug switch, schedule cache and
    /// the settlement-date and frequency strings are static, so every instance and every concurrent
    /// caller sees the same values. Only reads and writes of scheduleDict are wrapped in a lock.
    /// </summary>
    public class ScheduleGeneration_API : IScheduleGeneration_API
    {

        /// <summary>
        /// Per-instance source of holiday rows, weekday weekend-flag rows, currency weekend and
        /// holiday lookups, stored schedules and index reset lags. It is created in the constructor
        /// and used by every method that walks a calendar itself.
        /// </summary>
        private DB_Provider.DBScheduleGeneration oDBProvider;

        /// <summary>
        /// Shared by all instances. Every method writes to it only when cfgDebugOn is "Y", so with
        /// debugging off nothing reaches the log.
        /// </summary>
        public static Logger oLogger;

        /// <summary>
        /// Each construction re-reads the debug setting and overwrites the static cfgDebugOn, so
        /// the newest instance decides whether every instance logs.
        /// </summary>
        public ScheduleGeneration_API()
        {
            oDBProvider = new DB_Provider.DBScheduleGeneration();
            // The logger is rebuilt whenever loggerInitialize is false. Its directory is the
            // folder part of ServiceLogPath from the INI LOG section, and the level and file
            // format come from the same section.
            if (loggerInitialize == false)
            {
                oLogger = new Logger("NOUSER", "ScheduleGeneration_", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), false);
            }
            // Read on every construction, so changing the entity config takes effect for all
            // instances the next time one is created.
            cfgDebugOn = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("scheduleGenerationDebugOn", 0, "");
            // After trimming and upper-casing, "yes", "y" and "on" become "Y" and anything else
            // becomes "N". Every method then compares the trimmed value with "Y" before logging.
            if (cfgDebugOn.Trim().ToUpper().Equals("YES") || cfgDebugOn.Trim().ToUpper().Equals("Y") || cfgDebugOn.Trim().ToUpper().Equals("ON"))
            {
                cfgDebugOn = "Y";
            }
            else
            {
                cfgDebugOn = "N";
            }

        }

        /// <summary>
        /// Runs when the garbage collector finalizes an instance. The fields it resets are static,
        /// so this also changes the logger and debug flag seen by every other live instance.
        /// </summary>
        ~ScheduleGeneration_API()
        {
            oLogger = null;
            cfgDebugOn = "";
            loggerInitialize = false;
        }
        /// <summary>
        /// Schedule cache keyed by the exact CSV text. An extra space or a different date format
        /// therefore gives a separate entry. GenerateScheduleFromCSV fills and clears it, and
        /// resetStaticDictionaries clears it.
        /// </summary>
        public static Dictionary<string, ScheduleText[]> scheduleDict = new Dictionary<string, ScheduleText[]>();
        /// <summary>
        /// Holds "Y" or "N" after construction. The empty initial value means no debug logging
        /// until an instance has been constructed.
        /// </summary>
        public static string cfgDebugOn = "";
        public static bool loggerInitialize = false;
        /// <summary>
        /// Static copy. Several methods declare a ref parameter or a local with the same name, and
        /// inside those methods the name refers to that parameter or local, not to this field.
        /// </summary>
        public static bool changedDateDueToEOM = false;
        /// <summary>
        /// Written by GenerateScheduleFromCSV when field 0 carries a "|date" suffix. It is cleared
        /// again on every exit that follows schedule construction, and GetDayCountFraction passes
        /// it by ref to Schedtext.
        /// </summary>
        public static string datSettlement;
        /// <summary>
        /// Same pattern as datSettlement, taken from the "|date" suffix of field 1.
        /// </summary>
        public static string datendSettlement;
        /// <summary>
        /// Same pattern as datSettlement, taken from the "|date" suffix of field 2.
        /// </summary>
        public static string datenduSettlement;
        /// <summary>
        /// GetDayCountFraction passes this static by ref to Schedtext. GenerateScheduleFromCSV
        /// works on a local of the same name.
        /// </summary>
        public static string settlementFrequency = "";
        public static string fixingFrequency = "";
        public string GetMaturityDateForTenor(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv)
        {
            // Timing is measured on every call, but the elapsed time is logged only in debug mode.
            Stopwatch getMaturityDateTimeElapsed = Stopwatch.StartNew();
            if (cfgDebugOn.Trim().Equals("Y"))
            { oLogger.LogInformationMessage("Start of function GetMaturityDateForTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
            // Holds the current date and time, which is what empty input returns.
            DateTime outputDate = DateTime.Now;
            try
            {
                // Empty start date or tenor returns the current date and time, formatted, without
                // any calendar work.
                if (StartDate == "" || SoftTenorCode == "")
                {
                    return Core_Date.PelroRioDate(outputDate);
                }

                // Uses Convert.ToDateTime with the current culture. Text that cannot be read as a
                // date raises a FormatException, which the catch below wraps.
                outputDate = Convert.ToDateTime(StartDate);

                double result = 1;
                // A bare number counts as days, so "5" becomes "5D" and "2.5" becomes "2.5D".
                if (double.TryParse(SoftTenorCode, out result)) { SoftTenorCode += "D"; }
                bool monthflag = false;


                // Matches any single w, d, m or y letter in either case, anywhere in the text.
                // Tenor text with no such letter goes to the else branch and throws.
                if (Regex.IsMatch(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
                {
                    // Takes the text before the first unit letter. "3M" gives 3 and "M". "1Y6M"
                    // gives 1 and "Y", so only the first unit is used. A prefix that is not an
                    // integer throws a FormatException.
                    int currentTenor = Convert.ToInt32(Regex.Split(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                    string tenorCode = Regex.Match(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();

                    if (currentTenor < 0)
                    {
                        throw new System.Exception("Tenor value cannot be zero.");
                    }
                    // A zero tenor returns the start date exactly as given, with no holiday or
                    // weekend adjustment.
                    if (currentTenor == 0)
                    {
                        return Core_Date.PelroRioDate(StartDate);
                    }

                    // Years are added as 12 times the months, so AddMonths clamps to the end of
                    // the month: 31 Jan plus "1M" gives 28 or 29 Feb. Day and week tenors leave
                    // monthflag false.
                    switch (tenorCode.ToUpper())
                    {
                        case "D":
                            outputDate = Convert.ToDateTime(StartDate).AddDays(currentTenor);
                            break;
                        case "W":
                            outputDate = Convert.ToDateTime(StartDate).AddDays(currentTenor * 7);
                            break;
                        case "M":
                            outputDate = Convert.ToDateTime(StartDate).AddMonths(currentTenor);
                            monthflag = true;
                            break;
                        case "Y":
                            outputDate = Convert.ToDateTime(StartDate).AddMonths(currentTenor * 12);
                            monthflag = true;
                            break;
                    }
                    getMaturityDateTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(ms) for  GetMaturityDateForTenor: " + getMaturityDateTimeElapsed.ElapsedMilliseconds);
                    }
                    // Rolls the raw date with convention code 1 against the holiday currencies.
                    // monthflag tells GetHolidayDetails whether the tenor was in months or years.
                    return Core_Date.PelroRioDate(StaticScheduleGenFunctions.GetHolidayDetails(outputDate, HolidayCurrencyCsv, 1, monthflag));
                }
                else
                {
                    throw new System.Exception("Soft tenor Code should end with tenor code");
                }

            }
            catch (System.Exception ex)
            {
                // Every failure above, including the parse errors and the deliberate throws,
                // reaches the caller as a PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }



        /// <summary>
        /// Counts business days rather than calendar days. The ref settlementFrequency and
        /// fixingFrequency parameters hide the static fields and are not read here.
        /// changedDateDueToEOM is passed on to GetBusinessDay only when the tenor is zero.
        /// </summary>
        public string GetMaturityDateUsingBusinessDays(string startDate, string SoftTenorCode, string holidayCurrencyCsv, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM)
        {
            DateTimeFormatInfo fmt_info = new DateTimeFormatInfo();
            int businessdays = 0;
            string tenor_unit = string.Empty;
            DateTime sdate;
            DateTime maturityDate = DateTime.Now;
            DataTable datatableHoliday = null;
            DataTable fixeddatatableHoliday = null;
            DateTime datcurrentDate = DateTime.Now;
            int calendardays = 0;
            bool holidayDateCheck = false;
            bool weekendDateCheck = false;
            int i_loopCounter = 0;
            try
            {
                Stopwatch getMaturityDateTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetMaturityDateUsingBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }


                double result = 1;
                // Empty start date or tenor returns the current date and time without touching the
                // database.
                if (startDate == "" || SoftTenorCode == "")
                {
                    return Core_Date.PelroRioDate(maturityDate);
                }


                sdate = Convert.ToDateTime(startDate);
                if (double.TryParse(SoftTenorCode, out result)) { SoftTenorCode += "D"; }
                // Loads the holiday rows, matched below on a HolidayDate column, and one row of
                // weekday weekend flags for the currency list. Both are read before the tenor is
                // checked.
                datatableHoliday = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencyCsv);
                fixeddatatableHoliday = oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);

                // When the tenor has no unit letter, calendardays stays 0, the loop below does not
                // run, and the start date comes back unchanged. No exception is thrown here.
                if (Regex.IsMatch(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
                {
                    int currentTenor = Convert.ToInt32(Regex.Split(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                    string tenorCode = Regex.Match(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();


                    if (currentTenor < 0)
                    {
                        throw new System.Exception("Tenor value cannot be less than zero.");
                    }
                    if (currentTenor == 0)
                    {
                        // A zero tenor only moves the start date to a business day through
                        // GetBusinessDay, using the loaded holiday and weekend tables.
                        maturityDate = StaticScheduleGenFunctions.GetBusinessDay(Convert.ToDateTime(startDate), true, false, ref datatableHoliday, ref fixeddatatableHoliday, ref changedDateDueToEOM);
                        startDate = maturityDate.ToString();
                        return Core_Date.PelroRioDate(startDate);
                    }

                    switch (tenorCode.ToUpper())
                    {
                        case "D":
                            // calendardays is the calendar length of the tenor. The loop then
                            // walks that many business days. For example, "1M" from 15 Jan gives
                            // 31, so the result lies 31 business days after the start, not one
                            // month after it.
                            calendardays = (Convert.ToDateTime(startDate).AddDays(currentTenor) - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "W":
                            calendardays = (Convert.ToDateTime(startDate).AddDays(currentTenor * 7) - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "M":
                            calendardays = (Convert.ToDateTime(startDate).AddMonths(currentTenor) - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "Y":
                            calendardays = (Convert.ToDateTime(startDate).AddMonths(currentTenor * 12) - Convert.ToDateTime(startDate)).Days;
                            break;
                    }

                }

                // Ends when the number of counted business days equals calendardays. The date can
                // move forward inside one pass, in the holiday and weekend steps, so sdate is the
                // last day that was counted.
                while (businessdays != calendardays)
                {
                    // If the previous pass already moved the date forward past a holiday or
                    // weekend day, this pass checks that day again without advancing, so
                    // consecutive non-working days are each tested.
                    if ((holidayDateCheck == false) && (weekendDateCheck == false))
                    {
                        sdate = sdate.AddDays(1);
                    }
                    else
                    {
                        holidayDateCheck = false;
                        weekendDateCheck = false;
                    }
                    sdate.ToString();
                    //case that starting day or ending day is holiday

                    if (datatableHoliday.Rows.Count > 0 && datatableHoliday.Select("HolidayDate ='" + sdate.ToShortDateString() + "'").Length > 0)
                    {
                        // A holiday moves the date on by one day. The flag stops the day it lands
                        // on from being counted in this same pass; the next pass checks that day
                        // again.
                        sdate = sdate.AddDays(1);
                        sdate.ToString();
                        holidayDateCheck = true;
                        i_loopCounter = i_loopCounter + 1;
                    }

                    // Counting happens only inside this block. If the weekday flag table has no
                    // rows, no business day is ever counted.
                    if (fixeddatatableHoliday.Rows.Count > 0)
                    {
                        // The column is the upper-cased invariant abbreviated day name, such as
                        // "SAT" or "SUN", from a culture-independent DateTimeFormatInfo. A stored
                        // 1 marks that weekday as a weekend day.
                        if (Convert.ToInt32((fixeddatatableHoliday.Rows[0][fmt_info.GetAbbreviatedDayName(sdate.DayOfWeek).ToUpper()])) == 1)
                        {
                            sdate = sdate.AddDays(1);
                            sdate.ToString();
                            weekendDateCheck = true;
                        }
                        else
                        {
                            if (holidayDateCheck == false)
                            {
                                // A day is counted only when it is neither a holiday nor flagged
                                // as a weekend.
                                businessdays++;
                            }
                        }
                    }


                }

                // The last day counted is the maturity date.
                maturityDate = sdate;
                getMaturityDateTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityDateUsingBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateUsingBusinessDays: " + getMaturityDateTimeElapsed.ElapsedMilliseconds);
                }
                return Core_Date.PelroRioDate(maturityDate);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This function returns the fixing date by subtracting the number of days specified using tenor code.
        /// </summary>
        /// <param name="startDate">Date from which tenor has to be subtracted.</param>
        /// <param name="SoftTenorCode">SoftTenor code.</param>
        /// <param name="offsetCurrencyDatabaleHoliday">Holidays of the offset currency.</param>
        /// <param name="offsetCurrencyDatabaleWeekend">Weekends of the offset currency.</param>
        /// <param name="fixingCurrencyDatatableHoliday">Holidays of the fixing currency.</param>
        /// <param name="FixingCurrrencyDatableWeekend">Weekends of the fixing currency.</param>
        /// <returns>Fixing date.</returns>
        public string GetFixingDateUsingSettlementDate(string startDate, string SoftTenorCode, DataTable offsetCurrencyDatabaleHoliday, DataTable offsetCurrencyDatabaleWeekend, DataTable fixingCurrencyDatatableHoliday, DataTable FixingCurrrencyDatableWeekend)
        {
            DateTimeFormatInfo fmt_info = new DateTimeFormatInfo();
            int businessdays = 0;
            string tenor_unit = string.Empty;
            // These conversions run before the try block, so bad date or tenor text raises its own
            // exception instead of a PelroRioServiceException.
            DateTime sdate = Convert.ToDateTime(startDate);
            DateTime currentDate = DateTime.Now;
            // The tenor is expected as a negative day count. "-3" gives subtractDays 3. A positive
            // tenor gives a negative value, which skips the loop and leaves only the single final
            // step.
            int subtractDays = -1 * Convert.ToInt32(SoftTenorCode);
            try
            {
                Stopwatch getFixingDateTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetFixingDateUsingSettlementDate: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }

                if (startDate == "" || SoftTenorCode == "")
                {
                    return Core_Date.PelroRioDate(currentDate);
                }

                // For subtractDays n, the loop takes n - 1 backward steps. After each step it
                // keeps moving back while the day is a weekend or holiday for the offset currency.
                // "-3" therefore takes two such steps.
                if (subtractDays > 1)
                {
                    //subtract only if tenor is greater than 1
                    //tenor -1
                    //subtract 1 more day
                    for (int i = 1; i <= subtractDays - 1; i++)
                    {
                        sdate = sdate.AddDays(-1);
                        while (checkIfHolidayandWeekend(offsetCurrencyDatabaleWeekend, offsetCurrencyDatabaleHoliday, sdate) == true)
                            sdate = sdate.AddDays(-1);
                    }

                }
                //subtract again for good measure - tenor subtraction wouldn't be complete otherwise, would end up on Day-1
                sdate = sdate.AddDays(-1);
                // The last backward step is checked against the fixing currency instead. This is
                // why the two calendars are passed separately. checkIfHolidayandWeekend reads row
                // 0 of the weekend table, so both weekend tables need at least one row.
                while (checkIfHolidayandWeekend(FixingCurrrencyDatableWeekend, fixingCurrencyDatatableHoliday, sdate) == true)
                    sdate = sdate.AddDays(-1);

                // The date reached after the final step is returned, formatted.
                currentDate = sdate;
                getFixingDateTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetFixingDateUsingSettlementDate: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(ms) for GetFixingDateUsingSettlementDate: " + getFixingDateTimeElapsed.ElapsedMilliseconds);
                }
                return Core_Date.PelroRioDate(currentDate);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// This function returns the maturity date by adding the number of days specified using tenor code.
        /// </summary>
        /// <param name="StartDate">Date from which tenor has to be added.</param>
        /// <param name="SoftTenorCode">SoftTenor code.</param>
        /// <param name="HolidayCurrencyCsv">CSV list of Holiday currencies.</param>
        /// <returns> maturity date.</returns>
        public string GetMaturityDateForTenorBasedOnConventions(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv, string dateCalculationConvention)
        {
            // Holds the current date and time, which is what empty input returns.
            DateTime outputDate = DateTime.Now;
            try
            {
                Stopwatch getMaturityDateTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }

                // Empty start date or tenor returns the current date and time, after logging the
                // timing in debug mode.
                if (StartDate == "" || SoftTenorCode == "")
                {
                    getMaturityDateTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventions: " + getMaturityDateTimeElapsed.ElapsedMilliseconds);
                    }
                    return Core_Date.PelroRioDate(outputDate);
                }
                double result = 1;
                // Code 1 stays in force for day and week tenors and for any convention text that
                // the switch below does not recognise.
                int bizDayConvention = 1;

                // A bare number is treated as days, as in GetMaturityDateForTenor.
                if (double.TryParse(SoftTenorCode, out result)) { SoftTenorCode += "D"; }
                bool monthflag = false;

                if (Regex.IsMatch(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
                {
                    int currentTenor = Convert.ToInt32(Regex.Split(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                    string tenorCode = Regex.Match(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();

                    if (currentTenor < 0)
                    {
                        throw new System.Exception("Tenor value cannot be less than zero.");
                    }
                    // A zero tenor returns the start date unadjusted, whatever the convention.
                    if (currentTenor == 0)
                    {
                        return Core_Date.PelroRioDate(StartDate);
                    }

                    // Units are handled as in GetMaturityDateForTenor. Only month and year tenors
                    // set monthflag, and only then is the convention mapped.
                    switch (tenorCode.ToUpper())
                    {
                        case "D":
                            outputDate = Convert.ToDateTime(StartDate).AddDays(currentTenor);
                            break;
                        case "W":
                            outputDate = Convert.ToDateTime(StartDate).AddDays(currentTenor * 7);
                            break;
                        case "M":
                            outputDate = Convert.ToDateTime(StartDate).AddMonths(currentTenor);
                            monthflag = true;
                            break;
                        case "Y":
                            outputDate = Convert.ToDateTime(StartDate).AddMonths(currentTenor * 12);
                            monthflag = true;
                            break;
                    }
                    if (monthflag)
                    {
                        // The text must match one of these spellings exactly after upper-casing,
                        // including "PRECEEDING". For example, "Modified Following" gives 1 and
                        // "Following" gives 3. Spacing variants are listed separately, and unknown
                        // text keeps 1.
                        switch (dateCalculationConvention.ToUpper())
                        {
                            case "MODIFIED FOLLOWING":
                            case "MODIFIEDFOLLOWING":
                                bizDayConvention = 1;
                                break;
                            case "FOLLOWING":
                                bizDayConvention = 3;
                                break;
                            case "PRECEEDING":
                                bizDayConvention = 4;
                                break;
                            case "MODIFIED PRECEEDING":
                            case "MODIFIEDPRECEEDING":
                                bizDayConvention = 2;
                                break;
                            case "NO ADJUSTMENT":
                            case "NOADJUSTMENT":
                                bizDayConvention = 5;
                                break;
                        }
                    }
                    getMaturityDateTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventions: " + getMaturityDateTimeElapsed.ElapsedMilliseconds);
                    }
                    // The convention code and monthflag go to GetHolidayDetails, which rolls the
                    // raw date against the holiday currencies.
                    return Core_Date.PelroRioDate(StaticScheduleGenFunctions.GetHolidayDetails(outputDate, HolidayCurrencyCsv, bizDayConvention, monthflag));
                }
                else
                {
                    getMaturityDateTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventions: " + getMaturityDateTimeElapsed.ElapsedMilliseconds);
                    }
                    throw new System.Exception("Soft tenor Code should end with tenor code");
                }
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// retreive fixing date / settlement date from offset
        /// </summary>
        /// <param name="scheduleCSV"></param>
        /// <param name="fixingOrSettlement"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public string GetDateFromOffset(string scheduleCSV, string fixingOrSettlement, string offset)
        {
            // Stays empty when the offset is not an integer. That sends the method to the fallback
            // at the end, the first CSV field.
            string stReturnDate = "";
            try
            {
                Stopwatch getDateFromOffsetTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetDateFromOffset: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // The schedule may come from the scheduleDict cache if the same CSV was built
                // before.
                ScheduleText[] dtFullSched = GenerateScheduleFromCSV(scheduleCSV);
                int offsettest = 0;
                // When no schedule can be built, the method returns the first CSV field, formatted
                // as a date. Any "|suffix" on that field makes the conversion fail.
                if (dtFullSched == null)
                    return Core_Date.PelroRioDate(scheduleCSV.Split(';')[0]);

                // Text that is not an integer skips both branches and falls through to the
                // first-field fallback.
                if (int.TryParse(offset, out offsettest))
                {
                    // "FIXING" in any case selects the fixing branch. Any other value selects the
                    // settlement branch. In the fixing branch, offset n returns the FixingDate
                    // text of row n as stored, without reformatting.
                    if (fixingOrSettlement.ToUpper() == "FIXING")
                    {
                        //if offset = 0 or offset > length of array default to the first fixing date
                        if (offsettest == 0 || offsettest > dtFullSched.Length)
                            return Core_Date.PelroRioDate(scheduleCSV.Split(';')[0]);
                        else
                            //offset 1 = datatbable[0], offset 2 = datatable[1], offset n = datatable[n-1]
                            stReturnDate = dtFullSched[offsettest - 1].FixingDate;
                    }
                    else
                    {
                        // Settlement dates repeat across rows, so rows are grouped by settlement
                        // date and the groups are sorted by date. Offset n picks the n-th distinct
                        // date. For example, settlements 31 Jan, 31 Jan and 28 Feb with offset 2
                        // give 28 Feb, which is then formatted.
                        var distinctItems = dtFullSched
                                .GroupBy(x => Convert.ToDateTime(x.SettlementDate))
                                .OrderBy(x => Convert.ToDateTime(x.Key))
                                .Select(x => x);

                        //if offset = 0 or offset > length of array default to the first Settlement date
                        if (offsettest == 0 || offsettest > distinctItems.ToArray().Length)
                            return Core_Date.PelroRioDate(scheduleCSV.Split(';')[0]);
                        else
                            //offset 1 = datatbable[0], offset 2 = datatable[1], offset n = datatable[n-1]

                            stReturnDate = Core_Date.PelroRioDate(distinctItems.ToArray()[offsettest - 1].Key.ToString());

                    }
                }

                getDateFromOffsetTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetDateFromOffset: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(ms) for GetDateFromOffset: " + getDateFromOffsetTimeElapsed.ElapsedMilliseconds);
                }

                // Any non-empty result is returned. An empty result falls back to the first CSV
                // field, formatted.
                if (stReturnDate != "")
                    return stReturnDate;
                else
                    return Core_Date.PelroRioDate(scheduleCSV.Split(';')[0]);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Takes the schedule csv and returns an ScheduleText[] object.
        /// </summary>
        /// <param name="scheduleCSV"></param>
        /// <returns>ScheduleText[] object</returns>
        public ScheduleText[] GenerateScheduleFromCSV(string scheduleCSV)
        {

            // The raw CSV split into fields. Field 0 is the start date, 1 the settlement end date
            // and 2 the fixing end date; further fields give conventions, frequencies, currencies,
            // counts, notional and strike settings, and construction dates. The switch below reads
            // them by position.
            string[] Scheds = null;
            // Stays an empty table when field 19 is "0", so the row-count check below then returns
            // null.
            DataTable resultschedule = new DataTable();
            try
            {
                Stopwatch GenerateScheduleFromCSVTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }

                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("schedule csv received:-  " + scheduleCSV); }
                // Read on every call. "YES" or "Y" turns caching on. Any other non-null value
                // clears the whole cache. A null value neither stores nor clears.
                string cfg = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveScheduleInMemory", 0, "");
                bool saveInMemory = false;
                if (cfg != null)
                {
                    if (cfg.ToUpper() == "YES" || cfg.ToUpper() == "Y")
                        saveInMemory = true;
                    else
                        lock (scheduleDict) { scheduleDict.Clear(); }
                }

                ScheduleText[] arr;
                bool foundInMemory;
                // The lookup always runs. After the clear above it only hits when caching is on,
                // or when the config value was null and older entries are still held.
                lock (scheduleDict) { foundInMemory = scheduleDict.TryGetValue(scheduleCSV, out arr); }
                // A cache hit returns the same array instance that was stored, so changes a caller
                // makes to it are seen by later callers of the same CSV. The settlement-date
                // statics are not touched on this path.
                if (foundInMemory)
                {
                    GenerateScheduleFromCSVTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + GenerateScheduleFromCSVTimeElapsed.ElapsedMilliseconds);
                    }
                    return arr;

                }

                Scheds = scheduleCSV.Split(';');
                // A CSV of exactly 16 fields gets an empty seventeenth field, index 16, so the
                // stub field reads as empty and later length checks see 17.
                if (Scheds.Length == 16)
                {
                    Scheds = (scheduleCSV + ";").Split(';');
                }
                // "NONE" means no notionals are generated. Field 20 replaces it.
                string Direction = "NONE";
                // Read from field 21. It is later passed to GenerateFixingNotional as the notional
                // amount.
                double IncrementPct = 0;
                double NotionalStepPct = 0;
                double StrikeIncr = 0;
                double Strike = 0;
                double LowerStrikeInv = 0;
                double LowerStrike = 0;
                double UpperStrikeInv = 0;
                double UpperStrike = 0;
                double CurrentStrike = 0;
                double CurrentLowerStrike = 0;
                double CurrentUpperStrike = 0;
                string StrikeDirection = "";
                string CallPut = "";
                string OptionType = "";
                // DateTime.MinValue (the default) marks "not supplied". Fields 32 and 33 replace
                // it only with a parsed date.
                DateTime constructionstartdate = new DateTime();
                DateTime enddate = new DateTime();
                // Cleared when field 0, 1 or 2 is empty or parses to DateTime.MinValue. A cleared
                // flag makes the method return null without building a schedule.
                bool fixflag = true;
                DateTime startdate = new DateTime();
                DateTime settmentdate = new DateTime();
                DateTime fixingenddate = new DateTime();
                string fixbizdatconv = "";
                string settbizdatconv = "";
                string fixFrequency = "";
                string settmentFrequency = "";
                int NoOfFixings = 0;
                int NoOfNotionals = 0;
                int setteomdays = 0;
                int fixingeomdays = 0;
                string settholidayccy = "";
                string fixholidayccy = "";
                string engine = "";
                string setteom = "";
                string fixingeom = "";
                string stub = "";
                // Reads fields 5 and 7 before the loop, so a CSV with fewer than eight fields
                // throws IndexOutOfRange, which is wrapped. These locals, and changedDateDueToEOM
                // below, hide the static fields of the same names. datSettlement and its two
                // companions are not hidden and stay static.
                string settlementFrequency = Scheds[5].ToUpper();
                string fixingFrequency = Scheds[7].ToUpper();
                bool changedDateDueToEOM = false;

                // Each field index has its own case. Index 17 has no case. Indices 18 and 19 are
                // read after the loop, and indices beyond 33 are ignored.
                for (int i = 0; i < Scheds.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {

                                // Only when settlement frequency is MONTHLY and fixing frequency
                                // is DAILY may a date field carry a second date after "|". The
                                // first part becomes the field value. The second part is saved as
                                // a string in a static field.
                                if (settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY"))
                                {
                                    if (Scheds[i].Contains("|"))
                                    {
                                        string[] checkSett = Scheds[i].Split('|');
                                        // Scheds[0] is overwritten with the part before "|". The
                                        // equality test before SchedWrap therefore compares dates
                                        // without their suffixes.
                                        Scheds[i] = checkSett[0];
                                        if (checkSett.Length > 1)
                                        {
                                            DateTime checkDate;
                                            if (DateTime.TryParse(checkSett[1], out checkDate))
                                            {
                                                // A suffix that parses to DateTime.MinValue also
                                                // stops schedule generation.
                                                if (checkDate == default(DateTime))
                                                {
                                                    fixflag = false;
                                                }
                                                // Stored in the shared static datSettlement, not in
                                                // a local, and cleared on the exit paths after
                                                // schedule construction.
                                                datSettlement = checkDate.ToString();
                                            }
                                        }
                                    }
                                }

                                // Text that cannot be parsed leaves startdate at DateTime.MinValue
                                // (TryParse's default) without clearing fixflag. Only an empty
                                // field or a parsed MinValue clears it.
                                if (DateTime.TryParse(Scheds[i], out startdate))
                                {
                                    if (startdate == default(DateTime))
                                    {
                                        fixflag = false;
                                    }
                                }
                            }
                            else
                            {
                                // An empty start date stops schedule generation.
                                fixflag = false;
                            }
                            break;
                        case 1:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {

                                // Same "|" handling as field 0, saving the suffix to
                                // datendSettlement.
                                if (settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY"))
                                {
                                    if (Scheds[i].Contains("|"))
                                    {
                                        string[] checkSett = Scheds[i].Split('|');
                                        Scheds[i] = checkSett[0];
                                        if (checkSett.Length > 1)
                                        {
                                            DateTime checkDate;
                                            if (DateTime.TryParse(checkSett[1], out checkDate))
                                            {
                                                if (checkDate == default(DateTime))
                                                {
                                                    fixflag = false;
                                                }
                                                datendSettlement = checkDate.ToString();
                                            }
                                        }
                                    }
                                }


                                // Becomes the settlement end date passed to SchedWrap, unless
                                // field 33 overrides it.
                                if (DateTime.TryParse(Scheds[i], out settmentdate))
                                {
                                    if (settmentdate == default(DateTime))
                                    {
                                        fixflag = false;
                                    }
                                }
                            }
                            else
                            {
                                fixflag = false;
                            }
                            break;
                        case 2:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {


                                // Same "|" handling as field 0, saving the suffix to
                                // datenduSettlement.
                                if (settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY"))
                                {
                                    if (Scheds[i].Contains("|"))
                                    {
                                        string[] checkSett = Scheds[i].Split('|');
                                        Scheds[i] = checkSett[0];
                                        if (checkSett.Length > 1)
                                        {
                                            DateTime checkDate;
                                            if (DateTime.TryParse(checkSett[1], out checkDate))
                                            {
                                                if (checkDate == default(DateTime))
                                                {
                                                    fixflag = false;
                                                }
                                                datenduSettlement = checkDate.ToString();
                                            }
                                        }
                                    }
                                }


                                // Becomes the fixing end date passed to SchedWrap, unless field 33
                                // overrides it.
                                if (DateTime.TryParse(Scheds[i], out fixingenddate))
                                {
                                    if (fixingenddate == default(DateTime))
                                    {
                                        fixflag = false;
                                    }
                                }
                            }
                            else
                            {
                                fixflag = false;
                            }
                            break;
                        case 3:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // The business-day convention text for fixing dates is upper-cased
                                // and passed to SchedWrap unchanged.
                                fixbizdatconv = Scheds[i].ToUpper();
                            }
                            break;
                        case 4:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                settbizdatconv = Scheds[i].ToUpper();
                            }
                            break;
                        case 5:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                settmentFrequency = Scheds[i].ToUpper();
                            }
                            break;
                        case 6:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // Text that is not an integer gives 0, which is also what TryParse
                                // leaves in the out value.
                                if (int.TryParse(Scheds[i], out setteomdays))
                                { }
                                else
                                {
                                    setteomdays = 0;
                                }

                            }
                            break;
                        case 7:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                fixFrequency = Scheds[i].ToUpper();
                            }
                            break;
                        case 8:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                if (int.TryParse(Scheds[i], out fixingeomdays))
                                { }
                                else
                                {
                                    fixingeomdays = 0;
                                }
                            }
                            break;
                        case 9:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // Currency fields are upper-cased; field 9 serves the settlement
                                // side and field 10 the fixing side. GetFixingDaysOffsetCSV also
                                // reads field 10 as the holiday currency for offsets.
                                settholidayccy = Scheds[i].ToUpper();
                            }
                            break;
                        case 10:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                fixholidayccy = Scheds[i].ToUpper();
                            }
                            break;
                        case 11:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                engine = Scheds[i].ToUpper();
                            }
                            break;
                        case 12:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // Text that is not an integer leaves the count at 0 before it is
                                // passed to SchedWrap.
                                if (int.TryParse(Scheds[i], out NoOfFixings))
                                { }
                                else
                                {
                                    NoOfFixings = 0;
                                }
                            }
                            break;
                        case 13:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                if (int.TryParse(Scheds[i], out NoOfNotionals))
                                { }
                                else
                                {
                                    NoOfNotionals = 0;
                                }
                            }
                            break;
                        case 14:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                setteom = Scheds[i].ToUpper();
                            }
                            break;
                        case 15:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                fixingeom = Scheds[i].ToUpper();
                            }
                            break;
                        case 16:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                stub = Scheds[i].ToUpper();
                            }
                            break;
                        case 20:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // Any value other than "NONE" after upper-casing turns on notional
                                // generation, and the value selects the mode in
                                // GenerateFixingNotional.
                                Direction = Scheds[i].ToUpper();
                            }
                            break;
                        case 21:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                if (double.TryParse(Scheds[i], out IncrementPct))
                                { }
                                else
                                {
                                    IncrementPct = 0;
                                }
                            }
                            break;
                        case 22:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // "0" counts as no step.
                                if (Scheds[i] != "" && Scheds[i] != "0")
                                {
                                    if (Scheds[i].Contains("%"))
                                    {
                                        // A value with "%" is taken directly as the step
                                        // percentage: "5%" gives 5.
                                        if (double.TryParse(Scheds[i].Replace("%", ""), out NotionalStepPct))
                                        { }
                                        else
                                        {
                                            NotionalStepPct = 0;
                                        }
                                    }
                                    else
                                    {
                                        if (!(double.TryParse(Scheds[i], out NotionalStepPct))) NotionalStepPct = 0;
                                        // A value without "%" is an absolute step, turned into a
                                        // percentage of IncrementPct from field 21, which was
                                        // parsed in an earlier pass of the loop. For example,
                                        // IncrementPct 1000000 and "50000" give 5.
                                        NotionalStepPct = (NotionalStepPct / IncrementPct) * 100;
                                    }
                                }
                                else
                                {
                                    NotionalStepPct = 0;
                                }
                            }
                            break;
                        case 23:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                if (double.TryParse(Scheds[i], out Strike))
                                { }
                                else
                                {
                                    Strike = 0;
                                }
                            }
                            break;
                        case 24:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // A "%" increment is a share of Strike from field 23, parsed in an
                                // earlier pass: Strike 100 and "5%" give 5. Without "%" the value
                                // is used as an absolute amount.
                                if (Scheds[i].Contains("%"))
                                {
                                    if (!(double.TryParse(Scheds[i].Replace("%", ""), out StrikeIncr))) StrikeIncr = 0;
                                    StrikeIncr = (StrikeIncr / 100) * Strike;
                                }
                                else
                                {
                                    if (double.TryParse(Scheds[i], out StrikeIncr))
                                    { }
                                    else
                                    {
                                        StrikeIncr = 0;
                                    }
                                }
                            }
                            break;
                        case 25:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                if (Scheds[i] != "" && Scheds[i] != "0")
                                {
                                    if (Scheds[i].Contains("%"))
                                    {
                                        // A "%" value is a share of the lower strike in field 26.
                                        // For example, "10%" with field 26 at "200" gives 20.
                                        if (!(double.TryParse(Scheds[i].Replace("%", ""), out LowerStrikeInv))) LowerStrikeInv = 0;
                                        // LowerStrike is at index 26, after this field, so it is
                                        // read here directly for a "%" value.
                                        double lowerStrikeBase = 0;
                                        // Field 26 has not been parsed yet at this point, so its
                                        // text is read ahead here. A missing field or text that
                                        // cannot be parsed makes the base 0, which makes the
                                        // increment 0.
                                        if (Scheds.Length > i + 1 && !(double.TryParse(Scheds[i + 1], out lowerStrikeBase))) lowerStrikeBase = 0;
                                        LowerStrikeInv = (LowerStrikeInv / 100) * lowerStrikeBase;
                                    }
                                    else
                                    {

                                        if (double.TryParse(Scheds[i], out LowerStrikeInv))
                                        { }
                                        else
                                        {
                                            LowerStrikeInv = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    LowerStrikeInv = 0;
                                }
                            }
                            break;
                        case 26:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // The base lower strike. Later rows use it plus LowerStrikeInv.
                                if (double.TryParse(Scheds[i], out LowerStrike))
                                { }
                                else
                                {
                                    LowerStrike = 0;
                                }
                            }
                            break;
                        case 27:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                if (Scheds[i] != "" && Scheds[i] != "0")
                                {
                                    if (Scheds[i].Contains("%"))
                                    {
                                        // A "%" value is a share of the upper strike in field 28,
                                        // which is read ahead the same way as for the lower
                                        // strike.
                                        if (!(double.TryParse(Scheds[i].Replace("%", ""), out UpperStrikeInv))) UpperStrikeInv = 0;
                                        // UpperStrike is at index 28, after this field, so it is
                                        // read here directly for a "%" value.
                                        double upperStrikeBase = 0;
                                        if (Scheds.Length > i + 1 && !(double.TryParse(Scheds[i + 1], out upperStrikeBase))) upperStrikeBase = 0;
                                        UpperStrikeInv = (UpperStrikeInv / 100) * upperStrikeBase;
                                    }
                                    else
                                    {
                                        if (double.TryParse(Scheds[i], out UpperStrikeInv))
                                        { }
                                        else
                                        {
                                            UpperStrikeInv = 0;
                                        }
                                    }
                                }
                                else
                                {
                                    UpperStrikeInv = 0;
                                }
                            }
                            break;
                        case 28:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // The base upper strike. Later rows use it plus UpperStrikeInv.
                                if (double.TryParse(Scheds[i], out UpperStrike))
                                { }
                                else
                                {
                                    UpperStrike = 0;
                                }
                            }
                            break;
                        case 29:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                // Direction, call/put and option type are copied to every row
                                // exactly as written, without upper-casing.
                                StrikeDirection = Scheds[i];
                            }
                            break;
                        case 30:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                CallPut = Scheds[i];
                            }
                            break;
                        case 31:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                OptionType = Scheds[i];
                            }
                            break;
                        case 32:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                DateTime startconstructiondate;
                                // A construction date that cannot be parsed is ignored, and the
                                // parsed field 0 stays in force.
                                if (DateTime.TryParse(Scheds[i], out startconstructiondate))
                                {
                                    constructionstartdate = startconstructiondate;
                                }
                            }
                            break;
                        case 33:
                            if (!string.IsNullOrEmpty(Scheds[i]))
                            {
                                DateTime enddateconstructiondate;
                                if (DateTime.TryParse(Scheds[i], out enddateconstructiondate))
                                {
                                    enddate = enddateconstructiondate;
                                }
                            }
                            break;
                    }
                }


                // A construction start date from field 32 replaces the start date from field 0.
                if (constructionstartdate != default(DateTime))
                {
                    startdate = constructionstartdate;
                }
                // A single construction end date from field 33 replaces both the settlement end
                // date and the fixing end date.
                if (enddate != default(DateTime))
                {
                    fixingenddate = enddate;
                    settmentdate = enddate;
                }



                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Call to static sched wrap function at:- " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // A schedule is built only for at least 16 fields with start, settlement end and
                // fixing end all present. Otherwise the shared settlement strings are cleared and
                // null is returned.
                if (Scheds.Length >= 16 && fixflag)
                {
                    // "MONTH END" or "MONTHEND" anywhere in the CSV, in any case, sends the whole
                    // CSV to GetHybridSchedule. In that case the field 19 test below does not
                    // apply.
                    if (scheduleCSV.ToUpper().Contains("MONTH END") | scheduleCSV.ToUpper().Contains("MONTHEND"))
                    {
                        resultschedule = StaticScheduleGenFunctions.GetHybridSchedule(scheduleCSV, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                    }
                    else
                    {
                        // With more than 19 fields, field 19 must be a non-zero integer for
                        // SchedWrap to run. "0" leaves the table empty, and the method later
                        // returns null. Text that is not a number throws, and the exception is
                        // wrapped.
                        if (Scheds.Length > 19)
                        {
                            if (Convert.ToInt16(Scheds[19]) != 0)
                            {
                                // SchedWrap receives the parsed locals. It may update the local
                                // frequency strings and the EOM flag through ref.
                                resultschedule = StaticScheduleGenFunctions.SchedWrap(startdate, settmentdate, fixingenddate, fixbizdatconv, settbizdatconv, settmentFrequency, setteomdays, fixFrequency, fixingeomdays, settholidayccy, fixholidayccy, engine, NoOfFixings, NoOfNotionals, setteom, fixingeom, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM, stub, "", "");
                                // When the start text equals the settlement end or the fixing end,
                                // the built rows are discarded, and the empty table leads to a
                                // null return.
                                if ((Scheds[0] == Scheds[1]) | (Scheds[0] == Scheds[2]))
                                {
                                    resultschedule.Rows.Clear();
                                }
                            }
                        }
                        else
                        {
                            resultschedule = StaticScheduleGenFunctions.SchedWrap(startdate, settmentdate, fixingenddate, fixbizdatconv, settbizdatconv, settmentFrequency, setteomdays, fixFrequency, fixingeomdays, settholidayccy, fixholidayccy, engine, NoOfFixings, NoOfNotionals, setteom, fixingeom, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM, stub, "", "");
                            if ((Scheds[0] == Scheds[1]) | (Scheds[0] == Scheds[2]))
                            {
                                resultschedule.Rows.Clear();
                            }
                        }
                    }

                }
                else
                {
                    GenerateScheduleFromCSVTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End Call to static sched wrap function at:- " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + GenerateScheduleFromCSVTimeElapsed.ElapsedMilliseconds);
                    }
                    // Resets the locals and the static datSettlement, datendSettlement and
                    // datenduSettlement, so a later call does not see this CSV's "|" suffix dates.
                    changedDateDueToEOM = false;
                    settlementFrequency = "";
                    fixingFrequency = "";
                    datSettlement = "";
                    datendSettlement = "";
                    datenduSettlement = "";
                    return null;
                }

                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("End Call to static sched wrap function at:- " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                if (resultschedule != null)
                {
                    if (resultschedule.Rows.Count != 0)
                    {
                        int distinctFixingRows = -1;
                        double[] StrikeValue = new double[resultschedule.Rows.Count];
                        int loopCounter = 0;
                        // Distinct values of the Settlement column. Offsets in fields 18 and 19
                        // are 1-based positions in this list.
                        var distinctSettlementList = (resultschedule.Rows.Cast<DataRow>().Select(dRow => dRow["Settlement"]).Distinct()).ToArray();
                        var distcntFixingList = (resultschedule.Rows.Cast<DataRow>().Select(dRow => dRow["Fixing"]).Distinct()).ToArray();
                        int checkmod = Convert.ToInt16(Math.Ceiling(Convert.ToDouble(distcntFixingList.Length) / Convert.ToDouble(distinctSettlementList.Length)));
                        // Equals the number of distinct settlement dates. It is the upper limit
                        // for the offset in field 19 when field 18 is 0.
                        distinctFixingRows = distinctSettlementList.Length;

                        ScheduleText[] result = new ScheduleText[resultschedule.Rows.Count];
                        // With 19 fields or fewer, there is no offset or spotting field, so every
                        // built row is copied.
                        if (Scheds.Length <= 19)
                        {
                            for (loopCounter = 0; loopCounter < resultschedule.Rows.Count; loopCounter++)
                            {

                                // Copies the string columns as they are. Days and DCF must convert
                                // to double, or an exception is thrown and wrapped.
                                result[loopCounter] = new ScheduleText();
                                result[loopCounter].StartDate = resultschedule.Rows[loopCounter]["Start_Date"].ToString();
                                result[loopCounter].EndDate = resultschedule.Rows[loopCounter]["End_Date"].ToString();
                                result[loopCounter].FixingDate = resultschedule.Rows[loopCounter]["Fixing"].ToString();
                                result[loopCounter].SettlementDate = resultschedule.Rows[loopCounter]["Settlement"].ToString();
                                result[loopCounter].StubPeriod = resultschedule.Rows[loopCounter]["StubPeriod"].ToString();
                                result[loopCounter].Days = Convert.ToDouble(resultschedule.Rows[loopCounter]["Days"]);
                                result[loopCounter].DCF = Convert.ToDouble(resultschedule.Rows[loopCounter]["DCF"]);
                            }
                        }
                        else
                        {
                            int checkSpotting = -1;
                            int offsetVal = -1;

                            // Field 18 selects between keeping the leading rows (0) and dropping
                            // the leading rows (non-zero). Field 19 is the offset. Both must
                            // convert to Int16.
                            checkSpotting = Convert.ToInt16(Scheds[18]);
                            offsetVal = Convert.ToInt16(Scheds[19]);
                            if (checkSpotting == 0)
                            {
                                result = new ScheduleText[0];
                                int resRows = 0;
                                // Keeps rows up to the offsetVal-th distinct settlement date. For
                                // example, settlements Jan, Jan, Feb, Mar with offsetVal 2 keep
                                // the first three rows. An offset of 0 or one above the distinct
                                // count keeps nothing.
                                if (offsetVal != 0 && offsetVal <= distinctFixingRows)
                                {
                                    while (resRows < resultschedule.Rows.Count)
                                    {

                                        // Stops at the first row whose settlement is later than
                                        // the limit, so rows after it are dropped even if their
                                        // dates are earlier.
                                        if (Convert.ToDateTime(resultschedule.Rows[resRows]["Settlement"].ToString()) > Convert.ToDateTime(distinctSettlementList[offsetVal - 1]))
                                        {
                                            break;
                                        }
                                        // The array grows by one element for each kept row.
                                        Array.Resize(ref result, resRows + 1);
                                        result[resRows] = new ScheduleText();
                                        result[resRows].StartDate = resultschedule.Rows[resRows]["Start_Date"].ToString();
                                        result[resRows].EndDate = resultschedule.Rows[resRows]["End_Date"].ToString();
                                        result[resRows].FixingDate = resultschedule.Rows[resRows]["Fixing"].ToString();
                                        result[resRows].SettlementDate = resultschedule.Rows[resRows]["Settlement"].ToString();
                                        result[resRows].StubPeriod = resultschedule.Rows[resRows]["StubPeriod"].ToString();
                                        result[resRows].Days = Convert.ToDouble(resultschedule.Rows[resRows]["Days"]);
                                        result[resRows].DCF = Convert.ToDouble(resultschedule.Rows[resRows]["DCF"]);
                                        resRows = resRows + 1;
                                    }
                                }
                                // No rows kept: the shared settlement strings are cleared and null
                                // is returned.
                                if (resRows == 0)
                                {
                                    changedDateDueToEOM = false;
                                    settlementFrequency = "";
                                    fixingFrequency = "";
                                    datSettlement = "";
                                    datendSettlement = "";
                                    datenduSettlement = "";
                                    GenerateScheduleFromCSVTimeElapsed.Stop();
                                    if (cfgDebugOn.Trim().Equals("Y"))
                                    {

                                        oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                                        oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + GenerateScheduleFromCSVTimeElapsed.ElapsedMilliseconds);
                                    }

                                    return null;
                                }

                            }
                            else
                            {
                                result = new ScheduleText[0];
                                int resRows = 0;
                                int resultRowCount = 0;

                                // Drops rows whose settlement date is on or before the
                                // checkSpotting-th distinct date and keeps the rest. For example,
                                // checkSpotting 1 and offsetVal 3 with settlements Jan, Feb, Mar
                                // keep the Feb and Mar rows. When checkSpotting is greater than
                                // offsetVal, nothing is kept.
                                if (checkSpotting <= offsetVal)
                                {
                                    while (resRows < resultschedule.Rows.Count)
                                    {

                                        // Counts the leading rows to skip. The scan stops at the
                                        // first settlement date later than the limit.
                                        if (Convert.ToDateTime(resultschedule.Rows[resRows]["Settlement"].ToString()) > Convert.ToDateTime(distinctSettlementList[checkSpotting - 1]))
                                        {
                                            break;
                                        }
                                        resRows = resRows + 1;
                                    }
                                    // Copies every remaining row from the first one after the
                                    // limit to the end of the table.
                                    for (int i = resRows; i < resultschedule.Rows.Count; i++)
                                    {
                                        Array.Resize(ref result, resultRowCount + 1);
                                        result[resultRowCount] = new ScheduleText();
                                        result[resultRowCount].StartDate = resultschedule.Rows[i]["Start_Date"].ToString();
                                        result[resultRowCount].EndDate = resultschedule.Rows[i]["End_Date"].ToString();
                                        result[resultRowCount].FixingDate = resultschedule.Rows[i]["Fixing"].ToString();
                                        result[resultRowCount].SettlementDate = resultschedule.Rows[i]["Settlement"].ToString();
                                        result[resultRowCount].StubPeriod = resultschedule.Rows[i]["StubPeriod"].ToString();
                                        result[resultRowCount].Days = Convert.ToDouble(resultschedule.Rows[i]["Days"]);
                                        result[resultRowCount].DCF = Convert.ToDouble(resultschedule.Rows[i]["DCF"]);
                                        resultRowCount = resultRowCount + 1;
                                    }
                                }
                                // No rows kept: cleared and null, as in the other branch.
                                if (resultRowCount == 0)
                                {
                                    changedDateDueToEOM = false;
                                    settlementFrequency = "";
                                    fixingFrequency = "";
                                    datSettlement = "";
                                    datendSettlement = "";
                                    datenduSettlement = "";
                                    GenerateScheduleFromCSVTimeElapsed.Stop();
                                    if (cfgDebugOn.Trim().Equals("Y"))
                                    {

                                        oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                                        oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + GenerateScheduleFromCSVTimeElapsed.ElapsedMilliseconds);
                                    }
                                    return null;
                                }

                            }

                        }

                        if (Direction.ToUpper() != "NONE")
                        {
                            // IncrementPct from field 21 is the notional amount, and
                            // NotionalStepPct is the step percentage. The call may replace the
                            // array through ref.
                            GenerateFixingNotional(ref result, Direction, IncrementPct, NotionalStepPct);
                        }
                        CurrentStrike = Strike;
                        CurrentLowerStrike = LowerStrike;
                        CurrentUpperStrike = UpperStrike;
                        for (int i = 0; i < result.Length; i++)
                        {
                            // IDs run 1, 2, 3 and so on in result order, after any trimming above.
                            result[i].ID = i + 1;
                            // Strike fields are filled only when the CSV has more than 23 fields.
                            // Otherwise every row gets "0" strikes and empty text.
                            if (Scheds.Length > 23)
                            {
                                result[i].Strike = CurrentStrike.ToString();
                                result[i].LowerStrike = CurrentLowerStrike.ToString();
                                result[i].UpperStrike = CurrentUpperStrike.ToString();
                                result[i].Direction = StrikeDirection;
                                result[i].CallPut = CallPut;
                                result[i].OptionType = OptionType;
                                // Each increment is added to the base value, not to the previous
                                // row's value. With Strike 100 and StrikeIncr 5, the rows get 100,
                                // 105, 105, 105.
                                CurrentStrike = Strike + StrikeIncr;
                                CurrentLowerStrike = LowerStrike + LowerStrikeInv;
                                CurrentUpperStrike = UpperStrike + UpperStrikeInv;
                            }
                            else
                            {
                                result[i].Strike = "0";
                                result[i].LowerStrike = "0";
                                result[i].UpperStrike = "0";
                                result[i].Direction = "";
                                result[i].CallPut = "";
                                result[i].OptionType = "";
                            }
                        }
                        GenerateScheduleFromCSVTimeElapsed.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                            oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + GenerateScheduleFromCSVTimeElapsed.ElapsedMilliseconds);
                        }
                        if (saveInMemory)
                        {
                            // If another call has already stored the same CSV, its entry is
                            // replaced.
                            lock (scheduleDict) { scheduleDict[scheduleCSV] = result; }
                        }
                        // The settlement date static fields are shared by all callers; these
                        // values are cleared on every exit path after a schedule is built.
                        changedDateDueToEOM = false;
                        settlementFrequency = "";
                        fixingFrequency = "";
                        datSettlement = "";
                        datendSettlement = "";
                        datenduSettlement = "";
                        return result;
                    }
                    // A built table with no rows, for example after the equal-dates clear or a
                    // field 19 of "0", ends here with the shared strings cleared and null
                    // returned.
                    GenerateScheduleFromCSVTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + GenerateScheduleFromCSVTimeElapsed.ElapsedMilliseconds);
                    }
                    changedDateDueToEOM = false;
                    settlementFrequency = "";
                    fixingFrequency = "";
                    datSettlement = "";
                    datendSettlement = "";
                    datenduSettlement = "";
                    return null;
                }
                // Reached only when resultschedule is null. This path does not clear the shared
                // strings.
                GenerateScheduleFromCSVTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + GenerateScheduleFromCSVTimeElapsed.ElapsedMilliseconds);
                }
                return null;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Generate notionals.
        /// </summary>
        /// <param name="scheduleDT">Schedule in form of datatable.</param>
        /// <param name="notionalType">Notional type.</param>
        /// <param name="amount">Notional amount</param>
        /// <param name="stepChangePct">Percentage.</param>
        private void GenerateFixingNotional(ref ScheduleText[] scheduleDT, string notionalType, double amount, double stepChangePct)
        {
            try
            {
                Stopwatch GenerateFixingNotionalTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GenerateFixingNotional: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Holds the rounding remainder added to the last row so that the rounded parts sum
                // back to the rounded total.
                double diffAmt = 0;
                double noSum = 0;
                // Splits the amount evenly over all rows. For example, 100 over 3 rows gives
                // 33.333333 each. The sum 99.999999 leaves 0.000001, which the last row absorbs to
                // become 33.333334.
                if (notionalType.ToUpper() == "PACKAGE_FIXING")
                {
                    for (int i = 0; i < scheduleDT.Length; i++)
                    {
                        // Rounded to 6 decimals. The remainder is added to the last row below.
                        scheduleDT[i].Notional = Math.Round((amount / scheduleDT.Length), 6);
                        noSum = noSum + scheduleDT[i].Notional;
                    }
                    diffAmt = Math.Round((Math.Round(amount, 6) - noSum), 6);
                    scheduleDT[(scheduleDT.Length - 1)].Notional = scheduleDT[(scheduleDT.Length - 1)].Notional + diffAmt;
                }
                else if (notionalType.ToUpper() == "PACKAGE_SETTLEMENT" || notionalType.ToUpper() == "SETTLEMENT")
                {
                    //Using Distinct on large datatable is significantly slower compared to linq where each group is another group of IEnumerable
                    //So count of each group is the count of settement dates
                    var distinctSettlementList = scheduleDT.GroupBy(x => x.SettlementDate).OrderBy(x => x.Key).Select(x => Tuple.Create(x.Key, x.Count()));
                    // The updates are made on a DataTable copy of the schedule. At the end, the
                    // ref array is replaced by a new array built from that table, so the caller's
                    // result variable points to the new rows.
                    DataTable scheduleDT1 = scheduleDT.ToDataTable<ScheduleText>();
                    var ans1 = distinctSettlementList;
                    double noToBeDivided = 0;
                    // PACKAGE_SETTLEMENT splits the amount across distinct settlement dates first.
                    // SETTLEMENT gives each date the full amount. For example, amount 1200 and
                    // dates with 2, 2 and 1 rows give 200, 200, 200, 200, 400 for the first and
                    // 600, 600, 600, 600, 1200 for the second.
                    if (notionalType.ToUpper() == "PACKAGE_SETTLEMENT")
                        noToBeDivided = amount / ans1.ToList().Count;
                    else
                        noToBeDivided = amount;
                    foreach (var settlement in ans1)
                    {
                        // Matches rows on the SettlementDate text, the same text that was grouped
                        // above.
                        var rowsToCalculate = scheduleDT1.Select("SettlementDate = '" + settlement.Item1.ToString() + "'");
                        for (int i = 0; i < rowsToCalculate.Length; i++)
                        {
                            // Within one settlement date, that date's share is split evenly over
                            // its rows and rounded to 6 decimals.
                            rowsToCalculate[i]["Notional"] = Math.Round((noToBeDivided / Convert.ToDouble(settlement.Item2)), 6);
                            noSum = noSum + Convert.ToDouble(rowsToCalculate[i]["Notional"]);
                        }
                        // The remainder for each date goes to that date's last row. Both running
                        // values are reset before the next date.
                        diffAmt = Math.Round(Math.Round(noToBeDivided, 6) - noSum, 6);
                        rowsToCalculate[rowsToCalculate.Length - 1]["Notional"] = (Convert.ToDouble(rowsToCalculate[rowsToCalculate.Length - 1]["Notional"]) + diffAmt);
                        noSum = 0;
                        diffAmt = 0;
                    }
                    scheduleDT = scheduleDT1.ToList<ScheduleText>().ToArray();
                }
                else
                {
                    // For any other mode, the notional steps up by the percentage for each row.
                    // For example, amount 1000 and step 5 give 1000, 1050, 1100, 1150.
                    double pctcount = 1;
                    for (int i = 0; i < scheduleDT.Length; i++)
                    {
                        scheduleDT[i].Notional = Math.Round((amount * pctcount), 6);
                        pctcount = pctcount + (stepChangePct / 100);
                    }

                }
                GenerateFixingNotionalTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GenerateFixingNotional: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(ms) for GenerateFixingNotional: " + GenerateFixingNotionalTimeElapsed.ElapsedMilliseconds);
                }
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the complete schedule using the actual and accrual schedule.
        /// </summary>
        /// <param name="actualSchedule">Actual schedule.</param>
        /// <param name="accrualSchedule">Accrual schedule.</param>
        /// <returns>Complete schedule in DataTable format.</returns>
        private System.Data.DataTable GetCompleteShcedule(DataTable actualSchedule, DataTable accrualSchedule)
        {
            DataTable completeSchedule = null;
            DataRow[] dr = null;
            try
            {
                Stopwatch GetCompleteShceduleTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetCompleteShcedule: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Works on a copy, so the caller's actualSchedule is not changed.
                completeSchedule = actualSchedule.Copy();
                // Starts at row 1, so row 0 keeps its own start date.
                for (int i = 1; i < actualSchedule.Rows.Count; i++)
                {
                    // Finds the accrual row whose Fixing equals this row's formatted start date.
                    // If no row matches, or the match is the last accrual row, the index access
                    // throws and the exception is wrapped.
                    dr = accrualSchedule.Select("Fixing = '" + Core_Date.PelroRioDate(actualSchedule.Rows[i]["Start_Date"].ToString()) + "'");
                    // The start date becomes the Fixing of the accrual row that follows the
                    // matched one.
                    completeSchedule.Rows[i]["Start_Date"] = accrualSchedule.Rows[accrualSchedule.Rows.IndexOf(dr[0]) + 1]["Fixing"];
                    completeSchedule.AcceptChanges();
                }
                GetCompleteShceduleTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetCompleteShcedule: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(ms) for GetCompleteShcedule: " + GetCompleteShceduleTimeElapsed.ElapsedMilliseconds);
                }
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            return completeSchedule;
        }
        /// <summary>
        /// Gets the offset of fixing days in a csv format.
        /// </summary>
        /// <param name="scheduleCSV">Schedule csv.</param>
        /// <returns>Offset of fixing days in csv format.</returns>
        public string GetFixingDaysOffsetCSV(string scheduleCSV)
        {
            try
            {
                // Builds the schedule, possibly from the cache, before timing starts, so schedule
                // generation is not included in this method's logged time.
                ScheduleText[] schedule = GenerateScheduleFromCSV(scheduleCSV);
                Stopwatch GetFixingDaysOffsetCSVTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetFixingDaysOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                if ((schedule != null))
                {
                    if (schedule.Length != 0)
                    {
                        // A fresh split of the raw CSV. Field 0 here still carries any "|" suffix
                        // that GenerateScheduleFromCSV removed from its own copy.
                        string[] temp = scheduleCSV.Split(';');

                        if ((temp.Length != 0))
                        {
                            if (temp.Length > 10)
                            {
                                if (!string.IsNullOrEmpty(temp[10]))
                                {
                                    if (!string.IsNullOrEmpty(temp[0]))
                                    {
                                        GetFixingDaysOffsetCSVTimeElapsed.Stop();
                                        if (cfgDebugOn.Trim().Equals("Y"))
                                        {
                                            oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                                            oLogger.LogInformationMessage("Time Taken(ms) for GetFixingDaysOffsetCSV: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                                        }
                                        // Offsets are counted from field 0 as the start date,
                                        // against the fixing holiday currency in field 10.
                                        return getOffsetCSV(schedule, temp[10].ToUpper(), Convert.ToDateTime(temp[0]));
                                    }
                                }

                            }
                        }

                    }
                }
                GetFixingDaysOffsetCSVTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(ms) for GetFixingDaysOffsetCSV: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                }
                // "0" is returned whenever no schedule was built, it is empty, or field 0 or field
                // 10 is missing.
                return "0";

            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the offset of fixing days in a csv format using scheduleCode.
        /// </summary>
        /// <param name="NotemasterID">Notemasterid</param>
        /// <param name="scheduleCode">Schedule csv.</param>
        /// <returns>Offset of fixing days in csv format.</returns>
        public string GetFixingDaysOffsetCSV_DB(string NotemasterID, string scheduleCode, string strTradeDate, string holidayCSV)
        {
            try
            {

                Stopwatch GetFixingDaysOffsetCSVTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetFixingDaysOffsetCSV_DB: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                ScheduleText[] schedule = null;
                DataTable temp = null;
                DateTime tradeDate;

                // A trade date that cannot be parsed returns "0" before any database call.
                if (DateTime.TryParse(strTradeDate, out tradeDate))
                {
                    temp = oDBProvider.getScheduleFromDB(NotemasterID, scheduleCode);
                }
                else
                {
                    GetFixingDaysOffsetCSVTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_DB: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_DB: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                    }
                    return "0";
                }

                if (temp != null)
                {
                    if (temp.Rows.Count > 0)
                    {
                        // Maps the stored columns onto ScheduleText by name. getOffsetCSV needs
                        // FixingDate, and the dates must be in ascending order.
                        schedule = temp.ToList<ScheduleText>().ToArray();
                    }
                }

                if ((schedule != null))
                {
                    if (schedule.Length != 0)
                    {
                        GetFixingDaysOffsetCSVTimeElapsed.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_DB: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                            oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_DB: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                        }
                        // Offsets are counted from the trade date against the supplied holiday
                        // list, not a currency taken from a CSV.
                        return getOffsetCSV(schedule, holidayCSV, tradeDate);
                    }
                }

                GetFixingDaysOffsetCSVTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_DB: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_DB: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                }
                return "0";
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the offset of fixing days in a csv format using scheduleCode and xml string from db Notification Detail
        /// </summary>
        /// <param name="XML">XML string from Notification Detail.</param>
        /// <param name="scheduleCode">Schedule csv.</param>
        /// <returns>Offset of fixing days in csv format.</returns>
        public string GetFixingDaysOffsetCSV_XML(string XML, string scheduleCode, string strTradeDate, string holidayCSV)
        {
            try
            {

                Stopwatch GetFixingDaysOffsetCSVTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                ScheduleText[] schedule = null;
                DateTime tradeDate;

                if (string.IsNullOrEmpty(XML))
                {
                    GetFixingDaysOffsetCSVTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                    }
                    return "0";
                }
                if (string.IsNullOrEmpty(scheduleCode))
                {
                    GetFixingDaysOffsetCSVTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                    }
                    return "0";
                }

                // A null list becomes empty text before it reaches the holiday lookups.
                if (string.IsNullOrEmpty(holidayCSV)) { holidayCSV = ""; }

                System.IO.StringReader stringReader = new System.IO.StringReader(XML);
                DataSet xmldataset = new DataSet();
                // DTD processing is prohibited and no resolver is set, so the parser does not load
                // DTDs or external resources.
                xmldataset.ReadXml(XmlReader.Create(stringReader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));
                // Only the first table of the parsed XML is used.
                DataTable temp = xmldataset.Tables[0];
                if (DateTime.TryParse(strTradeDate, out tradeDate))
                {
                    // Renames the stored column names to the ScheduleText property names so that
                    // ToList can map them. A missing column throws, and the catch below turns that
                    // into "0".
                    temp.Columns["PS_Fixing_Date"].ColumnName = "FixingDate";
                    temp.Columns["PS_Settlement_Date"].ColumnName = "SettlementDate";
                    temp.Columns["PS_TSM_Code"].ColumnName = "Code";
                    temp.Columns["PS_Accrual_EndDate"].ColumnName = "EndDate";
                    temp.Columns["PS_Accrual_StartDate"].ColumnName = "StartDate";
                    temp.AcceptChanges();
                    temp.DefaultView.Sort = "FixingDate ASC";
                }
                else
                {
                    GetFixingDaysOffsetCSVTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                    }
                    return "0";
                }

                if (temp != null)
                {
                    if (temp.Rows.Count > 0)
                    {
                        // Single quotes in the code are doubled so that the code stays a literal
                        // inside the DataTable filter expression.
                        if (temp.Select("Code = '" + scheduleCode.Replace("'", "''") + "'").Length > 0)
                        {
                            // Keeps only the rows for this schedule code and converts them to
                            // ScheduleText.
                            schedule = temp.Select("Code = '" + scheduleCode.Replace("'", "''") + "'").CopyToDataTable().ToList<ScheduleText>().ToArray();
                        }

                    }
                }
                if ((schedule != null))
                {
                    if (schedule.Length != 0)
                    {
                        string toreturn = getOffsetCSV(schedule, holidayCSV, tradeDate);
                        GetFixingDaysOffsetCSVTimeElapsed.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                            oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                        }
                        return toreturn;
                    }
                }

                GetFixingDaysOffsetCSVTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                }
                return "0";
            }
            catch (Exception)
            {
                // Unlike the other methods, any failure here, including malformed XML, returns "0"
                // instead of throwing.
                return "0";
            }
        }

        /// <summary>
        /// Gets the no of accruals on the basis of the schedule.
        /// </summary>
        /// <param name="scheduleCSV">Schedule csv</param>
        /// <returns>No of accruals.</returns>
        public string GetNoOfAccruals(string scheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM)
        {
            DataTable schedule = new DataTable();
            try
            {
                Stopwatch GetNoOfAccrualsTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetNoOfAccruals: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                int result;
                DataTable dtTemp = new DataTable();
                dtTemp.Columns.Add();
                dtTemp.Rows.Add();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Schedtext may write new values back to the caller's variables through the ref
                // parameters.
                schedule = StaticScheduleGenFunctions.Schedtext(scheduleCSV, ref settlementFrequency, ref fixingFrequency, ref datSettlement, ref datendSettlement, ref datenduSettlement, ref changedDateDueToEOM);
                // Every row of the generated schedule counts as one accrual.
                result = schedule.Rows.Count;
                GetNoOfAccrualsTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("End of function GetNoOfAccruals: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfAccruals: " + GetNoOfAccrualsTimeElapsed.ElapsedMilliseconds);
                }
                return result.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the no of settlements and fixings on the basis of the schedule.
        /// </summary>
        /// <param name="scheduleCSVSettlementAndFixing">Schedule csv</param>
        /// <returns>Always null.</returns>
        public string GetNoOfSettlementsAndFixings(string scheduleCSVSettlementAndFixing, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM)
        {
            // The input is not parsed. Both paths return null, and the ref parameters are neither
            // read nor written.
            string result = null;

            Stopwatch getNoOfAccrualsTimeElapsed = Stopwatch.StartNew();
            if (cfgDebugOn.Trim().Equals("Y"))
            { oLogger.LogInformationMessage("Start of function GetNoOfSettlementsAndFixings: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
            // The whitespace test also catches null and empty input.
            if (string.IsNullOrEmpty(scheduleCSVSettlementAndFixing) || string.IsNullOrWhiteSpace(scheduleCSVSettlementAndFixing))
            {
                getNoOfAccrualsTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetNoOfSettlementsAndFixings: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfSettlementsAndFixings: " + getNoOfAccrualsTimeElapsed.ElapsedMilliseconds);
                }
                return null;
            }
            getNoOfAccrualsTimeElapsed.Stop();
            if (cfgDebugOn.Trim().Equals("Y"))
            {
                oLogger.LogInformationMessage("End of function GetNoOfSettlementsAndFixings: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfSettlementsAndFixings: " + getNoOfAccrualsTimeElapsed.ElapsedMilliseconds);
            }
            return null;
        }

        /// <summary>
        /// Gets the no of fixings.
        /// </summary>
        /// <param name="scheduleCSV">Schedule csv</param>
        /// <returns>No of fixings.</returns>
        public string GetNoOfFixing(string scheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM)
        {
            int result = 0;
            DataView dView = null;
            DataTable scheduleTable = new DataTable();

            try
            {
                Stopwatch getNoOfFixingsTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetNoOfFixing: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }

                // Null or empty input returns "0" without calling Schedtext.
                if (!string.IsNullOrEmpty(scheduleCSV))
                {
                    scheduleTable.Columns.Add();
                    scheduleTable.Rows.Add();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    { oLogger.LogInformationMessage("Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                    // Schedtext may update the caller's variables through the ref parameters.
                    dView = new DataView(StaticScheduleGenFunctions.Schedtext(scheduleCSV, ref settlementFrequency, ref fixingFrequency, ref datSettlement, ref datendSettlement, ref datenduSettlement, ref changedDateDueToEOM));
                    if ((dView.Count != 0))
                    {
                        if ((dView.ToTable().Rows.Count > 0))
                        {
                            // Counts distinct Fixing values. For example, rows fixing on 1 Jan, 1
                            // Jan and 2 Jan give 2.
                            result = dView.ToTable(true, "Fixing").Rows.Count;
                        }
                    }
                }
                getNoOfFixingsTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("End of function GetNoOfFixing: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfFixing: " + getNoOfFixingsTimeElapsed.ElapsedMilliseconds);
                }
                return result.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the no of settlements.
        /// </summary>
        /// <param name="scheduleCSV">Schedule csv</param>
        /// <returns>No of settlements.</returns>
        public string GetNoOfSettlements(string scheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM)
        {
            int result = 0;
            DataView dView = null;
            DataTable scheduleTable = new DataTable();
            try
            {
                Stopwatch getNoOfSettlementsTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetNoOfSettlements: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                if (!string.IsNullOrEmpty(scheduleCSV))
                {
                    scheduleTable.Columns.Add();
                    scheduleTable.Rows.Add();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    { oLogger.LogInformationMessage("Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                    dView = new DataView(StaticScheduleGenFunctions.Schedtext(scheduleCSV, ref settlementFrequency, ref fixingFrequency, ref datSettlement, ref datendSettlement, ref datenduSettlement, ref changedDateDueToEOM));
                    if ((dView.Count != 0))
                    {
                        if ((dView.ToTable().Rows.Count > 0))
                        {
                            // Counts distinct Settlement values. Monthly settlement over daily
                            // fixings therefore gives one per month.
                            result = dView.ToTable(true, "Settlement").Rows.Count;
                        }
                    }
                }
                getNoOfSettlementsTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("End of function GetNoOfSettlements: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfSettlements: " + getNoOfSettlementsTimeElapsed.ElapsedMilliseconds);
                }
                return result.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Gets the day count fraction for a given fixing period.
        /// </summary>
        /// <param name="scheduleCSV">Schedule csv</param>
        /// <param name="fixingPeriod">Number of the fixing period.</param>
        /// <returns>The day count fraction for the period specified.</returns>
        public string GetDayCountFraction(string scheduleCSV, string fixingPeriod)
        {
            DataTable schedule = new DataTable("Schedule");
            double result = 0;
            try
            {
                Stopwatch GetDayCountFractionTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetDayCountFraction: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Missing input returns "0".
                if (!string.IsNullOrEmpty(scheduleCSV) && !string.IsNullOrEmpty(fixingPeriod))
                {
                    if (cfgDebugOn.Trim().Equals("Y"))
                    { oLogger.LogInformationMessage("Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                    // fixingPeriod is a zero-based row index: "0" returns the first row's DCF, and
                    // an index beyond the last row throws and is wrapped. The static settlement
                    // strings are passed by ref, so Schedtext can change the state that every
                    // instance shares.
                    result = Convert.ToDouble(StaticScheduleGenFunctions.Schedtext(scheduleCSV, ref settlementFrequency, ref fixingFrequency, ref datSettlement, ref datendSettlement, ref datenduSettlement, ref changedDateDueToEOM).Rows[Convert.ToInt32(fixingPeriod)]["DCF"]);
                }
                GetDayCountFractionTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("End of function GetDayCountFraction: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetDayCountFraction: " + GetDayCountFractionTimeElapsed.ElapsedMilliseconds);
                }
                return result.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the number of business days between two dates.
        /// </summary>
        /// <param name="startDate">Start date.</param>
        /// <param name="endDate">End date.</param>
        /// <param name="holidayCurrencyCsv">Currency csv for checking holidays.</param>
        /// <returns></returns>
        public string GetNumberOfBusinessDays(string startDate, string endDate, string holidayCurrencyCsv)
        {

            DateTimeFormatInfo fmt_info = new DateTimeFormatInfo();
            int bizDayBetweenDates = 0;
            string tenor_unit = string.Empty;
            // These conversions run before the try block, so bad date text raises its own
            // exception instead of a PelroRioServiceException.
            DateTime sdate = Convert.ToDateTime(startDate);
            DateTime edate = Convert.ToDateTime(endDate);
            DataTable datatableHoliday = null;
            DataTable fixeddatatableHoliday = null;
            DateTime datcurrentDate = DateTime.Now;
            bool holidayDateCheck = false;
            bool weekendDateCheck = false;
            int i_loopCounter = 0;

            try
            {
                Stopwatch getNoOfBusinessDaysBetweenTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetNumberOfBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }


                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Loads holidays for the currency list between the two dates, plus one row of
                // weekday weekend flags.
                datatableHoliday = oDBProvider.GetAllHolidaysBetweenGivenDates(Convert.ToDateTime(startDate), Convert.ToDateTime(endDate), holidayCurrencyCsv, false);
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                fixeddatatableHoliday = oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("End Call to DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Walks forward from the start date and counts working days up to the end date.
                // For example, Friday to Monday with Saturday and Sunday flagged counts only
                // Monday, giving 1. When the end date is not after the start date, the result is
                // 0.
                while (sdate < edate)
                {
                    // A day already reached by a skip in the previous pass is checked again
                    // without advancing, so runs of holidays and weekends are each tested.
                    if ((holidayDateCheck == false) && (weekendDateCheck == false))
                    {
                        sdate = sdate.AddDays(1);
                    }
                    else
                    {
                        holidayDateCheck = false;
                        weekendDateCheck = false;
                    }
                    sdate.ToString();
                    //case that starting day or ending day is holiday
                    bool isHoliday = datatableHoliday.Rows.Count > 0 && datatableHoliday.Select("HolidayDate ='" + sdate.ToShortDateString() + "'").Length > 0;
                    // A holiday moves the date on by one day and stops the day it lands on from
                    // being counted in this pass.
                    if (isHoliday)
                    {
                        sdate = sdate.AddDays(1);
                        sdate.ToString();
                        holidayDateCheck = true;
                        i_loopCounter = i_loopCounter + 1;
                    }

                    // Counting happens only inside this block, so with no weekday flag row the
                    // result is 0.
                    if (fixeddatatableHoliday.Rows.Count > 0)
                    {
                        // A stored 1 under the invariant upper-case day abbreviation, such as
                        // "SAT", marks a weekend day.
                        if (Convert.ToInt32((fixeddatatableHoliday.Rows[0][fmt_info.GetAbbreviatedDayName(sdate.DayOfWeek).ToUpper()])) == 1)
                        {
                            sdate = sdate.AddDays(1);
                            sdate.ToString();
                            weekendDateCheck = true;
                        }
                        else
                        {
                            if ((holidayDateCheck == false))
                            {
                                bizDayBetweenDates++;
                            }
                        }
                    }
                }
                getNoOfBusinessDaysBetweenTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetNumberOfBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNumberOfBusinessDays: " + getNoOfBusinessDaysBetweenTimeElapsed.ElapsedMilliseconds);
                }
                return bizDayBetweenDates.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the number of business days between two dates.
        /// </summary>
        /// <param name="startDate">Start date.</param>
        /// <param name="endDate">End date.</param>
        /// <param name="holidayCurrencyCsv">Currency csv for checking holidays.</param>
        /// <returns></returns>
        public string GetNumberOfBusinessDaysV2(string startDate, string endDate, string holidayCurrencyCsv)
        {
            DateTimeFormatInfo fmt_info = new DateTimeFormatInfo();
            int numBused = 0;
            string tenor_unit = string.Empty;
            DateTime sdate = Convert.ToDateTime(startDate);
            DateTime edate = Convert.ToDateTime(endDate);
            DataTable datatableHoliday = null;
            DataTable fixeddatatableHoliday = null;
            DateTime datcurrentDate = DateTime.Now;
            bool holidayDateCheck = false;
            bool weekendDateCheck = false;

            try
            {
                Stopwatch GetFixingDaysOffsetCSVTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                // Same holiday and weekend tables as GetNumberOfBusinessDays.
                datatableHoliday = oDBProvider.GetAllHolidaysBetweenGivenDates(Convert.ToDateTime(startDate), Convert.ToDateTime(endDate), holidayCurrencyCsv, false);
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End call to DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                fixeddatatableHoliday = oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("End call to DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Counts working days in (startDate, endDate] by calendar date; endDate before
                // startDate gives 0.
                while (sdate.Date < edate.Date)
                {
                    // Advancing first leaves the start date out and includes the end date. For
                    // example, Friday to Monday with a Saturday and Sunday weekend gives 1.
                    sdate = sdate.AddDays(1);
                    holidayDateCheck = false;
                    weekendDateCheck = false;


                    // A null table, or one with no rows, marks no day as a holiday, so every
                    // weekday without a weekend flag counts.
                    if (datatableHoliday != null)
                    {
                        if ((datatableHoliday.Rows.Count > 0))
                        {
                            if (datatableHoliday.Select("HolidayDate ='" + sdate.ToShortDateString() + "'").Length > 0)
                            {
                                holidayDateCheck = true;
                            }
                        }
                    }

                    if (fixeddatatableHoliday != null)
                    {
                        if (fixeddatatableHoliday.Rows.Count > 0)
                        {
                            // Reads the weekend flag for this day from the single flags row by its
                            // invariant upper-case abbreviation.
                            if (Convert.ToInt32((fixeddatatableHoliday.Rows[0][fmt_info.GetAbbreviatedDayName(sdate.DayOfWeek).ToUpper()])) == 1)
                            {
                                weekendDateCheck = true;
                            }
                        }
                    }

                    // Each day moves forward exactly once per pass, so each calendar date is
                    // counted at most once.
                    if ((holidayDateCheck == false) && (weekendDateCheck == false))
                    {
                        numBused++;
                    }
                }
                GetFixingDaysOffsetCSVTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetNumberOfBusinessDaysV2: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNumberOfBusinessDaysV2: " + GetFixingDaysOffsetCSVTimeElapsed.ElapsedMilliseconds);
                }
                return numBused.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Gets the offset of fixing days.
        /// </summary>
        /// <param name="schedule">Schedule array.</param>
        /// <param name="holidayCurrencyCsv">The market used to check which days are holidays.</param>
        /// <param name="startDate">The starting date.</param>
        /// <returns>The offset CSV.</returns>
        public string getOffsetCSV(ScheduleText[] schedule, string holidayCurrencyCsv, DateTime startDate)
        {
            try
            {
                Stopwatch getOffsetCSVTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function getOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                var offsetCSVCollection = new List<int>();
                var fmtInfo = new DateTimeFormatInfo();
                var sdate = startDate;
                // The walk ends at the last fixing date. An empty schedule throws here, which is
                // why every caller shown checks the length first.
                var edate = Convert.ToDateTime(schedule[schedule.Length - 1].FixingDate);

                int offsetCounter = 0;
                int scheduleCounter = 0;
                // The fixing dates must be in ascending order and match the walked dates exactly,
                // including the time of day, because they are found in turn.
                var fixingDate = Convert.ToDateTime(schedule[scheduleCounter].FixingDate);
                DataTable datatableHoliday = null;
                DataTable fixeddatatableHoliday = null;

                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                datatableHoliday = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencyCsv);
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                fixeddatatableHoliday = oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("End Call to DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                bool holidayDateCheck = false;
                bool weekendDateCheck = false;
                // Walks each calendar day from startDate up to the last fixing. The time of day of
                // startDate carries through to every walked date.
                for (var rDate = sdate; rDate <= edate; rDate = rDate.AddDays(1))
                {
                    holidayDateCheck = false;
                    weekendDateCheck = false;
                    // The offset is recorded before this day is counted, so it equals the number
                    // of business days from startDate up to, but not including, the fixing. For
                    // example, start Monday with fixings Monday and Wednesday and no holidays
                    // gives "0,2".
                    if (rDate == fixingDate)
                    {
                        scheduleCounter = scheduleCounter + 1;
                        offsetCSVCollection.Add(offsetCounter);
                        // Stops once the last fixing has been recorded.
                        if ((scheduleCounter >= schedule.Length))
                        {
                            break;
                        }
                        fixingDate = Convert.ToDateTime(schedule[scheduleCounter].FixingDate);
                    }

                    if ((datatableHoliday != null))
                    {
                        if ((datatableHoliday.Rows.Count > 0))
                        {
                            // Matches the day in current-culture short-date form against
                            // HolidayDate.
                            if (datatableHoliday.Select("HolidayDate ='" + rDate.ToShortDateString() + "'").Length > 0)
                            {
                                holidayDateCheck = true;
                            }
                        }
                    }

                    if ((fixeddatatableHoliday != null))
                    {
                        if ((fixeddatatableHoliday.Rows.Count > 0))
                        {
                            // A stored 1 under the invariant upper-case day abbreviation marks a
                            // weekend day.
                            if (Convert.ToInt32((fixeddatatableHoliday.Rows[0][fmtInfo.GetAbbreviatedDayName(rDate.DayOfWeek).ToUpper()])) == 1)
                            {
                                weekendDateCheck = true;
                            }
                        }
                    }

                    if ((holidayDateCheck == false) && (weekendDateCheck == false))
                    {
                        offsetCounter = offsetCounter + 1;
                    }
                }
                getOffsetCSVTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function getOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for getOffsetCSV: " + getOffsetCSVTimeElapsed.ElapsedMilliseconds);
                }
                // One offset for each fixing that was reached, in schedule order, joined with
                // commas.
                return string.Join(",", offsetCSVCollection.ToArray());
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// dateType 2 uses the holiday currency in CSV field 10, and any other value uses field 9.
        /// The date is then checked through checkIfHoliday.
        /// </summary>
        private bool isHoliday(DateTime dat, int dateType, string scheduleCSV)
        {
            try
            {
                Stopwatch isHolidayTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function isHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                string[] scheduleSplit = scheduleCSV.Split(';');
                string currency;
                if ((dateType == 2))
                {
                    currency = scheduleSplit[10];
                }
                else
                {
                    currency = scheduleSplit[9];
                }
                if (checkIfHoliday(dat, currency))
                {
                    isHolidayTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function isHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for isHoliday: " + isHolidayTimeElapsed.ElapsedMilliseconds);
                    }
                    return true;
                }
                else
                {
                    isHolidayTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function isHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for isHoliday: " + isHolidayTimeElapsed.ElapsedMilliseconds);
                    }
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Checks if the given date is holiday.
        /// </summary>
        /// <param name="dat">Date to be checked.</param>
        /// <param name="curr">Currency to be checked against.</param>
        /// <returns>True if the date is holiday else false.</returns>
        private bool checkIfHoliday(DateTime dat, string curr)
        {
            DataTable dt_currencyHoliday = new System.Data.DataTable("DataTable1");
            try
            {
                Stopwatch checkIfHolidayElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                bool isWeekend;
                // Turns "EUR,USD" into "EUR','USD", so the list reads as quoted items in the
                // provider's lookups.
                curr = curr.Replace(",", "','");
                // The lookup is by English weekday name, from DayOfWeek.ToString(), such as
                // "Saturday". Any returned row marks the day as a weekend for these currencies.
                if (oDBProvider.DB_Get_CcyWeekendDetails(curr, ref dt_currencyHoliday, dat.DayOfWeek.ToString()))
                {
                    if ((dt_currencyHoliday.Rows.Count > 0))
                    {
                        isWeekend = true;
                    }
                    else
                    {
                        isWeekend = false;
                    }
                }
                else
                {
                    isWeekend = false;
                }
                // The same table is reused for the holiday lookup, so the weekend rows are cleared
                // first.
                dt_currencyHoliday.Clear();
                if ((!isWeekend))
                {
                    // Holiday rows are looked up by the date's default string form. Any row means
                    // the day is a holiday.
                    if (oDBProvider.DB_Get_HolidayCcyDetails(dat.ToString(), ref dt_currencyHoliday, curr))
                    {
                        if ((dt_currencyHoliday.Rows.Count > 0))
                        {
                            checkIfHolidayElapsed.Stop();
                            if (cfgDebugOn.Trim().Equals("Y"))
                            {
                                oLogger.LogInformationMessage("End of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                                oLogger.LogInformationMessage("Time Taken(sm) for checkIfHoliday: " + checkIfHolidayElapsed.ElapsedMilliseconds);
                            }
                            return true;
                        }
                        else
                        {
                            checkIfHolidayElapsed.Stop();
                            if (cfgDebugOn.Trim().Equals("Y"))
                            {
                                oLogger.LogInformationMessage("End of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                                oLogger.LogInformationMessage("Time Taken(sm) for checkIfHoliday: " + checkIfHolidayElapsed.ElapsedMilliseconds);
                            }
                            return false;
                        }
                    }
                    else
                    {
                        checkIfHolidayElapsed.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                            oLogger.LogInformationMessage("Time Taken(sm) for checkIfHoliday: " + checkIfHolidayElapsed.ElapsedMilliseconds);
                        }
                        return false;
                    }
                }
                checkIfHolidayElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for checkIfHoliday: " + checkIfHolidayElapsed.ElapsedMilliseconds);
                }
                // Reached only when the day was found to be a weekend, which counts as a
                // non-working day.
                return true;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Checks if the passed date is holiday or weekend.
        /// </summary>
        /// <param name="datatableCurrencyWeekend">Datatable containing weekends.</param>
        /// <param name="datatableCurrencyHoliday">Datatable containing holidays.</param>
        /// <param name="dat">Date to be checked.</param>
        /// <returns>true if the date is a holiday or weekend else false.</returns>
        private bool checkIfHolidayandWeekend(DataTable datatableCurrencyWeekend, DataTable datatableCurrencyHoliday, DateTime dat)
        {
            DateTimeFormatInfo fmt_info = new DateTimeFormatInfo();
            try
            {
                Stopwatch checkIfHolidayandWeekendElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function checkIfHolidayandWeekend: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Row 0 of the weekend table must exist, and a value above 0 under the invariant
                // upper-case day abbreviation means a weekend. If it is not a weekend, the day is
                // matched against HolidayDate in current-culture short-date form.
                if (Convert.ToInt32((datatableCurrencyWeekend).Rows[0][fmt_info.GetAbbreviatedDayName(dat.DayOfWeek).ToString().ToUpper()]) > 0)
                {
                    checkIfHolidayandWeekendElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function checkIfHolidayandWeekend: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for checkIfHolidayandWeekend: " + checkIfHolidayandWeekendElapsed.ElapsedMilliseconds);
                    }
                    return true;
                }
                else if (datatableCurrencyHoliday.Rows.Count > 0 && datatableCurrencyHoliday.Select("HolidayDate ='" + dat.ToShortDateString() + "'").Length > 0)
                {
                    checkIfHolidayandWeekendElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function checkIfHolidayandWeekend: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for checkIfHolidayandWeekend: " + checkIfHolidayandWeekendElapsed.ElapsedMilliseconds);
                    }
                    return true;
                }
                checkIfHolidayandWeekendElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function checkIfHolidayandWeekend: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for checkIfHolidayandWeekend: " + checkIfHolidayandWeekendElapsed.ElapsedMilliseconds);
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the spot date.
        /// </summary>
        /// <param name="strDate">Date from which the spot date needs to be calculated.</param>
        /// <param name="settAddj">Combination of market code,holiday currency and days.</param>
        /// <returns>The spot date</returns>
        public string GetSpotDateForGivenPair(string strDate, string settAddj)
        {
            DateTime strReturnDate = new DateTime();
            DataTable resschedule = new DataTable();
            DataTable holDates = new DataTable();
            DataTable holDateswknd = new DataTable();
            DataTable holCurrency = new DataTable();
            DataTable holMarketHol = new DataTable();
            DataTable holmarketwknd = new DataTable();
            DataTable totalDates = new DataTable();
            DateTime mydat = new DateTime();
            try
            {
                Stopwatch GetSpotDateForGivenPairTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetSpotDateForGivenPair: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // The date is converted inside the try, so bad text is wrapped.
                mydat = Convert.ToDateTime(strDate);
                totalDates.Columns.Add();
                totalDates.Rows.Add();
                // An empty adjustment string returns the input date unchanged, as
                // DateTime.ToString in the current culture, not through PelroRioDate.
                if ((string.IsNullOrEmpty(settAddj)))
                {

                    totalDates.Rows[0][0] = mydat;
                    strReturnDate = Convert.ToDateTime(totalDates.Rows[0][0]);
                    GetSpotDateForGivenPairTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetSpotDateForGivenPair: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetSpotDateForGivenPair: " + GetSpotDateForGivenPairTimeElapsed.ElapsedMilliseconds);
                    }
                    return strReturnDate.ToString();
                }
                String[] holArray = null;
                // Expected as "days;currency": field 0 is the number of days to move and field 1
                // the holiday currency. Fewer than two fields throws.
                holArray = settAddj.Split(';');

                int numDays = Convert.ToInt32(holArray[0]);
                int defdays = 0;
                defdays = Convert.ToInt32(holArray[0]);

                // Loads calendars for the window from the date to 15 days later. The same currency
                // is passed as both the first and third argument.
                StaticScheduleGenFunctions.GetHolidays(holArray[1],
                    "",
                    holArray[1],
                    mydat,
                    mydat.AddDays(15),
                    ref holDates,
                    ref holDateswknd,
                    ref holCurrency,
                    ref holMarketHol,
                    ref holmarketwknd,
                    ref resschedule);


                // GetDays moves the date by the day count with direction 1, using the currency and
                // market holiday tables just filled.
                totalDates.Rows[0][0] = StaticScheduleGenFunctions.GetDays(mydat, ref holCurrency, ref holMarketHol, ref holDates, ref holMarketHol, defdays, 1);

                strReturnDate = Convert.ToDateTime(totalDates.Rows[0][0]);
                GetSpotDateForGivenPairTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetSpotDateForGivenPair: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetSpotDateForGivenPair: " + GetSpotDateForGivenPairTimeElapsed.ElapsedMilliseconds);
                }
                return strReturnDate.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the effective date.
        /// </summary>
        /// <param name="strTradeDate">Trade date.</param>
        /// <param name="floatingIndex1">First floating index.</param>
        /// <param name="floatingIndex2">Second floating index.</param>
        /// <returns>The effective date</returns>
        public string GetEffectiveDateForFloatFloatSwap(string strTradeDate, string floatingIndex1, string floatingIndex2)
        {
            DateTime returnDate;
            DataTable resschedule = new DataTable();
            DataTable holDates = new DataTable();
            DataTable holDateswknd = new DataTable();
            DataTable holCurrency = new DataTable();
            DataTable holMarketHol = new DataTable();
            DataTable holmarketwknd = new DataTable();
            DataTable totalDates = new DataTable();
            DataTable floatIndex1 = new DataTable();
            DataTable floatIndex2 = new DataTable();
            DateTime mydat = new DateTime();
            try
            {
                Stopwatch GetEffectiveDateTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetEffectiveDateForFloatFloatSwap: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                mydat = Convert.ToDateTime(strTradeDate);
                // Both index lookups run before the empty-index check, so they also run when an
                // index is empty.
                oDBProvider.FetchResetLagAndHolidayCurrency(floatingIndex1, ref floatIndex1);
                oDBProvider.FetchResetLagAndHolidayCurrency(floatingIndex2, ref floatIndex2);
                totalDates.Columns.Add();
                totalDates.Rows.Add();
                // If either index name is empty, the trade date comes back unchanged.
                if ((string.IsNullOrEmpty(floatingIndex1)) | (string.IsNullOrEmpty(floatingIndex2)))
                {

                    totalDates.Rows[0][0] = mydat;
                    returnDate = Convert.ToDateTime(totalDates.Rows[0][0]);
                    GetEffectiveDateTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetEffectiveDateForFloatFloatSwap: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetEffectiveDateForFloatFloatSwap: " + GetEffectiveDateTimeElapsed.ElapsedMilliseconds);
                    }
                    return returnDate.ToString();
                }
                string[] holArray = null;
                DateTime floatIndex1StartDate = new DateTime();
                DateTime floatIndex2StartDate = new DateTime();
                // The first cell of each index result is read as "lag;currency", in the same
                // format as settAddj in GetSpotDateForGivenPair.
                holArray = floatIndex1.Rows[0][0].ToString().Split(';');
                int defdays = 0;
                defdays = Convert.ToInt32(holArray[0]);
                StaticScheduleGenFunctions.GetHolidays(holArray[1],
                    "",
                    holArray[1],
                    mydat,
                    mydat.AddDays(15),
                    ref holDates,
                    ref holDateswknd,
                    ref holCurrency,
                    ref holMarketHol,
                    ref holmarketwknd,
                    ref resschedule);


                // First index: the trade date moved by its lag against its own currency calendar.
                floatIndex1StartDate = StaticScheduleGenFunctions.GetDays(mydat, ref holCurrency, ref holMarketHol, ref holDates, ref holMarketHol, defdays, 1);
                holArray = floatIndex2.Rows[0][0].ToString().Split(';');
                defdays = Convert.ToInt32(holArray[0]);
                // The same tables are passed again, so this call loads the second index's
                // calendars into them before its date is computed.
                StaticScheduleGenFunctions.GetHolidays(holArray[1],
                    "",
                    holArray[1],
                    mydat,
                    mydat.AddDays(15),
                    ref holDates,
                    ref holDateswknd,
                    ref holCurrency,
                    ref holMarketHol,
                    ref holmarketwknd,
                    ref resschedule);


                floatIndex2StartDate = StaticScheduleGenFunctions.GetDays(mydat, ref holCurrency, ref holMarketHol, ref holDates, ref holMarketHol, defdays, 1);
                // The later of the two index dates is the effective date.
                totalDates.Rows[0][0] = (floatIndex2StartDate > floatIndex1StartDate ? floatIndex2StartDate : floatIndex1StartDate);
                returnDate = Convert.ToDateTime(totalDates.Rows[0][0]);

                GetEffectiveDateTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetEffectiveDateForFloatFloatSwap: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetEffectiveDateForFloatFloatSwap: " + GetEffectiveDateTimeElapsed.ElapsedMilliseconds);
                }
                return returnDate.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Gets the T+2 date.
        /// </summary>
        /// <param name="StartDate">Trade date.</param>
        /// <param name="HolCcy">Holiday currency.</param>
        /// <returns>The T+2 date/</returns>
        public string GetTPlus2Date(string StartDate, string HolCcy)
        {
            DataTable holDates = new DataTable();
            DataTable holDateswknd = new DataTable();
            DataTable holCurrency = new DataTable();
            DataTable holMarketHol = new DataTable();
            DataTable holmarketwknd = new DataTable();
            DataTable resschedule = new DataTable();
            DateTime mydat = new DateTime();
            try
            {
                Stopwatch GetTPlus2DateTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetTPlus2Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Empty input returns the current date and time, formatted.
                if (StartDate == "")
                {
                    DateTime ab = DateTime.Now;
                    GetTPlus2DateTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetTPlus2Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetTPlus2Date: " + GetTPlus2DateTimeElapsed.ElapsedMilliseconds);
                    }
                    return (Core_Date.PelroRioDate(ab)).ToString();
                }
                mydat = Convert.ToDateTime(StartDate);

                // Loads the HolCcy calendars for 15 days from the start date. A 2-day move has to
                // land inside that window.
                StaticScheduleGenFunctions.GetHolidays(HolCcy,
                    "",
                    HolCcy,
                    mydat,
                    mydat.AddDays(15),
                    ref holDates,
                    ref holDateswknd,
                    ref holCurrency,
                    ref holMarketHol,
                    ref holmarketwknd,
                    ref resschedule);


                // Two days forward with direction 1 through GetDays.
                DateTime aa = StaticScheduleGenFunctions.GetDays(mydat, ref holCurrency, ref holMarketHol, ref holDates, ref holMarketHol, 2, 1);
                GetTPlus2DateTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetTPlus2Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetTPlus2Date: " + GetTPlus2DateTimeElapsed.ElapsedMilliseconds);
                }
                return (Core_Date.PelroRioDate(aa)).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the T+3 date
        /// </summary>
        /// <param name="strDate">Trade date.</param>
        /// <param name="HolCcy">Holiday currency.</param>
        /// <returns>The T+3 date.</returns>
        public string GetTPlus3Date(string strDate, string HolCcy)
        {
            DataTable holDates = new DataTable();
            DataTable holDateswknd = new DataTable();
            DataTable holCurrency = new DataTable();
            DataTable holMarketHol = new DataTable();
            DataTable holmarketwknd = new DataTable();
            DataTable resschedule = new DataTable();
            DateTime mydat = new DateTime();
            try
            {
                Stopwatch GetTPlus3DateTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetTPlus3Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Empty input returns the current date and time, formatted.
                if ((strDate == ""))
                {
                    DateTime b = DateTime.Now;
                    GetTPlus3DateTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetTPlus3Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetTPlus3Date: " + GetTPlus3DateTimeElapsed.ElapsedMilliseconds);
                    }
                    return (Core_Date.PelroRioDate(b)).ToString();
                }
                mydat = Convert.ToDateTime(strDate);
                StaticScheduleGenFunctions.GetHolidays(HolCcy,
                  "",
                  HolCcy,
                  mydat,
                  mydat.AddDays(15),
                  ref holDates,
                  ref holDateswknd,
                  ref holCurrency,
                  ref holMarketHol,
                  ref holmarketwknd,
                  ref resschedule);


                // Three days forward with direction 1 through GetDays, using the 15-day calendar
                // window loaded above.
                DateTime strReturnDate = StaticScheduleGenFunctions.GetDays(mydat, ref holCurrency, ref holMarketHol, ref holDates, ref holMarketHol, 3, 1);
                GetTPlus3DateTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetTPlus3Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetTPlus3Date: " + GetTPlus3DateTimeElapsed.ElapsedMilliseconds);
                }
                return (Core_Date.PelroRioDate(strReturnDate)).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Gets the maturity date based on tenor. (30/08/2017)
        /// </summary>
        /// <param name="strInputDate">Date from which to calculate adjusted maturity.</param>
        /// <param name="holidayCcy">Market csv for checking holidays</param>
        /// <returns>Adjusted maturity.</returns>
        public string GetAdjustedMaturity(string strInputDate, string holidayCcy)
        {
            DateTime AdjustedDate;
            DataTable schedule = new DataTable();
            DateTime returnDate = new DateTime();
            // The tenor is fixed at "0", so the date goes through getunadjustedmat with 0 days and
            // is then adjusted with convention 1.
            string strInputTenor = "0";

            string strReturnDate = "NULL"; // Default Return Value
            Stopwatch GetAdjustedMaturityTimeElapsed = Stopwatch.StartNew();
            try
            {
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetAdjustedMaturity: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // The input date is converted inside the try, so bad text is wrapped.
                returnDate = Convert.ToDateTime(strInputDate);

                string[] arrstrTenor = new string[2];

                string strPeriod = null;
                double result = 1;
                if (double.TryParse(strInputTenor, out result))
                {
                    strPeriod = "days";
                    arrstrTenor[0] = strInputTenor;
                }
                else
                {
                    string unit = strInputTenor.Substring((strInputTenor.Length - 1));
                    arrstrTenor = strInputTenor.Split(Convert.ToChar(unit));
                    switch (strInputTenor.Substring((strInputTenor.Length - 1)).ToUpper())
                    {
                        case "Y":
                            strPeriod = "years";
                            break;
                        case "M":
                            strPeriod = "months";
                            break;
                        case "W":
                            strPeriod = "weeks";
                            break;
                        case "D":
                            strPeriod = "days";
                            break;
                        default:
                            strPeriod = "days";
                            break;
                    }
                }
                DateTime mydat = new DateTime();
                schedule.Columns.Add();
                schedule.Rows.Add();



                // Builds the raw maturity from the tenor count and unit, then applies business-day
                // convention 1 for holidayCcy.
                mydat = StaticScheduleGenFunctions.getunadjustedmat(returnDate, Convert.ToInt32(arrstrTenor[0]), strPeriod, false, holidayCcy);
                mydat = StaticScheduleGenFunctions.getadjustedmat(mydat, 1, strPeriod, holidayCcy);
                // Stored in the sortable "s" form and read back, which drops any fraction of a
                // second.
                schedule.Rows[0][0] = mydat.ToString("s");
                AdjustedDate = Convert.ToDateTime(schedule.Rows[0][0]);
                GetAdjustedMaturityTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetAdjustedMaturity: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetAdjustedMaturity: " + GetAdjustedMaturityTimeElapsed.ElapsedMilliseconds);
                }
                strReturnDate = AdjustedDate.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            return strReturnDate;

        }

        /// <summary>
        /// Gets the maturity date based on tenor. (30/08/2017)
        /// </summary>
        /// <param name="strInputDate">Date from which to calculate adjusted maturity.</param>
        /// <param name="tenor">Tenor</param>
        /// <param name="holidayCcy">Market csv for checking holidays</param>
        /// <returns>Adjusted maturity.</returns>
        public string GetMaturityForGivenTenor(string strInputDate, string tenor, string holidayCcy)
        {
            DataTable schedule = new DataTable();
            DateTime returnDate = new DateTime();

            Stopwatch GetAdjustedMaturityTimeElapsed = Stopwatch.StartNew();
            try
            {
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetMaturityForGivenTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }

                // A start date that cannot be parsed returns today's date rather than throwing.
                if (!(DateTime.TryParse(strInputDate, out returnDate)))
                {
                    GetAdjustedMaturityTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityForGivenTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityForGivenTenor: " + GetAdjustedMaturityTimeElapsed.ElapsedMilliseconds);
                    }
                    return (Core_Date.PelroRioDate(DateTime.Today.ToString())).ToString();
                }

                string[] arrstrTenor = new string[2];

                string strPeriod = null;
                double result = 1;
                // Empty tenor returns the current date and time, formatted.
                if (strInputDate == "" || tenor == "")
                {
                    return Core_Date.PelroRioDate(DateTime.Now).ToString();
                }
                // A bare number is treated as days: "10" means 10 days.
                if (double.TryParse(tenor, out result))
                {
                    strPeriod = "days";
                    arrstrTenor[0] = tenor;
                }
                else
                {
                    // The last character is the unit, and the text is split on it. "6M" splits
                    // into "6" and "", giving 6 months. "6m" also gives months because only the
                    // switch upper-cases. An unknown letter is treated as days.
                    string unit = tenor.Substring((tenor.Length - 1));
                    arrstrTenor = tenor.Split(Convert.ToChar(unit));
                    switch (tenor.Substring((tenor.Length - 1)).ToUpper())
                    {
                        case "Y":
                            strPeriod = "years";
                            break;
                        case "M":
                            strPeriod = "months";
                            break;
                        case "W":
                            strPeriod = "weeks";
                            break;
                        case "D":
                            strPeriod = "days";
                            break;
                        default:
                            strPeriod = "days";
                            break;
                    }
                }

                DateTime mydat = new DateTime();
                schedule.Columns.Add();
                schedule.Rows.Add();

                // Tenor "0" returns the start date with no holiday adjustment.
                if (string.IsNullOrEmpty(tenor) | tenor == "0")
                {
                    mydat = Convert.ToDateTime(returnDate);
                }
                else
                {
                    // Raw maturity from count and unit, then convention 1 against holidayCcy.
                    mydat = StaticScheduleGenFunctions.getunadjustedmat(returnDate, Convert.ToInt32(arrstrTenor[0]), strPeriod, false, holidayCcy);
                    mydat = StaticScheduleGenFunctions.getadjustedmat(mydat, 1, strPeriod, holidayCcy);
                }

                DateTime AdjustedDate = mydat;
                GetAdjustedMaturityTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityForGivenTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityForGivenTenor: " + GetAdjustedMaturityTimeElapsed.ElapsedMilliseconds);
                }
                return (Core_Date.PelroRioDate(AdjustedDate)).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Gets the maturity date for negative tenor. (30/08/2017)
        /// </summary>
        /// <param name="strInputDate">Date from which to calculate maturity.</param>
        /// <param name="strTenor">Tenor</param>
        /// <param name="holidayCcy">Market csv for checking holidays</param>
        /// <returns> Adjusted maturity.</returns>
        public string GetMaturityDateForNegativeTenor(string strInputDate, string strTenor, string holidayCcy)
        {
            DataTable schedule = new DataTable();
            int TenorOffSet = 0;
            DateTime datFixingDate = DateTime.Now;
            DataTable dtCurrencyWeekend = new DataTable();
            DataTable dtCurrencyHoliday = new DataTable();
            int numberOfBusinessDays = 0;
            DateTime inputDate;
            Stopwatch GetMaturityDateForNegativeTenorTimeElapsed = Stopwatch.StartNew();
            try
            {
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetMaturityDateForNegativeTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                // Empty input returns the current date and time, formatted.
                if (strInputDate == "" || strTenor == "")
                {
                    GetMaturityDateForNegativeTenorTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForNegativeTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityDateForNegativeTenor: " + GetMaturityDateForNegativeTenorTimeElapsed.ElapsedMilliseconds);
                    }
                    return Core_Date.PelroRioDate(datFixingDate).ToString();
                }

                inputDate = Convert.ToDateTime(strInputDate);


                // The tenor must be a negative integer. Zero or a positive value skips the loop,
                // and the current date and time is returned.
                numberOfBusinessDays = Convert.ToInt32(strTenor);
                // Steps back one calendar day at a time until -tenor business days have been
                // counted. For example, "-2" from Wednesday with no holidays gives Tuesday (-1)
                // and then Monday (-2), so Monday is returned.
                while (numberOfBusinessDays < TenorOffSet)
                {
                    datFixingDate = inputDate.AddDays(-1);
                    // A day counts only when both lookups succeed and find no weekend row and no
                    // holiday row for holidayCcy. If a lookup fails, the day is not counted, but
                    // the walk still moves back.
                    if (oDBProvider.DB_Get_CcyWeekendDetails(holidayCcy, ref dtCurrencyWeekend, datFixingDate.DayOfWeek.ToString()))
                    {
                        if (dtCurrencyWeekend.Rows.Count == 0)
                        {
                            if ((oDBProvider.DB_Get_HolidayCcyDetails(Convert.ToString(datFixingDate), ref dtCurrencyHoliday, holidayCcy)))
                            {
                                if (dtCurrencyHoliday.Rows.Count == 0)
                                {
                                    TenorOffSet = TenorOffSet - 1;
                                }

                            }
                        }
                    }
                    // The walk always moves back one day, whether or not the day was counted.
                    inputDate = datFixingDate;

                }
                GetMaturityDateForNegativeTenorTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityDateForNegativeTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityDateForNegativeTenor: " + GetMaturityDateForNegativeTenorTimeElapsed.ElapsedMilliseconds);
                }
                return Core_Date.PelroRioDate(datFixingDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the maturity date for negative tenor. (30/08/2017)
        /// </summary>
        /// <param name="strInputDate">Date from which to calculate maturity.</param>
        /// <param name="strTenor">Tenor</param>
        /// <param name="holidayCcy">Market csv for checking holidays</param>
        /// <returns> Adjusted maturity.</returns>
        public string GetMaturityDateForNegativeTenorForScheduleGeneration(string strInputDate, string strTenor, string holidayCcy)
        {
            DataTable schedule = new DataTable();
            int TenorOffSet = 0;
            DateTime datFixingDate = DateTime.Now;
            DataTable dtCurrencyWeekend = new DataTable();
            DataTable dtCurrencyHoliday = new DataTable();
            int numberOfBusinessDays = 0;
            DateTime inputDate;
            Stopwatch GetMaturityDateForNegativeTenorTimeElapsed = Stopwatch.StartNew();
            try
            {
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetMaturityDateForNegativeTenorForScheduleGeneration: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                if (strInputDate == "" || strTenor == "")
                {
                    GetMaturityDateForNegativeTenorTimeElapsed.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForNegativeTenorForScheduleGeneration: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityDateForNegativeTenorForScheduleGeneration: " + GetMaturityDateForNegativeTenorTimeElapsed.ElapsedMilliseconds);
                    }
                    return Core_Date.PelroRioDate(datFixingDate).ToString();
                }

                inputDate = Convert.ToDateTime(strInputDate);


                // Same backward business-day walk as GetMaturityDateForNegativeTenor.
                numberOfBusinessDays = Convert.ToInt32(strTenor);
                while (numberOfBusinessDays < TenorOffSet)
                {
                    datFixingDate = inputDate.AddDays(-1);
                    // Weekend days are looked up for "USD" here, while holidays still come from
                    // holidayCcy.
                    if (oDBProvider.DB_Get_CcyWeekendDetails("USD", ref dtCurrencyWeekend, datFixingDate.DayOfWeek.ToString()))
                    {
                        if (dtCurrencyWeekend.Rows.Count == 0)
                        {
                            if ((oDBProvider.DB_Get_HolidayCcyDetails(Convert.ToString(datFixingDate), ref dtCurrencyHoliday, holidayCcy)))
                            {
                                if (dtCurrencyHoliday.Rows.Count == 0)
                                {
                                    TenorOffSet = TenorOffSet - 1;
                                }

                            }
                        }
                    }
                    inputDate = datFixingDate;

                }
                GetMaturityDateForNegativeTenorTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityDateForNegativeTenorForScheduleGeneration: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityDateForNegativeTenorForScheduleGeneration: " + GetMaturityDateForNegativeTenorTimeElapsed.ElapsedMilliseconds);
                }
                return Core_Date.PelroRioDate(datFixingDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the input date moved back two calendar days, with no calendar lookup. The
        /// currency and tenor arguments are not read.
        /// </summary>
        public string GetMaturityDateForNegativeTenorForScheduleGenerationVersion2(string strInputDate, string strTenor, string holidayCcy)
        {
            DataTable schedule = new DataTable();
            DateTime datFixingDate = DateTime.Now;
            DataTable dtCurrencyWeekend = new DataTable();
            DataTable dtCurrencyHolidays = new DataTable();


            // Converted before the try block, so bad date text raises its own exception rather
            // than a PelroRioServiceException.
            datFixingDate = Convert.ToDateTime(strInputDate).AddDays(-2);
            try
            {


                return Core_Date.PelroRioDate(datFixingDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the DCF of the unconSched period.
        /// </summary>
        /// <param name="strFromDate">Start date of the unconSched</param>
        /// <param name="strToDate">End date of the unconSched</param>
        /// <param name="strConvention">Convention</param>
        /// <param name="strFixingFreq">Fixing Frequency</param>
        /// <param name="strFixingFreqUserDef">User defined fixing frequency.</param>
        /// <param name="settlementDate">The settlement date for the unconSched period.</param>
        /// <param name="strEndDate">The end date.</param>
        /// <returns>The DCF for the unconSched period.</returns>
        public string GetDCFForUCP(string strFromDate, string strToDate, string strConvention, string strFixingFreq, string strFixingFreqUserDef, string settlementDate, string strEndDate)
        {
            int sd1 = 0;
            int sd2 = 0;
            int numfixings = 0;
            string jan1st = null;
            string newyear = null;
            string decmonth = null;
            string bisyear = null;
            string LeapYear = null;
            double dayfrac = 0;
            int frequency = 0;
            DataTable cpndates = new DataTable();
            Stopwatch GetDCFForUCPTimeElapsed = Stopwatch.StartNew();
            if (cfgDebugOn.Trim().Equals("Y"))
            { oLogger.LogInformationMessage("Start of function GetDCFForUCP: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
            try
            {
                DateTime sd = Convert.ToDateTime(strFromDate);
                DateTime ed = Convert.ToDateTime(strToDate);
                DateTime us_end_date;
                // Builds 1 Jan and 31 Dec of the start year and of the end year as formatted date
                // strings, which are converted back below.
                jan1st = Core_Date.PelroRioDate("1-Jan-" + sd.Year);
                decmonth = Core_Date.PelroRioDate("31-Dec-" + sd.Year);
                newyear = Core_Date.PelroRioDate("1-Jan-" + ed.Year);
                bisyear = Core_Date.PelroRioDate("31-Dec-" + ed.Year);

                // Actual days between the dates. The conventions below divide or adjust this
                // count.
                TimeSpan dayscount = ed - sd;
                // 31 Dec minus 1 Jan of the start year is 364 or 365 days. With 1 added below, it
                // gives that year's length.
                TimeSpan normalyear = Convert.ToDateTime(decmonth) - Convert.ToDateTime(jan1st);
                // Days from the start date to 31 Dec of its year. With 1 added, it counts days up
                // to 1 Jan of the next year.
                TimeSpan leapyear = Convert.ToDateTime(decmonth) - sd;
                // Days from 1 Jan of the end year to the end date.
                TimeSpan leapyear1 = ed - Convert.ToDateTime(newyear);
                TimeSpan settlementDiff = dayscount;
                // Without a settlement date, the ICMA case uses the full period length.
                if (!string.IsNullOrEmpty(settlementDate))
                {
                    settlementDiff = Convert.ToDateTime(settlementDate) - sd;
                }

                // The reference end date is used only by the 30E/360(ISDA) February rule.
                if (!(string.IsNullOrEmpty(strEndDate)))
                {
                    us_end_date = Convert.ToDateTime(strEndDate);
                }
                else
                {
                    us_end_date = Convert.ToDateTime(strToDate);
                }
                // An empty convention is treated as ACT/365.
                if (!(string.IsNullOrEmpty(strConvention)))
                {
                    LeapYear = strConvention;
                }
                else
                {
                    LeapYear = "ACT/365";
                }

                // Converted for every convention, so the user frequency must be integer text even
                // when only the ICMA case uses it. Empty or non-numeric text throws, and the
                // exception is wrapped.
                frequency = Convert.ToInt32(strFixingFreqUserDef);

                DateTime onetimeEndDate = Convert.ToDateTime(Core_Date.PelroRioDate(ed));
                DateTime onetimeStartDate = Convert.ToDateTime(Core_Date.PelroRioDate(sd));

                // Conventions are compared after removing spaces and upper-casing, so "act / act"
                // matches too.
                if ((LeapYear.Replace(" ", "").ToUpper() == "ACT/ACT(ISDA)") | (LeapYear.Replace(" ", "").ToUpper() == "ACT/ACT"))
                {
                    if ((sd.Year == ed.Year))
                    {
                        // Same year: days divided by that year's length. For example, 1 Jan 2023
                        // to 1 Apr 2023 gives 90/365 = 0.2466.
                        dayfrac = dayscount.Days / Convert.ToDouble(normalyear.Days + 1);
                    }
                    else
                    {

                        // Days falling in each year are divided by that year's own length.
                        dayfrac = ((leapyear.Days + 1) / Convert.ToDouble(normalyear.Days + 1)) + (leapyear1.Days / Convert.ToDouble((Convert.ToDateTime(bisyear) - Convert.ToDateTime(newyear)).Days + 1)) + (ed.Year - sd.Year - 1);
                    }

                }
                else if (LeapYear.Replace(" ", "").ToUpper() == "ACT/ACT(ICMA)")
                {
                    // numfixings comes from the fixing frequency. With a settlement date, the
                    // fraction is settlement days / (numfixings × period days). Without one, it is
                    // 1/numfixings, for example 0.25 if numfixings is 4.
                    numfixings = StaticScheduleGenFunctions.GetFrequency(strFixingFreq, frequency);
                    if (!string.IsNullOrEmpty(settlementDate))
                    {
                        dayfrac = settlementDiff.Days / Convert.ToDouble((numfixings * dayscount.Days));
                    }
                    else
                    {
                        dayfrac = dayscount.Days / Convert.ToDouble((numfixings * dayscount.Days));
                    }

                }
                else if (((LeapYear.Replace(" ", "").ToUpper() == "ACT/365(FIXED)") | (LeapYear.Replace(" ", "").ToUpper() == "ACT/365")))
                {
                    // Actual days over 365. For example, 1 Jan 2024 to 1 Apr 2024 gives 91/365 =
                    // 0.2493.
                    dayfrac = dayscount.Days / Convert.ToDouble(365);
                }
                else if (LeapYear.Replace(" ", "").ToUpper() == "ACT/360")
                {

                    // Actual days over 360. For example, 1 Jan 2024 to 1 Apr 2024 gives 91/360 =
                    // 0.2528.
                    dayfrac = dayscount.Days / Convert.ToDouble(360);
                }
                else if ((LeapYear.Replace(" ", "").ToUpper() == "30E/360(ISDA)"))
                {
                    // Last day of each date's month, compared as dates. A start date with a time
                    // of day never equals its month end.
                    double lastDateSD = new DateTime(sd.Year, sd.Month, DateTime.DaysInMonth(sd.Year, sd.Month)).ToOADate();
                    double lastDateED = new DateTime(ed.Year, ed.Month, DateTime.DaysInMonth(ed.Year, ed.Month)).ToOADate();
                    // A start on the last day of its month, including end-February, counts as day
                    // 30.
                    if (sd == DateTime.FromOADate(lastDateSD))
                    {
                        sd1 = 30;
                    }
                    else
                    {
                        sd1 = sd.Day;
                    }
                    if (ed.Day == 31)
                    {
                        sd2 = 30;
                    }
                    else
                    {
                        sd2 = ed.Day;
                    }
                    // An end date on the last day of February counts as 30 unless it is the
                    // reference end date, in which case its actual day is kept.
                    if ((ed == DateTime.FromOADate(lastDateED)) & (ed.Month == 2))
                    {
                        if (ed == us_end_date)
                        { }
                        else
                        {
                            sd2 = 30;
                        }

                    }

                    // Years plus months/12 plus day difference/360. For example, 28 Feb 2023 to 31
                    // Aug 2023 gives 0 + 6/12 + (30-30)/360 = 0.5.
                    dayfrac = (ed.Year - sd.Year) + ((ed.Month - sd.Month) / Convert.ToDouble(12)) + ((sd2 - sd1) / Convert.ToDouble(360));
                }
                else if (LeapYear.Replace(" ", "").ToUpper() == "30E/360")
                {
                    // In this variant, day 31 becomes 30 at either end, independently.
                    if (sd.Day == 31)
                    {
                        sd1 = 30;
                    }
                    else
                    {
                        sd1 = sd.Day;
                    }
                    if (ed.Day == 31)
                    {
                        sd2 = 30;
                    }
                    else
                    {
                        sd2 = ed.Day;
                    }
                    dayfrac = (ed.Year - sd.Year) + ((ed.Month - sd.Month) / Convert.ToDouble(12)) + ((sd2 - sd1) / Convert.ToDouble(360));
                }
                else if ((LeapYear.Replace(" ", "").ToUpper() == "30/360"))
                {
                    // The end day 31 becomes 30 only when the start day is 30 or 31.
                    if (((ed.Day == 31) & ((sd.Day == 30) | (sd.Day == 31))))
                    {
                        sd2 = 30;
                    }
                    else
                    {
                        sd2 = ed.Day;
                    }
                    if (sd.Day == 31)
                    {
                        sd1 = 30;
                    }
                    else
                    {
                        sd1 = sd.Day;
                    }

                    dayfrac = (ed.Year - sd.Year) + ((ed.Month - sd.Month) / Convert.ToDouble(12)) + ((sd2 - sd1) / Convert.ToDouble(360));
                }
                else if ((LeapYear.Replace(" ", "").ToUpper() == "30/365"))
                {
                    if (((ed.Day == 31) & ((sd.Day == 30) | (sd.Day == 31))))
                    {
                        sd2 = 30;
                    }
                    else
                    {
                        sd2 = ed.Day;
                    }
                    if (sd.Day == 31)
                    {
                        sd1 = 30;
                    }
                    else
                    {
                        sd1 = sd.Day;
                    }
                    // Same day rules as 30/360, but the 30-day-month day count is divided by 365.
                    dayfrac = (((360 * (ed.Year - sd.Year)) + (30 * (ed.Month - sd.Month)) + (sd2 - sd1))) / Convert.ToDouble(365);
                }
                else if ((LeapYear.Replace(" ", "").ToUpper() == "30/ACT"))
                {
                    if (((ed.Day == 31) & ((sd.Day == 30) | (sd.Day == 31))))
                    {
                        sd2 = 30;
                    }
                    else
                    {
                        sd2 = ed.Day;
                    }
                    if (sd.Day == 31)

                    {
                        sd1 = 30;
                    }
                    else
                    {
                        sd1 = sd.Day;
                    }
                    if (sd.Year == ed.Year)
                    {

                        // Within one year, the 30-day-month count is divided by that year's actual
                        // length.
                        dayfrac = ((360 * (ed.Year - sd.Year)) + (30 * (ed.Month - sd.Month)) + (sd2 - sd1)) / Convert.ToDouble(normalyear.Days + 1);

                    }
                    else
                    {

                        // Across years, the start year's part to 31 Dec and the end year's part
                        // from 1 Jan are each divided by their own year length. For example, 1 Nov
                        // 2023 to 1 Feb 2024 gives 59/365 + 31/366 = 0.2463.
                        dayfrac = (360 * (Convert.ToDateTime(decmonth).Year - sd.Year) + 30 * (Convert.ToDateTime(decmonth).Month - sd.Month) + (30 - sd1)) / Convert.ToDouble(normalyear.Days + 1) + (360 * (ed.Year - Convert.ToDateTime(newyear).Year + (ed.Year - sd.Year - 1)) + 30 * (ed.Month - Convert.ToDateTime(newyear).Month) + sd2) / Convert.ToDouble((Convert.ToDateTime(bisyear) - Convert.ToDateTime(newyear)).Days + 1);
                    }


                }
                else
                {
                    // An unrecognised convention gives 0, not an error.
                    dayfrac = 0;
                }
                GetDCFForUCPTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetDCFForUCP: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetDCFForUCP: " + GetDCFForUCPTimeElapsed.ElapsedMilliseconds);
                }
                //Round off to 4 digits for DCF.
                return Math.Round(dayfrac, 4, MidpointRounding.AwayFromZero).ToString();

            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get assumed date for the given start date.
        /// </summary>
        /// <param name="startDay">Date to be used as starting point.</param>
        /// <param name="days">Number of days from starting point.</param>
        /// <param name="addSub">Integer signifying whether to add or subtract the days.</param>
        /// <param name="holidayCurrencyInvestment">Csv list of currencies for holiday checking.</param>
        /// <param name="holidayCurrencySettlement">Csv list of currencies for settlement holiday checking.</param>
        /// <returns></returns>
        public string GetAssumedDate(string startDay, string days, string addSub, string holidayCurrencyInvestment, string holidayCurrencySettlement, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM)
        {
            DataTable datatableHolidayCurrencyInvestment = new System.Data.DataTable();
            DataTable datatableHolidayCurrencySettlement = new System.Data.DataTable();
            DataTable fixeddatatableHolidayCurrencyInvestment = new System.Data.DataTable();
            DataTable fixeddatatableHolidayCurrencySettlement = new System.Data.DataTable();
            string ReturnDate = string.Empty;
            try
            {
                Stopwatch GetAssumedDateTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetAssumedDate: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of DB function(currency Investment) GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                // Commas become "','" so the currency list reads as quoted items. Holiday rows are
                // loaded separately for the investment and the settlement currencies.
                datatableHolidayCurrencyInvestment = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencyInvestment.Replace(",", "','"));
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function(currency Investment) GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of DB function(currency Settlement) GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                datatableHolidayCurrencySettlement = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencySettlement.Replace(",", "','"));
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function(currency Settlement) GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of DB function(currency Investment) GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                // One weekday weekend-flag row for each currency list, passed with the holiday
                // tables to GetDayDetails.
                fixeddatatableHolidayCurrencyInvestment = oDBProvider.GetFixedHolidayDetails(holidayCurrencyInvestment.Replace(",", "','"));
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function(currency Investment) GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of DB function(currency Settlement) GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                fixeddatatableHolidayCurrencySettlement = oDBProvider.GetFixedHolidayDetails(holidayCurrencySettlement.Replace(",", "','"));
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function(currency Settlement) GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Start of static function GetDayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                // GetDayDetails moves the start date by days in the direction given by addSub,
                // using both currencies' calendars. The frequency and EOM values can come back
                // through the caller's ref variables.
                ReturnDate = StaticScheduleGenFunctions.GetDayDetails(Convert.ToDateTime(startDay),
                  ref datatableHolidayCurrencyInvestment,
                  ref fixeddatatableHolidayCurrencyInvestment,
                  ref datatableHolidayCurrencySettlement,
                  ref fixeddatatableHolidayCurrencySettlement,
                  Convert.ToInt32(days),
                  Convert.ToInt32(addSub),
                  false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM, "").ToString();
                GetAssumedDateTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to static function GetDayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("End of function GetAssumedDate: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetAssumedDate: " + GetAssumedDateTimeElapsed.ElapsedMilliseconds);
                }
                return ReturnDate;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Resets the holiday,weekend,isjointholident,isnegativerates and dutyfreeschedule dictionary.
        /// </summary>
        /// <param name="ccy">Currency</param>
        /// <returns>True if operation successful else false.</returns>
        public bool resetStaticDictionaries(string ccy)
        {
            try
            {
                // Clears the local schedule cache before asking the DB provider to reset its own
                // static lookups for the currency.
                lock (scheduleDict) { scheduleDict.Clear(); }

                return oDBProvider.DB_resetStaticDictionaries(ccy);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Get new assumed date from offset.
        /// </summary>
        /// <param name="startDate">TradeDate for calculating new date.</param>
        /// <param name="offset">Spot offset.</param>
        /// <returns></returns>
        public string GetSpotDateFromOffset(string startDate, string offset)
        {
            try
            {
                Double number = 0;
                // Empty or null start and empty offset return the current date and time,
                // formatted.
                if (startDate == "" || offset == "" || startDate == null)
                {
                    return Core_Date.PelroRioDate(DateTime.Now).ToString();
                }
                // An offset that cannot be parsed, including null, leaves 0, so the start date
                // comes back unchanged.
                Double.TryParse(offset, out number);
                // Calendar days only, with no holiday check. A fractional offset such as "1.5"
                // adds hours before formatting.
                return Core_Date.PelroRioDate(Convert.ToDateTime(startDate).AddDays(number)).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the actual number of days on schedule.
        /// </summary>
        /// <param name="scheduleCSV">Schedule Csv</param>
        /// <returns>The actual days in the given period separated by ','.</returns>
        public string GetActualDaysFromCSV(string scheduleCSV)
        {
            try
            {
                Stopwatch GetActualDaysFromCSVTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetActualDaysFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                int i = 0;
                // The schedule may come from the cache, keyed by this exact CSV text.
                ScheduleText[] schedule = GenerateScheduleFromCSV(scheduleCSV);
                if ((schedule != null))
                {
                    if (schedule.Length != 0)
                    {
                        string[] splitCollec = new string[schedule.Length];
                        // When fields 5 and 7 are both MONTHLY, two days are taken off each span.
                        // For example, a first period from 1 Jan to 31 Jan gives 30 - 2 = 28.
                        if ((((scheduleCSV.Split(';'))[5].ToUpper() == "MONTHLY") && ((scheduleCSV.Split(';'))[7].ToUpper() == "MONTHLY")))
                        {
                            i = 0;
                            for (; i < schedule.Length; i++)
                            {
                                // Each value is the span from the first row's start to this row's
                                // end, so values grow cumulatively rather than being per-period
                                // lengths.
                                splitCollec[i] = ((Convert.ToDateTime(schedule[i].EndDate) - Convert.ToDateTime(schedule[0].StartDate)).TotalDays - 2).ToString();
                            }
                        }
                        else
                        {
                            i = 0;
                            for (; i < schedule.Length; i++)
                            {
                                splitCollec[i] = ((Convert.ToDateTime(schedule[i].EndDate) - Convert.ToDateTime(schedule[0].StartDate)).TotalDays).ToString();
                            }
                        }
                        GetActualDaysFromCSVTimeElapsed.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GetActualDaysFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                            oLogger.LogInformationMessage("Time Taken(sm) for GetActualDaysFromCSV: " + GetActualDaysFromCSVTimeElapsed.ElapsedMilliseconds);
                        }
                        return string.Join(",", ((string[])splitCollec).ToArray());
                    }
                }
                GetActualDaysFromCSVTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetActualDaysFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetActualDaysFromCSV: " + GetActualDaysFromCSVTimeElapsed.ElapsedMilliseconds);
                }
                return "0";
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Gets the actual fixing days given the fixing days and scheduleCSV.
        /// </summary>
        /// <param name="scheduleCSV">Schedule Csv</param>
        /// <param name="TradeDate">Trade date for calculating the days offset.</param>
        /// <returns></returns>
        public string GetActualFixingDaysFromTradeDateAndCSV(string scheduleCSV, string TradeDate)
        {
            try
            {
                Stopwatch GetActualDaysFromCSVTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetActualFixingDaysFromTradeDateAndCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("scheduleCSV: " + scheduleCSV);
                    oLogger.LogInformationMessage("TradeDate: " + TradeDate);
                }
                int i = 0;
                ScheduleText[] schedule = GenerateScheduleFromCSV(scheduleCSV);


                // An empty trade date means today at midnight. The schedule above is built first,
                // whatever the trade date.
                if (TradeDate == "")
                {
                    TradeDate = DateTime.Now.Date.ToString();
                }



                if ((schedule != null))
                {
                    if (schedule.Length != 0)
                    {
                        string[] splitCollec = new string[schedule.Length];
                        i = 0;
                        for (; i < schedule.Length; i++)
                        {
                            // Days from the trade date to each fixing, including fractions if
                            // either has a time of day. For example, trade 1 Jan and fixing 15 Jan
                            // give 14.
                            splitCollec[i] = ((Convert.ToDateTime(schedule[i].FixingDate) - Convert.ToDateTime(TradeDate)).TotalDays).ToString();
                        }
                        GetActualDaysFromCSVTimeElapsed.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GetActualFixingDaysFromTradeDateAndCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                            oLogger.LogInformationMessage("Time Taken(sm) for GetActualFixingDaysFromTradeDateAndCSV: " + GetActualDaysFromCSVTimeElapsed.ElapsedMilliseconds);
                        }
                        return string.Join(",", ((string[])splitCollec).ToArray());
                    }
                }
                GetActualDaysFromCSVTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetActualFixingDaysFromTradeDateAndCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetActualFixingDaysFromTradeDateAndCSV: " + GetActualDaysFromCSVTimeElapsed.ElapsedMilliseconds);
                }
                return "0";
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Get settlement date for the given first fixing using offset.
        /// </summary>
        /// <param name="startDate">Start date.</param>
        /// <param name="offset">Offset</param>
        /// <param name="offsetccy">Offset currency.</param>
        /// <param name="settlementCcy">Settlement currency.</param>
        /// <returns>Settlement date.</returns>
        public string GetSettlementDateForFirstFixing(string startDate, string offset, string offsetccy, string settlementCcy)
        {
            DateTime returnDate = new System.DateTime();
            DateTime tempDate = new System.DateTime();
            DateTime prevDate = new System.DateTime();
            DataTable datatableHoliday = new System.Data.DataTable();
            DataTable fixeddatatableHoliday = new System.Data.DataTable();
            DataTable datatableFixingHoliday = new System.Data.DataTable();
            DataTable fixeddatatableFixingHoliday = new System.Data.DataTable();
            int offsetValue = 0;
            // Fixed at 1, so every step below moves forward in time.
            int offsetflag = 1;
            try
            {
                Stopwatch GetSettlementDateForFirstFixingTimeElapsed = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                { oLogger.LogInformationMessage("Start of function GetSettlementDateForFirstFixing: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond); }
                tempDate = Convert.ToDateTime(startDate);
                // An empty offset returns the start date, formatted, without loading any calendar.
                if (offset != "")
                {
                    offsetValue = Convert.ToInt32(offset);
                    // The offset currency's calendars drive the intermediate steps, and the
                    // settlement currency's calendars drive the final step.
                    datatableHoliday = oDBProvider.GetAllHolidaysBetweenGivenDates(offsetccy);
                    datatableFixingHoliday = oDBProvider.GetAllHolidaysBetweenGivenDates(settlementCcy);
                    fixeddatatableHoliday = oDBProvider.GetFixedHolidayDetails(offsetccy);
                    fixeddatatableFixingHoliday = oDBProvider.GetFixedHolidayDetails(settlementCcy);

                    // Offset 0 returns the start date. A negative offset skips the loop and takes
                    // only the final settlement-currency step.
                    if (offsetValue != 0)
                    {
                        // Offset n takes n - 1 steps against the offset currency. For example,
                        // offset 2 takes one such step and then the final step.
                        for (int i = 1; i <= offsetValue - 1; i++)
                        {
                            if (offsetflag == -1)
                            {
                                tempDate = tempDate.AddDays(-1);
                            }
                            else
                            {
                                tempDate = tempDate.AddDays(1);
                            }
                            // Holiday and weekend adjustments repeat until neither moves the date,
                            // because rolling past a weekend can land on a holiday and the
                            // reverse.
                            do
                            {
                                prevDate = tempDate;
                                tempDate = StaticScheduleGenFunctions.GetHolidayAdjustedDate(tempDate, ref datatableHoliday, Convert.ToInt16(offsetflag));
                                tempDate = StaticScheduleGenFunctions.GetWeekends(tempDate, ref fixeddatatableHoliday, Convert.ToInt16(offsetflag));
                            }
                            while (tempDate != prevDate);
                        }
                        // The last step is checked against the settlement currency's holidays and
                        // weekends.
                        if (offsetflag == -1)
                        {
                            tempDate = tempDate.AddDays(-1);
                        }
                        else
                        {
                            tempDate = tempDate.AddDays(1);
                        }
                        do
                        {
                            prevDate = tempDate;
                            tempDate = StaticScheduleGenFunctions.GetHolidayAdjustedDate(tempDate, ref datatableFixingHoliday, Convert.ToInt16(offsetflag));
                            tempDate = StaticScheduleGenFunctions.GetWeekends(tempDate, ref fixeddatatableFixingHoliday, Convert.ToInt16(offsetflag));
                        }
                        while (tempDate != prevDate);
                    }
                }

                // The date reached after all steps is returned, formatted.
                returnDate = tempDate;
                GetSettlementDateForFirstFixingTimeElapsed.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetSettlementDateForFirstFixing: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    oLogger.LogInformationMessage("Time Taken(sm) for GetSettlementDateForFirstFixing: " + GetSettlementDateForFirstFixingTimeElapsed.ElapsedMilliseconds);
                }
                return Core_Date.PelroRioDate(returnDate);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

    }
}
