/*
 * Declares the WCF contract for entity pair setup: lookups for entities, assets, pairs, products
 * and pair setup data, reading all setups for an entity and product, a duplicate check, and
 * insert, update and delete operations that report a bool. Every field of the write operations
 * travels as a string.
 */
using System.ServiceModel;
using PelroRio.DataContracts.EntityPairSetup;

namespace PelroRio.Services.EntityPairSetup
{
    [ServiceContract]
    public interface IPelroRio_EntityPairSetup
    {
        [OperationContract]
        DCGet_Entity_Data[] Get_Entity_Data(string strMappedEntities, string g_EntityName);
        [OperationContract]
        DCGet_Asset_Data[] Get_Asset_Data();
        [OperationContract]
        DCGet_Pair_Data[] Get_Pair_Data();
        [OperationContract]
        DC_GetPairSetupData[] Get_PairSetupData();

        [OperationContract]
        DCGet_All_EntityPairSetup_Data[] Get_All_EntityPairSetup_Data(string g_EntityName, string User_ID, string ProductId);
        /// <summary>
        /// Takes setMode plus the same type, pair, priority, allow and product fields as the
        /// writes, so a duplicate check can match the write it precedes.
        /// </summary>
        [OperationContract]
        bool Is_Duplicate(string setMode,string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow, string _ProductId);

        /// <summary>
        /// Insert takes both the entity id and entity name, and the creation time as a string.
        /// </summary>
        [OperationContract]
        bool Insert_EntityPair_Data(string _EPS_ENTITY_ID, string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow, string _EPS_CreatedBy, string _EPS_CreatedAt, string _Product_id, string IP);
        /// <summary>
        /// Update is keyed by _EPS_Id in place of the entity id.
        /// </summary>
        [OperationContract]
        bool Update_EntityPair_Data(string _EPS_Id, string _EPS_Entity, string _EPS_Type, string _EPS_Pair, string _EPS_Priority, string _EPS_Allow, string _EPS_CreatedBy, string _EPS_CreatedAt, string _Product_id, string IP);
        /// <summary>
        /// Delete needs only the setup id plus the user, time and IP address.
        /// </summary>
        [OperationContract]
        bool Delete_EntityPair_Data(string _EPS_Id, string _EPS_CreatedBy, string _EPS_CreatedAt, string IP);

        [OperationContract]
        Get_Product_Data[] DB_Get_Product_Data();
    }
}
