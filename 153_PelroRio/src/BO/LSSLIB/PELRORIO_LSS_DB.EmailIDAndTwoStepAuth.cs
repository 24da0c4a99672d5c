/*
 * Reads and writes the login tables in the common database for five tasks: checking whether a user
 * has an email address, setting a new password on a NewLogin row, listing enabled but inactive
 * logins by the caller's role, clearing a lock request together with its checker approval, and
 * issuing or reusing a one-time password for two-step sign-in. Each method gets its own accessor
 * from PELRORIO_DB_FACTORY for DBN.CommonDBName and builds parameterised SQL. The methods share no
 * fields, so they can be called in any order. Most failures are rethrown to the caller; the
 * password change is the exception and reports inner failures through its string result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.BO.LSSLIB
{
    internal partial class PELRORIO_LSS_DB
    {
        #region Check email id

        /// <summary>
        /// Returns true only when a row exists for I_StrUserID and its Primary_Email_Address is not
        /// empty. I_StrUserType chooses the table: "new" in any casing reads NewLogin, and any
        /// other value reads Login.
        /// </summary>
        public bool checkUserEmailID(string I_StrUserID, string I_StrUserType)
        {
            bool returnType = false;
            string SQLString = null;
            IFINIQDBAccess DBAccess = null;
            StringBuilder SBSQL = null;
            DataTable dtResult = null;
            // Only the first slot is filled; the remaining entries stay null.
            IDbDataParameter[] parameters = new IDbDataParameter[3];


            try
            {                

                DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName); 
                SBSQL = new StringBuilder();                

                // The comparison is ordinal on the upper-cased text, so "New" and "NEW" both pick
                // the NewLogin table.
                if (string.CompareOrdinal(I_StrUserType.ToUpper(), "NEW")==0)
                {
                  
                    SBSQL.AppendLine("Select L_Id,U_Id,Primary_Email_Address FROM NewLogin  WITH (NOLOCK)");
                    SBSQL.AppendLine(" WHERE L_Id = @I_StrUser ");
                }
                else
                {
                    SBSQL.AppendLine("Select L_Id,U_Id,Primary_Email_Address FROM Login  WITH (NOLOCK)");
                    SBSQL.AppendLine(" WHERE L_Id = @I_StrUser ");
                    
                }
                parameters[0] = DBAccess.GetINParameter("@I_StrUser", I_StrUserID, DbType.String);

                
                SQLString = SBSQL.ToString();
                // Only the first row is examined, so if several rows share the L_Id, only that
                // row's address decides the result.
                dtResult = DBAccess.GetDataTable(SQLString, parameters);

                if (dtResult.Rows.Count > 0)
                {
                    // Convert.ToString turns a DBNull column into an empty string, so a NULL
                    // address and a blank address both give false.
                    if (string.CompareOrdinal(Convert.ToString(dtResult.Rows[0]["Primary_Email_Address"]), "") != 0)
                    {
                        returnType = true; ;
                    }
                    else
                    {
                        returnType = false;
                    }
                }
                else
                {
                    returnType= false;
                }
            }
            catch (Exception ex)
            {
                // Rethrows unchanged, so a database error surfaces to the caller instead of
                // reading as false.
                throw;
            }
                    
            return returnType;
        }
        #endregion

        #region "Change_Password_NewLogin"

        /// <summary>
        /// Encrypts the new password, writes it to both Password_1 and Password_2 of the NewLogin
        /// row, then records an audit trail and an audit entry. I_NewPwd is passed by ref so that a
        /// generated password is returned to the caller. The result is an empty string on the
        /// normal path and "False" when the update or audit step throws.
        /// </summary>
        public string Change_Password_NewLogin(string I_UserId, ref string I_NewPwd, string strUseExternalLoginKey, string I_GroupID, string GlobalServerDateTime, string I_StrIPAddress, string LoggedIn_LID, bool I_AutoGenPasswd = false, int I_PasswdLength = 8)
        {

           
            string  ReturnString = "";
            try
            {
                StringBuilder EncryptedPwd = new StringBuilder();
                StringBuilder sSQL = new StringBuilder();
                IFINIQDBAccess obj_Modify_DB = null; //DB Access Layer object
                PELRORIO_ENCRYPT_DECRYPT objencryptNew = new PELRORIO_ENCRYPT_DECRYPT();
                string encryptedStr = string.Empty;


                // Appending an empty string leaves sSQL empty, so the UPDATE text added later
                // starts at position zero.
                sSQL.Append("");

               
                obj_Modify_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                if (I_AutoGenPasswd)//Autogenerate Password
                {
                    // Sets a floor on generated passwords: a requested length of 6 becomes 8,
                    // while 12 stays 12.
                    if (I_PasswdLength < 8)
                    {
                        I_PasswdLength = 8;
                    }
                    I_NewPwd = string.Empty;
                    I_NewPwd = GenerateRandomCode(I_PasswdLength);
                }
                // The KeyGenerationMethod setting chooses the encryption. Empty or "DEFAULT" uses
                // PELRORIO_ENCRYPT_DECRYPT, and "MSDN" uses the key/value processor. Any other
                // value appends nothing, so EncryptedPwd stays empty.
                string KeyGenMethod = LSS_PARAM.Instance().KeyGenerationMethod;
                



                if ((KeyGenMethod == "") | (KeyGenMethod.ToUpper() == "DEFAULT"))
                {
                    // The password is trimmed before encryption, so leading or trailing spaces
                    // typed by the user are not part of the stored value.
                    encryptedStr = objencryptNew.Encrypt(System.Convert.ToString((I_NewPwd).Trim()));
                    EncryptedPwd.Append(encryptedStr);
                }

                else if ((KeyGenMethod.ToUpper()) == "MSDN")
                {
                    // The processor is built from the trimmed user id and password under the
                    // ApplicationUserPassword context with SaveToStore. Its escape characters are
                    // then removed before the result is appended.
                    encryptedStr = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Convert.ToString(I_UserId.Trim()), Convert.ToString(I_NewPwd.Trim()), PelroRioCyptoContext.ApplicationUserPassword, PelroRioHashParamStoreAction.SaveToStore)).Get_Encrypted_Val(PelroRioCyptoContext.ApplicationUserPassword);
                    EncryptedPwd.Append(Core_String.RemoveEscapeCharacter(encryptedStr).ToString());
                }

                Core_String.RemoveEscapeCharacter(EncryptedPwd.ToString());

                //escape char
                if (EncryptedPwd.ToString().Split('\'').Length > 0)
                {
                    // Rebuilds the encrypted text with each single quote doubled. Splitting "ab'c"
                    // on the quote gives "ab" and "c", which are joined back as "ab''c". Text with
                    // no quote splits into one piece and comes back unchanged.
                    StringBuilder sBuilder = new StringBuilder("");
                    int iCnt = 0;
                    for (iCnt = 0; iCnt <= EncryptedPwd.ToString().Split('\'').Length - 1; iCnt++)
                    {
                        if (iCnt == 0)
                        {
                            sBuilder.Append(Convert.ToString(EncryptedPwd.ToString().Split('\'').GetValue(iCnt)));
                        }
                        else
                        {
                            sBuilder.Append("''").Append(Convert.ToString(EncryptedPwd.ToString().Split('\'').GetValue(iCnt)));
                        }
                    }
                    // From here the quote-doubled text is what goes into both password parameters.
                    // encryptedStr still holds the form before doubling.
                    EncryptedPwd = sBuilder;
                }


                IDbDataParameter[] parameters = new IDbDataParameter[6];

                // The row must match both the group (U_Id, taken from I_GroupID) and the login
                // (L_Id); if either differs, nothing is updated.
                sSQL.Append("Update NewLogin SET Password_1 = @Password_1 ,Password_2= @Password_2 WHERE U_Id= @U_Id AND L_Id= @L_Id ");

                parameters[0] = obj_Modify_DB.GetINParameter("@Password_1", EncryptedPwd.ToString(), DbType.String);
                parameters[1] = obj_Modify_DB.GetINParameter("@Password_2", EncryptedPwd.ToString(), DbType.String);
                parameters[2] = obj_Modify_DB.GetINParameter("@U_Id", I_GroupID, DbType.String);
                parameters[3] = obj_Modify_DB.GetINParameter("@L_Id", I_UserId, DbType.String);

                

                try
                {
                    // Begins a transaction that rolls back on error, runs the password update, and
                    // commits it. The password change is therefore committed before the audit
                    // steps below run.
                    obj_Modify_DB.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack);
                  

                    // gFixSQLString is applied to the statement text before execution; the values
                    // themselves travel as parameters.
                    obj_Modify_DB.ExecuteSQL(PelroRio.NDLib.Core.Com.Core_String.gFixSQLString(sSQL.ToString()), parameters);

                    obj_Modify_DB.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack,true);


                    // Resets the builder so it can be reused for the read-back query of the same
                    // login.
                    sSQL.Length = 0;
                    sSQL.Append("Select L_Id,NL_Entity_Id,Host,Primary_Email_Address,External_ID from NewLogin " + DB_Com_Methods.WNLC() + " WHERE L_Id = @I_UserId");

                    IDbDataParameter[] iparameters = new IDbDataParameter[2];
                    iparameters[0] = obj_Modify_DB.GetINParameter("@I_UserId", I_UserId, DbType.String);

                    // The audit steps run only when the login can be read back. With no row, the
                    // method still returns an empty string.
                    DataTable dtLoginDetails = obj_Modify_DB.GetDataTable(sSQL.ToString(), iparameters);
                    if (dtLoginDetails.Rows.Count > 0)
                    {
                        PELRORIO_Login_Info oLoginInfo = null;
                        StringBuilder sbAuditSQL = new StringBuilder();
                        DataTable dtLoginDetailsforAT = null;
                        string strChangeDate = string.Empty;
                        string strExpiryDate = string.Empty;
                        string strExpiryUpdate = string.Empty;

                        // The change date is today and the expiry date is today plus LSS_PARAM
                        // ExpiryDays; both are formatted dd-MMM-yyyy and then encrypted. For
                        // example, an ExpiryDays of 30 gives an expiry thirty days after today.
                        strChangeDate = objencryptNew.Encrypt(System.DateTime.Today.ToString("dd-MMM-yyyy"));
                        strExpiryUpdate = DateAndTime.DateAdd(DateInterval.Day, LSS_PARAM.Instance().ExpiryDays, System.DateTime.Today).ToString("dd-MMM-yyyy");
                        strExpiryDate = objencryptNew.Encrypt(strExpiryUpdate);

                        sbAuditSQL.Append(" SELECT * ");
                        sbAuditSQL.Append(" FROM [NewLogin] ");
                        sbAuditSQL.Append("  WHERE L_Id=@LoginID");

                        List<IDbDataParameter> paramList = new List<IDbDataParameter>();
                        paramList.Add(obj_Modify_DB.GetINParameter("@LoginID", Convert.ToString(I_UserId).Trim(), DbType.String));
                        // The full NewLogin row is read and passed to the audit-trail writer,
                        // along with the new values set on oLoginInfo below.
                        dtLoginDetailsforAT = obj_Modify_DB.GetDataTable(sbAuditSQL.ToString(), paramList.ToArray());

                        paramList = null;

                        oLoginInfo = new PELRORIO_Login_Info(I_UserId, "E");
                        // The audit object gets encryptedStr, the value before quote doubling, and
                        // status "E".
                        oLoginInfo.p_Password = encryptedStr;
                        oLoginInfo.p_L_Status = "E";
                        oLoginInfo.p_L_Password_ChangeDate = strChangeDate;
                        oLoginInfo.p_L_Password_ExpiryDate = strExpiryDate;
                        oLoginInfo.p_Misc4 = "";
                        oLoginInfo.p_L_Status_Reason = "";
                        Database_Transaction_Response returnValue = Database_Transaction_Response.Db_Successful;
                        // Writes the update ("U") to NewLogin_log using the same accessor. The
                        // general audit entry is added only if that write reports Db_Successful.
                        returnValue = PELRORIO_LSS_AuditTrail.Instance().DB_InsertUpdate_Login_AuditTrail("NewLogin_log", "U", ref oLoginInfo, I_UserId, I_StrIPAddress, obj_Modify_DB, dtLoginDetailsforAT);

                        if (returnValue == PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                        {
                            // LoggedIn_LID must be convertible to an integer here, and
                            // Convert.ToDateTime is given an empty string; any exception raised
                            // here goes to the inner catch below.
                            returnValue = PELRORIO_Audit_Manager.DB_AddUpdateAudit(PelroRio.SVCLib.Core.DB.DBN.CommonDBName, "Change Password", "User : " + I_UserId + "", I_StrIPAddress, I_StrIPAddress, "", I_UserId, Convert.ToInt32(LoggedIn_LID), Convert.ToDateTime(""), "", "", "", "", obj_Modify_DB);

                        }

                        // Commits the audit work only when both audit calls succeeded; otherwise
                        // it rolls it back. The password update was already committed earlier.
                        if ((returnValue == PelroRio.SVCLib.Core.DB.Database_Transaction_Response.Db_Successful))
                        {

                            obj_Modify_DB.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.RollBack,true);                              
                        }
                        else
                        {
                            obj_Modify_DB.RollBackTransaction(true);                        
                            
                        }

                    }
                
            
                    ReturnString = "";
            
                }
                catch (Exception ex)
                {
                    // Any exception after the transaction began rolls back and makes the method
                    // return the text "False" rather than throw.
                    obj_Modify_DB.RollBackTransaction(true);
                    ReturnString = Convert.ToString(false);                           
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            return ReturnString;
        }
        #endregion
        #region "DB_Get_ReActiveLogins"
        /// <summary>
        /// Lists logins with status 'E' and Active = 0, joined to their users and to a department
        /// name from Common_Data, which falls back to an empty string when there is no match. The
        /// caller's role decides which user roles, and which entities, the list may include. A role
        /// outside the three handled pairs runs no query and returns null.
        /// </summary>
        public DataTable DB_Get_ReActiveLogins(
                                        string SearchType, string SearchText,
                                        string LoggedInUsersEntityID,
                                        string LoggedInUserRole, string LoggedInUserID
                                            )
        {
            IFINIQDBAccess DBAccess = null; //DB Access Layer object
            StringBuilder SBSQL = null;
            DataTable results = null;
            try
            {
            SBSQL = new StringBuilder();
            // Role checks compare upper-cased text, so "sysadm" is treated the same as "SysAdm".
            DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            //to get all login id
            if (string.CompareOrdinal(LoggedInUserRole.ToUpper(), "SysAdm".ToUpper()) == 0 ||
                string.CompareOrdinal(LoggedInUserRole.ToUpper(), "SysAut".ToUpper()) == 0
                )
            {
                // SysAdm and SysAut see logins of all seven listed administrative roles, across
                // every entity.
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                SBSQL.AppendLine("SELECT L.L_Id,L.U_Id,L.L_Status, COALESCE(CD.Data_Value,'') as DeptName FROM LOGIN L with (nolock)");
                SBSQL.AppendLine("INNER JOIN Users U with (nolock) ON L.U_Id = U.U_Id");
                SBSQL.AppendLine(" LEFT OUTER JOIN  Common_Data CD  WITH(NOLOCK) ON L.DeptName = CD.Misc1 AND CD.Data_Type = 'EQC_RM_DeptName'");
                SBSQL.AppendLine("WHERE L.L_Status='E' and L.Active=0");
                SBSQL.AppendLine(" AND U.[Role] IN ('SysAdm','SysAut','EntAdm','EntAut','SysReg','SupAdm','SupAut') ");

                // SearchType "ALL" adds no filter, "GROUP" filters on U_ID, and "USER" filters on
                // L_ID. Any other value also adds no filter, so the whole role-scoped list is
                // returned.
                if (string.CompareOrdinal(SearchType.ToUpper(), "ALL") != 0)
                {
                    if (string.CompareOrdinal(SearchType.ToUpper(), "GROUP") == 0)
                    {
                        SBSQL.AppendLine("And L.U_ID = @SearchText");
                    }
                    else if (string.CompareOrdinal(SearchType.ToUpper(), "USER") == 0)
                    {
                        SBSQL.AppendLine("And L.L_ID = @SearchText");
                    }
                }



                SBSQL.AppendLine("order by L.U_Id,L.L_Id asc");

                // @SearchText is bound even when no filter uses it.
                parameters[0] = DBAccess.GetINParameter("@SearchText", SearchText, DbType.String);

                results = DBAccess.GetDataTable(SBSQL.ToString(), parameters);
              
                
            }
            else if (string.CompareOrdinal(LoggedInUserRole.ToUpper(), "EntAdm".ToUpper()) == 0 ||
                     string.CompareOrdinal(LoggedInUserRole.ToUpper(), "EntAut".ToUpper()) == 0
                     )
            {
                // EntAdm and EntAut see EntAdm, EntAut and Application logins, but only those of
                // users in the caller's own entity.
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                SBSQL.AppendLine("SELECT L.L_Id,L.U_Id,L.L_Status, COALESCE(CD.Data_Value,'') as DeptName FROM LOGIN L with (nolock)");
                SBSQL.AppendLine("INNER JOIN Users U with (nolock) ON L.U_Id = U.U_Id");
                SBSQL.AppendLine(" LEFT OUTER JOIN Common_Data CD  WITH(NOLOCK) ON L.DeptName = CD.Misc1 AND CD.Data_Type = 'EQC_RM_DeptName'");
                SBSQL.AppendLine("WHERE L.L_Status='E' and L.Active=0");
                SBSQL.AppendLine(" AND U.[Role] IN ('EntAdm','EntAut','Application') ");
                SBSQL.AppendLine(" AND U.Users_Entity_Id = @LoggedInUsersEntityID ");

                if (string.CompareOrdinal(SearchType.ToUpper(), "ALL") != 0)
                {
                    if (string.CompareOrdinal(SearchType.ToUpper(), "GROUP") == 0)
                    {
                        SBSQL.AppendLine("And L.U_ID = @SearchText");
                    }
                    else if (string.CompareOrdinal(SearchType.ToUpper(), "USER") == 0)
                    {
                        SBSQL.AppendLine("And L.L_ID = @SearchText");
                    }
                }

                SBSQL.AppendLine("order by L.U_Id,L.L_Id asc");

                parameters[0] = DBAccess.GetINParameter("@SearchText", SearchText, DbType.String);
                parameters[1] = DBAccess.GetINParameter("@LoggedInUsersEntityID", LoggedInUsersEntityID, DbType.String);

                results = DBAccess.GetDataTable(SBSQL.ToString(), parameters);
               
            }
            else if (string.CompareOrdinal(LoggedInUserRole.ToUpper(), "SupAdm".ToUpper()) == 0 ||
                     string.CompareOrdinal(LoggedInUserRole.ToUpper(), "SupAut".ToUpper()) == 0
                     )
            {
                // SupAdm and SupAut see only Application logins, and only in entities mapped to
                // the caller as a 'SELA' member in Entity_Member_Map.
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                SBSQL.AppendLine("SELECT L.L_Id,L.U_Id,L.L_Status, COALESCE(CD.Data_Value,'') as DeptName FROM LOGIN L with (nolock)");
                SBSQL.AppendLine("INNER JOIN Users U with (nolock) ON L.U_Id = U.U_Id");
                SBSQL.AppendLine(" LEFT OUTER JOIN Common_Data CD  WITH(NOLOCK) ON L.DeptName = CD.Misc1 AND CD.Data_Type = 'EQC_RM_DeptName'");
                SBSQL.AppendLine("WHERE L.L_Status='E' and L.Active=0");
                SBSQL.AppendLine(" AND U.[Role] IN ('Application') ");//Avoid (,'EntAdm','EntAut')
                SBSQL.AppendLine(" AND U.Users_Entity_Id IN (SELECT EM.Entity_ID FROM Entity_Member_Map EM with (nolock) WHERE EM.Member_Id = @LoggedInUserID AND EM.Member_Type = 'SELA') ");


                if (string.CompareOrdinal(SearchType.ToUpper(), "ALL") != 0)
                {
                    if (string.CompareOrdinal(SearchType.ToUpper(), "GROUP") == 0)
                    {
                        SBSQL.AppendLine("And L.U_ID = @SearchText");
                    }
                    else if (string.CompareOrdinal(SearchType.ToUpper(), "USER") == 0)
                    {
                        SBSQL.AppendLine("And L.L_ID = @SearchText");
                    }
                }

                SBSQL.AppendLine("order by L.U_Id,L.L_Id asc");

                parameters[0] = DBAccess.GetINParameter("@SearchText", SearchText, DbType.String);
                parameters[1] = DBAccess.GetINParameter("@LoggedInUserID", LoggedInUserID, DbType.String);

                results = DBAccess.GetDataTable(SBSQL.ToString(), parameters);
               
            }

            // results stays null when none of the role branches matched.
            return results;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                DBAccess = null;
                SBSQL = null;
            }
        }
        #endregion
        #region "DB_Update_LockRequest_YN"
        /// <summary>
        /// Clears LockRequest_YN on the login and, if that statement succeeds, marks the matching
        /// Login_Maker row as approved ('A'). It records the acting user, the current server time,
        /// the caller's IP and a fixed remark.
        /// </summary>
        public bool DB_Update_LockRequest_YN(string strLoginIDToAuthorise, string strIP, string sLoginID)
        {
            StringBuilder SBSQL = null;
            IFINIQDBAccess DBAccess = null; //DB Access Layer object 
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                SBSQL = new StringBuilder();
                DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SBSQL.AppendLine(" Update Login " + DB_Com_Methods.WRLC() + " ");
                SBSQL.AppendLine(" set LockRequest_YN=NULL ");
                SBSQL.AppendLine(" Where L_ID=@LoginID ");
                // The login id, IP and acting user are all trimmed before binding, so padded input
                // still matches L_ID.
                parameters[0] = DBAccess.GetINParameter("@LoginID", strLoginIDToAuthorise.Trim(), DbType.String);

                if (DBAccess.ExecuteSQL(SBSQL.ToString(), parameters))
                {
                    SBSQL.Remove(0, SBSQL.Length);
                    // A new array is created so that no parameter from the first statement carries
                    // over into the second.
                    parameters = new IDbDataParameter[4];

                    SBSQL.AppendLine(" Update Login_Maker " + DB_Com_Methods.WRLC() + " ");
                    SBSQL.AppendLine(" Set Checker_ActionBy=@actionBy,Checker_ActionAt=getdate(),Checker_Remark='Unlocked user is authorised',Checker_Response_IP=@IP ");
                    SBSQL.AppendLine(" ,APR_Status='A' Where L_ID=@LoginID ");
                    parameters[0] = DBAccess.GetINParameter("@LoginID", strLoginIDToAuthorise.Trim(), DbType.String);
                    parameters[1] = DBAccess.GetINParameter("@IP", strIP.Trim(), DbType.String);
                    parameters[2] = DBAccess.GetINParameter("@actionBy", sLoginID.Trim(), DbType.String);
                    // The outcome of this second update is not checked; true is returned once the
                    // first update succeeds.
                    DBAccess.ExecuteSQL(SBSQL.ToString(), parameters);
                    return true;
                }
                else
                {
                    // false means the first update reported failure, and Login_Maker is then left
                    // untouched.
                    return false;
                }
            }            
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                SBSQL = null;
                DBAccess = null;
            }
        }
        #endregion
        #region DB_senOTP_For_TwoStepAuth
        /// <summary>
        /// Gives the caller a one-time password for LoginId, through OneTimePassword and
        /// OTPGeneratedAt. A stored one that is still within TwoFactorOTPValidityPeriod seconds is
        /// reused; otherwise a new one is generated and the LoginTwoStepAuthentication row is
        /// updated, or inserted when none exists. TwoFactorAuthenticationMethod is not read in the
        /// shown body.
        /// </summary>
        public bool DB_senOTP_For_TwoStepAuth(string Uid, string EntityId, string LoginId, string IPAddress, string TwoFactorAuthenticationMethod,
                                              string TwoFactorOTPValidityPeriod, ref string OneTimePassword, ref DateTime OTPGeneratedAt, ref string ErrMsg)
        {
            bool returnResponse = false;
            try
            {
                IFINIQDBAccess DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sbSQL = new StringBuilder();

                IDbDataParameter[] iparameters_Time = new IDbDataParameter[2];
                iparameters_Time[0] = DBAccess.GetINParameter("@I_strLoginId", LoginId, DbType.String);
                // The LoginDetails row supplies Login_Time for a new OTP. Both the update and the
                // insert paths read Rows[0], so that row must exist; if it is missing, the
                // resulting exception is caught below.
                DataTable dtLoginDetails = DBAccess.GetDataTable("SELECT Login_ID,Login_Time,Logout_Time FROM " + PELRORIO_DBN.Instance().CommonDBName + "..LoginDetails " + DB_Com_Methods.WNLC() + "  WHERE Login_ID = @I_strLoginId", iparameters_Time);


                IDbDataParameter[] iparameters = new IDbDataParameter[2];
                iparameters[0] = DBAccess.GetINParameter("@I_LoginId", LoginId, DbType.String);
                DataTable dtOTPDetails = DBAccess.GetDataTable("SELECT L_ID,LoginTime,OTPGeneratedAt,OneTimePassword FROM " + PELRORIO_DBN.Instance().CommonDBName + "..LoginTwoStepAuthentication " + DB_Com_Methods.WNLC() + "  WHERE L_ID = @I_LoginId", iparameters);


                // A missing table or an empty result both lead to the insert branch.
                if (!Information.IsNothing(dtOTPDetails) && dtOTPDetails.Rows.Count > 0)
                {
                    // Compares the seconds elapsed since OTPGeneratedAt with the numeric value of
                    // TwoFactorOTPValidityPeriod. With a period of "300", an OTP created 120
                    // seconds ago is reused and one created 400 seconds ago is replaced.
                    // Conversion.Val of text that does not start with a number yields 0, so a
                    // stored OTP is then never reused.
                    if (DateAndTime.DateDiff(DateInterval.Second, Conversions.ToDate(Core_Date.PelroRioDateTime(dtOTPDetails.Rows[0]["OTPGeneratedAt"].ToString())), Conversions.ToDate(Core_Date.PelroRioCurrentDateTime()), FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) < Conversion.Val(TwoFactorOTPValidityPeriod))
                    {
                        OneTimePassword = dtOTPDetails.Rows[0]["OneTimePassword"].ToString();
                        // The stored generation time is returned too, so the caller can measure
                        // expiry against the original time rather than now.
                        OTPGeneratedAt = Conversions.ToDate(Core_Date.PelroRioDateTime(dtOTPDetails.Rows[0]["OTPGeneratedAt"].ToString()));
                        returnResponse = true;
                    }
                    else
                    {
                        sbSQL = new StringBuilder();
                        // The new code is generated from the concatenation of Uid, EntityId,
                        // LoginId and IPAddress.
                        OneTimePassword = TOTPGenerator.GenerateOTP(Uid + EntityId + LoginId + IPAddress);
                        OTPGeneratedAt = Conversions.ToDate(Core_Date.PelroRioCurrentDateTime());
                        IDbDataParameter[] parameters = new IDbDataParameter[8];
                        parameters[0] = DBAccess.GetINParameter("@I_LoginId", LoginId, DbType.String);
                        parameters[1] = DBAccess.GetINParameter("@Login_Time", Core_Date.PelroRioDateTime(dtLoginDetails.Rows[0]["Login_Time"].ToString()), DbType.String);
                        parameters[2] = DBAccess.GetINParameter("@OneTimePassword", OneTimePassword, DbType.String);
                        parameters[3] = DBAccess.GetINParameter("@OTPGeneratedAt", Core_Date.PelroRioDateTime(OTPGeneratedAt), DbType.String);
                        parameters[4] = DBAccess.GetINParameter("@IPAddress", IPAddress, DbType.String);
                        parameters[5] = DBAccess.GetINParameter("@U_ID", Uid, DbType.String);
                        parameters[6] = DBAccess.GetINParameter("@Entity_ID", EntityId, DbType.String);



                        // Overwrites the existing row for this login with the new code, time, IP,
                        // user and entity. The row is keyed on L_ID alone.
                        sbSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..LoginTwoStepAuthentication " + DB_Com_Methods.WRLC());
                        sbSQL.AppendLine("SET LoginTime = @Login_Time");
                        sbSQL.AppendLine(",OneTimePassword = @OneTimePassword");
                        sbSQL.AppendLine(",OTPGeneratedAt =@OTPGeneratedAt");
                        sbSQL.AppendLine(",IPAddress = @IPAddress");
                        sbSQL.AppendLine(",U_ID = @U_ID");
                        sbSQL.AppendLine(",Entity_ID = @Entity_ID");
                        sbSQL.AppendLine("WHERE L_ID=@I_LoginId");

                        int i = 0;

                        // ExecuteSQL also fills in i, and the call counts as a success only when
                        // that value is greater than zero. In that case
                        // DB_Get_TwoStepAuth_OTP_AuditTrail is called for the login; its result is
                        // not used.
                        if (DBAccess.ExecuteSQL(sbSQL.ToString(), parameters, ref i))
                        {
                            if (i > 0)
                            {
                                DB_Get_TwoStepAuth_OTP_AuditTrail(LoginId);
                                returnResponse = true;
                            }
                            else
                            {
                                // When i comes back as zero, the generated code is cleared so that
                                // a code which was never stored is not handed back.
                                OneTimePassword = "";
                                returnResponse = false;
                            }
                        }

                    }

                }

                else
                {
                    // No stored row exists yet, so a fresh code is generated and inserted with the
                    // same seven values the update path uses.
                    OneTimePassword = TOTPGenerator.GenerateOTP(Uid + EntityId + LoginId + IPAddress);
                    OTPGeneratedAt = Conversions.ToDate(Core_Date.PelroRioCurrentDateTime());
                    IDbDataParameter[] parameters = new IDbDataParameter[8];
                    parameters[0] = DBAccess.GetINParameter("@I_LoginId", LoginId, DbType.String);
                    parameters[1] = DBAccess.GetINParameter("@Login_Time", Core_Date.PelroRioDateTime(dtLoginDetails.Rows[0]["Login_Time"].ToString()), DbType.String);
                    parameters[2] = DBAccess.GetINParameter("@OneTimePassword", OneTimePassword, DbType.String);
                    parameters[3] = DBAccess.GetINParameter("@OTPGeneratedAt", Core_Date.PelroRioDateTime(OTPGeneratedAt), DbType.String);
                    parameters[4] = DBAccess.GetINParameter("@IPAddress", IPAddress, DbType.String);
                    parameters[5] = DBAccess.GetINParameter("@U_ID", Uid, DbType.String);
                    parameters[6] = DBAccess.GetINParameter("@Entity_ID", EntityId, DbType.String);


                    sbSQL = new StringBuilder();
                    sbSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..LoginTwoStepAuthentication " + DB_Com_Methods.WRLC());
                    sbSQL.AppendLine("(L_ID,LoginTime,OneTimePassword,OTPGeneratedAt,IPAddress,U_ID,Entity_ID)");
                    sbSQL.AppendLine("VALUES");
                    sbSQL.AppendLine("(@I_LoginId,@Login_Time,@OneTimePassword,@OTPGeneratedAt,@IPAddress,@U_ID,@Entity_ID)");
                    int i = 0;
                    if (DBAccess.ExecuteSQL(sbSQL.ToString(), parameters, ref i))
                    {
                        if (i > 0)
                        {
                            DB_Get_TwoStepAuth_OTP_AuditTrail(LoginId);
                            returnResponse = true;
                        }
                        else
                        {
                            OneTimePassword = "";
                            returnResponse = false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {                
                // The exception message is copied into ErrMsg before the rethrow, so the caller
                // gets the text through the ref parameter as well as the exception.
                ErrMsg = ex.Message;
                throw;
            }
            return returnResponse;

        }
        #endregion
    }
}
