/*
 * Declares a WCF contract with one array-returning search and two bool-returning operations. The
 * write takes a mode string plus a batch of records, so one operation name serves insert, update
 * and delete.
 */
namespace PelroRio.Services.EventMaster
{
    using PelroRio.DataContract.EventMasterContract;
    using System.ServiceModel;

    [ServiceContract]
    public interface IPelroRio_EventMaster
    {
        [OperationContract(Name = "GetEventMasterData")]
        DCGetEventMasterData[] GetEventMasterData(string I_strSearch);

        [OperationContract(Name="DB_InsertUpdateDelete_Event_Master")]
        bool DB_InsertUpdateDelete_Event_Master(string strMode, string UserID, string IP, PelroRio_EventMasterContract[] I_udtEvent_Master);

        [OperationContract(Name="DB_IsValueExist")]
        bool DB_IsValueExist(string I_strFieldName, string I_strFieldValue,string I_strWhereCond, long I_EntityId , bool IsMultiEntityEnabled);
    }
}
