/*
 * Declares a WCF contract for reason setup. Most operations take a mode string, and writes take
 * ReasonSave arrays through either InsertUpdateReason or Unverified_InsertUpdateReason. Separate
 * verify and reject calls act on a CRId for a user id, and a report operation returns rows
 * filtered by entity, login, a date range and flags.
 */
namespace PelroRio.Services.ReasonSetup
{
    using PelroRio.DataContracts.ReasonSetup;
    using System.ServiceModel;

   
    [ServiceContract]
    public interface IReasonSetup
    {
        [OperationContract(Name = "DisplayGridData")]
        DataGridResultDetails[] DisplayGridData(string mode);

        [OperationContract(Name = "Get_MakerCheckerData")]
        DataGridResultDetails[] Get_MakerCheckerData(string mode, string EntityId, string ReasonType, string ReasonDescription);

        [OperationContract(Name = "DeleteReason")]
        bool DeleteReason(string mode, string Code);

        [OperationContract(Name = "CheckReason")]
        bool CheckReason(string mode, string CR_Id, string Applicable, string Reason);

        [OperationContract(Name="InsertUpdateReason")]
        bool InsertUpdateReason(string mode, ReasonSave[] strAddQueue);

        [OperationContract(Name="FetchApplicableReason")]
        ApplicableReason[] FetchApplicableReason();
        /// <summary>
        /// Returns a string rather than a bool, unlike the reject call, so its result can carry
        /// more than success or failure.
        /// </summary>
        [OperationContract(Name = "Verify_Cancellation_reason_Setup")]
        string Verify_Cancellation_reason_Setup(string userId, string CRId);

        [OperationContract(Name="Reject_Cancellation_reason_Setup")]
        bool Reject_Cancellation_reason_Setup(string userId, string CRId);

        [OperationContract(Name="Unverified_InsertUpdateReason")]
        bool Unverified_InsertUpdateReason(string mode, ReasonSave[] strAddQueue);

        /// <summary>
        /// The dates travel as strings, and I_blnDateFlag is passed alongside them, so callers send
        /// both the range and the flag.
        /// </summary>
        [OperationContract(Name="Cancellation_Reason_Setup_Rpt")]
        RptCancellationReasonSetup[] Cancellation_Reason_Setup_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
    }
}
