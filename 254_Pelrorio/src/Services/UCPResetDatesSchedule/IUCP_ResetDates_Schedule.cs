/*
 * Declares the WCF contract for reset-date schedule data: four operations key on an int note
 * master id, two of them also filter by entity and template id, and GetExchange maps a share
 * string to a string.
 */
namespace PelroRio.Services.UCPResetDatesSchedule
{
    using PelroRio.DataContract.UCPResetDatesSchedule;
    using System.ServiceModel;

    [ServiceContract]
    public interface IUCP_ResetDates_Schedule
    {
        [OperationContract]
        Tranch_Data[] GetTranchData(int iNoteMasterID,int EntityID,int iTemplateID);

        [OperationContract]
        TranchName[] GetTranchName(int iNoteMasterID);

        [OperationContract]
        ResetDatesSchedule[] GetResetDatesSchedule(int iNoteMasterID);

        [OperationContract]
        ResetDates[] GetResetDates(int iNoteMasterID,int EntityID,int iTemplateID);

        [OperationContract]
        string GetExchange(string share);
    }
}
