using System;
using PelroRio.NDLib.Core.Com;
using CoreMarket = PelroRio.Services.Market.Core.Market;

namespace PelroRio.Services.Market
{
    /// <summary>
    /// The FX date calculations of PelroRioDatesService, for a pair Ccy1/Ccy2, on the working-day
    /// arithmetic of NDDates. The holidays of both currencies count unless CheckHolidayYN is "N"
    /// (then only weekends do). A date rolled forward past the end of its month goes back to the
    /// month's last working day when MonthEndDirection is "P" (preceding).
    /// Spot is two working days after the trade date, one for USD/CAD; a fixing date is two
    /// working days before the maturity (or, from yesterday, the working day before it).
    /// </summary>
    internal class Dates
    {
        private readonly CoreMarket.NDDates _oNDDates = new CoreMarket.NDDates();

        #region Helpers
        private static string HolidayCcys(string Ccy1, string Ccy2, string I_CheckHolidayYN)
        {
            return string.Compare((I_CheckHolidayYN ?? "").Trim(), "N", true) == 0 ? "" : Ccy1 + "," + Ccy2;
        }

        private static int SpotDays(string Ccy1, string Ccy2)
        {
            return (Ccy1 + Ccy2).ToUpper() == "USDCAD" || (Ccy2 + Ccy1).ToUpper() == "USDCAD" ? 1 : 2;
        }

        /// <summary>Moves by working days and applies the month-end direction to the result.</summary>
        private DateTime Move(DateTime dtDate, int intDays, string strCcys, string I_Dir)
        {
            DateTime dtResult = _oNDDates.AddWorkingDays(dtDate, strCcys, intDays);
            if (intDays > 0 && dtResult.Month != dtDate.Month && (I_Dir ?? "").Trim().ToUpper().StartsWith("P"))
                dtResult = _oNDDates.Adjust(new DateTime(dtDate.Year, dtDate.Month, DateTime.DaysInMonth(dtDate.Year, dtDate.Month)), CoreMarket.BusinessDayConvention.Preceding, strCcys, false);
            return dtResult;
        }

        private static void SetOutput(PelroRioDatesInfo o_PelroRioDatesInfo, DateTime dtDate)
        {
            o_PelroRioDatesInfo.OutputDate = dtDate;
        }
        #endregion

        public void CalcTodToTom(string Ccy1, string Ccy2, ref DateTime strTodaysDate, string I_CheckHolidayYN, string I_Dir)
        {
            strTodaysDate = Move(strTodaysDate, 1, HolidayCcys(Ccy1, Ccy2, I_CheckHolidayYN), I_Dir);
        }

