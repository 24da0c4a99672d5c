/*
 * WCF contract whose look-ups and record queries return DTO arrays and whose writes return bool,
 * while CalculateSwapDays returns nothing and testex returns a string.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.HolidayCalenderSetup.DataContract;

namespace PelroRio.Services.HolidayCalenderSetup
{
    /// <summary>
    /// The holiday calendar service's contract (not in the code; written from HolidayCalender's operations):
    /// the look-ups, the holiday saves, reads, deletes and imports, and the swap day count.
    /// </summary>
    [ServiceContract]
    public interface IHolidayCalender
    {
        [OperationContract]
        HolidayType_DTO[] GetHolidayType();
        [OperationContract]
        HolidayExchange_DTO[] GetExchange();
        [OperationContract]
        HolidayType_DTO[] GetCurrencyOrAsset();
        [OperationContract]
        OptionCut_DTO[] GetOptionCut();
        /// <summary>
        /// Currencies and dates arrive as arrays, so one holiday can be saved for several
        /// currencies and dates in a single call. The user and IP address are passed along with the
        /// save.
        /// </summary>
        [OperationContract]
        bool SaveHolidayCalender(long idd, string[] holccy, string holtype, string[] holdate, string holname, string misc, string IUorD, string strCCYAllOrNot, string AppUser, string I_StrIPAddress);
        [OperationContract]
        HolidayCalender_Records_DTO[] GetHolidayCalender_Records(string strCCY, string strType, string strFromDate, string strToDate, string strHolName, string strEvent);
        /// <summary>
        /// Takes the same six filters as GetHolidayCalender_Records but returns a separate DTO
        /// type.
        /// </summary>
        [OperationContract]
        HolidayCalender_Records_API_DTO[] GetHolidayCalender_Records_API(string strCCY, string strType, string strFromDate, string strToDate, string strHolName, string strEvent);
        [OperationContract]
        HolidayCalender_Records_DTO[] GetCurrencyHolidayCalenderDetails(string strCCY, string strType, string strFromDate, string strToDate);
        /// <summary>
        /// The id is passed as a string, together with the user and IP address, as in the save.
        /// </summary>
        [OperationContract]
        bool DeleteRecords(string strid, string AppUserName, string I_StrIPAddress);
        [OperationContract]
        bool ImportPartialDataFromExcel(string AppUser, UDTSchema_DTO[] ds);
        [OperationContract]
        bool GenerateFilesFromByte(byte[] FileData, long ientity, String name, String LoginID);
        /// <summary>
        /// The two import saves differ in their row type, HolidayCalendarImport_All or
        /// UDTSchema_WebDTO; both take the updating user and time as arguments.
        /// </summary>
        [OperationContract]
        bool SaveImportData(HolidayCalendarImport_All[] list, string Updated_By, DateTime Updated_At);
        [OperationContract]
        bool SaveImportDataForWeb(UDTSchema_WebDTO[] list, string Updated_By, DateTime Updated_At);
        [OperationContract]
        DC_HolidayCalendarCurrency[] getCurrencyListHolidayCalendarDate(DateTime strDate, string user);
        /// <summary>
        /// It returns void but is not marked IsOneWay, so the caller still waits for the call to
        /// finish.
        /// </summary>
        [OperationContract]
        void CalculateSwapDays(string UserID, string ConfigCalculateSwapPointsFromIR, string ConfigDayCountComandTimeout, long EntityID, string ExternalJobCode);
        /// <summary>
        /// The filters come in as one DC_GetCurrencyHolidayDetails object instead of the separate
        /// strings the other queries take.
        /// </summary>
        [OperationContract]
        HolidayCalender_Records_DTO[] GetHolidayDetails(DC_GetCurrencyHolidayDetails currencyHolidayDetails);
        [OperationContract]
        string testex(string ccy, string entityID);
        [OperationContract]
        CustomCal[] GetCustomCalendarCurrencyDropdown();
    }
}
