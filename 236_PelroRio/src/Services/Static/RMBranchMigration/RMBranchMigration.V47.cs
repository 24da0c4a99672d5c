/*
 * Declares the WCF service contract for migrating an RM's customers and groups. Lookups by RM name
 * return counts as strings or arrays of current group rows, and one operation performs the
 * migration from an RMCustomerInfo and new group rows.
 */
namespace PelroRio.Services.Static.RMBranchMigration
{
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using PelroRio.DataContract.RMBranchMigration;

    [ServiceContract()]
    public interface IRMBranchMigration
    {

        [OperationContract()]
        string GetNoOfTradesOfRM(string RMName);

        [OperationContract()]
        string GetNoCustomerTaggedToRM(string RMName);

        [OperationContract()]
        DC_GetCurrentRMGroupForRM[] GetCurrentRMGroupForRM(string RMName, string RMID);

        [OperationContract()]
        DC_GetCurrentCustGroupForRM[] GetRMCustomerGroup(string RMName, string RMID);

        [OperationContract()]
        bool MigrateRMBranchCustomer(RMCustomerInfo _RMCustomerInfo, DC_InsertNewRMGroup[] oDC_InsertNewRMGroup);

    }
}
