/*
 * Runs the maker-checker flow for application access and reads and writes login records in the
 * common database. ProcessApplicationAccessByMakerAndChecker opens one transaction and sends each
 * selected application to the maker routine or the checker routine, depending on the acting user's
 * role. It commits only when every application succeeds, and it rolls back on the first failure or
 * exception. The maker and checker routines each map the access filter and the basis (division or
 * group) to one DB_ helper, then turn its Database_Transaction_Response into a bool and a
 * ResponseMessage. DB_Read_AllLoginData builds a UNION of pending and existing logins for a group,
 * selecting only the optional columns the login table has. The two CALL_ methods run the
 * create-login and update-login stored procedures and turn a non-blank @ResultMsg into an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.DataContracts.Enums.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        /// <summary>
        /// Checker step for one application. AccessGrantPending goes to the update helper with
        /// operation code "U". RevokePending goes to the same helper with "D". The division or
        /// group variant is chosen by ApplicationAccessBy. It returns true only when the helper
        /// reports Db_Successful. It uses the caller's oDBAccess, so its writes join the caller's
        /// transaction, and the caller rolls everything back when this returns false.
        /// </summary>
        internal bool PerformCheckerActionsOnSelectedApplicationAccess(string ApplicationID, ApplicationAccessFilter AccessFilterValue, string ApplicationAccessGroupId, string ApplicationAccessUserID, ApplicationAccessBasedOn ApplicationAccessBy, string AuditActionBy, string AuditActionUserRole, int AuditUserHomeEntityID, string AuditIP, IFINIQDBAccess oDBAccess, ref string ResponseMessage)
        {
            // Starts false, so every filter value other than the two handled below returns false
            // with no message.
            bool functionReturnValue = default;
            Database_Transaction_Response SavedResult;
            DataRow[] oRow = null;
            if (ApplicationAccessBy == ApplicationAccessBasedOn.DIVISION)
            {
                // Only the DIVISION basis needs the rows. The group id is spliced as text into the
                // DataTable.Select filter, so "12" gives " DivisionID = 12 ". The result holds the
                // user's group-division rows for that division. For the group basis oRow stays
                // null and is never passed on. The lookup runs once per application, because the
                // caller invokes this method once per application id.
                oRow = DB_GetGroupDivisionInfoForAppAccess(ApplicationAccessUserID, "", AuditActionUserRole, AuditUserHomeEntityID).Select(" DivisionID = " + ApplicationAccessGroupId + " ");
            }

            // Both sides are compared as ints, so each case matches on the enum's numeric value.
            switch ((int)AccessFilterValue)
            {
                case (int)ApplicationAccessFilter.AccessGrantPending:
                    {
                        if (ApplicationAccessBy == ApplicationAccessBasedOn.DIVISION)
                        {
                            // Conversions.ToInteger parses the group id. A non-numeric id throws
                            // out of this method, and the caller's catch then rolls back the
                            // transaction.
                            SavedResult = DB_UD_AppAccess_MC_DIVISION(AuditActionBy, AuditUserHomeEntityID, AuditActionUserRole, Conversions.ToInteger(ApplicationAccessGroupId), ApplicationAccessUserID, ApplicationID, "U", AuditIP, oRow, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_UD_AppAccess_MC_DIVISION' ";
                                        functionReturnValue = false;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_No_Data:
                                    {
                                        ResponseMessage = "Db_No_Data returned by 'DB_UD_AppAccess_MC_DIVISION' for application id = [" + ApplicationID + "]";
                                        functionReturnValue = false;
                                        break;
                                    }

                                // Any other response returns false and leaves ResponseMessage as
                                // the caller passed it.
                                default:
                                    {
                                        functionReturnValue = false;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // The group variant takes the id as a string together with the basis
                            // value, and it gets no division rows.
                            SavedResult = DB_UD_AppAccess_MC_Group(AuditActionBy, AuditUserHomeEntityID, AuditActionUserRole, ApplicationAccessGroupId, ApplicationAccessUserID, ApplicationAccessBy, ApplicationID, "U", AuditIP, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_UD_AppAccess_MC_Group' ";
                                        functionReturnValue = false;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_No_Data:
                                    {
                                        ResponseMessage = "Db_No_Data returned by 'DB_UD_AppAccess_MC_Group' for application id = [" + ApplicationID + "]";
                                        functionReturnValue = false;
                                        break;
                                    }

                                default:
                                    {
                                        functionReturnValue = false;
                                        break;
                                    }
                            }
                        }

                        break;
                    }

                // Same shape as the grant branch, but approving a pending revoke sends operation
                // code "D" to the same helpers. So the filter alone decides whether the helper is
                // told to update or to delete.
                case (int)ApplicationAccessFilter.RevokePending:
                    {
                        if (ApplicationAccessBy == ApplicationAccessBasedOn.DIVISION)
                        {
                            // Unlike the grant branch, the error message here has no trailing
                            // space. Otherwise the handling is identical.
                            SavedResult = DB_UD_AppAccess_MC_DIVISION(AuditActionBy, AuditUserHomeEntityID, AuditActionUserRole, Conversions.ToInteger(ApplicationAccessGroupId), ApplicationAccessUserID, ApplicationID, "D", AuditIP, oRow, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_UD_AppAccess_MC_DIVISION'";
                                        functionReturnValue = false;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_No_Data:
                                    {
                                        ResponseMessage = "Db_No_Data returned by 'DB_UD_AppAccess_MC_DIVISION' for application id = [" + ApplicationID + "]";
                                        functionReturnValue = false;
                                        break;
                                    }

                                default:
                                    {
                                        functionReturnValue = false;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            SavedResult = DB_UD_AppAccess_MC_Group(AuditActionBy, AuditUserHomeEntityID, AuditActionUserRole, ApplicationAccessGroupId, ApplicationAccessUserID, ApplicationAccessBy, ApplicationID, "D", AuditIP, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_UD_AppAccess_MC_Group'";
                                        functionReturnValue = false;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_No_Data:
                                    {
                                        ResponseMessage = "Db_No_Data returned by 'DB_UD_AppAccess_MC_Group' for application id = [" + ApplicationID + "]";
                                        functionReturnValue = false;
                                        break;
                                    }

                                default:
                                    {
                                        functionReturnValue = false;
                                        break;
                                    }
                            }
                        }

                        break;
                    }

                // Other filters, for example NewApplicationAccess or AccessGranted, are not valid
                // checker actions here. They return false without setting ResponseMessage.
                default:
                    {
                        functionReturnValue = false;
                        break;
                    }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Maker step for one application. NewApplicationAccess inserts a maker entry.
        /// AccessGrantPending calls the delete helper. AccessGranted calls the same "U" update
        /// helper the checker uses. RevokePending calls the revoke-pending update helper with "U".
        /// In every branch only Db_Error turns the result false.
        /// </summary>
        private bool PerformMakerActionsOnSelectedApplicationAccess(string ApplicationID, ApplicationAccessFilter AccessFilterValue, string ApplicationAccessGroupId, string ApplicationAccessUserId, ApplicationAccessBasedOn ApplicationAccessBy, string AuditActionBy, string AuditActionUserRole, int AuditUserHomeEntityID, string AuditIP, IFINIQDBAccess oDBAccess, ref string ResponseMessage)
        {
            // Starts true. A filter that matches no case below, or any response other than
            // Db_Error, is therefore reported as success.
            bool functionReturnValue = true;
            DataRow[] oRow = null;
            Database_Transaction_Response SavedResult;
            if (ApplicationAccessBy == ApplicationAccessBasedOn.DIVISION)
            {
                // Same division-row lookup as the checker step. It is needed only by the DIVISION
                // calls below.
                oRow = DB_GetGroupDivisionInfoForAppAccess(ApplicationAccessUserId, "", AuditActionUserRole, AuditUserHomeEntityID).Select(" DivisionID = " + ApplicationAccessGroupId + " ");
            }

            switch ((int)AccessFilterValue)
            {
                case (int)ApplicationAccessFilter.NewApplicationAccess:
                    {
                        if (ApplicationAccessBy == ApplicationAccessBasedOn.DIVISION)
                        {
                            // The group id is trimmed before parsing, so " 7 " becomes 7.
                            SavedResult = DB_Insert_AppAccess_MC_Division_Adm(AuditActionBy, AuditUserHomeEntityID, Conversions.ToInteger(ApplicationAccessGroupId.Trim()), ApplicationID, AuditIP, oRow, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_Insert_AppAccess_MC_Division_Adm'";
                                        functionReturnValue = false;
                                        break;
                                    }

                                // Db_No_Data lands here and counts as success. The checker step
                                // treats it as a failure.
                                default:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            SavedResult = DB_Insert_AppAccess_MC_Group_Adm(AuditActionBy, AuditUserHomeEntityID, ApplicationAccessGroupId.Trim(), ApplicationAccessUserId, ApplicationAccessBy, ApplicationID, AuditIP, oDBAccess);
                            // There is no default case. Db_Successful and every result other than
                            // Db_Error keep the initial true.
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_Insert_AppAccess_MC_Group_Adm'";
                                        functionReturnValue = false;
                                        break;
                                    }
                            }
                        }

                        break;
                    }

                // For a grant that is still pending, the maker routine calls the delete helper for
                // the division or the group rather than an update.
                case (int)ApplicationAccessFilter.AccessGrantPending:
                    {
                        if (ApplicationAccessBy == ApplicationAccessBasedOn.DIVISION)
                        {
                            // The division delete takes the trimmed id as a string, not an int,
                            // plus the looked-up rows.
                            SavedResult = DB_Delete_Division_ApplicationAccess_MC(AuditActionBy, AuditUserHomeEntityID, ApplicationAccessGroupId.Trim(), ApplicationAccessUserId, ApplicationID, AuditIP, oRow, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_Delete_Division_ApplicationAccess_MC'";
                                        functionReturnValue = false;
                                        break;
                                    }

                                default:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            SavedResult = DB_Delete_Group_ApplicationAccess_MC(AuditActionBy, AuditUserHomeEntityID, ApplicationAccessGroupId.Trim(), ApplicationAccessUserId, ApplicationAccessBy, ApplicationID, AuditIP, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_Delete_Group_ApplicationAccess_MC'";
                                        functionReturnValue = false;
                                        break;
                                    }
                            }
                        }

                        break;
                    }

                // AccessGranted calls the same DB_UD_AppAccess_MC_* helpers with "U" that the
                // checker uses to approve a pending grant.
                case (int)ApplicationAccessFilter.AccessGranted:
                    {
                        if (ApplicationAccessBy == ApplicationAccessBasedOn.DIVISION)
                        {
                            SavedResult = DB_UD_AppAccess_MC_DIVISION(AuditActionBy, AuditUserHomeEntityID, AuditActionUserRole, Conversions.ToInteger(ApplicationAccessGroupId.Trim()), ApplicationAccessUserId, ApplicationID, "U", AuditIP, oRow, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_UD_AppAccess_MC_DIVISION'";
                                        functionReturnValue = false;
                                        break;
                                    }

                                default:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            SavedResult = DB_UD_AppAccess_MC_Group(AuditActionBy, AuditUserHomeEntityID, AuditActionUserRole, ApplicationAccessGroupId.Trim(), ApplicationAccessUserId, ApplicationAccessBy, ApplicationID, "U", AuditIP, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_UD_AppAccess_MC_Group'";
                                        functionReturnValue = false;
                                        break;
                                    }
                            }
                        }

                        break;
                    }

                case (int)ApplicationAccessFilter.RevokePending:
                    {
                        if (ApplicationAccessBy == ApplicationAccessBasedOn.DIVISION)
                        {
                            // The entity id is passed as a string for this helper, so 101 becomes
                            // "101". The other division helpers take it as an int.
                            SavedResult = DB_Update_AppAccess_RevokePending_MC_DIVISION(AuditActionBy, Conversions.ToString(AuditUserHomeEntityID), Conversions.ToInteger(ApplicationAccessGroupId), ApplicationAccessUserId, ApplicationID, "U", AuditIP, oRow, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_Update_AppAccess_RevokePending_MC_DIVISION'";
                                        functionReturnValue = false;
                                        break;
                                    }

                                default:
                                    {
                                        functionReturnValue = true;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            // This is the group variant of the revoke-pending update, again with
                            // operation code "U" and the trimmed group id.
                            SavedResult = DB_Update_AppAccess_RevokePending_MC_Group(AuditActionBy, Conversions.ToString(AuditUserHomeEntityID), ApplicationAccessGroupId.Trim(), ApplicationAccessUserId, ApplicationAccessBy, ApplicationID, "U", AuditIP, oDBAccess);
                            switch ((int)SavedResult)
                            {
                                case (int)Database_Transaction_Response.Db_Successful:
                                    {
                                        break;
                                    }

                                case (int)Database_Transaction_Response.Db_Error:
                                    {
                                        ResponseMessage = "Error in 'DB_Update_AppAccess_RevokePending_MC_Group'";
                                        functionReturnValue = false;
                                        break;
                                    }
                            }
                        }

                        break;
                    }
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Entry point for a batch. Every id in SelectedAccessesAppIDs gets the same filter, group,
        /// user and basis. It returns true only after all of them succeed and the transaction
        /// commits. On a false return, ResponseMessage holds whatever the failing step set.
        /// </summary>
        internal bool ProcessApplicationAccessByMakerAndChecker(string[] SelectedAccessesAppIDs, string ApplicationAccessGroupId, string ApplicationAccessUserID, ApplicationAccessBasedOn ApplicationAccessBy, ApplicationAccessFilter AccessFilterValue, string AuditActionBy, string AuditActionUserRole, int AuditUserHomeEntityID, string AuditIP, ref string ResponseMessage)
        {
            bool functionReturnValue = default;
            IFINIQDBAccess oDBAccessor = null;

            try
            {
                // One accessor and one transaction cover the whole batch. It is passed to every
                // helper, so all of the batch's writes commit or roll back together.
                oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // OnErrorAction.RollBack is handed to the accessor when the transaction starts.
                // The explicit rollbacks below cover the paths this method decides for itself.
                oDBAccessor.BeginTransaction(OnErrorAction.RollBack);

                // With an empty array the loop is skipped, an empty transaction is committed, and
                // the method returns true.
                foreach (string AppID in SelectedAccessesAppIDs)
                {
                    // | and & are the non-short-circuit operators here, so the LSS_PARAM lookup
                    // and the role comparison both run every time. Example: "EntAdm" goes to the
                    // maker step. "GrpAdm" goes to the maker step only when group-level
                    // administration is enabled, and to the checker step otherwise. Any role
                    // outside these goes to the checker step.
                    if (modLSSCommon.CheckExistsInCSV("SysAdm,SupAdm,EntAdm", AuditActionUserRole) | (LSS_PARAM.Instance().LSSImplementsGroupLevelAdministration & AuditActionUserRole == "GrpAdm"))
                    {
                        if (!PerformMakerActionsOnSelectedApplicationAccess(AppID, AccessFilterValue, ApplicationAccessGroupId, ApplicationAccessUserID, ApplicationAccessBy, AuditActionBy, AuditActionUserRole, AuditUserHomeEntityID, AuditIP, oDBAccessor, ref ResponseMessage))
                        {
                            // The first failing application undoes the writes already made for
                            // earlier applications in the batch. Later applications are never
                            // processed.
                            oDBAccessor.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        if (!PerformCheckerActionsOnSelectedApplicationAccess(AppID, AccessFilterValue, ApplicationAccessGroupId, ApplicationAccessUserID, ApplicationAccessBy, AuditActionBy, AuditActionUserRole, AuditUserHomeEntityID, AuditIP, oDBAccessor, ref ResponseMessage))
                        {
                            oDBAccessor.RollBackTransaction(true);
                            return false;
                        }
                    }
                }

                // The commit is reached only after every application in the batch has returned
                // true.
                oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                functionReturnValue = true;
            }
            catch (Exception ex)
            {
                // Records the error for the Visual Basic Err object before rethrowing. If
                // GetAccessor itself threw, the accessor is still null and there is nothing to
                // roll back.
                ProjectData.SetProjectError(ex);
                if (oDBAccessor != null)
                {
                    oDBAccessor.RollBackTransaction(true);
                }

                // A bare throw rethrows the original exception with its stack, so this method
                // never returns false for an exception.
                throw;
            }
            finally
            {
                oDBAccessor = null;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Returns one row per login in the group, from both the pending NewLogin table and the
        /// Login table, with optional columns and a deletion flag, ordered by user id. AuthFilter
        /// narrows the rows by the UserActive value.
        /// </summary>
        internal virtual DataTable DB_Read_AllLoginData(string GroupID, LoginUsersCategory AuthFilter)
        {
            DataTable tmpDataTable;
            var SelectSQL = new StringBuilder();
            var AuthorisedLoginSQL = new StringBuilder();
            StringBuilder NonAuthorisedLoginSQL;
            StringBuilder OverallSQL;
            string strexternalID = "";
            string strexternalIDNonAuthLogin = "";
            try
            {
                // The optional columns are added only when the login table has them, so one query
                // works against schemas with or without them. The same fragment is then selected
                // from NewLogin too, which keeps the two halves of the UNION the same width.
                var lstLoginTableCols = GetLoginTableColumns();
                OverallSQL = new StringBuilder();
                if (lstLoginTableCols.Contains("External_ID"))
                {
                    // The same column gets a different table alias in each half: NL for NewLogin
                    // and L for Login.
                    strexternalIDNonAuthLogin = ", NL.External_ID AS [ExternalUserID] ";
                    strexternalID = ", L.External_ID AS [ExternalUserID] ";
                }

                if (lstLoginTableCols.Contains("Primary_Email_Address"))
                {
                    OverallSQL.Append(", Primary_Email_Address [PrimaryEmailAddress] ");
                }

                if (lstLoginTableCols.Contains("Primary_Phone_Number"))
                {
                    OverallSQL.Append(", Primary_Phone_Number [PrimaryPhoneNumber] ");
                }

                if (lstLoginTableCols.Contains("Secondary_Email_Address"))
                {
                    OverallSQL.Append(", Secondary_Email_Address [SecondaryEmailAddress] ");
                }

                if (lstLoginTableCols.Contains("Secondary_Phone_Number"))
                {
                    OverallSQL.Append(", Secondary_Phone_Number [SecondaryPhoneNumber] ");
                }

                if (lstLoginTableCols.Contains("AutoCreateRM"))
                {
                    OverallSQL.Append(", AutoCreateRM [AutoCreateRM] ");
                }

                if (lstLoginTableCols.Contains("DeptName"))
                {
                    OverallSQL.Append(", DeptName [DepartmentName] ");
                }

                if (lstLoginTableCols.Contains("Region"))
                {
                    OverallSQL.Append(", Region [Region] ");
                }

                if (lstLoginTableCols.Contains("MFARequired"))
                {
                    OverallSQL.Append(", MFARequired [MFARequired] ");
                }

                NonAuthorisedLoginSQL = new StringBuilder();
                NonAuthorisedLoginSQL.Append(" ");
                // 'N' marks rows from NewLogin. Its access bits are forced to 0, and the password
                // is selected twice under two aliases.
                NonAuthorisedLoginSQL.Append(" SELECT 'N' AS [TableFlag], NL.L_Id AS [UserId], NL.Password_1 AS [UserPassword], ");
                NonAuthorisedLoginSQL.Append(" CONVERT(BIT, 0) AS [SelectAccess], CONVERT(BIT, 0) AS [InsertAccess], CONVERT(BIT, 0) AS [UpdateAccess],");
                NonAuthorisedLoginSQL.Append(" CONVERT(BIT, 0) AS [DeleteAccess], ISNULL(NL.IP_Address,'') AS [IPAddress], ");
                NonAuthorisedLoginSQL.Append(" NL.Host AS [UserHostName], NL.Password_1 AS [StoredPassword] ");
                NonAuthorisedLoginSQL.Append(strexternalIDNonAuthLogin);
                NonAuthorisedLoginSQL.Append(OverallSQL.ToString());
                if (lstLoginTableCols.Contains("L_LogonHoursBitmap"))
                {
                    // NewLogin gets an empty placeholder here so both halves of the UNION keep the
                    // same column count when the bitmap column exists.
                    NonAuthorisedLoginSQL.Append(", '' As [LogonHourBitmap] ");
                }

                if (lstLoginTableCols.Contains("L_Login_ADDomain"))
                {
                    NonAuthorisedLoginSQL.Append(", NL.NL_Login_ADDomain AS [UserDomainName] ");
                }

                // Every NewLogin row has UserActive 0 and an empty status. The Authorised filter
                // therefore never returns pending logins, and the Unauthorised filter always does.
                NonAuthorisedLoginSQL.Append(", 0 As [UserActive]");
                NonAuthorisedLoginSQL.Append(", '' AS [UserStatus] ");
                NonAuthorisedLoginSQL.Append(" ,'' AS [UserStatusReason] ");
                NonAuthorisedLoginSQL.Append(" FROM NewLogin AS NL WITH (NOLOCK) ");
                NonAuthorisedLoginSQL.Append(" WHERE NL.U_Id = @GroupID");
                AuthorisedLoginSQL.Append(" ");
                // 'E' marks rows from the Login table, which carry the stored access bits.
                AuthorisedLoginSQL.Append(" SELECT 'E' AS [TableFlag], L.L_Id AS [UserId], L.Password_1 AS [UserPassword], ");
                AuthorisedLoginSQL.Append(" Select_Access AS [SelectAccess], Insert_Access AS [InsertAccess], ");
                AuthorisedLoginSQL.Append(" Update_Access AS [UpdateAccess], Delete_Access AS [DeleteAccess], ");
                AuthorisedLoginSQL.Append(" ISNULL(L.IP_Address,'') AS [IPAddress], ");
                AuthorisedLoginSQL.Append(" L.Host AS [UserHostName], L.Password_1 AS [StoredPassword] ");
                AuthorisedLoginSQL.Append(strexternalID);
                AuthorisedLoginSQL.Append(OverallSQL.ToString());
                if (lstLoginTableCols.Contains("L_LogonHoursBitmap"))
                {
                    AuthorisedLoginSQL.Append(", L_LogonHoursBitmap As [LogonHoursBitmap] ");
                }

                if (lstLoginTableCols.Contains("L_Login_ADDomain"))
                {
                    AuthorisedLoginSQL.Append(", L.L_Login_ADDomain AS [UserDomainName]");
                }

                AuthorisedLoginSQL.Append(", Active As [UserActive]");
                AuthorisedLoginSQL.Append(", L.L_Status AS [UserStatus] ");
                if (LSS_PARAM.Instance().UseMCLogicWhileReactivatingDormantUser)
                {
                    // When the reactivation option is on, a status reason is kept only if it
                    // begins with this text (LIKE with a trailing %). Otherwise an empty string is
                    // returned.
                    AuthorisedLoginSQL.Append(", (Case WHEN L.L_Status_Reason like '").Append("Dormant user reactivation : Maker done and Checker pending").Append("%' then L_Status_Reason Else '' END) AS [UserStatusReason] ");
                }
                else
                {
                    AuthorisedLoginSQL.Append(", '' as [UserStatusReason]");
                }

                AuthorisedLoginSQL.Append(" FROM [Login] AS L WITH(NOLOCK) ");
                AuthorisedLoginSQL.Append(" WHERE L.U_Id = @GroupID");
                SelectSQL = new StringBuilder();
                if (LSS_PARAM.Instance().UseMakerCheckerForUserDeletion)
                {
                    // The extra MarkedForDeletion column is 'YES' when a matching pending deletion
                    // row is joined below, and '' when none is found.
                    SelectSQL.Append(" SELECT TBL.*, (CASE WHEN(LM.Maker_IUDType IS NULL) THEN '' ELSE 'YES' END) [MarkedForDeletion]  FROM ( ");
                }
                else
                {
                    SelectSQL.Append(" SELECT * FROM ( ");
                }

                SelectSQL.Append(NonAuthorisedLoginSQL.ToString());
                // UNION drops duplicate rows. A user id present in both tables still gives two
                // rows, because TableFlag differs.
                SelectSQL.Append(" UNION ");
                SelectSQL.Append(AuthorisedLoginSQL.ToString());
                SelectSQL.Append(" ) TBL ");
                if (LSS_PARAM.Instance().UseMakerCheckerForUserDeletion)
                {
                    SelectSQL.Append(" LEFT OUTER JOIN ");
                    // The common database name is put in front with "..", so the maker table is
                    // read from that database's default schema.
                    SelectSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Maker LM WITH(NOLOCK) ");
                    // Only deletion entries ('D') of subtype USRDEL with APR_Status 'P' match. The
                    // LEFT join keeps users without one, and their null LM columns produce ''.
                    SelectSQL.Append(" On TBL.[UserId] = LM.L_ID AND LM.Maker_IUDType='D' AND LM.Maker_IUDSubType = ").Append(Core_String.QuotedString(MakerIUDSubType.USRDEL.ToString()));
                    SelectSQL.Append(" AND LM.APR_Status='P'");
                }

                // Example: Authorised produces "... ) TBL WHERE TBL.[UserActive] = 1 ORDER BY
                // [UserId]". There is no default case, so any other category adds no WHERE and
                // behaves like All.
                switch ((int)AuthFilter)
                {
                    case (int)LoginUsersCategory.Authorised:
                        {
                            SelectSQL.Append(" WHERE TBL.[UserActive] = 1");
                            break;
                        }

                    case (int)LoginUsersCategory.Unauthorised:
                        {
                            SelectSQL.Append(" WHERE TBL.[UserActive] = 0");
                            break;
                        }

                    case (int)LoginUsersCategory.All:
                        {
                            break;
                        }
                }

                SelectSQL.Append(" ORDER BY [UserId] ");
                var arrDBParams = new List<IDbDataParameter>();
                IFINIQDBAccess oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // @GroupID is the only bound parameter. It filters both halves of the UNION.
                arrDBParams.Add(oDBAccessor.GetINParameter("@GroupID", GroupID, DbType.String));
                tmpDataTable = oDBAccessor.GetDataTable(SelectSQL.ToString(), arrDBParams.ToArray());
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw;
            }
            finally
            {
                SelectSQL = null;
                AuthorisedLoginSQL = null;
                NonAuthorisedLoginSQL = null;
                OverallSQL = null;
            }

            return tmpDataTable;
        }

        /// <summary>
        /// Updates a login through PELRORIO_UPDATE_LOGIN, and returns the audit SQL built from the
        /// parameters so the caller can log what was sent.
        /// </summary>
        protected string CALL_PELRORIO_UPDATE_LOGIN(IFINIQDBAccess oDBAccessor, string I_strTableName, PELRORIO_Login_Info p_udtLoginInfo, string sPasswordChangeDate, string sPasswordExpiryDate, string strMisc, string strNextMisc, bool bPasswordIsChanged)
        {
            // Inputs go in fixed slots. The @ResultMsg slot index is read back after the call.
            IDataParameter[] arrDBParams = new IDataParameter[19];
            try
            {
                arrDBParams[0] = oDBAccessor.GetINParameter("@LoginTableName", I_strTableName, DbType.String);
                arrDBParams[1] = oDBAccessor.GetINParameter("@LoginID", p_udtLoginInfo.p_L_Id, DbType.String);
                arrDBParams[2] = oDBAccessor.GetINParameter("@Password", p_udtLoginInfo.p_Password, DbType.String);
                arrDBParams[3] = oDBAccessor.GetINParameter("@IPAddress", p_udtLoginInfo.p_IP_Address, DbType.String);
                arrDBParams[4] = oDBAccessor.GetINParameter("@Host", p_udtLoginInfo.p_Host, DbType.String);
                arrDBParams[5] = oDBAccessor.GetINParameter("@EncPasswordChangeDate", sPasswordChangeDate, DbType.String);
                arrDBParams[6] = oDBAccessor.GetINParameter("@EncPasswordExpiryDate", sPasswordExpiryDate, DbType.String);
                arrDBParams[7] = oDBAccessor.GetINParameter("@MiscFieldName", strMisc, DbType.String);
                arrDBParams[8] = oDBAccessor.GetINParameter("@NextMiscValue", strNextMisc, DbType.String);
                arrDBParams[9] = oDBAccessor.GetINParameter("@ExternalID", Core_String.ChkApostrophe(p_udtLoginInfo.p_ExternalID), DbType.String);
                arrDBParams[10] = oDBAccessor.GetINParameter("@PrimaryEmail", Core_String.ChkApostrophe(p_udtLoginInfo.p_PrimaryEmailAddress), DbType.String);
                arrDBParams[11] = oDBAccessor.GetINParameter("@SecondaryEmail", Core_String.ChkApostrophe(p_udtLoginInfo.p_SecondaryEmailAddress), DbType.String);
                arrDBParams[12] = oDBAccessor.GetINParameter("@PrimaryPhone", Core_String.ChkApostrophe(p_udtLoginInfo.p_PrimaryPhone), DbType.String);
                arrDBParams[13] = oDBAccessor.GetINParameter("@SecondaryPhone", Core_String.ChkApostrophe(p_udtLoginInfo.p_SecondaryPhone), DbType.String);
                // IIf returns an object, and ToInteger turns it into 1 for a changed password and
                // 0 otherwise.
                arrDBParams[14] = oDBAccessor.GetIntParameter("@PasswordIsChanged", Conversions.ToInteger(Interaction.IIf(bPasswordIsChanged, 1, 0)));
                arrDBParams[15] = oDBAccessor.GetINParameter("@LogonHoursBitmap", p_udtLoginInfo.p_LogonHoursBitmap, DbType.String);
                arrDBParams[16] = oDBAccessor.GetINParameter("@xmlLoginData", LSSCommonDB.LoginDataXML(p_udtLoginInfo), DbType.String);
                // The procedure reports a failure through this 512-character output parameter
                // instead of a return code.
                arrDBParams[17] = oDBAccessor.GetOUTParameter("@ResultMsg", 512, DbType.String);
                oDBAccessor.ExecuteStoredProc("PELRORIO_UPDATE_LOGIN", arrDBParams);
                // CompareString against "" is positive only for a non-empty string. A DBNull,
                // empty or whitespace-only message, where "  " trims to "", counts as success.
                if (!(arrDBParams[17].Value is DBNull) && Operators.CompareString(Strings.Trim(Conversions.ToString(arrDBParams[17].Value)), "", false) > 0)
                {
                    // The procedure's message becomes the exception text. The catch below records
                    // it and rethrows it to the caller.
                    throw new Exception(Conversions.ToString(arrDBParams[17].Value), null);
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                throw;
            }

            // The audit SQL is built only after a successful call, from the same parameter array,
            // including the output value.
            return DB_Com_Methods.AuditSQLFromSP("PELRORIO_UPDATE_LOGIN", arrDBParams);
        }

        /// <summary>
        /// Creates a login through PELRORIO_CREATE_LOGIN. It returns true on success and otherwise
        /// throws, so false is never returned.
        /// </summary>
        private bool CALL_PELRORIO_CREATE_LOGIN(PELRORIO_Login_Info objLoginInfo, IFINIQDBAccess oDBAccess)
        {
            // Same pattern as the update call. The output message sits at slot 13.
            IDataParameter[] arrDBParams = new IDataParameter[16];
            try
            {
                arrDBParams[0] = oDBAccess.GetINParameter("@LoginID", objLoginInfo.p_L_Id, DbType.String);
                arrDBParams[1] = oDBAccess.GetINParameter("@GroupID", objLoginInfo.p_U_Id, DbType.String);
                arrDBParams[2] = oDBAccess.GetINParameter("@Password", objLoginInfo.p_Password, DbType.String);
                arrDBParams[3] = oDBAccess.GetINParameter("@IPAddress", objLoginInfo.p_IP_Address, DbType.String);
                arrDBParams[4] = oDBAccess.GetINParameter("@Host", objLoginInfo.p_Host, DbType.String);
                // The checked cast throws OverflowException when the entity id does not fit an
                // int, instead of wrapping.
                arrDBParams[5] = oDBAccess.GetIntParameter("@EntityID", checked((int)objLoginInfo.p_EnityID));
                // The multi-entity setting is read at call time and sent as 1 or 0.
                arrDBParams[6] = oDBAccess.GetIntParameter("@MultiEntityEnabled", Conversions.ToInteger(Interaction.IIf(PelroRio_LoginHandler.IsMultiEntityEnabled(), 1, 0)));
                arrDBParams[7] = oDBAccess.GetINParameter("@ExternalID", Core_String.ChkApostrophe(objLoginInfo.p_ExternalID), DbType.String);
                arrDBParams[8] = oDBAccess.GetINParameter("@PrimaryEmail", Core_String.ChkApostrophe(objLoginInfo.p_PrimaryEmailAddress), DbType.String);
                arrDBParams[9] = oDBAccess.GetINParameter("@SecondaryEmail", Core_String.ChkApostrophe(objLoginInfo.p_SecondaryEmailAddress), DbType.String);
                arrDBParams[10] = oDBAccess.GetINParameter("@PrimaryPhone", Core_String.ChkApostrophe(objLoginInfo.p_PrimaryPhone), DbType.String);
                arrDBParams[11] = oDBAccess.GetINParameter("@SecondaryPhone", Core_String.ChkApostrophe(objLoginInfo.p_SecondaryPhone), DbType.String);
                // The login XML from LSSCommonDB.LoginDataXML is passed through
                // Core_String.ChkApostrophe before it is sent.
                arrDBParams[12] = oDBAccess.GetINParameter("@xmlLoginData", Core_String.ChkApostrophe(LSSCommonDB.LoginDataXML(objLoginInfo)), DbType.String);
                arrDBParams[13] = oDBAccess.GetOUTParameter("@ResultMsg", 512, DbType.String);
                oDBAccess.ExecuteStoredProc("PELRORIO_CREATE_LOGIN", arrDBParams);
                // A non-blank trimmed message means the procedure refused the login, and it is
                // thrown as an exception.
                if (!(arrDBParams[13].Value is DBNull) && Operators.CompareString(Strings.Trim(Conversions.ToString(arrDBParams[13].Value)), "", false) > 0)
                {
                    throw new Exception(Conversions.ToString(arrDBParams[13].Value));
                }

                // Reached only when the procedure returned no message.
                return true;
            }
            catch (Exception ex)
            {
                // Records the error for the Visual Basic Err object, then rethrows it unchanged.
                ProjectData.SetProjectError(ex);
                throw;
            }
        }
    }
}
