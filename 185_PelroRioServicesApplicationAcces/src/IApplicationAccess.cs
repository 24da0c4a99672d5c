/*
 * WCF service contract for the operations ApplicationAccess implements. They read accessible
 * applications for a login and group, and insert login-to-page-group mappings and page group
 * details. They also read menu headers, menu entries with access flags, login users and
 * per-application access values. Only members marked OperationContract are exposed to clients, and
 * the parameter names used in messages come from this interface, not from the implementation.
 */
using PelroRio.SVCLib.Core;
using System;
using System.ServiceModel;
using PelroRio.Services.ApplicationAccess.DataContract;

namespace PelroRio.Services.ApplicationAccess
{
    [ServiceContract]
    public interface IApplicationAccess
    {

        #region "Login Page Group Mapping"
        [OperationContract]
        ApplicationAccessUser[] DB_Get_Accessible_Application_USer( string LoginID , string GroupID);

        [OperationContract]
        ApplicationAccessUser[] DB_Get_Accessible_Application_USerGroup(string LoginID, string GroupID);

        [OperationContract]
        Boolean DB_Insert_AccessibleApplicationUSer(string strApplicationAccess, string App_name, string strUID, string strLoginID, string StrPageGroupName);

        [OperationContract]
        bool DB_Insert_AccessibleApplicationUSerGroup(string AppID, string AppName, string PageGroupName, int Menu_Sequence, int Application_Sequence, string Active_YN, string AppUser, string I_Date);

         [OperationContract]
         MenuHeader[] DB_Get_MenuHeader_Caption();

        [OperationContract]
         Menudetails[] DB_Get_Menu_SubDetails(string MenuHeader, string LoginId);

         [OperationContract]
         UserDetails[] DB_Get_Login_User_Details(string LoginID, string L_ID);

         [OperationContract]
         AppDetails[] DB_Get_Details_loginpagegroup(string APP_ID);
        #endregion

    }
}
