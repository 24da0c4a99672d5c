/*
 * Works out financial dates from strings: maturity and fixing dates for tenors, business-day
 * counts and offsets, schedules of accrual, fixing and settlement dates built from
 * semicolon-delimited CSV strings, per-row notionals and strikes, and day count fractions. Public
 * methods parse their string inputs, read holiday and weekend tables through the
 * DBScheduleGeneration provider, hand most calendar arithmetic to StaticScheduleGenFunctions, and
 * format results through Core_Date.PelroRioDate. A CSV containing '~' holds several schedules:
 * GenerateScheduleFromCSV sends it to GenerateScheduleFromMultipleCSV, which calls back into
 * GenerateScheduleFromCSV once per single part and then realigns the dependent rows. The logger,
 * the debug flag and the schedule cache are static and shared by every instance. The frequency,
 * settlement-date and month-end fields are instance state passed by ref into the static helpers
 * and reset as schedule generation ends, so calls on one instance share them.
 */
using PelroRio.Services.ScheduleGeneration.DB_Provider;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;
using System.Globalization;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContract.ScheduleGeneration;
using System.Text.RegularExpressions;
using System.IO;
using System.Data.SqlClient;
using System.Linq;

namespace PelroRio.Services.ScheduleGeneration
{
    public class ScheduleGeneration : IScheduleGeneration
    {
        /// <summary>
        /// Created per instance in the constructor. The holiday lists, fixed weekday tables,
        /// intersected holidays and stored schedules that this class reads directly all come
        /// through it, and resetStaticDictionaries forwards its reset request to it after clearing
        /// the schedule cache.
        /// </summary>
        DBScheduleGeneration oDBProvider;
        /// <summary>
        /// Static, so one logger serves every instance. The constructor builds it from the LOG
        /// section of the INI reader (the directory of ServiceLogPath, LogLevel and
        /// WriteLogFileFormat) whenever loggerInitialize is false, and the finalizer sets it back
        /// to null. Methods only call it when cfgDebugOn is "Y".
        /// </summary>
        public static PelroRio.NDLib.Core.Com.Logger oLogger;
        /// <summary>
        /// Passed by ref into StaticScheduleGenFunctions helpers such as GetBusinessDay, SchedWrap,
        /// GetHybridSchedule, Schedtext and GetDayDetails. GenerateScheduleFromCSV sets it back to
        /// false before returning generated rows and on several of its null-return paths, so its
        /// value only means something during a single call.
        /// </summary>
        public bool changedDateDueToEOM;
        /// <summary>
        /// Receives the date written after '|' in CSV field 0 when the field 5 and field 7 values
        /// are MONTHLY and DAILY. The Schedtext-based counters also pass it by ref. The next two
        /// fields play the same role for CSV fields 1 and 2.
        /// </summary>
        public string datSettlement;
        public string datendSettlement;
        public string datenduSettlement;
        /// <summary>
        /// Set to the uppercased CSV field 5 and field 7 values in GenerateScheduleFromCSV when the
        /// CSV has more than 8 fields. The field switch there reads them for its MONTHLY/DAILY
        /// check, the static builders receive them by ref, and they are cleared to empty before
        /// that method returns.
        /// </summary>
        public string settlementFrequency = "";
        public string fixingFrequency = "";
        /// <summary>
        /// Static cache of generated single schedules, keyed by the exact CSV text, so any change
        /// in spacing or case is a separate entry. Every read and write locks on the dictionary
        /// itself. Entries are added only when the config key SaveScheduleInMemory is Y or YES. A
        /// non-null value other than those clears it, as does resetStaticDictionaries. A cache hit
        /// hands back the stored array instance itself.
        /// </summary>
        public static Dictionary<string, ScheduleText[]> scheduleDict = new Dictionary<string, ScheduleText[]>();

