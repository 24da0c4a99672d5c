/*
 * Exposes WCF operations to read and save a note master's view schedule records, upload file
 * bytes, fetch common data and compute date differences.
 */
using PelroRio.DataContracts.UCP_ViewSchedule;
using System.ServiceModel;

namespace PelroRio.Services.UCP_ViewSchedule
{
    [ServiceContract]
    public interface IUCP_ViewSchedule
    {
        [OperationContract]
        ViewScheduleDetails[] GetSchedule(int iNoteMasterId, string ScheduleTab);

        /// <summary>
        /// With a text message encoding, this byte array travels as base64, so the message grows by
        /// about a third over the raw file size.
        /// </summary>
        [OperationContract]
        string GenerateFilesFromByte(byte[] FileData, long ientity,string name);


        [OperationContract]
        bool DB_SaveViewSchedule(ViewScheduleDetails[] oRuleSchedule, int iTemplateID, int iNoteMasterId, string sUserId);
        [OperationContract]
        DC_CommonData[] CommonDataActionClass();
        [OperationContract]
        string DateDiff(string startDate, string enddate, string currency);
        [OperationContract]
        string RuleScheduleInsertStatus(int iNoteMasterId);
    }
}
