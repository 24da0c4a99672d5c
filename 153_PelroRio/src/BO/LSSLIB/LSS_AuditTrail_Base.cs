/*
 * Writes audit rows for the Login and NewLogin tables into their log tables, Login_Log and
 * NewLogin_Log, and leaves each concrete row write to a subclass. DB_InsertUpdate_Login_AuditTrail
 * opens a database accessor if none was given and works out the next SequenceID for the login. It
 * then calls the abstract CALL_* hooks once or twice, depending on the insert, update or delete
 * type. DB_InsertUpdate_LoginStatus_AuditTrail1 writes to Login_Log itself, building INSERT ...
 * SELECT statements that copy the current Login row and override its status, Active flag and
 * status reason. The interface methods and overloads only forward to these two workers, filling in
 * defaults.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Base for audit-trail writers: subclasses supply the four row-writing hooks, and this class
    /// supplies sequence numbering, transaction handling and the status-change SQL built from
    /// Login's current row.
    /// </summary>
    internal abstract class LSS_AuditTrail_Base : ILSSAuditTrail
    {
        /// <summary>
        /// Hook that writes one Login_Log row from a DataTable of the old Login row;
        /// DB_InsertUpdate_Login_AuditTrail uses it for the "O" row of an update.
        /// </summary>
        protected abstract void CALL_PELRORIO_LOGIN_AUDITTRAIL(DataTable I_recLogin_Old, int nAuditID, int nSequenceId, string LoginUserID, string strOldNewFlag, string strIUDType, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor);
        /// <summary>
        /// Hook that writes one Login_Log row from the login info structure; used for inserts
        /// ("N"), deletes ("O") and the "N" row of an update, each with an AuditId fetched just
        /// before the call.
        /// </summary>
        protected abstract void CALL_PELRORIO_LOGIN_AUDITTRAIL(PELRORIO_Login_Info I_udtLoginInfo, int nAuditID, int nSequenceId, string LoginUserID, string strOldNewFlag, string strIUDType, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor);
        /// <summary>
        /// NewLogin counterpart of the info-based hook, called when the table name is "NewLogin";
        /// it receives an AuditId taken from NewLogin_Log.
        /// </summary>
        protected abstract void CALL_PELRORIO_NEWLOGIN_AUDITTRAIL(PELRORIO_Login_Info I_udtLoginInfo, int nAuditID, int nSequenceId, string LoginUserID, string strOldNewFlag, string strIUDType, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor);
        /// <summary>
        /// NewLogin counterpart of the DataTable hook, used only for the "O" row of an update on
        /// the NewLogin table.
        /// </summary>
        protected abstract void CALL_PELRORIO_NEWLOGIN_AUDITTRAIL(DataTable I_recLogin_Old, int nAuditID, int nSequenceId, string LoginUserID, string strOldNewFlag, string strIUDType, string CurrentHostIPAddress, string ActionRemarks, IFINIQDBAccess oDBAccessor);

        /// <summary>
        /// Wraps text as a quoted SQL literal through Core_String.QuotedString;
        /// DB_InsertUpdate_LoginStatus_AuditTrail1 uses it to embed status, user, IP, flag and
        /// sequence values straight into its SQL text.
        /// </summary>
        protected string QS(string sText)
        {
            return PelroRio.NDLib.Core.Com.Core_String.QuotedString(sText);
        }
        /// <summary>
        /// Returns bits 8-15 of wParam, boxed as a long because of the 0x00ffL mask. For 4660
        /// (0x1234): 4660 / 256 = 18, and 18 &amp; 0xff = 18 (0x12). Integer division truncates
        /// toward zero, so -1 gives 0.
        /// </summary>
        protected object Hibyte(int wParam)
        {
            return (object)(((wParam / 256) & 0x00ffL));
        }
        /// <summary>
        /// Returns the low 8 bits of wParam, boxed as a long. For 4660 (0x1234) the result is 52
        /// (0x34); for -1 it is 255.
        /// </summary>
        protected object Lobyte(int wParam)
        {
            return (object)((wParam & 0x00ffL));
        }
        /// <summary>
        /// Turns a database cell into text: null and DBNull both become an empty string, and any
        /// other value uses its ToString.
        /// </summary>
        protected string GetCheckValue(object objStr)
        {
            string result; ;
            if (objStr == null)
            {
                result = "";
            }
            else if (objStr is DBNull)
            {
                result = "";
            }
            else
            {
                result = objStr.ToString();
            }
            return result;
        }
        /// <summary>
        /// Overload without ActionRemarks: forwards to the full version with an empty remark, so
        /// the transaction and sequence rules there apply unchanged.
        /// </summary>
        public Database_Transaction_Response DB_InsertUpdate_Login_AuditTrail(string I_strTableName, string strIUDType, ref PELRORIO_Login_Info I_udtLoginInfo, string CurrentLoginUserID, string CurrentHostIPAddress, IFINIQDBAccess oDBAccessor = null, DataTable I_recLogin_Old = null)
        {
            try
            {
                return DB_InsertUpdate_Login_AuditTrail(I_strTableName, strIUDType, ref I_udtLoginInfo, CurrentLoginUserID, CurrentHostIPAddress, string.Empty, oDBAccessor, I_recLogin_Old);
            }
            catch (Exception ex)
            {
                // Records the exception in the Visual Basic runtime's error state before it is
                // rethrown to the caller.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw ex2;
            }
        }
        /// <summary>
        /// Status-only entry point: it passes null for both Active flags, so the old and new audit
        /// rows copy Active from the current Login row instead of overriding it.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUpdate_LoginStatus_AuditTrail(
            string I_strL_Status_Old,
            string I_strL_Status_New,
            string I_strL_Id,
            string CurrentLoginUserID,
            string OldLoginStatusReason,
            string NewLoginStatusReason,
            string CurrentHostIPAddress,
            string strIUDType = "",
            IFINIQDBAccess I_dbConn = null)
        {
            try
            {
                // Named arguments are needed here because the worker takes the two Active flags
                // between the status reasons and the IP address.
                return DB_InsertUpdate_LoginStatus_AuditTrail1(
                    I_strL_Status_Old,
                    I_strL_Status_New,
                    I_strL_Id,
                    CurrentLoginUserID,
                    OldLoginStatusReason,
                    NewLoginStatusReason,
                    OldActiveStatus: null,
                    NewActiveStatus: null,
                    CurrentHostIPAddress,
                    strIUDType,
                    I_dbConn);
            }
            catch (Exception ex)
            {
                // Records the error for the VB runtime; the bare throw then rethrows it with its
                // original stack.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }
        }
        /// <summary>
        /// Explicit ILSSAuditTrail implementation with no Active flags; it goes through the
        /// internal overload above, so the Active column is copied from Login.
        /// </summary>
        Database_Transaction_Response ILSSAuditTrail.DB_InsertUpdate_LoginStatus_AuditTrail(
           string I_strL_Status_Old,
           string I_strL_Status_New,
           string I_strL_Id,
           string CurrentLoginUserID,
           string OldLoginStatusReason,
           string NewLoginStatusReason,
           string CurrentHostIPAddress,
           string strIUDType,
           IFINIQDBAccess I_dbConn)
        {
            // The arguments are passed in the same order the internal overload declares, with
            // nothing changed.
            return DB_InsertUpdate_LoginStatus_AuditTrail(
                I_strL_Status_Old,
                I_strL_Status_New,
                I_strL_Id,
                CurrentLoginUserID,
                OldLoginStatusReason, 
                NewLoginStatusReason, 
                CurrentHostIPAddress, 
                strIUDType, 
                I_dbConn);
        }

        /// <summary>
        /// Writes a login status change to Login_Log, inside a transaction it begins on the
        /// accessor. For "U" it inserts an "O" row holding the old status and then an "N" row
        /// holding the new one; for "I" and "D" it inserts only the "N" row. Both rows are copied
        /// from the current Login row with INSERT ... SELECT. Status, reason, user, IP, flag and
        /// sequence are overridden with quoted literals. A non-null Active flag replaces the copied
        /// Active value.
        /// </summary>
        internal Database_Transaction_Response DB_InsertUpdate_LoginStatus_AuditTrail1(
            string I_strL_Status_Old,
            string I_strL_Status_New,
            string I_strL_Id,
            string CurrentLoginUserID,
            string OldLoginStatusReason,
            string NewLoginStatusReason,
            bool? OldActiveStatus,
            bool? NewActiveStatus,
            string CurrentHostIPAddress,
            string strIUDType = "",
            IFINIQDBAccess I_dbConn = null)
        {
            // Stays false unless strIUDType, trimmed, is exactly "I", "U" or "D"; when false, the
            // method rolls back and reports DB_Unsuccessful.
            bool blnProcess = default;
            Database_Transaction_Response result;
            string strSQL;
            // Kept as a string because it is embedded in the SQL through QS and is never used as a
            // number.
            string nSequenceId = "";
            string strOldNewFlag;
            StringBuilder strSbSQL = default;
            string strAuditIP;
            // Transaction handle returned by BeginTransaction; its BeginSuccess result decides
            // whether this method commits or rolls back.
            PelroRioTransaction oTS = null;
            // Column names of the Login table. Each optional column is added to both the INSERT
            // list and the SELECT list only when Login has it.
            ArrayList colLogin = null;
            try
            {
                // With no accessor given, the method opens one on the common database and manages
                // the transaction on it alone.
                if (Information.IsNothing(I_dbConn))
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strAuditIP = CurrentHostIPAddress;

                // Without a Login_Log table there is nothing to audit, so the method reports
                // success without beginning a transaction or writing any row.
                if (!I_dbConn.IsTableExists("Login_Log"))
                {
                    result = Database_Transaction_Response.Db_Successful;
                    return result;
                }

                // Begun before the type check, so the fall-through branch that rejects an unknown
                // type still has a transaction to roll back.
                oTS = I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                //Get Sequence Id
                if (Operators.CompareString(Strings.Trim(strIUDType), "I", false) == 0)//Insert
                {
                    // An insert always starts the login's sequence at 1, without reading
                    // Login_Log.
                    nSequenceId = Conversions.ToString(1);
                    blnProcess = true;
                }
                else if ((Operators.CompareString(Strings.Trim(strIUDType), "U", false) == 0) | (Operators.CompareString(Strings.Trim(strIUDType), "D", false) == 0))//Update & Delete
                {
                    blnProcess = true;
                    List<IDbDataParameter> lst = new List<IDbDataParameter>();
                    lst.Add(I_dbConn.GetINParameter("@L_Id", Strings.Trim(I_strL_Id), System.Data.DbType.String));
                    // ISNULL turns "no rows" into 0. For a login whose rows have SequenceID 1, 2
                    // and 3, MAX is 3 and the new rows get 4; with no rows the result is 0, and
                    // the next line gives 1.
                    strSQL = "SELECT ISNULL(MAX(SequenceID), 0) AS 'Cnt' FROM Login_Log WHERE L_Id = @L_Id";
                    int intCount = I_dbConn.ExecuteIntegerScalar(strSQL, lst.ToArray());
                    // A zero or negative maximum falls back to 1, so the sequence never starts
                    // below 1.
                    if (intCount <= 0)
                    {
                        nSequenceId = Conversions.ToString(1);
                    }
                    else
                    {
                        nSequenceId = Conversions.ToString(intCount + 1);
                    }
                }

                // Reached with blnProcess false only for an unrecognised type, which goes to the
                // rollback branch at the end.
                if (blnProcess == true)
                {
                    //Build Column Collection
                    colLogin = I_dbConn.GetColumnNames("Login");

                    // Only "U" does extra work here; "I" and "D" just set a flag that is
                    // overwritten with "N" before the shared new-row insert below.
                    switch (Strings.UCase(Strings.Trim(strIUDType)))
                    {
                        case "I":
                            {
                                strOldNewFlag = "N";
                                break;
                            }

                        case "D":
                            {
                                strOldNewFlag = "O";
                                break;
                            }

                        case "U":
                            {
                                // The old-row INSERT below writes its own "O" literal through
                                // strOldNewFlag before the flag is switched to "N" for the second
                                // row.
                                strOldNewFlag = "O";

                                //Insert Old Record
                                strSbSQL = new StringBuilder();
                                {
                                    var withBlock = strSbSQL;
                                    // The fixed column list must match, position by position, the
                                    // SELECT list built further down; any column added here needs
                                    // a value appended at the same position there.
                                    withBlock.Append("INSERT INTO Login_Log(AuditId,L_Id,L_Status,Active");
                                    withBlock.Append(",U_Id,Password_1,Password_2,Select_Access,Insert_Access,Update_Access,Delete_Access,ip_address,host,Printer,L_Password_Changed,L_Password_Expiry,Misc1,Misc2,Misc3,Misc4,Login_Entity_Id,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,AuditIp,Old_New_Flag,SequenceId");

                                    // These optional columns are looked up in Login, not
                                    // Login_Log. Each one Login has must also exist in Login_Log,
                                    // or the INSERT fails.
                                    if (colLogin.Contains("External_ID"))
                                    {
                                        withBlock.Append(",External_ID");
                                    }

                                    if (colLogin.Contains("Primary_Email_Address"))
                                    {
                                        withBlock.Append(",Primary_Email_Address");
                                    }

                                    if (colLogin.Contains("Secondary_Email_Address"))
                                    {
                                        withBlock.Append(",Secondary_Email_Address");
                                    }

                                    if (colLogin.Contains("Primary_Phone_Number"))
                                    {
                                        withBlock.Append(",Primary_Phone_Number");
                                    }

                                    if (colLogin.Contains("Secondary_Phone_Number"))
                                    {
                                        withBlock.Append(",Secondary_Phone_Number");
                                    }

                                    if (colLogin.Contains("L_LogonHoursBitmap"))
                                    {
                                        withBlock.Append(",L_LogonHoursBitmap");
                                    }

                                    if (colLogin.Contains("Misc5"))
                                    {
                                        withBlock.Append(",Misc5");
                                    }

                                    if (colLogin.Contains("Misc6"))
                                    {
                                        withBlock.Append(",Misc6");
                                    }

                                    if (colLogin.Contains("Misc7"))
                                    {
                                        withBlock.Append(",Misc7");
                                    }

                                    if (colLogin.Contains("Misc8"))
                                    {
                                        withBlock.Append(",Misc8");
                                    }

                                    if (colLogin.Contains("Misc9"))
                                    {
                                        withBlock.Append(",Misc9");
                                    }

                                    if (colLogin.Contains("Misc10"))
                                    {
                                        withBlock.Append(",Misc10");
                                    }

                                    if (colLogin.Contains("Misc11"))
                                    {
                                        withBlock.Append(",Misc11");
                                    }

                                    // In the SELECT list, L_Status_Reason takes the caller's old
                                    // reason, not the value stored in Login.
                                    if (colLogin.Contains("L_Status_Reason"))
                                    {
                                        withBlock.Append(", L_Status_Reason ");
                                    }
                                    if (colLogin.Contains("AutoCreateRM"))
                                    {
                                        withBlock.Append(", AutoCreateRM ");
                                    }
                                    if (colLogin.Contains("DeptName"))
                                    {
                                        withBlock.Append(", DeptName ");
                                    }
                                    // In this old-row statement Region comes before
                                    // L_Login_ADDomain in both lists; the new-row statement uses
                                    // the opposite order, consistently within itself.
                                    if (colLogin.Contains("Region"))
                                    {
                                        withBlock.Append(", Region ");
                                    }
                                    if (colLogin.Contains("L_Login_ADDomain"))
                                    {
                                        withBlock.Append(", L_Login_ADDomain ");
                                    }
                                    if (colLogin.Contains("MFARequired"))
                                    {
                                        withBlock.Append(", MFARequired ");

                                    }
                                    // Closes the column list; the same optional checks then repeat
                                    // in the same order to build the values.
                                    withBlock.Append(")");

                                    // A blank old status means "keep the stored one": L_Status is
                                    // copied from Login. Otherwise the given old status is written
                                    // as a quoted literal.
                                    if (Operators.CompareString(Strings.Trim(I_strL_Status_Old), "", false) == 0)
                                    {
                                        // A fresh AuditId is taken from Login_Log for this row;
                                        // the new-value row fetches another one, so the two rows
                                        // never share an AuditId.
                                        withBlock.Append(" SELECT ").Append(DB_Com_Methods.GetNextValue(I_dbConn, "Login_Log", "AuditId")).Append(",L_Id");
                                        withBlock.Append(", L_Status");
                                        // A non-null OldActiveStatus is written as a constant from
                                        // Conversions.ToInteger and aliased as Active; null copies
                                        // Login's own Active column.
                                        if (OldActiveStatus != null)
                                        {
                                            withBlock.Append(" , ").Append(Conversions.ToInteger(OldActiveStatus == true)).Append(@" Active");
                                        }
                                        else
                                        {
                                            withBlock.Append(" , Active");
                                        }
                                        withBlock.Append(", U_Id, Password_1, Password_2, Select_Access, Insert_Access, Update_Access, Delete_Access, ip_address, host, Printer, L_Password_Changed, L_Password_Expiry, Misc1, Misc2, Misc3, Misc4, Login_Entity_Id");
                                    }
                                    else
                                    {
                                        // Same as the branch above except that the caller's old
                                        // status replaces Login's L_Status.
                                        withBlock.Append(" SELECT ").Append(DB_Com_Methods.GetNextValue(I_dbConn, "Login_Log", "AuditId")).Append(",L_Id");
                                        withBlock.Append(",").Append(QS(I_strL_Status_Old));
                                        if (OldActiveStatus != null)
                                        {
                                            withBlock.Append(" , ").Append(Conversions.ToInteger(OldActiveStatus == true)).Append(@" Active");
                                        }
                                        else
                                        {
                                            withBlock.Append(" , Active");
                                        }
                                        withBlock.Append(", U_Id, Password_1, Password_2, Select_Access, Insert_Access, Update_Access, Delete_Access, ip_address, host, Printer, L_Password_Changed, L_Password_Expiry, Misc1, Misc2, Misc3, Misc4, Login_Entity_Id");
                                    }


                                    // Fills IUDType with the literal 'U' for every type, then
                                    // AuditActionBy, AuditActionAt as the server's GETDATE(), five
                                    // empty AuditMisc values, and AuditIp cut to its first 16
                                    // characters.
                                    withBlock.Append(",'U',").Append(QS(CurrentLoginUserID)).Append(",").Append("GETDATE()").Append(",'','','','','',").Append(QS(Strings.Left(strAuditIP, 16)));
                                    // Old_New_Flag and SequenceId go in as quoted strings, in that
                                    // order, matching the end of the fixed column list.
                                    withBlock.Append(",").Append(QS(strOldNewFlag) + ",").Append(QS(nSequenceId));

                                    if (colLogin.Contains("External_ID"))
                                    {
                                        withBlock.Append(",External_ID");
                                    }

                                    if (colLogin.Contains("Primary_Email_Address"))
                                    {
                                        withBlock.Append(",Primary_Email_Address");
                                    }

                                    if (colLogin.Contains("Secondary_Email_Address"))
                                    {
                                        withBlock.Append(",Secondary_Email_Address");
                                    }

                                    if (colLogin.Contains("Primary_Phone_Number"))
                                    {
                                        withBlock.Append(",Primary_Phone_Number");
                                    }

                                    if (colLogin.Contains("Secondary_Phone_Number"))
                                    {
                                        withBlock.Append(",Secondary_Phone_Number");
                                    }

                                    if (colLogin.Contains("L_LogonHoursBitmap"))
                                    {
                                        withBlock.Append(",L_LogonHoursBitmap");
                                    }

                                    if (colLogin.Contains("Misc5"))
                                    {
                                        withBlock.Append(",Misc5");
                                    }

                                    if (colLogin.Contains("Misc6"))
                                    {
                                        withBlock.Append(",Misc6");
                                    }

                                    if (colLogin.Contains("Misc7"))
                                    {
                                        withBlock.Append(",Misc7");
                                    }

                                    if (colLogin.Contains("Misc8"))
                                    {
                                        withBlock.Append(",Misc8");
                                    }

                                    if (colLogin.Contains("Misc9"))
                                    {
                                        withBlock.Append(",Misc9");
                                    }

                                    if (colLogin.Contains("Misc10"))
                                    {
                                        withBlock.Append(",Misc10");
                                    }

                                    if (colLogin.Contains("Misc11"))
                                    {
                                        withBlock.Append(",Misc11");
                                    }

                                    // Placed where L_Status_Reason sits in the column list, so the
                                    // old reason lands in that column.
                                    if (colLogin.Contains("L_Status_Reason"))
                                    {
                                        withBlock.Append(",").Append(QS(OldLoginStatusReason));
                                    }
                                    if (colLogin.Contains("AutoCreateRM"))
                                    {
                                        withBlock.Append(", AutoCreateRM ");
                                    }
                                    if (colLogin.Contains("DeptName"))
                                    {
                                        withBlock.Append(", DeptName ");
                                    }
                                    if (colLogin.Contains("Region"))
                                    {
                                        withBlock.Append(", Region ");
                                    }
                                    if (colLogin.Contains("L_Login_ADDomain"))
                                    {
                                        withBlock.Append(", L_Login_ADDomain ");
                                    }
                                    if (colLogin.Contains("MFARequired"))
                                    {
                                        withBlock.Append(", MFARequired ");
                                    }
                                    // The old row is read without locks from Login. If no Login
                                    // row has this L_Id, the SELECT yields nothing and no "O" row
                                    // is inserted.
                                    withBlock.Append(" FROM Login WITH(NOLOCK) ");
                                    withBlock.Append(" WHERE L_Id = ").Append(QS(I_strL_Id));

                                }
                                //Execute SQL
                                I_dbConn.ExecuteSQL(strSbSQL.ToString());
                                break;
                            }
                    }

                    // Every accepted type, "I", "U" or "D", ends by writing one "N" row holding
                    // the new status.
                    strOldNewFlag = "N";

                    //Insert New Record
                    strSbSQL = new StringBuilder();
                    {
                        var withBlock1 = strSbSQL;
                        // Same fixed columns as the old-row statement; optional columns again
                        // follow Login's column list.
                        withBlock1.Append("INSERT INTO Login_Log(AuditId,L_Id,L_Status,Active,U_Id,Password_1,Password_2,Select_Access,Insert_Access,Update_Access,Delete_Access,ip_address,host,Printer,L_Password_Changed,L_Password_Expiry,Misc1,Misc2,Misc3,Misc4,Login_Entity_Id,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,AuditIp,Old_New_Flag,SequenceId");

                        if (colLogin.Contains("External_ID"))
                        {
                            withBlock1.Append(",External_ID");
                        }

                        if (colLogin.Contains("Primary_Email_Address"))
                        {
                            withBlock1.Append(",Primary_Email_Address");
                        }

                        if (colLogin.Contains("Secondary_Email_Address"))
                        {
                            withBlock1.Append(",Secondary_Email_Address");
                        }

                        if (colLogin.Contains("Primary_Phone_Number"))
                        {
                            withBlock1.Append(",Primary_Phone_Number");
                        }

                        if (colLogin.Contains("Secondary_Phone_Number"))
                        {
                            withBlock1.Append(",Secondary_Phone_Number");
                        }

                        if (colLogin.Contains("L_LogonHoursBitmap"))
                        {
                            withBlock1.Append(",L_LogonHoursBitmap");
                        }

                        if (colLogin.Contains("Misc5"))
                        {
                            withBlock1.Append(",Misc5");
                        }

                        if (colLogin.Contains("Misc6"))
                        {
                            withBlock1.Append(",Misc6");
                        }

                        if (colLogin.Contains("Misc7"))
                        {
                            withBlock1.Append(",Misc7");
                        }

                        if (colLogin.Contains("Misc8"))
                        {
                            withBlock1.Append(",Misc8");
                        }

                        if (colLogin.Contains("Misc9"))
                        {
                            withBlock1.Append(",Misc9");
                        }

                        if (colLogin.Contains("Misc10"))
                        {
                            withBlock1.Append(",Misc10");
                        }

                        if (colLogin.Contains("Misc11"))
                        {
                            withBlock1.Append(",Misc11");
                        }

                        if (colLogin.Contains("L_Status_Reason"))
                        {
                            withBlock1.Append(", L_Status_Reason ");
                        }
                        if (colLogin.Contains("AutoCreateRM"))
                        {
                            withBlock1.Append(", AutoCreateRM ");
                        }
                        if (colLogin.Contains("DeptName"))
                        {
                            withBlock1.Append(", DeptName ");
                        }
                        // Here L_Login_ADDomain comes before Region, and the SELECT part below
                        // keeps the same order, so the values still line up.
                        if (colLogin.Contains("L_Login_ADDomain"))
                        {
                            withBlock1.Append(@", L_Login_ADDomain ");
                        }
                        if (colLogin.Contains("Region"))
                        {
                            withBlock1.Append(@", Region ");
                        }
                        if (colLogin.Contains("MFARequired"))
                        {
                            withBlock1.Append(@", MFARequired ");
                        }
                        withBlock1.Append(")");



                        // Fetches another AuditId, separate from the one used for the old row.
                        withBlock1.Append(" SELECT ").Append(DB_Com_Methods.GetNextValue(I_dbConn, "Login_Log", "AuditId"));
                        // The new status always replaces Login's L_Status; unlike the old row, a
                        // blank value is not treated as "keep".
                        withBlock1.Append(",L_Id,").Append(QS(I_strL_Status_New));
                        // A non-null NewActiveStatus overrides Active in the new row in the same
                        // way OldActiveStatus does in the old row.
                        if (NewActiveStatus != null)
                        {
                            withBlock1.Append(" , ").Append(Conversions.ToInteger(NewActiveStatus == true)).Append(@" Active");
                        }
                        else
                        {
                            withBlock1.Append(@" , Active");
                        }
                        withBlock1.Append(", U_Id, Password_1, Password_2, Select_Access, Insert_Access, Update_Access, Delete_Access, ip_address, host, Printer, L_Password_Changed, L_Password_Expiry, Misc1, Misc2, Misc3, Misc4, Login_Entity_Id");
                        // As in the old row, IUDType is always written as 'U', and the action time
                        // comes from the database server.
                        withBlock1.Append(",'U',").Append(QS(CurrentLoginUserID)).Append(",GETDATE()");
                        withBlock1.Append(",'','','','','',").Append(QS(Strings.Left(strAuditIP, 16)));
                        // strOldNewFlag is "N" at this point, set just before this statement was
                        // built.
                        withBlock1.Append("," + QS(strOldNewFlag)).Append(",").Append(QS(nSequenceId));

                        if (colLogin.Contains("External_ID"))
                        {
                            withBlock1.Append(",External_ID");
                        }

                        if (colLogin.Contains("Primary_Email_Address"))
                        {
                            withBlock1.Append(",Primary_Email_Address");
                        }

                        if (colLogin.Contains("Secondary_Email_Address"))
                        {
                            withBlock1.Append(",Secondary_Email_Address");
                        }

                        if (colLogin.Contains("Primary_Phone_Number"))
                        {
                            withBlock1.Append(",Primary_Phone_Number");
                        }

                        if (colLogin.Contains("Secondary_Phone_Number"))
                        {
                            withBlock1.Append(",Secondary_Phone_Number");
                        }

                        if (colLogin.Contains("L_LogonHoursBitmap"))
                        {
                            withBlock1.Append(",L_LogonHoursBitmap");
                        }

                        if (colLogin.Contains("Misc5"))
                        {
                            withBlock1.Append(",Misc5");
                        }


                        if (colLogin.Contains("Misc6"))
                        {
                            withBlock1.Append(",Misc6");
                        }

                        if (colLogin.Contains("Misc7"))
                        {
                            withBlock1.Append(",Misc7");
                        }

                        if (colLogin.Contains("Misc8"))
                        {
                            withBlock1.Append(",Misc8");
                        }

                        if (colLogin.Contains("Misc9"))
                        {
                            withBlock1.Append(",Misc9");
                        }

                        if (colLogin.Contains("Misc10"))
                        {
                            withBlock1.Append(",Misc10");
                        }

                        if (colLogin.Contains("Misc11"))
                        {
                            withBlock1.Append(",Misc11");
                        }

                        // The new reason takes the L_Status_Reason slot, mirroring how the old row
                        // uses OldLoginStatusReason.
                        if (colLogin.Contains("L_Status_Reason"))
                        {
                            withBlock1.Append(",").Append(QS(NewLoginStatusReason));
                        }
                        if (colLogin.Contains("AutoCreateRM"))
                        {
                            withBlock1.Append(", AutoCreateRM ");
                        }
                        if (colLogin.Contains("DeptName"))
                        {
                            withBlock1.Append(", DeptName ");
                        }
                        if (colLogin.Contains("L_Login_ADDomain"))
                        {
                            withBlock1.Append(@", L_Login_ADDomain ");
                        }
                        if (colLogin.Contains("Region"))
                        {
                            withBlock1.Append(@", Region ");
                        }
                        if (colLogin.Contains("MFARequired"))
                        {
                            withBlock1.Append(@", MFARequired ");
                        }
                        // Copies from the same unlocked Login row, matched by the quoted L_Id.
                        withBlock1.Append(" FROM Login WITH(NOLOCK)");
                        withBlock1.Append(" WHERE L_Id = ").Append(QS(I_strL_Id));
                    }

                    //Execute SQL
                    if (I_dbConn.ExecuteSQL(strSbSQL.ToString()))
                    {
                        // Commits only when the transaction reported a successful begin.
                        if (oTS.BeginSuccess())
                        {
                            I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                        }
                        // Reported as success even when BeginSuccess was false and no commit was
                        // issued.
                        result = Database_Transaction_Response.Db_Successful;
                        return result;
                    }
                    else
                    {
                        // A failed insert rolls back every row written so far in this transaction,
                        // including the old row.
                        if (oTS.BeginSuccess())
                        {
                            I_dbConn.RollBackTransaction(true);
                        }
                        result = Database_Transaction_Response.DB_Unsuccessful;
                        return result;
                    }
                }
                else
                {
                    // Unknown type: nothing was written, so the transaction opened above is rolled
                    // back.
                    if (oTS.BeginSuccess())
                    {
                        I_dbConn.RollBackTransaction(true);
                    }
                    result = Database_Transaction_Response.DB_Unsuccessful;
                    return result;
                }
            }

            catch (Exception ex)
            {
                // The error is recorded and rethrown; this catch block issues no rollback.
                ProjectData.SetProjectError(ex);
                Exception ex2 = ex;
                throw;
            }

            finally
            {
                // Drops the column list and SQL builder references whichever way the method exits.
                colLogin = null;
                strSbSQL = null;
            }
        }

        /// <summary>
        /// Explicit ILSSAuditTrail overload that passes both Active flags through unchanged; null
        /// flags keep the copied Active value.
        /// </summary>
        Database_Transaction_Response ILSSAuditTrail.DB_InsertUpdate_LoginStatus_AuditTrail(
          string I_strL_Status_Old,
          string I_strL_Status_New,
          string I_strL_Id,
          string CurrentLoginUserID,
          string OldLoginStatusReason,
          string NewLoginStatusReason,
          bool? OldActiveStatus,
          bool? NewActiveStatus,
          string CurrentHostIPAddress,
          string strIUDType = "",
          IFINIQDBAccess I_dbConn = null)
        {
            // Calls the worker directly with every argument unchanged.
            return DB_InsertUpdate_LoginStatus_AuditTrail1(
                I_strL_Status_Old,
                I_strL_Status_New,
                I_strL_Id,
                CurrentLoginUserID,
                OldLoginStatusReason,
                NewLoginStatusReason,
                OldActiveStatus,
                NewActiveStatus,
                CurrentHostIPAddress,
                strIUDType,
                I_dbConn);
        }


        /// <summary>
        /// Writes audit rows for the Login or NewLogin table by calling the abstract hooks. "I"
        /// writes one "N" row and "D" one "O" row, both from I_udtLoginInfo. "U" writes an "O" row
        /// from the old DataTable and then an "N" row from I_udtLoginInfo. Every row of a call
        /// shares one SequenceID; each gets its own AuditId.
        /// </summary>
        public Database_Transaction_Response DB_InsertUpdate_Login_AuditTrail(
            string I_strTableName, 
            string strIUDType, 
            ref PELRORIO_Login_Info I_udtLoginInfo, 
            string CurrentLoginUserID, 
            string CurrentHostIPAddress, 
            string ActionRemarks,
            IFINIQDBAccess oDBAccessor = null, 
            DataTable I_recLogin_Old = null)
        {
            // True only when this method created the accessor. In that case it begins, commits and
            // rolls back the transaction itself; otherwise the caller's transaction covers the
            // writes.
            bool blnLocalTran = default;
            Database_Transaction_Response result;
            try
            {

                // A supplied accessor is used as is, and no transaction is begun on it here.
                if (Information.IsNothing(oDBAccessor))
                {
                    oDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    blnLocalTran = true;
                }
                else
                {
                    blnLocalTran = false;
                }


                // if audit table not found return 
                if (!oDBAccessor.IsTableExists(I_strTableName))
                {
                    // When the named table does not exist, the audit is skipped and reported as
                    // successful, before any transaction is begun.
                    result = Database_Transaction_Response.Db_Successful;
                    return result;
                }

                // A local transaction is begun only for an accessor created in this call.
                if (blnLocalTran == true)
                {
                    oDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                }



                string strSql = "";
                string Sequenceid = string.Empty;
                // The table name decides the log table used for the sequence query: Login reads
                // Login_Log, and NewLogin reads NewLogin_Log. The comparison is on the trimmed
                // name and is case-sensitive.
                if (Operators.CompareString(Strings.Trim(I_strTableName), "Login", false) == 0)
                {
                    strSql = "SELECT ISNULL(MAX(SequenceID),0) AS 'Cnt' FROM Login_Log " + DB_Com_Methods.WNLC() + @" WHERE L_Id = @L_Id";
                }
                else if (Operators.CompareString(Strings.Trim(I_strTableName), "NewLogin", false) == 0)
                {
                    strSql = "SELECT ISNULL(MAX(SequenceID),0) AS 'Cnt' FROM NewLogin_Log " + DB_Com_Methods.WNLC() + @" WHERE L_Id = @L_Id";
                }
                List<IDbDataParameter> lst = new List<IDbDataParameter>();
                lst.Add(oDBAccessor.GetINParameter("@L_Id", I_udtLoginInfo.p_L_Id, System.Data.DbType.String));
                // The scalar's text drives the next sequence: "" or 0 becomes 1, and otherwise Val
                // adds one. Max 4, for example, gives Val 4 + 1.0, so Sequenceid is "5".
                Sequenceid = Conversions.ToString(oDBAccessor.ExecuteIntegerScalar(strSql, lst.ToArray()));
                // The first test is true only for an empty string, since no string orders below
                // "".
                if ((Operators.CompareString(Sequenceid, "", false) <= 0) || (Conversion.Val(Sequenceid) == 0))
                {
                    Sequenceid = Conversions.ToString(1);
                }
                else
                {
                    Sequenceid = Conversions.ToString(Conversion.Val(Sequenceid) + 1.0);
                }

                string strOldNewFlag = "";
                int nAuditId = 0;

                // The type is trimmed and upper-cased here, so "u" or " U " both select the update
                // path.
                switch (Strings.UCase(Strings.Trim(strIUDType)))
                {
                    // An insert writes a single "N" row holding the new values.
                    case "I":
                        {
                            strOldNewFlag = "N";
                            // Each branch fetches the AuditId from the log table that matches the
                            // hook it calls.
                            if (Operators.CompareString(Strings.Trim(I_strTableName), "Login", false) == 0)
                            {
                                nAuditId = DB_Com_Methods.GetNextValue(oDBAccessor, "Login_Log", "AuditId");
                                CALL_PELRORIO_LOGIN_AUDITTRAIL(I_udtLoginInfo, nAuditId, Conversions.ToInteger(Sequenceid), CurrentLoginUserID, strOldNewFlag, strIUDType.Trim().ToUpper(), CurrentHostIPAddress, ActionRemarks, oDBAccessor);
                            }
                            else if (Operators.CompareString(Strings.Trim(I_strTableName), "NewLogin", false) == 0)
                            {
                                nAuditId = DB_Com_Methods.GetNextValue(oDBAccessor, "NewLogin_Log", "AuditId");
                                CALL_PELRORIO_NEWLOGIN_AUDITTRAIL(I_udtLoginInfo, nAuditId, Conversions.ToInteger(Sequenceid), CurrentLoginUserID, strOldNewFlag, strIUDType.Trim().ToUpper(), CurrentHostIPAddress, ActionRemarks, oDBAccessor);
                            }


                            break;
                        }

                    // A delete writes a single "O" row, built from the info structure rather than
                    // from a DataTable.
                    case "D":
                        {
                            strOldNewFlag = "O";
                            if (Operators.CompareString(Strings.Trim(I_strTableName), "Login", false) == 0)
                            {
                                nAuditId = DB_Com_Methods.GetNextValue(oDBAccessor, "Login_Log", "AuditId");
                                CALL_PELRORIO_LOGIN_AUDITTRAIL(I_udtLoginInfo, nAuditId, Conversions.ToInteger(Sequenceid), CurrentLoginUserID, strOldNewFlag, strIUDType.Trim().ToUpper(), CurrentHostIPAddress, ActionRemarks, oDBAccessor);
                            }
                            else if (Operators.CompareString(Strings.Trim(I_strTableName), "NewLogin", false) == 0)
                            {
                                nAuditId = DB_Com_Methods.GetNextValue(oDBAccessor, "NewLogin_Log", "AuditId");
                                CALL_PELRORIO_NEWLOGIN_AUDITTRAIL(I_udtLoginInfo, nAuditId, Conversions.ToInteger(Sequenceid), CurrentLoginUserID, strOldNewFlag, strIUDType.Trim().ToUpper(), CurrentHostIPAddress, ActionRemarks, oDBAccessor);
                            }

                            break;
                        }

                    // An update writes two rows under the same SequenceID: the old values flagged
                    // "O", then the new values flagged "N".
                    case "U":
                        {

                            strOldNewFlag = "O";

                            //I_recLogin_Old pass 
                            if (I_recLogin_Old == null)
                            {
                                // With no old DataTable supplied, the current row is read by L_Id
                                // from the trimmed table name before any audit row is written.
                                List<IDbDataParameter> lstL = new List<IDbDataParameter>();
                                lstL.Add(oDBAccessor.GetINParameter("@L_ID", I_udtLoginInfo.p_L_Id, System.Data.DbType.String));
                                // Reading before the "O" row is written matters: the hook needs
                                // the values as they stand before the update is audited.
                                I_recLogin_Old = oDBAccessor.GetDataTable("SELECT * FROM " + Strings.Trim(I_strTableName) + " WHERE L_Id = @L_ID", lstL.ToArray());
                            }

                            // The DataTable overload receives the old row, with the trimmed and
                            // upper-cased type passed as the IUD type.
                            if (Operators.CompareString(Strings.Trim(I_strTableName), "Login", false) == 0)
                            {
                                nAuditId = DB_Com_Methods.GetNextValue(oDBAccessor, "Login_Log", "AuditId");
                                CALL_PELRORIO_LOGIN_AUDITTRAIL(I_recLogin_Old, nAuditId, Conversions.ToInteger(Sequenceid), CurrentLoginUserID, strOldNewFlag, strIUDType.Trim().ToUpper(), CurrentHostIPAddress, ActionRemarks, oDBAccessor);
                            }
                            else if (Operators.CompareString(Strings.Trim(I_strTableName), "NewLogin", false) == 0)
                            {
                                nAuditId = DB_Com_Methods.GetNextValue(oDBAccessor, "NewLogin_Log", "AuditId");
                                CALL_PELRORIO_NEWLOGIN_AUDITTRAIL(I_recLogin_Old, nAuditId, Conversions.ToInteger(Sequenceid), CurrentLoginUserID, strOldNewFlag, strIUDType.Trim().ToUpper(), CurrentHostIPAddress, ActionRemarks, oDBAccessor);
                            }

                            // Switch to the new-value row; the calls below pass "N" and "U" as
                            // literals, so this variable is not read by them.
                            strOldNewFlag = "N";

                            if (Operators.CompareString(Strings.Trim(I_strTableName), "Login", false) == 0)
                            {
                                nAuditId = DB_Com_Methods.GetNextValue(oDBAccessor, "Login_Log", "AuditId");
                                // A second GetNextValue call gives the new row its own AuditId.
                                CALL_PELRORIO_LOGIN_AUDITTRAIL(I_udtLoginInfo, nAuditId, Conversions.ToInteger(Sequenceid), CurrentLoginUserID, "N", "U", CurrentHostIPAddress, ActionRemarks, oDBAccessor);
                            }
                            else if (Operators.CompareString(Strings.Trim(I_strTableName), "NewLogin", false) == 0)
                            {
                                nAuditId = DB_Com_Methods.GetNextValue(oDBAccessor, "NewLogin_Log", "AuditId");
                                CALL_PELRORIO_NEWLOGIN_AUDITTRAIL(I_udtLoginInfo, nAuditId, Conversions.ToInteger(Sequenceid), CurrentLoginUserID, "N", "U", CurrentHostIPAddress, ActionRemarks, oDBAccessor);
                            }

                            break;
                        }
                }

                // Commits only a transaction begun in this call.
                if (blnLocalTran == true)
                {
                    oDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                }


                // Also reached when the type matched none of I, D or U; in that case no row is
                // written and success is still returned.
                result = Database_Transaction_Response.Db_Successful;

            }
            catch (Exception ex)
            {

                ProjectData.SetProjectError(ex);

                Exception ex2 = ex;
                // This result is never returned, because the catch block rethrows; the caller sees
                // the exception.
                result = Database_Transaction_Response.DB_Unsuccessful;
                // Rolls back only a locally begun transaction; a caller-supplied accessor's
                // transaction is left for the caller to handle.
                if (blnLocalTran == true && Information.IsNothing(oDBAccessor) == false)
                {
                    oDBAccessor.RollBackTransaction(true);
                }

                // Tags the exception with the method name and the raw type. The text joins the
                // label and the value directly: for a type of "U", the tag ends in "strIUDTypeU}".
                ex2.Data["Function"] = "DB_InsertUpdate_Login_AuditTrail" + Constants.vbCrLf + "Parameters{" + "strIUDType" + strIUDType + "}";
                throw ex2;
            }
            // Reached only on the success path, or on the early return for a missing table.
            return result;
        }


    }
}