        /// <summary>
        /// Sets up the data provider, the shared logger and the shared debug flag. Because the
        /// logger and the flag are static, constructing any instance rewrites them for all
        /// instances.
        /// </summary>
        public ScheduleGeneration()
        {
            oDBProvider = new DBScheduleGeneration();
            if (!loggerInitialize)
            {
                oLogger = new PelroRio.NDLib.Core.Com.Logger("NOUSER", "ScheduleGeneration_",
                "", Path.GetDirectoryName(PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true,
                PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""),false);
            }
            // The config value is read fresh on every construction, so a changed setting takes
            // effect with the next instance created.
            cfgDebugOn = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("scheduleGenerationDebugOn", 0, "");
            // The value is trimmed and uppercased before comparison. "yes", " Y " and "on" all
            // become "Y", while an empty value or any other text becomes "N". Later code only ever
            // tests for "Y".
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
        /// Finalizer. It clears the static logger, the debug flag and loggerInitialize, and these
        /// are shared, so the next instance constructed builds the logger again.
        /// </summary>
        ~ScheduleGeneration()
        {
            oLogger = null;
            cfgDebugOn = "";
            loggerInitialize = false;
        }

        /// <summary>
        /// Shared debug switch holding "Y" or "N" once a constructor has run. Every timing and
        /// trace message in this class is written only when it trims to "Y".
        /// </summary>
        public static string cfgDebugOn = "";
        /// <summary>
        /// Gates logger creation in the constructor. The finalizer resets it to false.
        /// </summary>
        public static bool loggerInitialize = false;

        /// <summary>
        /// Returns requested date to settlement Date using active currency criteria
        /// </summary>
        /// <param name="StartDate">Start Date</param>
        /// <param name="SoftTenorCode">soft tenor code eg: 1W = 7 Days</param>
        /// <param name="HolidayCurrencyCsv">Active currencies List</param>
        /// <returns>Settlement Date</returns>
        public string GetMaturityDateForTenor(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv)
        {
            // The stopwatch and the Start/End messages exist only for debug timing and do not
            // affect the result.
            Stopwatch oWatch = Stopwatch.StartNew();
            if (cfgDebugOn.Trim().Equals("Y"))
            {
                oLogger.LogInformationMessage("Start of function GetMaturityDateForTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
            }
            // The current time is the fallback result when either input is empty, formatted like
            // every other result through Core_Date.PelroRioDate.
            DateTime dtmFinalDate = DateTime.Now;
            int intValue;
            string strWorkingDayType;
            Boolean bIsYearsortentorconsidered = false;
            double docNum = 1;
            // Uppercasing and removing spaces lets callers write "1y 6m". It becomes "1Y6M", which
            // the patterns below expect in uppercase.
            SoftTenorCode = SoftTenorCode.ToUpper().Replace(" ", "");
            try
            {
                // An empty start date or tenor is not an error here: the method returns the
                // current date instead of throwing.
                if (StartDate == "" || SoftTenorCode == "")
                {
                    return Core_Date.PelroRioDate(dtmFinalDate).ToString();
                }
                else
                {
                    dtmFinalDate = Convert.ToDateTime(StartDate);

                    // A plain number is treated as calendar days, so "5" becomes "5D" and moves
                    // the date five calendar days.
                    if (double.TryParse(SoftTenorCode, out docNum))
                    {
                        SoftTenorCode = SoftTenorCode + "D";
                    }
                    // The pattern is anchored only at the end, so the test asks that the tenor
                    // finish with one or more signed number-unit groups such as "1Y6M" or "2B".
                    // Units are D, B, W, M and Y.
                    if (Regex.IsMatch(SoftTenorCode, @"([-]{0,1}[0-9]+[DBWMY])+$"))
                    {
                        dtmFinalDate = Convert.ToDateTime(StartDate);

                        // Components are applied one at a time, left to right, each starting from
                        // the date the previous one produced. "1Y2M" from 31-Jan-2020 first gives
                        // 31-Jan-2021 and then 31-Mar-2021.
                        foreach (Match match in Regex.Matches(SoftTenorCode, @"[-]{0,1}[0-9]+[DBWMY]"))
                        {
                            strWorkingDayType = Regex.Match(match.Value, "[DBWMY]").Value;
                            // The unit letter is stripped and the rest is parsed as an integer:
                            // "3W" gives 3.
                            intValue = Convert.ToInt32(match.Value.Replace(strWorkingDayType, ""));

                            // A negative amount in any component ends the call with an exception,
                            // which the catch below wraps in PelroRioServiceException. Only zero
                            // or positive amounts are accepted here.
                            if (intValue < 0) throw new System.Exception("Tenor value cannot be zero.");
                            
                            switch (strWorkingDayType.ToUpper())
                            {
                                // D and W move by calendar days, with a week counted as 7 days.
                                // Holidays are not consulted until the final adjustment.
                                case "D": dtmFinalDate = dtmFinalDate.AddDays(intValue);
                                    break;
                                case "W": dtmFinalDate = dtmFinalDate.AddDays(7 * intValue);
                                    break;
                                // AddMonths keeps the day of month where it can and otherwise
                                // clamps to the month's last day: 31-Jan-2021 plus 1M gives
                                // 28-Feb-2021. Because each component is applied separately,
                                // "1M1M" ends on 28-Mar-2021 while "2M" ends on 31-Mar-2021. The
                                // flag tells the final adjustment that a month-based tenor was
                                // used.
                                case "M": dtmFinalDate = dtmFinalDate.AddMonths(intValue);
                                    bIsYearsortentorconsidered = true;
                                    break;
                                // Years are handled as 12 months, so 29-Feb-2024 plus "1Y" clamps
                                // to 28-Feb-2025.
                                case "Y": dtmFinalDate = dtmFinalDate.AddMonths(12 * intValue);
                                    bIsYearsortentorconsidered = true;
                                    break;
                                // Business-day components are counted on the HolidayCurrencyCsv
                                // calendar by GetMaturityDateUsingBusinessDays. The date leaves as
                                // a string and comes back through Convert.ToDateTime, so the
                                // current culture's ToString output must parse back to the same
                                // date.
                                case "B":
                                    dtmFinalDate = Convert.ToDateTime(this.GetMaturityDateUsingBusinessDays(dtmFinalDate.ToString(), intValue.ToString(), HolidayCurrencyCsv));
                                    break;
                            }
                        }
                        oWatch.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GetMaturityDateForTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("Time Taken(ms) for  GetMaturityDateForTenor: " + oWatch.ElapsedMilliseconds.ToString());
                        }
                        // The date reached by the components is adjusted once more by
                        // GetHolidayDetails with convention code 1, the code
                        // GetMaturityDateForTenorBasedOnConventions assigns to modified following,
                        // together with the month flag. The timing messages above are written
                        // before this call, so the reported time leaves it out.
                        return Core_Date.PelroRioDate(StaticScheduleGenFunctions.GetHolidayDetails(dtmFinalDate, HolidayCurrencyCsv, 1, bIsYearsortentorconsidered)).ToString();
                    }
                    else
                    {
                        // A tenor that does not end in a number-unit group, such as "1Q", is
                        // rejected with its normalised text in the message.
                        throw new System.Exception("Invalid Tenor:" + SoftTenorCode);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Every failure, including date parsing and the errors thrown above, leaves as
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Function to add days to the current date looking at the holidays and avoiding holidays while adding
        /// </summary>
        /// <param name="startDate">Date from which the new date has to be caculated</param>
        /// <param name="SoftTenorCode">Tenor/Soft tenor code for eg: in case of 1 week use 1W</param>
        /// <param name="holidayCurrencyCsv">Holiday currency codes in Comma seperated format. </param>
        /// <returns>New calculated business date</returns>
        public String GetMaturityDateUsingBusinessDays(String startDate, String SoftTenorCode, String holidayCurrencyCsv)
        {
            // A DateTimeFormatInfo built with the parameterless constructor uses invariant names,
            // so GetAbbreviatedDayName yields "Mon", "Tue" and so on. Uppercased, these are the
            // column names of the fixed weekday table, which does not change with the server
            // culture.
            DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
            int noOfBusinessDay = 0;
            // Step direction of the walk: +1 day forward, or -1 for a negative tenor.
            int sub = 1;
            string strSQLString = string.Empty;
            DateTime dtFromDate;
            DateTime dtMaturityDate = DateTime.Now;

            DataTable dataTableGetAllHolidays = null;
            DataTable dataTableGetFixedHolidays = null;

            DateTime dtFixedDate = DateTime.Now;
            int noOfDays = 0;
            Boolean holidayCondition = false;
            Boolean weekendCondition = false;

            int intNumberofHolidays = 0;
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetMaturityDateUsingBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                int intValue;
                string strWorkingDayType;

                double docNum = 1;
                // Empty inputs return the current date rather than throwing.
                if (startDate == "" || SoftTenorCode == "")
                {
                    return Core_Date.PelroRioDate(dtMaturityDate).ToString();
                }
                dtFromDate = Convert.ToDateTime(startDate);
                // Numeric text gains a "D" unit. The business-day branches of the tenor methods
                // pass plain numbers such as "3" or "-2", which arrive here as "3D" or "-2D".
                if (double.TryParse(SoftTenorCode, out docNum))
                {
                    SoftTenorCode = SoftTenorCode + "D";
                }
                // Both tables are loaded once per call. All holidays for the currency list,
                // without a date range, plus the fixed weekday table whose first row flags each
                // weekday column with 1 when that day is a weekend.
                dataTableGetAllHolidays = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencyCsv);
                dataTableGetFixedHolidays = oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);
                // Only W, D, M and Y units are recognised, in either case. Text without one of
                // them leaves the target count at 0, so the loop below exits at once and the start
                // date is returned.
                if (Regex.IsMatch(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
                {
                    // The amount is the text before the first unit letter, so "-3D" splits into
                    // "-3" and gives -3.
                    intValue = Convert.ToInt32(Regex.Split(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                    strWorkingDayType = Regex.Match(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();

                    if (intValue < 0)
                    {
                        sub = -1;
                    }
                    // A zero amount does not walk at all. The start date is rolled to a business
                    // day by GetBusinessDay with true and false in the argument positions that
                    // GetMaturityDateForTenorBasedOnConventionsNew fills with its following and
                    // modified-following flags, then returned.
                    if (intValue == 0)
                    {
                        startDate = StaticScheduleGenFunctions.GetBusinessDay(Convert.ToDateTime(startDate), true, false, ref dataTableGetAllHolidays, ref dataTableGetFixedHolidays, ref changedDateDueToEOM).ToString();
                        return Core_Date.PelroRioDate(startDate);
                    }
                    switch (strWorkingDayType.ToUpper())
                    {

                        // The number of business days to count equals the calendar span of the
                        // tenor. "3D" counts 3 business days, and "1W" counts 7 business days, not
                        // 5.
                        case "D":
                            noOfDays = (Convert.ToDateTime(startDate).AddDays(intValue) - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "W":
                            noOfDays = (Convert.ToDateTime(startDate).AddDays(7 * intValue) - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "M":
                            // For months and years the span depends on the start date. "1M" from
                            // 15-Jan spans 31 days, so 31 business days are counted.
                            noOfDays = (Convert.ToDateTime(startDate).AddMonths(intValue) - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "Y":
                            noOfDays = (Convert.ToDateTime(startDate).AddMonths(12 * intValue) - Convert.ToDateTime(startDate)).Days;
                            break;
                    }
                }

                // The sign was already taken into sub, so only the magnitude is compared with the
                // counter.
                noOfDays = Math.Abs(noOfDays);
                // Walk one day at a time until enough business days are counted. Trace from a
                // Friday, "1D", Saturday and Sunday flagged, no holidays: step to Saturday, which
                // is a weekend, so move to Sunday and set the flag. The next pass does not step,
                // and Sunday is a weekend, so move to Monday. The next pass checks Monday without
                // stepping and counts it, so the result is Monday.
                while (noOfBusinessDay != noOfDays)
                {
                
                    // After a holiday or weekend skip the date has already moved. That date has
                    // not been checked yet, so this pass only clears the flags and checks it in
                    // place.
                    if (holidayCondition == false && weekendCondition == false)
                    {
                        dtFromDate = dtFromDate.AddDays(sub);
                    }
                    else
                    {
                        holidayCondition = false;
                        weekendCondition = false;
                    }

                    dtFromDate.ToString();
                    if (dataTableGetAllHolidays.Rows.Count > 0)
                    {
                        // The HolidayDate column is filtered with the date's ToShortDateString
                        // text, so the DataTable filter must read that text under the current
                        // culture as the same date.
                        if (dataTableGetAllHolidays.Select("HolidayDate ='" + dtFromDate.ToShortDateString() + "'").Length > 0)
                        {
                            dtFromDate = dtFromDate.AddDays(sub);
                            dtFromDate.ToString();
                            // Moving past a holiday does not count a day. The flag stops the
                            // weekend branch below from counting the date just reached, because
                            // that date has not been checked against the holiday list yet.
                            holidayCondition = true;
                            intNumberofHolidays = intNumberofHolidays + 1;
                        }
                    }

                    if (dataTableGetFixedHolidays.Rows.Count > 0)
                    {
                        // Only the first row of the weekday table is read, with the uppercased
                        // abbreviated day name as the column name. A value of 1 marks the day as a
                        // weekend and moves the date one more step.
                        if (Convert.ToInt32(dataTableGetFixedHolidays.Rows[0][dtfi.GetAbbreviatedDayName(dtFromDate.DayOfWeek).ToUpper()]) == 1)
                        {
                            dtFromDate = dtFromDate.AddDays(sub);
                            dtFromDate.ToString();
                            weekendCondition = true;
                        }
                        else
                        {
                            // The counter only advances in this branch. The currency list must
                            // therefore produce at least one weekday row, or no day is ever
                            // counted.
                            if (holidayCondition == false)
                                noOfBusinessDay = noOfBusinessDay + 1;
                        }
                    }
                }
                // The result is the date the walk ended on, not the calendar target computed from
                // the tenor.
                dtMaturityDate = dtFromDate;
                oWatch.Stop();

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityDateUsingBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateUsingBusinessDays: " + oWatch.ElapsedMilliseconds.ToString());
                }

                return Core_Date.PelroRioDate(dtMaturityDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Function to add days to the current date looking at the holidays and avoiding holidays while adding
        /// </summary>
        /// <param name="startDate">Date from which the new date has to be caculated</param>
        /// <param name="SoftTenorCode">Tenor/Soft tenor code for eg: in case of 1 week use 1W</param>
        /// <param name="holidayCurrencyCsv">Holiday currency codes in Comma seperated format. </param>
        /// <param name="IntersectionHolidayYN">Y to consider only the holidays common to the currencies.</param>
        /// <returns>New calculated business date</returns>
        public String GetMaturityDateUsingBusinessDaysNew(String startDate, String SoftTenorCode, String holidayCurrencyCsv,string IntersectionHolidayYN)
        {
            DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
            int noOfBusinessDay = 0;
            int sub = 1;
            string strSQLString = string.Empty;
            DateTime dtFromDate;
            DateTime dtMaturityDate = DateTime.Now;

            DataTable dataTableGetAllHolidays = null;
            DataTable dataTableGetFixedHolidays = null;

            DateTime dtFixedDate = DateTime.Now;
            int noOfDays = 0;
            Boolean holidayCondition = false;
            Boolean weekendCondition = false;

            int intNumberofHolidays = 0;
            try
            {
                // The same day-by-day walk as GetMaturityDateUsingBusinessDays. Here the calendar
                // target reached by the tenor is also kept in dtMaturityDate, so the holiday table
                // can be narrowed to the span between start and target when intersection is
                // requested.
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetMaturityDateUsingBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                int intValue;
                string strWorkingDayType;

                double docNum = 1;
                if (startDate == "" || SoftTenorCode == "")
                {
                    return Core_Date.PelroRioDate(dtMaturityDate).ToString();
                }
                dtFromDate = Convert.ToDateTime(startDate);
                if (double.TryParse(SoftTenorCode, out docNum))
                {
                    SoftTenorCode = SoftTenorCode + "D";
                }
                // The full holiday list and weekday table are loaded first. With
                // IntersectionHolidayYN starting with "Y", the holiday list is replaced further
                // down.
                dataTableGetAllHolidays = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencyCsv);
                dataTableGetFixedHolidays = oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);
                if (Regex.IsMatch(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]"))
                {
                    intValue = Convert.ToInt32(Regex.Split(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]")[0]);
                    strWorkingDayType = Regex.Match(SoftTenorCode, "[w]|[W]|[d]|[D]|[m]|[M]|[y]|[Y]").ToString();

                    if (intValue < 0)
                    {
                        sub = -1;
                    }
                    // Zero returns before the intersection step, so "0" or "0D" always uses the
                    // full holiday list. The intersected branch in
                    // GetMaturityDateForTenorBasedOnConventionsNew reaches this path when it
                    // passes "1B", because the first call then receives "0".
                    if (intValue == 0)
                    {
                        startDate = StaticScheduleGenFunctions.GetBusinessDay(Convert.ToDateTime(startDate), true, false, ref dataTableGetAllHolidays, ref dataTableGetFixedHolidays, ref changedDateDueToEOM).ToString();
                        return Core_Date.PelroRioDate(startDate);
                    }
                    switch (strWorkingDayType.ToUpper())
                    {

                        case "D":
                            // The calendar target is kept alongside the span, for example start
                            // 10-Mar plus "5D" gives target 15-Mar and a span of 5. The target
                            // only supplies the date range for the intersected holiday query
                            // below.
                            dtMaturityDate = Convert.ToDateTime(startDate).AddDays(intValue);
                            noOfDays = (dtMaturityDate - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "W":
                            dtMaturityDate = Convert.ToDateTime(startDate).AddDays(7 * intValue);
                            noOfDays = (dtMaturityDate - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "M":
                            dtMaturityDate = Convert.ToDateTime(startDate).AddMonths(intValue);
                            noOfDays = (dtMaturityDate - Convert.ToDateTime(startDate)).Days;
                            break;
                        case "Y":
                            dtMaturityDate = Convert.ToDateTime(startDate).AddMonths(12 * intValue);
                            noOfDays = (dtMaturityDate - Convert.ToDateTime(startDate)).Days;
                            break;
                    }
                }

                // Any value beginning with y or Y, such as "Yes", switches to the holidays that
                // GetAllHolidaysBetweenGivenDates returns with its final argument true.
                if (IntersectionHolidayYN.ToUpper().StartsWith("Y"))
                {
                    // The provider receives the earlier date first, so a backward tenor such as
                    // "-5D" queries from the target up to the start date.
                    if (Convert.ToDateTime(startDate) < dtMaturityDate)
                    {
                        dataTableGetAllHolidays = oDBProvider.GetAllHolidaysBetweenGivenDates(Convert.ToDateTime(startDate), dtMaturityDate, holidayCurrencyCsv, true);
                    }
                    else
                    {
                        dataTableGetAllHolidays = oDBProvider.GetAllHolidaysBetweenGivenDates(dtMaturityDate, Convert.ToDateTime(startDate), holidayCurrencyCsv, true);
                    }
                }

                // Direction is already held in sub, so the loop compares magnitudes only.
                noOfDays = Math.Abs(noOfDays);
                // The walk matches GetMaturityDateUsingBusinessDays step for step: a skipped
                // holiday or weekend moves the date without counting it, and the next pass checks
                // the new date in place.
                while (noOfBusinessDay != noOfDays)
                {

                    if (holidayCondition == false && weekendCondition == false)
                    {
                        dtFromDate = dtFromDate.AddDays(sub);
                    }
                    else
                    {
                        holidayCondition = false;
                        weekendCondition = false;
                    }

                    dtFromDate.ToString();
                    if (dataTableGetAllHolidays.Rows.Count > 0)
                    {
                        if (dataTableGetAllHolidays.Select("HolidayDate ='" + dtFromDate.ToShortDateString() + "'").Length > 0)
                        {
                            dtFromDate = dtFromDate.AddDays(sub);
                            dtFromDate.ToString();
                            holidayCondition = true;
                            intNumberofHolidays = intNumberofHolidays + 1;
                        }
                    }

                    if (dataTableGetFixedHolidays.Rows.Count > 0)
                    {
                        // The first row of the weekday table decides weekends, using the invariant
                        // uppercased abbreviated day name as the column name. The counter advances
                        // only in the else branch, so a currency list with no weekday row never
                        // counts a day.
                        if (Convert.ToInt32(dataTableGetFixedHolidays.Rows[0][dtfi.GetAbbreviatedDayName(dtFromDate.DayOfWeek).ToUpper()]) == 1)
                        {
                            dtFromDate = dtFromDate.AddDays(sub);
                            dtFromDate.ToString();
                            weekendCondition = true;
                        }
                        else
                        {
                            if (holidayCondition == false)
                                noOfBusinessDay = noOfBusinessDay + 1;
                        }
                    }
                }
                // The returned date is the end of the business-day walk. The calendar target held
                // earlier is replaced.
                dtMaturityDate = dtFromDate;

                oWatch.Stop();

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityDateUsingBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateUsingBusinessDays: " + oWatch.ElapsedMilliseconds.ToString());
                }

                return Core_Date.PelroRioDate(dtMaturityDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Moves back from the settlement date by the given number of business days to get the fixing date.
        /// </summary>
        /// <param name="startDate">Settlement date</param>
        /// <param name="SoftTenorCode">Number of business days (negative)</param>
        /// <returns>Fixing date</returns>
        public string GetFixingDateUsingSettlementDate(string startDate, string SoftTenorCode, DataTable offsetCurrencyDatabaleHoliday, DataTable offsetCurrencyDatabaleWeekend, DataTable fixingCurrencyDatatableHoliday, DataTable FixingCurrrencyDatableWeekend)
        {
            // The date and the tenor are converted before the try block. An unparsable value
            // therefore leaves as the raw conversion exception rather than
            // PelroRioServiceException.
            DateTime dtFromDate = Convert.ToDateTime(startDate);
            DateTime dtFixingDate = DateTime.Now;
            // The tenor arrives as a negative count and is turned positive: "-2" gives 2 business
            // days back.
            int noOfDays = -1 * Convert.ToInt32(SoftTenorCode);
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetFixingDateUsingSettlementDate: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                if (startDate == "" || SoftTenorCode == "")
                {
                    return Core_Date.PelroRioDate(dtFixingDate).ToString();
                }

                // For n days back, n-1 steps are taken on the offset calendar and the last step on
                // the fixing calendar. A count of 1, 0 or a positive input skips this loop and
                // still takes the single final step, so the result is always at least one business
                // day before the settlement date.
                if (noOfDays > 1)
                {
                    for (int i = 1; i <= noOfDays - 1; i++)
                    {
                        dtFromDate = dtFromDate.AddDays(-1);
                        // Each step goes back one day and keeps going while the offset currency's
                        // weekend or holiday table flags the date. Note the helper's argument
                        // order: weekend table first, then holiday table.
                        while (checkIfHolidayandWeekend(offsetCurrencyDatabaleWeekend, offsetCurrencyDatabaleHoliday, dtFromDate))
                        {
                            dtFromDate = dtFromDate.AddDays(-1);
                        }
                    }
                }

                // The final step is checked against the fixing currency tables. Trace from Monday
                // with "-2" and Saturday/Sunday weekends: the offset loop moves through Sunday and
                // Saturday to Friday, and the final step gives Thursday.
                dtFromDate = dtFromDate.AddDays(-1);
                while (checkIfHolidayandWeekend(FixingCurrrencyDatableWeekend, fixingCurrencyDatatableHoliday, dtFromDate))
                {
                    dtFromDate = dtFromDate.AddDays(-1);
                }
                dtFixingDate = dtFromDate;

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetFixingDateUsingSettlementDate: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(ms) for GetFixingDateUsingSettlementDate: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return Core_Date.PelroRioDate(dtFixingDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns requested date to settlement Date using active currency criteria
        /// </summary>
        /// <param name="StartDate">Start Date</param>
        /// <param name="SoftTenorCode">soft tenor code eg: 1W = 7 Days</param>
        /// <param name="HolidayCurrencyCsv">Active currencies List</param>
        /// <returns>Settlement Date</returns>
        public string GetMaturityDateForTenorBasedOnConventions(string StartDate, string SoftTenorCode, string HolidayCurrencyCsv, string dateCalculationConvention)
        {
            // The current time is the result for empty inputs. The convention code defaults to 1
            // and only changes when a month or year component appears.
            DateTime dtFinalDate = DateTime.Now;
            int intValue;
            string strWorkingDayType;
            Boolean bIsYearsortentorconsidered = false;

            int intDateCalConvention = 1;
            double docNum = 1;

            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                // The tenor is uppercased but spaces are kept, unlike GetMaturityDateForTenor, so
                // "1 M" does not form a component.
                SoftTenorCode = SoftTenorCode.ToUpper();
                if (StartDate == "" || SoftTenorCode == "")
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventions: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return Core_Date.PelroRioDate(dtFinalDate).ToString();
                }
                else
                {
                    // A plain number becomes a day tenor: "10" becomes "10D".
                    if (double.TryParse(SoftTenorCode, out docNum))
                    {
                        SoftTenorCode = SoftTenorCode + "D";
                    }
                    // Negative components are accepted here, so "-2D" moves back two calendar
                    // days.
                    if (Regex.IsMatch(SoftTenorCode, @"([-]{0,1}[0-9]+[DBWMY])+$"))
                    {
                        dtFinalDate = Convert.ToDateTime(StartDate);

                        foreach (Match match in Regex.Matches(SoftTenorCode, @"[-]{0,1}[0-9]+[DBWMY]"))
                        {
                            strWorkingDayType = Regex.Match(match.Value, "[DBWMY]").Value;
                            intValue = Convert.ToInt32(match.Value.Replace(strWorkingDayType, ""));

                            // A zero component ends the method with the original start date,
                            // unadjusted and without applying later components. "0D" and "1M0D"
                            // both return StartDate as given.
                            if (intValue == 0)
                            {
                                return Core_Date.PelroRioDate(StartDate);
                            }

                            // D and W move by calendar days, M and Y by months with month-end
                            // clamping, and B by business days, each applied to the date left by
                            // the previous component.
                            switch (strWorkingDayType.ToUpper())
                            {
                                case "D": dtFinalDate = dtFinalDate.AddDays(intValue);
                                    break;
                                case "W": dtFinalDate = dtFinalDate.AddDays(7 * intValue);
                                    break;
                                case "M": dtFinalDate = dtFinalDate.AddMonths(intValue);
                                    bIsYearsortentorconsidered = true;
                                    break;
                                case "Y": dtFinalDate = dtFinalDate.AddMonths(12 * intValue);
                                    bIsYearsortentorconsidered = true;
                                    break;
                                // B components use GetMaturityDateUsingBusinessDays with
                                // HolidayCurrencyCsv, counting on one calendar only.
                                case "B":
                                    dtFinalDate = Convert.ToDateTime(this.GetMaturityDateUsingBusinessDays(dtFinalDate.ToString(), intValue.ToString(), HolidayCurrencyCsv));
                                    break;
                            }
                            // The End and timing messages sit inside the loop, so a tenor with
                            // several components logs them once per component.
                            oWatch.Stop();
                            if (cfgDebugOn.Trim().Equals("Y"))
                            {
                                oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                                oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventions: " + oWatch.ElapsedMilliseconds.ToString());
                            }
                        }

                        // The convention text matters only for month or year tenors. Day, week and
                        // business-day tenors keep code 1.
                        if (bIsYearsortentorconsidered)
                        {
                            // Matching is on the uppercased text against these exact spellings,
                            // including "PRECEEDING". Anything else, such as "PRECEDING", falls to
                            // the default code 1. A null convention throws only when a month or
                            // year component is present.
                            switch (dateCalculationConvention.ToUpper())
                            {
                                case "MODIFIEDFOLLOWING":
                                case "MODIFIED FOLLOWING":
                                    intDateCalConvention = 1;
                                    break;
                                case "FOLLOWING":
                                    intDateCalConvention = 3;
                                    break;
                                case "PRECEEDING":
                                    intDateCalConvention = 4;
                                    break;
                                case "MODIFIEDPRECEEDING":
                                case "MODIFIED PRECEEDING":
                                    intDateCalConvention = 2;
                                    break;
                                // Code 5 is passed to GetHolidayDetails for no-adjustment
                                // requests.
                                case "NO ADJUSTMENT":
                                case "NOADJUSTMENT":
                                    intDateCalConvention = 5;
                                    break;
                                default:
                                    intDateCalConvention = 1;
                                    break;
                            }
                        }

                        // GetHolidayDetails receives the unadjusted date, the holiday currencies,
                        // the chosen code and the month flag, and its result is formatted for
                        // return.
                        return Core_Date.PelroRioDate(StaticScheduleGenFunctions.GetHolidayDetails(dtFinalDate, HolidayCurrencyCsv, intDateCalConvention, bIsYearsortentorconsidered));
                    }
                    else
                    {
                        oWatch.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventions: " + oWatch.ElapsedMilliseconds.ToString());
                        }
                        // Tenors without a trailing number-unit group are rejected. The catch
                        // wraps this in PelroRioServiceException.
                        throw new System.Exception("Invalid Tenor:" + SoftTenorCode);
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns requested date to settlement Date using active currency criteria
        /// </summary>
        /// <param name="StartDate">Start Date</param>
        /// <param name="SoftTenorCode">soft tenor code eg: 1W = 7 Days</param>
        /// <param name="FixingHolidayCurrencyCsv">Fixing holiday currencies</param>
        /// <param name="SettHolidayCurrencyCSV">Settlement holiday currencies</param>
        /// <returns>Settlement Date</returns>
        public string GetMaturityDateForTenorBasedOnConventionsNew(string StartDate, string SoftTenorCode, string FixingHolidayCurrencyCsv, string SettHolidayCurrencyCSV, string dateCalculationConvention, string IntersectionHolidayYN)
        {
            DateTime dtFinalDate = DateTime.Now;
            int intValue;
            string strWorkingDayType;
            Boolean bIsYearsortentorconsidered = false;
            double docNum = 1;
            // This check runs before the try block, so a null IntersectionHolidayYN leaves as
            // NullReferenceException rather than PelroRioServiceException. Any value starting with
            // y or Y means intersection.
            bool blnIsIntersectionHoliday = (IntersectionHolidayYN.ToUpper().StartsWith("Y") ? true :false);
            bool blnIsFollowing = false;
            // Both tables start empty and are filled only at the end, for the final business-day
            // roll of the computed date.
            DataTable dataTableGetAllHolidays = new DataTable();
            DataTable dataTableGetFixedHolidays = new DataTable();
            bool blnIsModFollowing = false;

            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetMaturityDateForTenorBasedOnConventionsNew: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                // Only uppercased, spaces kept: "1 M" does not form a component.
                SoftTenorCode = SoftTenorCode.ToUpper();
                if (StartDate == "" || SoftTenorCode == "")
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventionsNew: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventionsNew: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return Core_Date.PelroRioDate(dtFinalDate).ToString();
                }
                else
                {
                    // A plain number becomes a calendar-day tenor: "7" becomes "7D".
                    if (double.TryParse(SoftTenorCode, out docNum))
                    {
                        SoftTenorCode = SoftTenorCode + "D";
                    }
                    if (Regex.IsMatch(SoftTenorCode, @"([-]{0,1}[0-9]+[DBWMY])+$"))
                    {
                        dtFinalDate = Convert.ToDateTime(StartDate);

                        foreach (Match match in Regex.Matches(SoftTenorCode, @"[-]{0,1}[0-9]+[DBWMY]"))
                        {
                            strWorkingDayType = Regex.Match(match.Value, "[DBWMY]").Value;
                            intValue = Convert.ToInt32(match.Value.Replace(strWorkingDayType, ""));

                            // A zero component returns StartDate unchanged and unadjusted, and
                            // skips any later components.
                            if (intValue == 0)
                            {
                                return Core_Date.PelroRioDate(StartDate);
                            }

                            switch (strWorkingDayType.ToUpper())
                            {
                                case "D": dtFinalDate = dtFinalDate.AddDays(intValue);
                                    break;
                                case "W": dtFinalDate = dtFinalDate.AddDays(7 * intValue);
                                    break;
                                case "M": dtFinalDate = dtFinalDate.AddMonths(intValue);
                                    bIsYearsortentorconsidered = true;
                                    break;
                                case "Y": dtFinalDate = dtFinalDate.AddMonths(12 * intValue);
                                    bIsYearsortentorconsidered = true;
                                    break;
                                case "B":
                                   // Positive business days are split across two calendars: all
                                   // but the last day on the settlement currencies without
                                   // intersection, then the last day on the fixing currencies with
                                   // the caller's intersection flag. "3B" takes 2 days on
                                   // SettHolidayCurrencyCSV and then 1 on
                                   // FixingHolidayCurrencyCsv.
                                   if (intValue > 0)
                                   { 
                                       // For "1B" this passes "0", which
                                       // GetMaturityDateUsingBusinessDaysNew treats as a roll of
                                       // the date onto a settlement-calendar business day without
                                       // moving further.
                                       dtFinalDate = Convert.ToDateTime(this.GetMaturityDateUsingBusinessDaysNew(dtFinalDate.ToString(), (intValue - 1).ToString(), SettHolidayCurrencyCSV,"N"));
                                       // The final day is always counted on the fixing currencies,
                                       // so the resulting date is a fixing-calendar business day.
                                       // With intersection, only holidays common to those
                                       // currencies in the stepped range are avoided.
                                       dtFinalDate = Convert.ToDateTime(this.GetMaturityDateUsingBusinessDaysNew(dtFinalDate.ToString(), (1).ToString(), FixingHolidayCurrencyCsv, IntersectionHolidayYN));                                    
                                   }
                                   else if (intValue < 0)
                                   {
                                       // Backward business days mirror the positive case: "-3B"
                                       // goes back 2 days on the settlement calendar, then 1 more
                                       // on the fixing calendar.
                                       dtFinalDate = Convert.ToDateTime(this.GetMaturityDateUsingBusinessDaysNew(dtFinalDate.ToString(), (intValue+1).ToString(), SettHolidayCurrencyCSV, "N"));
                                       dtFinalDate = Convert.ToDateTime(this.GetMaturityDateUsingBusinessDaysNew(dtFinalDate.ToString(), (-1).ToString(), FixingHolidayCurrencyCsv, IntersectionHolidayYN));
                                   }
                                   else
                                   {
                                       dtFinalDate = Convert.ToDateTime(this.GetMaturityDateUsingBusinessDaysNew(dtFinalDate.ToString(), intValue.ToString(), SettHolidayCurrencyCSV, IntersectionHolidayYN));
                                   }
                                   break;
                            }
                            oWatch.Stop();
                            if (cfgDebugOn.Trim().Equals("Y"))
                            {
                                oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                                oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventions: " + oWatch.ElapsedMilliseconds.ToString());
                            }
                        }

                        // After the components, the date is rolled once more. For month and year
                        // tenors the convention text decides the roll. Otherwise the direction of
                        // the tenor does.
                        if (bIsYearsortentorconsidered)
                        {
                            // Substring tests: "MODIFIED FOLLOWING" sets both flags, "MODIFIED
                            // PRECEEDING" sets only the modified flag, and "FOLLOWING" sets only
                            // the following flag. An empty convention, as passed by the schedule
                            // code for B tenors, leaves both false.
                            blnIsModFollowing = (dateCalculationConvention.ToUpper().Contains("MODIFIED") ? true : false);
                            blnIsFollowing = (dateCalculationConvention.ToUpper().Contains("FOLLOWING") ? true : false);
                        }
                        else
                        {
                            // Without a month or year component, a date on or after the start
                            // rolls with the following flag set and an earlier date rolls with it
                            // cleared. A backward "-2B" is therefore adjusted backwards, and the
                            // modified flag stays false.
                            blnIsFollowing = (dtFinalDate < Convert.ToDateTime(StartDate) ? false : true);
                        }
                        // The holiday table covers only the single day dtFinalDate on the fixing
                        // currencies. The list is turned into the quoted form the provider
                        // expects: "USD,EUR" becomes "USD','EUR".
                        if (blnIsIntersectionHoliday)
                        {
                            dataTableGetAllHolidays = oDBProvider.GetIntersectedHolidayDetails(FixingHolidayCurrencyCsv.Replace(",", "','"), dtFinalDate, dtFinalDate,false);           
                        }
                        else
                        {
                            // Non-intersected holidays for the same single-day range are loaded
                            // into the table by ref through GetHolidayFromDB.
                            oDBProvider.GetHolidayFromDB(ref dataTableGetAllHolidays, FixingHolidayCurrencyCsv.Replace(",", "','"), dtFinalDate, dtFinalDate, false);
                        }
                        
                        // Weekday flags for the fixing currencies, used by GetBusinessDay to
                        // recognise weekends.
                        oDBProvider.GetWeekendFromDB(FixingHolidayCurrencyCsv.Replace(",", "','"), ref  dataTableGetFixedHolidays);
                        // GetBusinessDay rolls the computed date with the flags chosen above and
                        // may set changedDateDueToEOM by ref.
                        return Core_Date.PelroRioDate(StaticScheduleGenFunctions.GetBusinessDay(dtFinalDate, blnIsFollowing, blnIsModFollowing, ref dataTableGetAllHolidays, ref dataTableGetFixedHolidays, ref changedDateDueToEOM));
                    }
                    else
                    {
                        oWatch.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GetMaturityDateForTenorBasedOnConventions: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("Time Taken(ms) for GetMaturityDateForTenorBasedOnConventions: " + oWatch.ElapsedMilliseconds.ToString());
                        }
                        // Reached when the tenor lacks a trailing number-unit group, for example
                        // "1Q".
                        throw new System.Exception("Soft tenor Code should end with tenor code");
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns the expiry, calculated expiry, maturity and calculated maturity dates as a comma separated string.
        /// </summary>
        public string GetFinancialDates(string StrikeDate, string IssueDate, string Tenor, string Paymentshifter, string CalculationMethod, string ExpiryDate, string MaturityDate, string CalculatedExpiryDate, string CalculatedMaturityDate, string FixingHolidays, string PaymentHolidays, string Convention, string IntersectionHolidayFlag)
        {
            // A null or empty flag means "N". Otherwise only the first character counts: "yes"
            // becomes "Y", and "no" or "x" become "N".
            if (string.IsNullOrEmpty(IntersectionHolidayFlag)) { IntersectionHolidayFlag = "N"; } ;
            IntersectionHolidayFlag = Convert.ToString(IntersectionHolidayFlag.ToUpper()[0]);
            if(IntersectionHolidayFlag !="Y"){ IntersectionHolidayFlag  = "N";};
             // There is no try block here. Failures come from
             // GetMaturityDateForTenorBasedOnConventionsNew already wrapped in
             // PelroRioServiceException, but a null CalculationMethod or a null flag character
             // test throws directly.
             if (CalculationMethod.ToUpper().Contains("FIXING"))
             {
                 string Initial = string.Empty;
                 // Only the exact method ALIGNFIXINGSTOINITIALPAYMENT starts the fixing tenor from
                 // the issue date. Any other method containing FIXING starts from the strike date.
                 if (CalculationMethod.ToUpper()== "ALIGNFIXINGSTOINITIALPAYMENT")
                 {
                     Initial = IssueDate;
                 }
                 else
                 {
                     Initial = StrikeDate;
                 }
                 
                // Expiry is the start plus Tenor on the fixing holidays for both calendars, with
                // the normalised intersection flag.
                ExpiryDate = this.GetMaturityDateForTenorBasedOnConventionsNew(Initial, Tenor, FixingHolidays, FixingHolidays, Convention,IntersectionHolidayFlag);
                CalculatedExpiryDate = ExpiryDate;

                // When the caller's maturity still equals the previously calculated one, both are
                // replaced by the new calculation. When they differ, the caller's MaturityDate is
                // kept as given and only CalculatedMaturityDate is refreshed.
                if (MaturityDate == CalculatedMaturityDate)
                {
                    MaturityDate = this.GetMaturityDateForTenorBasedOnConventionsNew(ExpiryDate, Paymentshifter, PaymentHolidays, PaymentHolidays, Convention,"N");
                    CalculatedMaturityDate = MaturityDate;
                }
                else
                { CalculatedMaturityDate = this.GetMaturityDateForTenorBasedOnConventionsNew(ExpiryDate, Paymentshifter, PaymentHolidays, PaymentHolidays, Convention,"N"); }

            }
            else
            {
                // For other methods maturity comes first: issue date plus Tenor with
                // PaymentHolidays as the fixing calendar and FixingHolidays as the settlement
                // calendar, without intersection.
                MaturityDate = this.GetMaturityDateForTenorBasedOnConventionsNew(IssueDate, Tenor, PaymentHolidays, FixingHolidays, Convention,"N");
                CalculatedMaturityDate = MaturityDate;

                // Same rule as for maturity: a caller's expiry that differs from the previous
                // calculation is kept, and only CalculatedExpiryDate is refreshed.
                if (ExpiryDate == CalculatedExpiryDate)
                {
                    // Expiry is maturity shifted back by the payment shifter: "2B" becomes "-2B",
                    // counted on the payment calendar first and the fixing calendar for the last
                    // day, with intersection as requested.
                    ExpiryDate = this.GetMaturityDateForTenorBasedOnConventionsNew(MaturityDate, "-" + Paymentshifter, FixingHolidays, PaymentHolidays, Convention,IntersectionHolidayFlag);
                    CalculatedExpiryDate = ExpiryDate;
                }
                else
                {
                    CalculatedExpiryDate = this.GetMaturityDateForTenorBasedOnConventionsNew(MaturityDate, "-" + Paymentshifter, FixingHolidays, PaymentHolidays, Convention,IntersectionHolidayFlag);
                }
            }

            // Four dates joined by commas in this order: expiry, calculated expiry, maturity,
            // calculated maturity.
            return ExpiryDate + "," + CalculatedExpiryDate + "," + MaturityDate + "," + CalculatedMaturityDate;
        }

        /// <summary>
        /// Returns Date for an offset currency given the start Date
        /// </summary>
        /// <param name="scheduleCSV">Base schedule CSV containing all the data</param>
        /// <param name="fixingOrSettlement">fixing or settlement</param>
        /// <param name="offset">offset value by which the Date is to be determined</param>
        /// <returns>Date for an offseted day from the start date of the schedule(parameter).</returns>
        public string GetDateFromOffset(string scheduleCSV, string fixingOrSettlement, string offset)
        {
            // Stays empty unless a valid offset selects a date. An empty value makes the method
            // fall back to the schedule's first CSV field.
            string strOffsetDate = "";

            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetDateFromOffset: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                ScheduleText[] objScheduleText1;
                // The schedule may come from the static cache when SaveScheduleInMemory is
                // enabled.
                objScheduleText1 = GenerateScheduleFromCSV(scheduleCSV);
                int iOffsetIDX = 0;

                // Without generated rows, the first CSV field formatted as a date is returned as
                // the fallback.
                if (objScheduleText1 == null)
                {
                    return Core_Date.PelroRioDate(scheduleCSV.Split(';')[0]);
                }

                // A non-integer offset selects nothing, so the fallback start date is returned.
                if (int.TryParse(offset, out iOffsetIDX))
                {
                    // Fixing offsets are 1-based row positions: offset 1 is the first row's fixing
                    // date. An offset of 0 or more than the row count returns the start date.
                    if (fixingOrSettlement.ToUpper() == "FIXING")
                    {
                        if (iOffsetIDX == 0 || iOffsetIDX > objScheduleText1.Length) return Core_Date.PelroRioDate(scheduleCSV.Split(';')[0]);
                        strOffsetDate = objScheduleText1[iOffsetIDX - 1].FixingDate;
                    }
                    else
                    {

                        // Settlement offsets count distinct settlement dates in date order, not
                        // rows. Rows settling Mar, Mar, Jun give offset 1 = Mar and offset 2 =
                        // Jun.
                        var settlementDates = objScheduleText1.GroupBy(x => Convert.ToDateTime(x.SettlementDate))
                                                  .OrderBy(x => Convert.ToDateTime(x.Key))
                                                  .Select(x => x);
                        // The same 1-based bounds apply to the number of distinct settlement
                        // dates.
                        if (iOffsetIDX == 0 || iOffsetIDX > settlementDates.ToArray().Length) return Core_Date.PelroRioDate(scheduleCSV.Split(';')[0]);
                        // The group key is a DateTime, turned to text and reformatted through
                        // Core_Date.PelroRioDate.
                        strOffsetDate = Core_Date.PelroRioDate(settlementDates.ToArray()[iOffsetIDX - 1].Key.ToString());
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetDateFromOffset: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(ms) for GetDateFromOffset: " + oWatch.ElapsedMilliseconds.ToString());
                }

                // A selected fixing date is returned exactly as stored in the row, without
                // reformatting.
                if (strOffsetDate != "")
                {
                    return strOffsetDate;
                }
                else
                {
                    return Core_Date.PelroRioDate(scheduleCSV.Split(';')[0]);
                }
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// GenerateScheduleFromCSV for multiple schedules, catering hybrid schedule functionality.
        /// </summary>
        /// <param name="scheduleCSV">Schedule CSVs separated by '~'</param>
        /// <returns>Combined schedule rows</returns>
        public MultipleScheduleText[] GenerateScheduleFromMultipleCSV(string scheduleCSV)
        {
            ScheduleText[] objScheduleText1;
            MultipleScheduleText[] objMultiSchdText;
            int m = 0, count = 0, iArrDimMain = 0, lastIndexOfExistingSchedule = 0;
            string[] MultipleScheduleCSVMain;
            int[] intScheduleRowSumCounts, intScheduleLastRowindexes;
            string strFixingFrequencyExisting = "", strSettlementFrequencyExisting = "", strFixingFrequencyNew = "",
                strSettlementFrequencyNew = "";
            int intNumberOfMonthsFreqExisting = 0, intNumberOfMonthsFreqNew = 0, startOfExistingSchedule = 0;
            bool blnIncludeFollowingToFixingCalc = false;
            string strScheduleFixOrSett = "SET";
            int intFixingShifter = 0;
            bool blnSkipSettlement = false;
            bool bBlnHybrid;
            string strConventionForSchedule;
            int intSettlementShifter = 0;
            string strFixingHolidayCcyCsv = "";
            string strSettlementHolidayCcyCsv = "";

            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GenerateScheduleFromMultipleCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Multiple Schedule CSVs Received:-  " + scheduleCSV);
                }

                // A null or empty input returns null, and so does any failure, through the catch
                // at the end.
                if (string.IsNullOrEmpty(scheduleCSV)) { return null; };

                // Part 0 is the main schedule and later parts are dependent schedules. The
                // per-part arrays below store each part's row count and the running end index of
                // its rows in the combined array.
                MultipleScheduleCSVMain = scheduleCSV.Split('~');
                intScheduleRowSumCounts = new int[MultipleScheduleCSVMain.Length];
                intScheduleLastRowindexes = new int[MultipleScheduleCSVMain.Length];
                objMultiSchdText = new MultipleScheduleText[0];

                // An "OR" in field 14 of the main part turns on the realignment pass further down.
                // Replace removes every "OR" anywhere in that part's text, not only in field 14.
                if (MultipleScheduleCSVMain[0].Split(';')[14].Contains("OR"))
                {
                    blnIncludeFollowingToFixingCalc = true;
                    MultipleScheduleCSVMain[0] = MultipleScheduleCSVMain[0].Replace("OR", "");
                }

                // Field 15 of the main part is used as the day count convention when Days and DCF
                // are recomputed. A main part with fewer than 16 fields throws here, and the catch
                // returns null.
                string strDayCountConvention = MultipleScheduleCSVMain[0].Split(';')[15];
                // Field 7 is read as the fixing frequency and field 5 as the settlement frequency
                // of the main schedule.
                if (MultipleScheduleCSVMain[0].Split(';').Length > 14)
                {
                    strFixingFrequencyExisting = MultipleScheduleCSVMain[0].Split(';')[7];
                    strSettlementFrequencyExisting = MultipleScheduleCSVMain[0].Split(';')[5];
                }

                // For part 0 the "New" frequencies are still empty. The copy path below is then
                // taken only when the main part's frequencies are empty too.
                for (m = 0; m < MultipleScheduleCSVMain.Length; m++)
                {
                    if (m > 0)
                    {
                        strFixingFrequencyNew = MultipleScheduleCSVMain[m].Split(';')[7];
                        strSettlementFrequencyNew = MultipleScheduleCSVMain[m].Split(';')[5];
                    }

                    // When every fixing and settlement frequency involved is the same, the part is
                    // derived from rows already built instead of being generated.
                    if (strFixingFrequencyExisting.ToUpper() == strSettlementFrequencyExisting.ToUpper() && strFixingFrequencyNew.ToUpper() == strSettlementFrequencyNew.ToUpper() && strFixingFrequencyExisting.ToUpper() == strFixingFrequencyNew.ToUpper())
                    {
                        // GenerateScheduleFromAnotherSchedule receives the running end-index array
                        // as its count array, so its element 0, the main schedule's row count,
                        // sets how many rows the dependent schedule gets.
                        objScheduleText1 = GenerateScheduleFromAnotherSchedule(ref objMultiSchdText, ref intScheduleLastRowindexes, MultipleScheduleCSVMain[m]);
                    }
                    else
                    {
                        // Each part is a single schedule without '~', so GenerateScheduleFromCSV
                        // handles it directly and does not come back here.
                        objScheduleText1 = GenerateScheduleFromCSV(MultipleScheduleCSVMain[m]);
                    }

                    // The FIX or SET mode is recomputed per part. The realignment pass reads it
                    // after this loop, so there it holds the last part's mode for every part it
                    // adjusts.
                    if (MultipleScheduleCSVMain[m].Split(';')[14].Contains("FIX"))
                    { strScheduleFixOrSett = "FIX"; }
                    else { strScheduleFixOrSett = "SET"; }

                    // A part that produced no rows adds nothing, and its entries in both index
                    // arrays stay 0.
                    if (objScheduleText1 != null)
                    {
                        for (count = 0; count <= objScheduleText1.Length - 1; count++)
                        {
                            /** Increase the multi schd rows by 1 and loop through to initialize its class object**/
                            Array.Resize(ref objMultiSchdText, (iArrDimMain + 1));
                            // The combined array grows by one element per row. Dates, stub, days,
                            // DCF, notional, ID, strikes and option fields are copied from the
                            // part's row.
                            objMultiSchdText[iArrDimMain] = new MultipleScheduleText();

                            objMultiSchdText[iArrDimMain].StartDate = objScheduleText1[count].StartDate;
                            objMultiSchdText[iArrDimMain].EndDate = objScheduleText1[count].EndDate;
                            objMultiSchdText[iArrDimMain].FixingDate = objScheduleText1[count].FixingDate;
                            objMultiSchdText[iArrDimMain].SettlementDate = objScheduleText1[count].SettlementDate;
                            objMultiSchdText[iArrDimMain].StubPeriod = objScheduleText1[count].StubPeriod;
                            objMultiSchdText[iArrDimMain].Days = objScheduleText1[count].Days;
                            objMultiSchdText[iArrDimMain].DCF = objScheduleText1[count].DCF;
                            objMultiSchdText[iArrDimMain].Notional = objScheduleText1[count].Notional;
                            objMultiSchdText[iArrDimMain].ID = objScheduleText1[count].ID;
                            objMultiSchdText[iArrDimMain].Strike = objScheduleText1[count].Strike;
                            objMultiSchdText[iArrDimMain].LowerStrike = objScheduleText1[count].LowerStrike;
                            objMultiSchdText[iArrDimMain].UpperStrike = objScheduleText1[count].UpperStrike;
                            objMultiSchdText[iArrDimMain].Direction = objScheduleText1[count].Direction;
                            objMultiSchdText[iArrDimMain].CallPut = objScheduleText1[count].CallPut;
                            objMultiSchdText[iArrDimMain].OptionType = objScheduleText1[count].OptionType;
                            // The tag records the part index: "Schedule0" for the main rows,
                            // "Schedule1" and so on after it. GenerateScheduleFromCSV drops the
                            // "Schedule0" rows when it returns a multi-schedule result.
                            objMultiSchdText[iArrDimMain].ScheduleCode = "Schedule" + m;
                            
                            iArrDimMain++;
                        }

                        // With a 4-row main part and a 12-row second part, the row counts become
                        // [4, 12] and the end indexes [4, 16]. Rows of part m occupy indexes from
                        // the end index of part m-1 up to its own end index minus one.
                        intScheduleRowSumCounts[m] = objScheduleText1.Length;
                        intScheduleLastRowindexes[m] = iArrDimMain;
                    }
                }

                /************************************ Handling different scenarios for hybrid schedules ***************************/
                if (blnIncludeFollowingToFixingCalc)
                {
                    // Realignment runs for each dependent part against the main part, reading the
                    // same fixed field positions from every part.
                    for (m = 1; m < MultipleScheduleCSVMain.Length; m++)
                    {
                        strFixingFrequencyNew = MultipleScheduleCSVMain[m].Split(';')[7];
                        strSettlementFrequencyNew = MultipleScheduleCSVMain[m].Split(';')[5];

                        // Field 12 is the fixing shifter and field 13 the settlement shifter, both
                        // in business days. An empty field keeps the value from the previous part,
                        // starting at 0.
                        if (MultipleScheduleCSVMain[m].Split(';')[12] != "")
                        {
                            intFixingShifter = Convert.ToInt32(MultipleScheduleCSVMain[m].Split(';')[12]);
                        }

                        if (MultipleScheduleCSVMain[m].Split(';')[13] != "")
                        {
                            intSettlementShifter = Convert.ToInt32(MultipleScheduleCSVMain[m].Split(';')[13]);
                        }

                        // In field 14, character 0 equal to 'Y' selects the backward walk, and
                        // character 14 equal to 'Y' sets the skip-settlement mode. An empty field
                        // 14 makes the index read throw, and the whole method returns null.
                        strConventionForSchedule = MultipleScheduleCSVMain[m].Split(';')[14];
                        if (strConventionForSchedule.Length > 14)
                        { 
                            blnSkipSettlement = (strConventionForSchedule[14] == 'Y' ? true : false);
                        }
                        
                        bBlnHybrid = (strConventionForSchedule[0].Equals('Y'));
                        // Field 10 holds the fixing holiday currencies and field 9 the settlement
                        // holiday currencies, both passed to the business-day shifts below.
                        strFixingHolidayCcyCsv = MultipleScheduleCSVMain[m].Split(';')[10];
                        strSettlementHolidayCcyCsv = MultipleScheduleCSVMain[m].Split(';')[9];

                        // Realignment applies only when each schedule's fixing and settlement
                        // frequencies match each other.
                        if (strFixingFrequencyExisting.ToUpper() == strSettlementFrequencyExisting.ToUpper() && strFixingFrequencyNew.ToUpper() == strSettlementFrequencyNew.ToUpper())
                        {
                            // Named frequencies map to months between periods. For any other text
                            // the digits are extracted and the rows built so far are returned
                            // without realignment. Text with no digits, such as "WEEKLY", makes
                            // Convert.ToInt16("") throw, and the method returns null.
                            switch (strFixingFrequencyExisting.ToUpper())
                            {
                                case "MONTHLY":
                                    intNumberOfMonthsFreqExisting = 1;
                                    break;
                                case "BIMONTHLY":
                                    intNumberOfMonthsFreqExisting = 2;
                                    break;
                                case "QUARTERLY":
                                    intNumberOfMonthsFreqExisting = 3;
                                    break;
                                case "TRIANNUALLY":
                                    intNumberOfMonthsFreqExisting = 4;
                                    break;
                                case "SEMIANNUALLY":
                                    intNumberOfMonthsFreqExisting = 6;
                                    break;
                                case "ANNUALLY":
                                    intNumberOfMonthsFreqExisting = 12;
                                    break;
                                default:
                                    intNumberOfMonthsFreqExisting = Convert.ToInt16(Regex.Replace(strFixingFrequencyExisting.ToUpper(), "[^0-9.]", ""));
                                    return objMultiSchdText;
                            }

                            switch (strFixingFrequencyNew.ToUpper())
                            {
                                case "MONTHLY":
                                    intNumberOfMonthsFreqNew = 1;
                                    break;
                                case "BIMONTHLY":
                                    intNumberOfMonthsFreqNew = 2;
                                    break;
                                case "QUARTERLY":
                                    intNumberOfMonthsFreqNew = 3;
                                    break;
                                case "TRIANNUALLY":
                                    intNumberOfMonthsFreqNew = 4;
                                    break;
                                case "SEMIANNUALLY":
                                    intNumberOfMonthsFreqNew = 6;
                                    break;
                                case "ANNUALLY":
                                    intNumberOfMonthsFreqNew = 12;
                                    break;
                                default:
                                    intNumberOfMonthsFreqNew = Convert.ToInt16(Regex.Replace(strFixingFrequencyNew.ToUpper(), "[^0-9.]", ""));
                                    return objMultiSchdText;
                            }

                            /**Handle by removing common factors**/
                            while ((intNumberOfMonthsFreqNew % 2 == 0) & (intNumberOfMonthsFreqExisting % 2 == 0))
                            {
                                // Common factors of 2 and 3 are divided out so the pair becomes
                                // the smallest step ratio. Quarterly against annually, 3 and 12,
                                // becomes 1 and 4, and semiannually against annually, 6 and 12,
                                // becomes 1 and 2.
                                intNumberOfMonthsFreqNew = intNumberOfMonthsFreqNew / 2;
                                intNumberOfMonthsFreqExisting = intNumberOfMonthsFreqExisting / 2;
                            }

                            while ((intNumberOfMonthsFreqNew % 3 == 0) & (intNumberOfMonthsFreqExisting % 3 == 0))
                            {
                                intNumberOfMonthsFreqNew = intNumberOfMonthsFreqNew / 3;
                                intNumberOfMonthsFreqExisting = intNumberOfMonthsFreqExisting / 3;
                            }

                            // Given the earlier check, this holds only when the main and dependent
                            // fixing frequencies differ. Equal frequencies were already copied row
                            // for row by GenerateScheduleFromAnotherSchedule.
                            if (strFixingFrequencyExisting.ToUpper() != strSettlementFrequencyExisting.ToUpper() ||
                                strFixingFrequencyNew.ToUpper() != strSettlementFrequencyNew.ToUpper() ||
                                strFixingFrequencyExisting.ToUpper() != strFixingFrequencyNew.ToUpper())
                            {
                                // The forward walk starts at the beginning of both schedules. The
                                // other branch walks backwards from their ends.
                                if (!bBlnHybrid)
                                {
                                    // lastIndexOfExistingSchedule indexes main rows and steps by
                                    // the dependent part's reduced count. startOfExistingSchedule
                                    // indexes the dependent part's rows and steps by the main
                                    // part's reduced count.
                                    lastIndexOfExistingSchedule = intNumberOfMonthsFreqNew - 1;
                                    // Trace with a quarterly main of 4 rows (indexes 0-3) and a
                                    // monthly part of 12 rows (4-15), ratio 3 to 1: main index 0
                                    // pairs with part index 6, then 1 with 9 and 2 with 12. The
                                    // walk stops when the main index reaches 3, the main part's
                                    // last row.
                                    startOfExistingSchedule = intScheduleLastRowindexes[m - 1] - 1 + intNumberOfMonthsFreqExisting;

                                    while ((startOfExistingSchedule < intScheduleLastRowindexes[m] - 1 & lastIndexOfExistingSchedule < intScheduleLastRowindexes[0] - 1))
                                    {
                                        // In SET mode the dependent row takes the main row's
                                        // settlement date and its accrual end and the next row's
                                        // start are rebuilt around it. In FIX mode only the fixing
                                        // date is copied and a settlement date is derived from it.
                                        if (strScheduleFixOrSett == "SET" || strScheduleFixOrSett == "")
                                        {
                                            objMultiSchdText[startOfExistingSchedule].SettlementDate = objMultiSchdText[lastIndexOfExistingSchedule].SettlementDate;

                                            // With skip-settlement set, the accrual end is the
                                            // settlement date shifted back by the fixing shifter:
                                            // shifter 2 becomes "-2B", counted on the field 9
                                            // calendar and then the field 10 calendar with
                                            // intersection.
                                            if (blnSkipSettlement)
                                            {
                                                objMultiSchdText[startOfExistingSchedule].EndDate = GetMaturityDateForTenorBasedOnConventionsNew(objMultiSchdText[startOfExistingSchedule].SettlementDate, (-1 * intFixingShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "Y");
                                            }
                                            else
                                            {
                                                objMultiSchdText[startOfExistingSchedule].EndDate = objMultiSchdText[startOfExistingSchedule].SettlementDate;
                                            }

                                            // The following row starts where this one ends. Its
                                            // fixing date is either that end date or the
                                            // settlement date shifted back by the fixing shifter.
                                            if (startOfExistingSchedule < intScheduleLastRowindexes[m] - 1)
                                            {
                                                if (blnSkipSettlement)
                                                {
                                                    objMultiSchdText[startOfExistingSchedule + 1].StartDate = objMultiSchdText[startOfExistingSchedule].EndDate;
                                                    objMultiSchdText[startOfExistingSchedule + 1].FixingDate = objMultiSchdText[startOfExistingSchedule].EndDate;
                                                }
                                                else
                                                {
                                                    objMultiSchdText[startOfExistingSchedule + 1].StartDate = objMultiSchdText[startOfExistingSchedule].SettlementDate;
                                                    objMultiSchdText[startOfExistingSchedule + 1].FixingDate = GetMaturityDateForTenorBasedOnConventionsNew(objMultiSchdText[startOfExistingSchedule].SettlementDate, (-1 * intFixingShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "Y");
                                                }
                                            }

                                            // Days and DCF are recomputed for the new start and
                                            // end with the main part's field 15 convention and the
                                            // dependent fixing frequency. Days are rounded to a
                                            // whole number.
                                            objMultiSchdText[startOfExistingSchedule].Days = Math.Round(StaticScheduleGenFunctions.GetAccrualDays(Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].StartDate), Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].EndDate), strDayCountConvention, Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].EndDate)), 0);
                                            objMultiSchdText[startOfExistingSchedule].DCF = StaticScheduleGenFunctions.GetDCF(Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].StartDate), Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].EndDate), strDayCountConvention, strFixingFrequencyNew, 0, "", Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].EndDate));
                                        }
                                        else
                                        {
                                            // FIX mode takes the main fixing date and derives
                                            // settlement by moving forward by the settlement
                                            // shifter in business days, without intersection.
                                            objMultiSchdText[startOfExistingSchedule].FixingDate = objMultiSchdText[lastIndexOfExistingSchedule].FixingDate;
                                            objMultiSchdText[startOfExistingSchedule].SettlementDate = GetMaturityDateForTenorBasedOnConventionsNew(objMultiSchdText[startOfExistingSchedule].FixingDate, (intSettlementShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "N");                      
                                        }

                                        // Rows changed here are tagged "Updated". They are still
                                        // returned by GenerateScheduleFromCSV, which drops only
                                        // "Schedule0" rows.
                                        objMultiSchdText[startOfExistingSchedule].ScheduleCode = "Updated";

                                        // Both indexes advance by their reduced steps, so every
                                        // N-th dependent row lines up with every M-th main row.
                                        lastIndexOfExistingSchedule = lastIndexOfExistingSchedule + intNumberOfMonthsFreqNew;
                                        startOfExistingSchedule = startOfExistingSchedule + intNumberOfMonthsFreqExisting;
                                    }
                                }
                                else
                                {
                                    /*
                                    *  In case of main schedule fixings require align in settlements / bases off of 
                                    * settlement.
                                    * */
                                    lastIndexOfExistingSchedule = intScheduleLastRowindexes[0] - 1;
                                    // The backward walk starts from the last main row and the last
                                    // row of the dependent part. With the quarterly/monthly
                                    // example, main index 3 pairs with part index 15, then 2 with
                                    // 12 and 1 with 9. Main row 0 is never paired, since the walk
                                    // stops once its index reaches 0.
                                    startOfExistingSchedule = intScheduleLastRowindexes[m] - 1;

                                    // Both bounds must hold: the dependent index stays above the
                                    // previous part's end index and the main index above 0.
                                    while ((startOfExistingSchedule > intScheduleLastRowindexes[m - 1] & lastIndexOfExistingSchedule > 0))
                                    {
                                        if (strScheduleFixOrSett == "SET" || strScheduleFixOrSett == "")
                                        {
                                            // The same SET-mode rebuild as the forward walk is
                                            // applied at each paired position.
                                            objMultiSchdText[startOfExistingSchedule].SettlementDate = objMultiSchdText[lastIndexOfExistingSchedule].SettlementDate;
                                            if (blnSkipSettlement)
                                            {
                                                objMultiSchdText[startOfExistingSchedule].EndDate = GetMaturityDateForTenorBasedOnConventionsNew(objMultiSchdText[startOfExistingSchedule].SettlementDate, (-1 * intFixingShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "Y");
                                            }
                                            else
                                            {
                                                objMultiSchdText[startOfExistingSchedule].EndDate = objMultiSchdText[startOfExistingSchedule].SettlementDate;
                                            }

                                            if (startOfExistingSchedule < intScheduleLastRowindexes[m] - 1)
                                            {
                                                if (blnSkipSettlement)
                                                {
                                                    objMultiSchdText[startOfExistingSchedule + 1].StartDate = objMultiSchdText[startOfExistingSchedule].EndDate;
                                                    objMultiSchdText[startOfExistingSchedule + 1].FixingDate = objMultiSchdText[startOfExistingSchedule].EndDate;
                                                }
                                                else
                                                {
                                                    objMultiSchdText[startOfExistingSchedule + 1].StartDate = objMultiSchdText[startOfExistingSchedule].SettlementDate;
                                                    objMultiSchdText[startOfExistingSchedule + 1].FixingDate = GetMaturityDateForTenorBasedOnConventionsNew(objMultiSchdText[startOfExistingSchedule].SettlementDate, (-1 * intFixingShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "Y");
                                                }
                                            }

                                            objMultiSchdText[startOfExistingSchedule].Days = Math.Round(StaticScheduleGenFunctions.GetAccrualDays(Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].StartDate), Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].EndDate), strDayCountConvention, Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].EndDate)), 0);
                                            objMultiSchdText[startOfExistingSchedule].DCF = StaticScheduleGenFunctions.GetDCF(Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].StartDate), Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].EndDate), strDayCountConvention, strFixingFrequencyNew, 0, "", Convert.ToDateTime(objMultiSchdText[startOfExistingSchedule].EndDate));
                                        }
                                        else
                                        {
                                            // FIX mode: copy the main fixing date and derive
                                            // settlement forward by the settlement shifter.
                                            objMultiSchdText[startOfExistingSchedule].FixingDate = objMultiSchdText[lastIndexOfExistingSchedule].FixingDate;
                                            objMultiSchdText[startOfExistingSchedule].SettlementDate = GetMaturityDateForTenorBasedOnConventionsNew(objMultiSchdText[startOfExistingSchedule].FixingDate, (intSettlementShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "N");
                                        }
                                        objMultiSchdText[startOfExistingSchedule].ScheduleCode =  "Updated";
                                        // Both indexes move back by their reduced steps.
                                        lastIndexOfExistingSchedule = lastIndexOfExistingSchedule - intNumberOfMonthsFreqNew;
                                        startOfExistingSchedule = startOfExistingSchedule - intNumberOfMonthsFreqExisting;
                                    }
                                }
                            }
                        }
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GenerateScheduleFromMultipleCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromMultipleCSV: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return objMultiSchdText;
            }
            catch (System.Exception)
            {
                // All failures, including short parts, bad shifter text and index errors, are
                // reported as a null result rather than an exception.
                return null;
            }
        }

        /// <summary>
        /// Builds a schedule that follows the rows of the main schedule already generated.
        /// </summary>
        /// <param name="oBMultiSchd">Rows generated so far</param>
        /// <param name="ScheduleRowSumCounts">Cumulative row counts per schedule</param>
        /// <param name="scheduleCSV">Schedule CSV of the dependent schedule</param>
        /// <returns>Schedule rows</returns>
        private ScheduleText[] GenerateScheduleFromAnotherSchedule(ref MultipleScheduleText[] oBMultiSchd, ref int[] ScheduleRowSumCounts, string scheduleCSV)
        {
            // The dependent schedule has exactly as many rows as the main schedule. The count is
            // element 0 of the array passed in, the main part's end index, and row i pairs with
            // main row i.
            ScheduleText[] objScheduleText = new ScheduleText[ScheduleRowSumCounts[0]];
            int count = 0;
            // Field meanings follow GenerateScheduleFromMultipleCSV: 9 settlement holidays, 10
            // fixing holidays, 12 and 13 shifters, 14 mode flags, 15 day count convention, 7
            // fixing frequency.
            string[] strScheduleArray = scheduleCSV.Split(';');
            string strScheduleFixOrSett = "";
            int intFixingShifter = 0;
            int intSettlementShifter = 0;
            bool blnSkipSettlement = false;
            string strFixingHolidayCcyCsv = strScheduleArray[10];
            string strSettlementHolidayCcyCsv = strScheduleArray[9];
            string strDayCountConvention = strScheduleArray[15];
            string strFixingFrequency = strScheduleArray[7];

            // Field 14 containing FIX makes the dependent rows copy main fixing dates. Otherwise
            // they copy main settlement dates.
            if (strScheduleArray[14].Contains("FIX"))
            {
                strScheduleFixOrSett = "FIX";
            }
            else
            {
                strScheduleFixOrSett = "SET";
            }
            // Character 14 of field 14 equal to 'Y' sets the skip-settlement mode. A shorter field
            // leaves it off.
            if (strScheduleArray[14].Length > 14)
            {
                blnSkipSettlement = (strScheduleArray[14][14] == 'Y' ? true : false);
            }
            // Empty shifter fields keep 0. Non-numeric text throws, and the multi-schedule caller
            // turns that into a null result.
            if (strScheduleArray[12] != "")
            {
                intFixingShifter = Convert.ToInt32(strScheduleArray[12]);
            }
            if (strScheduleArray[13] != "")
            {
                intSettlementShifter = Convert.ToInt32(strScheduleArray[13]);
            }

            // Only the first row object is created here. Each later one is created one iteration
            // ahead, so the loop can write its start and fixing dates before reaching it.
            objScheduleText[0] = new ScheduleText();
            // A field 0 of the form "a|b" uses b as the first start date. Otherwise the whole
            // field is used.
            if (strScheduleArray[0].Contains("|"))
            {
                objScheduleText[0].StartDate = strScheduleArray[0].Split('|')[1];
            }
            else
            {
                objScheduleText[0].StartDate = strScheduleArray[0];
            }

            // In skip-settlement mode the first fixing equals the start. Otherwise it is the start
            // moved back by the fixing shifter in business days.
            if (blnSkipSettlement)
            {
                objScheduleText[0].FixingDate = objScheduleText[0].StartDate;
            }
            else
            {
                // Shifter 2 becomes "-2B": one business day back on the field 9 calendar, then one
                // on the field 10 calendar with intersection. A shifter of 0 gives "0B", which
                // returns the start date unchanged.
                objScheduleText[0].FixingDate = GetMaturityDateForTenorBasedOnConventionsNew(objScheduleText[0].StartDate, (-1 * intFixingShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "Y");
            }

            for (count = 0; count < objScheduleText.Length; count++)
            {
                // The next row is created while the current row is processed, so the last
                // iteration creates nothing beyond the array.
                if (count < ScheduleRowSumCounts[0] - 1)
                {
                    objScheduleText[count + 1] = new ScheduleText();
                }
                // Stub markers are copied from the paired main row.
                objScheduleText[count].StubPeriod = oBMultiSchd[count].StubPeriod;

                if (strScheduleFixOrSett == "SET" || strScheduleFixOrSett == "")
                {
                    // SET mode: the settlement date comes from the main row, and the accrual end
                    // equals it unless skip-settlement moves it back by the fixing shifter.
                    objScheduleText[count].SettlementDate = oBMultiSchd[count].SettlementDate;
                    if (blnSkipSettlement)
                    {
                        objScheduleText[count].EndDate = GetMaturityDateForTenorBasedOnConventionsNew(objScheduleText[count].SettlementDate, (-1 * intFixingShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "Y");
                    }
                    else
                    {
                        objScheduleText[count].EndDate = objScheduleText[count].SettlementDate;
                    }

                    // The following row starts at this row's end, with the same two fixing-date
                    // choices as the first row.
                    if (count < ScheduleRowSumCounts[0] - 1)
                    {
                        if (blnSkipSettlement)
                        {
                            objScheduleText[count + 1].StartDate = objScheduleText[count].EndDate;
                            objScheduleText[count + 1].FixingDate = objScheduleText[count].EndDate;
                        }
                        else
                        {
                            objScheduleText[count + 1].StartDate = objScheduleText[count].SettlementDate;
                            objScheduleText[count + 1].FixingDate = GetMaturityDateForTenorBasedOnConventionsNew(objScheduleText[count].SettlementDate, (-1 * intFixingShifter).ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "Y");
                        }
                    }

                    // Days and DCF are computed from the main row's StartDate and EndDate, so they
                    // follow the main schedule's periods with this schedule's field 15 convention
                    // and field 7 frequency.
                    objScheduleText[count].Days = Math.Round(StaticScheduleGenFunctions.GetAccrualDays(Convert.ToDateTime(oBMultiSchd[count].StartDate), Convert.ToDateTime(oBMultiSchd[count].EndDate), strDayCountConvention, Convert.ToDateTime(oBMultiSchd[count].EndDate)), 0);
                    objScheduleText[count].DCF = StaticScheduleGenFunctions.GetDCF(Convert.ToDateTime(oBMultiSchd[count].StartDate), Convert.ToDateTime(oBMultiSchd[count].EndDate), strDayCountConvention, strFixingFrequency, 0, "", Convert.ToDateTime(oBMultiSchd[count].EndDate));
                }
                else
                {
                    // FIX mode: the fixing date is copied and settlement is found by moving
                    // forward the settlement shifter in business days, without intersection.
                    objScheduleText[count].FixingDate = oBMultiSchd[count].FixingDate;
                    objScheduleText[count].SettlementDate = GetMaturityDateForTenorBasedOnConventionsNew(objScheduleText[count].FixingDate, intSettlementShifter.ToString() + "B", strFixingHolidayCcyCsv, strSettlementHolidayCcyCsv, "", "N");
                }
            }
            return objScheduleText;
        }

        /// <summary>
        /// Generates Schedule Array when ScheduleCSV String has been passed as parameter.
        /// </summary>
        /// <param name="scheduleCSV">Schedule CSV.</param>
        /// <returns>Schedule rows</returns>
        public PelroRio.DataContract.ScheduleGeneration.ScheduleText[] GenerateScheduleFromCSV(String scheduleCSV)
        {
            // Null or empty input returns null before any logging.
            if (string.IsNullOrEmpty(scheduleCSV)) { return null; };

            // The literal text "NULLVALUE", in any case and surrounded by any spaces, also means
            // no schedule.
            if(scheduleCSV.Trim().ToUpper()=="NULLVALUE") { return null; };
            // Text with '~' is a multi-schedule CSV. The combined rows come from
            // GenerateScheduleFromMultipleCSV and only the dependent parts are returned.
            if (scheduleCSV.Contains("~"))
            {
                try
                {
                    Stopwatch oWatch = Stopwatch.StartNew();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("Start of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Main schedule csv received:-  " + scheduleCSV);
                    }

                    PelroRio.DataContract.ScheduleGeneration.MultipleScheduleText[] rawTextSchedule = null;
                    // A null result from the multi-schedule builder makes the Length read below
                    // throw, and that surfaces as PelroRioServiceException.
                    rawTextSchedule = GenerateScheduleFromMultipleCSV(scheduleCSV);

                    ScheduleText[] objScheduleText = null; int rowCount = 0;
                    for (int j = 0; j <= rawTextSchedule.Length - 1; j++)
                    {
                        // Main rows come first in the combined array. The result array is sized at
                        // the first non-main row to hold everything after it. If every row is a
                        // main row, objScheduleText stays null and null is returned.
                        if (rawTextSchedule[j].ScheduleCode != "Schedule0")
                        {
                            if (rowCount == 0) { objScheduleText = new ScheduleText[rawTextSchedule.Length - j]; }

                            // Only dates, stub, days and DCF carry over. ID, notional, strike and
                            // option fields are left at their defaults in this path.
                            objScheduleText[rowCount] = new ScheduleText();
                            objScheduleText[rowCount].StartDate = rawTextSchedule[j].StartDate;
                            objScheduleText[rowCount].EndDate = rawTextSchedule[j].EndDate;
                            objScheduleText[rowCount].FixingDate = rawTextSchedule[j].FixingDate;
                            objScheduleText[rowCount].SettlementDate = rawTextSchedule[j].SettlementDate;
                            objScheduleText[rowCount].StubPeriod = rawTextSchedule[j].StubPeriod;
                            objScheduleText[rowCount].Days = rawTextSchedule[j].Days;
                            objScheduleText[rowCount].DCF = rawTextSchedule[j].DCF;
                            rowCount++;
                        }
                    }

                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End Call to static sched wrap function at:- " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return objScheduleText;
                }
                catch (System.Exception ex)
                {
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
                }
            }
            else
            {
                string[] strScheduleArray = null;
                DataTable dtScheduleTable = new DataTable();
                ScheduleText[] objScheduleText = null;
                string strCfgKey = string.Empty;
                Boolean dynDtInUse = false;

                try
                {
                    Stopwatch oWatch = Stopwatch.StartNew();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("Start of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("schedule csv received:-  " + scheduleCSV);
                    }

                    // Read on every call: Y or YES enables caching of the result, and a non-null
                    // value other than those empties the whole cache each time.
                    strCfgKey = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SaveScheduleInMemory", 0, "");
                    if (strCfgKey != null)
                    {
                        if (strCfgKey.ToUpper() == "YES" || strCfgKey.ToUpper() == "Y")
                        { dynDtInUse = true; }
                        else
                        { lock (scheduleDict) { scheduleDict.Clear(); } }
                    }

                    ScheduleText[] _tempscheduleTextData;
                    bool foundInMemory;
                    // The lookup happens under the dictionary lock. A hit returns the stored array
                    // without regenerating, and the shared frequency and settlement fields are
                    // left untouched.
                    lock (scheduleDict) { foundInMemory = scheduleDict.TryGetValue(scheduleCSV, out _tempscheduleTextData); }
                    if (foundInMemory)
                    {
                        oWatch.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                        }
                        return _tempscheduleTextData;
                    }
                    
                    if (string.IsNullOrEmpty(scheduleCSV)) { return null; };

                    strScheduleArray = scheduleCSV.Split(';');
                    // A CSV of exactly 16 fields gets an empty 17th, so index 16, the issue date
                    // convention, exists for the field loop.
                    if (strScheduleArray.Length == 16)
                    {
                        strScheduleArray = (scheduleCSV + ";").Split(';');
                    }

                    /**Initializing temp variable**/
                    string tempNotionalType = "NONE";
                    double tempNotionalAmount = 0;
                    double tempNotionalStepPct = 0;
                    double tempStrikeDifferential = 0;
                    double tempStrike = 0;
                    double tempLowerStrikeDifferential = 0;
                    double tempLowerStrike = 0;
                    double tempUpperStrikeDifferential = 0;
                    double tempUpperStrike = 0;
                    double currentStrike = 0;
                    double currentLowerStrike = 0;
                    double currentUpperStrike = 0;
                    string tempDirection = "";
                    string tempCallPut = "";
                    string tempOptionType = "";

                    DateTime tempStartSettlementDate = new DateTime();
                    DateTime tempEndSettlementDate = new DateTime();

                    bool tempIsScheduleValid = true;

                    DateTime tempeffDate = new DateTime();
                    DateTime tempexpDate = new DateTime();
                    DateTime temprdSettlementDate = new DateTime();

                    string strSettlementFreq = "";
                    string strFixingFreq = "";
                    string strDateConvention = "";
                    string strFixingFreqUserDef = "";
                    int intFixingShifter = 0;
                    int intSettlementShifter = 0;
                    int intSettlementLag = 0;
                    int intFixingLag = 0;
                    string strHolidays1 = "";
                    string strHolidays2 = "";
                    string strConvention = "";
                    string tempStubOptions = "";
                    string tempStubDirections = "";
                    string strIssueDateConvention = "";
                    string[] strArrTempSdEdSD;
                    string calcSharedMethod = "";
                    string tempEndDateType = "";
                    string strFixingDate = "";
                    string strSettlementDate = "";
                    string strStartDate = "";

                    // A field 1 of the form "fixing|settlement" is split. Field 1 then keeps the
                    // fixing date when field 14 contains FIX, else the settlement date, and both
                    // halves are written onto the last row at the end.
                    if (strScheduleArray[1].Contains("|"))
                    {
                        strFixingDate = strScheduleArray[1].Split('|')[0];
                        strSettlementDate = strScheduleArray[1].Split('|')[1];
                        if (strScheduleArray[14].Contains("FIX"))
                        {
                            strScheduleArray[1] = strFixingDate;
                        }
                        else
                        {
                            strScheduleArray[1] = strSettlementDate;
                        }
                    }

                    // A field 0 of the form "a|b" keeps a as the effective date. b is kept to
                    // override the first row's start date after generation.
                    if (strScheduleArray[0].Contains("|"))
                    {
                        strStartDate = strScheduleArray[0].Split('|')[1];
                        strScheduleArray[0] = strScheduleArray[0].Split('|')[0];
                    }

                    // These instance fields take fields 5 and 7 in uppercase. The field-0 to
                    // field-2 checks below read them, and the generators receive them by ref.
                    if (strScheduleArray.Length > 8)
                    {
                        settlementFrequency = strScheduleArray[5].ToUpper();
                        fixingFrequency = strScheduleArray[7].ToUpper();
                    }

                    // Each field index has its own parsing rule. Indexes 17 to 19 are not read
                    // here; fields 18 and 19 are read later as settlement counts.
                    for (int i = 0; i < strScheduleArray.Length; i++)
                    {

                        switch (i)
                        {
                            case 0:

                                // Fields 0 to 2 are required. An empty value marks the schedule
                                // invalid, and the method then returns null without generating.
                                if (!string.IsNullOrEmpty(strScheduleArray[i]))
                                {
                                    // For a MONTHLY/DAILY pair a value such as "date|settlement"
                                    // is split: the left part stays as the date and the right part
                                    // goes to the matching shared settlement field.
                                    if (settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY") && strScheduleArray[i].Contains("|"))
                                    {
                                        strArrTempSdEdSD = strScheduleArray[i].Split('|');
                                        strScheduleArray[i] = strArrTempSdEdSD[0];
                                        if (strArrTempSdEdSD.Length > 1)
                                        {
                                            DateTime dtTempSettDate1;
                                            if (DateTime.TryParse(strArrTempSdEdSD[1], out dtTempSettDate1))
                                            {
                                                if (dtTempSettDate1 == new DateTime()) tempIsScheduleValid = false;
                                                datSettlement = dtTempSettDate1.ToString();
                                            }
                                        }
                                    }

                                    DateTime dtTempSettDate;
                                    // A value that fails to parse is skipped, leaving the default
                                    // DateTime in tempeffDate. Only an empty value marks the
                                    // schedule invalid.
                                    if (!DateTime.TryParse(strScheduleArray[i], out dtTempSettDate)) continue;
                                    if (dtTempSettDate == new DateTime()) tempIsScheduleValid = false;
                                    tempeffDate = dtTempSettDate;
                                    continue;
                                }
                                tempIsScheduleValid = false;
                                break;
                            case 1:

                                if (!string.IsNullOrEmpty(strScheduleArray[i]))
                                {
                                    if (settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY") && strScheduleArray[i].Contains("|"))
                                    {
                                        strArrTempSdEdSD = strScheduleArray[i].Split('|');
                                        strScheduleArray[i] = strArrTempSdEdSD[0];
                                        if (strArrTempSdEdSD.Length > 1)
                                        {
                                            DateTime dtTempSettDate1;
                                            if (DateTime.TryParse(strArrTempSdEdSD[1], out dtTempSettDate1))
                                            {
                                                if (dtTempSettDate1 == new DateTime()) tempIsScheduleValid = false;
                                                datendSettlement = dtTempSettDate1.ToString();
                                            }
                                        }
                                    }

                                    DateTime dtTempSettDate;
                                    if (!DateTime.TryParse(strScheduleArray[i], out dtTempSettDate)) continue;
                                    if (dtTempSettDate == new DateTime()) tempIsScheduleValid = false;
                                    tempexpDate = dtTempSettDate;
                                    continue;
                                }
                                tempIsScheduleValid = false;
                                break;
                            case 2:
                                if (!string.IsNullOrEmpty(strScheduleArray[i]))
                                {
                                    if (settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY") && strScheduleArray[i].Contains("|"))
                                    {
                                        strArrTempSdEdSD = strScheduleArray[i].Split('|');
                                        strScheduleArray[i] = strArrTempSdEdSD[0];
                                        if (strArrTempSdEdSD.Length > 1)
                                        {
                                            DateTime dtTempSettDate1;
                                            if (DateTime.TryParse(strArrTempSdEdSD[1], out dtTempSettDate1))
                                            {
                                                if (dtTempSettDate1 == new DateTime()) tempIsScheduleValid = false;
                                                datenduSettlement = dtTempSettDate1.ToString();
                                            }
                                        }
                                    }

                                    DateTime dtTempSettDate;
                                    if (!DateTime.TryParse(strScheduleArray[i], out dtTempSettDate)) continue;
                                    if (dtTempSettDate == new DateTime()) tempIsScheduleValid = false;
                                    temprdSettlementDate = dtTempSettDate;
                                    continue;
                                }
                                tempIsScheduleValid = false;
                                break;
                            // Field 3 is passed to SchedWrap as the settlement frequency, field 4
                            // as the fixing frequency and field 5 as the user-defined fixing
                            // frequency, all uppercased. These differ from the field 5 and 7
                            // values held in the instance fields.
                            case 3:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                strSettlementFreq = strScheduleArray[i].ToUpper();
                                continue;
                            case 4:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                strFixingFreq = strScheduleArray[i].ToUpper();
                                continue;
                            case 5:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                strFixingFreqUserDef = strScheduleArray[i].ToUpper();
                                continue;
                            case 6:
                                // Lag and shifter fields keep 0 when empty or non-numeric. A
                                // failed TryParse already writes 0, and the else restates it.
                                if (string.IsNullOrEmpty(strScheduleArray[i]) || int.TryParse(strScheduleArray[i], out intSettlementLag)) continue;
                                else { intSettlementLag = 0; }
                                continue;
                            case 7:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                strDateConvention = strScheduleArray[i].ToUpper();
                                continue;
                            case 8:
                                if (string.IsNullOrEmpty(strScheduleArray[i]) || int.TryParse(strScheduleArray[i], out intFixingLag)) continue;
                                else { intFixingLag = 0; }
                                continue;
                            case 9:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                strHolidays1 = strScheduleArray[i].ToUpper();
                                continue;
                            case 10:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                strHolidays2 = strScheduleArray[i].ToUpper();
                                continue;
                            case 11:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                strConvention = strScheduleArray[i].ToUpper();
                                continue;
                            case 12:
                                if (string.IsNullOrEmpty(strScheduleArray[i]) || int.TryParse(strScheduleArray[i], out intFixingShifter)) continue;
                                else { intFixingShifter = 0; }
                                continue;
                            case 13:
                                if (string.IsNullOrEmpty(strScheduleArray[i]) || int.TryParse(strScheduleArray[i], out intSettlementShifter)) continue;
                                else { intSettlementShifter = 0; }
                                continue;
                            // Field 14 carries tokens inside the stub options: "AF" sets
                            // calcSharedMethod and "FIX" sets the end date type, and both tokens
                            // are removed before the remaining text becomes the stub options.
                            case 14:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                if (strScheduleArray[i].ToUpper().Contains("AF"))
                                {
                                    calcSharedMethod = "AF";
                                    strScheduleArray[i] = strScheduleArray[i].Replace("AF", "");
                                }
                                if (strScheduleArray[i].ToUpper().Contains("FIX"))
                                {
                                    tempEndDateType = "FIX";
                                    strScheduleArray[i] = strScheduleArray[i].Replace("FIX", "");
                                }
                                tempStubOptions = strScheduleArray[i].ToUpper();
                                continue;
                            case 15:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                tempStubDirections = strScheduleArray[i].ToUpper();
                                continue;
                            case 16:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                strIssueDateConvention = strScheduleArray[i].ToUpper();
                                continue;
                            case 20:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                tempNotionalType = strScheduleArray[i].ToUpper();
                                continue;
                            case 21:
                                if (string.IsNullOrEmpty(strScheduleArray[i]) || double.TryParse(strScheduleArray[i], out tempNotionalAmount)) continue;
                                else { tempNotionalAmount = 0; }
                                continue;
                            // Field 22 is the notional step. A value such as "5%" is taken as 5
                            // percent. A plain amount is turned into a percentage of the field 21
                            // notional, which the loop has already read: step 50000 on notional
                            // 1000000 gives 5.
                            case 22:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                if (strScheduleArray[i] != "" && strScheduleArray[i] != "0")
                                {
                                    if (strScheduleArray[i].Contains("%"))
                                    {
                                        if (!double.TryParse(strScheduleArray[i].Replace("%", ""), out tempNotionalStepPct)) tempNotionalStepPct = 0;
                                    }
                                    else
                                    {
                                        if (!double.TryParse(strScheduleArray[i], out tempNotionalStepPct)) tempNotionalStepPct = 0;
                                        tempNotionalStepPct = tempNotionalStepPct / tempNotionalAmount * 100;
                                    }
                                }
                                else tempNotionalStepPct = 0;
                                continue;
                            case 23:
                                if (string.IsNullOrEmpty(strScheduleArray[i]) || double.TryParse(strScheduleArray[i], out tempStrike)) continue;
                                else { tempStrike = 0; }
                                continue;
                            // A percent strike difference is relative to the field 23 strike read
                            // just before it: "5%" on strike 100 gives 5. A plain number is used
                            // as given.
                            case 24:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                if (strScheduleArray[i].Contains("%"))
                                {
                                    if (!double.TryParse(strScheduleArray[i].Replace("%", ""), out tempStrikeDifferential)) tempStrikeDifferential = 0;
                                    tempStrikeDifferential = tempStrikeDifferential / 100 * tempStrike;
                                }
                                else
                                {
                                    if (!double.TryParse(strScheduleArray[i], out tempStrikeDifferential)) tempStrikeDifferential = 0;
                                }
                                continue;
                            // A percent lower-strike difference reads ahead to field 26 for its
                            // base: "10%" with lower strike 80 gives 8. Field 27 does the same
                            // with field 28 for the upper strike.
                            case 25:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                if (strScheduleArray[i] != "" && strScheduleArray[i] != "0")
                                {
                                    if (strScheduleArray[i].Contains("%"))
                                    {
                                        if (!double.TryParse(strScheduleArray[i].Replace("%", ""), out tempLowerStrikeDifferential)) tempLowerStrikeDifferential = 0;
                                        if (strScheduleArray.Length <= i + 1 || !double.TryParse(strScheduleArray[i + 1], out tempLowerStrike)) tempLowerStrike = 0;
                                        tempLowerStrikeDifferential = tempLowerStrikeDifferential / 100 * tempLowerStrike;
                                    }
                                    else
                                    {
                                        if (!double.TryParse(strScheduleArray[i], out tempLowerStrikeDifferential)) tempLowerStrikeDifferential = 0;
                                    }
                                }
                                else tempLowerStrikeDifferential = 0;
                                continue;
                            case 26:
                                if (string.IsNullOrEmpty(strScheduleArray[i]) || double.TryParse(strScheduleArray[i], out tempLowerStrike)) continue;
                                else { tempLowerStrike = 0; }
                                continue;
                            case 27:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                if (strScheduleArray[i] != "" && strScheduleArray[i] != "0")
                                {
                                    if (strScheduleArray[i].Contains("%"))
                                    {
                                        if (!double.TryParse(strScheduleArray[i].Replace("%", ""), out tempUpperStrikeDifferential)) tempUpperStrikeDifferential = 0;
                                        if (strScheduleArray.Length <= i + 1 || !double.TryParse(strScheduleArray[i + 1], out tempUpperStrike)) tempUpperStrike = 0;
                                        tempUpperStrikeDifferential = tempUpperStrikeDifferential / 100 * tempUpperStrike;
                                    }
                                    else
                                    {
                                        if (!double.TryParse(strScheduleArray[i], out tempUpperStrikeDifferential)) tempUpperStrikeDifferential = 0;
                                    }
                                }
                                else tempUpperStrikeDifferential = 0;
                                continue;
                            case 28:
                                if (string.IsNullOrEmpty(strScheduleArray[i]) || double.TryParse(strScheduleArray[i], out tempUpperStrike)) continue;
                                else { tempUpperStrike = 0; }
                                continue;
                            case 29:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                tempDirection = strScheduleArray[i];
                                continue;
                            case 30:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                tempCallPut = strScheduleArray[i];
                                continue;
                            case 31:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                tempOptionType = strScheduleArray[i];
                                continue;
                            // Fields 32 and 33 are optional settlement date overrides. Parse
                            // failures are ignored and leave the defaults.
                            case 32:
                                if (string.IsNullOrEmpty(strScheduleArray[i])) continue;
                                {
                                    DateTime dtTempSettDate;
                                    if (DateTime.TryParse(strScheduleArray[i], out dtTempSettDate))
                                        tempStartSettlementDate = dtTempSettDate;
                                }
                                continue;
                            case 33:
                                if (!string.IsNullOrEmpty(strScheduleArray[i]))
                                {
                                    DateTime dtTempSettDate;
                                    if (DateTime.TryParse(strScheduleArray[i], out dtTempSettDate))
                                        tempEndSettlementDate = dtTempSettDate;
                                }
                                continue;
                            default:
                                continue;
                        }
                    }

                    // A field 32 date replaces the effective date. A field 33 date replaces both
                    // the expiry date and the end settlement date.
                    if (tempStartSettlementDate != new DateTime()) tempeffDate = tempStartSettlementDate;
                    if (tempEndSettlementDate != new DateTime())
                    {
                        temprdSettlementDate = tempEndSettlementDate;
                        tempexpDate = tempEndSettlementDate;
                    }

                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("Call to static sched wrap function at:- " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    }

                    // Generation needs at least 16 fields and valid required dates. Otherwise the
                    // shared fields are reset and null is returned.
                    if (strScheduleArray.Length >= 16 & tempIsScheduleValid)
                    {
                        // "MONTH END" or "MONTHEND" anywhere in the uppercased CSV sends the whole
                        // text to GetHybridSchedule instead of SchedWrap.
                        if (scheduleCSV.ToUpper().Contains("MONTH END") | scheduleCSV.ToUpper().Contains("MONTHEND"))
                        {
                            dtScheduleTable = StaticScheduleGenFunctions.GetHybridSchedule(scheduleCSV, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                        }
                        else if (strScheduleArray.Length > 19)
                        {
                            // With more than 19 fields, field 19 must be non-zero for any rows to
                            // be generated. Zero leaves the empty table, and null is returned.
                            // Equal raw text in field 0 and field 1 or field 2 clears the
                            // generated rows.
                            if (Convert.ToInt16(strScheduleArray[19]) != 0) { dtScheduleTable = StaticScheduleGenFunctions.SchedWrap(tempeffDate, tempexpDate, temprdSettlementDate, strSettlementFreq, strFixingFreq, strFixingFreqUserDef, intSettlementLag, strDateConvention, intFixingLag, strHolidays1, strHolidays2, strConvention, intFixingShifter, intSettlementShifter, tempStubOptions, tempStubDirections, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM, strIssueDateConvention, calcSharedMethod, tempEndDateType); if (strScheduleArray[0] == strScheduleArray[1] | strScheduleArray[0] == strScheduleArray[2]) { dtScheduleTable.Rows.Clear(); } }
                        }
                        else { dtScheduleTable = StaticScheduleGenFunctions.SchedWrap(tempeffDate, tempexpDate, temprdSettlementDate, strSettlementFreq, strFixingFreq, strFixingFreqUserDef, intSettlementLag, strDateConvention, intFixingLag, strHolidays1, strHolidays2, strConvention, intFixingShifter, intSettlementShifter, tempStubOptions, tempStubDirections, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM, strIssueDateConvention, calcSharedMethod, tempEndDateType); if (strScheduleArray[0] == strScheduleArray[1] | strScheduleArray[0] == strScheduleArray[2]) { dtScheduleTable.Rows.Clear(); } }
                    }
                    else
                    {
                        // Invalid input resets the shared frequency, month-end and settlement
                        // fields so later calls on this instance start clean.
                        oWatch.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End Call to static sched wrap function at:- " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                        }
                        changedDateDueToEOM = false;
                        settlementFrequency = "";
                        fixingFrequency = "";
                        datSettlement = "";
                        datendSettlement = "";
                        datenduSettlement = "";
                        return null;
                    }
 
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End Call to static sched wrap function at:- " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    }

                    if (dtScheduleTable != null)
                    {
                        if (dtScheduleTable.Rows.Count != 0)
                        {
                            int iOldSetID = -1;

                            // Distinct settlement values in table order. Their positions serve as
                            // settlement numbers for the range selection below.
                            object[] oResult_gsd = dtScheduleTable.Rows.Cast<DataRow>().Select(dRow => dRow["Settlement"]).Distinct().ToArray();
                                         
                            Int16 tempConv =
                                Convert.ToInt16(
                                    Math.Ceiling(
                                        Convert.ToDouble(
                                            dtScheduleTable.Rows.Cast<DataRow>().Select(dRow => dRow["Fixing"]).Distinct().ToArray().Length)/
                                                        Convert.ToDouble(oResult_gsd.Length)));

                            // The number of distinct settlement dates bounds the end count.
                            iOldSetID = oResult_gsd.Length;
                            objScheduleText = new ScheduleText[dtScheduleTable.Rows.Count];

                            // With 19 or fewer fields every generated row is returned in order.
                            if (strScheduleArray.Length <= 19)
                            {

                                for (int i = 0; i < dtScheduleTable.Rows.Count; i++)
                                {
                                    objScheduleText[i] = new ScheduleText();
                                    objScheduleText[i].StartDate = dtScheduleTable.Rows[i]["Start_Date"].ToString();
                                    objScheduleText[i].EndDate = dtScheduleTable.Rows[i]["End_Date"].ToString();
                                    objScheduleText[i].FixingDate = dtScheduleTable.Rows[i]["Fixing"].ToString();
                                    objScheduleText[i].SettlementDate = dtScheduleTable.Rows[i]["Settlement"].ToString();
                                    objScheduleText[i].StubPeriod = dtScheduleTable.Rows[i]["StubPeriod"].ToString();
                                    objScheduleText[i].Days = Convert.ToDouble(dtScheduleTable.Rows[i]["Days"]);
                                    objScheduleText[i].DCF = Convert.ToDouble(dtScheduleTable.Rows[i]["DCF"]);

                                }
                            }
                            else
                            {
                                int startCount = -1,
                                    endCount = -1;
                                // Field 18 is the start count and field 19 the end count, both
                                // 1-based settlement numbers. Non-numeric text throws and is
                                // wrapped.
                                startCount = Convert.ToInt16(strScheduleArray[18]);
                                endCount = Convert.ToInt16(strScheduleArray[19]);

                                // Start 0 keeps rows up to and including the end-th distinct
                                // settlement. With settlements Mar, Jun, Sep, Dec and end 2, rows
                                // settling on or before Jun are kept. The copy stops at the first
                                // row settling later, so rows are expected in settlement order.
                                if (startCount == 0)
                                {
                                    objScheduleText = new ScheduleText[0];
                                    int count;
                                    count = 0;
                                    if (endCount != 0 && endCount <= iOldSetID)
                                    {
                                        // An end count of 0 or above the number of settlements
                                        // copies nothing, and null is returned below.
                                        for (; (count < dtScheduleTable.Rows.Count) && (Convert.ToDateTime(dtScheduleTable.Rows[count]["Settlement"].ToString()) <= Convert.ToDateTime(oResult_gsd[endCount - 1])); count++)
                                        {
                                            Array.Resize(ref objScheduleText, count + 1);
                                            objScheduleText[count] = new ScheduleText();
                                            objScheduleText[count].StartDate = dtScheduleTable.Rows[count]["Start_Date"].ToString();
                                            objScheduleText[count].EndDate = dtScheduleTable.Rows[count]["End_Date"].ToString();
                                            objScheduleText[count].FixingDate = dtScheduleTable.Rows[count]["Fixing"].ToString();
                                            objScheduleText[count].SettlementDate = dtScheduleTable.Rows[count]["Settlement"].ToString();
                                            objScheduleText[count].StubPeriod = dtScheduleTable.Rows[count]["StubPeriod"].ToString();
                                            objScheduleText[count].Days = Convert.ToDouble(dtScheduleTable.Rows[count]["Days"]);
                                            objScheduleText[count].DCF = Convert.ToDouble(dtScheduleTable.Rows[count]["DCF"]);
                                        }
                                    }

                                    if (count == 0)
                                    {
                                        changedDateDueToEOM = false;
                                        settlementFrequency = "";
                                        fixingFrequency = "";
                                        datSettlement = "";
                                        datendSettlement = "";
                                        datenduSettlement = "";
                                        oWatch.Stop();
                                        if (cfgDebugOn.Trim().Equals("Y"))
                                        {
                                            oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                                            oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                                        }
                                        return null;
                                    }
                                }
                                else if (startCount != 0)
                                {
                                    // A non-zero start count keeps every row after the start-th
                                    // distinct settlement. The end count only decides whether any
                                    // rows are taken (start must not exceed end). It does not cut
                                    // off rows after that.
                                    objScheduleText = new ScheduleText[0];
                                    int count;
                                    count = 0;
                                    int startcount1 = 0;
                                    if (startCount <= endCount)
                                    {
                                        // Advances startcount1 past the rows settling on or before
                                        // the start-th settlement. With start 2 and settlements
                                        // Mar, Jun, Sep, copying begins at the first row settling
                                        // in Sep.
                                        for (; (startcount1 < dtScheduleTable.Rows.Count) && (Convert.ToDateTime(dtScheduleTable.Rows[startcount1]["Settlement"].ToString()) <= Convert.ToDateTime(oResult_gsd[startCount - 1])); startcount1++) ;
                                        for (int i = startcount1; i < (dtScheduleTable.Rows.Count); i++)
                                        {

                                            Array.Resize(ref objScheduleText, count + 1);
                                            objScheduleText[count] = new ScheduleText();
                                            objScheduleText[count].StartDate = dtScheduleTable.Rows[i]["Start_Date"].ToString();
                                            objScheduleText[count].EndDate = dtScheduleTable.Rows[i]["End_Date"].ToString();
                                            objScheduleText[count].FixingDate = dtScheduleTable.Rows[i]["Fixing"].ToString();
                                            objScheduleText[count].SettlementDate = dtScheduleTable.Rows[i]["Settlement"].ToString();
                                            objScheduleText[count].StubPeriod = dtScheduleTable.Rows[i]["StubPeriod"].ToString();
                                            objScheduleText[count].Days = Convert.ToDouble(dtScheduleTable.Rows[i]["Days"]);
                                            objScheduleText[count].DCF = Convert.ToDouble(dtScheduleTable.Rows[i]["DCF"]);
                                            count = count + 1;
                                        }
                                    }

                                    if (count == 0)
                                    {
                                        oWatch.Stop();
                                        if (cfgDebugOn.Trim().Equals("Y"))
                                        {
                                            oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                                            oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                                        }
                                        changedDateDueToEOM = false;
                                        settlementFrequency = "";
                                        fixingFrequency = "";
                                        datSettlement = "";
                                        datendSettlement = "";
                                        datenduSettlement = "";
                                        return null;
                                    }
                                }
                            }
                        }
                        else
                        {
                            oWatch.Stop();
                            if (cfgDebugOn.Trim().Equals("Y"))
                            {
                                oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                                oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                            }
                            changedDateDueToEOM = false;
                            settlementFrequency = "";
                            fixingFrequency = "";
                            datSettlement = "";
                            datendSettlement = "";
                            datenduSettlement = "";
                            return null;
                        }
                    }
                    else
                    {
                        oWatch.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                        }
                        return null;
                    }

                    // Notionals are filled only when field 20 names a type. The default "NONE"
                    // leaves them unset.
                    if (tempNotionalType.ToUpper() != "NONE")
                    {
                        GenerateFixingNotional(ref objScheduleText, tempNotionalType, tempNotionalAmount, tempNotionalStepPct);
                    }

                    // Every row gets a 1-based ID. Strike fields are filled only when the CSV has
                    // more than 23 fields. Otherwise they are "0" and the option texts are empty.
                    currentStrike = tempStrike;
                    currentLowerStrike = tempLowerStrike;
                    currentUpperStrike = tempUpperStrike;
                    for (int i = 0; i < objScheduleText.Length; i++)
                    {
                        objScheduleText[i].ID = (i + 1);
                        if (strScheduleArray.Length > 23)
                        {
                            objScheduleText[i].Strike = currentStrike.ToString();
                            objScheduleText[i].LowerStrike = currentLowerStrike.ToString();
                            objScheduleText[i].UpperStrike = currentUpperStrike.ToString();
                            objScheduleText[i].Direction = tempDirection;
                            objScheduleText[i].CallPut = tempCallPut;
                            objScheduleText[i].OptionType = tempOptionType;

                            // The first row takes the base strikes and every later row takes base
                            // plus difference, not a running sum: strike 100 with difference 5
                            // gives 100, 105, 105 and so on.
                            currentStrike = tempStrike + tempStrikeDifferential;
                            currentLowerStrike = tempLowerStrike + tempLowerStrikeDifferential;
                            currentUpperStrike = tempUpperStrike + tempUpperStrikeDifferential;
                        }
                        else
                        {
                            objScheduleText[i].Strike = "0"; 
                            objScheduleText[i].LowerStrike = "0"; 
                            objScheduleText[i].UpperStrike = "0";
                            objScheduleText[i].Direction = "";
                            objScheduleText[i].CallPut = "";
                            objScheduleText[i].OptionType = ""; 
                        }
                    }

                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GenerateScheduleFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(ms) for GenerateScheduleFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                    }

                    // The array is stored in the cache before the tail overrides below. Those
                    // overrides change the same array instance, so the cached entry carries them
                    // too.
                    if (dynDtInUse)
                    { lock (scheduleDict) { scheduleDict[scheduleCSV] = objScheduleText; } };

                    // The shared fields are reset after every successful generation.
                    changedDateDueToEOM = false;
                    settlementFrequency = "";
                    fixingFrequency = "";
                    datSettlement = "";
                    datendSettlement = "";
                    datenduSettlement = "";

                    // The original "fixing|settlement" pair from field 1 is written onto the last
                    // row, overriding the generated values.
                    if (strFixingDate != "" && strSettlementDate != "")
                    {
                        objScheduleText[objScheduleText.Count()-1].FixingDate = strFixingDate;
                        objScheduleText[objScheduleText.Count()-1].SettlementDate = strSettlementDate;
                    }
                    // The start date taken from field 0 replaces the first row's start. Its fixing
                    // date is recomputed by moving back the fixing shifter in business days on
                    // field 9 (settlement) and field 10 (fixing) holidays with intersection.
                    if (strStartDate != "")
                    {
                        objScheduleText[0].StartDate = strStartDate;
                        objScheduleText[0].FixingDate = GetMaturityDateForTenorBasedOnConventionsNew(strStartDate, (-1 * intFixingShifter).ToString() + "B", strHolidays2, strHolidays1, "", "Y");
                    }
                    return objScheduleText;
                }
                catch (System.Exception ex)
                {
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
                }
              
            }
        }

        /// <summary>
        /// Fixing Notional Values Computation for Step Up Notionals & Package Notionals concept.
        /// </summary>
        /// <param name="scheduleDT"></param>
        /// <param name="notionalType"></param>
        /// <param name="amount"></param>
        /// <param name="stepChangePct"></param>
        private void GenerateFixingNotional(ref PelroRio.DataContract.ScheduleGeneration.ScheduleText[] scheduleDT, string notionalType, double amount, double stepChangePct)
        {
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GenerateFixingNotional: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                double generatedFixingAmount = 0;
                double remainingFixingAmount = 0;

                // PACKAGE_FIXING splits the amount evenly across all rows, rounded to 6 places,
                // and puts the rounding remainder on the last row. 100 over 3 rows gives
                // 33.333333, 33.333333 and 33.333334.
                if (notionalType.ToUpper() == "PACKAGE_FIXING")
                {
                    for (int i = 0; i < scheduleDT.Length; i++)
                    {
                        scheduleDT[i].Notional = Math.Round((amount / scheduleDT.Length), 6);
                        remainingFixingAmount = remainingFixingAmount + scheduleDT[i].Notional;
                    }

                    // The remainder is the rounded amount minus the sum of the rounded shares, so
                    // the row notionals add up to the amount at 6 decimal places.
                    generatedFixingAmount = Math.Round((Math.Round(amount, 6) - remainingFixingAmount), 6);
                    scheduleDT[scheduleDT.Length - 1].Notional = scheduleDT[scheduleDT.Length - 1].Notional + generatedFixingAmount;
                }
                else if (notionalType.ToUpper() == "PACKAGE_SETTLEMENT" || notionalType.ToUpper() == "SETTLEMENT")
                {
                    // Groups by the settlement date text and orders by that text, so groups come
                    // in string order, not date order. Each tuple holds the date text and its row
                    // count.
                    var settDateDvs = scheduleDT.GroupBy(x => x.SettlementDate)
                                                .OrderBy(x => x.Key)
                                                .Select(x => Tuple.Create(x.Key, x.Count()));

                    // The rows are turned into a DataTable so rows for one settlement date can be
                    // selected and updated by column name. ToDataTable and ToList are the
                    // library's conversion extensions.
                    DataTable objDt = scheduleDT.ToDataTable<PelroRio.DataContract.ScheduleGeneration.ScheduleText>();

                    double settSplitAmount = 0;
                    // PACKAGE_SETTLEMENT divides the amount across distinct settlement dates.
                    // SETTLEMENT gives the full amount to each settlement date.
                    if (notionalType.ToUpper() == "PACKAGE_SETTLEMENT")
                    {
                        settSplitAmount = amount / settDateDvs.ToList().Count;
                    }
                    else
                    {
                        settSplitAmount = amount;
                    }

                    foreach (var settDate in settDateDvs)
                    {
                        // Within a settlement date the share is split evenly across its rows, with
                        // the remainder on the last row. Package 100 with date A on 2 rows and
                        // date B on 1 row gives 25, 25 and 50.
                        DataRow[] drSel = objDt.Select("SettlementDate = '" + settDate.Item1.ToString() + "'");
                        for (int j = 0; j < drSel.Length; j++)
                        {
                            drSel[j]["Notional"] = Math.Round((settSplitAmount / Convert.ToDouble(settDate.Item2)), 6);
                            remainingFixingAmount = remainingFixingAmount + Convert.ToDouble(drSel[j]["Notional"]);
                        }

                        generatedFixingAmount = Math.Round((Math.Round(settSplitAmount, 6) - remainingFixingAmount), 6);
                        drSel[drSel.Length - 1]["Notional"] = Convert.ToDouble(drSel[drSel.Length - 1]["Notional"]) + generatedFixingAmount;

                        // The running sums are cleared so each settlement date balances on its
                        // own.
                        remainingFixingAmount = 0;
                        generatedFixingAmount = 0;
                    }

                    // The ref parameter is pointed at a new array built from the table. The
                    // caller's variable then holds new objects, not the ones passed in.
                    scheduleDT = objDt.ToList<PelroRio.DataContract.ScheduleGeneration.ScheduleText>().ToArray();
                }
                else
                {
                    // Any other type steps the notional linearly, not by compounding: amount 1000
                    // with step 5 gives 1000, 1050, 1100 and so on.
                    double stepChange = 1;
                    for (int i = 0; i < scheduleDT.Length; i++)
                    {
                        scheduleDT[i].Notional = Math.Round((amount * stepChange), 6);
                        stepChange = stepChange + (stepChangePct / 100);
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GenerateFixingNotional: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(ms) for GenerateFixingNotional: " + oWatch.ElapsedMilliseconds.ToString());
                }
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns a copy of actualSchedule in which row 0 is unchanged and each later row's
        /// Start_Date is replaced. It finds the accrual row whose Fixing equals that row's
        /// formatted Start_Date and takes the Fixing of the accrual row after it. A start date with
        /// no matching accrual row, or a match on the last accrual row, throws and is wrapped.
        /// </summary>
        private DataTable GetCompleteShcedule(DataTable actualSchedule, DataTable accrualSchedule)
        {
            DataTable finalSchedule = null;
            DataRow[] drSelected = null;
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetCompleteShcedule: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                
                //To process the first records
                finalSchedule = actualSchedule.Copy();

                //To process from the Next Row
                for (int i = 1; i < actualSchedule.Rows.Count; i++)
                {
                    drSelected = accrualSchedule.Select("Fixing = '" + Core_Date.PelroRioDate(actualSchedule.Rows[i]["Start_Date"].ToString()) + "'");
                    finalSchedule.Rows[i]["Start_Date"] = accrualSchedule.Rows[(accrualSchedule.Rows.IndexOf(drSelected[0]) + 1)]["Fixing"];
                    finalSchedule.AcceptChanges();
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetCompleteShcedule: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(ms) for GetCompleteShcedule: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return finalSchedule;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Gets the fixing days offset.
        /// </summary>
        /// <param name="scheduleCSV">The schedule CSV String.</param>
        /// <returns></returns>
        public String GetFixingDaysOffsetCSV(String scheduleCSV)
        {
            try
            {
                // The schedule is generated first, so the stopwatch times only the offset work
                // that follows.
                PelroRio.DataContract.ScheduleGeneration.ScheduleText[] schedule = GenerateScheduleFromCSV(scheduleCSV);

                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetFixingDaysOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                if (schedule != null && schedule.Length > 0)
                {
                    // Offsets need field 10 (holiday currencies, uppercased) and field 0 (start
                    // date), both non-empty. Otherwise, or with no rows, the result is "0".
                    String[] scheduleArr1 = scheduleCSV.Split(';');
                    if (scheduleArr1.Length > 0 && scheduleArr1.Length > 10 && !string.IsNullOrEmpty(scheduleArr1[10]) && !string.IsNullOrEmpty(scheduleArr1[0]))
                    {
                        oWatch.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("Time Taken(ms) for GetFixingDaysOffsetCSV: " + oWatch.ElapsedMilliseconds.ToString());
                        }
                        // getOffsetCSV counts business days from the field 0 date to each fixing
                        // date on the field 10 calendar.
                        return this.getOffsetCSV(schedule, scheduleArr1[10].ToUpper(), Convert.ToDateTime(scheduleArr1[0]));
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(ms) for GetFixingDaysOffsetCSV: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return "0";
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Stored-schedule version of GetFixingDaysOffsetCSV. The schedule is read from the
        /// database for the given note and schedule code, and offsets are counted from the trade
        /// date on holidayCSV. An unparsable trade date or no stored rows gives "0".
        /// </summary>
        public String GetFixingDaysOffsetCSV_DB(String NotemasterID, String scheduleCode, String strTradeDate, String holidayCSV)
        {
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetFixingDaysOffsetCSV_DB: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                PelroRio.DataContract.ScheduleGeneration.ScheduleText[] schedule = null;
                DataTable scheduelData = null;

                DateTime dtTradeDateTest;
                if (DateTime.TryParse(strTradeDate, out dtTradeDateTest))
                {
                    // The database is only queried once the trade date parses, and it is also the
                    // start of the offset count.
                    scheduelData = oDBProvider.getScheduleFromDB(NotemasterID, scheduleCode);
                }
                else
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_DB: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_DB: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return "0";
                }
                
                if (scheduelData != null && scheduelData.Rows.Count > 0)
                {
                    // Stored columns are mapped onto ScheduleText by the library's ToList
                    // extension, which the row's FixingDate must fill for the offset count.
                    schedule = scheduelData.ToList<PelroRio.DataContract.ScheduleGeneration.ScheduleText>().ToArray();
                }

                if (schedule != null && schedule.Length > 0)
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_DB: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_DB: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return this.getOffsetCSV(schedule, holidayCSV, dtTradeDateTest);
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_DB: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_DB: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return "0";
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// XML version: the schedule comes from the first table of the given XML, filtered to
        /// scheduleCode. Missing XML or code, a bad trade date, no matching rows or any exception
        /// all give "0" instead of an error.
        /// </summary>
        public String GetFixingDaysOffsetCSV_XML(String XML, String scheduleCode, String strTradeDate, String holidayCSV)
        {
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                PelroRio.DataContract.ScheduleGeneration.ScheduleText[] schedule = null;
                DateTime dtTradeDateTest;
                if (string.IsNullOrEmpty(XML))
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return "0";
                }
                if (string.IsNullOrEmpty(scheduleCode))
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return "0";
                }
                // A null holiday list becomes empty text before it reaches the holiday queries.
                if (string.IsNullOrEmpty(holidayCSV))
                { holidayCSV = ""; }
                StringReader reader = new StringReader(XML);
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                DataTable scheduelData = ds.Tables[0];

                if (DateTime.TryParse(strTradeDate, out dtTradeDateTest))
                {
                    // The PS_ columns are renamed to the ScheduleText property names so the ToList
                    // mapping can fill FixingDate, SettlementDate, StartDate and EndDate, and so
                    // the filter below can use Code.
                    scheduelData.Columns["PS_Fixing_Date"].ColumnName = "FixingDate";
                    scheduelData.Columns["PS_Settlement_Date"].ColumnName = "SettlementDate";
                    scheduelData.Columns["PS_TSM_Code"].ColumnName = "Code";
                    scheduelData.Columns["PS_Accrual_EndDate"].ColumnName = "EndDate";
                    scheduelData.Columns["PS_Accrual_StartDate"].ColumnName = "StartDate";
                    scheduelData.AcceptChanges();
                    scheduelData.DefaultView.Sort = "FixingDate ASC";
                }
                else
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return "0";
                }

                if (scheduelData != null && scheduelData.Rows.Count > 0 && scheduelData.Select("Code = '" + scheduleCode + "'").Length > 0)
                {
                    // Matching rows are copied into a new table and mapped to ScheduleText.
                    // getOffsetCSV expects their fixing dates in ascending order.
                    schedule = scheduelData.Select("Code = '" + scheduleCode + "'").CopyToDataTable().ToList<PelroRio.DataContract.ScheduleGeneration.ScheduleText>().ToArray();
                }

                if (schedule != null && schedule.Length > 0)
                {
                    String offset = this.getOffsetCSV(schedule, holidayCSV, dtTradeDateTest);
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return offset;
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetFixingDaysOffsetCSV_XML: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return "0";
            }
            catch (System.Exception)
            {
                return "0";
            }
        }

        /// <summary>
        /// To get the N0 of accruals based on Schedule csv string
        /// </summary>
        /// <param name="scheduleCSV"></param>
        /// <returns></returns>
        public String GetNoOfAccruals(string scheduleCSV)
        {
            int rowCount;
            DataTable dtTemp = new DataTable();
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetNoOfAccruals: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // The number of accruals is the row count of the table Schedtext builds, which
                // also updates the shared frequency, settlement and month-end fields by ref.
                dtTemp.Columns.Add();
                dtTemp.Rows.Add();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                rowCount = StaticScheduleGenFunctions.Schedtext(scheduleCSV, ref settlementFrequency, ref fixingFrequency,
                                             ref datSettlement, ref datendSettlement, ref datenduSettlement,
                                             ref changedDateDueToEOM).Rows.Count;

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("End of function GetNoOfAccruals: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfAccruals: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return rowCount.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public String GetNoOfSettlementsAndFixings(string scheduleCSVSettlementAndFixing)
        {
            string rowCount1 = null;

            Stopwatch oWatch = Stopwatch.StartNew();
            if (cfgDebugOn.Trim().Equals("Y"))
            {
                oLogger.LogInformationMessage("Start of function GetNoOfSettlementsAndFixings: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
            }

            if (string.IsNullOrEmpty(scheduleCSVSettlementAndFixing) || string.IsNullOrWhiteSpace(scheduleCSVSettlementAndFixing))
            {
                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetNoOfSettlementsAndFixings: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfSettlementsAndFixings: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return rowCount1;
            }

            oWatch.Stop();
            if (cfgDebugOn.Trim().Equals("Y"))
            {
                oLogger.LogInformationMessage("End of function GetNoOfSettlementsAndFixings: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfSettlementsAndFixings: " + oWatch.ElapsedMilliseconds.ToString());
            }
            return rowCount1;
        }

        // to get number of fixings 
        public String GetNoOfFixing(string scheduleCSV)
        {
            int rowCount = 0;
            DataView oDataViewTemp = null;
            DataTable dtTemp = new DataTable();
            try
            {

                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetNoOfFixing: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                if (!string.IsNullOrEmpty(scheduleCSV))
                {
                    dtTemp.Columns.Add();
                    dtTemp.Rows.Add();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    }

                    // The count is of distinct Fixing values, so several rows sharing one fixing
                    // date count once. Empty input gives "0".
                    oDataViewTemp = new DataView(StaticScheduleGenFunctions.Schedtext(scheduleCSV, ref settlementFrequency,
                                                                     ref fixingFrequency, ref datSettlement,
                                                                     ref datendSettlement, ref datenduSettlement,
                                                                     ref changedDateDueToEOM));
                    if (oDataViewTemp.Count > 0 && oDataViewTemp.ToTable().Rows.Count > 0)
                    {
                        // ToTable(true, "Fixing") keeps one row per distinct fixing value.
                        rowCount = oDataViewTemp.ToTable(true, "Fixing").Rows.Count;
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("End of function GetNoOfFixing: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfFixing: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return rowCount.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        // to get number of settlements
        public String GetNoOfSettlements(String scheduleCSV)
        {
            int rowCount = 0;
            DataView oDataViewTemp = null;
           
            DataTable dtTemp = new DataTable();
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetNoOfSettlements: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                if (!string.IsNullOrEmpty(scheduleCSV))
                {
                    dtTemp.Columns.Add();
                    dtTemp.Rows.Add();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    }

                    // Counts distinct Settlement values in the Schedtext table, so rows paid on
                    // the same date count once.
                    oDataViewTemp = new DataView(StaticScheduleGenFunctions.Schedtext(scheduleCSV, ref settlementFrequency,
                                                                     ref fixingFrequency, ref datSettlement,
                                                                     ref datendSettlement, ref datenduSettlement,
                                                                     ref changedDateDueToEOM));
                    if (oDataViewTemp.Count > 0 && oDataViewTemp.ToTable().Rows.Count > 0)
                    {
                        rowCount = oDataViewTemp.ToTable(true, "Settlement").Rows.Count;
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("End of function GetNoOfSettlements: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNoOfSettlements: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return rowCount.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        // to get day count fraction based on indext passed
        public String GetDayCountFraction(String scheduleCSV, string fixingPeriod)
        {
            DataTable tblSchedule = new DataTable("Schedule");
            double schedDcf = 0.0;
            try
            {

                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetDayCountFraction: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // fixingPeriod is a 0-based row index: "0" gives the first period's DCF and "1"
                // the second. Missing inputs give "0", and an index past the last row throws and
                // is wrapped.
                if (!string.IsNullOrEmpty(scheduleCSV) && !string.IsNullOrEmpty(fixingPeriod))
                {
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("Call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    }

                    tblSchedule = StaticScheduleGenFunctions.Schedtext(scheduleCSV, ref settlementFrequency, ref fixingFrequency, ref datSettlement, ref datendSettlement, ref datenduSettlement, ref changedDateDueToEOM);
                    schedDcf = Convert.ToDouble(tblSchedule.Rows[Convert.ToInt32(fixingPeriod)]["DCF"]);
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End call to Static function Schedtext: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("End of function GetDayCountFraction: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetDayCountFraction: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return schedDcf.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns the number of business days between two dates
        /// </summary>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="holidayCurrencyCsv">Comma seperated holiday currencies</param>
        /// <returns></returns>
        public String GetNumberOfBusinessDays(string startDate, string endDate, string holidayCurrencyCsv)
        {
            DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
            int noOfDays = 0;
            string strSQLString = string.Empty;
            DateTime dtFromDate;
            DateTime dtToDate;
            DataTable dataTableGetAllHolidays = null;
            DataTable dataTableGetFixedHolidays = null;
            DateTime dtFixedDate = DateTime.Now;
            Boolean holidayCondition = false;
            Boolean weekendCondition = false;
            int intNumberofHolidays = 0;

            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetNumberOfBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // Empty dates or a start after the end give "0" rather than an error.
                if (string.IsNullOrEmpty(startDate) || string.IsNullOrEmpty(endDate))
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetNumberOfBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetNumberOfBusinessDays: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return "0";
                }

                dtFromDate = Convert.ToDateTime(startDate);
                dtToDate = Convert.ToDateTime(endDate);
                if (dtFromDate > dtToDate)
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetNumberOfBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetNumberOfBusinessDays: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return "0";
                }
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // Holidays are loaded only for the range between the two dates, plus the weekday
                // flags of the currency list.
                dataTableGetAllHolidays = oDBProvider.GetAllHolidaysBetweenGivenDates(Convert.ToDateTime(startDate), Convert.ToDateTime(endDate), holidayCurrencyCsv,false);
                
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                
                dataTableGetFixedHolidays =oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // Counts business days after the start date, up to and including the end date,
                // using the same step-and-recheck pattern as the maturity walks. Monday to Friday
                // of one week with no holidays gives 4. The weekday table must have a row, because
                // counting happens only in that branch.
                while (dtFromDate < dtToDate)
                {
                    if (!holidayCondition && !weekendCondition)
                    {
                        dtFromDate = dtFromDate.AddDays(1);
                    }
                    else
                    {
                        holidayCondition = false;
                        weekendCondition = false;
                    }
                    dtFromDate.ToString();
                    if (dataTableGetAllHolidays.Rows.Count > 0)
                    {
                        if (dataTableGetAllHolidays.Select("HolidayDate ='" + dtFromDate.ToShortDateString() + "'").Length > 0)
                        {
                            dtFromDate = dtFromDate.AddDays(1);
                            dtFromDate.ToString();
                            holidayCondition = true;
                            intNumberofHolidays = intNumberofHolidays + 1;
                        }
                    }

                    if (dataTableGetFixedHolidays.Rows.Count > 0)
                    {
                        if (Convert.ToInt32(dataTableGetFixedHolidays.Rows[0][dtfi.GetAbbreviatedDayName(dtFromDate.DayOfWeek).ToUpper()]) == 1)
                        {
                            dtFromDate = dtFromDate.AddDays(1);
                            dtFromDate.ToString();
                            weekendCondition = true;
                        }
                        else
                        {
                            if (!holidayCondition) noOfDays = noOfDays + 1;
                        }
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetNumberOfBusinessDays: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNumberOfBusinessDays: " + oWatch.ElapsedMilliseconds.ToString());
                }

                return noOfDays.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns the number of business days between two dates
        /// </summary>
        /// <param name="startDate">Start Date</param>
        /// <param name="endDate">End Date</param>
        /// <param name="holidayCurrencyCsv">Comma seperated holiday currencies</param>
        /// <returns></returns>
        public String GetNumberOfBusinessDaysV2(string startDate, string endDate, string holidayCurrencyCsv)
        {
            DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
            int noOfDays = 0;
            string strSQLString = string.Empty;
            DateTime dtFromDate;
            DateTime dtToDate;
            DataTable dataTableGetAllHolidays = null;
            DataTable dataTableGetFixedHolidays = null;
            DateTime dtFixedDate = DateTime.Now;
            Boolean holidayCondition = false;
            Boolean weekendCondition = false;

            try
            {
                // Empty dates or a start after the end return "0" before any timing or database
                // work.
                if (string.IsNullOrEmpty(startDate) || string.IsNullOrEmpty(endDate))
                {
                    return "0";
                }

                dtFromDate = Convert.ToDateTime(startDate);
                dtToDate = Convert.ToDateTime(endDate);
                if (dtFromDate > dtToDate)
                {
                    return "0";
                }

                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetFixingDaysOffsetCSV_XML: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());

                }
                // Holidays between the two dates and the fixed weekday table for the currency
                // list.
                dataTableGetAllHolidays = oDBProvider.GetAllHolidaysBetweenGivenDates(Convert.ToDateTime(startDate), Convert.ToDateTime(endDate), holidayCurrencyCsv,false);
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End call to DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                dataTableGetFixedHolidays = oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End call to DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                // Each day after the start, up to and including the end, is checked exactly once,
                // and only the date part is compared. Friday to the following Monday with Saturday
                // and Sunday flagged gives 1.
                while (dtFromDate.Date < dtToDate.Date)
                {
                    dtFromDate = dtFromDate.AddDays(1);
                    holidayCondition = false;
                    weekendCondition = false;
                    // Null or empty tables are tolerated here. A missing weekday table simply
                    // means no day is treated as a weekend.
                    if (dataTableGetAllHolidays != null && dataTableGetAllHolidays.Rows.Count > 0)
                    {
                        if (dataTableGetAllHolidays.Select("HolidayDate ='" + dtFromDate.ToShortDateString() + "'").Length > 0)
                        {
                            holidayCondition = true;
                        }
                    }

                    if (dataTableGetFixedHolidays != null && dataTableGetFixedHolidays.Rows.Count > 0)
                    {
                        if (Convert.ToInt32(dataTableGetFixedHolidays.Rows[0][dtfi.GetAbbreviatedDayName(dtFromDate.DayOfWeek).ToUpper()]) == 1)
                        {
                            weekendCondition = true;
                        }
                    }
                    // A day counts when it is neither a listed holiday nor a flagged weekday.
                    if (!holidayCondition && !weekendCondition)
                    {
                        noOfDays = noOfDays + 1;
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetNumberOfBusinessDaysV2: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetNumberOfBusinessDaysV2: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return noOfDays.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns the business day offsets of each fixing date from the start date
        /// </summary>
        /// <param name="schedule">Schedule rows</param>
        /// <param name="holidayCurrencyCsv">Comma seperated holiday currencies</param>
        /// <param name="startDate">Date from which the offsets are counted</param>
        /// <returns>Comma separated offsets</returns>
        public String getOffsetCSV(PelroRio.DataContract.ScheduleGeneration.ScheduleText[] schedule, string holidayCurrencyCsv, DateTime startDate)
        {
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function getOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                List<Int32> lstOffset = new List<Int32>();
                DateTimeFormatInfo dtfi = new DateTimeFormatInfo();

                DateTime dtFromDate = startDate;
                // The walk ends at the last row's fixing date. The schedule needs at least one
                // row; both callers check this before calling.
                DateTime dtToDate = Convert.ToDateTime(schedule[schedule.Length - 1].FixingDate);
                int noOfDays = 0;

                int count = 0;
                // Fixing dates are matched in row order, so they must be ascending and on or after
                // startDate, or later fixings are never reached.
                DateTime fixingDate = Convert.ToDateTime(schedule[count].FixingDate);

                DataTable dataTableGetAllHolidays = null;
                DataTable dataTableGetFixedHolidays = null;

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // All holidays for the currency list, with no date range, and the fixed weekday
                // flags.
                dataTableGetAllHolidays = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencyCsv);
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                dataTableGetFixedHolidays =oDBProvider.GetFixedHolidayDetails(holidayCurrencyCsv);
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                
                Boolean holidayCondition = false;
                Boolean weekendCondition = false;

                // Day by day from startDate, an offset is recorded when the date equals the next
                // fixing date. The offset is the number of business days before that date,
                // counting startDate itself if it is a business day. Start Monday with fixings
                // Monday and Wednesday gives "0,2".
                for (DateTime dt = dtFromDate; dt <= dtToDate; dt = dt.AddDays(1))
                {
                    holidayCondition = false;
                    weekendCondition = false;
                    // The match is exact DateTime equality, so a time of day on startDate or on a
                    // fixing date prevents the match.
                    if (dt == fixingDate)
                    {
                        count++;
                        lstOffset.Add(noOfDays);
                        // After the last fixing is recorded the walk stops.
                        if (count >= schedule.Length) break;
                        fixingDate = Convert.ToDateTime(schedule[count].FixingDate);
                    }

                    // A holiday is checked before the weekday flags. A day counts only when
                    // neither applies.
                    if (dataTableGetAllHolidays != null && dataTableGetAllHolidays.Rows.Count > 0 && dataTableGetAllHolidays.Select("HolidayDate ='" + dt.ToShortDateString() + "'").Length > 0)
                    {
                        holidayCondition = true;
                    }
                    else if (dataTableGetFixedHolidays != null && dataTableGetFixedHolidays.Rows.Count > 0 && Convert.ToInt32(dataTableGetFixedHolidays.Rows[0][dtfi.GetAbbreviatedDayName(dt.DayOfWeek).ToUpper()]) == 1)
                    {
                        weekendCondition = true;
                    }
                    else if (!holidayCondition && !weekendCondition)
                    {
                        noOfDays = noOfDays + 1;
                    }
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function getOffsetCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for getOffsetCSV: " + oWatch.ElapsedMilliseconds.ToString());
                }
                // Offsets are joined with commas in fixing order.
                return string.Join(",", lstOffset.ToArray());
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns boolean value to denote if a date is a holiday or not
        /// </summary>
        /// <param name="dat">Date to be evaluated</param>
        /// <param name="dateType"></param>
        /// <param name="scheduleCSV">Base schedule CSV containing all the data</param>
        /// <returns>boolean value to denote if a date is a holiday or not</returns>
        private bool isHoliday(DateTime dat, int dateType, string scheduleCSV)
        {
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function isHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // dateType 2 checks the field 10 currencies. Any other value checks field 9.
                string[] scheduleArr = scheduleCSV.Split(';');
                string holCurr;
                if (dateType == 2)
                {
                    holCurr = scheduleArr[10];
                }
                else
                {
                    holCurr = scheduleArr[9];
                }
                if (checkIfHoliday(dat, holCurr))
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function isHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for isHoliday: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return true;
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function isHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for isHoliday: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return false;

            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns boolean value to denote if a date is a holiday or not
        /// </summary>
        /// <param name="dat">Date to be checked</param>
        /// <param name="curr">List of Ccys separated by commas</param>
        /// <returns>Boolean value to denote if a date is a holiday or not</returns>
        private bool checkIfHoliday(DateTime dat, string curr)
        {
            DataTable dt = new DataTable("DataTable1");
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                // The list is converted to the quoted form the provider expects: "USD,EUR" becomes
                // "USD','EUR".
                curr = curr.Replace(",", "','");
                bool holiday;
                // The weekend query is keyed by the full English day name from DayOfWeek, such as
                // "Monday". Any returned row marks the date as a non-business day.
                if (oDBProvider.DB_Get_CcyWeekendDetails(curr, ref dt, dat.DayOfWeek.ToString()))
                {
                    if (dt.Rows.Count > 0)
                    {
                        holiday = true;
                    }
                    else
                    {
                        holiday = false;
                    }
                }
                else
                {
                    holiday = false;
                }
                // Only the rows are cleared, so the same table can receive the holiday query.
                dt.Clear();
                if (!(holiday))
                {
                    // If the weekend check found nothing, the date is looked up as a holiday. A
                    // failed provider call is treated as not a holiday.
                    if (oDBProvider.DB_Get_HolidayCcyDetails(dat.ToString(), ref dt, curr))
                    {
                        if (dt.Rows.Count > 0)
                        {
                            oWatch.Stop();
                            if (cfgDebugOn.Trim().Equals("Y"))
                            {
                                oLogger.LogInformationMessage("End of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                                oLogger.LogInformationMessage("Time Taken(sm) for checkIfHoliday: " + oWatch.ElapsedMilliseconds.ToString());
                            }
                            return true;
                        }
                        oWatch.Stop();
                        if (cfgDebugOn.Trim().Equals("Y"))
                        {
                            oLogger.LogInformationMessage("End of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                            oLogger.LogInformationMessage("Time Taken(sm) for checkIfHoliday: " + oWatch.ElapsedMilliseconds.ToString());
                        }
                        return false;
                    }
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for checkIfHoliday: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return false;
                }
                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function checkIfHoliday: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for checkIfHoliday: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns boolean value to denote if a date is a holiday or a weekend
        /// </summary>
        /// <param name="datatableCurrencyWeekend">Weekend details</param>
        /// <param name="datatableCurrencyHoliday">Holiday details</param>
        /// <param name="dat">Date to be checked</param>
        /// <returns>Boolean value to denote if a date is a holiday or not</returns>
        private bool checkIfHolidayandWeekend(DataTable datatableCurrencyWeekend, DataTable datatableCurrencyHoliday, DateTime dat)
        {
            DateTimeFormatInfo dtfi = new DateTimeFormatInfo();
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function checkIfHolidayandWeekend: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // The weekend table's first row is read by the uppercased invariant abbreviated
                // day name. The cast unboxes the cell, so the column must hold Int32 values. Any
                // value above 0 means weekend.
                if ((int)datatableCurrencyWeekend.Rows[0][dtfi.GetAbbreviatedDayName(dat.DayOfWeek).ToString().ToUpper()] > 0)
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function checkIfHolidayandWeekend: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for checkIfHolidayandWeekend: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return true;
                }

                // Otherwise the holiday table is filtered by the date's ToShortDateString text,
                // which must match how the HolidayDate column is read under the current culture.
                if (datatableCurrencyHoliday.Rows.Count > 0 && datatableCurrencyHoliday.Select("HolidayDate ='" + dat.ToShortDateString() + "'").Length > 0)
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function checkIfHolidayandWeekend: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for checkIfHolidayandWeekend: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return true;
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function checkIfHolidayandWeekend: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for checkIfHolidayandWeekend: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns spot date for spot calculations.
        /// </summary>
        /// <param name="strDate">The Trade Date in Set format(Valid Date). </param>
        /// <param name="settAddj">Settlement Adjustment String Value for Settled Days & Currency Codes</param>
        /// <returns>string value to denote the spot date.</returns>
        public string GetSpotDateForGivenPair(string strDate, string settAddj)
        {
            DateTime dateSpot = new DateTime();
            DataTable datatableInvCurrency = new DataTable();
            DataTable datatableCurrHolidays = new DataTable();
            DataTable datatableInvWeekend = new DataTable();
            DataTable datatableCurrWeekend = new DataTable();
            DataTable datatableReturn = new DataTable();
            DataTable datatableReturnSub = new DataTable();
            DataTable dt = new DataTable();
            DateTime dtTradeDate = new DateTime();
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetSpotDateForGivenPair: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                dtTradeDate = Convert.ToDateTime(strDate);

                dt.Columns.Add();
                dt.Rows.Add();

                // Without an adjustment string the trade date itself is returned, after a round
                // trip through a one-cell table.
                if (string.IsNullOrEmpty(settAddj))
                {
                    dt.Rows[0][0] = dtTradeDate;
                    dateSpot = Convert.ToDateTime(dt.Rows[0][0]);
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetSpotDateForGivenPair: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetSpotDateForGivenPair: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return dateSpot.ToString();
                }
                string[] settAdjArr = null;

                // The adjustment string is "lag;currency", for example "2;USD" for two business
                // days on the USD calendar.
                settAdjArr = settAddj.Split(';');
                int lag = 0;
                lag = Convert.ToInt32(settAdjArr[0]);
                // Holidays are loaded for a 15-day window from the trade date, so the lag must
                // land inside that window.
                StaticScheduleGenFunctions.GetHolidays(settAdjArr[1], "", settAdjArr[1], dtTradeDate, dtTradeDate.AddDays(15), ref  datatableInvCurrency, ref datatableCurrHolidays, ref  datatableInvWeekend, ref datatableCurrWeekend, ref datatableReturn, ref datatableReturnSub);
                // GetDays steps forward the lag in business days using the loaded tables. The
                // result is returned through DateTime.ToString, not Core_Date.PelroRioDate.
                dt.Rows[0][0] = StaticScheduleGenFunctions.GetDays(dtTradeDate, ref datatableInvWeekend, ref datatableCurrWeekend, ref datatableInvCurrency, ref datatableCurrWeekend, lag, 1);
                dateSpot = Convert.ToDateTime(dt.Rows[0][0]);

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetSpotDateForGivenPair: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetSpotDateForGivenPair: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return dateSpot.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns Effective Date for Float - Float Swap.
        /// </summary>
        /// <param name="strTradeDate">The Trade Date in Set format(Valid Date). </param>
        /// <param name="floatingIndex1">1st Floating Index Code eg: LIBOR3M, LIBOR6M </param>
        /// <param name="floatingIndex2">2nd Floating Index Code eg: LIBOR3M, LIBOR6M </param>
        /// <returns>string value to denote the effective date.</returns>
        public string GetEffectiveDateForFloatFloatSwap(string strTradeDate, string floatingIndex1, string floatingIndex2)
        {
            DateTime dt2;
            DataTable datatableInvCurrency = new DataTable();
            DataTable datatableCurrHolidays = new DataTable();
            DataTable datatableInvWeekend = new DataTable();
            DataTable datatableCurrWeekend = new DataTable();
            DataTable datatableReturn = new DataTable();
            DataTable datatableReturnSub = new DataTable();
            DataTable dt = new DataTable();
            DataTable datatableResetLagFirst = new DataTable();
            DataTable datatableResetLagSecond = new DataTable();
            DateTime dtTradeDate = new DateTime();
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetEffectiveDateForFloatFloatSwap: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                dtTradeDate = Convert.ToDateTime(strTradeDate);

                // Each index's first stored cell holds "lag;currency", parsed as in
                // GetSpotDateForGivenPair. Both lookups run before the empty check below.
                oDBProvider.FetchResetLagAndHolidayCurrency(floatingIndex1, ref datatableResetLagFirst);
                oDBProvider.FetchResetLagAndHolidayCurrency(floatingIndex2, ref datatableResetLagSecond);
                dt.Columns.Add();
                dt.Rows.Add();

                // If either index is missing, the trade date is returned unchanged.
                if (string.IsNullOrEmpty(floatingIndex1) | string.IsNullOrEmpty(floatingIndex2))
                {
                    dt.Rows[0][0] = dtTradeDate;
                    dt2 = Convert.ToDateTime(dt.Rows[0][0]);

                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetEffectiveDateForFloatFloatSwap: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetEffectiveDateForFloatFloatSwap: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return dt2.ToString();
                }
                string[] strArrFirst = null;
                DateTime valDate;
                DateTime valDateSecond;
                strArrFirst = datatableResetLagFirst.Rows[0][0].ToString().Split(';');
                int lag = 0;
                lag = Convert.ToInt32(strArrFirst[0]);
                StaticScheduleGenFunctions.GetHolidays(strArrFirst[1], "", strArrFirst[1], dtTradeDate, dtTradeDate.AddDays(15), ref  datatableInvCurrency, ref datatableCurrHolidays, ref  datatableInvWeekend, ref datatableCurrWeekend, ref datatableReturn, ref datatableReturnSub);
                // Spot date for the first index: lag business days after the trade date on its
                // currency calendar, within a 15-day holiday window.
                valDate = StaticScheduleGenFunctions.GetDays(dtTradeDate, ref datatableInvWeekend, ref datatableCurrWeekend, ref datatableInvCurrency, ref datatableCurrWeekend, lag, 1);

                strArrFirst = datatableResetLagSecond.Rows[0][0].ToString().Split(';');
                lag = Convert.ToInt32(strArrFirst[0]);
                StaticScheduleGenFunctions.GetHolidays(strArrFirst[1], "", strArrFirst[1], dtTradeDate, dtTradeDate.AddDays(15), ref  datatableInvCurrency, ref datatableCurrHolidays, ref  datatableInvWeekend, ref datatableCurrWeekend, ref datatableReturn, ref datatableReturnSub);
                valDateSecond = StaticScheduleGenFunctions.GetDays(dtTradeDate, ref datatableInvWeekend, ref datatableCurrWeekend, ref datatableInvCurrency, ref datatableCurrWeekend, lag, 1);

                // The effective date is the later of the two spot dates.
                dt.Rows[0][0] = (valDateSecond > valDate ? valDateSecond : valDate);

                dt2 = Convert.ToDateTime(dt.Rows[0][0]);

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetEffectiveDateForFloatFloatSwap: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetEffectiveDateForFloatFloatSwap: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return dt2.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns Maturity Date for T+2 days from user supplied value
        /// </summary>
        /// <param name="StartDate">The Start Date in Set format(Valid Date). eg: 04/24/2010</param>
        /// <param name="HolCcy">Holiday Currency, multiple currencies are comma separated </param>
        /// <returns>string value to denote the  Maturity date.</returns>
        public string GetTPlus2Date(string StartDate, string HolCcy)
        {
            DataTable datatableInvCurrency = new DataTable();
            DataTable datatableCurrHolidays = new DataTable();
            DataTable datatableInvWeekend = new DataTable();
            DataTable datatableCurrWeekend = new DataTable();
            DataTable datatableReturn = new DataTable();
            DataTable datatableReturnSub = new DataTable();
            DataTable dt = new DataTable();
            DateTime dtTradeDate = new DateTime();
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetTPlus2Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                // An empty start date returns the current date instead of throwing.
                if (StartDate == "")
                {
                    DateTime dt1 = DateTime.Now;
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetTPlus2Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetTPlus2Date: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return Core_Date.PelroRioDate(dt1).ToString();
                }

                dtTradeDate = Convert.ToDateTime(StartDate);
                // Holidays are loaded for a 15-day window, and the start date moves forward
                // exactly 2 business days.
                StaticScheduleGenFunctions.GetHolidays(HolCcy, "", HolCcy, dtTradeDate, dtTradeDate.AddDays(15), ref  datatableInvCurrency, ref datatableCurrHolidays, ref  datatableInvWeekend, ref datatableCurrWeekend, ref datatableReturn, ref datatableReturnSub);
                DateTime datResult = StaticScheduleGenFunctions.GetDays(dtTradeDate, ref datatableInvWeekend, ref datatableCurrWeekend, ref datatableInvCurrency, ref datatableCurrWeekend, 2, 1);

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetTPlus2Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetTPlus2Date: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return Core_Date.PelroRioDate(datResult).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns Maturity Date for T+3 days from user supplied value
        /// </summary>
        /// <param name="strDate">The Start Date in Set format(Valid Date). eg: 04/24/2010</param>
        /// <param name="HolCcy">Holiday Currency, multiple currencies are comma separated </param>
        /// <returns>string value to denote the  Maturity date.</returns>
        public string GetTPlus3Date(string strDate, string HolCcy)
        {
            DataTable datatableInvCurrency = new DataTable();
            DataTable datatableCurrHolidays = new DataTable();
            DataTable datatableInvWeekend = new DataTable();
            DataTable datatableCurrWeekend = new DataTable();
            DataTable datatableReturn = new DataTable();
            DataTable datatableReturnSub = new DataTable();
            DataTable dt = new DataTable();
            DateTime dtTradeDate = new DateTime();
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetTPlus3Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // An empty start date returns the current date.
                if (strDate == "")
                {
                    DateTime dt1 = DateTime.Now;
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetTPlus3Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetTPlus3Date: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return Core_Date.PelroRioDate(dt1).ToString();
                }

                dtTradeDate = Convert.ToDateTime(strDate);
                StaticScheduleGenFunctions.GetHolidays(HolCcy, "", HolCcy, dtTradeDate, dtTradeDate.AddDays(15), ref  datatableInvCurrency, ref datatableCurrHolidays, ref  datatableInvWeekend, ref datatableCurrWeekend, ref datatableReturn, ref datatableReturnSub);
                // Same as GetTPlus2Date but with a lag of 3 business days.
                DateTime datResult = StaticScheduleGenFunctions.GetDays(dtTradeDate, ref datatableInvWeekend, ref datatableCurrWeekend, ref datatableInvCurrency, ref datatableCurrWeekend, 3, 1);

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetTPlus3Date: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetTPlus3Date: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return Core_Date.PelroRioDate(datResult).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns adjusted maturity date depending on currency.
        /// </summary>
        /// <param name="strInputDate">The Trade Date (Valid Date). eg: 04/24/2010</param>
        /// <param name="holidayCcy">Comma separarted currencies</param>
        /// <returns></returns>
        public string GetAdjustedMaturity(string strInputDate, string holidayCcy)
        {
            DateTime dtcalculateddate;
            DataTable dt = new DataTable();
            DateTime dtTradeDate;
            // The tenor is fixed at "0", so the numeric branch is taken: type "days" with an
            // amount of 0.
            string tenor = "0";
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetAdjustedMaturity: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                dtTradeDate = Convert.ToDateTime(strInputDate);
                string[] strTenor = new string[2];
                string type = null;
                double docNum = 1;
                // A numeric tenor is a count of days. Otherwise the last character is the unit and
                // the text before it the amount.
                if (double.TryParse(tenor, out docNum))
                {
                    type = "days";
                    strTenor[0] = tenor;
                }
                else
                {
                    string splitval = tenor.Substring(tenor.Length - 1);
                    strTenor = tenor.Split(Convert.ToChar(splitval));
                    string strSwitch = tenor.Substring(tenor.Length - 1).ToUpper();
                    switch (strSwitch)
                    {
                        case "Y": type = "years";
                            break;
                        case "M": type = "months";
                            break;
                        case "W": type = "weeks";
                            break;
                        case "D": type = "days";
                            break;
                        default: type = "days";
                            break;
                    }
                }

                dtcalculateddate = new DateTime();

                dt.Columns.Add();
                dt.Rows.Add();

                // The unadjusted date is the trade date moved by the tenor. getadjustedmat then
                // adjusts it on the holiday currencies with mode 1.
                dtcalculateddate = StaticScheduleGenFunctions.getunadjustedmat(dtTradeDate, Convert.ToInt32(strTenor[0]), type, false,holidayCcy);
                dtcalculateddate = StaticScheduleGenFunctions.getadjustedmat(dtcalculateddate, 1, type, holidayCcy);

                // The date makes a round trip through the sortable "s" format in a one-cell table,
                // and the result is returned through DateTime.ToString.
                dt.Rows[0][0] = dtcalculateddate.ToString("s");
                DateTime datReturn = Convert.ToDateTime(dt.Rows[0][0]);

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetAdjustedMaturity: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetAdjustedMaturity: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return datReturn.ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns adjusted maturity date depending on currency and tenor.
        /// </summary>
        /// <param name="strInputDate">The Trade Date (Valid Date). eg: 04/24/2010</param>
        /// <param name="tenor">Tenor followed by type, no space in between, eg: 6M, 1D, 10Y</param>
        /// <param name="holidayCcy">Comma separarted currencies</param>
        /// <returns></returns>
        public string GetMaturityForGivenTenor(string strInputDate, string tenor, string holidayCcy)
        {
            DataTable datatableReturnSub = new DataTable();
            DateTime dtTradeDate;
            DateTime datReturn;
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetMaturityForGivenTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // An unparsable input date returns today's date rather than throwing.
                if (!(DateTime.TryParse(strInputDate, out dtTradeDate)))
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityForGivenTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityForGivenTenor: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return Core_Date.PelroRioDate(DateTime.Today.ToString()).ToString();
                }
                string[] strTenor = new string[2];
                string type = null;
                double docNum = 1;
                // An empty tenor returns the current date.
                if (strInputDate == "" || tenor == "")
                {
                    return Core_Date.PelroRioDate(DateTime.Now).ToString();
                }
                // A numeric tenor means days: "10" is 10 days.
                if (double.TryParse(tenor, out docNum))
                {
                    type = "days";
                    strTenor[0] = tenor;
                }
                else
                {
                    // The last character is the unit and the amount is the text before it: "10Y"
                    // splits on 'Y' into "10" and "", giving 10 years. The split uses the
                    // character as written and the switch uses it uppercased, so "6m" works as 6
                    // months. An unknown unit such as "Q" falls back to days.
                    string splitval = tenor.Substring(tenor.Length - 1);
                    strTenor = tenor.Split(Convert.ToChar(splitval));
                    string strSwitch = tenor.Substring(tenor.Length - 1).ToUpper();
                    switch (strSwitch)
                    {
                        case "Y": type = "years";
                            break;
                        case "M": type = "months";
                            break;
                        case "W": type = "weeks";
                            break;
                        case "D": type = "days";
                            break;
                        default: type = "days";
                            break;
                    }
                }

                DateTime dtcalculateddate = new DateTime();

                datatableReturnSub.Columns.Add();
                datatableReturnSub.Rows.Add();
                // A zero tenor returns the input date unadjusted. Any other tenor is moved and
                // then adjusted on the holiday currencies.
                if (string.IsNullOrEmpty(tenor) | tenor == "0")
                {
                    dtcalculateddate = Convert.ToDateTime(dtTradeDate);
                }
                else
                {
                    dtcalculateddate = StaticScheduleGenFunctions.getunadjustedmat(dtTradeDate, Convert.ToInt32(strTenor[0]), type, false, holidayCcy);
                    dtcalculateddate = StaticScheduleGenFunctions.getadjustedmat(dtcalculateddate, 1, type, holidayCcy);
                }

                datReturn = dtcalculateddate;

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityForGivenTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityForGivenTenor: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return Core_Date.PelroRioDate(datReturn).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns maturity date from current start date based on negative adding approach.
        /// </summary>
        /// <param name="strInputDate">The Trade Date (Valid Date). eg: 04/24/2010</param>
        /// <param name="strTenor">Negative tenor in business days</param>
        /// <param name="holidayCcy">Comma separarted currencies</param>
        /// <returns></returns>
        public string GetMaturityDateForNegativeTenor(string strInputDate, string strTenor, string holidayCcy)
        {
            int cnt = 0;
            DateTime dtmFinalDate = DateTime.Now;
            DataTable datatableInvWeekend = new DataTable();
            DataTable datatableCurrHolidays = new DataTable();
            int inttenor = 0;
            DateTime finalDate = new DateTime();

            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetMaturityDateForNegativeTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                // Empty inputs return the current date.
                if (strInputDate == "" || strTenor == "")
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForNegativeTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityDateForNegativeTenor: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return Core_Date.PelroRioDate(dtmFinalDate).ToString();
                }

                finalDate = Convert.ToDateTime(strInputDate);
                inttenor = Convert.ToInt32(strTenor);

                // Steps back one day at a time until the count of business days reaches the
                // negative tenor: "-2" stops on the second business day before the input date. A
                // zero or positive tenor never enters the loop and returns the initial current
                // time.
                while (inttenor < cnt)
                {
                    dtmFinalDate = finalDate.AddDays(-1);
                    
                    // A day counts when both provider queries succeed and return no weekend rows
                    // and no holiday rows for holidayCcy. A failed query leaves the day uncounted.
                    if (oDBProvider.DB_Get_CcyWeekendDetails(holidayCcy, ref datatableInvWeekend, dtmFinalDate.DayOfWeek.ToString()))
                    {
                        if (datatableInvWeekend.Rows.Count == 0)
                        {
                            if (oDBProvider.DB_Get_HolidayCcyDetails(Convert.ToString(dtmFinalDate), ref datatableCurrHolidays, holidayCcy))
                            {
                                if (datatableCurrHolidays.Rows.Count == 0)
                                {
                                    cnt = cnt - 1;
                                }
                            }
                        }
                    }
                    finalDate = dtmFinalDate;
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityDateForNegativeTenor: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityDateForNegativeTenor: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return Core_Date.PelroRioDate(dtmFinalDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns maturity date from current start date based on negative adding approach.
        /// </summary>
        /// <param name="strInputDate">The Trade Date (Valid Date). eg: 04/24/2010</param>
        /// <param name="strTenor">Negative tenor in business days</param>
        /// <param name="holidayCcy">Comma separarted currencies</param>
        /// <returns></returns>
        public string GetMaturityDateForNegativeTenorForScheduleGeneration(string strInputDate, string strTenor, string holidayCcy)
        {
            int cnt = 0;
            DateTime dtmFinalDate = DateTime.Now;
            DataTable datatableInvWeekend = new DataTable();
            DataTable datatableCurrHolidays = new DataTable();
            int inttenor = 0;
            DateTime finalDate = new DateTime();

            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetMaturityDateForNegativeTenorForScheduleGeneration: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                if (strInputDate == "" || strTenor == "")
                {
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetMaturityDateForNegativeTenorForScheduleGeneration: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityDateForNegativeTenorForScheduleGeneration: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return Core_Date.PelroRioDate(dtmFinalDate).ToString();
                }

                finalDate = Convert.ToDateTime(strInputDate);
                inttenor = Convert.ToInt32(strTenor);

                // Same backward walk as GetMaturityDateForNegativeTenor. Here the weekend check
                // always uses the USD weekend rules, while holidays come from holidayCcy.
                while (inttenor < cnt)
                {
                    dtmFinalDate = finalDate.AddDays(-1);

                    if (oDBProvider.DB_Get_CcyWeekendDetails("USD", ref datatableInvWeekend, dtmFinalDate.DayOfWeek.ToString()))
                    {
                        if (datatableInvWeekend.Rows.Count == 0)
                        {
                            if (oDBProvider.DB_Get_HolidayCcyDetails(Convert.ToString(dtmFinalDate), ref datatableCurrHolidays, holidayCcy))
                            {
                                if (datatableCurrHolidays.Rows.Count == 0)
                                {
                                    cnt = cnt - 1;
                                }
                            }
                        }
                    }
                    finalDate = dtmFinalDate;
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetMaturityDateForNegativeTenorForScheduleGeneration: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetMaturityDateForNegativeTenorForScheduleGeneration: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return Core_Date.PelroRioDate(dtmFinalDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public string GetMaturityDateForNegativeTenorForScheduleGenerationVersion2(string strInputDate, string strTenor, string holidayCcy)
        {
            DateTime dtmFinalDate = DateTime.Now;
            DateTime finalDate = Convert.ToDateTime(strInputDate).AddDays(-2);

            try
            {
                return Core_Date.PelroRioDate(dtmFinalDate).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns Day count fraction value based on bond convention
        /// </summary>
        /// <param name="strFromDate">Start Date from </param>
        /// <param name="strToDate">To Date</param>
        /// <param name="strConvention">Day CountConvention</param>
        /// <param name="strFixingFreq">Fixing Frequency like Annually,Biannually,quarterly,Monthly</param>
        /// <param name="strFixingFreqUserDef">Fixing Frequency used for user defined days in a year </param>
        /// <param name="settlementDate">Settlement Date</param>
        /// <param name="strEndDate">The day before which the accrual is calculated for stub schedule.</param>
        /// <returns></returns>
        public string GetDCFForUCP(string strFromDate, string strToDate, string strConvention, string strFixingFreq, string strFixingFreqUserDef, string settlementDate, string strEndDate)
        {
            Int32 DD1 = 0;
            Int32 DD2 = 0;
            Int32 FRQ = 0;
            string calYear = null;
            string calYearEnd = null;
            string calYearstrt = null;
            string strConventionType = null;
            string strFixingFrequency = null;
            string strFinalDate = null;
            double DCF = 0;
            int intFixingFrequency = 0;
            DataTable dtLocal = new DataTable();
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetDCFForUCP: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }

                DateTime dtFromDateNew = Convert.ToDateTime(strFromDate);
                DateTime dtToDateNew = Convert.ToDateTime(strToDate);
                DateTime dtTempDate = new DateTime();
                // Year boundaries are built as text such as "1-Jan-2024" and parsed back, so they
                // must parse under the current culture.
                calYear = Core_Date.PelroRioDate("1-Jan-" + dtFromDateNew.Year.ToString());

                calYearEnd = Core_Date.PelroRioDate("31-Dec-" + dtFromDateNew.Year.ToString());
                calYearstrt = Core_Date.PelroRioDate("1-Jan-" + dtToDateNew.Year.ToString());
                strFinalDate = Core_Date.PelroRioDate("31-Dec-" + dtToDateNew.Year.ToString());

                TimeSpan ts = dtToDateNew - dtFromDateNew;
                // Dec 31 minus Jan 1 is 364 or 365 days. Adding 1 below gives the year length of
                // 365 or 366.
                TimeSpan tsYear = Convert.ToDateTime(calYearEnd) - Convert.ToDateTime(calYear);
                TimeSpan tsYear2 = Convert.ToDateTime(strFinalDate) - Convert.ToDateTime(calYearstrt);
                TimeSpan tsYearDayDifference = Convert.ToDateTime(calYearEnd) - dtFromDateNew;
                TimeSpan tsYearDayDifference2 = dtToDateNew - Convert.ToDateTime(calYearstrt);
                TimeSpan tsDP = ts;
                // With a settlement date, ACT/ACT(ICMA) measures days up to settlement instead of
                // up to the end date.
                if (!string.IsNullOrEmpty(settlementDate))
                    tsDP = Convert.ToDateTime(settlementDate) - dtFromDateNew;

                // dtTempDate is the stub end date, which defaults to the end date. The
                // 30E/360(ISDA) February rule compares the end date with it.
                if (string.IsNullOrEmpty(strEndDate))
                {
                    dtTempDate = Convert.ToDateTime(strToDate);
                }
                else
                {
                    dtTempDate = Convert.ToDateTime(strEndDate);
                }

                // An empty convention defaults to ACT/365.
                if (string.IsNullOrEmpty(strConvention))
                {
                    strConventionType = "ACT/365";
                }
                else
                {
                    strConventionType = strConvention;
                }

                strFixingFrequency = strFixingFreq;
                // The user-defined frequency is parsed for every convention, so it must be an
                // integer or null (null converts to 0). Other text throws and is wrapped.
                intFixingFrequency = Convert.ToInt32(strFixingFreqUserDef);
                DateTime ToDateNew = Convert.ToDateTime(Core_Date.PelroRioDate(dtToDateNew));
                DateTime FromDateNew = Convert.ToDateTime(Core_Date.PelroRioDate(dtFromDateNew));

                // ACT/ACT within one year is days over year length: 1-Jan-2023 to 1-Jul-2023 is
                // 181/365 = 0.4959. Across years the days are split by year: 1-Dec-2023 to
                // 1-Feb-2024 is 30/365 + 32/366 = 0.1696, plus 1 for each full year between.
                if (strConventionType.Replace(" ", "").ToUpper() == "ACT/ACT(ISDA)" | strConventionType.Replace(" ", "").ToUpper() == "ACT/ACT")
                {
                    if (dtFromDateNew.Year == dtToDateNew.Year)
                    {
                        DCF = ts.Days / Convert.ToDouble(tsYear.Days + 1);
                    }
                    else
                    {
                        DCF = tsYearDayDifference.Days / Convert.ToDouble(tsYear.Days + 1) + (tsYearDayDifference2.Days + 1) / Convert.ToDouble(tsYear2.Days + 1) + (dtToDateNew.Year - dtFromDateNew.Year - 1);
                    }
                }
                else if (strConventionType.Replace(" ", "").ToUpper() == "ACT/ACT(ICMA)")
                {
                    // ACT/ACT(ICMA) divides by frequency times period length. Without a settlement
                    // date this reduces to 1/FRQ, for example 0.5 for FRQ 2.
                    FRQ = StaticScheduleGenFunctions.GetFrequency(strFixingFrequency, (intFixingFrequency));
                    if (!string.IsNullOrEmpty(settlementDate))
                        DCF = tsDP.Days / Convert.ToDouble(FRQ * (ts.Days));
                    else
                        DCF = ts.Days / Convert.ToDouble(FRQ * (ts.Days));
                }
                else if (strConventionType.Replace(" ", "").ToUpper() == "ACT/365(FIXED)" | strConventionType.Replace(" ", "").ToUpper() == "ACT/365")
                {
                    // 90 actual days gives 90/365 = 0.2466 under ACT/365 and 90/360 = 0.25 under
                    // ACT/360.
                    DCF = ts.Days / Convert.ToDouble(365);
                }
                else if (strConventionType.Replace(" ", "").ToUpper() == "ACT/360")
                {
                    DCF = ts.Days / Convert.ToDouble(360);
                }
                else if (strConventionType.Replace(" ", "").ToUpper() == "30E/360(ISDA)")
                {
                    // The last day of the start month and of the end month, so month-end dates can
                    // be detected.
                    double dt1 = new DateTime(dtFromDateNew.Year, dtFromDateNew.Month, 1).AddMonths(1).AddDays(-1).ToOADate();
                    double dt2 = new DateTime(dtToDateNew.Year, dtToDateNew.Month, 1).AddMonths(1).AddDays(-1).ToOADate();

                    // A start on its month's last day counts as day 30, and an end on the 31st
                    // counts as 30. An end on the last day of February also counts as 30, but only
                    // when it differs from the stub end date. With no strEndDate the stub end is
                    // the end date, so that rule never applies. 31-Jan-2024 to 30-Apr-2024 gives
                    // 3/12 = 0.25.
                    DD1 = dtFromDateNew == DateTime.FromOADate(dt1) ? 30 : dtFromDateNew.Day;
                    DD2 = dtToDateNew.Day == 31 ? 30 : dtToDateNew.Day;
                    DD2 = dtToDateNew == DateTime.FromOADate(dt2) & dtToDateNew.Month == 2 & dtToDateNew != dtTempDate ? 30 : DD2;

                    DCF = dtToDateNew.Year - dtFromDateNew.Year + (dtToDateNew.Month - dtFromDateNew.Month) / Convert.ToDouble(12) + (DD2 - DD1) / Convert.ToDouble(360);
                }
                else if (strConventionType.Replace(" ", "").ToUpper() == "30E/360")
                {
                    // 30E/360: any 31st becomes 30 on either side.
                    DD1 = dtFromDateNew.Day == 31 ? 30 : dtFromDateNew.Day;
                    DD2 = dtToDateNew.Day == 31 ? 30 : dtToDateNew.Day;
                    DCF = dtToDateNew.Year - dtFromDateNew.Year + (dtToDateNew.Month - dtFromDateNew.Month) / Convert.ToDouble(12) + (DD2 - DD1) / Convert.ToDouble(360);
                }
                else if (strConventionType.Replace(" ", "").ToUpper() == "30/360")
                {
                    // 30/360: an end on the 31st becomes 30 only when the start is the 30th or
                    // 31st. 30-Jan-2024 to 31-Mar-2024 gives 2/12 = 0.1667.
                    DD2 = dtToDateNew.Day == 31 & (dtFromDateNew.Day == 30 | dtFromDateNew.Day == 31) ? 30 : dtToDateNew.Day;
                    DD1 = dtFromDateNew.Day == 31 ? 30 : dtFromDateNew.Day;
                    DCF = dtToDateNew.Year - dtFromDateNew.Year + (dtToDateNew.Month - dtFromDateNew.Month) / Convert.ToDouble(12) + (DD2 - DD1) / Convert.ToDouble(360);
                }
                else if (strConventionType.Replace(" ", "").ToUpper() == "30/365")
                {
                    DD2 = dtToDateNew.Day == 31 & (dtFromDateNew.Day == 30 | dtFromDateNew.Day == 31) ? 30 : dtToDateNew.Day;
                    DD1 = dtFromDateNew.Day == 31 ? 30 : dtFromDateNew.Day;
                    // 30-day months over a 365-day year: 15-Jan-2024 to 15-Jul-2024 is 180/365 =
                    // 0.4932.
                    DCF = (360 * (dtToDateNew.Year - dtFromDateNew.Year) + 30 * (dtToDateNew.Month - dtFromDateNew.Month) + (DD2 - DD1)) / Convert.ToDouble(365);
                }
                else if (strConventionType.Replace(" ", "").ToUpper() == "30/ACT")
                {
                    DD2 = dtToDateNew.Day == 31 & (dtFromDateNew.Day == 30 | dtFromDateNew.Day == 31) ? 30 : dtToDateNew.Day;
                    DD1 = dtFromDateNew.Day == 31 ? 30 : dtFromDateNew.Day;

                    // 30/ACT within one year divides the 30/360 day count by the actual year
                    // length. Across years each side is divided by its own year length.
                    if (dtFromDateNew.Year == dtToDateNew.Year)
                    {
                        DCF = (360 * (dtToDateNew.Year - dtFromDateNew.Year) + 30 * (dtToDateNew.Month - dtFromDateNew.Month) + (DD2 - DD1)) / Convert.ToDouble(tsYear.Days + 1);
                    }
                    else
                    {
                        DCF =
                            (360 * (Convert.ToDateTime(calYearEnd).Year - dtFromDateNew.Year) +
                             30 * (Convert.ToDateTime(calYearEnd).Month - dtFromDateNew.Month) + (30 - DD1)) /
                            Convert.ToDouble(tsYear.Days + 1) +
                            (360 * (dtToDateNew.Year - Convert.ToDateTime(calYearstrt).Year +
                                    (dtToDateNew.Year - dtFromDateNew.Year - 1)) +
                                    30 * (dtToDateNew.Month - Convert.ToDateTime(calYearstrt).Month) + DD2) /
                            Convert.ToDouble(tsYear2.Days + 1);
                    }
                }
                else
                {
                    // An unrecognised convention gives a DCF of 0 rather than an error.
                    DCF = 0;
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetDCFForUCP: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetDCFForUCP: " + oWatch.ElapsedMilliseconds.ToString());
                }
                // Rounded to 4 decimals, with midpoints rounded away from zero.
                return Math.Round(DCF, 4, MidpointRounding.AwayFromZero).ToString();

            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Used to get the assumed date.
        /// </summary>
        /// <param name="startDay">Date which would be used for computation.</param>
        /// <param name="days">Number of days by which the date needs to be altered.</param>
        /// <param name="addSub">0 - Subtraction; 1 - Addition.</param>
        /// <param name="holidayCurrencyInvestment">The investment currency between with holidays would be considered.</param>
        /// <param name="holidayCurrencySettlement">The settlement currency between with holidays would be considered.</param>
        /// <returns>The computed date.</returns>
        /// <remarks>Used in the UI.</remarks>
        public string GetAssumedDate(string startDay, string days, string addSub, string holidayCurrencyInvestment, string holidayCurrencySettlement)
        {
            DataTable datatableInvCurrency = new DataTable();
            DataTable datatableCurrHolidays = new DataTable();
            DataTable datatableInvWeekend = new DataTable();
            DataTable datatableCurrWeekend = new DataTable();
            string returnValue = string.Empty;
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetAssumedDate: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of DB function(currency Investment) GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                // Holiday and weekday tables are loaded for both currency lists, each converted to
                // the quoted "A','B" form first.
                datatableInvCurrency = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencyInvestment.Replace(",", "','"));

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function(currency Investment) GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of DB function(currency Settlement) GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                datatableCurrHolidays = oDBProvider.GetAllHolidaysBetweenGivenDates(holidayCurrencySettlement.Replace(",", "','"));

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function(currency Settlement) GetAllHolidaysBetweenGivenDates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of DB function(currency Investment) GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                datatableInvWeekend = oDBProvider.GetFixedHolidayDetails(holidayCurrencyInvestment.Replace(",", "','"));

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function(currency Investment) GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of DB function(currency Settlement) GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                datatableCurrWeekend = oDBProvider.GetFixedHolidayDetails(holidayCurrencySettlement.Replace(",", "','"));

                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to DB function(currency Settlement) GetFixedHolidayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Start of static function GetDayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                // GetDayDetails moves the start date by the given number of days, where addSub 0
                // subtracts and 1 adds, using both calendars. It also receives the shared
                // frequency and month-end fields by ref.
                returnValue = StaticScheduleGenFunctions.GetDayDetails(Convert.ToDateTime(startDay), ref datatableInvCurrency, ref datatableInvWeekend, ref datatableCurrHolidays, ref datatableCurrWeekend, Convert.ToInt32(days), Convert.ToInt32(addSub), false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM,"").ToString();

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End Call to static function GetDayDetails: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("End of function GetAssumedDate: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetAssumedDate: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return returnValue;
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Used to reset the static dictionary.
        /// </summary>
        /// <returns>Returns true in case of successful operation else returns an exception.</returns>
        /// <remarks>Used in the UI.</remarks>
        public bool resetStaticDictionaries(string ccy)
        {
            try
            {
                // The schedule cache is cleared first, so cached schedules are dropped even if the
                // provider reset then fails.
                lock (scheduleDict) { scheduleDict.Clear(); }
                return oDBProvider.DB_resetStaticDictionaries(ccy);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            
        }

        /// <summary>
        /// Moves the start date by calendar days, with no holiday handling. Empty inputs return the
        /// current date. A non-numeric offset counts as 0, and fractional days such as "1.5" are
        /// added as given.
        /// </summary>
        public string GetSpotDateFromOffset(string startDate, string offset)
        {
            try
            { 
                double actualOffset = 0;
                if (startDate == "" || offset == "" || startDate == null)
                {
                    return Core_Date.PelroRioDate(DateTime.Now).ToString();
                }
                double.TryParse(offset, out actualOffset);
                return Core_Date.PelroRioDate((Convert.ToDateTime(startDate)).AddDays(actualOffset)).ToString();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// For each schedule row, gives the calendar days from the first row's start date to that
        /// row's end date, joined with commas. It returns "0" when no rows are generated.
        /// </summary>
        public string GetActualDaysFromCSV(string scheduleCSV)
        {
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetActualDaysFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                int i = 0;
                var schedule = GenerateScheduleFromCSV(scheduleCSV);
                if (schedule != null && schedule.Length > 0)
                {
                    string[] strReturnStr = new string[schedule.Length];

                    // When fields 5 and 7 are both MONTHLY, 2 days are subtracted from every
                    // value: ends 31 and 59 days after the start become 29 and 57.
                    if (scheduleCSV.Split(';')[5].ToUpper() == "MONTHLY" && scheduleCSV.Split(';')[7].ToUpper() == "MONTHLY")
                    {
                        for (i = 0; i < schedule.Length; i++)
                        {
                            strReturnStr[i] = ((Convert.ToDateTime(schedule[i].EndDate) - Convert.ToDateTime(schedule[0].StartDate)).TotalDays - 2).ToString();
                        }
                    }
                    else
                    {
                        for (i = 0; i < schedule.Length; i++)
                        {
                            strReturnStr[i] = ((Convert.ToDateTime(schedule[i].EndDate) - Convert.ToDateTime(schedule[0].StartDate)).TotalDays).ToString();
                        }
                    }
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetActualDaysFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetActualDaysFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return string.Join(",", strReturnStr.ToArray());
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetActualDaysFromCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetActualDaysFromCSV: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return "0";
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This method returns the number of days to the fixing date from the trade date given a specific CSV
        /// </summary>
        /// <param name="scheduleCSV">CSV that has the information on the short schedule</param>
        /// <param name="TradeDate">The trade date from which the actual days need to be determined</param>
        /// <returns></returns>
        public string GetActualFixingDaysFromTradeDateAndCSV(string scheduleCSV, string TradeDate)
        {
            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetActualFixingDaysFromTradeDateAndCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("scheduleCSV: " + scheduleCSV);
                    oLogger.LogInformationMessage("TradeDate: " + TradeDate);
                }
                int i = 0;
                var schedule = GenerateScheduleFromCSV(scheduleCSV);
                // An empty trade date means today.
                if (TradeDate == "")
                {
                    TradeDate = Convert.ToString(DateTime.Now.Date);
                }
                if (schedule != null && schedule.Length > 0)
                {
                    string[] strReturnStr = new string[schedule.Length];
                    for (i = 0; i < schedule.Length; i++)
                    {
                        // The result is signed calendar days from the trade date to each fixing
                        // date, so a fixing before the trade date gives a negative value.
                        strReturnStr[i] = ((Convert.ToDateTime(schedule[i].FixingDate) - Convert.ToDateTime(TradeDate)).TotalDays).ToString();
                    }
                    oWatch.Stop();
                    if (cfgDebugOn.Trim().Equals("Y"))
                    {
                        oLogger.LogInformationMessage("End of function GetActualFixingDaysFromTradeDateAndCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                        oLogger.LogInformationMessage("Time Taken(sm) for GetActualFixingDaysFromTradeDateAndCSV: " + oWatch.ElapsedMilliseconds.ToString());
                    }
                    return string.Join(",", strReturnStr.ToArray());
                }

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetActualFixingDaysFromTradeDateAndCSV: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetActualFixingDaysFromTradeDateAndCSV: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return "0";
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Moves the start date forward by an offset in business days: all but the last day on the
        /// offset currency's calendar, and the last day on the settlement currency's calendar. An
        /// empty or zero offset returns the start date formatted.
        /// </summary>
        public string GetSettlementDateForFirstFixing(string startDate, string offset, string offsetccy, string settlementCcy)
        {
            DateTime settlementDate = new DateTime();
            DateTime settlementTempDate = new DateTime();
            DateTime settlementTempDate2 = new DateTime();
            DataTable datatableOffsetWeekend = new DataTable();
            DataTable datatableOffsetHoliday = new DataTable();
            DataTable datatableOffsetCurrency = new DataTable();
            DataTable datatableSettWeekend = new DataTable();
            Int32 noOfDays = 0;
            Int32 direction = 1;

            try
            {
                Stopwatch oWatch = Stopwatch.StartNew();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Start of function GetSettlementDateForFirstFixing: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                }
                settlementTempDate = Convert.ToDateTime(startDate);

                if (offset != "")
                {
                    noOfDays = Convert.ToInt32(offset);
                    // Table roles by content: datatableOffsetCurrency holds offset-currency
                    // holidays and datatableSettWeekend settlement-currency holidays.
                    // datatableOffsetHoliday holds offset-currency weekday flags and
                    // datatableOffsetWeekend settlement-currency weekday flags.
                    datatableOffsetCurrency = oDBProvider.GetAllHolidaysBetweenGivenDates(offsetccy);
                    datatableSettWeekend = oDBProvider.GetAllHolidaysBetweenGivenDates(settlementCcy);
                    datatableOffsetHoliday = oDBProvider.GetFixedHolidayDetails(offsetccy);
                    datatableOffsetWeekend = oDBProvider.GetFixedHolidayDetails(settlementCcy);

                    if (noOfDays != 0)
                    {
                        // direction stays 1, so every step moves forward. For an offset of n, n-1
                        // steps use the offset calendar. An offset of 1 or any negative value
                        // skips this loop and only the final settlement-calendar step runs.
                        for (int i = 1; i <= noOfDays - 1; i++)
                        {
                            if (direction == -1)
                            {
                                settlementTempDate = settlementTempDate.AddDays(-1);
                            }
                            else
                            {
                                settlementTempDate = settlementTempDate.AddDays(1);
                            }

                            // Holiday and weekend adjustment alternate until a pass leaves the
                            // date unchanged, so a date pushed off a holiday onto a weekend, or
                            // back, is adjusted again.
                            do
                            {
                                settlementTempDate2 = settlementTempDate;
                                //Get holiday
                                settlementTempDate = StaticScheduleGenFunctions.GetHolidayAdjustedDate(settlementTempDate, ref datatableOffsetCurrency, Convert.ToInt16(direction));
                                //Get weekend
                                settlementTempDate = StaticScheduleGenFunctions.GetWeekends(settlementTempDate, ref datatableOffsetHoliday, Convert.ToInt16(direction));
                            } while (settlementTempDate != settlementTempDate2);

                        }

                        if (direction == -1)
                        {
                            settlementTempDate = settlementTempDate.AddDays(-1);
                        }
                        else
                        {
                            settlementTempDate = settlementTempDate.AddDays(1);
                        }

                        // The last step is checked against the settlement currency's holidays and
                        // weekday flags, so the result is a settlement-calendar business day.
                        do
                        {
                            settlementTempDate2 = settlementTempDate;
                            //Get holiday
                            settlementTempDate = StaticScheduleGenFunctions.GetHolidayAdjustedDate(settlementTempDate, ref datatableSettWeekend,Convert.ToInt16(direction));
                            //Get weekend
                            settlementTempDate = StaticScheduleGenFunctions.GetWeekends(settlementTempDate, ref datatableOffsetWeekend, Convert.ToInt16(direction));
                        }
                        while (settlementTempDate != settlementTempDate2);
                    }
                }
                
                settlementDate = settlementTempDate;

                oWatch.Stop();
                if (cfgDebugOn.Trim().Equals("Y"))
                {
                    oLogger.LogInformationMessage("End of function GetSettlementDateForFirstFixing: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond.ToString());
                    oLogger.LogInformationMessage("Time Taken(sm) for GetSettlementDateForFirstFixing: " + oWatch.ElapsedMilliseconds.ToString());
                }
                return Core_Date.PelroRioDate(settlementDate);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
