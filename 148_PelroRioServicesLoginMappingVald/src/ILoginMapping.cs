/*
 * WCF service contract with one read operation per mapping table, each returning an array of the
 * matching data contract, plus insertData, which routes an XML payload to a table-specific stored
 * procedure.
 */
using System.ServiceModel;
using PelroRio.Services.LoginMapping_Valdanix.DataContract;
namespace PelroRio.Services.LoginMapping_Valdanix
{
    [ServiceContract]
    public interface ILoginMapping
    {
        [OperationContract]
        DC_Logins[] GetLogins();

        [OperationContract]
        DC_LoginRMMap[] getLoginRMMap(string LoginID);

        [OperationContract]
        DC_LoginBookMap[] getLoginBookMap(string LoginID);

        [OperationContract]
        DC_PersonalSettings[] getPersonalSettings(string LoginID);

        [OperationContract]
        DC_EntityMemberMap[] getEntityMemberMap(string LoginID);
        [OperationContract]
        DC_ApplicationAccess[] getApplicationAccess(string LoginID, string UserID);

        /// <summary>
        /// tableNmae must be one of the five exact names db_insertdata handles; any other value
        /// completes without effect.
        /// </summary>
        [OperationContract]
        void insertData(string xml, string tableNmae, string mapAction, string LoginID);
    }
}