        public void CalcTodToYesterday(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
        {
            SetOutput(o_PelroRioDatesInfo, _oNDDates.AddWorkingDays(strTodaysDate, HolidayCcys(Ccy1, Ccy2, I_CheckHolidayYN), -1));
        }

        public void CalcTodToSpot(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
        {
            SetOutput(o_PelroRioDatesInfo, Move(strTodaysDate, SpotDays(Ccy1, Ccy2), HolidayCcys(Ccy1, Ccy2, I_CheckHolidayYN), I_Dir));
        }

        public void CalcTomToSpot(string Ccy1, string Ccy2, DateTime strTomDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
        {
            SetOutput(o_PelroRioDatesInfo, Move(strTomDate, SpotDays(Ccy1, Ccy2) - 1, HolidayCcys(Ccy1, Ccy2, I_CheckHolidayYN), I_Dir));
        }

        /// <summary>True when the date is a weekend or a holiday of Ccy1 or Ccy2 (weekends only when I_CheckHolidayYN is "N").</summary>
        public bool CheckHoliday(string Ccy1, string Ccy2, DateTime I_strCurDate, string I_CheckHolidayYN, string Fixingdate)
        {
            return !_oNDDates.IsWorkingDay(I_strCurDate, HolidayCcys(Ccy1, Ccy2, I_CheckHolidayYN));
        }

        /// <summary>Rolls the maturity in OutputDate to a working day, forward, or back when I_Dir is "P" and forward would leave the month.</summary>
        public void CheckMaturityDate(string Ccy1, string Ccy2, PelroRioDatesInfo o_PelroRioDatesInfo, string I_Dir, string I_CheckHolidayYN)
        {
            bool blnMonthEnd = (I_Dir ?? "").Trim().ToUpper().StartsWith("P");
            SetOutput(o_PelroRioDatesInfo, _oNDDates.Adjust(o_PelroRioDatesInfo.OutputDate,
                blnMonthEnd ? CoreMarket.BusinessDayConvention.ModifiedFollowing : CoreMarket.BusinessDayConvention.Following,
                HolidayCcys(Ccy1, Ccy2, I_CheckHolidayYN), blnMonthEnd));
        }

        /// <summary>USD/CAD settles T+1, so tomorrow is its spot date.</summary>
        public void CalcTodToTomUSDCAD(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo)
        {
            SetOutput(o_PelroRioDatesInfo, _oNDDates.AddWorkingDays(strTodaysDate, HolidayCcys(Ccy1, Ccy2, ""), 1));
        }

        public void CalcMatToFixing(string Ccy1, string Ccy2, DateTime strMatDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
        {
            SetOutput(o_PelroRioDatesInfo, _oNDDates.AddWorkingDays(strMatDate, HolidayCcys(Ccy1, Ccy2, I_CheckHolidayYN), -2));
        }

        public void CalcYesterdayToFixingDate(string Ccy1, string Ccy2, ref DateTime strYesDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
        {
            strYesDate = _oNDDates.AddWorkingDays(strYesDate, HolidayCcys(Ccy1, Ccy2, I_CheckHolidayYN), -1);
            SetOutput(o_PelroRioDatesInfo, strYesDate);
        }

        public void CalcTodToFixing(string Ccy1, string Ccy2, DateTime strTodaysDate, short intOptDays, PelroRioDatesInfo o_PelroRioDatesInfo)
        {
            CalcTodToFixingUsingCSVHolidayCcys(Ccy1, Ccy2, strTodaysDate, intOptDays, o_PelroRioDatesInfo, HolidayCcys(Ccy1, Ccy2, ""));
        }

        /// <summary>The fixing date: today plus the option's calendar days, rolled forward to a working day of the listed currencies.</summary>
        public void CalcTodToFixingUsingCSVHolidayCcys(string Ccy1, string Ccy2, DateTime strTodaysDate, short intOptDays, PelroRioDatesInfo o_PelroRioDatesInfo, string I_strCSVHolidayCcys)
        {
            SetOutput(o_PelroRioDatesInfo, _oNDDates.Adjust(strTodaysDate.AddDays(intOptDays), CoreMarket.BusinessDayConvention.Following, I_strCSVHolidayCcys, false));
        }

        /// <summary>The maturity settles the spot days after the fixing.</summary>
        public void CalcFixingToMaturity(string Ccy1, string Ccy2, DateTime strFixingDate, PelroRioDatesInfo o_PelroRioDatesInfo)
        {
            SetOutput(o_PelroRioDatesInfo, _oNDDates.AddWorkingDays(strFixingDate, HolidayCcys(Ccy1, Ccy2, ""), SpotDays(Ccy1, Ccy2)));
        }

        public short PelroRioGetFixingDays(DateTime strTransactionDate, DateTime strFixingDate)
        {
            return (short)(strFixingDate.Date - strTransactionDate.Date).Days;
        }

        public short PelroRioGetFwdDays(DateTime strValueDate, DateTime strMaturityDate)
        {
            return (short)(strMaturityDate.Date - strValueDate.Date).Days;
        }

        public short PelroRioGetFixingMatDays(DateTime strFixingDate, DateTime strMaturityDate)
        {
            return (short)(strMaturityDate.Date - strFixingDate.Date).Days;
        }

        public short PelroRioGetMatDays(DateTime strSpotDate, DateTime strMaturityDate)
        {
            return (short)(strMaturityDate.Date - strSpotDate.Date).Days;
        }

        public short PelroRioGetMonthDays()
        {
            return _oNDDates.PelroRioGetMonthDays();
        }

        /// <summary>The first day of the current month (the start of a default date range).</summary>
        public string PelroRioSetFromDate()
        {
            return Core_Date.PelroRioDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));
        }

        /// <summary>Today (the end of a default date range).</summary>
        public string PelroRioSetToDate()
        {
            return Core_Date.PelroRioDate(DateTime.Today);
        }

        public string AddWorkingDay(DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd)
        {
            return _oNDDates.AddWorkingDay(strInputDate, strHolidayCcysCSV, lngDaysToAdd);
        }

        public string AddWorkingDay(DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd, bool blnCheckSatSun)
        {
            return _oNDDates.AddWorkingDay(strInputDate, strHolidayCcysCSV, lngDaysToAdd, blnCheckSatSun);
        }

        public void CheckDateForHoliday(PelroRioDatesInfo o_PelroRioDatesInfo, DateTime strAdjInputDate, string strCheckCcyHolidays, string strHolidayCcys)
        {
            FinIQNDDatesInfo oInfo = new FinIQNDDatesInfo();
            _oNDDates.CheckDateForHoliday(oInfo, strAdjInputDate, strCheckCcyHolidays, strHolidayCcys);
            o_PelroRioDatesInfo.HolidayYN = oInfo.HolidayYN;
            o_PelroRioDatesInfo.HolidayName = oInfo.HolidayName;
            o_PelroRioDatesInfo.HolidayCcy = oInfo.HolidayCcy;
            SetOutput(o_PelroRioDatesInfo, oInfo.OutputDate);
        }

        /// <summary>The forward date: spot plus the forward's calendar days, rolled forward to a working day of both currencies.</summary>
        public void CalcSpotToFwd(string Ccy1, string Ccy2, DateTime strSpotDate, short intFwdDays, PelroRioDatesInfo o_PelroRioDatesInfo)
        {
            SetOutput(o_PelroRioDatesInfo, _oNDDates.Adjust(strSpotDate.AddDays(intFwdDays), CoreMarket.BusinessDayConvention.Following, HolidayCcys(Ccy1, Ccy2, ""), false));
        }
    }
}
