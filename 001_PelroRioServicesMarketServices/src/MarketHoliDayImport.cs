using System;
using System.Data;

using System.Transactions;
using System.ServiceModel;

using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Util;

using PelroRio.Services.MarketData.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.Services.MarketServices.DB;

namespace PelroRio.Services.MarketServices
{
  /// <summary>
  /// Service entry point for holiday import maintenance.
  /// </summary>
  public class MarketHolidayImport : IMarketHolidayImport
    {
        #region "Save Holiday Data"

        //Delete Holiday.. by TaskId...        
        public bool Delete_HolidayCalender_ImportDataFromExcel_By_SP(DCSelectIDHolidayCalender[] _oDB_SelectIDHolidayCalender)
        {
            // The conversion runs outside the try, so an error building the table propagates
            // unwrapped rather than as PelroRioServiceException.
            DataTable objDT = _oDB_SelectIDHolidayCalender.ToDataTable();

            try
            {
                //Delete Exisitng Task
                return DB_PelroRioCalenderFunction.GetInstance().DB_Delete_HolidayCalender_ImportDataFromExcel_By_SP(objDT);
            } 
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

    }


}
