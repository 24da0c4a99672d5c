using System;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Market
{
    #region "Service Contract"
    /// <summary>
    /// Interface : IPelroRioHolidayService
    /// DateTime Implemented:FSL 3.0 
    /// DateTime Updated:FC 400, DB 300
    /// </summary>
    [ServiceContract]
    public interface IPelroRioHolidayService
    {
        #region "Operation Contracts"

        #region "RefreshCachedHolidays"
        /// <summary>
        /// OperationContract-RefreshCachedHolidays
        /// </summary>
        [OperationContract(Name = "RefreshCachedHolidays")]
        void RefreshCachedHolidays();
        #endregion

        #region "CheckHoliday"
        /// <summary>
        /// OperationContract-CheckHoliday
        /// </summary>
        [OperationContract(Name = "CheckHoliday")]
        PelroRioHolidayInfo CheckHoliday(DateTime InputDate, string HolidayCcysCSV);
        #endregion

        #region "GetHolidayCcyPairs"
        /// <summary>
        /// OperationContract-GetHolidayCcyPairs
        /// </summary>
        [OperationContract(Name = "GetHolidayCcyPairs")]
        Database_Transaction_Response GetHolidayCcyPairs();
        #endregion

        #region "CheckCurrencyHoliday"
        /// <summary>
        /// OperationContract-CheckCurrencyHoliday
        /// </summary>
        [OperationContract(Name = "CheckCurrencyHoliday")]
        PelroRioHolidayInfo CheckCurrencyHolidayFromCache(string Ccy1, DateTime CurrentDate, PelroRioHolidayInfo o_PelroRioHolidayInfo);
        #endregion
        #endregion
    }
    #endregion
}
