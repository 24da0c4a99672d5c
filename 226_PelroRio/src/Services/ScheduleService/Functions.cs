/*
 * Computes money-market and swap date schedules: ON and TN dates, a LIBOR maturity ladder, IRS
 * fixed and float payment dates, ED payment and maturity dates built on third Wednesdays, and the
 * first ED expiry after a trade date. Each calculation first derives raw dates by adding days,
 * weeks or months. It then rolls them off weekends and off holidays read through
 * ObjDatabase.getHolidayList, using a currency filter such as HolidayCcy in ('GBP', 'USD').
 * Results go into caller-sized arrays, either element by element or by replacing a ref array
 * variable, and exceptions are caught and logged. The public methods and GetIRSMaxTenor all write
 * through oLogger, so InitializeLogger has to run before them.
 */
namespace PelroRio.Services.ScheduleService
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using PelroRio.NDLib.Core.Com;
    using PelroRio.Services.ScheduleService.DbFunctions;
    using PelroRio.SVCLib.Core.Util;
    using System.Text.RegularExpressions;
    using System.Linq;
    using System.IO;

    /// <summary>
    /// Shares ObjDatabase and oLogger across all methods and keeps no dates or holiday lists
    /// between calls, so every helper that needs holidays reads a fresh list for its own currency
    /// filter.
    /// </summary>
    public class Functions
    {
        /// <summary>
        /// Supplies holiday tables: getHolidayList takes a filter fragment on the holiday currency
        /// column and fills a DataTable whose HolidayDate column checkInHolidayList scans.
        /// </summary>
        private DataBaseFunctions ObjDatabase;
        /// <summary>
        /// Null from the constructor until InitializeLogger assigns it; the public methods call it
        /// in their try, catch and finally blocks.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger;//Trace logger object

        public Functions()
        {
            oLogger = null;
            // oLogger is still null here, so the database helper is built with a null logger;
            // InitializeLogger later replaces only this class's field.
            ObjDatabase = new DataBaseFunctions(oLogger);
        }

        /// <summary>
        /// Utility Function to check for leap year
        /// </summary>
        /// <param name="year"></param>
        /// <returns> Boolean 
        /// 0 for not leap year
        /// 1 fro leap yera </returns>

        private Boolean isLeapYear(int year)
        {
            // Gregorian rule: a multiple of 4 that is not a multiple of 100, or any multiple of
            // 400. 2024 and 2000 give true, 1900 and 2023 give false.
            if (((year % 4 == 0) && (year % 100 != 0)) || (year % 400 == 0))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Utility function to calculate the number of days in a month for a particular year
        /// </summary>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <returns></returns>
        private int daysInMonth(int month, int year)
        {
            // month is 1-based and is not range-checked. February depends on isLeapYear, the seven
            // listed months give 31, and every other value gives 30, including 0 or 13.
            // daysInMonth(2, 2024) is 29.
            switch (month)
            {
                case 2: if (false == isLeapYear(year))
                        return 28;
                    else
                        return 29;
                case 1:
                case 3:
                case 5:
                case 7:
                case 8:
                case 10:
                case 12:
                    return 31;
                default:
                    return 30;
            }
        }

        /// <summary>
        /// Utility function to check a date in the holiday list passed.
        /// </summary>
        /// <param name="testDate"></param>
        /// <param name="HolidayList"></param>
        /// <returns>
        /// IsHoliday.Holiday              Success               Found in the passed holiday list
        /// IsHoliday.NoHoliday            Success               No found in the passed holiday list
        /// </returns>
        private IsHoliday checkInHolidayList(DateTime testDate, DataTable HolidayList)
        {
            // Linear scan of every row, and an empty table yields NoHoliday. DateTime.Equals
            // compares the full date and time, so a listed date only matches when both values
            // carry the same time of day, normally midnight.
            for (int i = 0; i <= HolidayList.Rows.Count - 1; i++)
            {
                // A DBNull or non-date HolidayDate makes Convert.ToDateTime throw, and the
                // exception passes up to the calling method.
                DateTime nxtDate = Convert.ToDateTime(HolidayList.Rows[i]["HolidayDate"]);
                if (testDate.Equals(nxtDate))
                {
                    return IsHoliday.Holiday;
                }
            }
            return IsHoliday.NoHoliday;
        }

        /// <summary>
        /// Utility function to check  if a date is a holiday by connecting to the database
        /// Loads holiday list from Database based on the querry and checks for the holiday 
        /// using checkInHolidayList
        /// </summary>
        /// <param name="queryPart">query part for selecting a record</param>
        /// <param name="testDate">Date to be tested</param>
        /// <returns>
        /// IsHoliday.Holiday              Success               Found in the passed holiday list
        /// IsHoliday.NoHoliday            Success               No found in the passed holiday list
        /// </returns>
        private IsHoliday checkIfHoliday(string queryPart, ref DateTime testDate)
        {
            IsHoliday tempHoliday;
            DataTable HolidayList = new DataTable();

            // When getHolidayList returns false the holiday scan is skipped, and only the weekend
            // test below decides the result.
            if (ObjDatabase.getHolidayList(queryPart, ref HolidayList))
            {
                tempHoliday = checkInHolidayList(testDate, HolidayList);
                if (tempHoliday == IsHoliday.Holiday)
                {
                    // testDate is passed by ref, so this forward roll past consecutive listed
                    // holidays also moves the caller's date. The loop stops on the first date not
                    // in the list, whatever its weekday.
                    do
                    {
                        testDate = testDate.AddDays(1);
                        tempHoliday = checkInHolidayList(testDate, HolidayList);
                    }
                    while (tempHoliday == IsHoliday.Holiday);
                }
            }

            // The date reached here is never a listed holiday, so Holiday means only Saturday or
            // Sunday, and callers then add a day and call again. Example: a Friday holiday moves
            // testDate to Saturday and Holiday is returned; the caller retries with Sunday and
            // gets Holiday again, and then Monday returns NoHoliday.
            switch (testDate.DayOfWeek)
            {
                case DayOfWeek.Saturday:
                case DayOfWeek.Sunday:
                    return IsHoliday.Holiday;
                default:
                    return IsHoliday.NoHoliday;
            }
        }

        /// <summary>
        /// Function to calculate ON & TN dates
        /// </summary>
        /// <param name="systemDate"></param>
        /// <param name="ONDate"></param>
        /// <param name="TNDate"></param>
        /// <returns>
        /// 0               Error
        /// 1               Success
        /// </returns>
        public int CalculateONandTNDate(string queryPart, DateTime SystemDate, ref DateTime ONDate, ref DateTime TNDate)
        {
            // Returns 1 once both dates are set. When an exception is caught and logged it returns
            // 0, and ONDate may already hold its new value.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                IsHoliday tempHoliday = IsHoliday.NoHoliday;

                // ON is the first date after SystemDate that checkIfHoliday accepts. A day is
                // added before the first check, so SystemDate itself never qualifies. With no
                // holidays and SystemDate on a Thursday, ONDate is Friday.
                ONDate = SystemDate;
                do
                {
                    ONDate = ONDate.AddDays(1);
                    tempHoliday = checkIfHoliday(queryPart, ref ONDate);
                }
                while (tempHoliday == IsHoliday.Holiday);

                // TN repeats the search from ON under the same filter, so TN is always later than
                // ON. Continuing the example, Saturday and Sunday return Holiday and TNDate lands
                // on Monday.
                TNDate = ONDate;
                do
                {
                    TNDate = TNDate.AddDays(1);
                    tempHoliday = checkIfHoliday(queryPart, ref TNDate);
                }
                while (tempHoliday == IsHoliday.Holiday);
                return 1;
            }
            catch (System.Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                return 0;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        // For IRS
        public int CalculateONandTNDate1(string queryPart, DateTime SystemDate, ref DateTime ONDate, ref DateTime TNDate)
        {
            // Same search as CalculateONandTNDate, except that the ON step ignores queryPart and
            // uses a fixed GBP filter while the TN step uses queryPart. Returns 1 on success and 0
            // after logging an exception.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                IsHoliday tempHoliday = IsHoliday.NoHoliday;

                ONDate = SystemDate;
                do
                {
                    ONDate = ONDate.AddDays(1);
                    tempHoliday = checkIfHoliday(@"HolidayCcy = 'GBP'", ref ONDate);
                }
                while (tempHoliday == IsHoliday.Holiday);

                TNDate = ONDate;
                do
                {
                    TNDate = TNDate.AddDays(1);
                    tempHoliday = checkIfHoliday(queryPart, ref TNDate);
                }
                while (tempHoliday == IsHoliday.Holiday);
                return 1;
            }
            catch (System.Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                return 0;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        //for IRS Checking for Last working day of the month
        private int IsLastWorkingDayOfMonth(DateTime InDate)
        {
            // Returns 1 when InDate equals the last working day of its month under the GBP and USD
            // holiday lists, otherwise 0. AddMonths uses the result to decide whether to roll to
            // month end.
            int day, month, year;

            IsHoliday tempHoliday = IsHoliday.NoHoliday;
            DataTable HolidayList = new DataTable();

            day = InDate.Day;
            month = InDate.Month;
            year = InDate.Year;

            // The boolean result is not checked; whatever the table holds is used as the holiday
            // list.
            ObjDatabase.getHolidayList(@"HoliDayCcy in ('GBP','USD')", ref HolidayList);

            DateTime CurDate;
            // PayDays starts at the last calendar day of the month and is walked backwards. Every
            // later candidate date is rebuilt from year, month and PayDays as a year-month-day
            // string.
            Int32 PayDays = daysInMonth(month, year);
            CurDate = Convert.ToDateTime(year.ToString() + "-" + month.ToString() + "-" + PayDays.ToString());
            tempHoliday = checkInHolidayList(CurDate, HolidayList);
            if (tempHoliday == IsHoliday.Holiday)
            {
                // Steps back one day at a time while the date is a listed holiday, so a run of
                // month-end holidays is skipped in full.
                do
                {
                    PayDays--;
                    CurDate = Convert.ToDateTime(year.ToString() + "-" + month.ToString() + "-" + PayDays.ToString());
                    tempHoliday = checkInHolidayList(CurDate, HolidayList);
                }
                while (tempHoliday == IsHoliday.Holiday);
            }

            // Weekend pull-back: Sunday moves two days and Saturday one day back to the Friday,
            // and that Friday is not checked against the holiday list again. Example: August 2024
            // ends on Saturday 31, so PayDays becomes 30, a Friday.
            switch (CurDate.DayOfWeek)
            {
                case DayOfWeek.Sunday:
                    {
                        PayDays -= 2;                       
                        break;
                    }
                case DayOfWeek.Saturday:
                    {                        
                        PayDays -= 1;
                        break;
                    }
            }

            CurDate = Convert.ToDateTime(year.ToString() + "-" + month.ToString() + "-" + PayDays.ToString());
            // The comparison includes the time of day, so InDate must be a midnight value to match
            // the rebuilt date.
            if (InDate.Equals(CurDate))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }



        /// <summary>
        /// Adds days/month/years to the Inputed dates
        /// The added days/month/years will be pushed to the next
        /// input date and the process is repeated; and the outputs 
        /// are stored on the outputArray.  
        /// </summary>
        /// <param name="TestDate">testDate</param>
        /// <param name="PayDate">next input dates</param>
        /// <param name="add">d/m/y to add day/month/year </param>
        /// <param name="addNo">value to be added to the date </param>
        /// <param name="outDate">Outputs</param>

        private void AddDayMonthYear(DateTime TestDate, DateTime[] PayDate, char add, Double[] addNo, DateTime[] outDate)
        {           
            // Chained offsets: output 0 is TestDate moved by addNo[0], and each later output i is
            // PayDate[i-1] moved by addNo[i], not the previous output. PayDate[i] is read on every
            // pass, so PayDate needs at least addNo.Length elements. Example in 'm' mode: TestDate
            // 15 Jan, PayDate 15 Apr and 15 Jul, addNo 3 and 3 give 15 Apr and 15 Jul. Any other
            // mode letter returns at once and leaves outDate untouched.
            DateTime nextDate = TestDate;
            for (int i = 0; i < addNo.Length; i++)
            {
                if (add == 'd')
                {
                    //For ED
                    outDate[i] = nextDate.AddDays(addNo[i]);
                    nextDate = PayDate[i];
                }
                else if (add == 'm')
                {
                    // Convert.ToInt16 rounds the double to the nearest whole number, with halves
                    // going to the even neighbour, so 2.5 adds 2 months and 3.5 adds 4.
                    outDate[i] = nextDate.AddMonths((int)Convert.ToInt16(addNo[i]));
                    nextDate = PayDate[i];
                }
                else if (add == 'y')
                {
                    outDate[i] = nextDate.AddYears((int)Convert.ToInt16(addNo[i]));
                    nextDate = PayDate[i];
                }
                else
                {
                    return;
                }
            }
        }

        // For IRS
        private void AddDayMonthYear1(DateTime TestDate, char Add, Double[] AddNo, DateTime[] OutDate)
        {            
            // Not chained: nextDate never changes, so every output is offset from TestDate. AddNo
            // holds fractions of a year, which each branch multiplies by 12.
            int day = TestDate.Day;
            int month = TestDate.Month;
            int year = TestDate.Year;

            int years12;
            int months12;

            DateTime nextDate = TestDate;
            for (int i = 0; i < AddNo.Length; i++)
            {               
                if (Add == 'd')
                {                   
                    // In 'd' mode the scaled value is added as days, so 0.5 adds 6 days.
                    OutDate[i] = nextDate.AddDays(AddNo[i] * 12);    
                }
                else if (Add == 'm')
                {
                    // The cast truncates toward zero: 0.25 gives 3 months, 1.5 gives 18, and 0.1
                    // gives 1 rather than 1.2.
                    int m = (int)(AddNo[i] * 12);

                    years12 = m / 12;
                    months12 = m % 12;

                    // Months are added before years, which can land on a different day than adding
                    // all the months at once when a month end is clamped. Example: from 31 Aug
                    // 2022 with 1.5, six months give 28 Feb 2023 and one more year gives 28 Feb
                    // 2024, whereas AddMonths(18) gives 29 Feb 2024.
                    OutDate[i] = nextDate.AddMonths(months12);
                    OutDate[i] = OutDate[i].AddYears(years12); 
                }
                else if (Add == 'y')
                {                  
                    // In 'y' mode the scaled value is added as years, so 1 adds 12 years.
                    OutDate[i] = nextDate.AddYears((int)(AddNo[i] * 12));
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Function 1 for IRS Fixed [the assumption is that we have the dates of T + 1 year is possible]
        /// </summary>
        /// <param name="FixingStartDate"></param>
        /// <param name="PaymentDate"></param>
        /// <returns></returns>
        public void CalculateFixedIRSSchedule(DateTime FixingStartDate, ref DateTime[] PaymentDate)
        {
            // Semiannual fixed leg: AddP holds 0.5, 1.0, 1.5 and so on, so payment i falls 6 × (i
            // + 1) months after FixingStartDate, always measured from the start date. An empty
            // PaymentDate makes AddP[0] throw, and the exception is logged.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                DateTime[] tempPaymentDate = new DateTime[PaymentDate.Length];                

                double[] AddP = new double[PaymentDate.Length];
                AddP[0] = 0.5;                                      //set to began at 6 months later
                for (int i = 1; i < PaymentDate.Length; i++)
                {
                    AddP[i] = AddP[i - 1] + 0.5;                    // add 6 months to the next
                }

                char Add = 'm';                                      // to 'm'
                AddDayMonthYear1(FixingStartDate, Add, AddP, tempPaymentDate);
                // AdjustModefiedFollowing assigns its input array to the ref parameter, so
                // PaymentDate ends up referring to tempPaymentDate, which now holds the adjusted
                // dates. The caller must read the result through its ref variable, not through any
                // other reference to the array it passed in.
                AdjustModefiedFollowing(@"HolidayCcy in ('GBP', 'USD')", tempPaymentDate, ref PaymentDate);             //convert the dates using the Mod Following (GST Convention)

                return;
            }
            catch (System.Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                return;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Function 2 for IRS Float [the assumption is that we have the dates of T + 1 year is possible]
        /// </summary>
        /// <param name="FixingStartDate"></param>
        /// <param name="FlPaymentDate"></param>
        /// <param name="FlFixingEndDate"></param>
        /// <returns></returns>

        public void CalculateFloatIRSschedule(DateTime FixingStartDate, ref DateTime[] FlPaymentDate, ref DateTime[] FlFixingEndDate)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Holds 0.25, 0.5, 0.75 and so on, which AddDayMonthYear1 turns into 3, 6, 9
                // months; 1.0 becomes one year and zero months.
                Double[] AddP = new Double[FlPaymentDate.Length];
                AddP[0] = 0.25;                                      //set to begin at 3 months later
                for (int i = 1; i < FlPaymentDate.Length; i++)
                {
                    AddP[i] = AddP[i - 1] + 0.25;                    // add 3 months to the next
                }
                char Add = 'm';                                      // to 'm'
                DateTime[] tempFlPaymentDate = new DateTime[FlPaymentDate.Length];
                AddDayMonthYear1(FixingStartDate, Add, AddP, tempFlPaymentDate);
                // After this call FlPaymentDate refers to tempFlPaymentDate with the adjusted
                // dates. The fixing-end pass below reads them, so it has to run after this
                // adjustment.
                AdjustModefiedFollowing("HolidayCcy in ('GBP', 'USD')", tempFlPaymentDate, ref FlPaymentDate);             //convert the dates using the Mod Following (GST Convention)
                

                double[] AddFing = new Double[FlFixingEndDate.Length];
                for (int i = 0; i < FlFixingEndDate.Length; i++)
                {
                    AddFing[i] = 3;                    // for IRS Float the gap between payment & fixing end date is 3 months
                }
                Add = 'm';                                      // to 'm'
                DateTime[] tempMatFixingDateIRSFloat = new DateTime[FlFixingEndDate.Length];
                // Fixing end 0 is FixingStartDate plus 3 months, and fixing end i is adjusted
                // payment i − 1 plus 3 months. Example: start 15 Jan with payments 15 Apr and 15
                // Jul gives raw fixing ends 15 Apr and 15 Jul. FlPaymentDate needs at least as
                // many elements as FlFixingEndDate.
                AddDayMonthYear(FixingStartDate, FlPaymentDate, Add, AddFing, tempMatFixingDateIRSFloat);
                AdjustModefiedFollowing("HolidayCcy in ('GBP', 'USD')", tempMatFixingDateIRSFloat, ref FlFixingEndDate);            //convert the dates using the Mod Following (GST Convention)


                return;
            }
            catch (System.Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                return;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        /// <summary>
        /// Function 3 for generating the days aggregated from the FixingStartDate.
        /// The days s calculated by 30/360 convention
        /// </summary>
        /// <param name="FixingStartDate"></param>
        /// <param name="FixedPayementDate"></param>
        /// <param name="DaystoDepoMat"></param>
        /// <returns></returns>
        private void Calculate30By360FixedDaysToDepoMat(DateTime FixingStartDate, DateTime[] FixedPayementDate, double[] DaystoDepoMat)
        {
            // 30/360 day counts. Element 0 runs from FixingStartDate to the first payment, and
            // each later element runs from the previous payment to the current one. Each count is
            // 360 per year of difference, plus 30 per month of difference, plus the difference of
            // the day numbers.
            String PayDateDate;

            int year = FixingStartDate.Year;

            // Only the year and month parts are set here; the day part is added below, once both
            // day numbers have been capped.
            DaystoDepoMat[0] = (FixedPayementDate[0].Year - FixingStartDate.Year) * 360 + (FixedPayementDate[0].Month - FixingStartDate.Month) * 30;
            int IntialPayDay = FixingStartDate.Day;
            // Day 31, and 28 or 29 February, count as day 30. The code parses 30 March of the year
            // and takes its Day, which is always 30, so 28 February is capped even in a leap year.
            if ((FixingStartDate.Day == 31) || (FixingStartDate.Month == 2 && (FixingStartDate.Day == 29 || FixingStartDate.Day == 28)))
            {
                PayDateDate = (year).ToString() + "-" + 3.ToString() + "-" + 30.ToString();
                DateTime initalDate = Convert.ToDateTime(PayDateDate);
                IntialPayDay = initalDate.Day;
            }

            year = FixedPayementDate[0].Year;

            Int32 PayDay = FixedPayementDate[0].Day;
            if ((FixedPayementDate[0].Day == 31) || (FixedPayementDate[0].Month == 2 && (FixedPayementDate[0].Day == 29 || FixedPayementDate[0].Day == 28)))
            {
                PayDateDate = (year).ToString() + "-" + 3.ToString() + "-" + 30.ToString();
                DateTime secondDate = Convert.ToDateTime(PayDateDate);
                PayDay = secondDate.Day;
            }

            // Example: start 15 Jan 2024 and first payment 15 Jul 2024 give 0 × 360 + 6 × 30 + 0 =
            // 180.
            DaystoDepoMat[0] = DaystoDepoMat[0] + Convert.ToDouble(PayDay - IntialPayDay);

            for (int i = 1; i < FixedPayementDate.Length; i++)
            {
                // The year and month differences for later periods are taken here, before the next
                // loop rewrites capped dates, because that rewrite replaces the whole date with 30
                // March of its year.
                DaystoDepoMat[i] = (FixedPayementDate[i].Year - FixedPayementDate[i - 1].Year) * 360 + (FixedPayementDate[i].Month - FixedPayementDate[i - 1].Month) * 30;
            }

            for (int i = 0; i < FixedPayementDate.Length; i++)
            {
                year = FixedPayementDate[i].Year;

                if ((FixedPayementDate[i].Day == 31) || (FixedPayementDate[i].Month == 2 && (FixedPayementDate[i].Day == 29 || FixedPayementDate[i].Day == 28)))
                {
                    PayDateDate = (year).ToString() + "-" + 3.ToString() + "-" + 30.ToString();
                    // This writes into the caller's FixedPayementDate array, so capped entries
                    // come back as 30 March of their year; after this point only their Day is
                    // used.
                    FixedPayementDate[i] = Convert.ToDateTime(PayDateDate);
                }
            }

            for (int i = 1; i < FixedPayementDate.Length; i++)
            {
                // Example: payments 31 Jul 2024 and 31 Jan 2025 give 360 − 180 = 180 for year and
                // month; both days count as 30, so the total is 180.
                DaystoDepoMat[i] = DaystoDepoMat[i] + (FixedPayementDate[i].Day - FixedPayementDate[i - 1].Day);
            }

        }
        /// <summary>
        /// Actual calendar days from FixingStartDate to each payment, with TotalDays keeping any
        /// time-of-day difference as a fraction. The output array needs at least
        /// FlPayementDate.Length elements.
        /// </summary>
        private void CalculateFloatDaysToPayment(DateTime FixingStartDate, DateTime[] FlPayementDate, double[] FloatIRSDaystoPayment)
        {
            for (int i = 0; i < FlPayementDate.Length; i++)
            {
                FloatIRSDaystoPayment[i] = (FlPayementDate[i] - FixingStartDate).TotalDays;
            }
        }
        /// <summary>
        /// Actual calendar days from FixingStartDate to each fixing end date, with fractions for
        /// any time-of-day difference.
        /// </summary>
        private void CalculateFloatDaysToDepoMat(DateTime FixingStartDate,
                              DateTime[] FlFixingEndDate, double[] FloatIRSDaystoDepoMat)
        {
            for (int i = 0; i < FlFixingEndDate.Length; i++)
            {
                FloatIRSDaystoDepoMat[i] = (FlFixingEndDate[i] - FixingStartDate).TotalDays;
            }
        }

        /// <summary>
        /// Function 4 for generating the PAYMENT SCHELUDLE for IRS for ED
        /// </summary>
        /// <param name="testDate"></param>
        /// <param name="add"></param>
        /// <param name="addNo"></param>
        /// <param name="outDate"></param>
        /// <returns></returns>
        /// 

        private void AddDayMonthYear2(DateTime[] testDate, char add, Double[] addNo, DateTime[] outDate)
        {
            // Each output is offset from the input at the same index: output i is testDate[i]
            // moved by addNo[i], because nextDate advances to testDate[i + 1] after each step.
            // testDate needs at least addNo.Length elements.
            int day = testDate[0].Day;
            int month = testDate[0].Month;
            int year = testDate[0].Year;

            string myDate = "";

            DateTime nextDate = testDate[0];
            int index = 0;
            for (int i = 0; i < addNo.Length; i++)
            {                
                // In 'd' mode the day count is used up month by month. The rest of the start month
                // is subtracted first, then whole months, and once fewer than 28 days remain they
                // set the day number. addNo[i] is overwritten along the way, so the caller's array
                // changes.
                if (add == 'd')
                {
                    index = nextDate.Day;

                    month = nextDate.Month;
                    year = nextDate.Year;
                    day = daysInMonth(month, nextDate.Year) - index + 1;

                    index = 1;
                    do
                    {
                        month = month + 1;
                        if (month > 12)
                        {
                            year = year + 1;
                            month = month - 12;
                        }

                        addNo[i] = addNo[i] - day;
                        day = daysInMonth(month, year);
                        if ((addNo[i] < 28) && (addNo[i] > 0))
                        {
                            index = index + (int)addNo[i];
                        }
                    }
                    while (addNo[i] > 0); 

                    myDate = year.ToString() + "-" + month.ToString() + "-" + index.ToString();
                    outDate[i] = Convert.ToDateTime(myDate);
                    nextDate = testDate[i];

                    if (i >= addNo.Length - 1)
                    {
                        break;
                    }
                    nextDate = testDate[i + 1];
                }
                else if (add == 'm')
                {                    
                    // The cast truncates the double. CalculateEDFschedule passes 3, so each result
                    // is the adjusted payment date plus three months, with AddMonths clamping day
                    // 31 to a shorter month's last day.
                    outDate[i] = nextDate.AddMonths((int)addNo[i]);
                    if (i >= addNo.Length - 1)
                    {
                        break;
                    }
                    nextDate = testDate[i+1];
                }
                else if (add == 'y')
                {                    
                    outDate[i] = nextDate.AddYears((int)addNo[i]);
                    if (i >= addNo.Length - 1)
                    {
                        break;
                    }
                    nextDate = testDate[i + 1];
                }
                else
                {
                    return;
                }                
            }
        }       
        
        /// <summary>
        /// Sets each output to its input plus 91 days. endDate is recomputed from paystart on every
        /// pass, so the first pass subtracts the length of the month after paystart and the other
        /// two subtract zero; adding the remainder to endDate lands on paystart + 91. Example: 15
        /// Mar 2024 gives 14 Jun 2024. outDates needs at least inDates.Length elements.
        /// </summary>
        private void add91(DateTime[] inDates, DateTime[] outDates) 
        {            
            double[] dateInt = new double[inDates.Length];
            for (int i = 0; i < dateInt.Length; i++)
            {
                dateInt[i] = 91;
            }

            DateTime paystart = new DateTime();
            DateTime stDate = new DateTime();
            DateTime endDate = new DateTime();

            for (int i = 0; i < dateInt.Length; i++)
            {
                paystart = inDates[i];
                stDate = paystart;

                int count1 = 3;
                while (count1 != 0)
                {
                    count1--;
                    endDate = paystart.AddMonths(1);
                    dateInt[i] = dateInt[i] - (endDate - stDate).TotalDays;
                    stDate = endDate;
                }
                outDates[i] = endDate.AddDays(dateInt[i]);
            }
        }

        /// <summary>
        /// Builds a chained schedule in outDate that starts with testDate itself, and the same
        /// chain one step ahead in outDate1. CalculateEDFschedule uses only 'm' mode. addNo must be
        /// non-empty, and both output arrays need addNo.Length elements.
        /// </summary>
        private void AddDayMonthYear3(DateTime testDate, char add, Double[] addNo, DateTime[] outDate, DateTime[] outDate1)
        {
            int month = testDate.Month;

            DateTime nextDate = new DateTime();

            DateTime stDate = new DateTime();
            DateTime endDate = new DateTime();

            nextDate = testDate;

            int i;
            int count1 = 3;

            outDate[0] = testDate;

            for (i = 1; i < addNo.Length; i++)
            {
                stDate = nextDate;
                if (add == 'd')
                {
                    //For ED

                    count1 = 3;
                    while (count1 != 0)
                    {
                        count1--;
                        endDate = nextDate.AddMonths(month);


                        addNo[i - 1] = addNo[i - 1] - (endDate - stDate).TotalDays;
                        stDate = endDate;
                        nextDate = endDate;
                    }

                    outDate[i] = endDate.AddDays(addNo[i - 1]);
                    nextDate = outDate[i];
                }
                else if (add == 'm')
                {
                    // In 'm' mode each date adds months to the previous output. A source date on
                    // day 30 is replaced by the month end of the shifted month.
                    outDate[i] = nextDate.AddMonths((int)addNo[i]);
                   
                    // Example: from 30 Apr, three months give 30 Jul, which is replaced by 31 Jul.
                    // From 30 Nov 2023, AddMonths gives 29 Feb 2024, already the month end. Once a
                    // date sits on day 31 this rule no longer applies, and AddMonths clamps
                    // instead.
                    if (nextDate.Day == 30)
                    {
                        outDate[i] = new DateTime(outDate[i].Year, outDate[i].Month, daysInMonth(outDate[i].Month, outDate[i].Year));
                    }

                    nextDate = outDate[i];
                }                
                else if (add == 'y')
                {
                    outDate[i] = nextDate.AddYears((int)addNo[i]);
                    nextDate = outDate[i];
                }
                else
                {
                    return;
                }
                // outDate1 gets the chained date one step behind, so outDate1[k] equals
                // outDate[k+1]. In 'm' mode the last slot of outDate1 is written after the loop,
                // one step after the last output.
                outDate1[i - 1] = nextDate;
            }

            // After the loop i equals addNo.Length, so i − 1 indexes the last slot, and both last
            // slots are rebuilt from nextDate, the last chained date.
            if (add == 'm')
            {                
                outDate[i - 1] = nextDate.AddMonths((int)addNo[i - 1]);
                outDate1[i - 1] = outDate[i - 1].AddMonths((int)addNo[i - 1]);
            }

            if (add == 'd')
            {
                // For ED Last Schedule
                count1 = 3;
                stDate = nextDate;
                while (count1 != 0)
                {
                    count1--;
                    endDate = nextDate.AddMonths(1);
                    addNo[i - 1] = addNo[i - 1] - (endDate - stDate).TotalDays;
                    
                    stDate = endDate;
                    nextDate = endDate;                   
                }
                outDate[i - 1] = endDate.AddDays(addNo[i - 1]);
            }
        }

        /// <summary>
        /// Function 5 for checking the following 31 days 
        /// and get third Wed if any third Wednesday falls between the paydates
        /// </summary>
        /// <param name="val"></param>
        /// <param name="tempFlPaymentDate"></param>
        /// <param name="tempFlPaymentDate1"></param>
        /// 
        private void IsThirdWednesDay(int val, DateTime[] tempFlPaymentDate, DateTime[] tempFlPaymentDate1)
        {
            // Finds the third Wednesday of each input's month. With Sunday as 0, a month starting
            // on weekday d before Thursday has it on day 18 − d, and one starting Thursday to
            // Saturday has it on day 25 − d. With val 0 each result is then moved back two
            // business days; any other val keeps the third Wednesday itself.
            if (val == 0)
            {
                //first
                string myDate;
                DateTime nextDate;
                DayOfWeek d;

                // Sized from the output array but indexed by the input, so tempFlPaymentDate1
                // needs at least tempFlPaymentDate.Length elements.
                DateTime[] getNewDate = new DateTime[tempFlPaymentDate1.Length];
                for (int i = 0; i < tempFlPaymentDate.Length; i++)
                {
                    myDate = tempFlPaymentDate[i].Year.ToString() + "-" +
                            tempFlPaymentDate[i].Month.ToString() + "-" +
                            1.ToString();
                    nextDate = Convert.ToDateTime(myDate);

                    d = nextDate.DayOfWeek;
                    if (d < DayOfWeek.Thursday)
                    {
                        int j = (int)d;
                        j = j + 1;

                        // DayOfWeek serves only as an integer holder: (DayOfWeek)19 − j yields 19
                        // − j, which is read back with (int)d. Example: 1 May 2024 is a Wednesday
                        // (3), so j is 4 and the day is 15.
                        d = (DayOfWeek)19 - j;
                    }
                    else
                    {
                        int j = (int)d;
                        j = j + 1;

                        // Example: 1 June 2024 is a Saturday (6), so j is 7 and the day is 19, the
                        // third Wednesday.
                        d = (DayOfWeek)26 - j;
                    }

                    myDate = tempFlPaymentDate[i].Year.ToString() + "-" +
                            tempFlPaymentDate[i].Month.ToString() + "-" + ((int)d).ToString();
                    getNewDate[i] = Convert.ToDateTime(myDate);
                }

                //second
                int deductOrigDate = 2;

                DataTable HolidayList = new DataTable();
                // Business days for the step back are judged against GBP holidays only.
                ObjDatabase.getHolidayList(@"HolidayCcy = 'GBP'", ref HolidayList);

                IsHoliday tempHoliday;
                for (int i = 0; i < tempFlPaymentDate.Length; i++)
                {
                    tempFlPaymentDate1[i] = getNewDate[i];
                    DateTime tempDate = tempFlPaymentDate1[i];
                    tempHoliday = checkInHolidayList(tempDate, HolidayList);
                    d = tempDate.DayOfWeek;
                    // Counts back two days that are neither GBP holidays nor weekends, passing
                    // over any others. Example: a third Wednesday of 20 Mar 2024 gives Tuesday 19
                    // and then Monday 18 Mar, if neither is listed.
                    while (deductOrigDate != 0)
                    {
                        tempFlPaymentDate1[i] = tempFlPaymentDate1[i].AddDays(-1);
                        tempDate = tempFlPaymentDate1[i];
                        tempHoliday = checkInHolidayList(tempDate, HolidayList);
                        d = tempDate.DayOfWeek;

                        if (tempHoliday == IsHoliday.NoHoliday)
                        {
                            if (d != DayOfWeek.Saturday && d != DayOfWeek.Sunday)
                            {
                                deductOrigDate--;
                            }

                        }
                    }
                    // Reset so that the next date again steps back two business days.
                    deductOrigDate = 2;
                }
            }

            else
            {
                DateTime nextDate;
                DayOfWeek d;
                string myDate;
                for (int i = 0; i < tempFlPaymentDate.Length; i++)
                {
                    myDate = tempFlPaymentDate[i].Year.ToString() + "-" +
                            tempFlPaymentDate[i].Month.ToString() + "-" +
                            1.ToString();
                    nextDate = Convert.ToDateTime(myDate);

                    d = nextDate.DayOfWeek;
                    if (d < DayOfWeek.Thursday)
                    {
                        int j = (int)d;
                        j = j + 1;

                        d = (DayOfWeek)19 - j;
                    }
                    else
                    {
                        int j = (int)d;
                        j = j + 1;

                        d = (DayOfWeek)26 - j;
                    }

                    myDate = tempFlPaymentDate[i].Year.ToString() + "-" +
                            tempFlPaymentDate[i].Month.ToString() + "-" + ((int)d).ToString();
                    tempFlPaymentDate1[i] = Convert.ToDateTime(myDate);
                }
            }
        }

        /// <summary>
        /// Function 6 for generating the schedule for ED payment & maturity dates
        /// </summary>
        /// <param name="ToThirdWed"></param>
        /// <param name="FixingStartDate"></param>
        /// <param name="FlPaymentDate"></param>
        /// <param name="FlFixingEndDate"></param>
        /// <param name="MatLIBfrmMatED"></param>
        /// <returns></returns>
        public void CalculateEDFschedule(int ToThirdWed, DateTime FixingStartDate, ref DateTime[] FlPaymentDate, ref DateTime[] FlFixingEndDate, 
                                                            ref DateTime[] MatLIBfrmMatED)
        {
            // Builds quarterly ED dates from FixingStartDate. Payment dates fall on third
            // Wednesdays, fixing ends either 91 days later or on third Wednesdays of the shifted
            // chain, and MatLIBfrmMatED three months after each adjusted payment. Every pass
            // adjusts under GBP and USD holidays. The helpers size their loops from addMonth, so
            // FlFixingEndDate and MatLIBfrmMatED need at least FlPaymentDate.Length elements.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                DateTime[] tempMatED = new DateTime[FlPaymentDate.Length];                
                DateTime[] tempFlPaymentDate1 = new DateTime[FlPaymentDate.Length];
                
                DateTime[] tempMatEDF = new DateTime[FlFixingEndDate.Length];
                DateTime[] tempMatEDF1 = new DateTime[FlFixingEndDate.Length];                
                
                DateTime[] tempMatLIBfrmMatED = new DateTime[MatLIBfrmMatED.Length];

                double[] addMonth =new double[FlPaymentDate.Length];

                char Add;                

                // Partial ED
                if (ToThirdWed == 0)
                {
                    Add = 'm';                                                           // to 'm'
                    for (int i = 0; i < addMonth.Length; i++)
                    {
                        addMonth[i] = 3;
                    }
                    AddDayMonthYear3(FixingStartDate, Add, addMonth, tempMatED, tempMatEDF);

                    // Mode 1 keeps the third Wednesday itself, without the two-business-day step
                    // back.
                    IsThirdWednesDay(1, tempMatED, tempFlPaymentDate1);
                    // AdjustModefiedFollowing writes into its input array, so the 91-day fixing
                    // ends must be taken from tempFlPaymentDate1 before the payment dates are
                    // adjusted.
                    add91(tempFlPaymentDate1, tempMatEDF1);
                       
                    AdjustModefiedFollowing(@" HolidayCcy in ('GBP', 'USD') ", tempFlPaymentDate1, ref FlPaymentDate);             //convert the dates using the Mod Following (GST Convention)
                    AdjustModefiedFollowing(@" HolidayCcy in ('GBP', 'USD') ", tempMatEDF1, ref FlFixingEndDate);                  //convert the dates using the Mod Following (GST Convention)

                }
                else
                {
                    // LIBOR
                    Add = 'm';                                                           // to 'm'
                    for (int i = 0; i < addMonth.Length; i++)
                    {
                        addMonth[i] = 3;
                    }
                    AddDayMonthYear3(FixingStartDate, Add, addMonth, tempMatED, tempMatEDF);

                    IsThirdWednesDay(1, tempMatED, tempFlPaymentDate1);
                    // Here fixing ends are the third Wednesdays of the months in tempMatEDF, the
                    // chain that runs one step ahead.
                    IsThirdWednesDay(1, tempMatEDF, tempMatEDF1);

                    AdjustModefiedFollowing(@" HolidayCcy in ('GBP', 'USD') ", tempFlPaymentDate1, ref FlPaymentDate);             //convert the dates using the Mod Following (GST Convention)
                    AdjustModefiedFollowing(@" HolidayCcy in ('GBP', 'USD') ", tempMatEDF1, ref FlFixingEndDate);                  //convert the dates using the Mod Following (GST Convention)
                }

                for (int i = 0; i < addMonth.Length; i++)
                {
                    addMonth[i] = 3;
                }
                Add = 'm';                                              
                // FlPaymentDate now refers to tempFlPaymentDate1 with adjusted dates, so each
                // maturity is an adjusted payment date plus three months. This pass must follow
                // the payment adjustment.
                AddDayMonthYear2(FlPaymentDate, Add, addMonth, tempMatLIBfrmMatED);

                AdjustModefiedFollowing(@" HolidayCcy in ('GBP', 'USD') ", tempMatLIBfrmMatED, ref MatLIBfrmMatED);             //convert the dates using the Mod Following (GST Convention)

                return;
            }
            catch (System.Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                return;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Function to calculate LIBDepoDates
        /// </summary>
        /// <param name="MaturityED"></param>
        /// <param name="MatLIBfrmMatED"></param>
        /// <param name="LIBDepoDays"></param>
        /// <returns></returns>
        private void CalculateLIBDepoDays(DateTime[] MaturityED,
                                        DateTime[] MatLIBfrmMatED, double[] LIBDepoDays)
        {
            // Calendar days from each ED maturity to the deposit maturity at the same index; both
            // other arrays need at least MaturityED.Length elements. Example: 19 Jun 2024 to 19
            // Sep 2024 gives 92.
            for (int i = 0; i < MaturityED.Length; i++)
            {
                LIBDepoDays[i] = (MatLIBfrmMatED[i] - MaturityED[i]).TotalDays;
            }
        }

        /// <summary>
        /// Function to add weeks
        /// </summary>
        /// <param name="FixingStartDate"></param>
        /// <param name="HardMatWeeks"></param>
        /// <param name="DateMatWeeks"></param>
        private void AddWeeks(DateTime FixingStartDate,
                                   Double[] HardMatWeeks, DateTime[] DateMatWeeks)
        {
            // Element i is FixingStartDate plus HardMatWeeks[i] × (i + 1) days, always from the
            // start, so values 7 and 7 give one and two weeks. CalculateLIBORschedule passes a
            // single 7.
            int day = FixingStartDate.Day;
            int month = FixingStartDate.Month;
            int year = FixingStartDate.Year;

            DateTime nextDate = FixingStartDate;
            for (int i = 0; i < HardMatWeeks.Length; i++)
            {                   
               DateMatWeeks[i] = nextDate.AddDays(HardMatWeeks[i] * (i+1));                    
            }
        }

        /// <summary>
        /// Function to add Months for generating LIBOR dates schedules  
        /// </summary>
        /// <param name="FixingStartDate"></param>
        /// <param name="HardMatMonths"></param>
        /// <param name="DateMatMonths"></param>
        /// 
        private void AddMonths(DateTime FixingStartDate,
                                   Double[] HardMatMonths, DateTime[] DateMatMonths)
        {
            // HardMatMonths holds years, and nextDate never moves, so every element counts from
            // FixingStartDate. If the start is its month's last working day, the result is the
            // target month's last calendar day. Otherwise the day number is kept, except that a
            // day of 29 or more going to February becomes February's last day.
            DateTime nextDate;
            string myDate;

            int year = 0;
            int month = 0;

            nextDate = FixingStartDate;

            for (int i = 0; i < HardMatMonths.Length; i++)
            {
                // Years become months through a truncating cast and are then split: 1/12 gives 1
                // month, and 18/12 gives 1 year and 6 months.
                int val = (int)(HardMatMonths[i] * 12);

                int years = val / 12;
                int months = val % 12;

                month = nextDate.Month + months;
                year = nextDate.Year + years;

                // months is at most 11, so the sum is at most 23 and one wrap into the next year
                // is enough. Example: a November start plus 3 months gives 14, which becomes
                // February of the next year.
                if (month > 12)
                {
                    month = month - 12;
                    year = year + 1;
                }

                // Example: 29 Sep 2023 is a Friday before a Saturday month end, so if neither day
                // is listed it is the last working day. 5/12 then gives 29 Feb 2024, and 2/12
                // gives 30 Nov 2023.
                if (IsLastWorkingDayOfMonth(FixingStartDate) == 1)
                {
                    myDate = year.ToString() + "-" + month.ToString() + "-" + daysInMonth(month, year).ToString();
                    DateMatMonths[i] = Convert.ToDateTime(myDate);
                }
                else
                {
                    if (month == 2 && nextDate.Day >= 29)
                    {
                        myDate = year.ToString() + "-" + month.ToString() + "-" + daysInMonth(month, year).ToString();
                        DateMatMonths[i] = Convert.ToDateTime(myDate);

                    }
                    else
                    {
                        // Example: a start of 15 Nov 2023 with 3/12 gives 15 Feb 2024.
                        myDate = year.ToString() + "-" + month.ToString() + "-" + nextDate.Day.ToString();
                        DateMatMonths[i] = Convert.ToDateTime(myDate);
                    }
                }
            }
        }

        /// <summary>
        /// Function to Get the schedule
        /// </summary>
        /// <param name="FixingStartDate">Fixing Start Date</param>
        /// <param name="ONDate">ON Date</param>
        /// <param name="TNDate">TN Date</param> 
        /// <param name="MaturityLIBOR">Maturity</param>  
        public void CalculateLIBORschedule(DateTime FixingStartDate,
                                           DateTime ONDate, DateTime TNDate, DateTime[] MaturityLIBOR)
        {
            // Fills the caller's MaturityLIBOR array in place. Slot 0 holds ON and slot 1 holds
            // TN. Slot 2 is one week after TN, adjusted under USD holidays only, and each slot k
            // from 3 on is k − 2 months after FixingStartDate, adjusted under GBP and USD.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                double[] addWeek = new Double[1];
                for (int i = 0; i < addWeek.Length; i++)
                {
                    addWeek[i] = 7;
                }

                // Slots 0 to 2 hold ON, TN and the week, which leaves MaturityLIBOR.Length − 3
                // month slots. A length below 3 makes this allocation throw, and the exception is
                // logged.
                double[] addMonth = new Double[MaturityLIBOR.Length - 3];
                for (int i = 0; i < addMonth.Length; i++)
                {
                    // Fractions of a year: for a 6-element MaturityLIBOR this gives 1/12, 2/12 and
                    // 3/12, that is 1, 2 and 3 months.
                    addMonth[i] = (double)(i + 1) / 12;
                }

                DateTime[] testDate1 = new DateTime[addMonth.Length];
                DateTime[] testDate2 = new DateTime[addMonth.Length];
                DateTime[] testDate3 = new DateTime[addWeek.Length];
                DateTime[] testDateWeeks = new DateTime[addWeek.Length];


                AddMonths(FixingStartDate, addMonth, testDate2);
                // testDate1 is replaced by the testDate2 array, which holds the adjusted month
                // dates.
                AdjustModefiedFollowing(@"HolidayCcy in ('GBP', 'USD')", testDate2, ref testDate1);

                // The parameter is rebound to TNDate only after the month dates are built, so
                // months count from the original FixingStartDate while the week counts from TN.
                FixingStartDate = TNDate;

                AddWeeks(FixingStartDate, addWeek, testDate3);
                AdjustModefiedFollowing(@"HolidayCcy= 'USD'", testDate3, ref testDateWeeks);

                MaturityLIBOR[0] = ONDate;
                MaturityLIBOR[1] = TNDate;

                // Runs once, for slot 2.
                for (int i = 2; i < 2 + 1; i++)
                {
                    MaturityLIBOR[i] = testDateWeeks[i - 2];       //For week			                                            
                }

                for (int i = 2 + 1; i < MaturityLIBOR.Length; i++)
                {
                    MaturityLIBOR[i] = testDate1[i - 3];           //For month			                                            
                }
                return;
            }
            catch (System.Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                return;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Function to Calculate Days to maturity 
        /// </summary>
        /// <param name="FixingStartDate">Fixing Start Date</param>
        /// <param name="ONDate">ON Date</param>
        /// <param name="TNDate">TN Date</param> 
        /// <param name="MaturityLIBOR">Maturity</param>  
        private void CalculateLIBORDays(DateTime SystemDate, DateTime FixingStartDate, DateTime ONDate, DateTime TNDate,
                                   DateTime[] MaturityLIBOR, double[] InterDays, double[] DaysToMatLIB, double[] LIBOutDays)
        {
            // DaysToMatLIB holds period lengths: ON from SystemDate, TN from ON, and from slot 2
            // on each maturity from FixingStartDate. All three output arrays need
            // MaturityLIBOR.Length elements, with at least 2.
            DaysToMatLIB[0] = (ONDate - SystemDate).TotalDays;
            DaysToMatLIB[1] = (TNDate - ONDate).TotalDays;

            for (int i = 2; i < MaturityLIBOR.Length; i++)
            {
                DaysToMatLIB[i] = (MaturityLIBOR[i] - FixingStartDate).TotalDays;
            }

            // InterDays holds days from SystemDate to each period's start: 0 for ON, the ON length
            // for TN, TN − SystemDate for the week slot and FixingStartDate − SystemDate for the
            // month slots.
            InterDays[0] = 0;
            InterDays[1] = DaysToMatLIB[0];

            for (int i = 2; i < MaturityLIBOR.Length; i++)
            {
                if (i < 2 + 1)
                {
                    InterDays[i] = (TNDate - SystemDate).TotalDays;
                }
                else
                {
                    InterDays[i] = (FixingStartDate - SystemDate).TotalDays;
                }
            }

            // Each sum is days from SystemDate to the maturity. Slot 1 is (ON − SystemDate) + (TN
            // − ON), and from slot 3 on the FixingStartDate terms cancel. Slot 2 matches this only
            // when FixingStartDate equals TNDate, which is the date CalculateLIBORschedule counts
            // the week from.
            for (int i = 0; i < MaturityLIBOR.Length; i++)
            {
                LIBOutDays[i] = InterDays[i] + DaysToMatLIB[i];
            }
        }
        /// <summary>
        /// Function to get the First ED Expiry date and the tenor of the trade date
        /// </summary>
        /// <param name="SystemDate"></param> 
        /// <param name="FirstEDExpDate"></param>  
        public void getFirstEDFExpDate(DateTime SystemDate, ref DateTime FirstEDExpDate)
        {
            // Finds the first quarterly ED expiry, a third Wednesday of March, June, September or
            // December, whose cut-off the trade date has not passed. The cut-off in an expiry
            // month is two GBP business days before its third Wednesday. Example: 10 May 2024 and
            // 25 Mar 2024 both give 19 Jun 2024, while 10 Mar 2024 gives 20 Mar 2024.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                int DateIndex = 0;
                int HasYearAdd = 0;              //to check the need to add a year

                int day, month;
                string myDate;

                double[] FixedYearNum = new Double[4];               //months in a year defined
                double[] tempDate = new Double[4];              //temp months in a year
                DateIndex = 0;

                DateTime[] tempFixed = new DateTime[FixedYearNum.Length];
                DateTime[] tempsTest = new DateTime[tempDate.Length];
                DateTime[] testDate = new DateTime[tempDate.Length];
                DateTime[] testDate1 = new DateTime[tempDate.Length];

                FixedYearNum[0] = 3;                                        //initialize 1st month as 3
                for (int i = 1; i < FixedYearNum.Length; i++)
                {
                    FixedYearNum[i] = FixedYearNum[i - 1] + 3;              //others by add 3 to the next
                }

                for (int i = 0; i < tempsTest.Length; i++)
                {
                    myDate = SystemDate.Year.ToString() +
                             "-" + FixedYearNum[i].ToString() +
                             "-" + 1.ToString();
                    tempsTest[i] = Convert.ToDateTime(myDate);
                }

                // testDate1 receives, for each quarter month of SystemDate's year, the date two
                // GBP business days before its third Wednesday; only its Day is compared below.
                IsThirdWednesDay(0, tempsTest, testDate1);              //get first day of the month and its maturity date

                day = SystemDate.Day;
                month = SystemDate.Month;

                //if trade date is in the 3rd Wed of the month
                if ((month == 3 && day > testDate1[0].Day) ||
                    (month == 6 && day > testDate1[1].Day) ||
                    (month == 9 && day > testDate1[2].Day) ||
                    (month == 12 && day > testDate1[3].Day))
                {
                    // A trade after the cut-off in an expiry month moves past that month, to 4, 7,
                    // 10 or 13.
                    month++;
                }
                else
                {
                    month--;
                }

                // After the step and this switch, month is never 3, 6, 9 or 12. An expiry month
                // before its cut-off ends one lower, 4, 7 and 10 come back to themselves, and
                // other months end one lower. Exactly one year-setting branch below then applies.
                switch (month)
                {
                    case 3:
                    case 6:
                    case 9:
                    case 12:
                        month++;
                        break;
                }

                int year = SystemDate.Year;
                // Only December after its cut-off reaches 13. It wraps to January of the next
                // year, and HasYearAdd forces the first slot, March of that year, at the end.
                if (month > 12)                 //test for new year
                {
                    month = month - 12;

                    year++;
                    HasYearAdd = 1;
                }

                // tempDate pairs with FixedYearNum: an expiry whose month is already behind month
                // moves to next year. Example: month 4 in 2024 gives years 2025, 2024, 2024 and
                // 2024 for March, June, September and December.
                if (month > 3 && month < 6)
                {
                    for (int i = 0; i < tempDate.Length; i++)
                    {

                        if (i == 0)                     //e.g. tenor is 3M, the 1st expiry date will be 3 months later starts from the month 4
                        {
                            tempDate[i] = year + 1;
                        }
                        else
                        {
                            tempDate[i] = year;
                        }
                    }
                }

                else if (month > 6 && month < 9)
                {
                    for (int i = 0; i < tempDate.Length; i++)
                    {

                        if (i == 0 || i == 1)
                        {
                            tempDate[i] = year + 1;
                        }
                        else
                        {
                            tempDate[i] = year;
                        }
                    }
                }

                else if (month > 9 && month < 12)
                {
                    for (int i = 0; i < tempDate.Length; i++)
                    {

                        if (i == 0 || i == 1 || i == 2)
                        {
                            tempDate[i] = year + 1;
                        }
                        else
                        {
                            tempDate[i] = year;
                        }
                    }
                }
                else if (month < 3)
                {
                    // Before March every expiry falls in year, which is the incremented year after
                    // a December wrap.
                    for (int i = 0; i < tempDate.Length; i++)
                    {
                        tempDate[i] = year;
                    }
                }



                for (int i = 0; i < tempFixed.Length; i++)
                {
                    myDate = tempDate[i].ToString() + "-" + FixedYearNum[i].ToString() + "-" + 1.ToString();
                    tempFixed[i] = Convert.ToDateTime(myDate);
                }

                // Mode 1 gives the third Wednesdays themselves for the chosen years.
                IsThirdWednesDay(1, tempFixed, tempsTest);                              //Refer to the function
                // Takes the first expiry whose month is later than month. Example: month 4 stops
                // at index 1, June, and month 11 stops at index 3, December.
                for (int i = 0; i < tempsTest.Length; i++)
                {
                    if (month < tempsTest[i].Month)
                    {
                        DateIndex = i;
                        break;
                    }
                    else if (month == tempsTest[i].Month)
                    {
                        if (SystemDate.Day < testDate1[i].Day)
                        {
                            if (SystemDate.Year == tempsTest[i].Year)
                            {
                                DateIndex = i;
                                break;
                            }
                            else
                            {
                                DateIndex = i + 1;
                                break;
                            }
                        }
                        else
                        {
                            DateIndex = i + 1;
                            break;
                        }
                    }
                }

                if (HasYearAdd == 1)
                {
                    DateIndex = 0;
                }

                // For every month value that reaches this point the loop stops at an index from 0
                // to 3, so the lookup stays in range.
                FirstEDExpDate = tempsTest[DateIndex];                      //pass to the function to do the same thing
                return;
            }
            catch (System.Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                return;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Utility function to adjust the date using the Mod following rule
        /// </summary>
        /// <param name="outDates"></param>
        /// Adjusted Date in the referenced date
        private void AdjustModefiedFollowing(string queryPart, DateTime[] inDates, ref DateTime[] outDates)
        {
            // outDates now names the same array as inDates, so every adjustment is written back
            // into the input array. The caller's ref variable ends up referring to that input
            // array.
            outDates = inDates;

            int adjustDay, j;
            IsHoliday tempHoliday;
            DataTable HolidayList = new DataTable();

            // One holiday read per call, filtered by queryPart; the boolean result is not checked.
            ObjDatabase.getHolidayList(queryPart, ref HolidayList);

            // A date on the last calendar day of its month only moves backwards; any other date
            // first moves forward.
            for (int i = 0; i < inDates.Length; i++)
            {
                //Due to some holiday period may end on just lasy day of the month 
                //Adjust the day using the modified following rule
                if (inDates[i].Day == daysInMonth(inDates[i].Month, inDates[i].Year))
                {
                    // Month-end branch: step back past listed holidays, then pull a Saturday back
                    // one day or a Sunday back two to the Friday, then step back past holidays
                    // again. Example: 31 Aug 2024, a Saturday, ends on Friday 30 Aug if that day
                    // is not listed.
                    tempHoliday = checkInHolidayList(inDates[i], HolidayList);
                    adjustDay = 0;
                    if (tempHoliday == IsHoliday.Holiday)
                    {
                        do
                        {
                            adjustDay--;
                            outDates[i] = inDates[i].AddDays(adjustDay);
                            tempHoliday = checkInHolidayList(outDates[i], HolidayList);
                        }
                        while (tempHoliday == IsHoliday.Holiday);
                    }

                    //Adjust for weekends
                    inDates[i] = outDates[i];
                    adjustDay = 0;
                    switch (inDates[i].DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            {
                                adjustDay = -2;
                                break;
                            }
                        case DayOfWeek.Saturday:
                            {
                                adjustDay = -1;
                                break;
                            }
                    }
                    outDates[i] = inDates[i].AddDays(adjustDay);

                    //Further adjusting for sequence holidays                   
                    inDates[i] = outDates[i];
                    tempHoliday = checkInHolidayList(inDates[i], HolidayList);
                    adjustDay = 0;
                    if (tempHoliday == IsHoliday.Holiday)
                    {
                        do
                        {
                            adjustDay--;
                            outDates[i] = inDates[i].AddDays(adjustDay);
                            tempHoliday = checkInHolidayList(outDates[i], HolidayList);
                        }
                        while (tempHoliday == IsHoliday.Holiday);
                    }
                }
                else
                {
                    // Other dates first roll forward past listed holidays.
                    tempHoliday = checkInHolidayList(inDates[i], HolidayList);
                    adjustDay = 0;
                    if (tempHoliday == IsHoliday.Holiday)
                    {
                        do
                        {
                            adjustDay++;
                            outDates[i] = inDates[i].AddDays(adjustDay);
                            tempHoliday = checkInHolidayList(outDates[i], HolidayList);
                        }
                        while (tempHoliday == IsHoliday.Holiday);
                    }


                    inDates[i] = outDates[i];
                    // Weekend step that keeps the month: Saturday or Sunday goes to the following
                    // Monday when that Monday is still in the month, and otherwise the date moves
                    // back one day. Example in a 30-day month: Saturday 28 becomes Monday 30, and
                    // Saturday 29 becomes Friday 28.
                    switch (inDates[i].DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            {
                                adjustDay = 1;
                                j = inDates[i].Day;
                                j = j + 1;

                                if (j > daysInMonth(inDates[i].Month, inDates[i].Year))
                                {
                                    adjustDay = -1;
                                    j = j - 2;
                                }

                                outDates[i] = inDates[i].AddDays(adjustDay);
                                break;
                            }
                        case DayOfWeek.Saturday:
                            {
                                adjustDay = 2;
                                j = inDates[i].Day;
                                j = j + 2;

                                if (j > daysInMonth(inDates[i].Month, inDates[i].Year))
                                {
                                    adjustDay = -1;
                                    j = j - 3;
                                }

                                outDates[i] = inDates[i].AddDays(adjustDay);
                                break;
                            }
                        default:
                            {
                                adjustDay = 0;
                                outDates[i] = inDates[i].AddDays(adjustDay);
                                break;
                            }
                    }


                    //Adjust for holiday and further for sequence holidays
                    inDates[i] = outDates[i];
                    tempHoliday = checkInHolidayList(inDates[i], HolidayList);
                    adjustDay = 0;
                    // While the result is still a listed holiday, this loop keeps shifting the
                    // date and pulling it off weekends, and it ends only when checkInHolidayList
                    // reports no holiday.
                    if (tempHoliday == IsHoliday.Holiday)
                    {
                        do
                        {
                            if (inDates[i].Day < daysInMonth(inDates[i].Month, inDates[i].Year))
                            {
                                adjustDay = 1;
                                outDates[i] = inDates[i].AddDays(adjustDay);

                                //Adjust for weekends
                                inDates[i] = outDates[i];
                                switch (inDates[i].DayOfWeek)
                                {
                                    case DayOfWeek.Saturday:
                                        {
                                            adjustDay = -2;
                                            break;
                                        }
                                    case DayOfWeek.Sunday:
                                        {
                                            adjustDay = -3;
                                            break;
                                        }
                                }
                            }
                            else
                            {
                                adjustDay = -1;
                            }



                            outDates[i] = inDates[i].AddDays(adjustDay);

                            //Further adjusting for sequence holidays
                            inDates[i] = outDates[i];
                            switch (inDates[i].DayOfWeek)
                            {
                                case DayOfWeek.Sunday:
                                    {
                                        adjustDay = -2;
                                        break;
                                    }
                                case DayOfWeek.Saturday:
                                    {
                                        adjustDay = -1;
                                        break;
                                    }
                            }
                            outDates[i] = inDates[i].AddDays(adjustDay);
                            inDates[i] = outDates[i];


                            tempHoliday = checkInHolidayList(inDates[i], HolidayList);
                        }
                        while (tempHoliday == IsHoliday.Holiday);
                    }
                }
            }
        }

        /// <summary>
        /// Function to initialize the Trace Logger
        /// </summary>
        /// <param name="LoginID"></param>
        /// <param name="SystemName"></param>

        internal PelroRio.NDLib.Core.Com.Logger InitializeLogger(string SystemName, String LoginID = "SYSTEM", bool AppendUID = false)
        {
            // Builds the logger from the LOG section of the INI read through PELRORIO_INI_READER:
            // the directory part of ServiceLogPath, plus LogLevel and WriteLogFileFormat, with
            // console output off. The logger is stored in oLogger and also returned.
            try
            {
                oLogger = new PelroRio.NDLib.Core.Com.Logger(LoginID, SystemName, "",
                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""))
                    , false, //show in console
                    PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""), AppendUID);
                // Size control is enabled only for the exact strings YES or Y, compared
                // case-sensitively, and the limit in kilobytes defaults to 1024 when the key is
                // missing. A non-numeric limit makes Convert.ToInt32 throw, which sends control to
                // the catch block.
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                }

                return oLogger;
            }
            catch (Exception)
            {
                // Fallback after any exception above: same log path, fixed level DEBUG and format
                // INTERNAL, and no AppendUID argument. An exception thrown here reaches the
                // caller.
                oLogger = new PelroRio.NDLib.Core.Com.Logger(LoginID, SystemName, "",
                    Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", ""))
                    , false, //show in console
                    "DEBUG", "INTERNAL");
                if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                {
                    int maxSizeKb;
                    // TryParse stops a bad limit from throwing a second time and falls back to
                    // 1024.
                    oLogger.SetLogSizeControlParams(true, int.TryParse(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024"), out maxSizeKb) ? maxSizeKb : 1024);
                }
                return oLogger;
            }
        }

        /// <summary>
        /// Function to Get the Maxium tenor of IRS schedule
        /// </summary>
        /// <param name="dtIRS"> Input Data</param>
        /// <param name="tenorList"> Schedule tenor list in passed by reference</param>
        /// <returns></returns>
        internal int GetIRSMaxTenor(DataTable dtIRS, ref List<short> tenorList)
        {
            // tenor stays 0 until the end, so an empty table, labels with no recognised unit, or
            // any exception all return 0.
            int tenor = 0;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                String tenorStr;
                short numericTenor;
                List<short> dList = null, wList = null, mList = null, yList = null;
                for (int i = 0; i < dtIRS.Rows.Count; i++)
                {
                    // Labels are trimmed and upper-cased, so "2y " is read as 2 and Y.
                    tenorStr = dtIRS.Rows[i]["Maturity_Label"].ToString().Trim().ToUpper();

                    Regex rx = new Regex(@"(\d+)([a-zA-Z]+)");
                    //use regular expression to fetch prefix and the sufix
                    //eg: 2Y = 2 and Y: 1W=1 and W
                    Match m = rx.Match(tenorStr);
                    // If a label has no digits followed by letters, Groups[1] is empty and
                    // Convert.ToInt16 throws; a number above 32767 also throws. Either case ends
                    // in the catch block with tenor 0.
                    numericTenor = Convert.ToInt16(m.Groups[1].Value);
                    // Units other than D, W, M and Y are skipped without error.
                    switch (m.Groups[2].Value)
                    {
                        case "D":
                            if (dList == null)
                            {
                                dList = new List<short>();
                            }
                            dList.Add(numericTenor);
                            break;
                        case "W":
                            if (wList == null)
                            {
                                wList = new List<short>();
                            }
                            wList.Add(numericTenor);
                            break;
                        case "M":
                            if (mList == null)
                            {
                                mList = new List<short>();
                            }
                            mList.Add(numericTenor);
                            break;
                        case "Y":
                            if (yList == null)
                            {
                                yList = new List<short>();
                            }
                            yList.Add(numericTenor);
                            break;
                    }
                }

                // get the correct maximum tenor
                if (yList != null)
                {
                    // Year labels take priority: the result is the largest Y value, and tenorList
                    // is replaced by the year list itself. Example: 1Y, 2Y, 5Y and 6M give 5.
                    tenor = yList.Max();
                    tenorList = yList;
                }
                else if (mList != null)
                {
                    // Without year labels, the first non-empty list in the order M, W, D decides,
                    // even if a later unit spans longer. It is converted by integer division, and
                    // tenorList is left as passed. Examples: 18M gives 1, 6M gives 0, 104W gives
                    // 2, 400D gives 1.
                    tenor = mList.Max() / 12;
                }
                else if (wList != null)
                {
                    tenor = wList.Max() / 52;
                }
                else if (dList != null)
                {
                    tenor = dList.Max() / 365;
                }

                return tenor;
            }
            catch (System.Exception ex)
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, ex.Message);
                return tenor;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
