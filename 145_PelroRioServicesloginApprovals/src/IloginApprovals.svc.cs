/*
 * Defines the WCF contract for listing group IDs and for listing users pending approval in a given
 * group.
 */
using System.ServiceModel;

using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.loginApprovals {
    [ServiceContract]
    public interface IloginApprovals
    {
        [OperationContract]
        DC_GetGroupID[] DB_GetGroupID();
        [OperationContract]
        DC_Get_PendingApproval_Data[] DB_Get_PendingApproval_Data(string strGroupID);
    }
}
