/*
 * Declares the WCF service contract that lists users and user groups for an entity and reads or
 * changes which data types a login or a user group can access.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContracts.Static.Common_Data;

namespace PelroRio.Services.Static.User_Datatype_Mapping
{
    [ServiceContract()]
    public interface IUserDataTypeMapping
    {

        [OperationContract()]
        UserDetails[] DB_GetUsers(string entityname);


        /// <summary>
        /// Each call carries its mapping changes as a single string, with the login or user group
        /// id passed separately, and returns only a bool.
        /// </summary>
        [OperationContract()]
        bool DB_UserDatatypeMapUnmap(string sMappingSQL, string LoginId);


        [OperationContract()]
        bool DB_UserDatatypeMapUnmap_UserGroup(string sMappingSQL, string U_Id);


        [OperationContract()]
        DatatypeDetails[] DB_Getaccessibledatatypes(string strUser);
        [OperationContract()]
        DatatypeDetails[] DB_Getaccessibledatatypes_UserGroup(string U_ID);


        [OperationContract()]
        usergroupdetails[] DB_Read_All_UserGroups(string I_EntityName);
        [OperationContract()]
        UserDetails[] DB_Read_Group_Mapped_logins(string L_Id, int I_EntityId);

    }
}
