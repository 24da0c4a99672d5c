/*
 * Declares the WCF contract for entity master maintenance: reference lookups for ratesets, vol
 * sets, currencies and parent entities, entity master reads and writes, activation, audit trail,
 * book and entity miscellaneous data, and tax mapping definitions. Most writes report a bool;
 * duplicate checks for entity master and tax definitions are separate operations. Lookup and
 * entity master types come from EntityMasterMainContract, written fully qualified because only the
 * EntityMaster and EntityMapping.FX namespaces are imported.
 */
using System;
using System.ServiceModel;

using PelroRio.DataContracts.EntityMapping.FX;
using PelroRio.DataContracts.EntityMaster;

namespace PelroRio.Services.EntityMaster
{
    [ServiceContract]
    public interface IPelroRio_EntityMaster
    {

        [OperationContract]
        PelroRio.DataContracts.EntityMasterMainContract.DCDB_Get_Rateset[] DB_Get_Rateset();

        [OperationContract]
        PelroRio.DataContracts.EntityMasterMainContract.DCDB_Get_VolSet[] DB_Get_Volset();

        [OperationContract]
        PelroRio.DataContracts.EntityMasterMainContract.DCDB_Get_CCY[] DB_Get_CCY();

        [OperationContract]
        PelroRio.DataContracts.EntityMasterMainContract.DCDB_Get_Parent_Entity[] DB_Get_Parent_Entity();

        [OperationContract]
        PelroRio.DataContracts.EntityMasterMainContract.DCDB_Get_Entity_Master_Data[] DB_Get_Entity_Master_Data(string I_Code, string I_Name);

        /// <summary>
        /// AppMode applies to every row of the Entity_Master array.
        /// </summary>
        [OperationContract]
        bool DB_InsertUpdate_Entity_Master(AppMode I_AppMode, string CurrentHostIPAddress, string UserID,
                                        PelroRio.DataContracts.EntityMasterMainContract.Entity_Master[] I_udtEntity_Master);

        /// <summary>
        /// Operation, entity id, host IP and user id all travel as strings.
        /// </summary>
        [OperationContract]
        bool Get_Audit_Trail_Entity_Master(string I_strOperation, string I_Entity_Id, string CurrentHostIPAddress, string UserID);

        [OperationContract]
        bool DB_Delete_Entity_Master_Data(string CurrentHostIPAddress, string UserID, string I_Entity_Id);

        /// <summary>
        /// Activation state travels as a string in I_ActiveDeactivate.
        /// </summary>
        [OperationContract]
        bool DB_Activate_Deactivate(string I_Entity_Id, string I_ActiveDeactivate, string UserID, string CurrentHostIPAddress);

        [OperationContract]
        EntityMisc[] DB_Entity_Name();

        /// <summary>
        /// Filters by a search string and an object type.
        /// </summary>
        [OperationContract]
        EntityMisc[] DB_BookandEntityData(String I_Search, String I_objectType);

        [OperationContract]
        bool DeleteEntityMemberMap(string strMemeberType, string entityId);

        /// <summary>
        /// The DBFlag string travels with the whole EntityMisc array.
        /// </summary>
        [OperationContract]
        bool InserEntityMisc(EntityMisc[] arrayobj, string DBFlag);

        [OperationContract]
        Entity_TaxMappingContract[] DB_EntityTaxData(string I_SearchName, string I_taxType);

        [OperationContract]
        EntityTaxMappingData[] DB_CcyCode(string I_SearchName);

        [OperationContract]
        EntityTaxMappingData[] DB_GetUnderlineType(string I_SearchName);

        /// <summary>
        /// Follows the same shape as InserEntityMisc: an array plus a DBFlag string.
        /// </summary>
        [OperationContract]
        bool InserUpdateTaxMapping(Entity_TaxMappingContract[] arrayobj, string DBFlag);

        /// <summary>
        /// Tax mapping delete is keyed by one string id.
        /// </summary>
        [OperationContract]
        bool DeleteTaxMappingdata(String ITaskId);

        [OperationContract]
        bool CheckDuplicateEntityMaster(string entityCode, string entityName);

        /// <summary>
        /// Takes names, tax type and a flag as strings, with entity and tax ids as ints.
        /// </summary>
        [OperationContract]
        bool CheckDuplicateTaxDefination(string Entity_Name, string Tax_type, string Flag, int EntityID, int TaxId);
    }
}
