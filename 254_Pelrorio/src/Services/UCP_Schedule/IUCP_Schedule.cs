/*
 * Exposes WCF lookups of holiday calendars, currency weekend definitions and yield curve rates.
 * System is imported for the DateTime parameters.
 */
using PelroRio.DataContracts.UCP_Schedule;
using System;
using System.ServiceModel;
namespace PelroRio.Services.UCP_Schedule
{
    [ServiceContract]
    public interface IUCP_Schedule
    {
        /// <summary>
        /// Takes the date as a string, unlike Hol_New and Get_HolidayExchangeDetails, which take
        /// DateTime values.
        /// </summary>
        [OperationContract]
        HolidayCalendar[] Get_HolidayCcyDetails(string I_Date, string curr);

        [OperationContract]
        HolidayCalendar[] Hol_New(string curr, DateTime dat, DateTime datend);

        [OperationContract]
        AssetDef[] Get_CcyWeekendDetails(string I_Currency, string dayname);

        [OperationContract]
        AssetDef[] Wend_New(string I_Currency);
        [OperationContract]
        RatesMultiYieldCurve[] FetchRatesFromRatesMultiYieldCurve(string ycCurveName);
        [OperationContract]
        HolidayCalendar[] Get_HolidayExchangeDetails(DateTime I_Date, string exchange);
    }
}
