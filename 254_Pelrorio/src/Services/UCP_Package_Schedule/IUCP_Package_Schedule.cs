using System.ServiceModel;
using PelroRio.DataContracts.Package_Schedule;

namespace PelroRio.Services.UCP_Package_Schedule
{
    /// <summary>
    /// This WCF contract manages packaged schedules. Note master ids arrive as string, int or long
    /// depending on the operation.
    /// </summary>
    [ServiceContract]
    public interface IUCP_Package_Schedule
    {
        /// <summary>
        /// GetSavedPackagedSchedule
        /// </summary>
        /// <param name="noteMasterId"></param>
        /// <returns></returns>
        [OperationContract]
        RuleDetails[] GetSavedPackagedSchedule(string noteMasterId, string PackegedScheduleCSVName);

        /// <summary>
        /// updated the settlement date in packaged schedule
        /// </summary>
        /// <param name="PackageSchedule"></param>
        /// <param name="sNoteMasterID"></param>
        /// <param name="PackegedScheduleCSVName"></param>
        /// <returns></returns>
        [OperationContract]
        bool DB_UpdateSettlementDatePackagedSchedule(UpdatePackageSchedule[] PackageSchedule, string sNoteMasterID, string PackegedScheduleCSVName);

        /// <summary>
        /// Gets the intersection field
        /// </summary>
        /// <param name="strTemplateId"></param>
        /// <returns></returns>
        [OperationContract]
        string DB_GetIntersectionField(string strTemplateId);

        /// <summary>
        /// Deletion is keyed by a single id string.
        /// </summary>
        [OperationContract]
        bool DB_Deleteschedule(string strRsId);

        /// <summary>
        /// The start, end and fixing dates are strings, so their format is set by the
        /// implementation, not the contract.
        /// </summary>
        [OperationContract]
        bool DB_Addschedule(string notemaster, string PackegedScheduleCSVName, string stratdate, string enddate, string fixdate);

        /// <summary>
        /// GetExtendedPackageScheduleData
        /// </summary>
        /// <param name="iNoteMasterID"></param>
        /// <returns></returns>
        [OperationContract]
        PackageSchedule[] GetExtendedPackageScheduleData(int iNoteMasterID);

        /// <summary>
        /// Insert the schedule for the combined root note master id
        /// </summary>
        /// <param name="iNoteMasterId"></param>
        /// <param name="oMutation"></param>
        /// <param name="sUserName"></param>
        /// <param name="oRuleSchedule"></param>
        /// <param name="oProductSchedule"></param>
        /// <param name="schedule_logic"></param>
        /// <returns></returns>
        [OperationContract]
        bool InsertPackageSchedule(long iNoteMasterId, PackageSchedule[] oMutation, string sUserName, RuleScheduleDetails[] oRuleSchedule, string InsertUpdateMode, ProductScheduleDetails[] oProductSchedule, string schedule_logic);

        /// <summary>
        /// The uploaded file is sent as a byte array and is limited by the binding's message size
        /// quotas.
        /// </summary>
        [OperationContract]
        PackageSchedule[] GenerateFilesFromByte(byte[] FileData, long ientity, string name);

        /// <summary>
        /// The action type selects which frequency source is returned.
        /// </summary>
        [OperationContract]
        string GetFrequency_Source(string sActionType);
    }
}
