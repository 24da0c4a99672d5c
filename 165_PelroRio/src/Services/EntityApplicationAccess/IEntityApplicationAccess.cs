/*
 * Declares the WCF contract for entity application access: entity lookup, access rows per entity
 * with a search string, application registration data, and insert-update and delete operations
 * that report a bool.
 */
using System.ServiceModel;

using PelroRio.DataContracts.EntityApplicationAccess;

namespace PelroRio.Services.EntityApplicationAccess
{
    [ServiceContract]
    public interface IEntityApplicationAccess
    {
        [OperationContract]
        Entity_Data[] Entity_Data(string entityName, string mappedEntities);

        [OperationContract]
        Application_Access[] DB_Get_Entity_Application_Access_Data(long I_Entity_Id, string I_strSearch);

        [OperationContract]
        Applications[] Registeration_Data(string appId);

        /// <summary>
        /// A single call takes an array of access rows, with AppMode selecting insert or update.
        /// </summary>
        [OperationContract]
        bool DB_InsertUpdate_Entity_Application_Access(AppMode I_AppMode, Application_Access[] I_udtEntity_Application_Access);

        /// <summary>
        /// Deletion is keyed only by the access id, passed as a string.
        /// </summary>
        [OperationContract]
        bool DB_Delete_Entity_Application_Access_Data(string I_EAA_Id);

    }
}
