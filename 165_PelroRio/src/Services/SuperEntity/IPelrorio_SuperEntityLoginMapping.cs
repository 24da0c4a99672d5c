/*
 * Declares a WCF contract for mapping logins to super entities, with three reads returning arrays.
 * The insert-or-update and the duplicate check take the same AppMode, mapping array, ip_address
 * and UserID, so one set of arguments serves both calls.
 */
namespace PelroRio.Services.SuperEntity
{
    using PelroRio.DataContracts.EntityMaster;
    using System.ServiceModel;

    [ServiceContract]
    public interface IPelrorio_SuperEntityLoginMapping
    {
        [OperationContract(Name="DB_Get_SuperEntityLoginMap_Data")]
        SuperEntity_Get_SuperEntityLoginMap_Data[] DB_Get_SuperEntityLoginMap_Data(int I_Entity_Id, string I_strSearch);

        [OperationContract(Name="DB_Get_SuperLogin_Data")]
        SuperEntity_Get_SuperLogin_Data[] DB_Get_SuperLogin_Data();

        [OperationContract(Name="DB_Get_SuperEntity_All")]
        SuperEntity_Get_SuperEntity_All[] DB_Get_SuperEntity_All();

        /// <summary>
        /// The mapping id is a string here, while the mapping read filters by an int entity id.
        /// </summary>
        [OperationContract(Name="DB_Delete_SuperEntity_Login_Map")]
        bool DB_Delete_SuperEntity_Login_Map(string I_EntityMemberMap_Id, string ip_address, string UserID);

        [OperationContract(Name="DB_InsertUpdate_SuperEntity_Login_Map")]
        bool DB_InsertUpdate_SuperEntity_Login_Map(AppMode I_AppMode,  SuperEntity_Login_Map[] I_udtSuperEntity_Login_Map, string ip_address, string UserID);
    
        [OperationContract(Name="DB_Get_DuplicateEntityLogin_Data")]
        bool DB_Get_DuplicateEntityLogin_Data(AppMode I_AppMode, SuperEntity_Login_Map[] I_udtSuperEntity_Login_Map,  string ip_address, string UserID);

    }
}
