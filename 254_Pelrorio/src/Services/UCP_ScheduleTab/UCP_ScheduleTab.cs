using PelroRio.SVCLib.Core.Com;
using PelroRio.DataContracts.UCP_ScheduleTab;
using PelroRio.DB_Provider.UCP_ScheduleTab;
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.ServiceModel;

namespace PelroRio.Services.UCP_ScheduleTab
{
    /// <summary>
    /// Class implementing the interface.
    /// </summary>
    public class UCP_ScheduleTab : IUCP_ScheduleTab
    {
        /// <summary>
        /// All methods return arrays copied from the database result and report failures as
        /// FaultException with only the innermost message.
        /// </summary>
        DB_UCP_ScheduleTab objRuleDetails = null;


        /// <summary>
        /// Constructor
        /// </summary>
        public UCP_ScheduleTab()
        {
            objRuleDetails = new DB_UCP_ScheduleTab();
        }

        /// <summary>
        /// Method to get all the data based on NoteMasterId and RuleSchedule.
        /// </summary>
        public RuleScheduleDetails[] GetScheduleData(string I_strNoteMasterID, bool rulescheduleYN)
        {
            try
            {
                // rulescheduleYN is passed to the database layer unchanged, and that layer decides
                // which schedule rows come back.
                return objRuleDetails.DB_GetScheduleData(I_strNoteMasterID, rulescheduleYN).ToList<RuleScheduleDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to get the rule master data based on NoteMasterId.
        /// </summary>
        public RuleMasterDetails[] GetRuleMasterData(string I_Notemaster_ID)
        {
            try
            {
                return objRuleDetails.DB_GetRuleMasterData(I_Notemaster_ID).ToList<RuleMasterDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to get the rule details data
        /// </summary>
        public RuleDetails[] GetRuleDetailsData(string I_RM_ID)
        {
            try
            {
                // I_RM_ID is a rule master id, so it is presumably taken from the rows returned by
                // GetRuleMasterData.
                return objRuleDetails.DB_GetRuleDetails(I_RM_ID).ToList<RuleDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        
    }
}
