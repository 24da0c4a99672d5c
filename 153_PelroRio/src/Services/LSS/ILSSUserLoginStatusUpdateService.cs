/*
 * WCF contract with one operation that updates a user's login status; each call carries an audit
 * request alongside the update request.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.LSS;



namespace PelroRio.Services.LSS
{
    [ServiceContract(Namespace = "http://PelroRio/Services/LSS/28/JUL/2017/ILSSUserLoginStatusUpdateService/")]
    public interface ILSSUserLoginStatusUpdateService
    {
        [OperationContract]
        PelroRioCommonResponse UpdateUserLoginStatus(PelroRioUserLoginStatusUpdateRequest UpdateRequest, PelroRioAuditRequest AuditRequest);
    }
}
