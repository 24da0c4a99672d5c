/*
 * Builds and runs SQL Server queries that list the applications a login or a group may open, and
 * updates a login row inside a transaction with audit records. Both list queries join
 * Registeration to ApplicationAccess and to a derived table of LIKE patterns from
 * GetSelectUnionClauseForFilterExtensions. They add an Entity_Application_Access join when
 * multi-entity mode and entity-level access are both on. DB_Update_Login and
 * CALL_PELRORIO_TRANSFER_LOGIN share one rule: when no accessor is passed they open their own on
 * the common database and begin, commit and roll back the transaction themselves; when an accessor
 * is passed, the transaction is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Cryptography;

using PelroRio.NDLib.Core.Com;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Turns the extension list into the body of a derived table, used inside "INNER JOIN ( ...
        /// ) LTBL": one single-column SELECT per usable entry, joined by UNION ALL. Any "%" the
        /// caller typed is stripped and a leading "%." or "%" is added, so "xls", ".xls" and "%xls"
        /// all become the pattern "%.xls", which matches any App_Path ending in ".xls". Returns an
        /// empty string when the array has no usable entry.
        /// </summary>
        private string GetSelectUnionClauseForFilterExtensions(string[] FileExtensionsFilter)
        {
            StringBuilder sb = new StringBuilder();
            // Empty for the first SELECT and set to UNION ALL afterwards, so the keyword appears
            // only between SELECTs.
            string unionKeyword = string.Empty;
            foreach (string fExt in FileExtensionsFilter)
            {
                string ext = fExt;
                // The comparison against the empty string is greater than zero only for a
                // non-empty string, so null and "" entries are skipped and add no SELECT.
                if (String.Compare(ext, "", false) > 0)
                {
                    ext = ext.Replace("%", "");
                    if (ext.StartsWith("."))
                        ext = "%" + ext;
                    else
                        ext = "%." + ext;
                    // The pattern goes into the SQL text as a literal through
                    // Core_String.QuotedString rather than as a parameter, so the result can be
                    // embedded directly as a derived table.
                    sb.Append(unionKeyword)
                        .Append(" SELECT ").Append(Core_String.QuotedString(ext)).Append(" AS [FileExtension]");
                    unionKeyword = " UNION ALL ";
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Lists applications granted to a login either directly (an ApplicationAccess row with its
        /// L_Id) or through its group (a row with the group's U_Id and a null or empty L_Id).
        /// Results are limited to apps with Allow_App_Access = 1 whose App_Path matches one of the
        /// extension patterns. DISTINCT folds rows that come back more than once, as when an app is
        /// granted both ways or matches two patterns. Returns the DataTable from GetDataTable;
        /// exceptions are rethrown unchanged.
        /// </summary>
        internal DataTable DB_GetAppGrantedByLoginID(string LoginID, string GroupID, string HomeEntityID, string[] FileExtensionsFilter)
        {
            IFINIQDBAccess oDBAccess = null;
            bool UseEntityLevelAppAccess;
            StringBuilder sbSql;
            List<IDbDataParameter> dbParams;
            DataTable dt = null;

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new List<IDbDataParameter>();

                // Read once; when on, only ApplicationAccess rows with Application_Access = 1
                // count as grants.
                bool UseMakerCheckerInApplicationAccess = LSS_PARAM.Instance().UseMakerCheckerInApplicationAccess;

                // HomeEntityID is converted to an integer only in multi-entity mode, so a
                // non-numeric id throws there and is ignored otherwise.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                    UseEntityLevelAppAccess = LSS_PARAM.Instance().get_UseEntity_Application_Access(Conversions.ToInteger(HomeEntityID));
                else
                    UseEntityLevelAppAccess = false;

                // Allow_App_Menu_Access is selected only if Registeration has that column, so
                // callers must not assume it is present in the returned table.
                bool hasAppMenuColumn = oDBAccess.ColumnExists("Registeration", "Allow_App_Menu_Access");

                sbSql = new StringBuilder();

                // The non-short-circuit & calls IsMultiEntityEnabled again; since
                // UseEntityLevelAppAccess is already false without multi-entity mode, this branch
                // runs exactly when that flag is true.
                if ((PelroRio_LoginHandler.IsMultiEntityEnabled() & UseEntityLevelAppAccess))
                {
                        sbSql.Append(" SELECT DISTINCT R.[App_Id]");
                        sbSql.Append(" \t,R.[App_Name]");
                        sbSql.Append(" \t,CONVERT(NVARCHAR(MAX), R.[App_Path]) [App_Path]");
                        sbSql.Append(" \t,CONVERT(NVARCHAR(MAX), R.[App_Help]) [App_Help]");
                        sbSql.Append(" \t,R.[Registeration_Date]");
                        sbSql.Append(" \t,R.[Created_By]");
                        sbSql.Append(" \t,R.[App_Version]");
                        sbSql.Append(" \t,R.[App_Expiry_Date]");
                        sbSql.Append(" \t,R.[App_Warning_Days]");
                        sbSql.Append(" \t,R.[App_Max_Copies]");
                        sbSql.Append(" \t,R.[App_Password]");
                        sbSql.Append(" \t,R.[App_Misc1]");
                        sbSql.Append(" \t,R.[App_Misc2]");
                        sbSql.Append(" \t,R.[App_No]");
                        sbSql.Append(" \t,R.[app_dnetversion]");
                        sbSql.Append(" \t,R.[Allow_App_Access]");
                        sbSql.Append(" \t,R.[App_Menu_Order]");
                        sbSql.Append(" \t,R.[App_MenuHeader_Caption]");
                        if (hasAppMenuColumn)
                            sbSql.Append(" \t,R.[Allow_App_Menu_Access]");
                        sbSql.Append(" FROM Registeration R WITH (NOLOCK)");
                        // Entity branch: the app must also be linked to the home entity by an
                        // Entity_Application_Access row whose EAA_Active_YN is 'Y' in any letter
                        // case.
                        sbSql.Append(" INNER JOIN Entity_Application_Access EAA WITH (NOLOCK) ON R.App_Id = EAA.EAA_App_Id ");
                        sbSql.Append(" \tAND EAA.EAA_Entity_Id = @EntityID ");
                        sbSql.Append(" \tAND UPPER(EAA.EAA_Active_YN) = 'Y' ");
                        sbSql.Append(" INNER JOIN ApplicationAccess AA WITH (NOLOCK) ON R.App_Id = AA.App_Id ");
                        if (UseMakerCheckerInApplicationAccess)
                            sbSql.Append(" \tAND ( Application_Access = 1 ) ");
                        // The outer parentheses keep the login-or-group OR together, so it cannot
                        // bypass the preceding ON and maker-checker conditions.
                        sbSql.Append(" \tAND ((AA.L_Id = @LoginID) ");
                        sbSql.Append(" \tOR (AA.U_Id = @GroupID AND (AA.L_Id IS NULL OR AA.L_Id = ''))) ");
                        sbSql.Append(" INNER JOIN ( ");
                        sbSql.Append(this.GetSelectUnionClauseForFilterExtensions(FileExtensionsFilter));
                        // A registered app is kept once per matching pattern; with
                        // FileExtensionsFilter {"exe"}, only paths ending in ".exe" survive.
                        sbSql.Append(" \t) LTBL ON R.App_Path LIKE LTBL.FileExtension ");
                        sbSql.Append(" WHERE R.Allow_App_Access = 1 ");
                        // This branch breaks ties in menu order by App_Id; the other branch breaks
                        // them by App_Name.
                        sbSql.Append(" ORDER BY R.App_Menu_Order ASC ");
                        sbSql.Append(" \t,R.App_Id ");
                        // Parameter names match those in the SQL text; HomeEntityID is passed as a
                        // string here even though it was converted to an integer above.
                        dbParams.Add(oDBAccess.GetINParameter("@EntityID", HomeEntityID, System.Data.DbType.String));
                        dbParams.Add(oDBAccess.GetINParameter("@LoginID", LoginID, System.Data.DbType.String));
                        dbParams.Add(oDBAccess.GetINParameter("@GroupID", GroupID, System.Data.DbType.String));

                }
                else
                {
                        sbSql.Append(" SELECT DISTINCT R.[App_Id]");
                        sbSql.Append(" \t,R.[App_Name]");
                        sbSql.Append(" \t,CONVERT(NVARCHAR(MAX), R.[App_Path]) [App_Path]");
                        sbSql.Append(" \t,CONVERT(NVARCHAR(MAX), R.[App_Help]) [App_Help]");
                        sbSql.Append(" \t,R.[Registeration_Date]");
                        sbSql.Append(" \t,R.[Created_By]");
                        sbSql.Append(" \t,R.[App_Version]");
                        sbSql.Append(" \t,R.[App_Expiry_Date]");
                        sbSql.Append(" \t,R.[App_Warning_Days]");
                        sbSql.Append(" \t,R.[App_Max_Copies]");
                        sbSql.Append(" \t,R.[App_Password]");
                        sbSql.Append(" \t,R.[App_Misc1]");
                        sbSql.Append(" \t,R.[App_Misc2]");
                        sbSql.Append(" \t,R.[App_No]");
                        sbSql.Append(" \t,R.[app_dnetversion]");
                        sbSql.Append(" \t,R.[Allow_App_Access]");
                        sbSql.Append(" \t,R.[App_Menu_Order]");
                        sbSql.Append(" \t,R.[App_MenuHeader_Caption]");
                        if (hasAppMenuColumn)
                            sbSql.Append(" \t,R.[Allow_App_Menu_Access]");
                        sbSql.Append(" FROM Registeration R WITH (NOLOCK) ");
                        sbSql.Append(" INNER JOIN ApplicationAccess AA WITH (NOLOCK) ON R.App_Id = AA.App_Id ");
                        if (UseMakerCheckerInApplicationAccess)
                            sbSql.Append(" \tAND (AA.Application_Access = 1) ");
                        sbSql.Append(" \tAND ((AA.L_Id = @LoginID) ");
                        sbSql.Append(" \tOR (AA.U_Id = @GroupID AND (AA.L_Id IS NULL OR AA.L_Id = ''))) ");
                        sbSql.Append(" INNER JOIN ( ");
                        sbSql.Append(this.GetSelectUnionClauseForFilterExtensions(FileExtensionsFilter));
                        sbSql.Append(" \t) LTBL ON R.App_Path LIKE LTBL.FileExtension ");
                        sbSql.Append(" WHERE R.Allow_App_Access = 1 ");
                        sbSql.Append(" ORDER BY R.App_Menu_Order ASC ");
                        sbSql.Append(" \t,R.App_Name ");
                        dbParams.Add(oDBAccess.GetINParameter("@LoginID", LoginID, System.Data.DbType.String));
                        dbParams.Add(oDBAccess.GetINParameter("@GroupID", GroupID, System.Data.DbType.String));

                }

                // Both branches leave a complete statement and parameter list, and the query runs
                // once here.
                dt = oDBAccess.GetDataTable(sbSql.ToString(), dbParams.ToArray());
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // Drops only the local reference; nothing here closes the accessor.
                oDBAccess = null;
            }
            return dt;
        }

        /// <summary>
        /// Group-only variant: lists apps granted through ApplicationAccess rows whose U_Id is
        /// ExternalGroupID and whose L_Id is null or empty, so login-specific grants are excluded.
        /// Table names are prefixed with the common database name from PELRORIO_DBN. The extension,
        /// Allow_App_Access, entity and maker-checker rules and the ordering match
        /// DB_GetAppGrantedByLoginID. It is virtual, so a derived class can override it.
        /// </summary>
        internal virtual DataTable DB_GetAppGrantedByGroupID(string ExternalGroupID, string HomeEntityID, string[] FileExtensionsFilter)
        {
            IFINIQDBAccess oDBAccess = null;
            bool UseEntityLevelAppAccess;
            StringBuilder sbSql;
            List<IDbDataParameter> dbParams;
            DataTable dt = null;

            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dbParams = new List<IDbDataParameter>();

                bool UseMakerCheckerInApplicationAccess = LSS_PARAM.Instance().UseMakerCheckerInApplicationAccess;

                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                    UseEntityLevelAppAccess = LSS_PARAM.Instance().get_UseEntity_Application_Access(Conversions.ToInteger(HomeEntityID));
                else
                    UseEntityLevelAppAccess = false;

                bool hasAppMenuColumn = oDBAccess.ColumnExists("Registeration", "Allow_App_Menu_Access");

                sbSql = new StringBuilder();

                if ((PelroRio_LoginHandler.IsMultiEntityEnabled() & UseEntityLevelAppAccess))
                {

                        sbSql.Append(" SELECT DISTINCT R.[App_Id]");
                        sbSql.Append(" \t,R.[App_Name]");
                        sbSql.Append(" \t,CONVERT(NVARCHAR(MAX), R.[App_Path]) [App_Path]");
                        sbSql.Append(" \t,CONVERT(NVARCHAR(MAX), R.[App_Help]) [App_Help]");
                        sbSql.Append(" \t,R.[Registeration_Date]");
                        sbSql.Append(" \t,R.[Created_By]");
                        sbSql.Append(" \t,R.[App_Version]");
                        sbSql.Append(" \t,R.[App_Expiry_Date]");
                        sbSql.Append(" \t,R.[App_Warning_Days]");
                        sbSql.Append(" \t,R.[App_Max_Copies]");
                        sbSql.Append(" \t,R.[App_Password]");
                        sbSql.Append(" \t,R.[App_Misc1]");
                        sbSql.Append(" \t,R.[App_Misc2]");
                        sbSql.Append(" \t,R.[App_No]");
                        sbSql.Append(" \t,R.[app_dnetversion]");
                        sbSql.Append(" \t,R.[Allow_App_Access]");
                        sbSql.Append(" \t,R.[App_Menu_Order]");
                        sbSql.Append(" \t,R.[App_MenuHeader_Caption]");
                        if (hasAppMenuColumn)
                            sbSql.Append(" \t,R.[Allow_App_Menu_Access]");
                        // Tables are named as CommonDBName..Table, which uses the default schema
                        // of that database.
                        sbSql.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration R WITH (NOLOCK) ");
                        sbSql.Append(" INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Application_Access EAA WITH (NOLOCK) ON R.App_Id = EAA.EAA_App_Id ");
                        sbSql.Append(" \tAND EAA_Entity_Id = @HomeEntityID ");
                        sbSql.Append(" \tAND UPPER(EAA.EAA_Active_YN) = 'Y' ");
                        sbSql.Append(" INNER JOIN ( ");
                        sbSql.Append(this.GetSelectUnionClauseForFilterExtensions(FileExtensionsFilter));
                        sbSql.Append(" \t) LTBL ON R.App_Path LIKE LTBL.FileExtension ");
                        // In this branch the extension join comes before the ApplicationAccess
                        // join, and Allow_App_Access is tested in the ON clause; with inner joins
                        // this returns the same rows as the WHERE form used elsewhere.
                        sbSql.Append(" INNER JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess AA WITH (NOLOCK) ON R.App_Id = AA.App_Id ");
                        if (UseMakerCheckerInApplicationAccess)
                            sbSql.Append(" \tAND (AA.Application_Access = 1) ");
                        sbSql.Append(" \tAND AA.U_Id = @GroupID ");
                        sbSql.Append(" \tAND (AA.L_Id IS NULL OR AA.L_Id = '') ");
                        sbSql.Append(" \tAND R.Allow_App_Access = 1 ");
                        sbSql.Append(" ORDER BY R.App_Menu_Order ASC ");
                        sbSql.Append(" \t,R.App_Id ");
                        // The SQL here uses @HomeEntityID, not the @EntityID name used in the
                        // login query.
                        dbParams.Add(oDBAccess.GetINParameter("@HomeEntityID", HomeEntityID, System.Data.DbType.String));
                        dbParams.Add(oDBAccess.GetINParameter("@GroupID", ExternalGroupID, System.Data.DbType.String));

                }
                else
                {
                        sbSql.Append(" SELECT DISTINCT R.[App_Id]");
                        sbSql.Append(" \t,R.[App_Name]");
                        sbSql.Append(" \t,CONVERT(NVARCHAR(MAX), R.[App_Path]) [App_Path]");
                        sbSql.Append(" \t,CONVERT(NVARCHAR(MAX), R.[App_Help]) [App_Help]");
                        sbSql.Append(" \t,R.[Registeration_Date]");
                        sbSql.Append(" \t,R.[Created_By]");
                        sbSql.Append(" \t,R.[App_Version]");
                        sbSql.Append(" \t,R.[App_Expiry_Date]");
                        sbSql.Append(" \t,R.[App_Warning_Days]");
                        sbSql.Append(" \t,R.[App_Max_Copies]");
                        sbSql.Append(" \t,R.[App_Password]");
                        sbSql.Append(" \t,R.[App_Misc1]");
                        sbSql.Append(" \t,R.[App_Misc2]");
                        sbSql.Append(" \t,R.[App_No]");
                        sbSql.Append(" \t,R.[app_dnetversion]");
                        sbSql.Append(" \t,R.[Allow_App_Access]");
                        sbSql.Append(" \t,R.[App_Menu_Order]");
                        sbSql.Append(" \t,R.[App_MenuHeader_Caption]");
                        if (hasAppMenuColumn)
                            sbSql.Append(" \t,R.[Allow_App_Menu_Access]");
                        sbSql.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Registeration R WITH (NOLOCK) ");
                        sbSql.Append(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..ApplicationAccess AA WITH (NOLOCK) ON R.App_Id = AA.App_Id ");
                        sbSql.Append(" \tAND AA.U_Id = @GroupID ");
                        sbSql.Append(" \tAND (AA.L_Id IS NULL OR AA.L_Id = '') ");
                        if (UseMakerCheckerInApplicationAccess)
                            sbSql.Append(" \tAND (AA.Application_Access = 1) ");
                        sbSql.Append(" INNER JOIN ( ");
                        sbSql.Append(this.GetSelectUnionClauseForFilterExtensions(FileExtensionsFilter));
                        sbSql.Append(" \t) LTBL ON R.App_Path LIKE LTBL.FileExtension ");
                        sbSql.Append(" WHERE R.Allow_App_Access = 1 ");
                        sbSql.Append(" ORDER BY R.App_Menu_Order ASC ");
                        sbSql.Append(" \t,R.[App_Name] ");
                        dbParams.Add(oDBAccess.GetINParameter("@GroupID", ExternalGroupID, System.Data.DbType.String));
                }

                dt = oDBAccess.GetDataTable(sbSql.ToString(), dbParams.ToArray());
            }
            catch (Exception ex)
            {
                throw;
            }
            return dt;
        }

        /// <summary>
        /// Updates one login row in I_strTableName (the Login or the NewLogin table), then writes a
        /// login audit-trail record and a general audit record. It returns Db_Successful only if
        /// all of these succeed. After rolling back its own transaction, it returns Db_Error when
        /// the external id is already used in the group or an audit step fails. Exceptions roll
        /// back an owned transaction and are rethrown.
        /// </summary>
        internal virtual Database_Transaction_Response DB_Update_Login(string I_strTableName, PELRORIO_Login_Info p_udtLoginInfo, string LoggedInUserID,
            string CurrentHostName, string CurrentHostIPAddress, string CurrentHostOSName,
            int SessionUserHomeEntityID, DateTime UserSessionStartedAt, string ApplicationMode, string ApplicationStartupPath,
            IFINIQDBAccess oDBAccessor = null)
        {
            bool lHasTransaction = false;
            Database_Transaction_Response retVal;
            string pwdHistory = "", pwdHistoryDate = "";
            PELRORIO_ENCRYPT_DECRYPT TrFrom = null;
            DataTable dtExisting = null;
            Database_Transaction_Response methodResult;
            string sqlAudit = "", callSP = "";



            try
            {
                lHasTransaction = false;

                // An accessor created here means this method owns the transaction. A
                // caller-supplied accessor is used as is, and the caller must commit or roll back,
                // even when Db_Error is returned.
                if (Information.IsNothing(oDBAccessor))
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    lHasTransaction = true;
                }
                TrFrom = new PELRORIO_ENCRYPT_DECRYPT();

                if (lHasTransaction)
                    oDBAccessor.BeginTransaction(OnErrorAction.DoNothing);


                if (p_udtLoginInfo != null)
                {
                    // The duplicate check runs only for a non-empty ExternalID and before any
                    // write, so a clash leaves nothing to undo.
                    if (String.Compare(p_udtLoginInfo.p_ExternalID, "", false) > 0)
                    {
                        if (this.IsExternalIDDuplicatedInGroup(p_udtLoginInfo.p_ExternalID, p_udtLoginInfo.p_U_Id, p_udtLoginInfo.p_L_Id, oDBAccessor))
                        {
                            if (lHasTransaction)
                                oDBAccessor.RollBackTransaction(true);

                            modLSSCommon.WriteErrorLog(string.Format("Update failed for user [{0}]! External Id [{1}] is already mapped in the group [{2}]", p_udtLoginInfo.p_L_Id, p_udtLoginInfo.p_ExternalID, p_udtLoginInfo.p_U_Id), LoggedInUserID, ApplicationMode);

                            retVal = Database_Transaction_Response.Db_Error;
                            return retVal;
                        }
                    }
                }

                // For Password policy...
                // Compare with existing password...
                List<IDbDataParameter> dbParameters = new List<IDbDataParameter>();
                // Loads the current row before updating; it serves both the password comparison
                // and the audit-trail call below.
                dbParameters.Add(oDBAccessor.GetINParameter("@L_Id", Microsoft.VisualBasic.Strings.Trim(p_udtLoginInfo.p_L_Id), System.Data.DbType.String));
                sqlAudit = "SELECT * FROM " + Microsoft.VisualBasic.Strings.Trim(I_strTableName) + " WITH(NOLOCK) WHERE L_Id = @L_Id";
                dtExisting = oDBAccessor.GetDataTable(sqlAudit, dbParameters.ToArray());
                dbParameters = null;

                bool lIsVaipermitsslonetime;
                // Rows[0] expects the login to exist in the table. The flag is true when the
                // stored Password_1 differs, case-sensitively, from the supplied password, that
                // is, when this update changes the password; both update calls receive it.
                lIsVaipermitsslonetime = string.Compare(DB_Com_Methods.Get_Record_Value(dtExisting.Rows[0], "Password_1"), p_udtLoginInfo.p_Password, false) != 0;

                // The trimmed table name is compared case-insensitively with the LoginTables.Login
                // name; any other name takes the NewLogin path.
                if (String.Compare(Microsoft.VisualBasic.Strings.Trim(I_strTableName).ToUpper(), LoginTables.Login.ToString().ToUpper(), false) == 0)
                {
                    if (lIsVaipermitsslonetime)
                    {

                        // History fields are computed only for the Login table and only when the
                        // password changes; otherwise pwdHistory and pwdHistoryDate stay empty
                        // strings.
                        int lPasswordHistoryCount = LSS_PARAM.Instance().PasswordHistoryCount(p_udtLoginInfo.p_EnityID);
                        bool lBlnPasswordHistoryUse = LSS_PARAM.Instance().UsePasswordHistory(p_udtLoginInfo.p_EnityID);

                        LSSCommonDB.ComputePasswordHistoryFields(lPasswordHistoryCount, lBlnPasswordHistoryUse, p_udtLoginInfo.p_L_Id,
                            ref pwdHistory, ref pwdHistoryDate);

                    }

                    // The update runs only if the login is found in the Login table; otherwise
                    // callSP stays empty and the audit steps still run. The encrypted dates passed
                    // are the current date and the current date plus ExpiryDays days, so an
                    // ExpiryDays of 90 sets the expiry 90 days ahead.
                    if (LSSCommonDB.LoginExist(p_udtLoginInfo.p_L_Id.Trim(), LoginTables.Login, oDBAccessor))
                        callSP = CALL_PELRORIO_UPDATE_LOGIN(oDBAccessor, I_strTableName, p_udtLoginInfo, TrFrom.Encrypt(PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDate()),
                                                           TrFrom.Encrypt(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Microsoft.VisualBasic.DateAndTime.DateAdd("d", double.Parse(Microsoft.VisualBasic.CompilerServices.Conversions.ToString(LSS_PARAM.Instance().ExpiryDays)), Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDate()))))
                                                           , pwdHistory, pwdHistoryDate, lIsVaipermitsslonetime);
                }
                else
                {
                    // Same check for NewLogin, with no date or history values passed.
                    if (LSSCommonDB.LoginExist(p_udtLoginInfo.p_L_Id.Trim(), LoginTables.NewLogin, oDBAccessor))
                        callSP = CALL_PELRORIO_UPDATE_NEWLOGIN(oDBAccessor, I_strTableName, p_udtLoginInfo, lIsVaipermitsslonetime);
                }

                // RM handling applies only to the Login table and only when auto-create is enabled
                // globally. The per-entity AUTOSET setting is read only if the login asks for
                // auto-create, because && short-circuits. When either is false,
                // DB_DeactivateAutoCreateRM_For_Login is called instead. The checked casts throw
                // OverflowException if p_EnityID is outside the int range.
                if (LSS_PARAM.Instance().LSS_Login_AutoCreateRM && String.Compare(I_strTableName.ToUpper(), LoginTables.Login.ToString().ToUpper(), false) == 0)
                {
                    if (p_udtLoginInfo.p_AutoCreateRM && LSS_PARAM.Instance().get_AUTOSET_LOGINRMMAPPING(checked((int)p_udtLoginInfo.p_EnityID)))
                        this.DB_CreateRM_For_Login(p_udtLoginInfo.p_L_Id, checked((int)p_udtLoginInfo.p_EnityID), CurrentHostIPAddress, oDBAccessor);
                    else
                        this.DB_DeactivateAutoCreateRM_For_Login(p_udtLoginInfo.p_L_Id, checked((int)p_udtLoginInfo.p_EnityID), oDBAccessor);
                }

                // The login audit trail goes first, on the same accessor and with the row read
                // before the update. The general audit, which records the callSP text, runs only
                // if that first step succeeded.
                methodResult = PELRORIO_LSS_AuditTrail.Instance().DB_InsertUpdate_Login_AuditTrail(I_strTableName, "U", ref p_udtLoginInfo, LoggedInUserID,
                    CurrentHostIPAddress, oDBAccessor, dtExisting);

                if (methodResult == Database_Transaction_Response.Db_Successful)
                {
                    methodResult = PELRORIO_Audit_Manager.DB_AddUpdateAudit(DBN.CommonDBName, I_strTableName,
                      string.Concat("Login : ", p_udtLoginInfo.p_L_Id), CurrentHostName, CurrentHostIPAddress, CurrentHostOSName,
                      LoggedInUserID, SessionUserHomeEntityID, UserSessionStartedAt, ApplicationMode, ApplicationStartupPath, callSP);
                }



                // A non-successful result from either audit step rolls back an owned transaction
                // and yields Db_Error.
                if (methodResult == Database_Transaction_Response.Db_Successful)
                {
                    if (lHasTransaction)
                        oDBAccessor.CommitTransaction(OnErrorAction.DoNothing, true);
                    retVal = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    if (lHasTransaction)
                        oDBAccessor.RollBackTransaction(true);

                    retVal = Database_Transaction_Response.Db_Error;
                }
            }
            catch (Exception ex)
            {
                // The null check covers the case where creating the accessor itself threw.
                if (lHasTransaction && !(Information.IsNothing(oDBAccessor)))
                    oDBAccessor.RollBackTransaction(true);
                throw;
            }
            finally
            {
                TrFrom = null;
            }

            return retVal;
        }

        /// <summary>
        /// Runs the PELRORIO_TRANSFER_LOGIN stored procedure in the common database with the given
        /// parameters. It returns the audit SQL text that DB_Com_Methods.AuditSQLFromSP builds from
        /// the procedure name and those parameters. Like DB_Update_Login, it begins and commits a
        /// transaction only when it created the accessor itself. The audit text is built after the
        /// commit, so none is produced if the procedure throws.
        /// </summary>
        protected string CALL_PELRORIO_TRANSFER_LOGIN(IDbDataParameter[] aParams, IFINIQDBAccess oDBAccess = null)
        {
            string functionReturnValue;
            bool lHasTransaction = false;

            try
            {
                lHasTransaction = false;

                if (Information.IsNothing(oDBAccess))
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    lHasTransaction = true;
                }

                IFINIQDBAccess dba;
                dba = oDBAccess;

                if (lHasTransaction)
                    dba.BeginTransaction(OnErrorAction.DoNothing);

                // The database-qualified name makes the procedure resolve in the common database.
                dba.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..PELRORIO_TRANSFER_LOGIN", aParams);

                if (lHasTransaction)
                    dba.CommitTransaction(OnErrorAction.DoNothing, true);

                dba = null;

                functionReturnValue = DB_Com_Methods.AuditSQLFromSP(PELRORIO_DBN.Instance().CommonDBName + "..PELRORIO_TRANSFER_LOGIN", aParams);
                return functionReturnValue;
            }
            catch (Exception ex)
            {
                // Only an owned transaction is rolled back; a caller-supplied one is left to the
                // caller, and the exception is rethrown.
                if (lHasTransaction && !(Information.IsNothing(oDBAccess)))
                    oDBAccess.RollBackTransaction(true);
                throw;
            }
        }
    }
}
