/*
 * Declares a WCF contract for threshold rules and their details. Reads are keyed by a RuleID
 * string, saves take Threshold_Data arrays, and rule ids are created and removed through their own
 * operations.
 */
namespace PelroRio.Services.Threshold
{
    using PelroRio.DataContracts.Threshold;
    using System.ServiceModel;

   
    [ServiceContract]
    public interface IFX_Threshold_Setup
    {
        [OperationContract(Name="Get_ThresholdData")]
        Threshold_Data[] Get_ThresholdData(string RuleID);

        [OperationContract(Name="Get_Rateset")]
        Rateset_Data[] Get_Rateset();

        /// <summary>
        /// Because the array is passed by ref, WCF sends it in the request and returns its updated
        /// value in the reply, replacing the caller's variable after the call.
        /// </summary>
        [OperationContract(Name="Get_Threshold_RuleID")]
        bool Get_Threshold_RuleID(ref Threshold_RuleData[] objThresholdRule);
        
        [OperationContract(Name="Save_ThresholdDetails")]
        bool Save_ThresholdDetails(Threshold_Data[] objThresholdData);

        [OperationContract(Name="Insert_Threshold_RuleID")]
        string Insert_Threshold_RuleID(Threshold_RuleData objThresholdRule);

        [OperationContract(Name="Delete_ThresholdDetails")]
        bool Delete_ThresholdDetails(string dealeteList);

        [OperationContract(Name="Get_UserName")]
        UserName[] Get_UserName();

        [OperationContract(Name="RemoveRuleID")]
        bool RemoveRuleID(string RuleID);


    }
}
