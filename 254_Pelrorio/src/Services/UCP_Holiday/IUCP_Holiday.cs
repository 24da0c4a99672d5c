/*
 * Declares the WCF contract for holiday calendars. It reads holidays per currency, lists
 * currencies, inserts or deletes HolidaysList entries, and loads holidays from uploaded bytes.
 */
using System.ServiceModel;
using PelroRio.DataContracts.UCP_Holiday;

namespace PelroRio.Services.UCP_Holiday
{
    #region UCP Service Interface
    [ServiceContract]
    public interface IUCP_Holiday
    {
        [OperationContract]
        HolidayCalendar[] GetHolidayRecords(string strCurremcy);

        [OperationContract]
        Currency[] GetCurrency();

        [OperationContract]
        bool Insert_HolidaysDetail(HolidaysList[] struct_holiday);

        [OperationContract]
        bool Delete_HolidaysDetail(HolidaysList[] struct_Holiday);

        /// <summary>
        /// Argument order is entity, bytes, name, unlike IUCP_Index.GenerateFilesFromByte, which
        /// takes bytes first.
        /// </summary>
        [OperationContract]
        HolidayCalendar[] GenerateFilesFromByteHolidays(long ientity, byte[] FileData, string name);
     }
    #endregion
}
