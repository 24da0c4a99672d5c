/*
 * Exposes three WCF read operations that return rule schedule, rule master and rule detail
 * records.
 */
using System.ServiceModel;
using PelroRio.DataContracts.UCP_ScheduleTab;

namespace PelroRio.Services.UCP_ScheduleTab
{
    [ServiceContract]
    public interface IUCP_ScheduleTab
    {
        [OperationContract]
        RuleScheduleDetails[] GetScheduleData(string I_strNoteMasterID, bool rulescheduleYN);
        [OperationContract]
        RuleMasterDetails[] GetRuleMasterData(string I_Notemaster_ID);
        /// <summary>
        /// Keyed by I_RM_ID rather than by a note master id.
        /// </summary>
        [OperationContract]
        RuleDetails[] GetRuleDetailsData(string I_RM_ID);
    }
}
