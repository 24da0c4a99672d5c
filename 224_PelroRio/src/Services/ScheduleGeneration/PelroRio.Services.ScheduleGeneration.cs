/*
 * Builds period schedules from a semicolon-separated parameter string. Each output row holds a
 * period start, end, fixing date, settlement date, stub flag, accrual day count and day count
 * fraction. Schedtext and GenerateSchedule split the string and send it either to
 * GetHybridSchedule, which builds month-end sections one after another, or to
 * SchedWrap/GetSchedule, which decode a Y/N flag string and call getfixdates or
 * GenerateScheduleDates. Those methods load holiday and weekend tables through
 * DBScheduleGeneration and generate raw date arrays with GetSettlementDates. They then move dates
 * onto business days with GetBusinessDay and GetDayDetails, which call GetHolidayAdjustedDate and
 * GetWeekends until a date stops moving. The flag changedDateDueToEOM and the two frequency
 * strings pass by ref through the builders, so a month-end roll raised inside a business-day
 * helper is seen, and then cleared, by the period loops. GetDayCountFraction completes each table
 * using GetAccrualDays and GetDCF.
 */
using System;
using System.Data;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;
using System.Diagnostics;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
using System.Linq;
using PelroRio.Services.ScheduleGeneration.DB_Provider;


namespace PelroRio.Services.ScheduleGeneration
{
        /// <summary>
        /// Holds only static helpers and has no fields of its own. It reads the static
        /// ScheduleGeneration.cfgDebugOn and ScheduleGeneration.oLogger for timing logs, and raises
        /// ScheduleGeneration.loggerInitialize around constructing ScheduleGeneration objects.
        /// </summary>
        public class StaticScheduleGenFunctions
       {
           /// <summary>
           /// Fields are read by position: 0 start date, 1 and 2 unadjusted and adjusted maturity,
           /// 3 and 4 optional dates that replace the start and end used for generation, 5 and 6
           /// settlement frequency and its day count, 7 and 8 fixing frequency and its day count, 9
           /// to 11 settlement, fixing and interpolation currencies, 12 reset lag, 13 payment lag,
           /// 14 the Y/N flag string, 15 day count convention, and optional 16 the weekend option.
           /// The three date ref strings receive dates carried after a '|' in fields 0 to 2.
           /// </summary>
           public static DataTable Schedtext(string scheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref string datSettlement, ref string datendSettlement, ref string datenduSettlement, ref bool changedDateDueToEOM)
           {
                // An empty string, the literal "NULLVALUE" or null returns null rather than a
                // table, so callers must test for null as well as for zero rows.
                if (scheduleCSV == "" || scheduleCSV == "NULLVALUE" || scheduleCSV == null)
                return null;
            string[] schedArray = null;
            string PlugInAdd = "";
            DataTable dtSchedules = new DataTable();
            try
            {
                // No length check comes before the index reads below. A string with fewer than 15
                // fields throws IndexOutOfRangeException, and the catch wraps it in
                // PelroRioServiceException.
                schedArray = scheduleCSV.Split(';');

                // A "FIX" marker inside the flag string is removed and passed to SchedWrap as
                // FixSetAnchor. That anchor makes getfixdates hang fixing dates off the period
                // boundaries instead of off the settlement grid. For example, "YNNNNNNNNYYFIX"
                // becomes "YNNNNNNNNYY" with anchor "FIX".
                if (schedArray[14].ToUpper().Contains("FIX"))
                {
                    PlugInAdd = "FIX";
                    schedArray[14] = schedArray[14].Replace("FIX", "");
                }
                // The frequencies go back to the caller upper-cased before any other check. They
                // are also the values that getfixdates and GetDayDetails later compare with
                // "MONTHLY" and "DAILY".
                settlementFrequency = schedArray[5].ToUpper();
                fixingFrequency = schedArray[7].ToUpper();
                // A start field of the form "date|extra" keeps only the part before the bar.
                if (schedArray[0].Contains("|"))
                {
                    schedArray[0] = schedArray[0].Split('|')[0];
                }
                // When the unadjusted maturity field contains a bar, it is replaced by the whole
                // adjusted maturity field (index 2). A bar in index 2 is handled further down.
                if (schedArray[1].Contains("|"))
                {
                    schedArray[1] = schedArray[2];
                }
                // For monthly settlement with daily fixing, a barred date field is split into the
                // date used for the schedule and a trailing part. If DateTime.TryParse accepts the
                // trailing part, it is returned through the matching ref string: datSettlement for
                // field 0, datendSettlement for field 1, datenduSettlement for field 2. A trailing
                // part that does not parse is dropped without error.
                if (!string.IsNullOrEmpty(schedArray[0]) && settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY") && schedArray[0].Contains("|"))
                {
                    string[] schedArray1 = schedArray[0].Split('|');
                    schedArray[0] = schedArray1[0];
                    if (schedArray1.Length > 1)
                    {
                        DateTime dt1;
                        if (DateTime.TryParse(schedArray1[1], out dt1))
                        {
                            datSettlement = dt1.ToString();
                        }
                    }
                }
                if (!string.IsNullOrEmpty(schedArray[1]) && settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY") && schedArray[1].Contains("|"))
                {
                    string[] schedArray1 = schedArray[1].Split('|');
                    schedArray[1] = schedArray1[0];
                    if (schedArray1.Length > 1)
                    {
                        DateTime dt1;
                        if (DateTime.TryParse(schedArray1[1], out dt1))
                        {
                            datendSettlement = dt1.ToString();
                        }
                    }
                }

                if (!string.IsNullOrEmpty(schedArray[2]) && settlementFrequency.Trim().ToUpper().Equals("MONTHLY") && fixingFrequency.Trim().ToUpper().Equals("DAILY") && schedArray[2].Contains("|"))
                {
                    string[] schedArray1 = schedArray[2].Split('|');
                    schedArray[2] = schedArray1[0];
                    if (schedArray1.Length > 1)
                    {
                        DateTime dt1;
                        if (DateTime.TryParse(schedArray1[1], out dt1))
                        {
                            datenduSettlement = dt1.ToString();
                        }
                    }
                }

                // A string with exactly 15 fields returns an empty DataTable without columns. At
                // least 16 fields are needed to build a schedule.
                if (schedArray.Length >= 16)
                {
                    // The month-end test scans the whole string, not one field. "MONTH END" or
                    // "MONTHEND" in any position sends the request to the sectioned hybrid
                    // builder, and field 0 is not rewritten there.
                    if (scheduleCSV.ToUpper().Contains("MONTH END") | scheduleCSV.ToUpper().Contains("MONTHEND"))
                    {
                        dtSchedules = GetHybridSchedule(scheduleCSV, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                    }
                    else
                    {
                        // Empty numeric fields become 0, and Convert.ToInt16 throws on text
                        // outside the Int16 range, which ends in the wrapped exception. A missing
                        // field 16 becomes "NO", which makes getfixdates load the USD weekend
                        // table.
                        dtSchedules = SchedWrap(Convert.ToDateTime(schedArray[0]), Convert.ToDateTime(schedArray[1]), Convert.ToDateTime(schedArray[2]),
                                               schedArray[3],
                                               schedArray[4],
                                               schedArray[5],
                                               Convert.ToInt16(string.IsNullOrEmpty(schedArray[6]) ? "0" : schedArray[6]),
                                               schedArray[7],
                                               Convert.ToInt16(string.IsNullOrEmpty(schedArray[8]) ? "0" : schedArray[8]),
                                               schedArray[9],
                                               schedArray[10],
                                               schedArray[11],
                                               Convert.ToInt16(string.IsNullOrEmpty(schedArray[12]) ? "0" : schedArray[12]),
                                               Convert.ToInt16(string.IsNullOrEmpty(schedArray[13]) ? "0" : schedArray[13]),
                                               schedArray[14],
                                               schedArray[15],
                                               ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM, schedArray.Length > 16 ? schedArray[16] : "NO", string.Empty, PlugInAdd);

                        // Compares the raw field texts. A start whose text equals either
                        // maturity's text empties the rows but keeps the column layout, while two
                        // different spellings of the same date do not match.
                        if (schedArray[0] == schedArray[1] | schedArray[0] == schedArray[2])
                        {
                            dtSchedules.Rows.Clear();
                        }
                    }
                }
                return dtSchedules;
            }
            catch (Exception excep)
            {
                // Every failure, including parse and index errors, reaches the caller as
                // PelroRioServiceException wrapping the original exception.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        #region Get Maturity For Given Tenor For First Fixing
        /// <summary>
        /// Moves a date by a tenor such as "3M", "-2W", "1Y" or a bare number of days, with no
        /// business-day rolling, and returns the date as text from Core_Date.PelroRioDate.
        /// SchedWrap calls it with negative tenors to step back one fixing period from the first
        /// fixing date.
        /// </summary>
        public static string GetMaturityForGivenTenorForFirstFixing(string strInputDate, string tenor, string holidayCcy, string weekendWithoutCurrencyHoliday)
        {
            DataTable pasttemp = new DataTable();
            DateTime dateinput = new DateTime();
            try
            {
                // The input date is parsed first, so an unparsable date fails here before the
                // tenor is examined.
                dateinput = Convert.ToDateTime(strInputDate);
                string[] arr = new string[2];
                string arr1 = null;
                double tenorA = 1.0;
                // An empty tenor yields today's date through Core_Date.PelroRioDate, not the input
                // date.
                if (strInputDate == "" || tenor == "")
                {

                    return (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(System.DateTime.Now)).ToString();
                }
                // A tenor that parses as a number is taken as days, so "5" means 5 days.
                if (double.TryParse(tenor, out tenorA))
                {
                    arr1 = "days"; arr[0] = tenor;
                }
                else
                {
                    // The last character is the unit, and splitting on it leaves the count in
                    // arr[0]. For example, "-3M" gives ["-3", ""] with unit "months". An unknown
                    // letter falls to days, so "10X" means 10 days. Lower-case units split on the
                    // lower-case letter and are upper-cased only for the switch.
                    string tenorend = tenor.Substring(tenor.Length - 1);
                    arr = tenor.Split(Convert.ToChar(tenorend));
                    switch (tenor.Substring(tenor.Length - 1).ToUpper())
                    {
                        case "Y": arr1 = "years"; break;
                        case "M": arr1 = "months"; break;
                        case "W": arr1 = "weeks"; break;
                        case "D": arr1 = "days"; break;
                        default: arr1 = "days"; break;
                    }
                }
                DateTime dateout = new DateTime();
                pasttemp.Columns.Add();
                pasttemp.Rows.Add();
                // A tenor of "0" returns the parsed input date unchanged.
                if (string.IsNullOrEmpty(tenor) | tenor == "0")
                {
                    dateout = Convert.ToDateTime(dateinput);
                }
                else
                {
                    // eom is passed as false, so getunadjustedmat only applies AddDays or
                    // AddMonths. For example, 15-Jun-2024 with "-3M" gives 15-Mar-2024. holidayCcy
                    // matters to getunadjustedmat only when eom is true.
                    dateout = getunadjustedmat(dateinput, Convert.ToInt32(arr[0]), arr1, false, holidayCcy);
                }

                return PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dateout).ToString();
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }
        #endregion

        #region Schedule Wrapper
        /// <summary>
        /// Decodes the Y/N flag string and the first-fixing options, then calls getfixdates.
        /// configs needs at least 11 characters: positions 0 to 8 become config[0..8], positions 9
        /// and 10 choose the business-day convention, and optional positions 11 to 15 switch
        /// knock-out removal, accrual adjustment, intersected fixing holidays, accrual matching and
        /// the last observation. Flags compare with upper-case 'Y' exactly, so a lower-case 'y'
        /// reads as false.
        /// </summary>
        public static DataTable SchedWrap(DateTime dat, DateTime datendu, DateTime datend, string pfdat, string pedat,
                                  string setfrequency, int setuserdef, string fixfrequency, int fixuserdef, string curr, string currf,
                                  string curri, int resetlag, int paymentlag, string configs,
                                  string daycountconv, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM,
                                  string weekendWithoutCurrencyHoliday = "NO", string NewConvention = "", string FixSetAnchor = "")
        {
            try
            {
                bool[] config = new bool[9];
                int convention = 0; int j = 0;
                bool scheduleFromEnd = false; bool eom = false; bool generateKnockOutSchedule = false;
                DataTable dtConvertScheuleValues = new DataTable();

                // Each of the first nine characters becomes a bool, and any character other than
                // 'Y' counts as false.
                for (j = 0; j <= 8; j++)
                {
                    config[j] = Convert.ToBoolean((configs[j].Equals('Y') ? 1 : 0));
                }
                // Position 2 is also kept as a raw upper-cased character and passed to getfixdates
                // as concatFlag. There, 'N' disables stub merging and 'S' merges a stub only when
                // the overshoot is more than half a period (see GetSettlementDates).
                char eomcheck = configs.ToUpper()[2];
                // Positions 9 and 10 combine into a convention code from 1 to 4: "YY" gives 1,
                // "YN" gives 2, "NY" gives 3 and "NN" gives 4. Downstream, codes 1 and 3 roll
                // forward and codes 1 and 2 apply the month-end rule. So 1 is forward-modified, 2
                // backward-modified, 3 plain forward and 4 plain backward.
                convention = (configs[9].Equals('Y') ? 1 : 3);
                convention = convention + (configs[10].Equals('Y') ? 0 : 1);
                // A shorter flag string leaves the optional switches at their defaults. Only
                // generateLastObservation defaults to true, so a row for the last period is kept
                // unless position 15 says otherwise.
                if (configs.Length > 11)
                {
                    generateKnockOutSchedule = Convert.ToBoolean((configs[11].Equals('Y') ? 1 : 0));
                }

                bool adjustAccrualInterestDates = false;
                if (configs.Length > 12)
                {
                    adjustAccrualInterestDates = Convert.ToBoolean((configs[12].Equals('Y') ? 1 : 0));
                }

                // Currency lists may arrive with '|' separators and are normalised to commas.
                // getfixdates then passes them to the holiday lookups in the form "EUR','USD".
                curr = curr.Contains("|") ? curr.Replace("|", ",") : curr;
                currf = currf.Contains("|") ? currf.Replace("|", ",") : currf;
                curri = curri.Contains("|") ? curri.Replace("|", ",") : curri;
                bool blnIntersectHoliday = false;

                // Position 13 makes getfixdates take fixing holidays from
                // GetIntersectedHolidayDetails rather than from a plain per-currency load.
                if (configs.Length > 13)
                {
                    blnIntersectHoliday = Convert.ToBoolean((configs[13].Equals('Y') ? 1 : 0));
                }

                bool matchAccrualWithFixing = false;

                // Position 14 moves each period start onto its fixing date, but only when fixing
                // is in advance (config[6]) and settlement is not daily.
                if (configs.Length > 14)
                {
                    matchAccrualWithFixing = Convert.ToBoolean((configs[14].Equals('Y') ? 1 : 0));
                }

                bool generateLastObservation = true;
                if (configs.Length > 15)
                {
                    generateLastObservation = Convert.ToBoolean((configs[15].Equals('Y') ? 1 : 0));
                }

                // pfdatSplit stays empty unless the first-fixing field is split below. Its length
                // later decides whether the first row's fixing is overwritten.
                string[] pfdatSplit = new string[] { };
                if (pfdat != "")
                {
                    // For month-based fixing frequencies, a first-fixing value "a|b" means b
                    // drives the schedule start, and a becomes the first row's fixing date after
                    // generation.
                    if (fixfrequency.ToUpper() == "QUARTERLY" || fixfrequency.ToUpper() == "MONTHLY" || fixfrequency.ToUpper() == "SEMIANNUAL" || fixfrequency.ToUpper() == "SEMIANNUALLY" || fixfrequency.ToUpper() == "SEMI-ANNUAL" || fixfrequency.ToUpper() == "SEMI-ANNUAL" || fixfrequency.ToUpper() == "SEMI-ANNUALLY" || fixfrequency.ToUpper() == "ANNUAL" || fixfrequency.ToUpper() == "ANNUALLY" || fixfrequency.ToUpper() == "TRI-ANNUAL" || fixfrequency.ToUpper() == "TRI-ANNUALLY" || fixfrequency.ToUpper() == "TRIANNUAL" || fixfrequency.ToUpper() == "TRIANNUALLY" || fixfrequency.ToUpper() == "5M" || fixfrequency.ToUpper() == "8M" || fixfrequency.ToUpper() == "7M" || fixfrequency.ToUpper() == "9M" || fixfrequency.ToUpper() == "10M" || fixfrequency.ToUpper() == "11M" || fixfrequency.ToUpper() == "16M" || fixfrequency.ToUpper() == "24M")
                    {
                        pfdatSplit = pfdat.Split('|');
                        if (pfdatSplit.Length > 1)
                        {
                            pfdat = pfdatSplit[1];
                        }
                    }
                }

                Stopwatch sw;
                // When both frequencies are ATMATURITY, the first-fixing rewrite is skipped and
                // pfdat reaches getfixdates untouched.
                if (!(fixfrequency.ToUpper().Equals("ATMATURITY") && setfrequency.ToUpper().Equals("ATMATURITY")))
                {
                    string offSetValue = string.Empty;
                    // The static loggerInitialize flag is raised only while this
                    // ScheduleGeneration instance is constructed and is lowered straight after.
                    ScheduleGeneration.loggerInitialize = true;
                    ScheduleGeneration sg = new ScheduleGeneration();
                    ScheduleGeneration.loggerInitialize = false;
                    string Curr_FixCurr1 = string.Empty;
                    // Only a non-empty first-fixing date triggers the start rewrite. The fixing
                    // currency list supplies the calendar argument for the tenor helper.
                    if (pfdat != "")
                    {
                        Curr_FixCurr1 = currf;
                        // offSetValue is minus one fixing period, written as a tenor for
                        // GetMaturityForGivenTenorForFirstFixing. For example, "QUARTERLY" gives
                        // "-3M", "ANNUAL" gives "-12M" and "7M" gives "-7M". An unlisted name
                        // takes its first letter, so "WEEKLY" gives "-1W", "MONTHLY" gives "-1M"
                        // and "DAILY" gives "-1D".
                        if (fixfrequency.ToUpper() == "BIWEEKLY" || fixfrequency.ToUpper() == "BI-WEEKLY" || fixfrequency.ToUpper() == "BI-WEEKLY")
                        {
                            offSetValue = "-2W";
                        }
                        else if (fixfrequency.ToUpper() == "BIMONTHLY" || fixfrequency.ToUpper() == "BI-MONTHLY")
                        {
                            offSetValue = "-2M";
                        }
                        else if (fixfrequency.ToUpper() == "QUARTERLY")
                        {
                            offSetValue = "-3M";
                        }
                        else if (fixfrequency.ToUpper() == "TRI-ANNUAL" || fixfrequency.ToUpper() == "TRI-ANNUALLY" || fixfrequency.ToUpper() == "TRIANNUAL" || fixfrequency.ToUpper() == "TRIANNUALLY")
                        {
                            offSetValue = "-4M";
                        }
                        else if (fixfrequency.ToUpper() == "5M")
                        {
                            offSetValue = "-5M";
                        }
                        else if (fixfrequency.ToUpper() == "8M")
                        {
                            offSetValue = "-8M";
                        }
                        else if (fixfrequency.ToUpper() == "7M")
                        {
                            offSetValue = "-7M";
                        }
                        else if (fixfrequency.ToUpper() == "9M")
                        {
                            offSetValue = "-9M";
                        }
                        else if (fixfrequency.ToUpper() == "10M")
                        {
                            offSetValue = "-10M";
                        }
                        else if (fixfrequency.ToUpper() == "11M")
                        {
                            offSetValue = "-11M";
                        }
                        else if (fixfrequency.ToUpper() == "16M")
                        {
                            offSetValue = "-16M";
                        }
                        else if (fixfrequency.ToUpper() == "24M")
                        {
                            offSetValue = "-24M";
                        }
                        else if (fixfrequency.ToUpper() == "SEMIANNUAL" || fixfrequency.ToUpper() == "SEMIANNUALLY" || fixfrequency.ToUpper() == "SEMI-ANNUAL" || fixfrequency.ToUpper() == "SEMI-ANNUALLY")
                        {
                            offSetValue = "-6M";
                        }
                        else if (fixfrequency.ToUpper() == "ANNUAL" || fixfrequency.ToUpper() == "ANNUALLY")
                        {
                            offSetValue = "-12M";
                        }
                        else
                        {
                            offSetValue = "-1" + fixfrequency.ToUpper().Substring(0, 1);
                        }
                        // When stepping back one period changes the date, the schedule start dat
                        // becomes that earlier date. For example, a quarterly first fixing on
                        // 15-Jun-2024 gives dat = 15-Mar-2024, so the first generated period ends
                        // on the first fixing. The earlier date is not rolled onto a business day.
                        if (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(StaticScheduleGenFunctions.GetMaturityForGivenTenorForFirstFixing(pfdat, offSetValue, Curr_FixCurr1, weekendWithoutCurrencyHoliday)))) != PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(pfdat))
                        {
                            DateTime newF = Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(StaticScheduleGenFunctions.GetMaturityForGivenTenorForFirstFixing(pfdat, offSetValue, Curr_FixCurr1, weekendWithoutCurrencyHoliday)));
                            dat = Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(StaticScheduleGenFunctions.GetMaturityForGivenTenorForFirstFixing(pfdat, offSetValue, Curr_FixCurr1, weekendWithoutCurrencyHoliday)));
                        }
                        // pfdat is then cleared, so getfixdates generates from the new dat and
                        // neither overwrites nor inserts a first boundary.
                        pfdat = "";
                    }
                }

                sw = System.Diagnostics.Stopwatch.StartNew();
                // Timing and trace messages are written only when ScheduleGeneration.cfgDebugOn
                // trims to "Y". The Stopwatch runs either way.
                if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                {
                    ScheduleGeneration.oLogger.LogInformationMessage("Start of static Function getfixdates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
               }
                // Arguments map to getfixdates by position: config[0] to fromend, config[1] to
                // adj, eomcheck to the concat character, config[3] to eom, config[4] to imm,
                // config[5] to payatend, config[6] to fadv, config[7] to concatf and config[8] to
                // concate. The locals scheduleFromEnd and eom, both false, fill
                // adjustmentOnsettlementDatesonly and allowToSkipInterestBetweenChangeOfMonths.
                // adjustAccrualInterestDates fills SCBFXD.
                dtConvertScheuleValues = getfixdates(dat, datendu, datend, setfrequency, setuserdef, curr, config[0], config[1], eomcheck,
                                config[3], convention, config[4], fixfrequency, fixuserdef, config[5], config[6],
                                currf, curri, resetlag, paymentlag, pfdat, pedat, config[7], config[8], daycountconv, scheduleFromEnd, eom,
                                ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM, generateKnockOutSchedule, adjustAccrualInterestDates, weekendWithoutCurrencyHoliday,
                                NewConvention, FixSetAnchor, blnIntersectHoliday, matchAccrualWithFixing, generateLastObservation);
                sw.Stop();
        
                if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                {
                    ScheduleGeneration.oLogger.LogInformationMessage("End of function static Function getfixdates: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    ScheduleGeneration.oLogger.LogInformationMessage("Time Taken(sm) for getfixdates: " + sw.ElapsedMilliseconds);
                }

                // Runs only when a barred first-fixing value was split above and rows exist. The
                // first row's Fixing column then takes the part before the bar, passed through
                // Core_Date.PelroRioDate.
                if (dtConvertScheuleValues != null && dtConvertScheuleValues.Rows.Count > 0 && pfdatSplit.Length > 1)
                {
                    if (fixfrequency.ToUpper() == "QUARTERLY" || fixfrequency.ToUpper() == "MONTHLY" || fixfrequency.ToUpper() == "SEMIANNUAL" || fixfrequency.ToUpper() == "SEMIANNUALLY" || fixfrequency.ToUpper() == "SEMI-ANNUAL" || fixfrequency.ToUpper() == "SEMI-ANNUAL" || fixfrequency.ToUpper() == "SEMI-ANNUALLY" || fixfrequency.ToUpper() == "ANNUAL" || fixfrequency.ToUpper() == "ANNUALLY" || fixfrequency.ToUpper() == "TRI-ANNUAL" || fixfrequency.ToUpper() == "TRI-ANNUALLY" || fixfrequency.ToUpper() == "TRIANNUAL" || fixfrequency.ToUpper() == "TRIANNUALLY" || fixfrequency.ToUpper() == "5M" || fixfrequency.ToUpper() == "8M" || fixfrequency.ToUpper() == "7M" || fixfrequency.ToUpper() == "9M" || fixfrequency.ToUpper() == "10M" || fixfrequency.ToUpper() == "11M" || fixfrequency.ToUpper() == "16M" || fixfrequency.ToUpper() == "24M")
                    {
                        dtConvertScheuleValues.Rows[0]["Fixing"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToDateTime(pfdatSplit[0])));
                    }
                }

                return dtConvertScheuleValues;

            }
        catch (Exception excep)
        {
            throw excep;
        }
    }
        #endregion

    /// <summary>
    /// Main schedule builder. It loads settlement, fixing and interpolation calendars and generates
    /// three date arrays: settle for payment dates, setfix for period boundaries, and result_temp
    /// for boundaries rolled under the non-modified form of the convention. It adds the overall
    /// start and end, fills a four-row matrix (start, end, fixing, settlement) per period, and
    /// converts it to the returned DataTable with day counts. The business-day helpers set
    /// changedDateDueToEOM, and the period loop clears it after using it.
    /// </summary>
    public static DataTable getfixdates(DateTime dat, DateTime datendu, DateTime datend, string setfrequency, int setuserdef, string curr, bool fromend, bool adj,
          char concatFlag, bool eom, int convention, bool imm, string fixfrequency, int fixuserdef, bool payatend, bool fadv,
          string currf, string curri, int resetlag, int paymentlag, string pfdat, string pedat, bool concatf, bool concate,
          string daycountconv, bool adjustmentOnsettlementDatesonly, bool allowToSkipInterestBetweenChangeOfMonths, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM, bool generateKnockOutSchedule = false, bool SCBFXD = false,
          string weekendWithoutCurrencyHoliday = "NO", string NewConvention = "", string FixSetAnchor = "", bool blnIntersectHoliday = false, bool matchAccrualWithFixings = false, bool generateLastObservation = false)
    {

            // Any concatFlag except 'N' allows the leftover stub to merge into a neighbouring
            // period. GetSettlementDates also receives the raw character so it can test for 'S'.
            bool concat = Convert.ToBoolean((concatFlag.Equals('N') ? 0 : 1));
            DateTime[] settle = null; DateTime[] setfix = null;
            DateTime dat1 = new DateTime(); DateTime datendu1 = new DateTime(); DateTime datend1 = new DateTime();
            DataTable noHolidays = new DataTable(); DataTable noWeekends = new DataTable();
            DataTable currdt = new DataTable(); DataTable currdtw = new DataTable();
            DataTable currfdt = new DataTable(); DataTable currfdtw = new DataTable();
            DataTable curridt = new DataTable(); DataTable curridtw = new DataTable();
            DataTable resres = new DataTable();
            bool bln = false; bool preFol = false; bool modFol = false;
            DateTime[] result_temp = null; string returnFreqType = null;

            string sSplit = string.Empty;
            bool blnStubVisible = true;

            Stopwatch sw;
            try
            {

                // modFol and preFol decode the convention code the same way as SchedWrap and
                // GetBusinessDay. Here they only steer the rolling of payment dates.
                modFol = Convert.ToBoolean(convention == 1 | convention == 2 ? 1 : 0);
                preFol = Convert.ToBoolean(convention == 1 | convention == 3 ? 1 : 0);
                // For code 1 (forward, modified), result_temp is generated with code 3, the same
                // forward roll without pulling month-end dates back. For example, Saturday
                // 30-Mar-2024 becomes Monday 1-Apr-2024 there instead of Friday 29-Mar-2024. Other
                // codes are used unchanged.
                if (Convert.ToInt32(convention) == 1)
                {
                    returnFreqType = Convert.ToString(3);
                }
                else
                {
                    returnFreqType = convention.ToString();
                }


                // One DBScheduleGeneration instance serves every holiday and weekend lookup in
                // this call.
                DBScheduleGeneration oDBScheduleGeneration = new DBScheduleGeneration();
                if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                {
                    ScheduleGeneration.oLogger.LogInformationMessage("Start of Getting Holiday for currencies: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }

                // Settlement-currency holidays are requested for dat through datend, with the
                // comma list passed as "A','B".
                oDBScheduleGeneration.GetHolidayFromDB(ref currdt, curr.Replace(",", "','"), dat, datend, false);

                // With the weekend option "NO" or "N" in any case, the weekend pattern comes from
                // the USD entry whatever the currencies are. Any other value loads each listed
                // currency's own pattern.
                if (weekendWithoutCurrencyHoliday.ToUpper() == "NO" || weekendWithoutCurrencyHoliday.ToUpper() == "N")
                {
                    oDBScheduleGeneration.GetWeekendFromDB("USD", ref currdtw);                                                                                         //Hardcoded USD
                }
                else
                {
                    oDBScheduleGeneration.GetWeekendFromDB(curr.Replace(",", "','"), ref currdtw);
                }

                //FICH 34110 
                //Get Holiday details if Fixing and Settlement Ccy are different, else copy the same details into the Fixing data tables          
                if (curr != currf && !blnIntersectHoliday)
                {
                    // Separate fixing calendars are fetched only when the fixing currency text
                    // differs from the settlement text and intersection is off.
                    oDBScheduleGeneration.GetHolidayFromDB(ref currfdt, currf.Replace(",", "','"), dat, datend, blnIntersectHoliday);
                    if (weekendWithoutCurrencyHoliday.ToUpper() == "NO" || weekendWithoutCurrencyHoliday.ToUpper() == "N")
                    {
                        oDBScheduleGeneration.GetWeekendFromDB("USD", ref currfdtw);                                                                                      //Hardcoded USD
                    }
                    else
                    {
                        oDBScheduleGeneration.GetWeekendFromDB(currf.Replace(",", "','"), ref currfdtw);
                    }
                }
                else if (blnIntersectHoliday)
                {
                    // With intersection on, fixing holidays come from
                    // GetIntersectedHolidayDetails. The settlement holidays are requested again
                    // with the flag set, overwriting the table loaded above.
                    currfdt = oDBScheduleGeneration.GetIntersectedHolidayDetails(currf.Replace(",", "','"), dat, datend, blnIntersectHoliday);
                    oDBScheduleGeneration.GetHolidayFromDB(ref currdt, curr.Replace(",", "','"), dat, datend, blnIntersectHoliday);
                    if (weekendWithoutCurrencyHoliday.ToUpper() == "NO" || weekendWithoutCurrencyHoliday.ToUpper() == "N")
                    {
                        oDBScheduleGeneration.GetWeekendFromDB("USD", ref currfdtw);                                                                                      //Hardcoded USD
                    }
                    else
                    {
                        oDBScheduleGeneration.GetWeekendFromDB(currf.Replace(",", "','"), ref currfdtw);
                    }

                }
                else
                {
                    // Same currency text: the fixing tables become the very same DataTable objects
                    // as the settlement ones, not copies.
                    currfdt = currdt;
                    currfdtw = currdtw;
                }

                //Get Holiday details if Fixing and Interpolation Ccy are different, else copy the same details into the Interpolation data tables 
                if (currf != curri && curr != curri)
                {
                    // Interpolation calendars are fetched only when the interpolation currency
                    // matches neither of the others.
                    oDBScheduleGeneration.GetHolidayFromDB(ref curridt, curri.Replace(",", "','"), dat, datend, false);
                    if (weekendWithoutCurrencyHoliday.ToUpper() == "NO" || weekendWithoutCurrencyHoliday.ToUpper() == "N")
                    {
                        oDBScheduleGeneration.GetWeekendFromDB("USD", ref curridtw);                                                                                       //Hardcoded USD
                    }
                    else
                    {
                        oDBScheduleGeneration.GetWeekendFromDB(curri.Replace(",", "','"), ref curridtw);
                    }
                }
                else if (currf == curri)
                {
                    // The fixing-currency match is tested first, so the interpolation tables share
                    // the fixing objects even when all three currencies are equal.
                    curridt = currfdt;
                    curridtw = currfdtw;
                }
                else
                {
                    // Remaining case: the interpolation currency equals the settlement currency,
                    // so the settlement objects are shared.
                    curridt = currdt;
                    curridtw = currdtw;
                }
                if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                {
                    ScheduleGeneration.oLogger.LogInformationMessage("End of Getting Holiday for currencies: " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }

                // A non-empty pfdat replaces the start of the generation range, and a non-empty
                // pedat replaces both maturities. dat and datend stay the overall start and end
                // that are added to the arrays below.
                dat1 = pfdat == "" ? dat : Convert.ToDateTime(pfdat);
                //FICH 34321
                datendu1 = pedat == "" ? datendu : Convert.ToDateTime(pedat);
                datend1 = pedat == "" ? datend : Convert.ToDateTime(pedat);

                // In this mode the dates are generated against empty tables, so settle and setfix
                // are unadjusted calendar dates. Business days are applied only later, inside the
                // period loop.
                if (adjustmentOnsettlementDatesonly)
                {
                    sw = System.Diagnostics.Stopwatch.StartNew();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("adjustmentOnsettlementDatesOnly:- " + adjustmentOnsettlementDatesonly.ToString());
                        ScheduleGeneration.oLogger.LogInformationMessage("Start of Static function GetSettlementDates:(for settle) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    }
                    // With empty noHolidays and noWeekends tables, GetBusinessDay leaves every
                    // generated date where it falls.
                    settle = GetSettlementDates(dat1, datendu1, datend1, setfrequency, setuserdef, ref noHolidays, ref noWeekends, fromend, adj, concat,
                                         eom, convention, imm, ref bln, ref changedDateDueToEOM, ref fixingFrequency, NewConvention, concatFlag);
                    sw.Stop();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("End of Static function GetSettlementDates:(for settle) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        ScheduleGeneration.oLogger.LogInformationMessage("Time Taken(ms) for Static function GetSettlementDates:(for settle) " + sw.ElapsedMilliseconds);
                    }

                    sw = System.Diagnostics.Stopwatch.StartNew();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("Start of Static function GetSettlementDates:(for fixd) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    }
                    // The fixing grid reuses settle only when both frequency texts are equal and
                    // the inner test holds. Because | binds tighter than && in C#, that test
                    // reads: the frequency is one of the three user-defined spellings and either
                    // the day counts match or the spelling is "USERDEFINEDFREQENCY". Otherwise the
                    // fixing frequency is generated in a second call.
                    setfix = ((setfrequency == fixfrequency) &&
                              ((fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINED" | fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINEDPERIOD" | fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINEDFREQENCY") &&
                              setuserdef == fixuserdef |
                              fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINED" & fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINEDPERIOD" & fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINEDFREQUENCY")) ? settle : GetSettlementDates
                              (dat1, datendu1, datend1, fixfrequency, fixuserdef, ref noHolidays, ref noWeekends, fromend, adj, concat, eom, convention, imm, ref bln, ref changedDateDueToEOM, ref fixingFrequency, NewConvention, concatFlag);
                    // In this mode result_temp is the same array as setfix, so the later start
                    // choice for allowToSkipInterestBetweenChangeOfMonths makes no difference
                    // here.
                    result_temp = setfix;
                    sw.Stop();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("End of Static function GetSettlementDates:(for fixd) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        ScheduleGeneration.oLogger.LogInformationMessage("Time Taken(ms) for Static function GetSettlementDates:(for fixd) " + sw.ElapsedMilliseconds);
                    }
                }
                else
                {
                    sw = System.Diagnostics.Stopwatch.StartNew();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("adjustmentOnsettlementDatesOnly:- " + adjustmentOnsettlementDatesonly.ToString());
                        ScheduleGeneration.oLogger.LogInformationMessage("Start of Static function GetSettlementDates:(for settle) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    }
                    // Daily/daily uses the settlement calendars. Weekly, daily or bi-weekly
                    // fixing, or a FIX anchor, generates the settlement grid on the fixing
                    // calendars. Every other case uses the settlement calendars.
                    if (fixfrequency.ToUpper() == "DAILY" && setfrequency.ToUpper() == "DAILY")
                    {
                        settle = GetSettlementDates(dat1, datendu1, datend1, setfrequency, setuserdef, ref currdt, ref currdtw, fromend, adj, concat,
                                         eom, convention, imm, ref bln, ref changedDateDueToEOM, ref fixingFrequency, NewConvention, concatFlag);
                    }
                    else if (fixfrequency.ToUpper() == "WEEKLY" | fixfrequency.ToUpper() == "DAILY" | fixfrequency.ToUpper() == "BIWEEKLY" | fixfrequency.ToUpper() == "BI-WEEKLY" | FixSetAnchor == "FIX")
                    {
                        settle = GetSettlementDates(dat1, datendu1, datend1, setfrequency, setuserdef, ref currfdt, ref currfdtw, fromend, adj, concat,
                                        eom, convention, imm, ref bln, ref changedDateDueToEOM, ref fixingFrequency, NewConvention, concatFlag);
                    }
                    else
                    {
                        settle = GetSettlementDates(dat1, datendu1, datend1, setfrequency, setuserdef, ref currdt, ref currdtw, fromend, adj, concat,
                                        eom, convention, imm, ref bln, ref changedDateDueToEOM, ref fixingFrequency, NewConvention, concatFlag);
                    }
                    sw.Stop();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("End of Static function GetSettlementDates:(for settle) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        ScheduleGeneration.oLogger.LogInformationMessage("Time Taken(ms) for Static function GetSettlementDates:(for settle) " + sw.ElapsedMilliseconds);
                    }

                    sw = System.Diagnostics.Stopwatch.StartNew();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("Start of Static function GetSettlementDates:(for fixd) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    }
                    // Same reuse test as in the unadjusted branch, with equal settlement and
                    // fixing currency texts also required. When the array is shared, writes
                    // through either name reach the same elements until Array.Resize below gives
                    // each name its own array.
                    setfix = ((setfrequency == fixfrequency) && (curr == currf) &&
                              ((fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINED" | fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINEDPERIOD" | fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINEDFREQENCY") &&
                              setuserdef == fixuserdef |
                              fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINED" & fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINEDPERIOD" & fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINEDFREQUENCY")) ? settle : GetSettlementDates
                              (dat1, datendu1, datend1, fixfrequency, fixuserdef, ref currfdt, ref currfdtw, fromend, adj, concat, eom, convention, imm, ref bln, ref changedDateDueToEOM, ref fixingFrequency, NewConvention, concatFlag);
                    sw.Stop();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("End of Static function GetSettlementDates:(for fixd) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        ScheduleGeneration.oLogger.LogInformationMessage("Time Taken(ms) for Static function GetSettlementDates:(for fixd) " + sw.ElapsedMilliseconds);
                    }

                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("Start of Static function GetSettlementDates:(for fixdWithoutModifiedCheck) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                    }
                    // result_temp is always regenerated here on the fixing calendars with the
                    // returnFreqType code, so it differs from setfix only where the month-end rule
                    // would have pulled a date back.
                    result_temp = GetSettlementDates
                                  (dat1, datendu1, datend1, fixfrequency, fixuserdef, ref currfdt, ref currfdtw, fromend, adj, concat, eom, Convert.ToInt32(returnFreqType), imm, ref bln, ref changedDateDueToEOM, ref fixingFrequency, NewConvention, concatFlag);
                    sw.Stop();
                    if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                    {
                        ScheduleGeneration.oLogger.LogInformationMessage("End of Static function GetSettlementDates:(for fixdWithoutModifiedCheck) " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                        ScheduleGeneration.oLogger.LogInformationMessage("Time Taken(ms) for Static function GetSettlementDates:(for fixdWithoutModifiedCheck) " + sw.ElapsedMilliseconds);
                    }


                }

                //if concat is true the concatenate the initial period
                //because assignment of arrays is done on the basis of <,<=
                if (concatf & pfdat != "")
                {
                    // With concatf and a first-fixing override, the first boundary is overwritten
                    // by the overall start dat. The gap between dat and pfdat is thereby folded
                    // into the first period.
                    settle[0] = dat;
                    setfix[0] = dat;
                    result_temp[0] = dat;
                }
                else if (!concatf & pfdat != "")
                {

                    // Without concatf, each array grows by one slot (GetUpperBound + 2 equals
                    // Length + 1), and ShiftArray moves every entry up so dat sits in front. The
                    // gap becomes its own period, e.g. [1-Apr, 1-Jul] becomes [15-Mar, 1-Apr,
                    // 1-Jul].
                    Array.Resize(ref settle, settle.GetUpperBound(0) + 2);
                    Array.Resize(ref setfix, setfix.GetUpperBound(0) + 2);
                    Array.Resize(ref result_temp, result_temp.GetUpperBound(0) + 2);
                    ShiftArray(ref settle, dat);
                    ShiftArray(ref setfix, dat);
                    ShiftArray(ref result_temp, dat);

                }
                if (concate & pedat != "")
                {

                    // With concate and an end override, the last boundary is replaced by datend in
                    // setfix and result_temp only. settle keeps its generated last date.
                    setfix[setfix.GetUpperBound(0)] = datend;
                    result_temp[result_temp.GetUpperBound(0)] = datend;

                }
                else if (!concate & pedat != "")
                {
                    // Without concate, datend is appended to all three arrays as a separate final
                    // boundary.
                    Array.Resize(ref settle, settle.GetUpperBound(0) + 2);
                    Array.Resize(ref setfix, setfix.GetUpperBound(0) + 2);
                    Array.Resize(ref result_temp, result_temp.GetUpperBound(0) + 2);
                    settle[settle.GetUpperBound(0)] = datend;
                    setfix[setfix.GetUpperBound(0)] = datend;
                    result_temp[result_temp.GetUpperBound(0)] = datend;
                }

                //!here call declaration of dates and calculation
                DateTime[,] result = null; int ctr = 0; int pctr = 0; int UBV = 0;

                // UBV is the index of the last period, one less than the number of boundaries.
                // When settle is not longer than setfix, fixing-driven frequencies take the count
                // from setfix and others from settle. Otherwise the shorter array decides. For
                // example, setfix with 5 dates gives UBV = 3, which is four periods.
                if (settle.Length <= setfix.Length)
                {
                    if (fixfrequency.ToUpper() == "WEEKLY" | fixfrequency.ToUpper() == "DAILY" | fixfrequency.ToUpper() == "BIWEEKLY" | fixfrequency.ToUpper() == "BI-WEEKLY" | FixSetAnchor == "FIX")
                    {
                        UBV = setfix.GetUpperBound(0) - 1;
                    }
                    else
                    {
                        UBV = settle.GetUpperBound(0) - 1;
                    }
                }
                else
                {
                    UBV = Math.Min(setfix.GetUpperBound(0), settle.GetUpperBound(0)) - 1;
                }
                // Matrix rows are start, end, fixing and settlement, and each column is one
                // period.
                result = new DateTime[4, UBV + 1];                                       //start date, end date, fixing,settlement
                // When payatend is on, pctr tracks which settle entry pays the current period. It
                // starts at settle[1], the first payment date after the start.
                pctr = payatend ? 1 : 0;
                // blnStubVisible only sets the stepping direction for the reset lag. A negative
                // lag counts Math.Abs(lag) business days forward from the anchor date, while zero
                // or a positive lag counts backward. For example, a lag of 2 from a Wednesday
                // gives the Monday.
                if (resetlag < 0)
                {
                    blnStubVisible = true;
                }
                else
                {
                    blnStubVisible = false;
                }

                string resetLagToApply = null;
                int iResetLag = 0;
                // iResetLag holds the negated lag for GetFixingDateUsingSettlementDate. It is set
                // only for a non-FIX anchor with a positive lag, and stays 0 otherwise.
                if (FixSetAnchor != "FIX" && resetlag > 0)
                {
                    iResetLag = -1 * resetlag;
                }
                // sfc supplies GetFixingDateUsingSettlementDate for the month-end correction in
                // the loop. The static flag is again held true only while sfc is constructed.
                ScheduleGeneration.loggerInitialize = true;
                ScheduleGeneration sfc = new ScheduleGeneration();
                ScheduleGeneration.loggerInitialize = false;
                // MonthEndSettlementHoliday is read once per call from the entity configuration,
                // logged, and used to pick between the two fixing blocks in the loop.
                sSplit = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("MonthEndSettlementHoliday", 0);
                sw = System.Diagnostics.Stopwatch.StartNew();
                if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                {
                    ScheduleGeneration.oLogger.LogInformationMessage("MonthEndSettlementHoliday:- " + sSplit.ToString());
                    ScheduleGeneration.oLogger.LogInformationMessage("Start of dates matrix calculation:- " + DateTime.Now.ToString() + " " + DateTime.Now.Millisecond);
                }
                // One pass per period column. The pay-at-end branch can end the loop before UBV
                // when the payment dates run out.
                for (ctr = 0; ctr <= UBV; ctr++)
                {
                    // allowToSkipInterestBetweenChangeOfMonths starts each period on result_temp,
                    // the boundaries rolled without the month-end pull-back, instead of on setfix.
                    if (allowToSkipInterestBetweenChangeOfMonths)
                    {
                        result[0, ctr] = result_temp[ctr]; //Start on the settlement date
                    }
                    else
                    {
                        result[0, ctr] = setfix[ctr]; //start at current
                    }
                    // The period end is always the next setfix boundary, so each period starts
                    // where the previous one ended unless the start came from result_temp.
                    result[1, ctr] = setfix[ctr + 1]; //end at future date

                    if (sSplit.ToUpper() == "NO" || sSplit.ToUpper() == "N")
                    {
                        // FIX anchor: the fixing hangs off the period dates, using the start when
                        // fixing in advance (fadv) and the end when fixing in arrears. A zero lag
                        // in unadjusted mode only rolls backward onto a fixing business day.
                        // Otherwise GetDayDetails walks Math.Abs(resetlag) business days, using
                        // the interpolation calendars for every step but the last and the fixing
                        // calendars for the last.
                        if (FixSetAnchor == "FIX")
                        {
                            result[2, ctr] = fadv ? resetlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[0, ctr], false, false, ref currfdt, ref currfdtw, ref changedDateDueToEOM) : GetDayDetails(result[0, ctr], ref curridt, ref curridtw, ref currfdt, ref currfdtw, Math.Abs(resetlag), AddSub(blnStubVisible), false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM) : 
                                                            resetlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[1, ctr], false, false, ref currfdt, ref currfdtw, ref changedDateDueToEOM) : GetDayDetails(result[1, ctr], ref curridt, ref curridtw, ref currfdt, ref currfdtw, Math.Abs(resetlag), AddSub(blnStubVisible), false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                        }
                        else
                        {
                            // Other anchors take the fixing from the payment grid instead:
                            // settle[ctr] in advance, settle[ctr+1] in arrears, passed through a
                            // string and parsed back. With a zero lag, GetDayDetails returns that
                            // date unchanged.
                            resetLagToApply = fadv ? Convert.ToString(settle[ctr]) : Convert.ToString(settle[ctr + 1]);
                            result[2, ctr] = GetDayDetails(Convert.ToDateTime(resetLagToApply), ref curridt, ref curridtw, ref currfdt, ref currfdtw, Math.Abs(resetlag), AddSub(blnStubVisible), false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);

                        }
                    }
                    else
                    {
                        if (FixSetAnchor == "FIX")
                        {
                            result[2, ctr] = fadv ? resetlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[0, ctr], false, false, ref currfdt, ref currfdtw, ref changedDateDueToEOM) : GetDayDetails
                                                        (result[0, ctr], ref curridt, ref curridtw, ref currfdt, ref currfdtw, Math.Abs(resetlag), AddSub(blnStubVisible), false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM) :
                                                        resetlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[1, ctr], false, false, ref currfdt, ref currfdtw, ref changedDateDueToEOM) : GetDayDetails
                                                        (result[1, ctr], ref curridt, ref curridtw, ref currfdt, ref currfdtw, Math.Abs(resetlag), AddSub(blnStubVisible), false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                        }
                        else
                        {
                            // The same payment-grid fixing as the NO/N branch.
                            resetLagToApply = fadv ? Convert.ToString(settle[ctr]) : Convert.ToString(settle[ctr + 1]);
                            result[2, ctr] = GetDayDetails
                                                   (Convert.ToDateTime(resetLagToApply), ref curridt, ref curridtw, ref currfdt, ref currfdtw, Math.Abs(resetlag), AddSub(blnStubVisible), false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);

                        }
                    }


                    // Pay-at-end takes the tracked settle entry. Otherwise the payment starts on
                    // the period's start boundary before the lag is applied.
                    result[3, ctr] = payatend ? settle[pctr] : setfix[ctr];

                    //If both fixing and settlement frequencies are DAILY, the settlement date is the end date
                    if (fixfrequency.ToUpper() == "DAILY" && setfrequency.ToUpper() == "DAILY")
                    {
                        result[3, ctr] = setfix[ctr + 1];
                    }

                    // A zero payment lag in unadjusted mode applies the full convention (preFol,
                    // modFol) on the settlement calendar. Otherwise GetDayDetails moves paymentlag
                    // business days forward. With forSettlement true, monthly settlement may then
                    // be pulled back into its month, which raises changedDateDueToEOM. A zero lag
                    // on this path leaves the date as generated.
                    result[3, ctr] = paymentlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[3, ctr], preFol, modFol, ref currdt, ref currdtw, ref changedDateDueToEOM) : GetDayDetails
                                     (result[3, ctr], ref curridt, ref curridtw, ref currdt, ref currdtw, paymentlag, 1, true, ref settlementFrequency,ref fixingFrequency, ref changedDateDueToEOM, FixSetAnchor);

                    // Payment tracking and accrual matching are skipped for daily settlement.
                    if (!settlementFrequency.ToUpper().Equals("DAILY"))
                    {
                        if (payatend)
                        {
                            // Equal frequency texts mean one payment per period, so the payment
                            // index simply advances.
                            if (fixingFrequency.ToUpper().Equals(settlementFrequency.ToUpper()))
                            {
                                pctr = pctr + 1;
                            }
                            else
                            {
                                // With different frequencies, the payment index moves only once
                                // the period end passes the current payment date. That later
                                // payment, with its lag, is then assigned instead. Running past
                                // the last payment date ends the loop early.
                                if (result[1, ctr] > settle[pctr])
                                {
                                    pctr = pctr + 1;
                                    if (pctr > settle.GetUpperBound(0)) break;
                                    result[3, ctr] = settle[pctr];
                                    result[3, ctr] = paymentlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[3, ctr], preFol, modFol, ref currdt, ref currdtw, ref changedDateDueToEOM) : GetDayDetails
                                                     (result[3, ctr], ref curridt, ref curridtw, ref currdt, ref currdtw, paymentlag, 1, true, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM, FixSetAnchor);
                                }
                            }
                            // Checked again after the equal-frequency advance, so the next pass
                            // never reads settle[pctr] beyond its upper bound.
                            if (pctr > settle.GetUpperBound(0)) break;
                        }
                        // Accrual matching with fixing in advance: each period starts on its
                        // fixing date and the previous period ends there, so accrual lines up with
                        // fixings. The final period end is itself shifted by the reset lag in the
                        // same direction.
                        if (matchAccrualWithFixings && fadv)
                        {
                            result[0, ctr] = result[2, ctr];
                            if (ctr > 0)
                            {
                                result[1, ctr - 1] = result[2, ctr];
                            }
                            if (ctr == UBV)
                            {
                                result[1, ctr] = GetDayDetails(result[1, ctr], ref curridt, ref curridtw, ref currfdt, ref currfdtw, Math.Abs(resetlag), AddSub(blnStubVisible), false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                            }
                        }
                    }

                    // Monthly settlement with no anchor or a "SET" anchor: if a payment was just
                    // pulled back at month end, fixing is monthly and NewConvention is empty, the
                    // fixing is recomputed from that payment using iResetLag. The flag is then
                    // cleared, so the correction applies to this period only.
                    if (settlementFrequency.ToUpper().Equals("MONTHLY") && (FixSetAnchor == "" | FixSetAnchor == "SET"))
                    {
                        if (changedDateDueToEOM && (fixingFrequency.ToUpper().Equals("MONTHLY")) && NewConvention == "")
                        {
                            // The settlement date is passed as text, and the returned text is
                            // parsed back with Convert.ToDateTime.
                            result[2, ctr] = Convert.ToDateTime(sfc.GetFixingDateUsingSettlementDate(result[3, ctr].ToString(), iResetLag.ToString(), curridt, curridtw, currfdt, currfdtw));
                            changedDateDueToEOM = false;
                        }
                    }
                }
                sw.Stop();
                if (ScheduleGeneration.cfgDebugOn.Trim().Equals("Y"))
                {
                    ScheduleGeneration.oLogger.LogInformationMessage("End of dates matrix calculation:- " + sw.ElapsedMilliseconds);
                }
                // Dates are stored as text from Core_Date.PelroRioDate. Days and DCF stay empty
                // until GetDayCountFraction fills them.
                resres.Columns.Add("Start_Date", typeof(string));
                resres.Columns.Add("End_Date", typeof(string));
                resres.Columns.Add("Fixing", typeof(string));
                resres.Columns.Add("Settlement", typeof(string));
                resres.Columns.Add("StubPeriod", typeof(string));
                resres.Columns.Add("Days", typeof(double));
                resres.Columns.Add("DCF", typeof(double));

                // bln is the stub flag shared by all GetSettlementDates calls in this method, so a
                // stub found while generating any of the three arrays marks the table.
                int stubrow = -1;
                // A backward-generated schedule marks the first row as the stub. A forward one
                // marks the last row, but only when the last observation is kept.
                if (fromend && bln)
                {
                    stubrow = 0;
                }

                else if (!fromend && bln && generateLastObservation)
                {
                    stubrow = result.GetLength(1) - 1;
                }

                if (result != null)
                {
                    // SCBFXD with both frequencies at maturity collapses the matrix into one row.
                    // Start and payment come from column 0, and end and fixing from column 1 when
                    // it exists, otherwise from column 0.
                    if (SCBFXD & fixfrequency.ToUpper() == "ATMATURITY" & setfrequency.ToUpper() == "ATMATURITY")
                    {
                        resres.Rows.Add();
                        resres.Rows[0]["Start_Date"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[0, 0]));
                        resres.Rows[0]["End_Date"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[1, Math.Min(1, result.GetLength(1) - 1)]));
                        resres.Rows[0]["Fixing"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[2, Math.Min(1, result.GetLength(1) - 1)]));
                        resres.Rows[0]["Settlement"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[3, 0]));
                        resres.Rows[0]["StubPeriod"] = "NO";
                        
                    }
                    else
                    {
                        // maxLength is the last column index to copy.
                        int maxLength = result.GetLength(1) - 1;
                        // Without the last observation, the final matrix column is not copied, so
                        // three periods produce two rows.
                        if (!generateLastObservation)
                        {
                            maxLength = maxLength - 1;
                        }

                        for (int ctr1 = 0; ctr1 <= maxLength; ctr1++)
                        {
                            resres.Rows.Add();
                            resres.Rows[ctr1]["Start_Date"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[0, ctr1]));
                            resres.Rows[ctr1]["End_Date"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[1, ctr1]));
                            resres.Rows[ctr1]["Fixing"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[2, ctr1]));
                            resres.Rows[ctr1]["Settlement"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[3, ctr1]));
                            resres.Rows[ctr1]["StubPeriod"] = "NO";
                        }
                    }
                }

                // stubrow indexes a row that has already been added. In the backward case it is
                // row 0.
                if (stubrow != -1)
                {
                    resres.Rows[stubrow]["StubPeriod"] = "YES";
                }

                // Needed because GetDayCountFraction reads the last row directly and would fail on
                // an empty table.
                if (resres.Rows.Count > 0)
                {
                    //calculating Total Days and DCF
                    resres = GetDayCountFraction(resres, daycountconv, fixfrequency, fixuserdef);
                }

                // Knock-out schedules drop the first row after the day counts are computed, so the
                // remaining rows keep their own Days and DCF.
                if (generateKnockOutSchedule)
                {
                    if (resres.Rows.Count > 0)
                    {
                        resres.Rows.RemoveAt(0);
                    }
                }

                // Returns the table with columns even when it has no rows.
                return resres;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Second parser for the same semicolon layout that feeds GetSchedule and
        /// GenerateScheduleDates instead of SchedWrap. Unlike Schedtext, it does not handle bars in
        /// the date fields, does not set the ref frequencies from the fields, and turns any
        /// exception into an empty DataTable.
        /// </summary>
        private static DataTable GenerateSchedule(string ScheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM)
        {
            string[] schedArray = null;
            DataTable dt = new DataTable(); DataTable dtSchedules = new DataTable();
            try
            {
                schedArray = ScheduleCSV.Split(Convert.ToChar(";"));
                if (schedArray.Length >= 16)
                {
                    if (ScheduleCSV.ToUpper().Contains("MONTH END") | ScheduleCSV.ToUpper().Contains("MONTHEND"))
                    {
                        dtSchedules = GetHybridSchedule(ScheduleCSV, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                    }
                    else
                    {
                        // Fields 3 and 4 become DateTime.MinValue when empty or equal to the start
                        // or adjusted maturity, because Convert.ToDateTime(null) returns
                        // DateTime.MinValue. GenerateScheduleDates uses these two values as its
                        // generation range.
                        dtSchedules = GetSchedule(Convert.ToDateTime(schedArray[0]), Convert.ToDateTime(schedArray[1]), Convert.ToDateTime(schedArray[2]),
                                                  Convert.ToDateTime(schedArray[3] == string.Empty | schedArray[3] == schedArray[0] ? null : schedArray[3]),
                                                  Convert.ToDateTime(schedArray[4] == string.Empty | schedArray[4] == schedArray[2] ? null : schedArray[4]),
                                                  schedArray[5],
                                                  Convert.ToInt16(string.IsNullOrEmpty(schedArray[6]) ? "0" : schedArray[6]),
                                                  schedArray[7],
                                                  Convert.ToInt16(string.IsNullOrEmpty(schedArray[8]) ? "0" : schedArray[8]),
                                                  schedArray[9],
                                                  schedArray[10],
                                                  schedArray[11],
                                                  Convert.ToInt16(string.IsNullOrEmpty(schedArray[12]) ? "0" : schedArray[12]),
                                                  Convert.ToInt16(string.IsNullOrEmpty(schedArray[13]) ? "0" : schedArray[13]),
                                                  schedArray[14],
                                                  schedArray[15], ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);

                        // Same raw-text start and maturity test as in Schedtext.
                        if (schedArray[0] == schedArray[1] | schedArray[0] == schedArray[2]) dtSchedules.Rows.Clear();
                    }

                }
                return dtSchedules;
            }
            catch (Exception)
            {
                // Failures are swallowed here, and the caller gets an empty table with no columns.
                return dt;
            }
        }

        /// <summary>
        /// Decodes flags for the GenerateScheduleDates path. Positions 0 to 8 fill the bool
        /// parameters in order, and 9 and 10 form the convention code as in SchedWrap. Optional
        /// positions 11 and 12 set scheduleFromEnd and eom, which land by position in
        /// adjustmentOnsettlementDatesonly and allowToSkipInterestBetweenChangeOfMonths. Here
        /// position 2 is a plain concat bool, with no 'S' mode.
        /// </summary>
        private static DataTable GetSchedule(DateTime dat, DateTime datendu, DateTime datend, DateTime pfdat, DateTime pedat, string setfrequency, int setuserdef, string fixfrequency,
            int fixuserdef, string curr, string currf, string curri, int resetlag, int paymentlag, string configs, string daycountconv, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM)
        {
            try
            {
                bool[] config = new bool[9]; int no = 0; int convention = 0;
                char[] test = configs.ToCharArray();
                bool scheduleFromEnd = false; bool eom = false;
                for (no = 0; no <= 8; no++)
                {
                    config[no] = Convert.ToBoolean((test[no].Equals('Y') ? 1 : 0));
                }
                // YY gives 1, YN 2, NY 3, NN 4, matching SchedWrap.
                convention = (test[9].Equals('Y') ? 1 : 3);
                convention = convention + (test[10].Equals('Y') ? 0 : 1);
                // Position 12 is read only when position 11 exists.
                if (configs.Length > 11)
                {
                    scheduleFromEnd = Convert.ToBoolean((test[11].Equals('Y') ? 1 : 0));
                    if (configs.Length > 12)
                    {
                        eom = Convert.ToBoolean((test[12].Equals('Y') ? 1 : 0));
                    }
                }

                curr = curr.Contains("|") ? curr.Replace("|", ",") : curr;
                currf = currf.Contains("|") ? currf.Replace("|", ",") : currf;
                curri = curri.Contains("|") ? curri.Replace("|", ",") : curri;
                // config[0] becomes GenerateScheduleDates' scheduleFromEnd parameter, and the
                // local scheduleFromEnd becomes its adjustmentOnsettlementDatesonly.
                return GenerateScheduleDates(dat, datendu, datend, setfrequency, setuserdef, curr, config[0], config[1], config[2],
                                             config[3], convention, config[4], fixfrequency, fixuserdef, config[5], config[6],
                                             currf, curri, resetlag, paymentlag, pfdat, pedat, config[7], config[8], daycountconv, scheduleFromEnd, eom, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Counterpart of getfixdates used by GetSchedule and the hybrid builder. It generates
        /// arrays over pfdat to pedat, joins them to tradeDate and adjustedMaturity, and fills the
        /// same four-row matrix. It loads holidays and fixed weekend patterns per currency, steps
        /// fixings backward (addsub −1) by resetlag, and always marks a stub row when one was
        /// created. The settlementFrequency parameter is the frequency name; the caller's ref value
        /// arrives as schedGenSettlementFrequency.
        /// </summary>
        public static DataTable GenerateScheduleDates(DateTime tradeDate, DateTime unadjustedMaturity, DateTime adjustedMaturity, string settlementFrequency, int userDefinedSettlementFrequency, string settlementHolidayCurrency,
                             bool scheduleFromEnd, bool adj, bool concat, bool eom, int convention, bool imm, string fixfrequency,int fixuserdef, bool payatend, bool fadv, string currf, string curri,
                             int resetlag, int paymentlag, DateTime pfdat, DateTime pedat, bool concatf, bool concate, string daycountconv, bool adjustmentOnsettlementDatesonly, bool allowToSkipInterestBetweenChangeOfMonths, ref string schedGenSettlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM)
        {

            DateTime[] settle = null; DateTime[] setfix = null; DateTime datendu1 = new DateTime(); DateTime datendu2 = new DateTime(); DateTime datendu4 = new DateTime();
            DataTable resres1 = new DataTable();
            DataTable currdt = new DataTable();
            DataTable currfdt = new DataTable();
            DataTable curridt = new DataTable();
            DataTable initialCurrdt = new DataTable();
            DataTable initialCurridt = new DataTable();
            DataTable initialCurrfdt = new DataTable();
            DataTable noHolidays = new DataTable(); DataTable noWeekends = new DataTable();
            bool stub = false; bool preFol = false; bool modFol = false;
            DateTime[] result_temp = null; string returnFreqType = null;

            try
            {
                // Same code decoding as getfixdates: 1 and 2 are modified, 1 and 3 roll forward.
                modFol = Convert.ToBoolean(convention == 1 | convention == 2 ? 1 : 0);
                preFol = Convert.ToBoolean(convention == 1 | convention == 3 ? 1 : 0);

                // Code 1 is replaced by 3 for result_temp, giving forward rolls without the
                // month-end pull-back.
                if (Convert.ToInt32(convention) == 1)
                {
                    returnFreqType = "3";
                }
                else
                {
                    returnFreqType = convention.ToString();
                }

                // Holidays for each currency are fetched between the trade date and the adjusted
                // maturity. The three currencies are fetched separately even when their texts are
                // equal.
                DBScheduleGeneration oDBScheduleGeneration = new DBScheduleGeneration();
                //Get the Holiday Details for all applicable Holiday currencies for the options Fixing, Interpolation & Settlement 
                currdt = oDBScheduleGeneration.GetAllHolidaysBetweenGivenDates(tradeDate, adjustedMaturity, settlementHolidayCurrency.Replace(",", "','"), false);

                //Currency1 = Fixing
                currfdt = oDBScheduleGeneration.GetAllHolidaysBetweenGivenDates(tradeDate, adjustedMaturity, currf.Replace(",", "','"), false);
                //Currency2 = Interpolation

                curridt = oDBScheduleGeneration.GetAllHolidaysBetweenGivenDates(tradeDate, adjustedMaturity, curri.Replace(",", "','"), false);

                //Weekend details for the settlement, interpolation and fixing currencies
                initialCurrdt = oDBScheduleGeneration.GetFixedHolidayDetails(settlementHolidayCurrency.Replace(",", "','"));
                // The fixed weekday patterns per currency play the role of the weekend tables in
                // this path.
                initialCurridt = oDBScheduleGeneration.GetFixedHolidayDetails(curri.Replace(",", "','"));
                initialCurrfdt = oDBScheduleGeneration.GetFixedHolidayDetails(currf.Replace(",", "','"));

                // The generation range runs from the first-fixing date to pedat, with pedat
                // serving as both the unadjusted and the adjusted end.
                datendu1 = pfdat;
                datendu2 = pedat;
                datendu4 = pedat;

                // Unadjusted mode: raw dates on empty tables, with the grid shared under the same
                // reuse test as getfixdates.
                if (adjustmentOnsettlementDatesonly)
                {
                    settle = GetSettlementDates(datendu1, datendu2, datendu4, settlementFrequency, userDefinedSettlementFrequency, ref noHolidays, ref noWeekends, scheduleFromEnd, adj, concat,
                                         eom, convention, imm, ref stub, ref changedDateDueToEOM, ref fixingFrequency);
                    setfix = ((settlementFrequency == fixfrequency) &&
                              ((fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINED" | fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINEDPERIOD" | fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINEDFREQENCY") &&
                              userDefinedSettlementFrequency == fixuserdef |
                              fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINED" & fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINEDPERIOD" & fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINEDFREQUENCY")) ? settle : GetSettlementDates
                              (datendu1, datendu2, datendu4, fixfrequency, fixuserdef, ref noHolidays, ref noWeekends, scheduleFromEnd, adj, concat, eom, convention, imm, ref stub,ref changedDateDueToEOM, ref fixingFrequency);
                    result_temp = setfix;
                }
                else
                {
                    // In adjusted mode the settlement grid is generated on the fixing calendars.
                    // Payment dates move onto the settlement calendar later, in the loop.
                    settle = GetSettlementDates(datendu1, datendu2, datendu4, settlementFrequency, userDefinedSettlementFrequency, ref currfdt, ref initialCurrfdt, scheduleFromEnd, adj, concat,
                                         eom, convention, imm, ref stub, ref changedDateDueToEOM, ref fixingFrequency);

                    // Reuse additionally requires equal settlement and fixing currency texts. The
                    // | versus && precedence reads the same way as in getfixdates.
                    setfix = (settlementFrequency == fixfrequency && settlementHolidayCurrency == currf &&
                              ((fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINED" | fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINEDPERIOD" | fixfrequency.Replace(" ", "").ToUpper() == "USERDEFINEDFREQENCY") &&
                              userDefinedSettlementFrequency == fixuserdef |
                              fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINED" & fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINEDPERIOD" & fixfrequency.Replace(" ", "").ToUpper() != "USERDEFINEDFREQUENCY")) ? settle : GetSettlementDates
                              (datendu1, datendu2, datendu4, fixfrequency, fixuserdef, ref currfdt, ref initialCurrfdt, scheduleFromEnd, adj, concat, eom, convention, imm, ref stub,ref changedDateDueToEOM, ref fixingFrequency);


                    // result_temp on the fixing calendars, with code 3 in place of 1.
                    result_temp = GetSettlementDates
                                  (datendu1, datendu2, datendu4, fixfrequency, fixuserdef, ref currfdt, ref initialCurrfdt, scheduleFromEnd, adj, concat, eom, Convert.ToInt32(returnFreqType), imm,
                                  ref stub, ref changedDateDueToEOM, ref fixingFrequency);
                }

                //if concat is true then concatenate the initial period
                //because assignment of arrays is done on the basis of <,<=

                if (concatf)
                {
                    // Unlike getfixdates, no first-fixing condition applies: with concatf the
                    // first boundary always becomes tradeDate.
                    settle[0] = tradeDate;
                    setfix[0] = tradeDate;
                    result_temp[0] = tradeDate;
                }
                else if (!concatf)
                {
                    // Otherwise tradeDate is inserted in front, making the stretch up to the
                    // first-fixing date its own period.
                    Array.Resize(ref settle, settle.GetUpperBound(0) + 2);
                    Array.Resize(ref setfix, setfix.GetUpperBound(0) + 2);
                    Array.Resize(ref result_temp, result_temp.GetUpperBound(0) + 2);
                    ShiftArray(ref settle, tradeDate);
                    ShiftArray(ref setfix, tradeDate);
                    ShiftArray(ref result_temp, tradeDate);
                }
                // concate overwrites the last boundary of all three arrays with adjustedMaturity,
                // including settle. Otherwise adjustedMaturity is appended.
                if (concate)
                {
                    settle[settle.GetUpperBound(0)] = adjustedMaturity;
                    setfix[setfix.GetUpperBound(0)] = adjustedMaturity;
                    result_temp[result_temp.GetUpperBound(0)] = adjustedMaturity;
                }
                else if (!concate)
                {
                    Array.Resize(ref settle, settle.GetUpperBound(0) + 2);
                    Array.Resize(ref setfix, setfix.GetUpperBound(0) + 2);
                    Array.Resize(ref result_temp, result_temp.GetUpperBound(0) + 2);
                    settle[settle.GetUpperBound(0)] = adjustedMaturity;
                    setfix[setfix.GetUpperBound(0)] = adjustedMaturity;
                    result_temp[result_temp.GetUpperBound(0)] = adjustedMaturity;
                }

                //here call declaration of dates and calculation
                DateTime[,] result = null; int ctr = 0; int pctr = 0; int UBV = 0;

                // The period count comes from setfix alone.
                UBV = setfix.GetUpperBound(0) - 1;
                result = new DateTime[4, UBV + 1];     //start date, end date, fixing,settlement
                // The payment index starts at settle[1] for pay-at-end.
                pctr = payatend ? 1 : 0;
                ctr = 0;
                for (; ctr <= UBV; ctr++)
                {
                    // Same start choice as in getfixdates.
                    if (allowToSkipInterestBetweenChangeOfMonths)
                    {
                        result[0, ctr] = result_temp[ctr]; //Start on the settlement date
                    }
                    else
                    {
                        result[0, ctr] = setfix[ctr]; //start at current
                    }
                    // Each period ends on the next setfix boundary.
                    result[1, ctr] = setfix[ctr + 1];                   //end at future date
                    //FEHQ68870 Handled Reset Lag Issue in Fixing Dates
                    result[2, ctr] = fadv ? resetlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[0, ctr], false, false, ref currfdt, ref initialCurrfdt, ref changedDateDueToEOM) : GetDayDetails
                                            (result[0, ctr], ref curridt, ref initialCurridt, ref currfdt, ref initialCurrfdt, resetlag, -1, false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM) : resetlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[1, ctr], false, false, ref currfdt, ref initialCurrfdt, ref changedDateDueToEOM) : GetDayDetails
                                            (result[1, ctr], ref curridt, ref initialCurridt, ref currfdt, ref initialCurrfdt, resetlag, -1, false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                    // Pay-at-end uses the tracked settle entry. Otherwise the period start
                    // boundary is used.
                    result[3, ctr] = payatend ? settle[pctr] : setfix[ctr];
                    // Payment rolling as in getfixdates, using the settlement holidays and the
                    // fixed weekend pattern.
                    result[3, ctr] = paymentlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[3, ctr], preFol, modFol, ref currdt, ref initialCurrdt, ref changedDateDueToEOM) : GetDayDetails
                                     (result[3, ctr], ref curridt, ref initialCurridt, ref currdt, ref initialCurrdt, paymentlag, 1, true, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                    // Pay-at-end moves to the next payment date only when the period end passes
                    // the current one, and stops once the payment dates run out.
                    if (payatend & result[1, ctr] > settle[pctr])
                    {
                        pctr = pctr + 1;

                        if (pctr > settle.GetUpperBound(0)) break;
                        result[3, ctr] = settle[pctr];
                        result[3, ctr] = paymentlag == 0 & adjustmentOnsettlementDatesonly ? GetBusinessDay(result[3, ctr], preFol, modFol, ref currdt, ref initialCurrdt, ref changedDateDueToEOM) : GetDayDetails
                                         (result[3, ctr], ref curridt, ref initialCurridt, ref currdt, ref initialCurrdt, paymentlag, 1, true, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                    }

                    // A new ScheduleGeneration instance is built for each period. Only its
                    // GetFixingDateUsingSettlementDate is called here.
                    ScheduleGeneration oScheduleGeneration = new ScheduleGeneration();
                    if (schedGenSettlementFrequency.ToUpper().Equals("MONTHLY"))
                    {
                        // Month-end correction as in getfixdates, here using the negated reset lag
                        // directly and no anchor condition.
                        if (changedDateDueToEOM && fixingFrequency.ToUpper().Equals("MONTHLY"))
                        {
                            result[2, ctr] = Convert.ToDateTime(oScheduleGeneration.GetFixingDateUsingSettlementDate(result[3, ctr].ToString(),
                                             (-1 * resetlag).ToString(), curridt, initialCurridt, currfdt, initialCurrfdt));
                            changedDateDueToEOM = false;
                        }
                    }
                }

                // Same column layout as getfixdates.
                resres1.Columns.Add("Start_Date", typeof(string));
                resres1.Columns.Add("End_Date", typeof(string));
                resres1.Columns.Add("Fixing", typeof(string));
                resres1.Columns.Add("Settlement", typeof(string));
                resres1.Columns.Add("StubPeriod", typeof(string));
                resres1.Columns.Add("Days", typeof(double));
                resres1.Columns.Add("DCF", typeof(double));

                int stubrow = -1;
                // The stub row is chosen from scheduleFromEnd: the first row when generating
                // backward, otherwise the last row.
                if (scheduleFromEnd == true & stub == true)
                    stubrow = 0;
                else if (!(scheduleFromEnd == true) & stub == true)
                    stubrow = result.GetLength(1) - 1;
                if (result != null)
                {
                    // Every matrix column becomes a row; there is no last-observation trimming
                    // here.
                    for (ctr = 0; ctr <= result.GetLength(1) - 1; ctr++)
                    {
                        resres1.Rows.Add();
                        resres1.Rows[ctr]["Start_Date"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[0, ctr]));
                        resres1.Rows[ctr]["End_Date"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[1, ctr]));
                        resres1.Rows[ctr]["Fixing"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[2, ctr]));
                        resres1.Rows[ctr]["Settlement"] = (PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(result[3, ctr]));
                        resres1.Rows[ctr]["StubPeriod"] = "NO";
                    }
                }

                if (stubrow != -1)
                {
                    resres1.Rows[stubrow]["StubPeriod"] = "YES";
                }

                // Skipped for an empty table, since GetDayCountFraction reads the last row.
                if (resres1.Rows.Count > 0)
                {
                    //calculating Total Days and DCF
                    resres1 = GetDayCountFraction(resres1, daycountconv, fixfrequency, fixuserdef);
                }
                // Returns the filled table.
                return resres1;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Moves dat by days business days in direction addsub (−1 backward, any other value
        /// forward). The first days−1 steps skip dates found in the curr1 tables, and the last step
        /// skips dates found in the currdt tables. days = 0 returns dat unchanged, and a negative
        /// count makes only the single last step run.
        /// </summary>
        public static DateTime GetDays(DateTime dat, ref DataTable curr1dt, ref DataTable curr1dtw, ref DataTable currdt, ref DataTable currdtw, int days, int addsub)
        {
            DateTime res = new DateTime(); DateTime res1 = new DateTime(); DateTime temp1 = new DateTime();
            try
            {
                // res1 carries the date through the steps.
                res1 = dat;
                if (days != 0)
                {
                    for (int k = 1; k <= days - 1; k++)
                    {
                        if (addsub == -1)
                        {
                            res1 = res1.AddDays(-1);
                        }
                        else
                        {
                            res1 = res1.AddDays(1);
                        }
                        // Each step alternates holiday and weekend skipping until neither moves
                        // the date, because leaving a holiday can land on a weekend. For example,
                        // a Friday holiday stepped forward goes to Saturday, then to Monday.
                        do
                        {
                            temp1 = res1;
                            res1 = GetHolidayAdjustedDate(res1, ref curr1dt, addsub);
                            res1 = GetWeekends(res1, ref curr1dtw, addsub);
                        } while (!(res1 == temp1));
                    }
                    // Last step, checked against the second calendar pair.
                    if (addsub == -1)
                    {
                        res1 = res1.AddDays(-1);
                    }
                    else
                    {
                        res1 = res1.AddDays(1);
                    }
                    do
                    {
                        temp1 = res1;
                        res1 = GetHolidayAdjustedDate(res1, ref currdt, addsub);
                        res1 = GetWeekends(res1, ref currdtw, addsub);
                    } while (!(res1 == temp1));
                }
                res = res1;
            }
            catch (Exception excep)
            {
                throw excep;
            }
            return res;
        }

        /// <summary>
        /// Fills Days and DCF for every row in place and returns the same table. Accrual days are
        /// rounded to whole days. GetDCF also receives the next row's End_Date (empty for the last
        /// row) for ACT/ACT(ICMA), and the last row's End_Date as endDate for the 30E/360(ISDA)
        /// February rule. The table needs at least one row.
        /// </summary>
        public static DataTable GetDayCountFraction(DataTable dt, string dayCountConvention, string fixingFreq, int userDefinedFreq)
        {
            int i = 0;
            string s = null; DateTime maxdt = new DateTime();
            try
            {
                dt.NewRow();
                // n is the last row index, and maxdt is that row's End_Date, the schedule's final
                // date.
                int n = (dt.Rows.Count - 1);
                maxdt = Convert.ToDateTime(dt.Rows[n]["End_Date"]);

                for (i = 0; i <= n; i++)
                {
                    //rounding the total days
                    dt.Rows[i]["Days"] = (Math.Round(GetAccrualDays(Convert.ToDateTime(dt.Rows[i]["Start_Date"]), Convert.ToDateTime(dt.Rows[i]["End_Date"]), dayCountConvention, maxdt), 0));
                    // The last row gets an empty next-end string, and every other row passes the
                    // following row's End_Date.
                    if (i == n)
                    {
                        s = "";
                    }
                    else
                    {
                        s = dt.Rows[i + 1]["End_Date"].ToString();
                    }
                    //the next period end date is passed as it is needed for the Act/Act ICMA calculation
                    dt.Rows[i]["DCF"] = GetDCF(Convert.ToDateTime(dt.Rows[i]["Start_Date"]), Convert.ToDateTime(dt.Rows[i]["End_Date"]), dayCountConvention, fixingFreq, userDefinedFreq, s, maxdt);
                }
                // AcceptChanges marks all rows as unchanged, so callers see no pending edits.
                dt.AcceptChanges();
                return dt;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Rolls res onto a business day using currdt holidays and currdtw weekday flags, forward
        /// when prefol is true and backward otherwise. With modified set, a roll that leaves the
        /// month is undone and redone in the opposite direction, and changedDateDueToEOM is set to
        /// true (it is never cleared here). For example, Saturday 30-Mar-2024 rolled forward
        /// reaches Monday 1-Apr. April is not March, so it rolls back to Friday 29-Mar-2024 and
        /// raises the flag.
        /// </summary>
        public static DateTime GetBusinessDay(DateTime res, bool prefol, bool modified, ref DataTable currdt, ref DataTable currdtw, ref bool changedDateDueToEOM)
        {
            DateTime res1 = new DateTime(); DateTime temp1 = new DateTime(); DateTime temp2 = new DateTime();
            try
            {
                // res keeps the original date for the month comparison.
                res1 = res;
                do
                {
                    temp1 = res1;
                    res1 = GetHolidayAdjustedDate(res1, ref currdt, AddSub(prefol));
                    res1 = GetWeekends(res1, ref currdtw, AddSub(prefol));
                } while (!(res1 == temp1));
                // Without the modified rule, the first roll is the answer.
                if (modified)
                {
                    if (res1.Month == res.Month)
                    {
                        res = res1;
                    }
                    else
                    {
                        // The flag only records that some date left its month. Callers decide when
                        // to clear it.
                        changedDateDueToEOM = true;
                        res1 = res;
                        do
                        {
                            temp2 = res1;
                            // AddSub(!(modified & prefol)): modified is true here, so forward
                            // conventions roll back and backward ones roll forward.
                            res1 = GetHolidayAdjustedDate(res1, ref currdt, AddSub(!(modified & prefol)));
                            res1 = GetWeekends(res1, ref currdtw, AddSub(!(modified & prefol)));
                        } while (!(res1 == temp2));
                        res = res1;
                    }
                }
                else
                {
                    res = res1;
                }
                return res;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        //    'shifting of array
        public static int ShiftArray(ref DateTime[] settle, DateTime a)
        {
            // Shifts every element one place up, dropping the last, and writes a into slot 0.
            // Callers first grow the array by one so nothing is lost, e.g. [A, B, C, empty]
            // becomes [a, A, B, C]. The array needs at least two elements, since the loop reads
            // settle[i−1] before testing i. Returns 0.
            int retVal = 0; int i = 0;
            try
            {
                i = settle.GetUpperBound(0);
                do
                {
                    settle[i] = settle[i - 1];
                    i = i - 1;
                } while (i > 0);
                settle[0] = a;
                retVal = i;
                return retVal;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        //**************************************************************
        //Start of the Core functions used for Schedule Generation
        //**************************************************************

        //    'get holiday adjusted date
        public static DateTime GetHolidayDetails(DateTime InputDate, string HolidayCurrency, int DateConvention, bool isMonthOrYear)
        {
            // Rolls InputDate using per-day database queries instead of preloaded tables.
            // DateConvention 5 returns the date untouched, codes 1 and 3 roll forward, and the
            // others roll backward. Codes 1 and 2 with isMonthOrYear undo a roll that leaves the
            // month and roll the other way from the original date.
            DBScheduleGeneration DBScheduleGeneration = new DBScheduleGeneration();
            DateTime resultDate;
            resultDate = InputDate;
            bool isHoliday = false;
            bool isEOM = false;
            bool isAdd = false;
            bool isWeekEnd = false;
            try
            {

                int generateEOMDate;
                // Codes 1 and 2 enable the month check.
                generateEOMDate = (DateConvention == 1 || DateConvention == 2) ? 1 : 0;
                isEOM = Convert.ToBoolean(generateEOMDate);

                switch (DateConvention)
                {
                    case 1:
                    case 3:
                        isAdd = Convert.ToBoolean(1);
                        break;
                    default:
                        isAdd = Convert.ToBoolean(0);
                        break;
                }

                if (DateConvention == 5)
                    return resultDate;
                
                // Each pass checks holiday, then weekend, stepping after each, and repeats while
                // either matched.
                do
                {
                    isHoliday = DBScheduleGeneration.GetCurrencyHolidayDetails(resultDate, HolidayCurrency);                //Check if this date exists in the Holiday table for the current CCY HolidayCurrency                        
                    if (isHoliday) resultDate = resultDate.AddDays(AddSub(isAdd));                                          //Get the next or previous date as per convention    
                    isWeekEnd = DBScheduleGeneration.GetCurrencyFixedWeekEndHolidays(resultDate, HolidayCurrency);         //Check if this date falls on a weekend for the current CCY HolidayCurrency
                    if (isWeekEnd) resultDate = resultDate.AddDays(AddSub(isAdd));                                         //Get the next or previous date as per convention        
                } while ((isHoliday || isWeekEnd));

                // Only month or year tenors apply the month check.
                if ((isEOM & isMonthOrYear))                                             //Step 2: Follow adjusted logic and the maturity is in months or Years
                {

                    if (resultDate.Month == InputDate.Month)
                    {
                        return resultDate;                                                      //Matured date(resultDate) is End of Month
                    }
                    else
                    {
                        resultDate = InputDate;                                                 //As resultDate is not End of Month
                        do
                        {
                            isHoliday = DBScheduleGeneration.GetCurrencyHolidayDetails(resultDate, HolidayCurrency);            //Check if this date exists in the Holiday table for the current CCY HolidayCurrency
                            // AddSub(!(isEOM & isAdd)): code 1 rolls backward here, code 2
                            // forward.
                            if (isHoliday) resultDate = resultDate.AddDays(AddSub(!(isEOM & isAdd)));                           //Get the next or previous date as per convention
                            isWeekEnd = DBScheduleGeneration.GetCurrencyFixedWeekEndHolidays(resultDate, HolidayCurrency);      //Check if this date falls on a weekend for the current CCY HolidayCurrency
                            if (isWeekEnd) resultDate = resultDate.AddDays(AddSub(!(isEOM & isAdd)));                          //Get the next or previous date as per convention
                        } while ((isHoliday || isWeekEnd));
                    }
                }

                return resultDate;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        //    'for getting addsub values
        public static int AddSub(bool AddFlag)
        {
            // Maps true to +1 (forward) and false to −1 (backward). It serves as the day step
            // throughout.
            if (AddFlag)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        //    'for getting correct array
        private static int GetNewArrayIndex(DateTime[] settle, ref DateTime[] ans, int arrend, bool fromend)
        {
            // Copies settle[0..arrend] into ans, reversed when fromend, and returns arrend, the
            // same as getans. ans must have at least arrend + 1 slots.
            int retVal = 0; int i = 0;

            try
            {
                for (i = 0; i <= arrend; i++)
                {
                    ans[i] = fromend ? settle[arrend - i] : settle[i];
                }
                retVal = arrend;
                return retVal;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Returns true when the next business day after dat1, using the given tables, falls in
        /// another month. That means dat1 is the last business day of its month even if it is not
        /// the calendar month end, e.g. Friday 29-Mar-2024 with Saturday and Sunday weekends. Empty
        /// tables reduce it to a calendar month-end test.
        /// </summary>
        private static bool IsEndOfMonth(DateTime dat1, ref DataTable currdt, ref DataTable currdtw)
        {
            bool retVal = false;
            DateTime res1 = new DateTime(); DateTime temp1 = new DateTime();
            try
            {
                // Starts from the following day, then rolls forward to a business day.
                res1 = dat1.AddDays(1);
                do
                {
                    temp1 = res1;
                    res1 = GetHolidayAdjustedDate(res1, ref currdt, 1);
                    res1 = GetWeekends(res1, ref currdtw, 1);
                } while (!(res1 == temp1));
                if (res1.Month == dat1.Month)
                {
                    retVal = false;
                }
                else
                {
                    retVal = true;
                }
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the whole-day accrual between two dates. Every ACT convention returns the plain
        /// calendar day difference. 30-style conventions count 360 per year and 30 per month with
        /// day adjustments. An unrecognised convention returns 0. Spaces are removed and case
        /// ignored, so "Act / 360" matches "ACT/360".
        /// </summary>
        public static double GetAccrualDays(DateTime fromDate, DateTime toDate, string Convention, DateTime endDate)
        {
            double retAccrualDays = 0.0;
            int fromDay = 0; int toDay = 0;
            string dtJan1FinalDt; string dtDec31FinalDt;
            string dtJan1InitDt; string dtDec31InitDt;
            DateTime toInitialDate = Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(toDate));
            DateTime fromInitDate = Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(fromDate));
            try
            {
                dtJan1FinalDt = "1-Jan-" + Convert.ToString(toInitialDate.Year);
                dtDec31FinalDt = "31-Dec-" + Convert.ToString(toInitialDate.Year);
                dtJan1InitDt = "1-Jan-" + Convert.ToString(fromInitDate.Year);
                dtDec31InitDt = "31-Dec-" + Convert.ToString(fromInitDate.Year);

                if (Convention.Replace(" ", "").ToUpper() == "ACT/ACT(ISDA)" | Convention.Replace(" ", "").ToUpper() == "ACT/ACT")
                {

                    // Day differences come from TimeSpan.Days, so a toDate earlier than fromDate
                    // gives a negative count.
                    retAccrualDays = (toDate - fromDate).Days;
                    

                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/ACT(ICMA)")
                {

                    retAccrualDays = (toDate - fromDate).Days;                    
                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/365(FIXED)" | Convention.Replace(" ", "").ToUpper() == "ACT/365")
                {
                    retAccrualDays = (toDate - fromDate).Days;

                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/360")
                {
                
                    
                    retAccrualDays = (toDate - fromDate).Days;

                }                
                else if (Convention.Replace(" ", "").ToUpper() == "30E/360(ISDA)")
                {
                    //FEHQ82724 - Maturity Date Setting For 30E-360(ISDA)
                    DateTime lFromMonthEndDay = new DateTime(fromDate.Year, fromDate.Month, DateTime.DaysInMonth(fromDate.Year, fromDate.Month));
                    // 30E/360(ISDA): a start on its calendar month end counts as day 30, an end on
                    // the 31st counts as 30, and a February month-end end date counts as 30 unless
                    // it is endDate, the schedule's final date. For example, 28-Feb-2023 to
                    // 31-Mar-2023 gives 30 × 1 + (30 − 30) = 30 days.
                    DateTime lToMonthEndDay = new DateTime(toDate.Year, toDate.Month, DateTime.DaysInMonth(toDate.Year, toDate.Month));
                    fromDay = fromDate == lFromMonthEndDay ? 30 : fromDate.Day;
                    toDay = toDate.Day == 31 ? 30 : toDate.Day;
                    toDay = toDate == lToMonthEndDay && toDate.Month == 2 && toDate != endDate ? 30 : toDay;
                    retAccrualDays = ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month)) + (toDay - fromDay));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30E/360")
                {
                    // 30E/360: a 31st becomes 30 on either side, regardless of the other date.
                    fromDay = (fromDate.Day) == 31 ? 30 : fromDate.Day;
                    toDay = (toDate.Day) == 31 ? 30 : toDate.Day;
                    retAccrualDays = ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month)) + (toDay - fromDay));
                    

                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/360")
                {
                    // 30/360: the end date's 31st becomes 30 only when the start day is 30 or 31.
                    // So 31-Jan to 31-Mar gives 60, while 15-Jan to 31-Mar gives 76.
                    toDay = (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day;
                    fromDay = (fromDate.Day) == 31 ? 30 : fromDate.Day;
                    retAccrualDays = ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month)) + (toDay - fromDay));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/365")
                {
                    // 30/365 and 30/ACT count days exactly as 30/360 does. Only GetDCF divides
                    // them differently.
                    toDay = (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day;
                    fromDay = (fromDate.Day) == 31 ? 30 : fromDate.Day;
                    retAccrualDays = ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month)) + (toDay - fromDay));                    
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/ACT")
                {
                    toDay = (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day;
                    fromDay = (fromDate.Day) == 31 ? 30 : fromDate.Day;
                    retAccrualDays = ((360 * (toDate.Year - fromDate.Year)) + (30 * (toDate.Month - fromDate.Month)) + (toDay - fromDay));
                    
                }
                else
                {
                    // Unrecognised conventions give 0 days.
                    retAccrualDays = 0;
                }
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return retAccrualDays;
        }

        /// <summary>
        /// Moves dat by one day (backward when addsub is −1, forward otherwise) if the date appears
        /// in currdt's HolidayDate column, and otherwise returns it unchanged. A single call moves
        /// at most one day, so callers loop until the date stops changing.
        /// </summary>
        public static DateTime GetHolidayAdjustedDate(DateTime dat, ref DataTable currdt, int addsub)
        {
            DateTime res = new DateTime();
            DataTable resdt = new DataTable();
            try
            {
                // An empty holiday table means no holidays.
                if (currdt.Rows.Count == 0)
                {
                    res = dat; return res;
                }
                // The filter is a DataTable expression with the date between '#' delimiters, as
                // produced by Core_Date.PelroRioDate.
                DataRow[] dr = currdt.Select("HolidayDate = #" +(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(dat.ToString())) + "#");
                if (dr != null)
                {
                    if (dr.Length > 0)
                    {
                        if (addsub == -1)
                        {
                            res = dat.AddDays(-1);
                        }
                        else
                        {
                            res = dat.AddDays(1);
                        }
                        return res;
                    }
                    else
                    {
                        res = dat;
                    }
                }
                else
                {
                    res = dat;
                }
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return res;
        }

        /// <summary>
        /// Removes adjacent duplicate dates from settle[0..arrend] by shifting later entries down,
        /// and returns the new last index. For example, [1-Jan, 1-Apr, 1-Apr, 1-Jul] with arrend 3
        /// becomes [1-Jan, 1-Apr, 1-Jul, …] and returns 2. Entries after the returned index keep
        /// their old values.
        /// </summary>
        private static int CheckArray(ref DateTime[] settle, int arrend)
        {
            //'to check if two dates are same if so remove it from settlement array
            int ret_val = 0; int i = 0; int j = 0;
            try
            {
                i = 0;
                do
                {
                    // Compares each date with the next, so only neighbours are checked; the arrays
                    // are in generation order.
                    if (settle[i] == settle[i + 1])
                    {
                        arrend = arrend - 1;
                        for (j = i + 1; j <= arrend; j++)
                        {
                            settle[j] = settle[j + 1];
                        }
                        // Stepping i back re-checks the same position after the shift, so runs of
                        // three or more equal dates collapse fully.
                        i = i - 1;
                    }
                    i = i + 1;
                } while (!(i >= arrend));
                ret_val = arrend;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return ret_val;
        }

        /// <summary>
        /// Generates the raw period dates between dat and datend for one frequency, rolls each onto
        /// a business day with the given tables, and returns them from start to end. Day-based
        /// frequencies step by a fixed number of days, and month-based ones step by months with
        /// optional month-end and IMM handling. fromend generates backward from the maturity. stub
        /// is set when the last step overshoots, and concat folds that stub into a neighbouring
        /// period.
        /// </summary>
        private static DateTime[] GetSettlementDates(DateTime dat, DateTime datendu, DateTime datend, string frequency, int userdef, ref DataTable currdt, 
                                        ref DataTable currdtw, bool fromend, bool adj, bool concat, bool eom, int convention, bool imm, ref bool stub, ref bool changedDateDueToEOM,
                                        ref string fixingFrequency, string NewConvention = "", char concatFlag = 'Y')
        {
            DateTime[] _settlementDates = null;
            
            bool _eom = false;
            bool _imm = false;
            bool _weekEnd = false;
            
            int _lDays = 0;
            int _lMonths = 0;
            
            int _lMaturity = 0;
            int _loopCount = 0;
            int endServingPoint = 0;

            DateTime[] settle = null;

            DateTime dat1 = new DateTime();
            DateTime endDate = new DateTime();
            DateTime tempLoopDate = new DateTime();
            DateTime immLoopDate = new DateTime();
            
            System.Globalization.DateTimeFormatInfo dau1 = new DateTimeFormatInfo();

            
            try
            {
                // "AF" forces plain forward rolls without the month-end rule, whatever the
                // convention code. It also enables the day-of-month correction in the month loops.
                if (NewConvention == "AF")
                {
                    _weekEnd = false; //Never Follow Weekend Shift For AF
                    _imm = true;      //Always Precede Date If Falls on Working Day
                }
                else
                {
                    // _weekEnd is the month-end flag and _imm the forward flag, both passed to
                    // GetBusinessDay. The imm parameter separately selects IMM dates.
                    _weekEnd = Convert.ToBoolean(convention == 1 | convention == 2 ? 1 : 0);
                    _imm = Convert.ToBoolean(convention == 1 | convention == 3 ? 1 : 0);
                }

                // A positive _lDays selects the fixed-day loop, and −1 marks month-based
                // frequencies.
                switch (frequency.Replace(" ", "").ToUpper())
                {
                    //case of user defined frequency
                    case "USERDEFINED":
                    case "USERDEFINEDPERIOD":
                    case "USERDEFINEDFREQUENCY":
                        // A user-defined count of 0 or less reaches the month branch. There
                        // "USERDEFINED" has no digits, so the Int16 conversion throws and is
                        // wrapped as PelroRioServiceException.
                        _lDays = userdef;
                        break;
                    //case of daily frequency
                    case "DAILY":
                        _lDays = 1;
                        break;
                    //Case of Weekly frequency
                    case "WEEKLY":
                        _lDays = 7;
                        break;
                    //Case of Bi-weekly frequency
                    case "BIWEEKLY":
                    case "BI_WEEKLY":
                    case "BI-WEEKLY":
                        _lDays = 14;
                        break;
                    //Case of Fortnightly frequency
                    case "FORTNIGHTLY":
                        // Fortnightly steps by 15 days, bi-weekly by 14.
                        _lDays = 15;
                        break;
                    //Case of As At Maturity frequency
                    case "ATMATURITY":
                        // ATMATURITY, like any unrecognised name, takes the whole span as one
                        // step, giving a single period.
                        _lDays = (datend - dat).Days;
                        break;
                    //case of all months
                    case "MONTHLY":
                    case "BIMONTHLY":
                    case "BI-MONTHLY":
                    case "QUARTERLY":
                    case "TRIENNIALLY":
                    case "TRIANNUAL":
                    case "TRIANNUALLY":
                    case "TRI-ANNUAL":
                    case "TRI-ANNUALLY":
                    case "SEMIANNUALLY":
                    case "SEMI-ANNUAL":
                    case "SEMI-ANNUALLY":
                    case "SEMIANNUAL":
                    case "ANNUALLY":
                    case "ANNUAL":
                    case "BIENNIAL":
                    case "5M":
                    case "8M":
                    case "7M":
                    case "9M":
                    case "10M":
                    case "11M":
                    case "16M":
                    case "24M":
                        _lDays = -1;
                        break;
                    default:
                        _lDays = (datend - dat).Days;
                        break;
                }

                //If two dates are same, we can't use them to calculate the settlement dates array.
                if ((datend - dat).Days <= 0)
                {
                    //return trade and maturity dates in the settlement array
                    _settlementDates = new DateTime[2];
                    // A span of zero or negative days returns just [dat, datend], with no stub.
                    _settlementDates[0] = dat;
                    _settlementDates[1] = datend;
                }
                else if (_lDays > 0)
                {
                    //case of days                  
                    _loopCount = ((int)(datend - dat).Days / _lDays) + 4;
                    // The array has four spare slots beyond the whole number of steps, so the
                    // overshooting step and the final date fit. For example, 30 days stepped
                    // weekly gives 30/7 + 4 = 8 steps and 9 slots.
                    _settlementDates = new DateTime[((int)_loopCount) + 1];
                    if (fromend)
                    {
                        // Backward generation starts from the adjusted maturity when adj is set,
                        // otherwise from the unadjusted one. Slot 0 holds datend.
                        endDate = adj ? datend : datendu;
                        _settlementDates[0] = datend;
                        for (_lMaturity = 1; _lMaturity <= _loopCount; _lMaturity++)
                        {
                            // Each date is taken from the end date, not from the previous date, so
                            // rolls do not accumulate across steps.
                            _settlementDates[_lMaturity] = endDate.AddDays(-1 * _lDays * _lMaturity);
                            // Day-based dates never use the month-end rule.
                            _settlementDates[_lMaturity] = GetBusinessDay(_settlementDates[_lMaturity], _imm, false, ref currdt, ref currdtw, ref changedDateDueToEOM);
                            // Stepping below dat flags a stub, while landing exactly on dat ends
                            // without one.
                            if (_settlementDates[_lMaturity] < dat)
                            {
                                stub = true;
                                break;
                            }
                            else if (_settlementDates[_lMaturity] == dat)
                            {
                                break;
                            }
                        }
                        //if concat is true then concatenate the initial period
                        if ((_settlementDates[_lMaturity] != dat && concat && (_lMaturity > 1) && ((concatFlag != 'S') || (Math.Abs((dat - _settlementDates[_lMaturity]).Days) > (Math.Abs((_settlementDates[_lMaturity] - _settlementDates[_lMaturity - 1]).Days) / 2)))))
                        {
                            // Stub merge: the boundary replaces the previous date, merging the
                            // short stub into the neighbouring period, when the last step missed
                            // the boundary, concat is on, more than one step was taken, and either
                            // concatFlag is not 'S' or the overshoot exceeds half the last step.
                            // Otherwise the boundary replaces the overshooting date and the stub
                            // stays a separate period. stub stays true in both cases.
                            _settlementDates[_lMaturity - 1] = dat;
                            endServingPoint = _lMaturity - 1;
                        }
                        else
                        {
                            _settlementDates[_lMaturity] = dat;
                            endServingPoint = _lMaturity;
                        }
                    }
                    else
                    {
                        // Forward generation starts at dat and takes each step from the start, not
                        // from the previous adjusted date.
                        _settlementDates[0] = dat;
                        for (_lMaturity = 1; _lMaturity <= _loopCount; _lMaturity++)
                        {
                            _settlementDates[_lMaturity] = dat.AddDays(_lDays * _lMaturity);
                            _settlementDates[_lMaturity] = GetBusinessDay(_settlementDates[_lMaturity], _imm, false, ref currdt, ref currdtw, ref changedDateDueToEOM);
                            // Passing datend flags a stub, while hitting it exactly ends cleanly.
                            if (_settlementDates[_lMaturity] > datend)
                            {
                                stub = true;
                                break;
                            }
                            else if (_settlementDates[_lMaturity] == datend)
                            {
                                break;
                            }
                        }
                        //if concat is true then concatenate the initial period
                        if ((_settlementDates[_lMaturity] != datend && concat && (_lMaturity > 1) && ((concatFlag != 'S') || (Math.Abs((datend - _settlementDates[_lMaturity]).Days) > (Math.Abs((_settlementDates[_lMaturity] - _settlementDates[_lMaturity - 1]).Days) / 2)))))
                        {
                            // Example, ignoring holidays: monthly from 15-Jan to 20-Apr gives
                            // 15-Feb, 15-Mar, 15-Apr, then 15-May, which overshoots. With 'S', the
                            // overshoot of 25 days exceeds 30/2 = 15, so the dates merge into
                            // 15-Jan, 15-Feb, 15-Mar, 20-Apr.
                            _settlementDates[_lMaturity - 1] = datend;
                            endServingPoint = _lMaturity - 1;
                        }
                        else
                        {
                            // No merge: the stub stays, e.g. 15-Jan … 15-Apr, 20-Apr.
                            _settlementDates[_lMaturity] = datend;
                            endServingPoint = _lMaturity;
                        }
                    }
                }
                else
                {
                    switch (frequency.Replace(" ", "").ToUpper())
                    {
                        //case of Monthly frequency
                        case "MONTHLY":
                            _lMonths = 1;
                            break;
                        //Case of Bimonthly frequency
                        case "BIMONTHLY":
                        case "BI-MONTHLY":
                            _lMonths = 2;
                            break;
                        //Case of Quarterly frequency
                        case "QUARTERLY":
                            _lMonths = 3;
                            break;
                        //Case of Tri-annual frequency
                        case "TRIANNUAL":
                        case "TRIANNUALLY":
                        case "TRI-ANNUAL":
                        case "TRI-ANNUALLY":
                            _lMonths = 4;
                            break;
                        //Case of Semi annual frequency
                        case "SEMIANNUALLY":
                        case "SEMIANNUAL":
                        case "SEMI-ANNUAL":
                        case "SEMI-ANNUALLY":
                            _lMonths = 6;
                            break;
                        //Case of ANNUALLY frequency
                        case "ANNUALLY":
                        case "ANNUAL":
                            _lMonths = 12;
                            break;

                        //Case of Bi-ANNUALLY or biennially frequency
                        case "BIENNIAL":
                            _lMonths = 24;
                            break;
                        default:
                            // Other names use the digits they contain as the month count, e.g.
                            // "5M" gives 5 and "16M" gives 16.
                            _lMonths = Convert.ToInt16(Regex.Replace(frequency.ToUpper(), "[^0-9.]", ""));
                            break;
                    }
                    // The loop count is the whole months between the dates divided by the step,
                    // plus four spare. For example, 15-Jan-2024 to 15-Jan-2025 quarterly gives
                    // 12/3 + 4 = 8, and 9 slots.
                    _loopCount = (int)(datend.Month - dat.Month + ((datend.Year - dat.Year) * 12)) / _lMonths + 4;
                    _settlementDates = new DateTime[_loopCount + 1];
                    // IMM mode always generates forward, because fromend is forced off, and it
                    // uses the dates from getimm.
                    if (imm)
                    {
                        fromend = false;
                        _settlementDates[0] = dat;
                        // Quarterly IMM: slot 1 is the first date, then each following quarter
                        // month's IMM date counted from tempLoopDate.
                        if (_lMonths == 3)
                        {
                            _settlementDates[1] = dat;
                            // In a quarter month (Mar, Jun, Sep, Dec), a start before that month's
                            // IMM date makes the IMM date the first date unless concat keeps dat
                            // itself. A start after it, with concat, jumps to the IMM date six
                            // months on.
                            if ((dat.Month % 3) == 0)
                            {
                                //Current month is a quarter month - MAR, JUN, SEP or DEC
                                tempLoopDate = dat;
                                if (dat < getimm(dat.Month, dat.Year))
                                {
                                    if (!concat)
                                    {
                                        _settlementDates[1] = getimm(dat.Month, dat.Year);
                                    }
                                }
                                else if (dat > getimm(dat.Month, dat.Year))
                                {
                                    if (concat)
                                    {
                                        tempLoopDate = dat.AddMonths(6);
                                        _settlementDates[1] = getimm(tempLoopDate.Month, tempLoopDate.Year);
                                    }
                                }
                            }
                            else
                            {
                                //Current month is not a quarter month - move to the next quarter month
                                tempLoopDate = dat.AddMonths(3 - (dat.Month % 3));
                                // Outside a quarter month, tempLoopDate moves to the next quarter
                                // month, e.g. February plus one month is March. Slot 1 is dat when
                                // concat is on, otherwise that month's IMM date.
                                _settlementDates[1] = concat ? dat : getimm(tempLoopDate.Month, tempLoopDate.Year);
                            }
                            // Slot 1 is rolled with the convention, including the month-end rule
                            // when _weekEnd is set.
                            _settlementDates[1] = GetBusinessDay(_settlementDates[1], _imm, _weekEnd, ref currdt, ref currdtw, ref changedDateDueToEOM);
                            for (_lMaturity = 2; _lMaturity <= _loopCount; _lMaturity++)
                            {
                                // Each later date is the IMM date k−1 steps after tempLoopDate,
                                // rolled the same way.
                                immLoopDate = tempLoopDate.AddMonths(_lMonths * (_lMaturity - 1));
                                _settlementDates[_lMaturity] = getimm(immLoopDate.Month, immLoopDate.Year);
                                _settlementDates[_lMaturity] = GetBusinessDay(_settlementDates[_lMaturity], _imm, _weekEnd, ref currdt, ref currdtw, ref changedDateDueToEOM);
                                if (_settlementDates[_lMaturity] > datend)
                                {
                                    stub = true;
                                    break;
                                }
                                else if (_settlementDates[_lMaturity] == datend)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Non-quarterly IMM: same pattern, with the concat jump going two
                            // steps ahead.
                            _settlementDates[1] = dat;
                            tempLoopDate = dat;
                            if (dat < getimm(dat.Month, dat.Year))
                            {
                                if (!concat)
                                {
                                    _settlementDates[1] = getimm(dat.Month, dat.Year);
                                }
                            }
                            else if (dat > getimm(dat.Month, dat.Year))
                            {
                                if (concat)
                                {
                                    tempLoopDate = dat.AddMonths(_lMonths * 2);
                                    _settlementDates[1] = getimm(tempLoopDate.Month, tempLoopDate.Year);
                                }
                            }
                            _settlementDates[1] = GetBusinessDay(_settlementDates[1], _imm, _weekEnd, ref currdt, ref currdtw, ref changedDateDueToEOM);
                            for (_lMaturity = 2; _lMaturity <= _loopCount; _lMaturity++)
                            {
                                immLoopDate = tempLoopDate.AddMonths(_lMonths * (_lMaturity - 1));
                                _settlementDates[_lMaturity] = getimm(immLoopDate.Month, immLoopDate.Year);
                                _settlementDates[_lMaturity] = GetBusinessDay(_settlementDates[_lMaturity], _imm, _weekEnd, ref currdt, ref currdtw, ref changedDateDueToEOM);
                                if (_settlementDates[_lMaturity] > datend)
                                {
                                    stub = true;
                                    break;
                                }
                                else if (_settlementDates[_lMaturity] == datend)
                                {
                                    break;
                                }
                            }
                        }
                        //if concat is true then concatenate the initial period
                        if (concat & _settlementDates[_lMaturity] != datend)
                        {
                            // IMM stub merging ignores the 'S' rule. With concat and a missed
                            // boundary, datend replaces the previous date, or the only date when
                            // just one step was taken.
                            if (_lMaturity == 1)
                            {
                                _settlementDates[_lMaturity] = datend;
                                endServingPoint = _lMaturity;
                            }
                            else
                            {
                                _settlementDates[_lMaturity - 1] = datend;
                                endServingPoint = _lMaturity - 1;
                            }
                        }
                        else
                        {
                            // No merge: datend takes the last slot.
                            _settlementDates[_lMaturity] = datend;
                            endServingPoint = _lMaturity;
                        }
                    }
                    else
                    {
                        if (fromend)
                        {
                            //from maturity date send the dates to front
                            DataTable noHolidays = new DataTable(); DataTable noWeekends = new DataTable();
                            // Month-end mode needs both eom and _eom. Backward generation tests
                            // the adjusted maturity on the real calendars when adj is set,
                            // otherwise the unadjusted maturity on empty tables, which is a pure
                            // calendar month-end test.
                            _eom = adj ? IsEndOfMonth(datend, ref currdt, ref currdtw) : IsEndOfMonth(datendu, ref noHolidays, ref noWeekends);
                            _settlementDates[0] = datend;
                            // dat1 is the anchor counted back from, chosen the same way as the
                            // month-end test.
                            dat1 = adj ? datend : datendu;
                            for (_lMaturity = 1; _lMaturity <= _loopCount; _lMaturity++)
                            {
                                // In month-end mode each date is the last day of the month
                                // k·_lMonths before dat1's month, built as the first of the month,
                                // plus one month, minus the months, minus one day. Otherwise it is
                                // dat1 minus the months, where AddMonths clamps to shorter month
                                // ends.
                                _settlementDates[_lMaturity] = _eom & eom ? Convert.ToDateTime(dau1.GetAbbreviatedMonthName(dat1.Month) + "/1/" + Convert.ToString(dat1.Year)).AddMonths(1).AddMonths(-(_lMonths * _lMaturity)).AddDays(-1) : dat1.AddMonths(-(_lMonths * _lMaturity));
                                // AF: when the start's day is later than the generated day, as
                                // with a clamped month end, the date moves one day on. For
                                // example, start day 31 with a generated 30-Apr becomes 1-May.
                                if ((dat.Day) > _settlementDates[_lMaturity].Day & NewConvention == "AF") _settlementDates[_lMaturity] = _settlementDates[_lMaturity].AddDays(1);
                                // Rolled with the full convention, which can raise
                                // changedDateDueToEOM.
                                _settlementDates[_lMaturity] = GetBusinessDay(_settlementDates[_lMaturity], _imm, _weekEnd, ref currdt, ref currdtw, ref changedDateDueToEOM);
                                if (_settlementDates[_lMaturity] < dat)
                                {
                                    stub = true;
                                    break;
                                }
                                else if (_settlementDates[_lMaturity] == dat)
                                {
                                    break;
                                }
                            }
                            //if concat is true then concatenate the initial period
                            if ((_settlementDates[_lMaturity] != dat && concat && (_lMaturity > 1) && ((concatFlag != 'S') || (Math.Abs((dat - _settlementDates[_lMaturity]).Days) > (Math.Abs((_settlementDates[_lMaturity] - _settlementDates[_lMaturity - 1]).Days) / 2)))))
                            {
                                _settlementDates[_lMaturity - 1] = dat;
                                endServingPoint = _lMaturity - 1;
                            }
                            else
                            {
                                _settlementDates[_lMaturity] = dat;
                                endServingPoint = _lMaturity;
                            }
                        }
                        else
                        {
                            // Forward month-end mode requires the start to be the last business
                            // day of its month on the given calendars.
                            _eom = IsEndOfMonth(dat, ref currdt, ref currdtw);
                            _settlementDates[0] = dat;
                            for (_lMaturity = 1; _lMaturity <= _loopCount; _lMaturity++)
                            {
                                // Example: start 30-Apr-2024 monthly in month-end mode gives
                                // 1-Apr, then 1-May, plus one month 1-Jun, minus one day
                                // 31-May-2024. Without month-end mode it gives 30-May-2024.
                                // Counting from the start each time keeps 31-Jan stepped by two
                                // months on 31-Mar rather than drifting through 29-Feb.
                                _settlementDates[_lMaturity] = _eom & eom ? Convert.ToDateTime(dau1.GetAbbreviatedMonthName(dat.Month) + "/1/" + Convert.ToString(dat.Year)).AddMonths(1).AddMonths(_lMonths * _lMaturity).AddDays(-1) : dat.AddMonths(_lMonths * _lMaturity);
                                // The same AF correction as in the backward loop.
                                if ((dat.Day) > _settlementDates[_lMaturity].Day & NewConvention == "AF") _settlementDates[_lMaturity] = _settlementDates[_lMaturity].AddDays(1);
                                _settlementDates[_lMaturity] = GetBusinessDay(_settlementDates[_lMaturity], _imm, _weekEnd, ref currdt, ref currdtw, ref changedDateDueToEOM);
                                if (_settlementDates[_lMaturity] > datend)
                                {
                                    // An overshooting date is checked for being a month-end
                                    // business day.
                                    Boolean isEOM = IsEndOfMonth(_settlementDates[_lMaturity], ref currdt, ref currdtw);
                                    if (eom)
                                    {
                                        // With eom on, a monthly overshoot that is a month-end
                                        // business day, with fixing not daily, snaps to datend and
                                        // counts as no stub.
                                        if (isEOM && frequency.ToUpper().Equals("MONTHLY") && !fixingFrequency.ToUpper().Equals("DAILY"))
                                        {
                                            _settlementDates[_lMaturity] = datend;
                                            stub = false;
                                            break;
                                        }
                                            
                                    }
                                    // Any other overshoot is a stub.
                                    stub = true;
                                    break;
                                }
                                else if (_settlementDates[_lMaturity] == datend)
                                {
                                    break;
                                }
                            }
                            //if concat is true the concatenate the initial period
                            if ((_settlementDates[_lMaturity] != datend && concat && (_lMaturity > 1) && ((concatFlag != 'S') || (Math.Abs((datend - _settlementDates[_lMaturity]).Days) > (Math.Abs((_settlementDates[_lMaturity] - _settlementDates[_lMaturity - 1]).Days) / 2)))))
                            {
                                // Same merge rule as the other loops.
                                _settlementDates[_lMaturity - 1] = datend;
                                endServingPoint = _lMaturity - 1;
                            }
                            else
                            {
                                _settlementDates[_lMaturity] = datend;
                                endServingPoint = _lMaturity;
                            }
                        }
                    }
                }

                // _lDays is reused for the span. A non-zero span drops adjacent duplicates through
                // CheckArray, which occur when two steps roll onto the same business day. A zero
                // span keeps two entries.
                _lDays = (dat - datend).Days;
                //Get into this Loop If:
                //A) If both dates are same we can't calc
                //B) If there are not two dates
                //C)None of the two dates is the settlement date
                endServingPoint = (_lDays != 0) ? CheckArray(ref _settlementDates, endServingPoint) : 1;

                //Copying the corrected values in "_settlementDates" array to Date array "settle"
                settle = null;
                // Only entries up to endServingPoint are returned.
                settle = new DateTime[endServingPoint + 1];                
                // getans reverses a backward-generated array, so the result runs from start to
                // end.
                _loopCount = getans(_settlementDates, ref settle, endServingPoint, fromend);
                return settle;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Copies settle[0..arrend] into ans, reversed when fromend, and returns arrend. ans must
        /// have at least arrend + 1 slots.
        /// </summary>
        private static int getans(DateTime[] settle, ref DateTime[] ans, int arrend, bool fromend)
        {
            int retVal = 0; int i = 0;
            try
            {
                for (i = 0; i <= arrend; i++)
                {
                    ans[i] = fromend ? settle[arrend - i] : settle[i];
                }
                retVal = arrend;
                return retVal;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Finds the Thursday between days 15 and 21 of the given month, which is the month's third
        /// Thursday; March 2024 gives 21-Mar-2024. Dates are built from text such as "Mar/15/2024"
        /// parsed by Convert.ToDateTime. If no parse matches, the default DateTime is returned.
        /// </summary>
        private static DateTime getimm(int mon, int yr)
        {
            DateTime res = new DateTime();
            try
            {
                DateTimeFormatInfo date1 = new DateTimeFormatInfo();
                for (int i = 15; i <= 21; i++)
                {
                    // Month names come from the invariant DateTimeFormatInfo.
                    if ((Convert.ToDateTime(date1.GetAbbreviatedMonthName(mon) + "/" + Convert.ToString(i) + "/" + Convert.ToString(yr))).DayOfWeek == DayOfWeek.Thursday)
                    {
                        res = Convert.ToDateTime(date1.GetAbbreviatedMonthName(mon) + "/" + Convert.ToString(i) + "/" + Convert.ToString(yr));
                        break;
                    }
                }
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return res;
        }

        /// <summary>
        /// Moves dat by one day (backward when addsub is −1) if the weekday pattern marks the day
        /// as non-working, and otherwise returns it. The first row of currdtw must hold an integer
        /// column for each upper-case abbreviated day name, such as "MON" or "SAT", from the
        /// invariant DateTimeFormatInfo, where a value above 0 means a weekend. An empty table
        /// means no weekends.
        /// </summary>
        public static DateTime GetWeekends(DateTime dat, ref DataTable currdtw, int addsub)
        {
            DateTime res = new DateTime();
            try
            {
                DateTimeFormatInfo dformat = new DateTimeFormatInfo();

                if (currdtw.Rows.Count <= 0) return dat;

                // Only row 0 is read, so a table loaded for several currencies is judged by its
                // first row.
                if ((int)currdtw.Rows[0][dformat.GetAbbreviatedDayName(dat.DayOfWeek).ToString().ToUpper()] > 0)
                {
                    if (addsub == -1)
                    {
                        res = dat.AddDays(-1);
                    }
                    else
                    {
                        res = dat.AddDays(1);
                    }
                }
                else
                {
                    res = dat;
                }

            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return res;
        }

        /// <summary>
        /// Steps dat by days business days, like GetDays: the first days−1 steps use the curr1
        /// tables and the last uses currdt. With forSettlement, monthly settlement, non-daily
        /// fixing and no FixSetAnchor, a result that leaves the start's month is replaced by the
        /// start rolled backward on currdt, and changedDateDueToEOM is set. For example, with no
        /// holidays, Thursday 29-Feb-2024 and a lag of 2 reaches Monday 4-Mar, so the result falls
        /// back to 29-Feb.
        /// </summary>
        public static DateTime GetDayDetails(DateTime dat, ref DataTable curr1dt, ref DataTable curr1dtw, ref DataTable currdt, 
                                              ref DataTable currdtw, int days, int addsub, bool forSettlement, ref string settlementFrequency, 
                                              ref string fixingFrequency, ref bool changedDateDueToEOM, string FixSetAnchor = "")
        {

            DateTime res = new DateTime();
            DateTime res1 = new DateTime();
            DateTime temp1 = new DateTime();
            DateTime dat1 = new DateTime();
            try
            {
                dat1 = dat;
                res1 = dat;
                // days = 0 returns dat unchanged, with no month check.
                if (days != 0)
                {
                    // Intermediate steps use the first calendar pair, typically the interpolation
                    // currency.
                    for (int k = 1; k <= days - 1; k++)
                    {
                        if (addsub == -1)
                        {
                            res1 = res1.AddDays(-1);
                        }
                        else
                        {
                            res1 = res1.AddDays(1);
                        }
                        do
                        {
                            temp1 = res1;
                            res1 = GetHolidayAdjustedDate(res1, ref curr1dt, Convert.ToInt16(addsub));
                            res1 = GetWeekends(res1, ref curr1dtw, Convert.ToInt16(addsub));
                        } while (!(res1 == temp1));
                    }
                    if (addsub == -1)
                    {
                        res1 = res1.AddDays(-1);
                    }
                    else
                    {
                        res1 = res1.AddDays(1);
                    }
                    // The last step lands on a business day of the second calendar pair.
                    do
                    {
                        temp1 = res1;
                        res1 = GetHolidayAdjustedDate(res1, ref currdt, Convert.ToInt16(addsub));
                        //calculating the correct dates by accepting the value of weekrows
                        res1 = GetWeekends(res1, ref currdtw, Convert.ToInt16(addsub));
                    } while (!(res1 == temp1));

                    // Only settlement dates under monthly settlement with non-daily fixing and no
                    // anchor get the month check.
                    if (((settlementFrequency.ToUpper().Equals("MONTHLY") && !fixingFrequency.ToUpper().Equals("DAILY")) && forSettlement) && (FixSetAnchor == ""))
                    {
                        if (res1.Month == dat1.Month)
                        {
                            dat1 = res1;
                        }
                        else
                        {
                            // The flag is raised for the caller's month-end fixing correction.
                            changedDateDueToEOM = true;
                            res1 = dat1;
                            // The rollback starts from the original date, not from the overshoot.
                            do
                            {
                                temp1 = res1;
                                res1 = GetHolidayAdjustedDate(res1, ref currdt, Convert.ToInt16(-1));
                                //calculating the correct dates by accepting the value of weekrows
                                res1 = GetWeekends(res1, ref currdtw, Convert.ToInt16(-1));
                            } while (!(res1 == temp1));
                        }
                    }
                    dat1 = res1;
                }
                // dat1 holds the answer on every path.
                res = dat1;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return res;
        }

        /// <summary>
        /// Returns the year fraction for one period, rounded to four decimals. ACT/ACT(ISDA) splits
        /// across calendar years by each year's length. ACT/ACT(ICMA) divides by frequency × period
        /// days. ACT/365 and ACT/360 divide actual days. 30-style conventions use 360-day years,
        /// 30/365 divides 30-style days by 365, and 30/ACT divides them by the year's actual
        /// length. Unknown conventions give 0.
        /// </summary>
        public static double GetDCF(DateTime fromDate, DateTime toDate, string Convention, string fixingFreq, int fixingFreqUserDef, string settlementDate, DateTime endDate)
        {
            double retDCF = 0.0;
            int fromDay = 0; int toDay = 0;
            int iPeriodInYear = 0;
            string dtJan1FinalDt;
            string dtDec31FinalDt;
            string dtJan1InitDt;
            string dtDec31InitDt;
            DateTime toInitialDate = Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(toDate));
            DateTime fromInitDate = Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(fromDate));
                //fromInitDate is the Start_Date 
                // toInitialDate is the End_Date

            try
            {
                dtJan1FinalDt = "1-Jan-" + Convert.ToString(toInitialDate.Year);
                dtDec31FinalDt = "31-Dec-" + Convert.ToString(toInitialDate.Year);
                dtJan1InitDt = "1-Jan-" + Convert.ToString(fromInitDate.Year);
                dtDec31InitDt = "31-Dec-" + Convert.ToString(fromInitDate.Year);
                if (Convention.Replace(" ", "").ToUpper() == "ACT/ACT(ISDA)" | Convention.Replace(" ", "").ToUpper() == "ACT/ACT")
                {
                    // Same year: actual days over that year's length, e.g. 1-Mar-2023 to
                    // 1-Jun-2023 gives 92/365 = 0.2521.
                    if (fromDate.Year == toDate.Year)
                    {
                        retDCF = (toDate - fromDate).Days / Convert.ToDouble((Convert.ToDateTime(dtDec31InitDt) - Convert.ToDateTime(dtJan1InitDt)).Days + 1);
                    }
                    else
                    {
                        // Across years: the share from fromDate to 31-Dec of the first year, plus
                        // the days from 1-Jan of the last year counted inclusively, each over its
                        // own year's length, plus one for each whole year between.
                        retDCF = (Convert.ToDateTime(dtDec31InitDt) - fromDate).Days / Convert.ToDouble((Convert.ToDateTime(dtDec31InitDt) - Convert.ToDateTime(dtJan1InitDt)).Days + 1)
                                 + ((toDate - Convert.ToDateTime(dtJan1FinalDt)).Days + 1) / Convert.ToDouble((Convert.ToDateTime(dtDec31FinalDt) - Convert.ToDateTime(dtJan1FinalDt)).Days + 1)
                                 + (toDate.Year - fromDate.Year - 1);
                    }
                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/ACT(ICMA)")
                {
                    // GetFrequency gives periods per year. settlementDate here is the next row's
                    // End_Date, passed by GetDayCountFraction.
                    iPeriodInYear = GetFrequency(fixingFreq,fixingFreqUserDef);
                    if (!string.IsNullOrEmpty(settlementDate))
                    {
                        // With a next end, the numerator runs from this start to that date. For
                        // example, quarterly with 90 days to this end and 181 days to the next end
                        // gives 181 / (4 × 90) = 0.5028.
                        retDCF = (Convert.ToDateTime(settlementDate) - fromDate).Days / Convert.ToDouble(iPeriodInYear * (toDate - fromDate).Days);
                    }
                    else
                    {
                        // For the last row the fraction is exactly 1/frequency, e.g. 90 / (4 × 90)
                        // = 0.25.
                        retDCF = (toDate - fromDate).Days / Convert.ToDouble(iPeriodInYear * (toDate - fromDate).Days);
                    }
                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/365(FIXED)" | Convention.Replace(" ", "").ToUpper() == "ACT/365")
                {
                    retDCF = (toDate - fromDate).Days / Convert.ToDouble(365);
                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/360")
                {
                    // For example, a 90-day period gives 90/360 = 0.25.
                    retDCF = (toDate - fromDate).Days / Convert.ToDouble(360);
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30E/360(ISDA)")
                {
                    //FEHQ82724 - DCF Adjustment For 30E-360(ISDA)
                    DateTime lFromMonthEndDay = new DateTime(fromDate.Year, fromDate.Month, DateTime.DaysInMonth(fromDate.Year, fromDate.Month));
                    // Same 30E/360(ISDA) day rules as GetAccrualDays, expressed as years +
                    // months/12 + days/360.
                    DateTime lToMonthEndDay = new DateTime(toDate.Year, toDate.Month, DateTime.DaysInMonth(toDate.Year, toDate.Month));
                    fromDay = fromDate == lFromMonthEndDay ? 30 : fromDate.Day;
                    toDay = toDate.Day == 31 ? 30 : toDate.Day;
                    toDay = toDate == lToMonthEndDay && toDate.Month == 2 && toDate != endDate ? 30 : toDay;
                    retDCF = (toDate.Year - fromDate.Year) + ((toDate.Month - fromDate.Month)/ Convert.ToDouble(12)) + ((toDay - fromDay) / Convert.ToDouble(360));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30E/360")
                {
                    fromDay = (fromDate.Day) == 31 ? 30 : fromDate.Day;
                    toDay = (toDate.Day) == 31 ? 30 : toDate.Day;
                    // For example, 31-Jan to 30-Apr gives 0 + 3/12 + 0/360 = 0.25.
                    retDCF = (toDate.Year - fromDate.Year) + ((toDate.Month - fromDate.Month) / Convert.ToDouble(12)) + ((toDay - fromDay) / Convert.ToDouble(360));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/360")
                {
                    toDay = (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day;
                    fromDay = (fromDate.Day) == 31 ? 30 : fromDate.Day;
                    // For example, 31-Jan to 31-Mar gives 2/12 + 0/360 = 0.1667.
                    retDCF = (toDate.Year - fromDate.Year) + ((toDate.Month - fromDate.Month) / Convert.ToDouble(12)) + ((toDay - fromDay) / Convert.ToDouble(360));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/365")
                {
                    toDay = (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day;
                    fromDay = (fromDate.Day) == 31 ? 30 : fromDate.Day;
                    // For example, 90 counted days give 90/365 = 0.2466.
                    retDCF = (360 * (toDate.Year - fromDate.Year) + 30 * (toDate.Month - fromDate.Month) + (toDay - fromDay)) / Convert.ToDouble(365);
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/ACT")
                {
                    toDay = (toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day;
                    fromDay = (fromDate.Day) == 31 ? 30 : fromDate.Day;
                    // Within one year: 30-style days over that year's length, 365 or 366.
                    if (fromDate.Year == toDate.Year)
                    {
                        double daysInYear = (Convert.ToDateTime(dtDec31InitDt) - Convert.ToDateTime(dtJan1InitDt)).Days + 1;
                        retDCF = (360 * (toDate.Year - (fromDate.Year)) + 30 * (toDate.Month - fromDate.Month) + (toDay - fromDay)) / daysInYear;
                    }
                    else
                    {
                        // Across years, the first part counts from fromDate to the end of its year
                        // as 30 per month and (30 − fromDay), over the first year's length. The
                        // second part counts 30 per month plus toDay in the last year, with 360
                        // per year in between, over the last year's length.
                        double daysInFromYear = (Convert.ToDateTime(dtDec31InitDt) - Convert.ToDateTime(dtJan1InitDt)).Days + 1;
                        double daysInToYear = (Convert.ToDateTime(dtDec31FinalDt) - Convert.ToDateTime(dtJan1FinalDt)).Days + 1;
                        retDCF = (360 * (Convert.ToDateTime(dtDec31InitDt).Year - fromDate.Year) + 30 * (Convert.ToDateTime(dtDec31InitDt).Month - fromDate.Month) + (30 - fromDay)) / daysInFromYear
                                 + (360 * (toDate.Year - Convert.ToDateTime(dtJan1FinalDt).Year + (toDate.Year - fromDate.Year - 1)) + 30 * (toDate.Month - Convert.ToDateTime(dtJan1FinalDt).Month) + toDay) / daysInToYear;
                    }
                }
                else
                {
                    retDCF = 0;
                }
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            // Rounded to four decimals, e.g. 0.25205 becomes 0.2521 (Math.Round rounds halves to
            // even).
            return Math.Round(retDCF, 4);
        }

        //END --------------------------------------
        public static DataTable GetHybridSchedule(string scheduleCSV, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM)
        {
            // Builds a schedule for "month end" products section by section. Starting from the
            // trade date in field 0, GetModifiedScheduleCSVForPeriod turns the parameters into one
            // user-defined period ending on a month-end business day, GetSchedule builds that
            // section, and the rows are added to Second. This repeats until a section end reaches
            // the maturity in field 2. DataTable.Merge without a primary key appends the rows.
            string strbfsmodcsv = null;
            string[] modcsv = null;
            string[] backschedules = null;
            DataTable _dResultSchedule = new DataTable();
            DataTable Second = new DataTable();
            string strBackSectionEndDate = string.Empty; 
            // fursetOffset is passed to GetModifiedScheduleCSVForPeriod, which moves each section
            // start by that many business days before finding the month end.
            int fursetOffset = 3; //Month End Option timeperiod = 3M by default.. If not taken from Timeperiod mapping for the 'month end' Timeperiod.. Enhancement TFS: 20563
            try
            {
                //first take the back schedules
                modcsv = scheduleCSV.Split(Convert.ToChar(";"));

                // Field 16, when present and numeric, replaces the default offset.
                if (modcsv.Length >= 17)
                {
                    double decVal = 1;
                    if (Double.TryParse(modcsv[16], out decVal))
                    {
                        fursetOffset = Convert.ToInt32(modcsv[16]);
                    }                    
                }               
                strbfsmodcsv = scheduleCSV;
                // The section end starts at the trade date. The loop runs while the maturity,
                // re-read from the original string each pass, is later, so equal trade and
                // maturity dates produce an empty table.
                strBackSectionEndDate = modcsv[0];
                //so as to avoid infinite loop, if maturitydate = enddate return only one row
                while (Convert.ToDateTime(scheduleCSV.Split(Convert.ToChar(";"))[2]) > Convert.ToDateTime(strBackSectionEndDate))
                {
                    // The helper changes modcsv in place, because array parameters share the
                    // object. After each call, fields 1, 2, 5, 6 and 13 describe the section just
                    // built, which is why the maturity bound comes from scheduleCSV rather than
                    // modcsv.
                    strbfsmodcsv = GetModifiedScheduleCSVForPeriod(modcsv, scheduleCSV.Split(Convert.ToChar(";"))[2].ToString(), fursetOffset, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);//now get the modified backschedules for the first year
                    backschedules = strbfsmodcsv.Split(Convert.ToChar(";"));
                    // A "MONTHEND" or "MONTH END" fixing frequency becomes "Daily" for the
                    // section. Empty fields 3 and 4 become DateTime.MinValue as in
                    // GenerateSchedule.
                    _dResultSchedule = GetSchedule(Convert.ToDateTime(backschedules[0]), Convert.ToDateTime(backschedules[1]), Convert.ToDateTime(backschedules[2]),
                                                   Convert.ToDateTime(backschedules[3] == string.Empty | backschedules[3] == backschedules[0] ? null : backschedules[3]),
                                                   Convert.ToDateTime(backschedules[4] == string.Empty | backschedules[4] == backschedules[2] ? null : backschedules[4]),
                                                   backschedules[5],
                                                   Convert.ToInt16(string.IsNullOrEmpty(backschedules[6]) ? "0" : backschedules[6]),
                                                   backschedules[7].ToUpper() == "MONTHEND" || backschedules[7].ToUpper() == "MONTH END" ? "Daily" : backschedules[7],
                                                   Convert.ToInt16(string.IsNullOrEmpty(backschedules[8]) ? "0" : backschedules[8]),
                                                   backschedules[9],
                                                   backschedules[10],
                                                   backschedules[11],
                                                   Convert.ToInt16(string.IsNullOrEmpty(backschedules[12]) ? "0" : backschedules[12]),
                                                   Convert.ToInt16(string.IsNullOrEmpty(backschedules[13]) ? "0" : backschedules[13]),
                                                   backschedules[14],
                                                   backschedules[15], ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);//calculate schedules for first year and merge with backschedule

                    // Section rows are appended in order, so the combined table runs from the
                    // trade date to maturity.
                    Second.Merge(_dResultSchedule);
                    strBackSectionEndDate = (strbfsmodcsv.Split(Convert.ToChar(";"))[2]);
                    // The next section starts where this one ended, because that end is written
                    // into field 0.
                    modcsv[0] = strBackSectionEndDate;
                }
                return Second;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Moves dat1 by mat units of fac ("days", "weeks", otherwise months, with "years" × 12)
        /// without business-day rolling. With eom set and dat1 the last business day of its month
        /// in curr (checked day by day in the database), the result is the calendar end of the
        /// month mat months on. For example, Friday 29-Mar-2024 plus 3 months gives 1-Apr + 3
        /// months − 1 day = 30-Jun-2024.
        /// </summary>
        public static DateTime getunadjustedmat(DateTime dat1, int mat, string fac, bool eom, string curr)
        {
            DateTime res = new DateTime();
            DateTime temp1 = new DateTime();
            DateTime temp2 = new DateTime();
            DateTime res1 = new DateTime();

            System.Globalization.DateTimeFormatInfo date1 = new DateTimeFormatInfo();
            try
            {
                if (fac == "days")
                {
                    res1 = dat1.AddDays(mat);
                }
                else if (fac == "weeks")
                {
                    res1 = dat1.AddDays(7 * mat);
                }
                else
                {
                    // Any fac other than "days" or "weeks" counts as months.
                    mat = fac == "years" ? (mat * 12) : mat;
                    if (eom)
                    {
                        // Finds the next business day after dat1, alternating per-day holiday and
                        // weekend lookups until the date is stable.
                        temp1 = dat1.AddDays(1);
                        do
                        {
                            temp2 = temp1;
                            temp1 = getholold(temp1, curr, "add");
                            temp1 = getwendold(temp1, curr, "add");
                        } while (!(temp1 == temp2));
                        // The next business day is still in dat1's month, so dat1 is not a
                        // month-end business day and plain AddMonths applies.
                        if (temp1.Month == dat1.Month)
                        {
                            res1 = dat1.AddMonths(mat);
                        }
                        else
                        {
                            // The first of the next business day's month, moved mat months and
                            // back one day, gives a calendar month end.
                            temp2 = Convert.ToDateTime(date1.GetAbbreviatedMonthName(temp1.Month) + "/1/" + Convert.ToString(temp1.Year));
                            temp2 = temp2.AddMonths(mat);
                            res1 = temp2.AddDays(-1);
                        }
                    }
                    else
                    {
                        res1 = dat1.AddMonths(mat);
                    }
                }
                res = res1;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return res;
        }

        /// <summary>
        /// Database form of GetHolidayAdjustedDate. If DB_Get_HolidayCcyDetails succeeds and
        /// returns rows for dat, the date moves one day, backward for "sub" or "-1" and forward for
        /// anything else. A failed lookup or no rows leaves the date unchanged.
        /// </summary>
        private static DateTime getholold(DateTime dat, string curr, string addsub)
        {
            DateTime res = new DateTime();
            DataTable resrows = new DataTable("DataTable1");
            
           
            try
            {
                // The comma list is passed in the "A','B" form used by the other lookups.
                curr = curr.Replace(",", "','");
                DBScheduleGeneration DBSG = new DBScheduleGeneration();
                    if (DBSG.DB_Get_HolidayCcyDetails(dat.ToString(), ref resrows, curr))
                    {
                        if (resrows.Rows.Count > 0)
                        {
                            if (addsub == "sub" || addsub == Convert.ToString(-1))
                            {
                                res = dat.AddDays(-1);
                            }
                            else
                            {
                                res = dat.AddDays(1);
                            }
                        }
                        else
                        {
                            res = dat;
                        }
                    }
                    else
                    {
                        res = dat;
                    }
              

            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return res;
        }

        /// <summary>
        /// Weekend counterpart using DB_Get_CcyWeekendDetails with the full invariant day name,
        /// e.g. "Saturday". Here only "-1" steps backward, so "sub" and "add" both move forward.
        /// </summary>
        private static DateTime getwendold(DateTime dat, string curr, string addsub)
        {
            DateTime res = new DateTime();
            DataTable resrows = new DataTable("DataTable1");
            DateTimeFormatInfo dformat;
           

            try
            {
                curr = curr.Replace(",", "','");
                dformat = new DateTimeFormatInfo();

                DBScheduleGeneration DBSG = new DBScheduleGeneration();
                if (DBSG.DB_Get_CcyWeekendDetails(curr, ref resrows, dformat.GetDayName(dat.DayOfWeek)))
                {
                    if (resrows.Rows.Count > 0)
                    {
                        if (addsub == Convert.ToString(-1))
                        {
                            res = dat.AddDays(-1);
                        }
                        else
                        {
                            res = dat.AddDays(1);
                        }
                    }
                    else
                    {
                        res = dat;
                    }
                }
                else
                {
                    res = dat;
                }
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return res;
        }

        /// <summary>
        /// Rolls res onto a business day through per-day database lookups: forward for codes 1 and
        /// 3, backward otherwise. With codes 1 or 2 and a month or year tenor, a roll out of the
        /// month is redone the other way from the original date. Any other code rolls backward
        /// without the month check.
        /// </summary>
        public static DateTime getadjustedmat(DateTime res, int convention, string fac, string curr)
        {
            DateTime ret_val = new DateTime();
            bool preFol = false; bool modFol = false;
            try
            {
                modFol = Convert.ToBoolean(convention == 1 | convention == 2 ? 1 : 0);
                preFol = Convert.ToBoolean(convention == 1 | convention == 3 ? 1 : 0);
                DateTime temp1 = new DateTime(); DateTime temp2 = new DateTime();
                // The loop repeats holiday and weekend checks until neither moves the date.
                temp1 = res;
                do
                {
                    temp2 = temp1;
                    temp1 = getholold(temp1, curr, Convert.ToString(AddSub(preFol)));
                    temp1 = getwendold(temp1, curr, Convert.ToString(AddSub(preFol)));
                } while (!(temp1 == temp2));
                // Day and week tenors skip the month check even under a modified code.
                if (modFol && (fac == "months" || fac == "years"))
                {
                    if (temp1.Month == res.Month)
                    {
                        res = temp1;
                    }
                    else
                    {
                        // Restarts from the original date and rolls in the opposite direction,
                        // keeping the result inside the month.
                        temp1 = res;
                        
                        do
                        {
                            temp2 = temp1;
                            
                            temp1 = getholold(temp1, curr, Convert.ToString(AddSub(!preFol)));
                            temp1 = getwendold(temp1, curr, Convert.ToString(AddSub(!preFol)));
                        
                        } while (!(temp1 == temp2));
                     
                        res = temp1;
                    }
                }
                else
                {
                    res = temp1;
                }
                ret_val = res;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
            return ret_val;
        }

        /// <summary>
        /// Returns periods per year. Named frequencies map to fixed counts and ATMATURITY to 0.
        /// "USERDEFINED" gives 365 divided by the day count, rounded (7 days gives 52, 0 or less
        /// gives 365). Any other name gives 365 divided by the digits it contains. Spaces are
        /// removed and case ignored before matching.
        /// </summary>
        public static int GetFrequency(string Freq, int UserDefinedFreq)
        {
            int retFreq = 0;
            try
            {
                switch (Freq.Replace(" ", "").ToUpper())
                {
                    //case of Daily frequency
                    case "DAILY":
                        retFreq = 365;
                        break;
                    //Case of Weekly frequency
                    case "WEEKLY":
                        retFreq = 52;
                        break;
                    //Case of Bi-weekly frequency
                    case "BIWEEKLY":
                        retFreq = 26;
                        break;
                    //Case of Fortnight frequency
                    case "FORTNIGHTLY":
                        retFreq = 24;
                        break;
                    //Case of Monthly frequency
                    case "MONTHLY":
                        retFreq = 12;
                        break;
                    //Case of Bimonthly frequency
                    case "BIMONTHLY":
                        retFreq = 6;
                        break;
                    //Case of Quarterly frequency
                    case "QUARTERLY":
                        retFreq = 4;
                        break;
                    case "TRIANNUAL":
                    case "TRIANNUALLY":
                    case "TRI-ANNUAL":
                    case "TRI-ANNUALLY":
                        retFreq = 3;
                        break;
                    //Case of Semi Annual frequency
                    case "SEMIANNUAL":
                    case "SEMIANNUALLY":
                        retFreq = 2;
                        break;
                    //Case of Annual frequency
                    case "ANNUAL":
                    case "ANNUALLY":
                        retFreq = 1;
                        break;
                    case "ATMATURITY":
                        retFreq = 0;
                        break;
                    case "USERDEFINED":
                        if (UserDefinedFreq > 0)
                        {
                            // Convert.ToInt32 rounds to the nearest integer, e.g. 365/30 = 12.17
                            // becomes 12.
                            retFreq = Convert.ToInt32(365d / UserDefinedFreq);
                        }
                        else
                        {
                            retFreq = 365; //FUTURES Specific -127 
                        }
                        
                        break;
                    default:
                        // A name without digits makes the inner Int16 conversion throw, which is
                        // wrapped as PelroRioServiceException.
                        retFreq = Convert.ToInt16(365d / Convert.ToInt16(Regex.Replace(Freq.ToUpper(), "[^0-9.]", "")));
                        break;
                }
                return retFreq;
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Loads holiday and weekend tables for the settlement, fixing and interpolation currencies
        /// into the ref tables. A blank settlement or fixing currency leaves those tables as passed
        /// in. The interpolation tables are copies of the settlement ones when the currency text is
        /// equal; otherwise they are loaded separately, even when the text equals currf.
        /// </summary>
        public static void GetHolidays(string HolidayCurrency, string currf, string curri, DateTime dat, DateTime datend, ref DataTable currdt, ref DataTable currfdt, ref DataTable curridt,
                                       ref DataTable currdtw, ref DataTable currfdtw, ref DataTable curridtw)
        {
            try
            {
                DBScheduleGeneration DBSG = new DBScheduleGeneration();
                if (HolidayCurrency.Trim() != "")
                {
                    DBSG.GetHolidayFromDB(ref currdt, HolidayCurrency.Replace(",", "','"), dat, datend, false);
                    DBSG.GetWeekendFromDB(HolidayCurrency.Replace(",", "','"), ref currdtw);
                }

                if (currf.Trim() != "")
                {
                    DBSG.GetHolidayFromDB(ref currfdt, currf.Replace(",", "','"), dat, datend, false);
                    DBSG.GetWeekendFromDB(currf.Replace(",", "','"), ref currfdtw);
                }

                if (HolidayCurrency == curri)
                {
                    // DataTable.Copy gives independent tables, unlike the shared objects in
                    // getfixdates.
                    curridt = currdt.Copy();
                    curridtw = currdtw.Copy();
                }
                else
                {
                    DBSG.GetHolidayFromDB(ref curridt, curri.Replace(",", "','"), dat, datend, false);
                    DBSG.GetWeekendFromDB(curri.Replace(",", "','"), ref curridtw);
                }
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }

        /// <summary>
        /// Rewrites a schedule parameter array into one user-defined section. The start (field 0)
        /// moves settlementOffset business days forward on the field 10 calendar, snaps to that
        /// month's last calendar day, rolls backward onto a business day and is capped at
        /// maturityDate. Fields 1 and 2 get that end, field 5 becomes "USERDEFINED", field 6 the
        /// day count from start to end, and field 13 the offset. The changed array is joined back
        /// with ';'.
        /// </summary>
        private static string GetModifiedScheduleCSVForPeriod(string[] scheduleParameters, string maturityDate, int settlementOffset, ref string settlementFrequency, ref string fixingFrequency, ref bool changedDateDueToEOM)
        {
            string endMonthHoliday = string.Empty;
            string weekEnd = string.Empty;
            DataTable currdt = new DataTable(); DataTable currdtw = new DataTable();
            string[] array;
            try
            {
                //get Holiday information
                DBScheduleGeneration DBSG = new DBScheduleGeneration();
               
                // Holidays are fetched between fields 0 and 2 as they stand in the array when
                // called.
                currdt = DBSG.GetAllHolidaysBetweenGivenDates(Convert.ToDateTime(scheduleParameters[0]), Convert.ToDateTime(scheduleParameters[2]), scheduleParameters[10].Replace(",", "','"), false);
                // Fixed weekday patterns for the same currency serve as the weekend table.
                currdtw = DBSG.GetFixedHolidayDetails(scheduleParameters[10].Replace(",", "','"));

                //Moves the start date forward by the settlement offset
                DateTime startdate = GetDayDetails(Convert.ToDateTime(scheduleParameters[0]), ref currdt, ref currdtw, ref currdt, ref currdtw, settlementOffset, 1, false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(startdate.ToString());
                //now get the Month end for it..
                startdate = GetDayDetails(Convert.ToDateTime(scheduleParameters[0]), ref currdt, ref currdtw, ref currdt, ref currdtw, settlementOffset, 1, false, ref settlementFrequency, ref fixingFrequency, ref changedDateDueToEOM);
                // Example with no holidays: start Wednesday 10-Jan-2024 with offset 3 steps
                // through 11 and 12 to Monday 15-Jan. The month end 31-Jan-2024 is a Wednesday, so
                // it stays, and field 6 becomes 21.
                endMonthHoliday = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(startdate.ToString());
                startdate = Convert.ToDateTime(endMonthHoliday);
                startdate = startdate.Date;
                // Back to day 1, forward one month, back one day gives the last calendar day, e.g.
                // 15-Jan becomes 1-Jan, then 1-Feb, then 31-Jan.
                startdate = startdate.AddDays(-(Convert.ToDateTime(endMonthHoliday).Day - 1));
                startdate = startdate.AddMonths(1);
                startdate = startdate.AddDays(-1);

                //get Weekend days add or subtract for as necessary
                startdate = GetBusinessDay(Convert.ToDateTime(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(startdate.ToString())), false, true, ref currdt, ref currdtw, ref changedDateDueToEOM);
                // The roll is backward under the modified rule. From a month end a backward roll
                // stays in the month, so the result is the month's last business day, e.g.
                // Saturday 30-Nov-2024 becomes Friday 29-Nov-2024.
                weekEnd = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(startdate.ToString());
                // A section end never passes maturity, so the final section ends exactly on it.
                if (Convert.ToDateTime(weekEnd) > Convert.ToDateTime(maturityDate))
                {
                    weekEnd = maturityDate.ToString();
                }
                // array is the same object as scheduleParameters, so the caller's array sees every
                // change below.
                array = scheduleParameters;
                array[13] = settlementOffset.ToString();
                array[1] = weekEnd;
                array[2] = weekEnd;
                array[5] = "USERDEFINED";
                // The day count uses field 0 as passed in, before any change, so it spans the
                // whole section.
                TimeSpan difference =  Convert.ToDateTime(weekEnd) - Convert.ToDateTime(scheduleParameters[0]);
                array[6] = difference.Days.ToString();
                // Fields keep their positions, so the result parses with the same layout as the
                // input.
                return (string.Join(";", array));
            }
            catch (Exception excep)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(excep);
            }
        }
    }
}
//**************************************************************
//end of the Core functions used for Schedule Generation
//**************************************************************
