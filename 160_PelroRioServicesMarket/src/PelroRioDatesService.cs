/*
 * Exposes the Dates calendar calculations as service operations. They roll today to tomorrow,
 * yesterday or spot, move maturity and fixing dates, check holidays, step by working days and
 * count days between dates. Each call creates its own Dates, stores it in the field and forwards
 * its arguments. It then either returns a scalar from Dates or returns the PelroRioDatesInfo the
 * client sent, after Dates has written its results into it. Overloads without the holiday-check
 * flag and direction pass empty strings for both, so Dates' own handling of empty values decides
 * their behaviour.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Services.Market
{

	/// <summary>
	/// WCF service facade over Dates. Each operation builds a fresh Dates, forwards its arguments
	/// and returns either the result or the caller's own PelroRioDatesInfo instance. Any exception
	/// leaves as a FaultException carrying only the innermost message, except in PelroRioGetFwdDays
	/// and PelroRioGetFixingMatDays.
	/// </summary>
	public class PelroRioDatesService : IPelroRioDatesService
	{
		#region  Methods 

		/// <summary>
		/// Reassigned at the start of every operation before it is used, so no operation reads a
		/// Dates instance left by an earlier call.
		/// </summary>
		Dates _oDBClass;

		public PelroRioDatesService()
		{
		}

		public PelroRioDatesInfo CalcTodToTom(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
		{
			try
			{
				_oDBClass = new Dates();
				// strTodaysDate is passed by ref; Dates moves it to tomorrow, which goes back to
				// the client in the caller's own info object.
				_oDBClass.CalcTodToTom(Ccy1, Ccy2, ref strTodaysDate, I_CheckHolidayYN, I_Dir);
				o_PelroRioDatesInfo.OutputDate = strTodaysDate;
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Same as the six-argument overload, except that the holiday-check flag and direction both
		/// go to Dates as empty strings.
		/// </summary>
		public PelroRioDatesInfo CalcTodToTom(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTodToTom(Ccy1, Ccy2, ref strTodaysDate, "", "");
				o_PelroRioDatesInfo.OutputDate = strTodaysDate;
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Unlike CalcTodToTom, the date goes by value, so the answer reaches the client only
		/// through fields that Dates sets on o_PelroRioDatesInfo. OutputDate is not assigned by
		/// this wrapper.
		/// </summary>
		public PelroRioDatesInfo CalcTodToYesterday(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTodToYesterday(Ccy1, Ccy2, strTodaysDate, o_PelroRioDatesInfo, I_CheckHolidayYN, I_Dir);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Identical to the overload above, with an empty flag and an empty direction.
		/// </summary>
		public PelroRioDatesInfo CalcTodToYesterday(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTodToYesterday(Ccy1, Ccy2, strTodaysDate, o_PelroRioDatesInfo, "", "");
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Spot is derived by Dates from today's date, and the info object is the only channel for
		/// the result.
		/// </summary>
		public PelroRioDatesInfo CalcTodToSpot(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTodToSpot(Ccy1, Ccy2, strTodaysDate, o_PelroRioDatesInfo, I_CheckHolidayYN, I_Dir);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		public PelroRioDatesInfo CalcTodToSpot(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTodToSpot(Ccy1, Ccy2, strTodaysDate, o_PelroRioDatesInfo, "", "");
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Starts from the tomorrow date rather than today, so a client holding only today needs a
		/// tomorrow date first, such as the OutputDate from CalcTodToTom.
		/// </summary>
		public PelroRioDatesInfo CalcTomToSpot(string Ccy1, string Ccy2, DateTime strTomDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTomToSpot(Ccy1, Ccy2, strTomDate, o_PelroRioDatesInfo, I_CheckHolidayYN, I_Dir);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		public PelroRioDatesInfo CalcTomToSpot(string Ccy1, string Ccy2, DateTime strTomDate, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTomToSpot(Ccy1, Ccy2, strTomDate, o_PelroRioDatesInfo, "", "");
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Returns Dates' answer directly, with the holiday-check flag and the fixing-date text
		/// both sent as empty strings.
		/// </summary>
		public bool CheckHoliday(string Ccy1, string Ccy2, DateTime I_strCurDate)
		{
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.CheckHoliday(Ccy1, Ccy2, I_strCurDate, "", "");
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		public bool CheckHoliday(string Ccy1, string Ccy2, DateTime I_strCurDate, string I_CheckHolidayYN, DateTime Fixingdate)
		{
			try
			{
				_oDBClass = new Dates();
                // Dates takes the fixing date as text, so the DateTime is converted with the
                // Visual Basic runtime's string conversion before it is forwarded.
                return _oDBClass.CheckHoliday(Ccy1, Ccy2, I_strCurDate, I_CheckHolidayYN, Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Fixingdate));
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		public PelroRioDatesInfo CheckMaturityDate(string Ccy1, string Ccy2, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CheckMaturityDate(Ccy1, Ccy2, o_PelroRioDatesInfo, "", "");
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// This overload takes the direction before the holiday-check flag and forwards them in
		/// that same order, which reverses the order used by the other six-argument calls.
		/// </summary>
		public PelroRioDatesInfo CheckMaturityDate(string Ccy1, string Ccy2, PelroRioDatesInfo o_PelroRioDatesInfo, string I_Dir, string I_CheckHolidayYN)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CheckMaturityDate(Ccy1, Ccy2, o_PelroRioDatesInfo, I_Dir, I_CheckHolidayYN);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}

		/// <summary>
		/// This variant has no flag or direction overload; Dates receives only the pair, the date
		/// and the info object.
		/// </summary>
		public PelroRioDatesInfo CalcTodToTomUSDCAD(string Ccy1, string Ccy2, DateTime strTodaysDate, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTodToTomUSDCAD(Ccy1, Ccy2, strTodaysDate, o_PelroRioDatesInfo);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
        /// <summary>
        /// Works backward from the maturity date, and Dates records the resulting fixing date on
        /// the info object.
        /// </summary>
        public PelroRioDatesInfo CalcMatToFixing(string Ccy1, string Ccy2, System.DateTime strMatDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
        {
            try
            {
                _oDBClass = new Dates();
                _oDBClass.CalcMatToFixing(Ccy1, Ccy2, strMatDate, o_PelroRioDatesInfo, I_CheckHolidayYN, I_Dir);
                return o_PelroRioDatesInfo;
            }
            catch (System.Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }
        public PelroRioDatesInfo CalcMatToFixing(string Ccy1, string Ccy2, System.DateTime strMatDate, PelroRioDatesInfo o_PelroRioDatesInfo)
        {
            try
            {
                _oDBClass = new Dates();
                _oDBClass.CalcMatToFixing(Ccy1, Ccy2, strMatDate, o_PelroRioDatesInfo, "", "");
                return o_PelroRioDatesInfo;
            }
            catch (System.Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

        public PelroRioDatesInfo CalcYesterdayToFixingDate(string Ccy1, string Ccy2, System.DateTime strYesDate, PelroRioDatesInfo o_PelroRioDatesInfo, string I_CheckHolidayYN, string I_Dir)
        {
            try
            {
                _oDBClass = new Dates();
                // strYesDate is this method's local copy, so any change Dates makes through the
                // ref parameter stays here. The client sees only what Dates writes into
                // o_PelroRioDatesInfo.
                _oDBClass.CalcYesterdayToFixingDate(Ccy1, Ccy2, ref strYesDate, o_PelroRioDatesInfo, I_CheckHolidayYN, I_Dir);
                return o_PelroRioDatesInfo;
            }
            catch (System.Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }
        public PelroRioDatesInfo CalcYesterdayToFixingDate(string Ccy1, string Ccy2, System.DateTime strYesDate, PelroRioDatesInfo o_PelroRioDatesInfo)
        {
            try
            {
                _oDBClass = new Dates();
                _oDBClass.CalcYesterdayToFixingDate(Ccy1, Ccy2, ref strYesDate, o_PelroRioDatesInfo, "", "");
                return o_PelroRioDatesInfo;
            }
            catch (System.Exception exc)
            {
                throw new FaultException(exc.GetBaseException().Message);
            }
        }

		/// <summary>
		/// intOptDays is forwarded unchanged, and the fixing date that results is written by Dates
		/// into the info object.
		/// </summary>
		public PelroRioDatesInfo CalcTodToFixing(string Ccy1, string Ccy2, DateTime strTodaysDate, short intOptDays, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTodToFixing(Ccy1, Ccy2, strTodaysDate, intOptDays, o_PelroRioDatesInfo);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Same as CalcTodToFixing, but it also forwards the caller's comma-separated holiday
		/// currency list untouched.
		/// </summary>
		public PelroRioDatesInfo CalcTodToFixingUsingCSVHolidayCcys(string Ccy1, string Ccy2, DateTime strTodaysDate, short intOptDays, PelroRioDatesInfo o_PelroRioDatesInfo, string I_strCSVHolidayCcys)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcTodToFixingUsingCSVHolidayCcys(Ccy1, Ccy2, strTodaysDate, intOptDays, o_PelroRioDatesInfo, I_strCSVHolidayCcys);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Goes from the fixing date to maturity, with the result again carried back in the info
		/// object.
		/// </summary>
		public PelroRioDatesInfo CalcFixingToMaturity(string Ccy1, string Ccy2, DateTime strFixingDate, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcFixingToMaturity(Ccy1, Ccy2, strFixingDate, o_PelroRioDatesInfo);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}

		/// <summary>
		/// The day counts in this group come back as short values straight from Dates, with no
		/// conversion or range check applied here.
		/// </summary>
		public short PelroRioGetFixingDays(DateTime strTransactionDate, DateTime strFixingDate)
		{
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.PelroRioGetFixingDays(strTransactionDate, strFixingDate);
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		public short PelroRioGetFwdDays(DateTime strValueDate, DateTime strMaturityDate)
		{
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.PelroRioGetFwdDays(strValueDate, strMaturityDate);
			}
			catch (System.Exception exc)
			{
				throw exc;
			}
		}
		public short PelroRioGetFixingMatDays(DateTime strFixingDate, DateTime strMaturityDate)
		{
			try
			{
				_oDBClass = new Dates();
                return _oDBClass.PelroRioGetFixingMatDays(strFixingDate, strMaturityDate);
			}
			catch (System.Exception exc)
			{
				throw exc;
			}
		}
		public short PelroRioGetMatDays(DateTime strSpotDate, DateTime strMaturityDate)
		{
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.PelroRioGetMatDays(strSpotDate, strMaturityDate);
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Takes no inputs, so the value depends wholly on Dates.
		/// </summary>
		public short PelroRioGetMonthDays()
		{
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.PelroRioGetMonthDays();
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}

		/// <summary>
		/// Dates already returns the date as text, and it is passed back without parsing.
		/// </summary>
		public string PelroRioSetFromDate()
		{
			string strDate = string.Empty;
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.PelroRioSetFromDate();
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		public string PelroRioSetToDate()
		{
			string strDate = string.Empty;
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.PelroRioSetToDate();
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Moves one working day forward by calling AddWorkingDay with 1. The returned text is then
		/// parsed with Convert.ToDateTime, which uses the current culture, so the format Dates
		/// produces must parse under the service's culture; a null result becomes
		/// DateTime.MinValue.
		/// </summary>
		public PelroRioDatesInfo FindNextWorkingDay(DateTime strInputDate, string strHolidayCcys, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				o_PelroRioDatesInfo.OutputDate = Convert.ToDateTime(_oDBClass.AddWorkingDay(strInputDate, strHolidayCcys, 1));
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Mirror of FindNextWorkingDay that passes -1, so the step goes back to the previous
		/// working day.
		/// </summary>
		public PelroRioDatesInfo FindPreviousWorkingDay(DateTime strInputDate, string strHolidayCcys, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				o_PelroRioDatesInfo.OutputDate = Convert.ToDateTime(_oDBClass.AddWorkingDay(strInputDate, strHolidayCcys, -1));
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Returns the shifted date as text. lngDaysToAdd may be negative, as
		/// FindPreviousWorkingDay shows by passing -1.
		/// </summary>
		public string AddWorkingDay(DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd)
		{
			string strDate = string.Empty;
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.AddWorkingDay(strInputDate, strHolidayCcysCSV, lngDaysToAdd);
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Also forwards blnCheckSatSun, a choice the three-argument overload leaves to Dates' own
		/// shorter overload.
		/// </summary>
		public string AddWorkingDay(DateTime strInputDate, string strHolidayCcysCSV, int lngDaysToAdd, bool blnCheckSatSun)
		{
			string strDate = string.Empty;
			try
			{
				_oDBClass = new Dates();
				return _oDBClass.AddWorkingDay(strInputDate, strHolidayCcysCSV, lngDaysToAdd, blnCheckSatSun);
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		/// <summary>
		/// Here the info object is the first argument rather than the last, and both currency lists
		/// go to Dates exactly as given.
		/// </summary>
		public PelroRioDatesInfo CheckDateForHoliday(PelroRioDatesInfo o_PelroRioDatesInfo, DateTime strAdjInputDate, string strCheckCcyHolidays, string strHolidayCcys)
		{
			try
			{
				_oDBClass = new Dates();                
				_oDBClass.CheckDateForHoliday(o_PelroRioDatesInfo, strAdjInputDate, strCheckCcyHolidays, strHolidayCcys);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}

		/// <summary>
		/// intFwdDays is a short, so a count above 32767 cannot be sent.
		/// </summary>
		public PelroRioDatesInfo CalcSpotToFwd(string Ccy1, string Ccy2, DateTime strSpotDate, short intFwdDays, PelroRioDatesInfo o_PelroRioDatesInfo)
		{
			try
			{
				_oDBClass = new Dates();
				_oDBClass.CalcSpotToFwd(Ccy1, Ccy2, strSpotDate, intFwdDays, o_PelroRioDatesInfo);
				return o_PelroRioDatesInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		#endregion
	}
}
