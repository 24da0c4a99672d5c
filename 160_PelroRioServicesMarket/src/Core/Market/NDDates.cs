using System;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Market.Core.Market
{
    /// <summary>
    /// Business-date calculations of the non-deliverable dates service (FinIQNDDatesService), and
    /// the working-day arithmetic that Dates uses too. A working day is a day that is neither a
    /// Saturday or Sunday (when weekends are checked) nor a holiday, in the HolidayCalendar, of
    /// one of the currencies of a comma-separated list (Holiday.CheckHoliday).
    /// Tenors are a number and a unit: D (days), W (weeks), M (months) or Y (years), e.g. "3M".
    /// </summary>
    internal class NDDates
    {
        /// <summary>Fixing days used when the caller gives none.</summary>
        private const int C_DefaultFixingDays = 2;

        #region Working days
        public bool IsWorkingDay(DateTime dtDate, string strHolidayCcysCSV, bool blnCheckSatSun = true)
        {
            return GetHoliday(dtDate, strHolidayCcysCSV, blnCheckSatSun).HolidayYN != "Y";
        }

        /// <summary>
        /// The holiday that falls on the date: the weekend (HolidayName "Weekend", no currency) or
        /// the first currency holiday found; HolidayYN "N" when it is a working day.
        /// </summary>
        public PelroRioHolidayInfo GetHoliday(DateTime dtDate, string strHolidayCcysCSV, bool blnCheckSatSun = true)
        {
            if (blnCheckSatSun && (dtDate.DayOfWeek == DayOfWeek.Saturday || dtDate.DayOfWeek == DayOfWeek.Sunday))
                return new PelroRioHolidayInfo { HolidayYN = "Y", HolidayName = "Weekend", HolidayCcy = "" };
            return Holiday.GetInstance().CheckHoliday(dtDate.Date, strHolidayCcysCSV);
        }

        /// <summary>Moves by whole working days; a negative count moves back. Zero days leaves the date as it is.</summary>
        public DateTime AddWorkingDays(DateTime dtDate, string strHolidayCcysCSV, int lngDaysToAdd, bool blnCheckSatSun = true)
        {
            int intStep = lngDaysToAdd < 0 ? -1 : 1;
            DateTime dtResult = dtDate.Date;
            for (int i = 0; i < Math.Abs(lngDaysToAdd); i++)
            {
                do { dtResult = dtResult.AddDays(intStep); }
                while (!IsWorkingDay(dtResult, strHolidayCcysCSV, blnCheckSatSun));
            }
            return dtResult;
        }

        /// <summary>
        /// The date itself when it is a working day, else the next (Following) or previous
        /// (Preceding) one. ModifiedFollowing rolls forward like Following; with the month-end rule
        /// on, a roll that would leave the month goes back to the previous working day instead.
        /// </summary>
        public DateTime Adjust(DateTime dtDate, BusinessDayConvention enConvention, string strHolidayCcysCSV, bool blnUseMonthEnd)
        {
            DateTime dtResult = dtDate.Date;
            int intStep = enConvention == BusinessDayConvention.Preceding ? -1 : 1;
            while (!IsWorkingDay(dtResult, strHolidayCcysCSV))
                dtResult = dtResult.AddDays(intStep);
            if (enConvention == BusinessDayConvention.ModifiedFollowing && blnUseMonthEnd && dtResult.Month != dtDate.Month)
                return Adjust(dtDate, BusinessDayConvention.Preceding, strHolidayCcysCSV, false);
            return dtResult;
        }

        /// <summary>The date moved by a tenor such as "1W", "3M" or "1Y" (calendar arithmetic, no holiday check).</summary>
        public DateTime AddTenor(DateTime dtDate, string strTenor)
        {
            string strT = (strTenor ?? "").Trim().ToUpper();
            if (strT.Length < 2 || !int.TryParse(strT.Substring(0, strT.Length - 1), out int intNo))
                throw new ArgumentException("Invalid tenor: " + strTenor);
            switch (strT[strT.Length - 1])
            {
                case 'D': return dtDate.AddDays(intNo);
                case 'W': return dtDate.AddDays(7 * intNo);
                case 'M': return dtDate.AddMonths(intNo);
                case 'Y': return dtDate.AddYears(intNo);
                default: throw new ArgumentException("Invalid tenor: " + strTenor);
            }
        }
        #endregion

        #region Service operations
        public string AddWorkingDay(DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd)
        {
            return AddWorkingDay(strInputDate, strHolidayCcysCSV, lngDaysToAdd, true);
        }

        public string AddWorkingDay(DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd, bool blnCheckSatSun)
        {
            return Core_Date.PelroRioDate(AddWorkingDays(strInputDate, strHolidayCcysCSV, lngDaysToAdd, blnCheckSatSun));
        }

        /// <summary>
        /// Spot: trade date plus the value days in working days of the settlement currencies;
        /// maturity: spot plus the tenor, rolled modified following (month end kept); fixing:
        /// maturity less the fixing days in working days of the fixing currencies.
        /// </summary>
        public void CalcAllBusinessDates(DateTime TradeDate, string DealPair, string Tenor, int ValueDays, FinIQNDDatesInfo o_FinIQNDDatesInfo,
                                         string CSVCcysFixingHoliday, string CSVCcysSettlementHoliday, int FixingDays)
        {
            CalcSpotFromTrade(TradeDate, DealPair, Tenor, ValueDays, o_FinIQNDDatesInfo, CSVCcysSettlementHoliday);
            CalcMaturityFromSpot(o_FinIQNDDatesInfo.SpotDate, DealPair, Tenor, o_FinIQNDDatesInfo, CSVCcysSettlementHoliday);
            CalcFixingFromMaturity(o_FinIQNDDatesInfo.MaturityDate, DealPair, o_FinIQNDDatesInfo, CSVCcysFixingHoliday, FixingDays);
        }

        public void CalcSpotFromTrade(DateTime TradeDate, string DealPair, string Tenor, int ValueDays, FinIQNDDatesInfo o_FinIQNDDatesInfo, string CSVCcysForHolidayCheck)
        {
            o_FinIQNDDatesInfo.SpotDate = AddWorkingDays(TradeDate, CSVCcysForHolidayCheck, ValueDays);
        }

        public void CalcMaturityFromSpot(DateTime SpotDate, string DealPair, string Tenor, FinIQNDDatesInfo o_FinIQNDDatesInfo, string CSVCcysSettlementHoliday)
        {
            o_FinIQNDDatesInfo.MaturityDate = Adjust(AddTenor(SpotDate, Tenor), BusinessDayConvention.ModifiedFollowing, CSVCcysSettlementHoliday, true);
        }

        public void CalcFixingFromMaturity(DateTime MaturityDate, string DealPair, FinIQNDDatesInfo o_FinIQNDDatesInfo, string CSVCcysFixingHoliday, int fixingDays)
        {
            o_FinIQNDDatesInfo.FixingDate = AddWorkingDays(MaturityDate, CSVCcysFixingHoliday, -fixingDays);
        }

        /// <summary>As CalcAllBusinessDates with the default fixing days.</summary>
        public void CalcFixingFromTrade(DateTime TradeDate, string DealPair, string Tenor, int ValueDays, FinIQNDDatesInfo o_FinIQNDDatesInfo,
                                        string CSVCcysFixingHoliday, string CSVCcysSettlementHoliday)
        {
            CalcAllBusinessDates(TradeDate, DealPair, Tenor, ValueDays, o_FinIQNDDatesInfo, CSVCcysFixingHoliday, CSVCcysSettlementHoliday, C_DefaultFixingDays);
        }

        /// <summary>Maturity: the fixing date plus matDays working days of the settlement currencies.</summary>
        public void CalcMaturityFromFixing(DateTime TradeDate, string DealPair, string Tenor, DateTime FixingDate, FinIQNDDatesInfo o_FinIQNDDatesInfo,
                                           string CSVCcysFixingHoliday, string CSVCcysSettlementHoliday, int matDays)
        {
            o_FinIQNDDatesInfo.FixingDate = FixingDate;
            o_FinIQNDDatesInfo.MaturityDate = AddWorkingDays(FixingDate, CSVCcysSettlementHoliday, matDays);
        }

        /// <summary>
        /// Writes the holiday found on the date into the info (currency holidays only when
        /// strCheckCcyHolidays is "Y") and the date, or the next working day when it is a holiday,
        /// into OutputDate.
        /// </summary>
        public void CheckDateForHoliday(FinIQNDDatesInfo o_FinIQNDDatesInfo, DateTime strAdjInputDate, string strCheckCcyHolidays, string strHolidayCcys)
        {
            string strCcys = string.Compare((strCheckCcyHolidays ?? "").Trim(), "Y", true) == 0 ? strHolidayCcys : "";
            PelroRioHolidayInfo oHoliday = GetHoliday(strAdjInputDate, strCcys);
            o_FinIQNDDatesInfo.HolidayYN = oHoliday.HolidayYN;
            o_FinIQNDDatesInfo.HolidayName = oHoliday.HolidayName;
            o_FinIQNDDatesInfo.HolidayCcy = oHoliday.HolidayCcy;
            o_FinIQNDDatesInfo.OutputDate = Adjust(strAdjInputDate, BusinessDayConvention.Following, strCcys, false);
        }

        public void CheckDateForHolidayUsingBizConvention(FinIQNDDatesInfo o_FinIQNDDatesInfo, BusinessDayConvention AdjBizDayConvention, string CSVHolidayCcys, bool UseBizMonthEnd)
        {
            o_FinIQNDDatesInfo.OutputDate = Adjust(o_FinIQNDDatesInfo.OutputDate, AdjBizDayConvention, CSVHolidayCcys, UseBizMonthEnd);
        }

        public void FindNextWorkingDay(DateTime strInputDate, string strHolidayCcys, FinIQNDDatesInfo o_FinIQNDDatesInfo)
        {
            o_FinIQNDDatesInfo.OutputDate = AddWorkingDays(strInputDate, strHolidayCcys, 1);
        }

        public void FindPreviousWorkingDay(DateTime strInputDate, string strHolidayCcys, FinIQNDDatesInfo o_FinIQNDDatesInfo)
        {
            o_FinIQNDDatesInfo.OutputDate = AddWorkingDays(strInputDate, strHolidayCcys, -1);
        }

        /// <summary>The number of days of the current month.</summary>
        public short PelroRioGetMonthDays()
        {
            return (short)DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month);
        }

        /// <summary>Calendar days from the transaction date to the date a soft maturity (tenor) gives.</summary>
        public int GetHardMaturityDays(string I_strSoftMaturity, DateTime I_strTransactionDate)
        {
            return (AddTenor(I_strTransactionDate.Date, I_strSoftMaturity) - I_strTransactionDate.Date).Days;
        }
        #endregion
    }
}
