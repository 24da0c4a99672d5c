/*
 * Declares the WCF contract for entity-to-language mappings: reading mapping rows and languages,
 * saving an array of mappings under an AppMode, and deleting one mapping by entity and language
 * id.
 */
using System.ServiceModel;
using PelroRio.DataContracts.EntityLanguageMapping;

using PelroRio.DataContracts;
namespace PelroRio.Services.EntityLanguageMapping
{
    [ServiceContract]
    public interface IPelroRio_EntityLanguageMapping
    {
        /// <summary>
        /// Both ids default to 0, which binds only for callers compiled against this interface.
        /// </summary>
        [OperationContract]
        DCDB_Get_EntityLanguageMap_Data[] DB_Get_EntityLanguageMap_Data(string EntityName, string I_Language, string UserID, 
                                                bool flagActive,int I_Entity_Id = 0, int I_Language_Id = 0);
        [OperationContract]
        DCDB_Get_Language_Data[] DB_Get_Language_Data();
        [OperationContract]
        bool DB_InsertUpdate_Entity_Language_Map(PelroRio.DataContracts.EntityMaster.AppMode I_AppMode,string UserID, string IP, Entity_Language_Map[] I_udtEntity_Language_Map);
        /// <summary>
        /// Delete is keyed by entity id and language id, passed as strings.
        /// </summary>
        [OperationContract]
        bool DB_Delete_EntityLanguageMap_Data(string I_Entity_Id, string I_Language_Id, string UserID, string IP);
    }
}
