/*
 * Declares the WCF contract for counterparty setup: entity details per user, counterparties per
 * entity, and one combined write operation.
 */
using PelroRio.DataContracts.CounterPartySetup;
using System.ServiceModel;

namespace PelroRio.Services.CounterPartySetup
{
    [ServiceContract]
    public interface ICounterPartySetup
    {
        [OperationContract]
        DB_Get_Entity_Details[] DB_Get_Entity_Details(string I_strUser);

        [OperationContract]
        DB_Get_CounterParty_By_EntityId[] DB_Get_CounterParty_By_EntityId(string strEntityId);

        /// <summary>
        /// Every counterparty field, the IUorD argument and the user name travel as strings, and
        /// the result comes back as a string.
        /// </summary>
        [OperationContract]
        string DB_GetInsertUpdateCounterParty(string CM_Entity_ID, string CM_Code, string CM_Name, string CM_Behaviour,
                                                    string CM_Active_YN, string Misc1, string IUorD, string strUserName);
    }
}
