/*
 * Exposes the Holiday class's cached-holiday operations as service calls: refreshing the cache,
 * checking a date against a comma-separated currency list or against one currency's cached
 * holidays, and loading holiday currency pairs. Each call creates a new Holiday, stores it in the
 * field and wraps any failure in a FaultException that carries only the innermost message.
 */
using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Market
{
	internal class PelroRioHolidayService : IPelroRioHolidayService
	{

		#region Methods 
		Holiday _oDBClass;


		public PelroRioHolidayService()
		{
		}
		public void RefreshCachedHolidays()
		{
			try
			{
				_oDBClass = new Holiday();
				_oDBClass.RefreshCachedHolidays();
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}

		}
		public PelroRioHolidayInfo CheckHoliday(DateTime strInputDate, string strHolidayCcysCSV)
		{
			try
			{
				_oDBClass = new Holiday();
				return _oDBClass.CheckHoliday(strInputDate, strHolidayCcysCSV);
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		public PelroRioHolidayInfo CheckCurrencyHolidayFromCache(string Ccy1, DateTime I_strCurDate, PelroRioHolidayInfo o_PelroRioHolidayInfo)
		{
			try
			{
				_oDBClass = new Holiday();
				// The info object is passed by ref, so Holiday may replace it, and the method
				// returns whatever the variable holds afterward. The four empty strings and "N"
				// fill Holiday's remaining parameters.
				_oDBClass.CheckCurrencyHolidayFromCache(Ccy1, I_strCurDate, ref o_PelroRioHolidayInfo, "", "", "", "", "N");
				return o_PelroRioHolidayInfo;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}
		}
		public Database_Transaction_Response GetHolidayCcyPairs()
		{
			try
			{
				_oDBClass = new Holiday();
				// The result of the call is discarded, and Db_Successful is returned whenever it
				// finishes without throwing.
				_oDBClass.GetHolidayCcyPairs();
				return Database_Transaction_Response.Db_Successful;
			}
			catch (System.Exception exc)
			{
				throw new FaultException(exc.GetBaseException().Message);
			}			
		}
		#endregion
	}
}
