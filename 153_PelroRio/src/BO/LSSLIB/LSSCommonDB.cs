/*
 * Provides static database routines for the login subsystem: checking a login and its encrypted
 * password against the Login and NewLogin tables, reading a login row into a PELRORIO_Login_Info,
 * disabling a login with an audit record, recording login violations, choosing password-history
 * slots and building small XML fragments. Each routine gets its own accessor from
 * PELRORIO_DB_FACTORY unless the caller passes one in, so calls share no state.
 * SetLoginStatusDisable and DB_Insert_Login_Violation open a transaction on their accessor and
 * commit only when each step reports success, rolling back otherwise. DB_Read_LoginData feeds
 * SetLoginDataToStructure, and both LoginExist overloads go through ReadLoginIDByLoginID. Most
 * routines rethrow database errors, while ComputePasswordHistoryFields and the External_Id read
 * fall back to defaults instead.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Cryptography;
using PelroRio.SVCLib.Core.LSS;
using System.Collections.Generic;
using PelroRio.DataContracts.Enums.LSS;
using System.Linq;
using PelroRio.DataContracts.Enums.Com;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Holds no fields; every member is static and either internal or private, so state lives only
    /// in the database and in the objects passed in.
    /// </summary>
    class LSSCommonDB
    {

        /// <summary>
        /// Returns LoginSucceeded when Login has a row whose L_Id and Password_2 match the trimmed
        /// login and the encrypted password. Returns UnAuthorisedLogin when only NewLogin has such
        /// a pair, and InvalidLoginID otherwise or when the login is empty. The plain password is
        /// never sent to SQL; it is encrypted first, and the encrypted text is compared with the
        /// stored column.
        /// </summary>
        internal static PelroRioAuthenticationStatus IsValidUser(string I_LoginId, string I_Password)
        {
            string strRetVal;
            string strSql;
            var objDBAccess = default(IFINIQDBAccess);
            List<System.Data.IDbDataParameter> colDB_Params;

            try
            {
                // Stays empty when KeyGenerationMethod is neither empty, DEFAULT nor MSDN, and
                // that empty value is then the one compared with Password_2.
                strRetVal = "";

                // Get access
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                //Create params collection
                colDB_Params = new List<System.Data.IDbDataParameter>();

                IFINIQDBAccess objDBAccessDefault = objDBAccess;

                // Checked before any encryption or query, so an empty or null login returns
                // InvalidLoginID without running SQL.
                if (string.IsNullOrEmpty(I_LoginId))
                {
                    return PelroRioAuthenticationStatus.InvalidLoginID;
                }

                // encrypt the password
                if (string.IsNullOrEmpty(LSS_PARAM.Instance().KeyGenerationMethod) || LSS_PARAM.Instance().KeyGenerationMethod == "DEFAULT")
                {
                    strRetVal = new PELRORIO_ENCRYPT_DECRYPT().Encrypt(I_Password);
                }
                else if (LSS_PARAM.Instance().KeyGenerationMethod == "MSDN")
                {
                    // The MSDN branch builds its key-value object from the trimmed login ID, the
                    // password and the ApplicationUserPassword context before encrypting.
                    strRetVal = new PELRORIO_ED_PROCESSOR(PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(Strings.Trim(I_LoginId), I_Password, PelroRioCyptoContext.ApplicationUserPassword)).Get_Encrypted_Val();
                }

                // BINARY_CHECKSUM works on the exact bytes of each value, so the match is case
                // sensitive even where the column collation is not; the plain equality tests that
                // follow rule out rows whose checksums merely collide.
                strSql = "Select U_Id, L_Id from Login Where BINARY_CHECKSUM(L_Id)=BINARY_CHECKSUM(@L_ID) AND BINARY_CHECKSUM(Password_2)=BINARY_CHECKSUM(@Password) AND L_Id=@L_ID AND Password_2=@Password";

                // The login is trimmed here, as it was for the MSDN key, so leading or trailing
                // spaces in the input do not prevent a match.
                colDB_Params.Add(objDBAccessDefault.GetINParameter("@L_Id", Strings.Trim(I_LoginId), DbType.String));
                colDB_Params.Add(objDBAccessDefault.GetINParameter("@Password", strRetVal, DbType.String));

                DataTable recLogin = objDBAccessDefault.GetDataTable(strSql, colDB_Params.ToArray());

                // Any returned row counts as success; the selected columns themselves are not
                // read.
                if (!(recLogin == null) && recLogin.Rows.Count > 0)
                {
                    return PelroRioAuthenticationStatus.LoginSucceeded;
                }

                //Pick the logins added in NewLogin table and return error  if these exist else return L_InvalidLogin
                strSql = "Select Count(*) from NewLogin Where BINARY_CHECKSUM(L_Id)=BINARY_CHECKSUM(@L_ID) AND BINARY_CHECKSUM(Password_2)=BINARY_CHECKSUM(@Password)";
                // Cleared because the same parameter names are added again for the NewLogin count;
                // otherwise the array would hold each name twice.
                colDB_Params.Clear();
                colDB_Params.Add(objDBAccessDefault.GetINParameter("@L_Id", Strings.Trim(I_LoginId), DbType.String));
                colDB_Params.Add(objDBAccessDefault.GetINParameter("@Password", strRetVal, DbType.String));

                // Unlike the Login check, this count relies on the checksums alone; a positive
                // count means the pair is found in NewLogin but not in Login, which yields
                // UnAuthorisedLogin.
                if (objDBAccess.ExecuteIntegerScalar(strSql, colDB_Params.ToArray()) > 0)
                {
                    return PelroRioAuthenticationStatus.UnAuthorisedLogin;
                }
                else
                {
                    return PelroRioAuthenticationStatus.InvalidLoginID;
                }
            }
            catch (Exception ex)
            {
                // Rethrows with the original stack trace; the finally block still runs.
                throw;
            }
            finally
            {
                colDB_Params = null;
            }
        }
        /// <summary>
        /// Reads the IP address recorded in LoginDetails.Misc1 for the login into IO_strIPAddress
        /// and returns 3 when none is recorded. With a recorded address it returns 2 only when
        /// AllowLoginAfterUnsuccessfulLogout is on and that address equals CurrentHostIPAddress,
        /// and 1 in every other case. Example: stored A and current A with the setting on gives 2;
        /// the same addresses with the setting off gives 1, as does stored A with current B.
        /// </summary>
        internal static int DB_Get_Logins_IP(string I_strLoginId, ref string IO_strIPAddress, string CurrentHostIPAddress)
        {
            string strSQL = string.Empty;
            try
            {
                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(objDBAccess.GetINParameter("@Login_ID", I_strLoginId, DbType.String));
                // Reset before the query, so the caller sees an empty string rather than its own
                // input if the query throws.
                IO_strIPAddress = "";
                strSQL = "SELECT Misc1 FROM LoginDetails WITH(NOLOCK) WHERE Login_ID = @Login_ID";

                IO_strIPAddress = objDBAccess.ExecuteStringScalar(strSQL, parameters.ToArray(), "");
                parameters = null;
                if (!string.IsNullOrEmpty(IO_strIPAddress))
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowLoginAfterUnsuccessfulLogout", 0, ""))
                    {
                        // A plain case-sensitive string comparison; the two addresses are not
                        // normalised first.
                        if (IO_strIPAddress == CurrentHostIPAddress)
                        {
                            return 2;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    // if not found then false
                    IO_strIPAddress = "";
                    return 3;
                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to set login status as 'Disabled'
        /// </summary>
        internal static void SetLoginStatusDisable(string I_LoginId, string I_LoginStatusReason, string CurrentHostIPAddress)
        {
            // Declared outside the try so that the catch block can roll back the transaction
            // opened on it.
            var objDBAccess = default(IFINIQDBAccess);
            var sb = default(StringBuilder);
            string strLoginStatusReason = string.Empty;
            try
            {
                // Disables the login by setting L_Status to 'D' and, when the column exists, also
                // records the reason. An audit trail entry is written first, and the audit call
                // receives this same accessor, which already has the transaction open.
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();

                IFINIQDBAccess objDBAccessDefault = objDBAccess;
                // The UPDATE is assembled in pieces because the reason column is optional; the
                // WHERE clause must be appended last, after any SET additions.
                sb = new StringBuilder();

                // Begin new Transaction
                objDBAccessDefault.BeginTransaction();

                // Update the Login table
                sb.Append("UPDATE Login WITH(ROWLOCK) set L_Status='D' ");

                //Check If L_STATUS_Reason column exist
                if (objDBAccess.ColumnExists("Login", "L_Status_Reason"))
                {
                    // Runs only when L_Status_Reason exists: the new reason becomes a SET
                    // parameter and the current reason is read beforehand, so the audit trail can
                    // record both the old and the new value. Without the column, the old reason
                    // passed to the audit stays empty.
                    parameters.Add(objDBAccess.GetINParameter("@L_Status_Reason", I_LoginStatusReason, DbType.String));
                    sb.Append(", L_Status_Reason = @L_Status_Reason");
                    List<System.Data.IDbDataParameter> _parameters = new List<System.Data.IDbDataParameter>();
                    _parameters.Add(objDBAccess.GetINParameter("@L_ID", I_LoginId, DbType.String));
                    // Uses its own parameter list and runs before the UPDATE, so it still sees the
                    // previous reason.
                    strLoginStatusReason = objDBAccess.ExecuteStringScalar("Select L_Status_Reason From Login WITH(NOLOCK) Where L_ID = @L_ID", _parameters.ToArray(), "");
                    _parameters = null;
                }

                // The login is trimmed for the WHERE match, as in IsValidUser.
                parameters.Add(objDBAccessDefault.GetINParameter("@L_Id", Strings.Trim(I_LoginId), DbType.String));
                sb.Append(" where L_Id = @L_Id");

                // Insert the audit trail
                Database_Transaction_Response flag = PELRORIO_LSS_AuditTrail.Instance().DB_InsertUpdate_LoginStatus_AuditTrail("", "D", Strings.Trim(I_LoginId), Strings.Trim(I_LoginId), strLoginStatusReason, I_LoginStatusReason, CurrentHostIPAddress, "U", objDBAccess);

                // The transaction commits only when both the audit insert and the UPDATE succeed;
                // a failed audit insert means the UPDATE is never sent.
                if (flag == Database_Transaction_Response.Db_Successful)
                {
                    if (objDBAccessDefault.ExecuteSQL(sb.ToString(), parameters.ToArray()))
                    {
                        objDBAccessDefault.CommitTransaction();
                    }
                    else
                    {
                        // operation failed so rollback the changes
                        objDBAccessDefault.RollBackTransaction();
                    }
                }
                else
                {
                    // operation failed so rollback the changes
                    objDBAccessDefault.RollBackTransaction();
                }

                objDBAccessDefault = null;
            }

            catch (Exception ex)
            {
                // Any exception inside the try rolls back before being rethrown, whether it came
                // from the audit call, the column check or the UPDATE.
                objDBAccess.RollBackTransaction();
                throw;
            }
            finally
            {
                sb = null;
            }
        }
        /// <summary>
        /// Insert a violation log record in the Login_Violation table
        /// </summary>
        internal static Database_Transaction_Response DB_Insert_Login_Violation(PELRORIO_Login_Violation I_udtLoginViolation)
        {
            // Inserts one Login_Violation row and returns Db_Successful or DB_Unsuccessful based
            // on ExecuteSQL's result. The column list and the VALUES list are built in two
            // parallel builders, so each column appended to strSQL must have its value appended to
            // strValues at the same position.
            IFINIQDBAccess objDBAccess = null;
            PelroRio.SVCLib.Core.DB.Database_Transaction_Response retVal;
            StringBuilder strSQL;
            StringBuilder strValues;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                strSQL = new StringBuilder();
                strValues = new StringBuilder();
                List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
                // Checked before BeginTransaction, so a database without the table returns success
                // with no transaction left to close.
                if (!objDBAccess.IsTableExists("Login_Violation"))
                {
                    // Source does not need the Login_Violation table, so return success
                    return Database_Transaction_Response.Db_Successful;
                }

                // Begin new Transaction
                objDBAccess.BeginTransaction();

                // build the SQL string which would insert the record.
                strSQL.Append(" INSERT INTO Login_Violation ( ");
                strValues.Append("VALUES ( ");

                // When LV_Id is not an identity column, the next key comes from
                // DB_Com_Methods.GetNextValue and is written into VALUES as text; otherwise the
                // column is left out and the database assigns it.
                if ((objDBAccess.IsIdentitySet("Login_Violation", "LV_Id") == false))
                {
                    strSQL.Append("LV_Id, ");

                    //pick next value
                    strValues.Append(DB_Com_Methods.GetNextValue(objDBAccess, "Login_Violation", "LV_Id"));
                    strValues.Append(",");
                }
                // The values below must follow this order: login, user, time, IP and attempts,
                // then the second group of columns appended after the attempts value.
                strSQL.Append(" LV_L_Id, LV_U_Id, LV_DateTime, LV_IP, LV_Attempts ");
                strValues.Append("@LV_L_Id");
                parameters.Add(objDBAccess.GetINParameter("@LV_L_Id", I_udtLoginViolation.p_LV_L_Id, DbType.String));
                strValues.Append(",");
                strValues.Append("@LV_U_Id");
                parameters.Add(objDBAccess.GetINParameter("@LV_U_Id", I_udtLoginViolation.p_LV_U_Id, DbType.String));
                strValues.Append(",");
                // The timestamp comes from the database server's getdate(), not from the client's
                // clock.
                strValues.Append(" getdate()");
                strValues.Append(",");
                strValues.Append("@LV_IP");
                parameters.Add(objDBAccess.GetINParameter("@LV_IP", I_udtLoginViolation.ClientIPAddress, DbType.String));
                strValues.Append(",");
                // The attempt count is appended as its text rather than passed as a parameter.
                strValues.Append(I_udtLoginViolation.p_LV_Attempts);
                strValues.Append(",");
                // Closes the column list; these five columns receive the action, Misc1, two empty
                // strings and the entity ID, in that order.
                strSQL.Append(", LV_Action, LV_Misc1, LV_Misc2, LV_Misc3, LV_Entity_Id ) ");
                strValues.Append("@LV_Action");
                parameters.Add(objDBAccess.GetINParameter("@LV_Action", I_udtLoginViolation.p_LV_Action, DbType.String));
                strValues.Append(",");
                strValues.Append("@LV_Misc1");
                // Strings.Left keeps at most 50 characters, so a 60-character Misc1 is stored as
                // its first 50.
                parameters.Add(objDBAccess.GetINParameter("@LV_Misc1", Strings.Left(I_udtLoginViolation.p_LV_Misc1, 50), DbType.String));
                strValues.Append(",''");
                strValues.Append(",''");
                strValues.Append(",");
                // The entity ID is written only when multi-entity mode is on; otherwise 0 is
                // stored.
                if (PelroRio_LoginHandler.IsMultiEntityEnabled())
                {
                    strValues.Append(I_udtLoginViolation.p_LV_Entity_Id);
                }
                else
                {
                    strValues.Append(0);
                }
                strValues.Append(" )");


                // Execute the SQL statement
                if (objDBAccess.ExecuteSQL(strSQL.Append(strValues.ToString()).ToString(), parameters.ToArray()))
                {
                    // if success then commit the transaction
                    objDBAccess.CommitTransaction();
                    retVal = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    // if failed then rollback the transaction
                    objDBAccess.RollBackTransaction();
                    retVal = Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception exp)
            {
                // The accessor is null if creating it failed, hence the check before rolling back.
                if ((objDBAccess != null))
                {
                    objDBAccess.RollBackTransaction();
                }
                throw;
            }
            finally
            {
                strSQL = null;
                strValues = null;
            }
            // Reached only when no exception was thrown, so retVal has been assigned by one of the
            // two branches above.
            return retVal;
        }

        /// <summary>
        /// Copies row 0 of I_recLogin into I_LoginInfo, turning DBNull into false, an empty string
        /// or 0. Access flags, status, password dates, Misc1 to Misc4 and the status reason are
        /// read only when I_strTableName is "Login"; host, IP, IDs and password are read for any
        /// table. The table needs at least one row and every column read with the row indexer, or
        /// the indexer throws; later fields go through DB_Com_Methods helpers instead.
        /// </summary>
        private static void SetLoginDataToStructure(String I_strTableName, DataTable I_recLogin, PELRORIO_Login_Info I_LoginInfo)
        {
            if (I_strTableName == "Login")
            {
                if (!(I_recLogin.Rows[0]["Active"] is DBNull))
                {
                    I_LoginInfo.p_Active = Conversions.ToBoolean(I_recLogin.Rows[0]["Active"]);
                }
                else
                {
                    I_LoginInfo.p_Active = false;
                }

                if (!(I_recLogin.Rows[0]["Delete_Access"] is DBNull))
                {
                    I_LoginInfo.p_Delete_Access = Conversions.ToBoolean(I_recLogin.Rows[0]["Delete_Access"]);
                }
                else
                {
                    I_LoginInfo.p_Delete_Access = false;
                }

                if (!(I_recLogin.Rows[0]["Insert_Access"] is DBNull))
                {
                    I_LoginInfo.p_Insert_Access = Conversions.ToBoolean(I_recLogin.Rows[0]["Insert_Access"]);
                }
                else
                {
                    I_LoginInfo.p_Insert_Access = false;
                }

                if (!(I_recLogin.Rows[0]["L_Status"] is DBNull))
                {
                    I_LoginInfo.p_L_Status = Conversions.ToString(I_recLogin.Rows[0]["L_Status"]);
                }
                else
                {
                    I_LoginInfo.p_L_Status = "";
                }

                if (!(I_recLogin.Rows[0]["Printer"] is DBNull))
                {
                    I_LoginInfo.p_Printer = Conversions.ToBoolean(I_recLogin.Rows[0]["Printer"]);
                }
                else
                {
                    I_LoginInfo.p_Printer = false;
                }

                if (!(I_recLogin.Rows[0]["Select_Access"] is DBNull))
                {
                    I_LoginInfo.p_Select_Access = Conversions.ToBoolean(I_recLogin.Rows[0]["Select_Access"]);
                }
                else
                {
                    I_LoginInfo.p_Select_Access = false;
                }

                if (!(I_recLogin.Rows[0]["Update_Access"] is DBNull))
                {
                    I_LoginInfo.p_Update_Access = Conversions.ToBoolean(I_recLogin.Rows[0]["Update_Access"]);
                }
                else
                {
                    I_LoginInfo.p_Update_Access = false;
                }

                if (!(I_recLogin.Rows[0]["L_Password_Changed"] is DBNull))
                {
                    // Password dates and Misc1 to Misc3 pass through
                    // Core_String.RemoveEscapeCharacter, while Misc4 below is copied as it is;
                    // ComputePasswordHistoryFields reads that same column as the name of a Misc
                    // field.
                    I_LoginInfo.p_L_Password_ChangeDate = Core_String.RemoveEscapeCharacter(Conversions.ToString(I_recLogin.Rows[0]["L_Password_Changed"]));
                }
                else
                {
                    I_LoginInfo.p_L_Password_ChangeDate = string.Empty;
                }

                if (!(I_recLogin.Rows[0]["L_Password_Expiry"] is DBNull))
                {
                    I_LoginInfo.p_L_Password_ExpiryDate = Core_String.RemoveEscapeCharacter(Conversions.ToString(I_recLogin.Rows[0]["L_Password_Expiry"]));
                }
                else
                {
                    I_LoginInfo.p_L_Password_ExpiryDate = string.Empty;
                }

                if (!(I_recLogin.Rows[0]["Misc1"] is DBNull))
                {
                    I_LoginInfo.p_Misc1 = Core_String.RemoveEscapeCharacter(Conversions.ToString(I_recLogin.Rows[0]["Misc1"]));
                }
                else
                {
                    I_LoginInfo.p_Misc1 = string.Empty;
                }
                if (!(I_recLogin.Rows[0]["Misc2"] is DBNull))
                {
                    I_LoginInfo.p_Misc2 = Core_String.RemoveEscapeCharacter(Conversions.ToString(I_recLogin.Rows[0]["Misc2"]));
                }
                else
                {
                    I_LoginInfo.p_Misc2 = string.Empty;
                }

                if (!(I_recLogin.Rows[0]["Misc3"] is DBNull))
                {
                    I_LoginInfo.p_Misc3 = Core_String.RemoveEscapeCharacter(Conversions.ToString(I_recLogin.Rows[0]["Misc3"]));
                }
                else
                {
                    I_LoginInfo.p_Misc3 = string.Empty;
                }

                if (!(I_recLogin.Rows[0]["Misc4"] is DBNull))
                {
                    I_LoginInfo.p_Misc4 = Conversions.ToString(I_recLogin.Rows[0]["Misc4"]);
                }
                else
                {
                    I_LoginInfo.p_Misc4 = string.Empty;
                }

                // Read through DB_Com_Methods.Get_Record_Value rather than through the row indexer
                // used above.
                I_LoginInfo.p_L_Status_Reason = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "L_Status_Reason");

            }

            if (!(I_recLogin.Rows[0]["Host"] is DBNull))
            {
                I_LoginInfo.p_Host = Conversions.ToString(I_recLogin.Rows[0]["Host"]);
            }
            else
            {
                I_LoginInfo.p_Host = string.Empty;
            }

            if (!(I_recLogin.Rows[0]["IP_Address"] is DBNull))
            {
                I_LoginInfo.p_IP_Address = Conversions.ToString(I_recLogin.Rows[0]["IP_Address"]);
            }
            else
            {
                I_LoginInfo.p_IP_Address = string.Empty;
            }

            if (!(I_recLogin.Rows[0]["L_Id"] is DBNull))
            {
                I_LoginInfo.p_L_Id = Conversions.ToString(I_recLogin.Rows[0]["L_Id"]);
            }
            else
            {
                I_LoginInfo.p_L_Id = string.Empty;
            }

            if (!(I_recLogin.Rows[0]["U_Id"] is DBNull))
            {
                I_LoginInfo.p_U_Id = Conversions.ToString(I_recLogin.Rows[0]["U_Id"]);
            }
            else
            {
                I_LoginInfo.p_U_Id = string.Empty;
            }

            if (!(I_recLogin.Rows[0]["Password_2"] is DBNull))
            {
                // The stored password text has its escape characters removed, the same treatment
                // DB_Get_Password applies.
                I_LoginInfo.p_Password = Core_String.RemoveEscapeCharacter(Conversions.ToString(I_recLogin.Rows[0]["Password_2"]));
            }
            else
            {
                I_LoginInfo.p_Password = string.Empty;
            }
            // Entity ID and AD domain come from table-specific columns: Login_Entity_Id and
            // L_Login_ADDomain for Login, NL_Entity_Id and NL_Login_ADDomain for NewLogin. Any
            // other table name leaves both untouched, and with multi-entity mode off they are
            // never set here.
            if (PelroRio_LoginHandler.IsMultiEntityEnabled())
            {
                if (I_strTableName == "Login")
                {
                    if (!(I_recLogin.Rows[0]["Login_Entity_Id"] is DBNull))
                    {
                        I_LoginInfo.p_EnityID = Conversions.ToLong(I_recLogin.Rows[0]["Login_Entity_Id"]);
                    }
                    else
                    {
                        I_LoginInfo.p_EnityID = 0L;
                    }
                    I_LoginInfo.p_L_Login_ADDomain = Conversions.ToString(I_recLogin.Rows[0].GetRecordValue("L_Login_ADDomain"));
                }
                else if (I_strTableName == "NewLogin")
                {
                    if (!(I_recLogin.Rows[0]["NL_Entity_Id"] is DBNull))
                    {
                        I_LoginInfo.p_EnityID = Conversions.ToLong(I_recLogin.Rows[0]["NL_Entity_Id"]);
                    }
                    else
                    {
                        I_LoginInfo.p_EnityID = 0L;
                    }
                    I_LoginInfo.p_L_Login_ADDomain = Conversions.ToString(I_recLogin.Rows[0].GetRecordValue("NL_Login_ADDomain"));
                }
            }

            // Any exception while reading External_Id falls back to an empty string instead of
            // failing the whole read.
            try
            {
                I_LoginInfo.p_ExternalID = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "External_Id");

            }
            catch (Exception ex)
            {
                I_LoginInfo.p_ExternalID = "";
            }

            I_LoginInfo.p_AutoCreateRM = DB_Com_Methods.Get_Bool_Record_Value(I_recLogin.Rows[0], "AutoCreateRM");
            // The department name is taken from the DeptName column.
            I_LoginInfo.p_DepartmentName = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "DeptName");
            I_LoginInfo.p_Region = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "Region");

            I_LoginInfo.p_PrimaryEmailAddress = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "Primary_Email_Address");
            I_LoginInfo.p_SecondaryEmailAddress = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "Secondary_Email_Address");
            I_LoginInfo.p_PrimaryPhone = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "Primary_Phone_Number");
            I_LoginInfo.p_SecondaryPhone = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "Secondary_Phone_Number");
            I_LoginInfo.p_LogonHoursBitmap = DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "L_LogonHoursBitmap");

            // Parsed only when the column exists. bool.TryParse accepts True or False in any
            // letter case and sets p_MFARequired to false when parsing fails, so a stored "true"
            // gives true while "1" or an empty value gives false.
            if (I_recLogin.Columns.Contains("MFARequired"))
            {
                bool.TryParse(DB_Com_Methods.Get_Record_Value(I_recLogin.Rows[0], "MFARequired"), out I_LoginInfo.p_MFARequired);
            }
        }

        /// <summary>
        /// Loads the row for I_LoginId from the table named by I_TableName and returns it as a new
        /// PELRORIO_Login_Info, or null when no row matches. The table name goes into the SQL text
        /// as given and also tells SetLoginDataToStructure which columns to read; "Login" and
        /// "NewLogin" have their own branches there.
        /// </summary>
        internal static PELRORIO_Login_Info DB_Read_LoginData(string I_TableName, string I_LoginId)
        {
            var objDBAccess = default(IFINIQDBAccess);
            DataTable recLogin = null;
            PELRORIO_Login_Info I_LoginInfo = null;
            try
            {
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                IFINIQDBAccess objDBAccessDefault = objDBAccess;
                List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(objDBAccessDefault.GetINParameter("@L_Id", I_LoginId, DbType.String));
                // Begin new Transaction
                objDBAccessDefault.BeginTransaction();
                // The SELECT runs inside a transaction that is committed immediately after; a
                // failure is rolled back in the catch block.
                recLogin = objDBAccessDefault.GetDataTable("SELECT * FROM " + I_TableName + " WITH (NOLOCK) WHERE L_Id= @L_Id", parameters.ToArray());
                // commit currently opened transaction
                objDBAccessDefault.CommitTransaction();

                // A null table and an empty table both leave I_LoginInfo null.
                if (!(recLogin == null))
                {

                    if (recLogin.Rows.Count > 0)
                    {
                        I_LoginInfo = new PELRORIO_Login_Info();
                        SetLoginDataToStructure(I_TableName, recLogin, I_LoginInfo);
                    }
                }
            }
            catch (Exception exp)
            {
                if ((objDBAccess != null))
                {
                    objDBAccess.RollBackTransaction();
                }
                throw;
            }
            finally
            {
                recLogin = null;
            }

            return I_LoginInfo;
        }


        /// <summary>
        /// Builds a one-row DataTable named TableData inside a DataSet named Login from five
        /// attributes of p and returns the DataSet's XML: a Login root holding one TableData
        /// element whose child elements carry the values.
        /// </summary>
        internal static string LoginDataXML(PELRORIO_Login_Info p)
        {
            string strRetVal;
            DataTable dt;
            try
            {
                //Construct LoginXML
                dt = new DataTable("TableData");
                dt.Columns.Add("L_Login_ADDomain", typeof(string));
                dt.Columns.Add("AutoCreateRM", typeof(bool));
                dt.Columns.Add("DepartmentName", typeof(string));
                dt.Columns.Add("Region", typeof(string));
                dt.Columns.Add("MFARequired", typeof(bool));
                DataRow dr = dt.NewRow();
                dr["L_Login_ADDomain"] = p.p_L_Login_ADDomain;
                dr["AutoCreateRM"] = p.p_AutoCreateRM;
                dr["DepartmentName"] = p.p_DepartmentName;
                dr["Region"] = p.p_Region;
                dr["MFARequired"] = p.p_MFARequired;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                // After GetXml, every occurrence of xmlns=, of the tempuri namespace text and of
                // the double-quote character is removed from the whole string, including quotes
                // inside the values themselves.
                strRetVal = new DataSet("Login")
                {
                    Tables = { dt }
                }.GetXml().Replace("xmlns=", "").Replace("http://tempuri.org/Login.xsd", "").Replace("\"", "");
                return strRetVal;
            }
            catch (Exception exp)
            {
                throw;
            }
            finally
            {
                dt = null;
            }
        }
        /// <summary>
        /// Produces the same XML shape as the other overload, but takes it from row 0 of a login
        /// table that uses either NL_ or L_ column names. dt must be non-null and have a row,
        /// because dt.Rows[0] is read unconditionally after the domain checks. Text values pass
        /// through Core_String.ChkApostrophe before being stored.
        /// </summary>
        internal static string LoginDataXML(DataTable dt)
        {
            string strRetVal;
            DataTable tempDt;
            try
            {
                //Construct LoginXML for insertion into LoginDetails table
                tempDt = new DataTable("TableData");
                tempDt.Columns.Add("L_Login_ADDomain", typeof(string));
                tempDt.Columns.Add("AutoCreateRM", typeof(bool));
                tempDt.Columns.Add("DepartmentName", typeof(string));
                tempDt.Columns.Add("Region", typeof(string));
                tempDt.Columns.Add("MFARequired", typeof(bool));
                // Defaults MFARequired to false; it is set explicitly again below.
                tempDt.Columns["MFARequired"].DefaultValue = false;

                DataRow dr = tempDt.NewRow();
                // When both NL_Login_ADDomain and L_Login_ADDomain exist, the later assignment
                // wins, so the L_ column takes precedence.
                if (dt != null && dt.Columns.Contains("NL_Login_ADDomain"))
                {
                    dr["L_Login_ADDomain"] = Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "NL_Login_ADDomain"));
                }
                if (dt != null && dt.Columns.Contains("L_Login_ADDomain"))
                {
                    dr["L_Login_ADDomain"] = Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "L_Login_ADDomain"));
                }
                dr["AutoCreateRM"] = DB_Com_Methods.Get_Bool_Record_Value(dt.Rows[0], "AutoCreateRM");
                dr["DepartmentName"] = Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "DeptName"));
                dr["Region"] = Core_String.ChkApostrophe(DB_Com_Methods.Get_Record_Value(dt.Rows[0], "Region"));

                dr["MFARequired"] = false;
                // TryParse leaves b false for any value other than True or False in any letter
                // case, such as an empty string or 1.
                string str = DB_Com_Methods.Get_Record_Value(dt.Rows[0], "MFARequired");
                bool.TryParse(str, out bool b);
                dr["MFARequired"] = b;

                tempDt.Rows.Add(dr);
                tempDt.AcceptChanges();
                // Applies the same quote and xmlns stripping as the other overload, though the
                // namespace string removed here is the Deals one.
                strRetVal = new DataSet("Login")
                {
                    Tables = { tempDt }
                }.GetXml().Replace("xmlns=", "").Replace("http://tempuri.org/Deals.xsd", "").Replace("\"", "");
                return strRetVal;
            }
            catch (Exception exp)
            {
                throw;
            }
            finally
            {
                tempDt = null;
            }
        }
        /// <summary>
        /// Returns the L_ID stored for LoginID in the chosen table, or an empty string when none
        /// matches. For Both, the NewLogin and Login matches are unioned and TOP 1 picks one of
        /// them. The caller's accessor is used when given; otherwise a new one is created.
        /// </summary>
        private static string ReadLoginIDByLoginID(string LoginID, LoginTables eLoginTable, IFINIQDBAccess oDBAccessor = null)
        {
            string strSQL = "";
            string strReturnValue = "";

            try
            {
                switch (eLoginTable)
                {
                    case LoginTables.Login:
                        strSQL = " Select L_ID FROM Login " + DB_Com_Methods.WNLC() + " Where L_ID = @L_ID";
                        break;
                    case LoginTables.NewLogin:
                        strSQL = " Select L_ID FROM NewLogin " + DB_Com_Methods.WNLC() + " Where L_ID = @L_ID";
                        break;
                    case LoginTables.Both:
                        strSQL = " SELECT TOP 1 L.L_ID FROM (";
                        strSQL += " SELECT L_ID FROM NewLogin " + DB_Com_Methods.WNLC() + " WHERE ";
                        strSQL += " L_ID =@L_ID ";
                        strSQL += " UNION ";
                        strSQL += " SELECT L_ID FROM Login " + DB_Com_Methods.WNLC() + " WHERE ";
                        strSQL += " L_ID = @L_ID ";
                        strSQL += " ) L";
                        break;
                }

                if (oDBAccessor is null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                }
                List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(oDBAccessor.GetINParameter("@L_ID", LoginID, DbType.String));
                strReturnValue = oDBAccessor.ExecuteStringScalar(strSQL, parameters.ToArray(), "");
            }
            catch (Exception exp)
            {
                throw;
            }



            return strReturnValue;
        }

        /// <summary>
        /// Compares the requested ID with the one read back, case sensitively; if the database
        /// returns a stored ID whose casing differs, for example ABC for abc, this overload reports
        /// false.
        /// </summary>
        internal static bool LoginExist(string LoginID, LoginTables eLoginTable, IFINIQDBAccess oDBAccessor = null)
        {
            return (string.Compare(LoginID, ReadLoginIDByLoginID(LoginID, eLoginTable, oDBAccessor)) == 0);
        }

        /// <summary>
        /// With IgnoreCase true, string.Compare treats abc and ABC as equal, so the same lookup
        /// reports true.
        /// </summary>
        internal static bool LoginExist(string LoginID, LoginTables eLoginTable, bool IgnoreCase, IFINIQDBAccess oDBAccessor = null)
        {
            return (string.Compare(LoginID, ReadLoginIDByLoginID(LoginID, eLoginTable, oDBAccessor), IgnoreCase) == 0);
        }

        #region User
        /// <summary>
        /// Returns true when the user ID appears in Users, in NewUser, or, for Both, in either
        /// table. For Both, the ID column in NewUser is NU_Id while Users uses U_Id. UNION removes
        /// duplicates, so an ID present in both tables counts once, which does not change the &gt;
        /// 0 test.
        /// </summary>
        internal static bool GroupExists(string userID, GroupTables eUserTable, IFINIQDBAccess oDBAccessor = null)
        {
            string strSQL = "";
            bool boolReturnValue = false;
            try
            {
                switch (eUserTable)
                {
                    case GroupTables.User:
                        strSQL = " Select COUNT(*) FROM Users " + DB_Com_Methods.WNLC() + " Where U_ID = @U_ID";
                        break;
                    case GroupTables.NewUser:
                        strSQL = " Select COUNT(*) FROM NewUser " + DB_Com_Methods.WNLC() + " Where U_ID = @U_ID";
                        break;
                    case GroupTables.Both:
                        strSQL += " SELECT COUNT(*) FROM ( ";
                        strSQL += " SELECT NU_ID FROM NewUser " + DB_Com_Methods.WNLC() + " WHERE NU_Id = @U_ID";
                        strSQL += " UNION ";
                        strSQL += " SELECT U_ID FROM Users " + DB_Com_Methods.WNLC() + " WHERE U_Id = @U_ID";
                        strSQL += " ) A";
                        break;
                }

                if(oDBAccessor is null)
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                }
                List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(oDBAccessor.GetINParameter("@U_ID", userID, DbType.String));
                boolReturnValue = (oDBAccessor.ExecuteIntegerScalar(strSQL, parameters.ToArray())) > 0;
            }
            catch (Exception ex)
            {
                throw;
            }
            return boolReturnValue;
        }
        #endregion

        /// <summary>
        /// Returns the values of column I_strFieldName for every Registeration row whose App_Misc2
        /// is NULL, empty, or YES in any letter case, optionally limited to rows whose App_Path
        /// ends in .exe. Returns null for an empty field name. The field name is placed into the
        /// SQL text as given, and each value is read with GetString(0).
        /// </summary>
        internal static ArrayList DB_Read_All_App_Field_Info(string I_strFieldName, bool ConsiderOnlyExes)
        {
            var objDBAccess = default(IFINIQDBAccess);
            IDataReader recApp = null;
            ArrayList colRetVal = null;
            string strSQL;
            try
            {
                if (string.IsNullOrEmpty(I_strFieldName))
                {
                    return null;
                }

                // Get access
                objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                colRetVal = new ArrayList();

                strSQL = "SELECT " + I_strFieldName + " FROM Registeration " + DB_Com_Methods.WNLC();
                strSQL += " WHERE (( App_Misc2 IS NULL ) OR (UPPER(App_Misc2) IN ('YES','')))";

                if (ConsiderOnlyExes)
                {
                    strSQL += " AND App_Path Like '%.exe'";
                }

                IFINIQDBAccess objDBAccessDefault = objDBAccess;
                // CloseConnection means that closing the reader in the finally block also releases
                // its connection.
                recApp = objDBAccessDefault.GetDataReader(strSQL, CommandBehavior.CloseConnection);

                while (recApp.Read())
                {
                    colRetVal.Add(recApp.GetString(0));
                }

                return colRetVal;
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (!(recApp == null))
                {
                    recApp.Close();
                }

                recApp = null;
            }


        }

        /// <summary>
        /// Returns Password_2 for the login from the named table with escape characters removed, or
        /// an empty string when nothing is found. The match uses LIKE, so % or _ in LoginId act as
        /// wildcards rather than as literal characters.
        /// </summary>
        internal static string DB_Get_Password(string tablename, string LoginId)
        {
            string returnvalue = string.Empty;
            string strsql = string.Empty;
            string strResult = string.Empty;
            try
            {
                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(objDBAccess.GetINParameter("@L_Id", LoginId, DbType.String));

                strsql = "SELECT Password_2 FROM " + tablename + " WITH (NOLOCK) WHERE L_Id LIKE @L_Id";
                strResult = objDBAccess.ExecuteStringScalar(strsql, parameters.ToArray(), "");
                if (!string.IsNullOrEmpty(strResult))
                {
                    returnvalue = Core_String.RemoveEscapeCharacter(strResult);
                }
                else
                {
                    returnvalue = "";
                }

                return returnvalue;
            }
            catch (Exception ex)
            {
                throw;
            }
        }


        /// <summary>
        /// Decides which Misc column holds the current password (CurrentHistoryFieldName) and which
        /// one takes the next (NextHistoryFieldName), rotating through the Misc slots. Login.Misc4
        /// stores the name of the slot last used; an empty value means start at Misc1 with Misc2
        /// next. The extended rotation applies only when multi-entity mode is on,
        /// nPasswordHistoryCount exceeds 3 and bUsePAsswordHistory is true. Any exception,
        /// including one from Substring on a name shorter than four characters, yields Misc1 and
        /// Misc2.
        /// </summary>
        internal static void ComputePasswordHistoryFields(int nPasswordHistoryCount, bool bUsePAsswordHistory, string LoginID, ref string CurrentHistoryFieldName, ref string NextHistoryFieldName)
        {
            string strMiscField = string.Empty;
            string strSQLmisc4 = string.Empty;
            string strSQLCR = string.Empty;

            try
            {

                strSQLCR = "Select ISNULL(Misc4,'') AS Misc4 from Login " + DB_Com_Methods.WNLC() + " WHERE L_Id = @L_Id" ?? "";

                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();
                List<System.Data.IDbDataParameter> parameters = new List<System.Data.IDbDataParameter>();
                parameters.Add(objDBAccess.GetINParameter("@L_Id", Strings.Trim(LoginID), DbType.String));
                strSQLmisc4 = objDBAccess.ExecuteStringScalar(strSQLCR, parameters.ToArray(), "");
                if (!string.IsNullOrEmpty(strSQLmisc4))
                {
                    strMiscField = strSQLmisc4;
                    // A value made only of spaces is treated like an empty name and mapped to
                    // Misc1.
                    if (Strings.Trim(strMiscField) == "")
                    {
                        strMiscField = "Misc1";
                    }

                    // Uses the non-short-circuit &, so all three conditions are always evaluated;
                    // Conversion.Val only turns the count into a number for the comparison.
                    if (PelroRio_LoginHandler.IsMultiEntityEnabled() & (Conversion.Val(nPasswordHistoryCount) > 3 & bUsePAsswordHistory))
                    {
                        if ((Strings.Len(Strings.Trim(strMiscField)) > 0))
                        {
                            if ((Strings.Trim(strMiscField) == "Misc3"))
                            {
                                //Don't replace Misc3 field
                                CurrentHistoryFieldName = "Misc3";
                            }
                            else
                            {
                                // The slot number is read from the text after Misc, so Misc6 gives
                                // 6. With nPasswordHistoryCount 5, a stored Misc7 (5 + 2) wraps
                                // the current slot back to Misc1, while a stored Misc6 stays
                                // current.
                                if (Math.Round(Conversion.Val(strMiscField.Substring(4))) == nPasswordHistoryCount + 2)
                                {
                                    //Replace first slot
                                    CurrentHistoryFieldName = "Misc1";
                                }
                                else
                                {
                                    //Replace from unique misc field used.
                                    CurrentHistoryFieldName = strMiscField;
                                }
                            }
                        }
                        else
                        {
                            //This means historyfieldname is empty, Then use first Misc field to hold current password.
                            CurrentHistoryFieldName = "Misc1";
                        }
                        // Next slot in the extended rotation: Misc3 jumps to Misc5, a number equal
                        // to nPasswordHistoryCount + 1 wraps to Misc1, Misc4 also goes to Misc1,
                        // and any other number n moves to Misc n+1. With a count of 5, Misc2 gives
                        // Misc3 and Misc6 gives Misc1.
                        if (Math.Round(Conversion.Val(strMiscField.Substring(4))) != 4)
                        {
                            if ((Strings.Trim(strMiscField) == "Misc3"))
                            {
                                //If misc3 files is having current password field name
                                //then we need to use Misc5 as next password field name
                                NextHistoryFieldName = ("Misc" + Convert.ToString(Math.Round(Conversion.Val(strMiscField.Substring(4))) + 2));
                            }
                            else
                            {
                                if (Math.Round(Conversion.Val(strMiscField.Substring(4))) == nPasswordHistoryCount + 1)
                                {
                                    //If misc count is based on the password history count recommended then replace first slot
                                    NextHistoryFieldName = "Misc1";
                                }
                                else
                                {
                                    NextHistoryFieldName = ("Misc" + Convert.ToString((Math.Round(Conversion.Val(strMiscField.Substring(4))) + 1)));
                                }
                            }
                        }
                        else
                        {
                            //This means last misc( Misc4) field is already having the latest password then replace misc1( as in a circular way)
                            NextHistoryFieldName = "Misc1";
                        }
                    }
                    else
                    {
                        //Reuse as usual.
                        if ((Strings.Len(Strings.Trim(strMiscField)) > 0))
                        {
                            CurrentHistoryFieldName = strMiscField;
                        }
                        else
                        {
                            //This means Misc4 is empty, Then used Misc1 to hold current password.
                            CurrentHistoryFieldName = "Misc1";
                        }
                        // Standard rotation: Misc1 gives Misc2, Misc2 gives Misc3, and Misc3 or
                        // any higher number wraps to Misc1; the current slot is the stored name
                        // unchanged.
                        if (Math.Round(Conversion.Val(strMiscField.Substring(4))) < 3)
                        {
                            //This means next misc field by incrementing by one.
                            NextHistoryFieldName = ("Misc" + Convert.ToString((Math.Round(Conversion.Val(strMiscField.Substring(4))) + 1)));
                        }
                        else if (Math.Round(Conversion.Val(strMiscField.Substring(4))) == 3)
                        {
                            NextHistoryFieldName = "Misc1";
                        }
                        else
                        {
                            //This means last misc( Misc4) field is already having the latest password then replace misc1( as in a circular way)
                            NextHistoryFieldName = "Misc1";
                        }
                    }
                }
                else
                {
                    //This means Misc4 is empty, Then used Misc1  to hold current password.So next password should be stored in Misc2
                    CurrentHistoryFieldName = "Misc1";
                    NextHistoryFieldName = "Misc2";
                }


            }
            catch (Exception ex)
            {
                // Errors are not rethrown here; the caller always receives a usable pair of field
                // names.
                CurrentHistoryFieldName = "Misc1";
                NextHistoryFieldName = "Misc2";
            }
        }

        /// <summary>
        /// Wraps ActionRemarks, after Core_String.ChkApostrophe, in a one-row MiscFields table
        /// inside a MiscData DataSet. Returns its XML, a MiscData root holding MiscFields with an
        /// ActionRemarks element, with xmlns= and every double quote removed.
        /// </summary>
        internal static string MiscDataXML(string ActionRemarks)
        {
            string strRetVal;
            DataTable dt;
            try
            {
                //Construct MiscData XML
                dt = new DataTable("MiscFields");
                dt.Columns.Add("ActionRemarks", typeof(string));
                DataRow dr = dt.NewRow();
                dr["ActionRemarks"] = Core_String.ChkApostrophe(ActionRemarks);
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                strRetVal = new DataSet("MiscData")
                {
                    Tables = { dt }
                }.GetXml().Replace("xmlns=", "").Replace("\"", "");
                return strRetVal;
            }
            catch (Exception exp)
            {
                throw;
            }
            finally
            {
                dt = null;
            }
        }
        internal static Database_Transaction_Response DB_Insert_ExternalSystem_Login_Violation(External_System_Login_Violation ExternalSystemLoginViolation, PelroRioApplicationType LSSApplicationType)
        {
            Database_Transaction_Response retVal;

            try
            {
                IFINIQDBAccess objDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor();

                List<System.Data.IDbDataParameter> colDB_Params = new List<System.Data.IDbDataParameter>();

                // 2048 sets the size of the message output; the error code output is an Int32.
                IDbDataParameter prmErrorCode = objDBAccess.GetOUTParameter("@ErrorCode", 0, DbType.Int32);
                IDbDataParameter prmErrorMessage = objDBAccess.GetOUTParameter("@ErrorMessage", 2048, DbType.String);

                colDB_Params.Add(objDBAccess.GetINParameter("LoginViolationDataXML", Conversions.ToString(ExternalSystemLoginViolation.ToXML()), DbType.String));
                colDB_Params.Add(prmErrorCode);
                colDB_Params.Add(prmErrorMessage);

                objDBAccess.ExecuteStoredProc("USP_Insert_External_System_Login_Violation", colDB_Params.ToArray());

                int iErrorCode = 0;
                string errorMessage = string.Empty;

                // A DBNull output leaves the defaults of 0 and an empty string, so a procedure
                // that never sets @ErrorCode counts as success.
                if (!Information.IsDBNull(prmErrorCode.Value))
                {
                    // Converted through Int64 and then narrowed to int.
                    iErrorCode = (int)Convert.ToInt64(prmErrorCode.Value);
                }
                if (!Information.IsDBNull(prmErrorMessage.Value))
                {
                    errorMessage = Conversions.ToString(prmErrorMessage.Value);
                }

                if (iErrorCode != 0)
                {
                    modLSSCommon.WriteErrorLog("Error occurred while executing stored procedure. Error code = " + iErrorCode + ", Error message = " + errorMessage, ExternalSystemLoginViolation.LVES_External_Id, LSSApplicationType.ToString());
                    retVal = Database_Transaction_Response.DB_Unsuccessful;
                }

                else
                {
                    retVal = Database_Transaction_Response.Db_Successful;
                }
            }

            catch (Exception ex)
            {
                // The full exception text is logged before the exception is rethrown, so callers
                // still see the failure.
                modLSSCommon.WriteErrorLog("Error occurred while inserting external system login violation data. " + ex.ToString(), ExternalSystemLoginViolation.LVES_External_Id, LSSApplicationType.ToString());
                throw;
            }
            return retVal;
        }
    }
}
