/*
 * Builds FX deal schedules of period start, end, fixing and settlement dates, and saves, reads and
 * deletes drawdown schedule rows in the database. A semicolon-delimited request goes through
 * Schedtext and SchedWrap, which decode the flags, into getfixdates. That method loads holiday and
 * weekend tables per currency, asks getsettlementdates for period boundaries, shifts fixings and
 * payments by business-day lags through getdays, and adds day counts and fractions through
 * getDayCountFraction. Business-day rolls are done by gethol and getwend, which move at most one
 * day per call, so their callers repeat them until the date stops changing. Every database method
 * first reassigns the shared objCon accessor, and caller-supplied text placed in SQL literals
 * passes through SqlText or SqlInList.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using PelroRio.DataContracts.DealEntry.Schedule;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.DealEntry.FX.DB_Provider
{
    /// <summary>
    /// Instances carry only the objCon accessor, and every schedule calculation reloads its holiday
    /// and weekend tables on each call, so results follow the calendar rows at call time and
    /// nothing is cached between calls.
    /// </summary>
    class Schedule_DBProvider
    {

        /// <summary>
        /// Shared accessor that each database method reassigns from the factory before use; no
        /// method relies on a value left here by another.
        /// </summary>
        private IFINIQDBAccess objCon = null;
        #region  FUNCTION TO SAVE DRAW DOWN SCHEDULE
        /// <summary>
        /// Hands the whole drawdown table to the USP_DealsFX_DrawDown stored procedure as one
        /// table-valued parameter together with the deal number, and returns the accessor's success
        /// flag unchanged. The DataTable's columns must line up with the table type the procedure
        /// declares, because SqlParameter sends the rows as they are.
        /// </summary>
        internal bool USP_Save_DealsFX_Drawdown(DataTable dtUDT_DealsFX_Drawdown, string Deal_No)
        {
            try
            {

                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                IDbDataParameter[] param = new SqlParameter[] { 
                new SqlParameter("@UDFT_DealsFX_Drawdow", dtUDT_DealsFX_Drawdown),
                new SqlParameter("@Deal_No", Deal_No)
                };

                if (objCon.ExecuteStoredProc("USP_DealsFX_DrawDown", param))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            { throw ex; }


        }
        #endregion


        #region FUNCTION TO Generate CSV For Schedule

        /// <summary>
        /// Asks the database to render the schedule as CSV text by selecting the scalar function
        /// Return_Schedule_CSV_FlexiFwd in the common database with 23 quoted arguments taken from
        /// CSVInputs, and returns the single string result. The arguments are positional, so their
        /// order here must match the function's parameter list exactly; adding, removing or
        /// swapping an Append shifts every later argument.
        /// </summary>
        internal String DB_CSV_Generation(ScheduleCSVGen CSVInputs)
        {
            IDataParameter[] paramarr = null;

            paramarr = new IDataParameter[23];

            StringBuilder SQL = null;
            String sreturnString;
            try
            {

                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL = new StringBuilder();

                // Each value goes through SqlText, which doubles embedded single quotes; a null
                // value comes back as null and concatenates as nothing, so that argument becomes
                // '' rather than SQL NULL.
                SQL.Append("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Return_Schedule_CSV_FlexiFwd ('" + SqlText(CSVInputs.Currency) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.IssueDate) + "'"); //ValueDate
                SQL.Append(",'" + SqlText(CSVInputs.MaturityDate_Adjusted) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.MaturityDate_UnAdjusted) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.First_Period_End_Date) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Last_Period_Start_Date) + "'"); //PEdate
                SQL.Append(",'" + SqlText(CSVInputs.Coupon_Frequency) + "'");
                // Numeric inputs are turned into text with ToString and quoted like the rest, so
                // the function receives them as string literals.
                SQL.Append(",'" + SqlText(CSVInputs.Coupon_Frequency_UserDefined.ToString()) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Settlement_HolidayCcy) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Fixing_HolidayCcy) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Intermediate_HolidayCcy) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Payment_Lag.ToString()) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Reset_Lag.ToString()) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Schedule_From_End) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Maturity_Adjusted) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Concatenate_Stub) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Check_End_of_month) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Schedule_On_IMM_Dates) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Payment_At_End) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Fixing_In_Advance) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Concatenate_Near_Stub) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Concatenate_Far_Stub) + "'");
                SQL.Append(",'" + SqlText(CSVInputs.Business_Day_Convention) + "'");
                SQL.Append(")");

                // Runs the composed SELECT and takes its one scalar value as the CSV text.
                sreturnString = objCon.ExecuteStringScalar(SQL.ToString(), "");

                return sreturnString;

            }
            catch (System.Exception ex)
            { throw ex; }

        }

        #endregion

        #region Schedule Calculation 

        #region 12. FUNCTION TO BREAK THE INPUT STRING INTO SUBSTRING
        //================================================================================
        // SUBROUTINE  : Schedule_Text
        // TYPE        : FUNCTION
        // DESCRIPTION : function to break the input query into substring
        // INPUTS      : 
        //               
        // OUTPUTS     : string builder
        // NOTE        : /
        //================================================================================
        internal DataTable Schedtext(string wholes)
        {
            // Splits a semicolon-delimited request into sixteen fields and hands them, converted,
            // to SchedWrap: start date, unadjusted end, adjusted end, optional first-period end,
            // optional last-period start, settlement frequency and its day count, fixing frequency
            // and its day count, settlement, fixing and intermediate holiday currencies, reset
            // lag, payment lag, an eleven-character flag string and the day-count convention.
            // Fewer than sixteen fields raise IndexOutOfRangeException, and unparsable dates or
            // integers raise FormatException from Convert.
            try
            {
                // Fields 3 and 4 become null, and so DateTime.MinValue through Convert.ToDateTime,
                // when blank or when their text equals the start (field 0) or the adjusted end
                // (field 2); that minimum date is what getfixdates tests for, through its
                // 01-Jan-0001 check, to decide no stub date was given. The equality test compares
                // raw text, so the same date written in another format is not treated as equal.
                string[] schedtext = null;
                // Splitting the query at delimeter ";"
                schedtext = wholes.Split(';');
                // Calling createschedtext function with new parameters
                return SchedWrap(System.Convert.ToDateTime(schedtext[0]).Date, System.Convert.ToDateTime(schedtext[1]).Date, System.Convert.ToDateTime(schedtext[2]).Date, System.Convert.ToDateTime(schedtext[3] == string.Empty | schedtext[3] == schedtext[0] ? null : schedtext[3]).Date, System.Convert.ToDateTime(schedtext[4] == string.Empty | schedtext[4] == schedtext[2] ? null : schedtext[4]).Date, schedtext[5], System.Convert.ToInt32(schedtext[6]), schedtext[7], System.Convert.ToInt32(schedtext[8]), schedtext[9], schedtext[10], schedtext[11], System.Convert.ToInt32(schedtext[12]), System.Convert.ToInt32(schedtext[13]), schedtext[14], schedtext[15]);
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region 13. FUNCTION TO CALCULATE SCHEDULE FOR NEW DEAL IN CASES WHERE NUMBER OF DAYS IS PROVIDED
        //================================================================================
        // SUBROUTINE  : Get_Schedule_days
        // TYPE        : FUNCTION
        // DESCRIPTION : Subroutine to getschedule in case no. of days is known
        // INPUTS      : 
        //               
        // OUTPUTS     : function with return value DateTime
        // NOTE        : /
        //================================================================================
        internal DateTime Get_Schedule_days(DateTime dat, DateTime datend, string Currency, int days, string addsub, string Intermidiate_Holiday_Currency)
        {
            // Moves dat by a number of business days through getdays, backwards when addsub is
            // "sub" and forwards otherwise: every step but the last skips holidays and weekend
            // days of the intermediate currencies, and the last step skips those of Currency.
            // datend only bounds the holiday window loaded from the database, seven days before
            // dat to seven days after datend, so it should lie at or beyond the date the move can
            // reach.
            DateTime dateresult;
            dateresult = default(DateTime);
            DataTable dtholiday = new DataTable();
            DataTable inpholiday = new DataTable();
            DataTable Interholiday = new DataTable();
            DataTable dtweekend = new DataTable();
            DataTable inpweekend = new DataTable();
            DataTable Interweekend = new DataTable();

            try
            {
                // Replace turns a list such as USD,EUR into USD','EUR, which the quotes in
                // DB_Hol_New and DB_Wend_New complete to IN ('USD','EUR').
                DB_Hol_New(ref dtholiday, Currency.ToString().Replace(",", "','"), dat, datend);
                DB_Hol_New(ref inpholiday, Currency.ToString().Replace(",", "','"), dat, datend);
                DB_Hol_New(ref Interholiday, Intermidiate_Holiday_Currency.ToString().Replace(",", "','"), dat, datend);
                DB_Wend_New(Currency.ToString().Replace(",", "','"), ref inpweekend);
                DB_Wend_New(Intermidiate_Holiday_Currency.ToString().Replace(",", "','"), ref Interweekend);
                DB_Wend_New(Currency.ToString().Replace(",", "','"), ref dtweekend);
                dateresult = getdays(dat, ref Interholiday, ref Interweekend, ref dtholiday, ref inpweekend, days, addsub);
                return dateresult;
            }
            catch (Exception ex)
            {
                // Any exception, from the database loads or from getdays, is caught here and
                // default(DateTime) is returned, so callers must read 01-Jan-0001 as failure.
                return dateresult;
            }
        }
        #endregion

        #region 15. FUNCTION TO CALCULATE "BUSINESS DATE"
        //================================================================================
        // SUBROUTINE  : Get_BusinessDate
        // TYPE        : FUNCTION
        // DESCRIPTION : subroutine to getbusiness day
        // INPUTS      : 
        //               
        // OUTPUTS     : function which return type date time
        // NOTE        : /
        //================================================================================
        internal DateTime Get_BusinessDate(DateTime dat, DateTime datend, string Currency, bool prefol, string Intermidiate_Holiday_Currency)
        {
            // Rolls datend to a business day, following when prefol is true and preceding
            // otherwise, never modified, and repeats until the rolled date is stable: each pass
            // moves datend to the last result, reloads the holiday tables around it and rolls
            // again. The roll uses the intermediate currencies' holidays with Currency's weekend
            // flags. For a Saturday datend with Saturday and Sunday off and prefol true, the first
            // pass returns Monday, which differs from datend, so a second pass reloads around
            // Monday, gets Monday back and stops.
            DateTime res;
            DataTable dtholiday, inpholiday, Interholiday, dtweekend, inpweekend, Interweekend;
            DateTime dateresult;
            dateresult = default(DateTime);
            // Getting BusinessDay from the Modified query
            res = dateresult.Date;
            dtholiday = new DataTable("currdt");
            inpholiday = new DataTable("currfdt");
            Interholiday = new DataTable("curridt");
            dtweekend = new DataTable("currdtw");
            inpweekend = new DataTable("currfdtw");
            Interweekend = new DataTable("curridtw");
            try
            {
                // Converting Argument END date into modified query
                res = System.Convert.ToDateTime(Core_Date.PelroRioDate(res));

                // Setting up DataBase primitives
                do
                {
                    // Incrementing the End Date if needed
                    if (res != System.Convert.ToDateTime("01-Jan-0001"))
                        datend = res;
                    // Setting up DataBase primitives
                    DB_Hol_New(ref dtholiday, Currency.ToString().Replace(",", "','"), dat, datend);
                    // The holiday window is recomputed from the current datend on every pass, so a
                    // date rolled past the previously loaded window is checked against freshly
                    // loaded holidays.
                    DB_Hol_New(ref inpholiday, Currency.ToString().Replace(",", "','"), dat, datend);
                    DB_Hol_New(ref Interholiday, Intermidiate_Holiday_Currency.ToString().Replace(",", "','"), dat, datend);
                    DB_Wend_New(Currency.ToString().Replace(",", "','"), ref inpweekend);
                    DB_Wend_New(Intermidiate_Holiday_Currency.Replace(",", "','"), ref Interweekend);
                    DB_Wend_New(Currency.Replace(",", "','"), ref dtweekend);

                    // Initiating function to check
                    res = businessday(datend, prefol, false, ref Interholiday, ref inpweekend);
                    // Loop untill end date in current setting is mot out of range in DB
                } while (res != datend | res == System.Convert.ToDateTime("01-Jan-0001"));
                // Returning value in DataTable
            }
            catch (Exception ex)
            { throw ex; }
            return res;
        }
        #endregion

        #region 14. FUNCTION TO CALCULATE SCHEDULE
        //================================================================================
        // SUBROUTINE  : SchedWrap
        // TYPE        : FUNCTION
        // DESCRIPTION : Function to process the query 
        // INPUTS      : 
        //               
        // OUTPUTS     : datatanle
        // NOTE        : /
        //================================================================================
        internal DataTable SchedWrap(DateTime dat, DateTime datendu, DateTime datend, DateTime pfdat, DateTime pedat, string setfrequency, int setuserdef, string fixfrequency, int fixuserdef, string curr, string currf, string curri, int resetlag, int paymentlag, string configs, string daycountconv)

        {
            // Decodes the configs flag string and forwards everything to getfixdates. Characters 0
            // to 8, each 'Y' for true, become in order fromend, adj, concat, eom, imm, payatend,
            // fadv, concatf and concate. Characters 9 and 10 form the business-day convention code
            // read by getsettlementdates. configs needs at least eleven characters, otherwise
            // indexing throws IndexOutOfRangeException, and any other character, lower-case 'y'
            // included, counts as false.
            try
            {
                bool[] CONFIG_Features = new bool[10];
                int Convention = 0;
                int tempconfig = 0;

                for (tempconfig = 0; tempconfig <= 8; tempconfig++)
                    CONFIG_Features[tempconfig] = (configs[tempconfig] == 'Y') ? true : false;

                // Character 9 picks 1 for 'Y' or 3, and character 10 adds 0 for 'Y' or 1, giving
                // codes 1 to 4, where 1 and 2 mean modified and 1 and 3 mean rolling forward: "YY"
                // gives 1, modified following; "YN" gives 2, modified preceding; "NY" gives 3,
                // plain following; "NN" gives 4, plain preceding.
                Convention = (configs[9] == 'Y') ? 1 : 3;
                Convention += (configs[10] == 'Y') ? 0 : 1;

                return getfixdates(dat, datendu, datend, setfrequency, setuserdef, curr, CONFIG_Features[0], CONFIG_Features[1], CONFIG_Features[2], CONFIG_Features[3], Convention.ToString(), CONFIG_Features[4], fixfrequency, fixuserdef, CONFIG_Features[5], CONFIG_Features[6], currf, curri, resetlag, paymentlag, pfdat, pedat, CONFIG_Features[7], CONFIG_Features[8], daycountconv);
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region 17. FUNCTION TO CALCULATE FIXING AND SETTLEMENT SCHEDULE
        //================================================================================
        // SUBROUTINE  : getfixdates
        // TYPE        : FUNCTION
        // DESCRIPTION : function to getfixingdates
        // INPUTS      : 
        //               
        // OUTPUTS     : function of type DataTable
        // NOTE        : /
        //================================================================================
        private DataTable getfixdates(DateTime dat, DateTime datendu, DateTime datend, string setfrequency, int setuserdef, string curr, bool fromend, bool adj, bool concat, bool eom, string
        convention, bool imm, string fixfrequency, int fixuserdef, bool payatend, bool fadv, string currf, string curri, int resetlag, int paymentlag, DateTime pfdat, DateTime pedat, bool concatf, bool concate, string daycountconv)
        {
            // Array to hold the Settlement dates
            DateTime[] setdatearr = null;

            // Array to hold the Fixing dates
            DateTime[] fixdatearr = null;

            // Builds the final schedule table, one row per accrual period with start, end, fixing
            // and settlement dates plus Days and DCF. It loads holiday and weekend tables for the
            // settlement (curr), fixing (currf) and intermediate (curri) currency lists, gets
            // period boundaries from getsettlementdates, attaches the optional first and last
            // stubs, then sets each fixing date resetlag business days back and each payment date
            // paymentlag business days forward. Day counts come from getDayCountFraction, after
            // which the loop at the end deletes rows whose Days is zero.
            DateTime dateresult;
            // Variable to hold the schedule start date
            DateTime startdat;
            // Variable to hold the unadjusted schedule end date
            DateTime enddatu;
            // Variable to hold the adjusted schedule end date
            DateTime enddat;
            // Variable to hold schedule
            ArrayList retdats = new ArrayList();
            // DataTable to hold the Schedule output
            DataTable retdat = new DataTable();
            // DataTable to hold the currencies in null for concatenation
            DataTable currdt = null;
            // DataTable to hold the next currencies in null for concatenation
            DataTable currdtf = null;
            // DataTable to hold the intermediate currencies in null for concatenation
            DataTable curridt = null;
            // DataTable to hold the weekends in null for concatenation
            DataTable currdtw = null;
            // DataTable to hold the next weekends in null for concatenation
            DataTable currdtwf = null;
            // DataTable to hold the intermediate weekends in null for concatenation
            DataTable curridtw = null;



            dateresult = default(DateTime);
            startdat = dateresult.Date;
            dateresult = default(DateTime);
            enddatu = dateresult.Date;
            dateresult = default(DateTime);
            enddat = dateresult.Date;

            retdats = new ArrayList();
            retdat = new DataTable();
            currdt = null;
            currdtf = null;
            curridt = null;
            currdtw = null;
            currdtwf = null;
            curridtw = null;

            try
            {
                // Setting up DataBase primitives
                DB_Hol_New(ref currdt, curr.ToString().Replace(",", "','"), dat, datend);
                DB_Hol_New(ref currdtf, currf.ToString().Replace(",", "','"), dat, datend);
                DB_Hol_New(ref curridt, curri.ToString().Replace(",", "','"), dat, datend);
                DB_Wend_New(curr.ToString().Replace(",", "','"), ref currdtw);
                DB_Wend_New(curri.ToString().Replace(",", "','"), ref curridtw);
                DB_Wend_New(currf.ToString().Replace(",", "','"), ref currdtwf);
                // When a first-period end is supplied, the regular boundaries are generated from
                // it rather than from dat, and dat is attached in front below; likewise a supplied
                // last-period start becomes the end of the regular boundaries, with datend
                // attached after it, and both the adjusted and unadjusted ends take pedat.
                startdat = Core_Date.PelroRioDate(pfdat) == "01-Jan-0001" ? dat : pfdat;
                enddatu = Core_Date.PelroRioDate(pedat) == "01-Jan-0001" ? datendu : pedat;
                enddat = Core_Date.PelroRioDate(pedat) == "01-Jan-0001" ? datend : pedat;

                // This function return array of DateTime of Settlement dates with current parameters
                setdatearr = getsettlementdates(startdat, enddatu, enddat, setfrequency, setuserdef, ref currdt, ref currdtw, fromend, adj, concat, eom, convention, imm);


                // Fixing boundaries reuse the settlement array when the two frequency strings are
                // identical and, for the user-defined spellings, the day counts also match;
                // otherwise a second set is generated with the fixing frequency. Both calls use
                // the settlement-currency calendars. When reused, setdatearr and fixdatearr are
                // one array, so a write to either before a resize shows in both.
                if ((setfrequency == fixfrequency) && ((((fixfrequency.ToUpper().Replace(" ", "") == "USERDEFINED") | (fixfrequency.ToUpper().Replace(" ", "") == "USERDEFINEDPERIOD") | (fixfrequency.ToUpper().Replace(" ", "") == "USERDEFINEDFREQUENCY")) & (setuserdef == fixuserdef)) || ((fixfrequency.ToUpper().Replace(" ", "") != "USERDEFINED") & (fixfrequency.ToUpper().Replace(" ", "") != "USERDEFINEDPERIOD") & (fixfrequency.ToUpper().Replace(" ", "") != "USERDEFINEDFREQUENCY"))))
                    fixdatearr = setdatearr;
                else
                    fixdatearr = getsettlementdates(startdat, enddatu, enddat, fixfrequency, fixuserdef, ref currdt, ref currdtw, fromend, adj, concat, eom, convention, imm);

                // Formatting Fixing dates
                if (concatf & Core_Date.PelroRioDate(pfdat) != "01-Jan-0001")
                {
                    // With concatf the supplied first-period end in slot 0 is replaced by dat, so
                    // the stub from dat merges into the first regular period: dat 10-Jan, pfdat
                    // 15-Feb and monthly boundaries [15-Feb, 15-Mar, ...] become [10-Jan, 15-Mar,
                    // ...], ignoring rolls.
                    setdatearr[0] = dat;
                    fixdatearr[0] = dat;
                }
                else if ((concatf == false) & Core_Date.PelroRioDate(pfdat) != "01-Jan-0001")
                {
                    // Without concatf both arrays grow by one slot and shiftarr puts dat first,
                    // keeping the stub as its own period: [15-Feb, 15-Mar, ...] becomes [10-Jan,
                    // 15-Feb, 15-Mar, ...]. Array.Resize allocates a new array, so from here the
                    // two arrays are separate even if they were shared.
                    Array.Resize(ref setdatearr, setdatearr.Length - 1 + 2);
                    Array.Resize(ref fixdatearr, fixdatearr.Length - 1 + 2);
                    shiftarr(ref setdatearr, dat);
                    shiftarr(ref fixdatearr, dat);
                }
                // Formatting Settlement dates
                if (concate & Core_Date.PelroRioDate(pedat) != "01-Jan-0001")
                {
                    // With concate the supplied last-period start in the final slot is replaced by
                    // datend, folding the final stub into the last regular period; without it
                    // datend is appended after a one-slot resize, so the stub stays a separate
                    // period.
                    setdatearr[setdatearr.Length - 1] = datend;
                    fixdatearr[fixdatearr.Length - 1] = datend;
                }
                else if ((concate == false) & Core_Date.PelroRioDate(pedat) != "01-Jan-0001")
                {
                    Array.Resize(ref setdatearr, setdatearr.Length - 1 + 2);
                    Array.Resize(ref fixdatearr, fixdatearr.Length - 1 + 2);
                    setdatearr[setdatearr.Length - 1] = datend;
                    fixdatearr[fixdatearr.Length - 1] = datend;
                }
                // Array of DATE to which to output will be written
                DateTime[,] ans = null;
                // Array of DATE to store output of ans
                DateTime[,] ansarr = null;
                // Variables used in for loop
                int finpaylag = 0;
                int tempcount = 0;
                // n boundary dates make n - 1 periods, so end becomes the index of the last period
                // column; ans rows hold start, end, fixing and payment dates, one column per
                // period.
                int end = 0;

                // End of the ans array
                end = fixdatearr.Length - 1 - 1;

                // Parsing dynamic array for further Processing
                ans = new DateTime[4, end + 1];
                // With payatend, payments follow the settlement boundaries starting at
                // setdatearr[1], the first one after the start boundary; otherwise finpaylag stays
                // 0.
                finpaylag = payatend ? 1 : 0;

                // Looping to generate Schedule
                for (tempcount = 0; tempcount <= end; tempcount++)
                {
                    // Logic to determines whether the dates is  FROM END OR NOT

                    if (!fromend)
                    {
                        // Counting from the start, each period runs from its boundary to the day
                        // before the next boundary, except the last, which ends on the final
                        // boundary itself: boundaries 1-Jan, 1-Feb, 1-Mar give 1-Jan to 31-Jan and
                        // 1-Feb to 1-Mar.
                        ans[0, tempcount] = fixdatearr[tempcount];
                        // Checking for Last iteration
                        if (tempcount == end)
                        {
                            ans[1, tempcount] = fixdatearr[tempcount + 1];
                        }
                        else
                        {
                            ans[1, tempcount] = fixdatearr[tempcount + 1].AddDays(-1);
                        }
                    }
                    // DATE is From End
                    else if (fromend)
                    {
                        // Checking for Last iteration
                        if (tempcount != 0)
                        {
                            // Counting from the end, each period starts the day after its boundary
                            // and ends on the next boundary, except the first, which starts on the
                            // first boundary: 1-Jan, 1-Feb, 1-Mar give 1-Jan to 1-Feb and 2-Feb to
                            // 1-Mar.
                            ans[0, tempcount] = fixdatearr[tempcount].AddDays(1);
                        }
                        else
                        {
                            ans[0, tempcount] = fixdatearr[tempcount];
                        }
                        ans[1, tempcount] = fixdatearr[tempcount + 1];
                    }
                    // Checking if fixing in advance is selected
                    ans[2, tempcount] = fadv ? getdays(ans[0, tempcount], ref curridt, ref curridtw, ref currdtf, ref currdtwf, resetlag, "sub") : getdays(ans[1, tempcount], ref curridt, ref curridtw, ref currdtf, ref currdtwf, resetlag, "sub");
                    // Checking if Payment at end
                    ans[3, tempcount] = payatend ? setdatearr[finpaylag] : fixdatearr[tempcount];

                    // The fixing date above is resetlag business days before the period start with
                    // fadv, or before its end otherwise, with intermediate calendars for all steps
                    // but the last and the fixing-currency calendar for the last. The payment date
                    // is moved paymentlag business days forward from its anchor the same way,
                    // ending on the settlement-currency calendar; a lag of 0 leaves a date
                    // unchanged even on a holiday.
                    ans[3, tempcount] = getdays(ans[3, tempcount], ref curridt, ref curridtw, ref currdt, ref currdtw, paymentlag, "add");

                    // Condition to terrminate loop if End of payatend the schedule
                    if (payatend & (ans[1, tempcount] > setdatearr[finpaylag]))
                    {
                        // Incrementing Settlement date counter
                        finpaylag++;
                        // Checking if Settlement array if completed
                        if (finpaylag > setdatearr.Length - 1)
                            break;
                        // Replacing Settlement date
                        ans[3, tempcount] = setdatearr[finpaylag];
                        // With payatend, once a period ends strictly after the current settlement
                        // boundary, payment moves to the next boundary, one step per period:
                        // settlement [1-Jan, 1-Apr, 1-Jul] with monthly fixings pays January to
                        // March on 1-Apr plus lag and April on 1-Jul plus lag. When the boundaries
                        // run out the loop stops, leaving later columns of ans at
                        // default(DateTime).
                        ans[3, tempcount] = getdays(ans[3, tempcount], ref curridt, ref curridtw, ref currdt, ref currdtw, paymentlag, "add");
                    }
                    // Writing Schedule results in Email response objects
                    retdats.Add(new EmailResult(ans[0, tempcount].ToString("dd-MMM-yyyy"), ans[1, tempcount].ToString("dd-MMM-yyyy"), ans[2, tempcount].ToString("dd-MMM-yyyy"), ans[3, tempcount].ToString("dd-MMM-yyyy")));
                }
                // Checking "Concatenate first and Last Fixing dates" is true
                if (ans.GetLength(1) > 1)
                {
                    // Stub merging needs at least two periods. Counting from the end, a first
                    // period shorter in days than the second is merged into it: its end takes the
                    // second period's end and the later periods move one column left into ansarr,
                    // which then replaces ans.
                    end = ans.GetLength(1) - 1;
                    if (concat)
                    {
                        // Checking for "From the End =true"
                        if (fromend)
                        {
                            if ((System.Convert.ToInt32((ans[1, 0] - ans[0, 0]).Days) - System.Convert.ToInt32((ans[1, 1] - ans[0, 1]).Days)) < 0)
                            {
                                // A temporary array to store the array value
                                ansarr = new DateTime[4, end + 1];
                                // Setting  up date range for Concatenation
                                ans[1, 0] = ans[1, 1];
                                // Processing loop
                                ansarr[0, 0] = ans[0, 0];
                                ansarr[1, 0] = ans[1, 0];
                                for (int temploop = 0; temploop <= 3; temploop++)
                                {
                                    for (int k = 1; k <= end - 1; k++)
                                        ansarr[temploop, k] = ans[temploop, k + 1];
                                }
                                // Writing Concatened dates in array
                                Array.Copy(ansarr, new DateTime[4, end + 1], ansarr.Length);
                                Array.Copy(ans, new DateTime[4, end + 1], ansarr.Length);
                                ans = ansarr;
                            }
                        }
                        // Checking for "From the End =false"
                        else
                        {
                            // Setting  up date range for Concatenation
                            if ((System.Convert.ToInt32((ans[1, end] - ans[0, end]).Days) - System.Convert.ToInt32((ans[1, end - 1] - ans[0, end - 1]).Days)) < 0)
                            {
                                // Writing Concatened dates in array
                                Array.Copy(ans, new DateTime[4, end + 1], ans.Length);
                            }
                        }
                    }

                }
                // Return Schedule result in DataTable
                // DataTable to store final result
                // Forming Schedule in DataTable format
                retdat.Columns.Add("Start_Date", typeof(System.String));
                retdat.Columns.Add("End_Date", typeof(System.String));
                retdat.Columns.Add("Fixing", typeof(System.String));
                retdat.Columns.Add("Settlement", typeof(System.String));
                retdat.Columns.Add("Days", typeof(System.Double));
                retdat.Columns.Add("DCF", typeof(System.Double));
                if (ans != null)
                {
                    for (int j = 0; j <= ans.GetLength(1) - 1; j++)
                    {

                        retdat.Rows.Add();
                        dateresult = System.Convert.ToDateTime(ans[0, j].ToString());
                        // Start_Date and End_Date are stored as dd-MMM-yyyy text, which
                        // getDayCountFraction parses back with Convert.ToDateTime, so that format
                        // must stay readable under the current culture.
                        retdat.Rows[j]["Start_Date"] = dateresult.ToString("dd-MMM-yyyy");
                        // Writing startdate in correct format 24 Mar 2008 instead of 25-Mar-2008 
                        if (j > 0 && System.Convert.ToDateTime(ans[0, j - 1].ToString()) == System.Convert.ToDateTime(ans[1, j - 1].ToString()))
                        {
                            // When the previous period started and ended on the same day, this
                            // row's start is taken from that day: previous 24-Mar to 24-Mar and
                            // current from 25-Mar give a start of 24-Mar.
                            dateresult = System.Convert.ToDateTime(ans[0, j - 1].ToString());
                            retdat.Rows[j]["Start_Date"] = dateresult.ToString("dd-MMM-yyyy");
                        }
                        dateresult = System.Convert.ToDateTime(ans[1, j].ToString());
                        retdat.Rows[j]["End_Date"] = dateresult.ToString("dd-MMM-yyyy");
                        dateresult = System.Convert.ToDateTime(ans[2, j].ToString());
                        retdat.Rows[j]["Fixing"] = dateresult.Date;
                        dateresult = System.Convert.ToDateTime(ans[3, j].ToString());
                        retdat.Rows[j]["Settlement"] = dateresult.Date;
                    }
                }
                // Fills Days and DCF on every row; the fixing frequency, not the settlement one,
                // drives the ACT/ACT(ICMA) fraction.
                retdat = getDayCountFraction(retdat, daycountconv, fixfrequency, fixuserdef);
                for (int i = 0; i <= retdat.Rows.Count - 1; i++)
                {
                    if (System.Convert.ToDouble(retdat.Rows[i]["Days"]) == 0)
                    {
                        // Zero Days comes from a period whose start equals its end, or from any
                        // row under a convention getAccrualDays does not recognise; AcceptChanges
                        // right after Delete takes the row out of Rows immediately.
                        retdat.Rows[i].Delete();
                        retdat.AcceptChanges();
                    }
                }
                // Returning Schedule Output
                return retdat;
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region 2. FUNCTION TO CHECK WHETHER THE DATE IS A HOLIDAY OR NOT
        //================================================================================
        // SUBROUTINE  : DB_Hol
        // TYPE        : FUNCTION
        // DESCRIPTION : Function to set the Database Primitives
        // INPUTS      : 
        //               
        // OUTPUTS     : function of enum type
        // NOTE        : /
        //================================================================================
        private Database_Transaction_Response DB_Hol_New(ref DataTable I_dt, string curr, DateTime dat, DateTime datend)
        {
            // Loads the distinct holiday dates of every listed currency from HolidayCalendar, for
            // seven days before dat to seven days after datend, into I_dt, replacing the table the
            // caller passed in. curr must already be in the USD','EUR form; SqlInList escapes each
            // code and the surrounding quotes close the IN list. Returns Success when rows came
            // back, Db_No_Data for an empty window and Db_Error when anything throws, in which
            // case I_dt keeps the caller's table.
            Database_Transaction_Response dbr = default(Database_Transaction_Response);
            StringBuilder Query = new StringBuilder("");
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                Query.AppendLine(" SELECT distinct HolidayDate ");
                Query.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..HolidayCalendar");
                Query.AppendLine(" WHERE HolidayCcy in ('" + SqlInList(curr) + "')");
                Query.AppendLine(" AND HolidayDate BETWEEN ");
                // Dates are sent as text formatted by Core_Date.PelroRioDate; the seven-day margin
                // on each side lets rolls just outside the schedule still see holidays.
                Query.AppendLine("'" + Core_Date.PelroRioDate(dat.AddDays(-7)) + "' AND '" + Core_Date.PelroRioDate(datend.AddDays(7)) + "'");

                I_dt = objCon.GetDataTable(Query.ToString());
                if (I_dt.Rows.Count > 0)
                {
                    dbr = Database_Transaction_Response.Success;
                }
                else
                {
                    dbr = Database_Transaction_Response.Db_No_Data;
                }
                // Return flag response sucessful
            }
            catch (System.Exception ex)
            {
                dbr = Database_Transaction_Response.Db_Error;
            }
            return dbr;
        }
        #endregion

        #region 3. FUNCTION TO CHECK WHETHER THE DATE IS A WEEKEND OR NOT
        //================================================================================
        // SUBROUTINE  : DB_Wend
        // TYPE        : FUNCTION
        // DESCRIPTION : function to getthe weekend dat for the schedule
        // INPUTS      : 
        //               
        // OUTPUTS     : 
        // NOTE        : /
        //================================================================================
        private Database_Transaction_Response DB_Wend_New(string I_Currency, ref DataTable I_dt)
        {
            // Loads one row of weekday flags for the listed codes from AssetDef into I_dt. MAX
            // over the codes marks a weekday as off if any listed code flags it, and ISNULL turns
            // an unmatched list into zeros; an aggregate without GROUP BY still returns one row,
            // so getwend then skips no weekday. Returns Success, Db_No_Data or Db_Error like
            // DB_Hol_New, leaving I_dt unchanged on error.
            Database_Transaction_Response dbr = default(Database_Transaction_Response);
            string sqlstring = null;
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                sqlstring = "";
                // getwend finds these columns by the current culture's upper-cased abbreviated day
                // name, so the aliases MON to SUN must equal those names.
                sqlstring += " SELECT isnull(max(FixedHolidayMonday),0) as MON ,isnull(max(FixedHolidayTuesday),0) as TUE, isnull(max(FixedHolidayWednesday),0) as WED, isnull(max(FixedHolidayThursday),0) as THU,";
                sqlstring += " isnull(max(FixedHolidayFriday),0) as FRI, isnull(max(FixedHolidaySaturday),0) as SAT, isnull(max(FixedHolidaySunday),0) as SUN";
                sqlstring += " FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef";
                sqlstring += " WHERE Code in ('" + SqlInList(I_Currency) + "')";
                // Executing the above query
                I_dt = objCon.GetDataTable(sqlstring.ToString());
                if (I_dt.Rows.Count > 0)
                {
                    dbr = Database_Transaction_Response.Success;
                }
                else
                {
                    dbr = Database_Transaction_Response.Db_No_Data;
                }
                // Return no record response

            }
            catch (System.Exception ex)
            {
                dbr = Database_Transaction_Response.Db_Error;
            }
            return dbr;
        }
        #endregion

        #region 8. FUNCTION TO CALCULATE SETTLEMENT DATES AS PER INPUT PARAMETERS
        //================================================================================
        // SUBROUTINE  : getsettlementdates
        // TYPE        : FUNCTION
        // DESCRIPTION : function to getsettlement dates
        // INPUTS      : 
        //               
        // OUTPUTS     : function which cretes the daataable of type datetyime
        // NOTE        : /
        //================================================================================

        private DateTime[] getsettlementdates(DateTime dat, DateTime datendu, DateTime datend, string frequency, int userdef, ref DataTable currdt, ref DataTable currdtw, bool fromend, bool adj, bool concat, bool eom, string convention, bool imm)

        {
            // Returns ascending boundary dates from dat to datend at the given frequency, with the
            // stepped dates in between rolled to business days using the tables passed in.
            // Day-based frequencies step a fixed number of days; month-based ones step months,
            // optionally on month ends or IMM dates, working forwards from dat or backwards from
            // datend. Dates collect in settle, oversized by four slots for the end adjustments,
            // Arrend marks its last used slot, and getans copies slots 0 to Arrend into the
            // result, reversing them when working backwards.
            DateTime[] res = null;
            // Variable to store the Following Business day condition 
            bool prefol = false;
            // Variable to store the Modified day condition
            bool Modified = false;
            // Variable to store frequency in integer
            int numfreq = 0;
            // Variable
            int Ansmax = 0;
            // Variable
            int tpos = 0;
            // Variable
            int Arrend = 0;
            // Loop counter, also read after the loops
            int temploop = 0;
            // Array to hold to settlement dates answer
            DateTime[] settle = null;
            // Ref Variables
            DateTime dateresult;
            DateTime tempdate;
            DateTime tdat;
            DateTime tempdat;
            // Base date for the IMM dates
            DateTime abc;
            // Ref variable
            bool refeom;
            // Ref variable
            dateresult = default(DateTime);
            tempdate = dateresult.Date;
            dateresult = default(DateTime);
            tdat = dateresult.Date;
            dateresult = default(DateTime);
            tempdat = dateresult.Date;
            dateresult = default(DateTime);
            tempdate = dateresult.Date;
            abc = dateresult.Date;

            // Ref variable Result
            refeom = false;
            try
            {

                // Checking Convention
                Modified = ((convention == "1") | (convention == "2") ? true : false);
                prefol = ((convention == "1") | (convention == "3") ? true : false);

                // Switching cases of frequency
                switch (frequency.Replace(" ", "").ToUpper())
                {
                    // Logic if Frequrncy is UserDefined
                    case "USERDEFINED":
                    case "USERDEFINEDPERIOD":
                    case "USERDEFINEDFREQUENCY":
                        // numfreq is the period length in days; user-defined frequencies take it
                        // from userdef.
                        numfreq = userdef;
                        break;
                    // Logic if Frequrncy is Daily
                    case "DAILY":
                        numfreq = 1;
                        break;
                    // Logic if Frequrncy is Weekly
                    case "WEEKLY":
                        numfreq = 7;
                        break;
                    // Logic if Frequrncy is BiWeekly
                    case "BIWEEKLY":
                    case "BI_WEEKLY":
                        numfreq = 14;
                        break;
                    // Logic if Frequrncy is FortNightly
                    case "FORTNIGHTLY":
                        numfreq = 15;
                        break;
                    // Logic if Frequrncy is AtMaturity
                    case "ATMATURITY":
                        // At maturity, like any unrecognised frequency in the default case, makes
                        // one step covering the whole span, so the schedule has a single period.
                        numfreq = System.Convert.ToInt32((datend - dat).Days);
                        break;
                    // Logic if Frequrncy is in months
                    case "MONTHLY":
                    // -1 sends month-based frequencies to the month branch below; a user-defined
                    // count of zero or less also lands there, where tpos stays 0 and the Ansmax
                    // division throws DivideByZeroException.
                    case "BIMONTHLY":
                    case "QUARTERLY":
                    case "SEMIANNUALLY":
                    case "SEMIANNUAL":
                    case "ANNUALLY":
                    case "ANNUAL":
                        // Setting value of numfreq flag as -1
                        numfreq = -1;
                        break;
                    // Logic for rest of frequency
                    default:
                        numfreq = System.Convert.ToInt32((datend - dat).Days);
                        break;
                }
                // Logic if WindowEnddate less than Equal to offset date
                if (System.Convert.ToInt32((datend - dat).Days) <= 0)
                {
                    // When datend is not after dat, the schedule is just these two dates as given,
                    // whatever the frequency.
                    settle = new DateTime[2];
                    settle[0] = dat;
                    settle[1] = datend;
                }
                else if (numfreq > 0)
                {
                    // Defining a DateTime Array To Calculate  the Schedule as per inout paramaters
                    Ansmax = System.Convert.ToInt32((datend - dat).Days) / numfreq + 4;
                    // Capacity is span / numfreq + 4, plus one slot: 90 days weekly gives 90 / 7 =
                    // 12, so Ansmax 16 and 17 slots, room for the stepped dates and the one or two
                    // dates added after the loop.
                    settle = new DateTime[(Ansmax + 1)];

                    // Logic if Dates are from End
                    if (fromend)
                    {
                        // Backward stepping starts from the adjusted end when adj is set,
                        // otherwise from the unadjusted end, while slot 0 always holds the
                        // adjusted datend. Each step subtracts a whole multiple of numfreq from
                        // that base, so a roll on one date does not shift the next.
                        tempdat = adj ? datend : datendu;
                        // First array is always the maturity date
                        settle[0] = datend;
                        // Logic for Next Dates
                        for (temploop = 1; temploop <= Ansmax; temploop++)
                        {
                            // Saving the component date by subtracting Freq*
                            settle[temploop] = tempdat.AddDays(-1 * numfreq * temploop);
                            settle[temploop] = businessday(settle[temploop], prefol, false, ref currdt, ref currdtw);
                            if (settle[temploop] <= dat)
                                break;
                        }
                        // Checking the last day with the offset date
                        int tneardat = 0;
                        // tneardat is how many days the last stepped date fell before dat. With
                        // concat, more than one step and a gap over one day, that short stub is
                        // dropped by writing dat into the previous slot; otherwise a last date
                        // before dat is replaced by dat. When stepping lands exactly on dat, dat +
                        // 1 and dat are both kept: from 29-Jan weekly with dat 1-Jan, ignoring
                        // rolls, the slots end 8-Jan, 2-Jan, 1-Jan.
                        tneardat = System.Convert.ToInt32((dat - settle[temploop]).Days);
                        if ((concat & (settle[temploop] != dat) & (temploop > 1)) & (tneardat > 1))
                        {
                            settle[temploop - 1] = dat;
                            Arrend = temploop - 1;
                        }
                        else if (settle[temploop] != dat)
                        {
                            settle[temploop] = dat;
                            Arrend = temploop;
                        }
                        else
                        {
                            settle[temploop] = dat.AddDays(1);
                            settle[temploop + 1] = dat;
                            Arrend = temploop + 1;
                        }
                        // Dates are not  from end
                    }
                    else
                    {
                        // First array is always the date
                        settle[0] = dat;
                        // Logic for Next Dates
                        for (temploop = 1; temploop <= Ansmax; temploop++)
                        {
                            // Forward stepping adds whole multiples of numfreq to dat and rolls
                            // each result, stopping at the first date on or after datend.
                            settle[temploop] = dat.AddDays(1 * numfreq * temploop);
                            settle[temploop] = businessday(settle[temploop], prefol, false, ref currdt, ref currdtw);

                            if (settle[temploop] >= datend)
                                break;
                        }
                        // Checking the last day with the offset date
                        if ((concat & (settle[temploop] != datend) & (temploop > 1)))
                        {
                            // With concat and more than one step, an overshoot past datend is
                            // folded into the previous period by writing datend there, unless the
                            // overshoot is exactly one day, when the overshooting slot itself
                            // becomes datend. Without concat an overshoot is replaced by datend,
                            // and an exact hit keeps datend - 1 and datend: from 1-Jan weekly to
                            // 29-Jan, ignoring rolls, the slots end 22-Jan, 28-Jan, 29-Jan.
                            if (settle[temploop].AddDays(-1) != datend)
                            {
                                settle[temploop - 1] = datend;
                                Arrend = temploop - 1;
                            }

                            else
                            {
                                settle[temploop] = datend;
                                Arrend = temploop;
                            }
                        }
                        else if (settle[temploop] != datend)
                        {
                            settle[temploop] = datend;
                            Arrend = temploop;
                        }
                        else
                        {
                            settle[temploop] = datend.AddDays(-1);
                            settle[temploop + 1] = datend;
                            Arrend = temploop + 1;
                        }
                    }
                }
                else
                {
                    // Identifying appropriate value of frequency in months
                    switch (frequency.Replace(" ", "").ToUpper())
                    {
                        // Logic if Frequrncy is MONTHLY
                        case "MONTHLY":
                            // tpos is the step in months; a frequency string not listed here
                            // leaves it 0.
                            tpos = 1;
                            break;
                        // Logic if Frequrncy is BIMONTHLY
                        case "BIMONTHLY":
                            tpos = 2;
                            break;
                        // Logic if Frequrncy is QUARTERLY
                        case "QUARTERLY":
                            tpos = 3;
                            break;
                        // Logic if Frequrncy is SEMIANNUALLY
                        case "SEMIANNUALLY":
                        case "SEMIANNUAL":
                            tpos = 6;
                            break;
                        // Logic if Frequrncy is ANNUALLY
                        case "ANNUALLY":
                        case "ANNUAL":
                            tpos = 12;
                            break;
                    }
                    // Dimension the Settlement array as to hold settlement dates
                    Ansmax = ((datend.Month - dat.Month) + ((datend.Year - dat.Year) * 12)) / tpos + 4;
                    // Capacity is the whole-month difference divided by tpos plus four, ignoring
                    // the day of month: 15-Jan-2024 to 15-Jan-2025 quarterly gives 12 / 3 + 4 = 8,
                    // so 9 slots.
                    settle = new DateTime[(Ansmax + 1)];

                    // Logic if Schedule is created on IMM Dates
                    if (imm)
                    {
                        // IMM dates are always calculated from the start
                        fromend = false;
                        // First date is always start date
                        settle[0] = dat;
                        // If Frequency selected is Quarterly
                        if (tpos == 3)
                        {
                            // Making second IMM date
                            settle[1] = dat;
                            // Making Logic Approriate IMM date (OR) either from left OR right (concatenation is selected)
                            if ((dat.Month % 3) == 0)
                            {
                                // In a quarter month (March, June, September, December), a start
                                // before that month's IMM date takes that IMM date as the second
                                // boundary unless concat is set, when dat stays in the second
                                // slot; a start after it, with concat, jumps to the IMM date six
                                // months on. abc is the month from which later boundaries are
                                // counted in steps of tpos.
                                abc = dat;
                                if (dat < getimm(dat.Month, dat.Year))
                                {
                                    if (concat == false)
                                        settle[1] = getimm(dat.Month, dat.Year);
                                }
                                else if ((dat > getimm(dat.Month, dat.Year)))
                                {
                                    if (concat)
                                    {
                                        abc = dat.AddMonths(6);
                                        settle[1] = getimm(abc.Month, abc.Year);
                                    }
                                }
                            }
                            else
                            {
                                // Outside a quarter month abc moves forward to the next quarter
                                // month, 10-Feb to 10-Mar for example, and the second boundary is
                                // that month's IMM date, or dat itself with concat.
                                abc = dat.AddMonths(3 - (dat.Month % 3));
                                settle[1] = concat == false ? getimm(abc.Month, abc.Year) : dat;
                            }
                            // Validating the Second IMM date with the other parameters

                            settle[1] = businessday(settle[1], prefol, Modified, ref currdt, ref currdtw);


                            // For Loop to make further Data based on Frequency
                            for (temploop = 2; temploop <= Ansmax; temploop++)
                            {

                                // Later boundaries are the IMM dates of abc plus tpos × (k - 1)
                                // months, each rolled: with abc in March and quarterly steps, slot
                                // 2 is June's IMM date and slot 3 September's.
                                tempdat = abc.AddMonths(tpos * (temploop - 1));
                                // Setting up IMM date after dat.month + 6  
                                settle[temploop] = getimm(tempdat.Month, tempdat.Year);
                                // Validating the IMM date with the other parameters
                                settle[temploop] = businessday(settle[temploop], prefol, Modified, ref currdt, ref currdtw);
                                if (settle[temploop] >= datend)
                                    break;
                            }
                        }
                        else
                        {
                            // Setting up IMM date
                            settle[1] = dat;
                            // Making Logic Approriate IMM date (OR) either from left OR right (concatenation is selected)
                            abc = dat;
                            // For other month frequencies the second boundary is this month's IMM
                            // date when dat is before it and concat is off; when dat is after it
                            // and concat is on, abc jumps 2 × tpos months ahead.
                            if (dat < getimm(dat.Month, dat.Year))
                            {
                                if (concat == false)
                                    settle[1] = getimm(dat.Month, dat.Year);
                            }
                            else if ((dat > getimm(dat.Month, dat.Year)))
                            {
                                if (concat)
                                {
                                    // Modified to incorporate that if Dat=20/12/2007 and frequency =Semiannual then SD shuld be 20/06/2008 and not 20/03/2008
                                    abc = dat.AddMonths(tpos * 2);
                                    settle[1] = getimm(abc.Month, abc.Year);
                                }
                            }

                            // Validating the Second IMM date with the other parameters
                            settle[1] = businessday(settle[1], prefol, Modified, ref currdt, ref currdtw);
                            // For Loop to make further Data based on Frequency
                            for (temploop = 2; temploop <= Ansmax; temploop++)
                            {

                                tempdat = abc.AddMonths(tpos * (temploop - 1));
                                // Setting up IMM date after dat.month + 6  
                                settle[temploop] = getimm(tempdat.Month, tempdat.Year);
                                // Validating the IMM date with the other parameters
                                settle[temploop] = businessday(settle[temploop], prefol, Modified, ref currdt, ref currdtw);
                                if (settle[temploop] >= datend)
                                    break;
                            }
                        }

                        // Settlement date must not be greater than the maturity date of the trade.
                        if ((concat & (settle[temploop] != datend)))
                        {

                            // With concat, a last IMM boundary that is not datend gives way to
                            // datend in the previous slot, merging the overshoot into the last
                            // full period; otherwise the last slot itself becomes datend.
                            settle[temploop - 1] = datend;
                            Arrend = temploop - 1;
                        }
                        else
                        {
                            settle[temploop] = datend;
                            Arrend = temploop;
                        }

                    }
                    // Schedule is not created on IMM dates
                    // Conditions to select date as Fromend
                    else if (fromend)
                    {
                        // Creating two temporary tables to determine the EOM
                        DataTable currdt1 = new DataTable();
                        // When adj is off, iseom gets fresh empty tables, so for the unadjusted
                        // end it only asks whether the next calendar day is in a new month; the
                        // adjusted end is judged with the currency calendars.
                        DataTable currdtw1 = new DataTable();
                        // Setting up EOM Flag
                        refeom = adj == false ? iseom(datendu, ref currdt1, ref currdtw1) : iseom(datend, ref currdt, ref currdtw);

                        // FIRST DATE IS METURITY DATE IN CASES WHERE FROM END IS TRUE
                        settle[0] = datend;

                        // Setting up temporary date variable
                        tempdat = default(DateTime);
                        // After the loop the first stepped date on or before dat is overwritten
                        // with dat, with no concat handling, so a short first period always stays
                        // its own period in this branch.
                        DateTime sdat = tempdat.Date;
                        // Stepping back takes whole multiples of tpos months from sdat, so
                        // AddMonths clamping on one date does not carry into the next.
                        sdat = adj == false ? datendu : datend;
                        // For loop Moving backwards along the month frequency selected starting from first date
                        for (temploop = 1; temploop <= Ansmax; temploop++)
                        {
                            // Seeing weather the EOM is selected
                            if (!(refeom & eom))
                            {
                                settle[temploop] = sdat.AddMonths(-tpos * temploop);
                            }
                            else
                            {
                                // Moving to the last day of the month
                                dateresult = System.Convert.ToDateTime(DateTimeFormatInfo.CurrentInfo.GetMonthName(sdat.Month) + "/1/" + System.Convert.ToString(sdat.Year));
                                // End-of-month stepping goes to the first of sdat's month, one
                                // month on, back tpos × k months, then one day back: from 30-Apr
                                // quarterly, k = 1 gives 1-May, 1-Feb, then 31-Jan, where plain
                                // AddMonths would give 30-Jan. The first-of-month date is built as
                                // text from the current culture's month name and parsed again.
                                dateresult = dateresult.AddMonths(1);
                                dateresult = dateresult.AddMonths(-tpos * temploop);
                                settle[temploop] = dateresult.AddDays(-1);
                            }
                            // Setting up Business Day as per parameters
                            settle[temploop] = businessday(settle[temploop], prefol, Modified, ref currdt, ref currdtw);
                            // Checking if we have read dat-1 condition in which case we break the loop
                            if (settle[temploop] <= dat)
                                break;
                        }
                        // Padding the Maturity value to end of array 
                        settle[temploop] = dat;
                        // Writing result to Arrend variable
                        Arrend = temploop;
                    }
                    // Conditions to select date is not From Front
                    else
                    {
                        // Seeing weather the EOM is selected
                        refeom = iseom(dat, ref currdt, ref currdtw);
                        // FIRST DATE IS END_DATE IN CASES WHERE FROM END IS FALSE
                        settle[0] = dat;
                        // For loop Moving Forwards along the month frequency selected starting from first date
                        for (temploop = 1; temploop <= Ansmax; temploop++)
                        {
                            // Seeing weather the EOM is selected
                            if (!(refeom & eom))
                            {
                                // Forward month steps take tpos × k months from dat, AddMonths
                                // clamping to a month's last day when needed: 31-Jan-2024 monthly
                                // gives 29-Feb, then 31-Mar rather than 29-Mar, because each step
                                // starts again from dat.
                                settle[temploop] = dat.AddMonths(tpos * temploop);
                            }
                            else
                            {
                                // Moving to the last day of the month
                                dateresult = System.Convert.ToDateTime(DateTimeFormatInfo.CurrentInfo.GetMonthName(dat.Month) + "/1/" + System.Convert.ToString(dat.Year));
                                // With eom set and dat a month end by iseom, each boundary is the
                                // last day of the month tpos × k months on: 28-Feb-2023 monthly
                                // gives 31-Mar and 30-Apr rather than 28-Mar and 28-Apr. iseom
                                // uses the currency calendars here, so a last business day before
                                // a month-end weekend also counts.
                                dateresult = dateresult.AddMonths(1);
                                dateresult = dateresult.AddMonths(tpos * temploop);
                                settle[temploop] = dateresult.AddDays(-1);
                            }
                            // Setting up Business Day as per parameters
                            settle[temploop] = businessday(settle[temploop], prefol, Modified, ref currdt, ref currdtw);
                            // Checking if we have reached end of date in which case we break the loop
                            if (settle[temploop] >= datend)
                                break;
                        }
                        // Padding the Maturity value to end of array 
                        if ((concat & (settle[temploop] != datend) & (temploop > 1)))
                        {
                            // Tail handling matches the day-based forward branch, except that a
                            // date landing exactly on datend just stays, with no extra datend - 1
                            // boundary.
                            if (settle[temploop].AddDays(-1) != datend)
                            {
                                settle[temploop - 1] = datend;
                                Arrend = temploop - 1;
                            }

                            else
                            {
                                settle[temploop] = datend;
                                Arrend = temploop;
                            }
                        }
                        else
                        {
                            settle[temploop] = datend;
                            Arrend = temploop;
                        }
                    }
                }
                // Parsing the right values in the settle array
                res = null;
                // res has Arrend + 1 slots, filled by getans from settle and reversed for backward
                // schedules; IMM schedules arrive with fromend cleared, so they keep their order.
                res = new DateTime[(Arrend + 1)];
                // Parsing the last important value into Ansmax which will hold the length of filler
                Ansmax = getans(settle, ref res, Arrend, fromend);
                // Creating the final output Array
                return res;
            }
            catch (Exception ex)
            { throw ex; }
            // Return the array
        }

        /// <summary>
        /// Moves every element one slot right, dropping the old last element, and writes a into
        /// slot 0; callers grow the array by one first, so the dropped element is the empty new
        /// slot: [A, B, empty] becomes [a, A, B]. The array needs at least two slots, and the
        /// returned value is always 0.
        /// </summary>
        private static int shiftarr(ref DateTime[] settle, DateTime a)
        {
            int end = 0;
            end = (settle.Length - 1);
            do
            {
                settle[end] = settle[end - 1];
                end--;
            } while (!(end <= 0));
            settle[0] = a;

            return end;
        }
        #endregion

        #region 9. FUNCTION FOR DATE IS BASED ON DAYS
        //================================================================================
        // SUBROUTINE  : getdays
        // TYPE        : FUNCTION
        // DESCRIPTION : function to getdays
        // INPUTS      : 
        //               
        // OUTPUTS     : function DateTime
        // NOTE        : /
        //================================================================================
        private DateTime getdays(DateTime dat, ref DataTable curr1dt, ref DataTable curr1dtw, ref DataTable currdt, ref DataTable currdtw, int days, string addsub)
        {
            // Moves dat by days business days, backwards when addsub is "sub" and forwards
            // otherwise. Each step moves one calendar day and then keeps skipping holidays and off
            // weekdays in the same direction until the date is stable. The first days - 1 steps
            // use the curr1 tables and the last step uses currdt and currdtw; getfixdates passes
            // the intermediate tables as curr1. From a Friday with Saturday and Sunday off, two
            // steps forward reach Monday, then Tuesday.
            DateTime dateresult;
            // default value of dateresult
            dateresult = default(DateTime);
            DateTime holidaychk;
            // default value of dateresult
            dateresult = default(DateTime);
            DateTime res = dat;
            // Zero days returns dat untouched, even on a holiday; a negative count skips the inner
            // loop and still moves one business day.
            if (days != 0)
            {
                if (days != 1)
                {
                    // Adding-Subtracting days from initial date
                    for (int i = 1; i <= (days - 1); i++)
                    {
                        if (addsub == "sub")
                        {
                            res = res.AddDays(-1);
                        }
                        else
                        {
                            res = res.AddDays(1);
                        }

                        // Logic to check weather the supplied date is a Weekend or Holiday
                        do
                        {
                            // gethol and getwend each move at most one day per call, so
                            // alternating them until a full pass changes nothing handles runs such
                            // as a holiday next to a weekend.
                            holidaychk = res;
                            res = gethol(res, ref curr1dt, addsub);
                            res = getwend(res, ref curr1dtw, addsub);
                        } while (res != holidaychk);
                    }
                }

                // Add/Subtract Day +1/-1 as my loop stops at +1 
                if (addsub == "sub")
                {
                    res = res.AddDays(-1);
                }
                else
                {
                    res = res.AddDays(1);
                }

                // Logic to check weather the supplied date is a Weekend or Holiday
                do
                {
                    holidaychk = res;
                    res = gethol(res, ref currdt, addsub);
                    res = getwend(res, ref currdtw, addsub);
                } while (res != holidaychk);
            }
            // returning value
            return res;
        }
        #endregion

        #region 5. FUNCTION TO CALCULATE THE DAY COUNT FRACTION
        //================================================================================
        // SUBROUTINE  : getDayCountFraction
        // TYPE        : FUNCTION
        // DESCRIPTION : function to getday count fraction schedule
        // INPUTS      : 
        //               
        // OUTPUTS     : function of type DataTable
        // NOTE        : /
        //================================================================================
        private DataTable getDayCountFraction(DataTable dt, string dayCountConvention, string fixingFreq, int userDefinedFreq)
        {
            // Fills Days and DCF for each row from its Start_Date and End_Date text. The table
            // needs at least one row, because the last row is read before the loop; an empty table
            // raises IndexOutOfRangeException. Changes are accepted before the same table is
            // returned.
            int refcount = 0;
            string NEndDate;
            DateTime EndDate;
            try
            {
                System.Data.DataRow myState = dt.NewRow();
                refcount = dt.Rows.Count - 1;
                // The last row's end is the schedule's final end date, passed on so that a
                // February month end which is the final date keeps its real day under
                // 30E/360(ISDA).
                EndDate = System.Convert.ToDateTime(dt.Rows[refcount]["End_Date"]).Date;
                for (refcount = 0; refcount <= dt.Rows.Count - 1; refcount++)
                {
                    dt.Rows[refcount]["Days"] = getAccrualDays(System.Convert.ToDateTime(dt.Rows[refcount]["Start_Date"]).Date, System.Convert.ToDateTime(dt.Rows[refcount]["End_Date"]).Date, dayCountConvention, EndDate);
                    if (refcount == dt.Rows.Count - 1)
                        NEndDate = "";
                    else // Else of TEnd = "31-Dec-" 
                        NEndDate = dt.Rows[refcount + 1]["End_Date"].ToString();
                    dt.Rows[refcount]["DCF"] = getDCF(System.Convert.ToDateTime(dt.Rows[refcount]["Start_Date"]).Date, System.Convert.ToDateTime(dt.Rows[refcount]["End_Date"]).Date, dayCountConvention, fixingFreq, userDefinedFreq, NEndDate, EndDate);
                }
                dt.AcceptChanges();
                return dt;
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region 6. FUNCTION TO GET NUMBER OF DAYS BETWEEN TWO PAYMENT DATES
        //================================================================================
        // SUBROUTINE  : getAccrualDays
        // TYPE        : FUNCTION
        // DESCRIPTION : function to determine no. of days between 2 mentioned dates
        // INPUTS      : 
        //               
        // OUTPUTS     : function of Type Long
        // NOTE        : This routine returns differenece bwtween the two dates as on the basis of input dates
        //================================================================================
        private long getAccrualDays(DateTime fromDate, DateTime toDate, string Convention, DateTime endDate)
        {
            // Returns one period's accrual day count under the named convention, compared with
            // spaces removed and upper-cased. The ACT conventions count calendar days; the 30-day
            // ones count 360 × years + 30 × months + the adjusted day difference. An unrecognised
            // convention returns 0 after calling PromtMessage, whose body is empty, so such rows
            // end up with zero Days.
            int dd1;
            int dd3;

            long dayCount = 0;
            try
            {
                string tDate = System.DateTime.Parse("1-Jan-" + toDate.Year.ToString()).ToString();
                string fDate = System.DateTime.Parse("31-Dec-" + toDate.Year.ToString()).ToString();
                string ftDate = System.DateTime.Parse("1-Jan-" + fromDate.Year.ToString()).ToString();
                string ffDate = System.DateTime.Parse("31-Dec-" + fromDate.Year.ToString()).ToString();
                if (Convention.ToUpper().Replace(" ", "") == "ACT/ACT(ISDA)" | Convention.ToUpper().Replace(" ", "") == "ACT/ACT")
                {
                    dayCount = System.Convert.ToInt32((toDate - fromDate).Days);
                }
                else if (Convention.ToUpper().Replace(" ", "") == "ACT/ACT(ICMA)")
                {
                    dayCount = (toDate - fromDate).Days;
                }
                else if (Convention.ToUpper().Replace(" ", "") == "ACT/365(FIXED)" | Convention.ToUpper().Replace(" ", "") == "ACT/365")
                {
                    dayCount = (toDate - fromDate).Days;
                }
                else if (Convention.ToUpper().Replace(" ", "") == "ACT/360")
                {
                    dayCount = (toDate - fromDate).Days;
                }
                else if (Convention.ToUpper().Replace(" ", "") == "30E/360(ISDA)")
                {
                    // 30E/360(ISDA) treats a start on its month's last day as day 30, an end on
                    // the 31st as 30, and an end on February's last day as 30 unless it is the
                    // final end date: 28-Feb-2023 to 31-Mar-2023 counts 30 × 1 + (30 - 30) = 30
                    // days, while plain 30E/360 gives 30 + (30 - 28) = 32.
                    dd1 = (((fromDate == new DateTime(fromDate.Year, fromDate.Month, DateTime.DaysInMonth(fromDate.Year, fromDate.Month)).Date) ? 30 : fromDate.Day));
                    dd3 = (((toDate.Day == 31) ? 30 : toDate.Day));
                    dd3 = (((toDate == new DateTime(toDate.Year, toDate.Month, DateTime.DaysInMonth(toDate.Year, toDate.Month)).Date) && toDate.Month == 2 && toDate != endDate) ? 30 : dd3);
                    dayCount = (360 * (toDate.Year - fromDate.Year) + (30 * (toDate.Month - fromDate.Month) + ((dd3) - (dd1))));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30E/360")
                {
                    dd1 = ((fromDate.Day == 31) ? 30 : fromDate.Day);
                    dd3 = ((toDate.Day == 31) ? 30 : toDate.Day);
                    dayCount = (360 * (toDate.Year - fromDate.Year) + (30 * (toDate.Month - fromDate.Month) + ((dd3) - (dd1))));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/360")
                {
                    // 30/360 lowers an end on the 31st to 30 only when the start is on the 30th or
                    // 31st: 30-Jan to 31-Mar counts 60 + 0 = 60, but 15-Jan to 31-Mar counts 60 +
                    // 16 = 76.
                    dd3 = ((toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day);
                    dd1 = ((fromDate.Day == 31) ? 30 : fromDate.Day);
                    dayCount = (360 * (toDate.Year - fromDate.Year) + (30 * (toDate.Month - fromDate.Month) + ((dd3) - (dd1))));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/365")
                {
                    // 30/365 and 30/ACT use the 30/360 day count here; they differ only in what
                    // getDCF divides it by.
                    dd3 = ((toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day);
                    dd1 = ((fromDate.Day == 31) ? 30 : fromDate.Day);
                    dayCount = (360 * (toDate.Year - fromDate.Year) + (30 * (toDate.Month - fromDate.Month) + ((dd3) - (dd1))));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/ACT")
                {
                    dd3 = ((toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day);
                    dd1 = ((fromDate.Day == 31) ? 30 : fromDate.Day);
                    dayCount = (360 * (toDate.Year - fromDate.Year) + (30 * (toDate.Month - fromDate.Month) + ((dd3) - (dd1))));
                }
                else
                {
                    PromtMessage("Unsupported Convention !");
                }
                return dayCount;
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region Promt Message
        //************************************************************************
        // SUBROUTINE    PromtMessage
        // DESCRIPTION   Function to show message
        //*************************************************************************
        private void PromtMessage(string p)
        {
        }
        #endregion

        #region FUNCTION TO CALCULATE THE DAY COUNT FRACTION
        //================================================================================
        // SUBROUTINE  : getDCF
        // TYPE        : FUNCTION
        // DESCRIPTION : Subroutine to determine the "DayCountFraction"
        // INPUTS      : 
        //               
        // OUTPUTS     : function of type double
        // NOTE        : /
        //================================================================================
        private double getDCF(DateTime fromDate, DateTime toDate, string Convention, string fixingFreq, int fixingFreqUserDef, string nextPeriodEndDate, DateTime endDate)
        {
            // Returns one period's year fraction under the same convention names as
            // getAccrualDays, or 0 for an unrecognised one. ACT/ACT splits the period at year
            // ends, ACT/ACT(ICMA) uses one over the periods per year when known, ACT/365 and
            // ACT/360 divide actual days by a fixed base, and the 30-day conventions divide their
            // 30-day count by 360, 365 or the actual year length.
            int numdays;
            int dd1;
            int dd3;

            string tDate, ffDate, ftDate, fDate;

            double dayCount = 0;
            try
            {
                tDate = System.DateTime.Parse("1-Jan-" + toDate.Year.ToString()).ToString();
                fDate = System.DateTime.Parse("31-Dec-" + toDate.Year.ToString()).ToString();
                ftDate = System.DateTime.Parse("1-Jan-" + fromDate.Year.ToString()).ToString();
                ffDate = System.DateTime.Parse("31-Dec-" + fromDate.Year.ToString()).ToString();
                if (Convention.Replace(" ", "").ToUpper() == "ACT/ACT(ISDA)" | Convention.Replace(" ", "").ToUpper() == "ACT/ACT")
                {
                    // A year's length is (31-Dec - 1-Jan) + 1, so 365 or 366. Within one year the
                    // fraction is days over that length; across years it is days up to 31-Dec over
                    // the first year's length, plus days from 1-Jan through the end date inclusive
                    // over the last year's length, plus one per full year between: 1-Jul-2023 to
                    // 1-Jul-2024 gives 183 / 365 + 183 / 366, about 1.0014.
                    if (fromDate.Year == toDate.Year)
                        dayCount = (System.Convert.ToInt32((toDate - fromDate).Days) / (System.Convert.ToDouble((System.DateTime.Parse(ffDate) - System.DateTime.Parse(ftDate)).Days) + 1));
                    else
                        dayCount = (System.Convert.ToInt32((System.DateTime.Parse(ffDate) - fromDate).Days) / (System.Convert.ToDouble((System.DateTime.Parse(ffDate) - System.DateTime.Parse(ftDate)).Days) + 1)) + ((System.Convert.ToInt32((toDate - System.DateTime.Parse(tDate)).Days) + 1) / (System.Convert.ToDouble((System.DateTime.Parse(fDate) - System.DateTime.Parse(tDate)).Days) + 1) + (toDate.Year - fromDate.Year - 1));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/ACT(ICMA)")
                {
                    // ACT/ACT(ICMA) uses 1 / periods per year from getFreq, so each quarterly row
                    // gets 0.25 whatever its length; at maturity or an unlisted frequency getFreq
                    // gives 0 and the year-split formula is used instead.
                    numdays = getFreq(fixingFreq, fixingFreqUserDef);
                    if (numdays > 0)
                        dayCount = 1d / numdays;
                    else if (fromDate.Year == toDate.Year)
                        dayCount = (System.Convert.ToInt32((toDate - fromDate).Days) / (System.Convert.ToDouble((System.DateTime.Parse(ffDate) - System.DateTime.Parse(ftDate)).Days) + 1));
                    else
                        dayCount = (System.Convert.ToInt32((System.DateTime.Parse(ffDate) - fromDate).Days) / (System.Convert.ToDouble((System.DateTime.Parse(ffDate) - System.DateTime.Parse(ftDate)).Days) + 1)) + ((System.Convert.ToInt32((toDate - System.DateTime.Parse(tDate)).Days) + 1) / (System.Convert.ToDouble((System.DateTime.Parse(fDate) - System.DateTime.Parse(tDate)).Days) + 1) + (toDate.Year - fromDate.Year - 1));
                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/365(FIXED)" | Convention.Replace(" ", "").ToUpper() == "ACT/365")
                {
                    // A 91-day period gives 91 / 365 ≈ 0.2493 here and 91 / 360 ≈ 0.2528 under
                    // ACT/360.
                    dayCount = System.Convert.ToInt32((toDate - fromDate).Days) / 365d;
                }
                else if (Convention.Replace(" ", "").ToUpper() == "ACT/360")
                {
                    dayCount = System.Convert.ToInt32((toDate - fromDate).Days) / 360d;
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30E/360(ISDA)")
                {
                    dd1 = (((fromDate == new DateTime(fromDate.Year, fromDate.Month, DateTime.DaysInMonth(fromDate.Year, fromDate.Month)).Date) ? 30 : fromDate.Day));
                    dd3 = (((toDate.Day == 31) ? 30 : toDate.Day));
                    dd3 = (((toDate == new DateTime(toDate.Year, toDate.Month, DateTime.DaysInMonth(toDate.Year, toDate.Month)).Date) && toDate.Month == 2 && toDate != endDate) ? 30 : dd3);
                    // The 30E rules compute years + months / 12 + day difference / 360, which
                    // equals the getAccrualDays count divided by 360.
                    dayCount = (toDate.Year - fromDate.Year) + (((toDate.Month - fromDate.Month) / 12d) + ((dd3) - (dd1)) / 360d);
                }
                // Calculating DayCount
                else if (Convention.Replace(" ", "").ToUpper() == "30E/360")
                {
                    dd1 = ((fromDate.Day == 31) ? 30 : fromDate.Day);
                    dd3 = ((toDate.Day == 31) ? 30 : toDate.Day);
                    dayCount = (toDate.Year - fromDate.Year) + (((toDate.Month - fromDate.Month) / 12d) + ((dd3) - (dd1)) / 360d);
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/360")
                {
                    dd3 = ((toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day);
                    dd1 = ((fromDate.Day == 31) ? 30 : fromDate.Day);
                    dayCount = (toDate.Year - fromDate.Year) + (((toDate.Month - fromDate.Month) / 12d) + ((dd3) - (dd1)) / 360d);
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/365")
                {
                    dd3 = ((toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day);
                    dd1 = ((fromDate.Day == 31) ? 30 : fromDate.Day);
                    // 30/365 divides the 30/360 day count by 365 instead of 360.
                    dayCount = (360 * (toDate.Year - fromDate.Year) + (30 * (toDate.Month - fromDate.Month) + ((dd3) - (dd1)))) / 365d;
                }
                else if (Convention.Replace(" ", "").ToUpper() == "30/ACT")
                {
                    dd3 = ((toDate.Day == 31 && (fromDate.Day == 30 || fromDate.Day == 31)) ? 30 : toDate.Day);
                    dd1 = ((fromDate.Day == 31) ? 30 : fromDate.Day);
                    // 30/ACT divides the 30-day count by the actual year length; across a year end
                    // it counts from the start to a notional day 30 of December over the first
                    // year's length, and from a notional day 0 of January to the end over the last
                    // year's length, full years between adding 360 days each to that second part.
                    if (fromDate.Year == toDate.Year)
                        dayCount = ((360 * (toDate.Year - fromDate.Year) + (30 * (toDate.Month - fromDate.Month) + ((dd3) - (dd1)))) / (System.Convert.ToDouble((System.DateTime.Parse(ffDate) - System.DateTime.Parse(ftDate)).Days) + 1));
                    else
                        dayCount = (360 * (System.DateTime.Parse(ffDate).Year - fromDate.Year) + (30 * (System.DateTime.Parse(ffDate).Month - fromDate.Month) + (30 - (dd1)))) / (System.Convert.ToDouble((System.DateTime.Parse(ffDate) - System.DateTime.Parse(ftDate)).Days) + 1) + (360 * (toDate.Year - System.DateTime.Parse(tDate).Year + (toDate.Year - fromDate.Year - 1)) + (30 * (toDate.Month - System.DateTime.Parse(tDate).Month) + (dd3))) / (System.Convert.ToDouble((System.DateTime.Parse(fDate) - System.DateTime.Parse(tDate)).Days) + 1);
                }
                else
                {
                    PromtMessage("Unsupported Convention !");
                }
                return dayCount;
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region 7. FUNCTION TO CALCULATE THE BUSINESS DAY AS PER INPUTS
        //================================================================================
        // SUBROUTINE  : businessday
        // TYPE        : FUNCTION
        // DESCRIPTION : Routin to calculatye the business day on parameters like preffol, modified
        // INPUTS      : 
        //               
        // OUTPUTS     : 
        // NOTE        : /
        //================================================================================
        private DateTime businessday(DateTime res, bool prefol, bool modified, ref DataTable currdt, ref DataTable currdtw)
        {
            // Rolls res to a business day, forward when prefol is true and backward otherwise,
            // alternating holiday and weekend skips until nothing changes. With modified set, a
            // roll that leaves res's month is discarded and redone from res in the opposite
            // direction. Saturday 30-Nov-2024 with Saturday and Sunday off gives Monday 2-Dec
            // under following but Friday 29-Nov under modified following.
            DateTime tempdat, dateresult, tempdate;
            // default res
            dateresult = default(DateTime);
            //Getting date
            tempdat = dateresult.Date;
            dateresult = default(DateTime);
            tempdate = dateresult.Date;
            dateresult = default(DateTime);
            tempdate = dateresult.Date;
            try
            {
                tempdat = res;
                do
                {
                    tempdate = tempdat;
                    tempdat = gethol(tempdat, ref currdt, addsub(prefol));
                    tempdat = getwend(tempdat, ref currdtw, addsub(prefol));
                } while (!(tempdat == tempdate));
                if (modified)
                {
                    if ((tempdat.Month == res.Month))
                        res = tempdat;
                    else
                    {
                        // Recalibrating day by "prefol" value , i.e previous and following
                        tempdat = res;
                        do
                        {
                            tempdate = tempdat;
                            tempdat = gethol(tempdat, ref currdt, addsub(!prefol));
                            tempdat = getwend(tempdat, ref currdtw, addsub(!prefol));
                        } while (!(tempdat == tempdate));
                        res = tempdat;
                    }
                }
                else
                {
                    res = tempdat;
                }
                return res;
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region 11. FUNCTION TO CHECK WEATHER THE DATE IS A HOLIDAY OR NOT
        //================================================================================
        // SUBROUTINE  : gethol
        // TYPE        : FUNCTION
        // DESCRIPTION : function to get holiday dates
        // INPUTS      : 
        //               
        // OUTPUTS     : function of type datetime
        // NOTE        : /
        //================================================================================
        private DateTime gethol(DateTime dat, ref DataTable currdt, string addsub)
        {
            // Checks dat against every HolidayDate row and, on a match, returns the day before or
            // after per addsub; it moves at most one day, so callers repeat it until the date is
            // stable. An empty table returns dat unchanged. Dates are compared including time of
            // day, so a dat with a time part never matches a row holding only a date.
            try
            {
                // Checking if there are due currency holidays to test for
                if (currdt.Rows.Count == 0)
                {
                    return dat;
                }
                // Caching variable to store the length of data
                int holend = currdt.Rows.Count - 1;
                // Looping foe holiday date as to get the correct answer
                for (int TempLoop = 0; TempLoop <= holend; TempLoop++)
                {
                    if (System.Convert.ToDateTime(currdt.Rows[TempLoop]["HolidayDate"].ToString()) == dat)
                    {
                        if (addsub == "sub")
                            return dat.AddDays(-1);
                        else
                            return dat.AddDays(1);
                    }
                }
                // Returning the value
                return dat;
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region 4. FUNCTION TO DETERMINE IF WE HAVE TO ADD OR SUBTRACT THE DATE WHEN HOLIDAY OR WEEKEND IS ENCOUNTERED
        //================================================================================
        // SUBROUTINE  : addsub
        // TYPE        : FUNCTION
        // DESCRIPTION : function to select either add or subtract
        // INPUTS      : 
        //               
        // OUTPUTS     : 
        // NOTE        : /
        //================================================================================
        private string addsub(bool prefol)
        {
            // Turns the roll direction into the string gethol, getwend and getdays read: "add"
            // moves forward when prefol is true, "sub" moves backward otherwise.
            if (!prefol)
            {
                return "sub";
            }
            else
            {
                return "add";
            }
        }
        #endregion

        #region 10. FUNCTION TO GET FREQUENCY
        //================================================================================
        // SUBROUTINE  : getFreq
        // TYPE        : FUNCTION
        // DESCRIPTION : function to get freqiency
        // INPUTS      : 
        //               
        // OUTPUTS     : 
        // NOTE        : /
        //================================================================================
        private int getFreq(string Freq, int UserDefinedFreq)
        {
            // Returns periods per year for a frequency name, spaces removed and upper-cased:
            // monthly 12, quarterly 4, weekly 52 and so on. USERDEFINED, read as a period length
            // in days, gives 365 divided by it and rounded by Convert.ToInt32, so 30 days gives 12
            // and 45 gives 8; zero or less gives 365. Names not listed, including
            // USERDEFINEDPERIOD, USERDEFINEDFREQUENCY and BI_WEEKLY, return 0.
            int fFreq = 0;
            try
            {
                switch (Freq.Replace(" ", "").ToUpper())
                {
                    case "DAILY":
                        fFreq = 365;
                        break;
                    case "WEEKLY":
                        fFreq = 52;
                        break;
                    case "BIWEEKLY":
                        fFreq = 26;
                        break;
                    case "FORTNIGHTLY":
                        fFreq = 24;
                        break;
                    case "MONTHLY":
                        fFreq = 12;
                        break;
                    case "BIMONTHLY":
                        fFreq = 6;
                        break;
                    case "QUARTERLY":
                        fFreq = 4;
                        break;
                    case "SEMIANNUALLY":
                    case "SEMIANNUAL":
                        fFreq = 2;
                        break;
                    case "ANNUALLY":
                    case "ANNUAL":
                        fFreq = 1;
                        break;
                    case "ATMATURITY":
                        fFreq = 0;
                        break;
                    case "USERDEFINED":
                        if (UserDefinedFreq > 0)
                        {
                            fFreq = Convert.ToInt32(365d / UserDefinedFreq);
                        }
                        else
                        {
                            fFreq = 365;
                        }
                        break;
                }
                return fFreq;
            }
            catch (System.Exception ex)
            { throw ex; }
        }
        #endregion

        #region 16. SUBROUTINE TO SELECT FIXING AND SETTLEMENT DATES IN THE ANS ARRAY
        //================================================================================
        // SUBROUTINE  : getans
        // TYPE        : FUNCTION
        // DESCRIPTION : function to get settle .
        // INPUTS      : 
        //               
        // OUTPUTS     : 
        // NOTE        : /
        //================================================================================
        internal int getans(DateTime[] settle, ref DateTime[] ans, int arrend, bool fromend)
        {
            // Copies settle[0..arrend] into ans, in order, or reversed when fromend is set so
            // backward schedules come out ascending: [E, d2, d1, S] becomes [S, d1, d2, E]. ans
            // needs at least arrend + 1 slots, and arrend is returned unchanged.
            for (int i = 0; i <= arrend; i++)
            {
                ans[i] = fromend == false ? settle[i] : settle[arrend - i];
            }
            return arrend;
        }
        #endregion

        #region 18. FUNCTION TO DETERMINE THE IMM_DATE (A DIFFERENT FUNCTION)
        //================================================================================
        // SUBROUTINE  : getimm
        // TYPE        : FUNCTION
        // DESCRIPTION : subroutine to get imm
        // INPUTS      : 
        //               
        // OUTPUTS     : function which returns type DateTime
        // NOTE        : /
        //================================================================================
        private DateTime getimm(int mon, int yr)
        {
            // Returns the day from the 15th to the 21st of the month whose DayOfWeek value is 4,
            // Thursday, which is the month's third Thursday: March 2024 gives 21-Mar-2024. Those
            // seven days cover every weekday, so a date is always found. Each candidate is built
            // as MonthName/day/year text from the current culture's month name and parsed with
            // Convert.ToDateTime, so the culture must accept that form.
            DateTime res;
            // Defaulting date value
            res = default(DateTime);
            for (int temploop = 15; temploop <= 21; temploop++)
            {
                // Trying to check each calender month date for IMM 15-21
                if (System.Convert.ToInt32(System.Convert.ToDateTime(DateTimeFormatInfo.CurrentInfo.GetMonthName(mon) + "/" + System.Convert.ToString(temploop) + "/" + System.Convert.ToString(yr)).DayOfWeek) == 4)
                {
                    res = System.Convert.ToDateTime(DateTimeFormatInfo.CurrentInfo.GetMonthName(mon) + "/" + System.Convert.ToString(temploop) + "/" + System.Convert.ToString(yr));
                    break;
                }
            }
            return res;
        }
        #endregion

        #region 19. FUNCTION TO DETERMINE INPUT DATE M_IS_EOM_DAT

        //************************************************************************
        // SUBROUTINE    iseom
        // DESCRIPTION   Function iseom
        //*************************************************************************

        private bool iseom(DateTime dat1, ref DataTable currdt, ref DataTable currdtw)
        {
            // Getting next Days date
            DateTime entry = dat1.AddDays(1);
            // Reports whether dat1 is the last business day of its month: it steps to the next
            // day, skips holidays and off weekdays forward until stable, and checks whether that
            // lands in another month. With Saturday and Sunday off, Friday 28-Jun-2024 counts,
            // since the next business day is Monday 1-Jul; with empty tables it is a plain
            // calendar month-end test.
            DateTime holidaychk;
            do
            {
                // Checking supplied date is holiday date or not
                holidaychk = entry;
                entry = gethol(entry, ref currdt, "add");
                entry = getwend(entry, ref currdtw, "add");
            } while (entry != holidaychk);
            // Checking month names if they are same
            if (entry.Month == dat1.Month)
            {
                // Tommorow is in the same month
                return false;
            }
            else
            {
                // Tommorow is in the next month
                return true;
            }
        }
        #endregion

        #region 2.NEW FUNCTION GET WEEKDAY

        //************************************************************************
        // SUBROUTINE    getwend
        // DESCRIPTION   function to getwend dat
        // OUTPUTS: function which returns the type DateTime
        //*************************************************************************

        private DateTime getwend(DateTime dat, ref DataTable currdtw, string addsub)
        {
            // Looks up dat's weekday in the single flag row from DB_Wend_New and, when the flag is
            // positive, returns the day before or after per addsub; like gethol it moves at most
            // one day. An empty table skips no weekday. The column is picked by the current
            // culture's upper-cased abbreviated day name, SAT for a Saturday under an English
            // culture.
            try
            {
                // Checking if there are due currency holidays to test for
                if (currdtw.Rows.Count == 0)
                {
                    return dat;
                }
                // Checking if weekend falls on saturday or sunday
                if (System.Convert.ToInt32(currdtw.Rows[0][DateTimeFormatInfo.CurrentInfo.GetAbbreviatedDayName(dat.DayOfWeek).ToUpper()]) > 0)
                {
                    if (addsub == "sub")
                        return dat.AddDays(-1);
                    else
                        return dat.AddDays(1);
                }
                else
                {
                    return dat;
                }
            }
            catch (Exception ex)
            { throw ex; }
        }
        #endregion

        #region ARRAY HELPERS
        /// <summary>
        /// Removes adjacent duplicates from settle[0..arrend] in place by shifting later elements
        /// left and returns the new last index; i-- rechecks the same position after a shift, so
        /// longer runs collapse too: [a, a, a, b] with arrend 3 becomes [a, b, ...] with 1
        /// returned. Slots past the returned index keep stale values.
        /// </summary>
        private int checkarr(ref DateTime[] settle, int arrend)
        {
            for (int i = 0; i < arrend; i++)
            {
                // Removing the repeated date by shifting the rest of the array
                if (settle[i] == settle[i + 1])
                {
                    arrend--;
                    for (int j = i + 1; j <= arrend; j++)
                        settle[j] = settle[j + 1];
                    i--;
                }
            }
            return arrend;
        }

        private static void CopyArray(Array arr, Array temp, int[] sizesToCopy)
        {
        }
        #endregion
        #endregion

        #region  FUNCTION TO DELETE records in draw-down schedule
        /// <summary>
        /// Deletes every dealsfx_drawdown row of the deal in the DCD database and returns the
        /// accessor's success flag; SqlText doubles any apostrophe in the deal number so it stays
        /// inside the quoted literal.
        /// </summary>
        internal bool DeleteSchedule(string DealNo)
        {
           
            try
            {
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                
                StringBuilder strQuery = new StringBuilder();
                strQuery.Append("Delete from ").Append(PELRORIO_DBN.Instance().DCDDBName)
                                .Append("..dealsfx_drawdown ")
                .AppendLine(DB_Com_Methods.WRLC ());
                strQuery.AppendLine(" where DFD_Deal_No = '" + SqlText(DealNo) + "'");

                if (objCon.ExecuteSQL(strQuery.ToString()))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            { throw ex; }


        }
        #endregion

        #region FUNCTION TO get Schedule from Deal

        /// <summary>
        /// Returns the listed drawdown columns for one deal as a DataTable. The table name carries
        /// no database prefix, unlike DeleteSchedule, so SQL Server resolves it in the database the
        /// DCDDBName accessor connects to.
        /// </summary>
        internal DataTable GetScheduleFromDeal(string DealNo)
        {
            try
            {
                StringBuilder strQuery = new StringBuilder();
                objCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                strQuery.AppendLine("SELECT DFD_ID");
                strQuery.AppendLine(",DFD_Deal_No");
                strQuery.AppendLine(",DFD_Sub_Deal_No");
                strQuery.AppendLine(",DFD_WindowStartDate");
                strQuery.AppendLine(",DFD_WindowEndDate");
                strQuery.AppendLine(",DFD_Mkt_Pts_Start");
                strQuery.AppendLine(",DFD_Mkt_Pts_End");
                strQuery.AppendLine(",DFD_Swap_Margin");
                strQuery.AppendLine(",DFD_Method");
                strQuery.AppendLine(",DFD_UDF_Points");
                strQuery.AppendLine(",DFD_Cust_Pts_Start");
                strQuery.AppendLine(",DFD_Cust_Pts_End");
                strQuery.AppendLine(",DFD_Deal_Rate");
                strQuery.AppendLine(",DFD_Sett_Mode");
                strQuery.AppendLine(",DFD_Opening_Balance");
                strQuery.AppendLine(",DFD_Closing_Balance");
                strQuery.AppendLine(",DFD_Takeup_Amount");
                strQuery.AppendLine(",DFD_Takeup_Date");
                strQuery.AppendLine(",DFD_Value_Date");
                strQuery.AppendLine(",DFD_Rate_Used");
                strQuery.AppendLine(",DFD_Transaction_Amt2");
                strQuery.AppendLine(",DFD_Takeup_At");
                strQuery.AppendLine(",DFD_Takeup_By");
                strQuery.AppendLine(",DFD_Setup_At");
                strQuery.AppendLine(",DFD_Setup_By");
                strQuery.AppendLine(",DFD_Amended_At");
                strQuery.AppendLine(",DFD_Amended_By");
                strQuery.AppendLine(",DFD_Active_YN");
                strQuery.AppendLine(",DFD_Final_YN");
                strQuery.AppendLine(",Trans_Ref");
                strQuery.AppendLine(",DFD_Remark");
                strQuery.AppendLine(",DFD_Days");
                strQuery.AppendLine(",DFD_Customer");
                strQuery.AppendLine(",DFD_Cover");
                strQuery.AppendLine(",DFD_Customer_All_in_points");
                strQuery.AppendLine(",DFD_Cover_All_in_points");
                strQuery.AppendLine(",DFD_Customer_Ladder_points");
                strQuery.AppendLine(",DFD_Cover_Ladder_points");
                strQuery.AppendLine(",DFD_Customer_Per_Day_points");
                strQuery.AppendLine(",DFD_Cover_Per_Day_points");
                strQuery.AppendLine(",DFD_Customer_TT_Start_Rate");
                strQuery.AppendLine(",DFD_Cover_TT_Start_Rate");
                strQuery.AppendLine(",DFD_Customer_TT_End_Rate");
                strQuery.AppendLine(",DFD_Cover_TT_End_Rate");
                strQuery.AppendLine(",DFD_Customer_SB_Start_Rate");
                strQuery.AppendLine(",DFD_Cover_SB_Start_Rate");
                strQuery.AppendLine(",DFD_Customer_SB_End_Rate");
                strQuery.AppendLine(",DFD_Cover_SB_End_Rate");
                strQuery.AppendLine(",DFD_ReferenceFlag");

                strQuery.AppendLine(" FROM DealsFX_DrawDown");
                strQuery.AppendLine("WHERE DFD_Deal_No = '" + SqlText(DealNo) + "'");

                return objCon.GetDataTable(strQuery.ToString());
            }
            catch (Exception ex)
            { throw ex; }

        }
        #endregion

        #region SQL TEXT HELPERS
        // Escapes a value for use inside a quoted SQL literal
        private static string SqlText(object value)
        {
            // Null stays null, which string concatenation turns into an empty literal; any other
            // value is converted with ToString and each ' doubled, so a'b becomes a''b.
            if (value == null)
                return null;
            return value.ToString().Replace("'", "''");
        }

        // Escapes each item of a list already joined with "','" for use inside IN ('...')
        private static string SqlInList(string list)
        {
            // Splits on the ',' separator the callers build, doubles quotes inside each code and
            // joins again, so the separators stay intact: A','B'C becomes A','B''C. Splitting
            // first matters because escaping the whole string would also double the separator
            // quotes.
            if (list == null)
                return null;
            string[] items = list.Split(new string[] { "','" }, StringSplitOptions.None);
            for (int i = 0; i < items.Length; i++)
                items[i] = items[i].Replace("'", "''");
            return string.Join("','", items);
        }
        #endregion
    }
}
