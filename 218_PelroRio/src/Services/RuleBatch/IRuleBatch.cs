/*
 * Defines the WCF contract for the rule-batch reads: a product-details string, the schedule dates
 * of a note's deal rules, and a user's entity ID.
 */
using PelroRio.DataContracts.RuleBatch;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.RuleBatch
{
    [ServiceContract]
    public interface IRuleBatch
    {
        [OperationContract]
        string GetProductDetails(string MinDate, string MaxDate, string Mode);

        [OperationContract]
        ScheduleData[] GetScheduleDetails(long NoteMasterID, string RuleDate);
        
        [OperationContract]
        long GetEntityID(string UserID);
    }
}
