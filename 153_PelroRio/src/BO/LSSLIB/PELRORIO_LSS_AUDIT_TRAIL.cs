using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.DB;
using System.Data;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Defines the various tables having login details
    /// </summary>
    /// <remarks></remarks>
    enum LoginTables
    {
        /// <summary>
        /// Both means an operation covers the Login and NewLogin tables together.
        /// </summary>
        Login,
        NewLogin,
        Both
    }

    /// <summary>
    /// Defines the various tables having group details
    /// </summary>
    /// <remarks></remarks>
    enum GroupTables
    {
        /// <summary>
        /// Both means an operation covers the User and NewUser tables together.
        /// </summary>
        User,
        NewUser,
        Both
    }

    /// <summary>
    /// The various options enabled in INSERT/UPDATE functionality 
    /// </summary>
    /// <remarks>INSERT INTO is performed in case of optTransfer or optInsert
    /// UPDATE is performed in case of optUpdate</remarks>
    enum InsertUpdateOptions
    {
        optTransfer,
        optUpdate,
        optInsert
    }

    /// <summary>
    /// Contains the options available for given user or group to Grant (Execute SELECT or INSERT/UPDATE/DELETE) / Grant Read Only (Execute SELECT Only) / Revoke (Execute nothing) in the Entity Database, RDS File Catalog, Report Database Tables
    /// </summary>
    enum PermissionOptions
    {
        optGrantDB,
        optGrantRead,
        optGrantWrite
    }

    /// <summary>
    /// Defines the list of sub types avilable for IUD type of MAKER
    /// </summary>
    /// <remarks></remarks>
    enum MakerIUDSubType
    {
        /// <summary>
        /// Only the first three members have explicit values. UASUR follows as 4 and GASUR as 5, so
        /// inserting a member above them would change their stored values.
        /// </summary>
        USRDEL = 1, // For User Delete
        MLSUR = 2, // For Multi Select Update
        EDITUSER = 3, // For Edit User
        UASUR, // For User Access Maintenance
        GASUR // For Group Access Maintenance
    }

    /// <summary>
    /// Writes audit trail rows for login status changes and for login record changes. Each can run
    /// on the caller's connection so it joins the caller's transaction.
    /// </summary>
    interface ILSSAuditTrail
    {
        Database_Transaction_Response DB_InsertUpdate_LoginStatus_AuditTrail(string I_strL_Status_Old, string I_strL_Status_New, string I_strL_Id, string CurrentLoginUserID, string OldLoginStatusReason, string NewLoginStatusReason, string CurrentHostIPAddress, string strIUDType = "", IFINIQDBAccess I_dbConn = null);

        /// <summary>
        /// This overload also records the old and new active flags. Null means the flag is not
        /// recorded.
        /// </summary>
        Database_Transaction_Response DB_InsertUpdate_LoginStatus_AuditTrail(string I_strL_Status_Old, string I_strL_Status_New, string I_strL_Id, string CurrentLoginUserID, string OldLoginStatusReason, string NewLoginStatusReason, bool? OldActiveStatus, bool? NewActiveStatus, string CurrentHostIPAddress, string strIUDType = "", IFINIQDBAccess I_dbConn = null);

        /// <summary>
        /// I_recLogin_Old holds the row as it was before the change, so old and new values can be
        /// audited together. The login info is passed by ref.
        /// </summary>
        Database_Transaction_Response DB_InsertUpdate_Login_AuditTrail(string I_strTableName, string strIUDType, ref PELRORIO_Login_Info I_udtLoginInfo, string CurrentLoginUserID, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor = null, DataTable I_recLogin_Old = null);
        Database_Transaction_Response DB_InsertUpdate_Login_AuditTrail(string I_strTableName, string strIUDType, ref PELRORIO_Login_Info I_udtLoginInfo, string CurrentLoginUserID, string CurrentHostIPAddress, IFINIQDBAccess oDBAccessor = null, DataTable I_recLogin_Old = null);
    }
}
