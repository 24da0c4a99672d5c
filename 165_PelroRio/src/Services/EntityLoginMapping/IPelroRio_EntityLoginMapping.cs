/*
 * Declares the WCF contract for entity login mappings: reading mapping rows, logins and entities
 * with a backward-compatibility setting, saving mapping arrays under an AppMode, and deleting a
 * mapping by id. Writes carry the host IP address and user id and report a bool.
 */
using System.ServiceModel;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.DataContracts.LoginMappingContract;


using PelroRio.DataContracts;
namespace PelroRio.Services.EntityLoginMapping
{
    [ServiceContract]
    public interface IPelroRio_EntityLoginMapping
    {
        /// <summary>
        /// The NonAdmBasedEntityMaster value and the compatibility string are both passed on each
        /// read.
        /// </summary>
        [OperationContract]
        DCDB_Get_EntityLoginMap_Data[] Get_EntityLoginMap_Data(NonAdmBasedEntityMaster AdmBasedEntityMaster, string I_Entity_Id, 
                    string I_strSearch,string EntityName, string CSV_MappedEntities, string strENTMAP_EnableBackwardCompatibility);
        [OperationContract]
        DCDB_Get_Login_Data[] Get_Login_Data(NonAdmBasedEntityMaster AdmBasedEntityMaster, string EntityName, 
                                string strENTMAP_EnableBackwardCompatibility, string CSV_MappedEntities);
        /// <summary>
        /// Unlike the two reads above, this one takes no NonAdmBasedEntityMaster value.
        /// </summary>
        [OperationContract]
        DCDB_Get_Entity_All[] Get_Entity_All(string EntityName, string strENTMAP_EnableBackwardCompatibility, string CSV_MappedEntities);
        [OperationContract]
        bool InsertUpdate_Entity_Login_Map(AppMode I_AppMode, string CurrentHostIPAddress, string UserID,
                                            Entity_Login_Map[] I_udtEntity_Login_Map);
        /// <summary>
        /// Deletion is keyed by one mapping id passed as a string.
        /// </summary>
        [OperationContract]
        bool Delete_Entity_Login_Map(string CurrentHostIPAddress, string UserID, string I_EntityMemberMap_Id);

    }
}
