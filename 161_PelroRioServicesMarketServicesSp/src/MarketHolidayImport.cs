/*
 * Exposes one service operation that turns the chosen holiday calendar rows into a DataTable. It
 * passes that table to the calendar data layer's stored-procedure delete and returns that call's
 * success flag.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.MarketServices.SpreadEngine
{
	public class MarketHolidayImport : IMarketHolidayImport
	{
		public bool Delete_HolidayCalender_ImportDataFromExcel_By_SP(PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCSelectIDHolidayCalender[] _oDB_SelectIDHolidayCalender)
		{
			var dS_SelectID_HolidayCalender = new DataTable();
			// This conversion runs before the try block, so a failure in it reaches the caller
			// unwrapped rather than as a PelroRioServiceException.
			dS_SelectID_HolidayCalender = _oDB_SelectIDHolidayCalender.ToDataTable<PelroRio.Services.MarketServices.SpreadEngine.DataContract.DCSelectIDHolidayCalender>();
			try
			{
				return (PelroRio.Services.MarketServices.SpreadEngine.DB.DB_PelroRioCalenderFunction.GetInstance().DB_Delete_HolidayCalender_ImportDataFromExcel_By_SP(dS_SelectID_HolidayCalender));
			}
			catch (Exception ex)
			{
                throw new PelroRioServiceException(ex);
            }
		}
	}
}
