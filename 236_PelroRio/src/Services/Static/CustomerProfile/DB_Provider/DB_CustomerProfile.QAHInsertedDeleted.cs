/*
 * Keeps the account-holder change queues Q_AH_Inserted, Q_AH_Updated and Q_AH_Deleted in the
 * common database up to date, along with linked customer relationship numbers and optional
 * document fields. Each method builds SQL text and runs it through an IFINIQDBAccess accessor. A
 * writer either uses the accessor a caller passes, leaving the transaction to that caller, or
 * opens a COMMON accessor and begins, commits or rolls back its own transaction. The queue writers
 * first read the existing queue rows for the account holder. They then insert, reopen a processed
 * row, cancel an opposite pending row, or write nothing. Entity ID and relationship-number columns
 * are added only when the entity ID is positive or the CaptureEBBSRelationshipNo entity setting
 * starts with Y.
 */
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.LSS;
using System.Data.OleDb;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
    internal partial class DB_CustomerProfile
    {
        /// <summary>
        /// Update all accounts when eBBS Relationship No is changed
        /// </summary>
        /// <param name="I_lng_AH_ID"></param>
        /// <param name="I_str_AH_New_Relationship_No"></param>
        /// <param name="I_strErrMsg"></param>
        /// <param name="I_dbCommonConn"></param>
        /// <returns></returns>
        #region "Update_Accounts_When_eBBSRelNo_Changed()"
        internal bool Update_Accounts_When_eBBSRelNo_Changed(long I_lng_AH_ID, string I_str_AH_New_Relationship_No, ref string I_strErrMsg, IFINIQDBAccess I_dbCommonConn = null)
        {
            // Each Customer_Account_Holder row for I_lng_AH_ID names a customer and a sequence ID.
            // The sequence picks which of the five CDM_Relationship_No_n columns of that
            // customer's CustomerDetails_Misc row gets the new number. The method returns true
            // only after every linked row is updated. It returns false with a message in
            // I_strErrMsg when there are no link rows or an update does not report success.
            bool l_blnRet = false;
            DataTable l_dtbl_Customer = null;
            DataRow l_udt_Row = null;
            int l_lngRows = 0;
            IFINIQDBAccess l_dbCommonConn = null;
            // True only when this method created the accessor itself. In that case it alone
            // begins, commits and rolls back the transaction. With a caller's accessor, the caller
            // keeps full control of the transaction.
            bool l_blnIsExtrenaldbConn = false;
            int totalRowsAffected = 0;


            // strSQL is a class-level builder shared by these methods. It is replaced here and
            // again for each customer row, so statements never pile up across rows.
            strSQL = new System.Text.StringBuilder();
            System.Data.IDbCommand l_dbCmdFocus = null;

            try
            {
                if (I_dbCommonConn != null)
                {
                    l_dbCommonConn = I_dbCommonConn;
                    l_blnIsExtrenaldbConn = false;
                }
                else
                {
                    // The DBN value is parsed from the text COMMON, so Enum.Parse throws
                    // ArgumentException unless the enum keeps a member with exactly that name.
                    l_dbCommonConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)Enum.Parse(typeof(DBN), "COMMON"));
                    l_blnIsExtrenaldbConn = true;            
                }
                // One owned transaction covers every per-customer update, so they commit or roll
                // back together.
                if (l_blnIsExtrenaldbConn == true) { l_dbCommonConn.BeginTransaction(OnErrorAction.DoNothing); }


                //get customer for the given AH_ID
                totalRowsAffected = 0;
                // The link rows are read from CommonDBName, while the updates below target
                // CustomerDbName; both go through this one accessor.
                strSQL.AppendLine("SELECT CAH_Customer_Id,CAH_Account_Holder_Id,CAH_Sequence_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder " + DB_Com_Methods.WRPC());
                strSQL.AppendLine(" WHERE CAH_Account_Holder_Id = " + I_lng_AH_ID.ToString());
                l_dtbl_Customer = l_dbCommonConn.GetDataTable(strSQL.ToString());
                if (l_dtbl_Customer.Rows.Count > 0)
                {
                    foreach (DataRow dr_Temp_1 in l_dtbl_Customer.Rows)
                    {
                        l_udt_Row = dr_Temp_1;
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc " + DB_Com_Methods.WRLC() + " SET ");

                        // Example: a link row with CAH_Sequence_Id "3" and customer 900, and new
                        // number R123, gives UPDATE ...CustomerDetails_Misc ... SET
                        // CDM_Relationship_No_3 = 'R123' WHERE CDM_Customer_Id = 900. Trim lets a
                        // padded sequence value such as "3 " still match.
                        switch (Convert.ToString(l_udt_Row["CAH_Sequence_Id"]).Trim())
                        {
                            case "1":
                                strSQL.AppendLine("CDM_Relationship_No_1 = '" + SqlText(I_str_AH_New_Relationship_No) + "'");
                                break;
                            case "2":
                                strSQL.AppendLine("CDM_Relationship_No_2 = '" + SqlText(I_str_AH_New_Relationship_No) + "'");
                                break;
                            case "3":
                                strSQL.AppendLine("CDM_Relationship_No_3 = '" + SqlText(I_str_AH_New_Relationship_No) + "'");
                                break;
                            case "4":
                                strSQL.AppendLine("CDM_Relationship_No_4 = '" + SqlText(I_str_AH_New_Relationship_No) + "'");
                                break;
                            case "5":
                                strSQL.AppendLine("CDM_Relationship_No_5 = '" + SqlText(I_str_AH_New_Relationship_No) + "'");
                                break;
                            default:
                                break;

                        }
                        // The customer ID is written unquoted, exactly as read from the link row.
                        strSQL.AppendLine(" WHERE CDM_Customer_Id = " + l_udt_Row["CAH_Customer_Id"]?.ToString());

                        //Updating the customer record
                        if (ExecuteSQLWithRecordCount(l_dbCommonConn, l_dbCmdFocus, strSQL.ToString(), l_lngRows) == 1)
                        {
                            totalRowsAffected = totalRowsAffected + l_lngRows;                           
                        }
                        else
                        {
                            I_strErrMsg = "Error : Update CustomerDetails (UPDATE ACCOUNTS)";
                            l_blnRet = false;
                            if (l_blnIsExtrenaldbConn == true) { l_dbCommonConn.RollBackTransaction(true); }
                            return false;
                        }
                    }
                    // This message is set only when every update in the loop succeeded, so a
                    // caller sees the running count last.
                    I_strErrMsg = totalRowsAffected.ToString() + " Customer account(s) updated for eBBS Relationship no !";
                    if (l_blnIsExtrenaldbConn == true) { l_dbCommonConn.CommitTransaction(OnErrorAction.DoNothing, true); }
                    l_blnRet = true;
                }
                else
                {
                    // Finding no link rows counts as failure. An owned transaction is rolled back
                    // even though nothing was written.
                    I_strErrMsg = "No dependent records found (UPDATE ACCOUNTS)";
                    if (l_blnIsExtrenaldbConn == true) { l_dbCommonConn.RollBackTransaction(true); }
                    l_blnRet = false;
                }
            }
            catch (Exception ex)
            {
                // The exception goes back to the caller after an owned transaction is rolled back.
                // With a caller's accessor, the rollback is left to that caller.
                l_blnRet = false;
                if (l_blnIsExtrenaldbConn == true) { l_dbCommonConn.RollBackTransaction(true); }
                throw ex;
            }
            finally
            {
                l_dtbl_Customer = null;
            }
            return l_blnRet;
        }
        #endregion

        #region "DB_Insert_Into_Q_AH_Deleted"
        /// <summary>
        /// Queues an account-holder deletion in Q_AH_Deleted, or settles it against what is already
        /// queued. The default statement is the INSERT from Build_Q_AH_Deleted_SQL. The branches
        /// below may swap it for an UPDATE or DELETE, or commit and return true without writing.
        /// I_blnDeactivate is checked first, and I_blnDeletedAction matters only when it is false.
        /// With deactivate false and the delete action true, the INSERT runs as built. The method
        /// returns false when a statement fails.
        /// </summary>
        internal bool DB_Insert_Into_Q_AH_Deleted(Account_Holder I_udt_AH, string I_AHD_Doc_Type, string I_AHD_Doc_ID, bool I_blnDeletedAction, bool I_blnDeactivate, string UserID, string I_AHD_Relationship_No = "", IFINIQDBAccess I_dbAccess = null)
        {
            IFINIQDBAccess l_dbAccess = null;
            string l_strSQL = null;
            DataTable l_udtFound = null;
            string l_strSQLDel = null;
            DataTable l_udt_Tmp = null;
            try
            {
                // This changes the caller's object. Build_Q_AH_Deleted_SQL copies AHI_Processed_YN
                // into AHD_Processed_YN, so a new deletion row starts as pending 'N'.
                I_udt_AH.AH_Data.AHI_Processed_YN = "N";

                if (I_dbAccess != null)
                {
                    l_dbAccess = I_dbAccess;
                    // l_blnConn is a class-level field, not a local. True means this call opened
                    // the accessor and owns its transaction.
                    l_blnConn = false;
                }
                else
                {
                    l_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)Enum.Parse(typeof(DBN), "COMMON"));
                    l_blnConn = true;
                }

                if (l_blnConn == true) { l_dbAccess.BeginTransaction(OnErrorAction.DoNothing); }


                strSQL = new System.Text.StringBuilder();
                // The INSERT is built up front as the fallback statement. The branches below
                // replace strSQL only when an existing queue row calls for something else.
                strSQL.AppendLine(Build_Q_AH_Deleted_SQL(I_udt_AH, I_AHD_Doc_Type, I_AHD_Doc_ID, UserID, I_AHD_Relationship_No));

                if (I_blnDeactivate == true)
                {
                    //delete from Q_AH_Inserted if record exist
                    l_strSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted WHERE AHI_AH_Id = " + I_udt_AH.AH_Data.AH_ID + " AND AHI_Processed_YN='N' ";
                    // Pending Q_AH_Inserted rows are read before they are deleted. The
                    // Q_AH_Deleted decision below depends on whether an unprocessed insert
                    // existed.
                    l_udt_Tmp = l_dbAccess.GetDataTable(l_strSQL);
                    l_strSQLDel = "DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted WHERE AHI_AH_Id = " + I_udt_AH.AH_Data.AH_ID + " AND AHI_Processed_YN='N'";

                    // Deactivation first clears pending inserts and then pending updates for the
                    // holder. If either delete fails, an owned transaction is rolled back and
                    // false is returned.
                    if (l_dbAccess.ExecuteSQL(l_strSQLDel) == false)
                    {
                        if (l_blnConn == true) { l_dbAccess.RollBackTransaction(true); }
                        return false;
                    }

                    l_strSQLDel = "DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Updated WHERE AHU_AH_Id = " + I_udt_AH.AH_Data.AH_ID + " AND AHU_Processed_YN='N' ";

                    if (l_dbAccess.ExecuteSQL(l_strSQLDel) == false)
                    {
                        if (l_blnConn == true) { l_dbAccess.RollBackTransaction(true); }
                        return false;
                    }

                    // Only the first Q_AH_Deleted row for the holder is examined, whatever its
                    // processed state.
                    l_strSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted WHERE AHD_AH_Id = " + I_udt_AH.AH_Data.AH_ID;

                    l_udtFound = l_dbAccess.GetDataTable(l_strSQL);
                    if (l_udtFound.Rows.Count > 0)
                    {
                        if (l_udtFound.Rows[0]["AHD_Processed_YN"].ToString() == "N")
                        {
                            // A pending insert and a pending delete cancel out. The insert was
                            // removed above, and the queued deletion is now removed too, so
                            // nothing stays queued for this holder.
                            if (l_udt_Tmp.Rows.Count > 0)
                            {
                                strSQL = new System.Text.StringBuilder();
                                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted WHERE AHD_AH_Id = " + I_udt_AH.AH_Data.AH_ID);
                            }
                            else
                            {
                                // A deletion is already pending and there was no insert to cancel.
                                // The existing row stands, and the commit keeps the queue cleanup
                                // done above.
                                if (l_blnConn == true) { l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true); }
                                return true;
                            }
                        }
                        else
                        {
                            // A processed deletion row is reopened instead of a second row being
                            // inserted. Doc type, doc ID, creator and time are overwritten, and
                            // AHD_Processed_YN goes back to 'N'.
                            strSQL = new System.Text.StringBuilder();
                            strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted SET AHD_Doc_Type='" + SqlText(I_AHD_Doc_Type) + "', " + "AHD_Doc_Id='" + SqlText(I_AHD_Doc_ID) + "', " + "AHD_Processed_YN='N', AHD_Created_At=GetDate(), AHD_Created_By='" + SqlText(UserID) + "'");
                            // The setting is upper-cased and tested for a leading Y. For example,
                            // "yes" becomes "YES" and turns capture on, while "No" or an empty
                            // value turns it off.
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                            { strSQL.AppendLine(",AHD_Relationship_No = '" + SqlText(I_AHD_Relationship_No) + "'"); }
                            strSQL.AppendLine(" WHERE AHD_AH_Id = " + I_udt_AH.AH_Data.AH_ID);
                        }
                    }
                    else if (l_udt_Tmp != null && l_udt_Tmp.Rows.Count > 0) //else condition added for if record not found in AHD table but found in AHI table
                    {
                        // There is no deletion row, but a pending insert was just removed, so no
                        // deletion is queued. The commit keeps only the cleanup.
                        if (l_blnConn == true) { l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true); }
                        return true;
                    }
                }
                else if (I_blnDeletedAction == false)
                {
                    // This path is neither a deactivation nor a delete action. A pending
                    // Q_AH_Updated row matching the relationship number (when capture is on), or
                    // else the doc type and doc ID, already covers this change. In that case
                    // nothing new is queued.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                    { l_udtFound = l_dbAccess.GetDataTable("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Updated " + DB_Com_Methods.WRPC() + " WHERE AHU_AH_Id=" + I_udt_AH.AH_Data.AH_ID + " AND AHU_Relationship_No='" + SqlText(I_AHD_Relationship_No) + "' AND AHU_Processed_YN='N'"); }
                    else
                    { l_udtFound = l_dbAccess.GetDataTable("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Updated " + DB_Com_Methods.WRPC() + " WHERE AHU_AH_Id=" + I_udt_AH.AH_Data.AH_ID + " AND AHU_Doc_Type='" + SqlText(I_AHD_Doc_Type) + "' AND AHU_doc_Id='" + SqlText(I_AHD_Doc_ID) + "' AND AHU_Processed_YN='N'"); }

                    if (l_udtFound.Rows.Count > 0)
                    {
                        if (l_blnConn == true) { l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true); }
                        return true;
                    }
                    // This makes the same choice as the deactivation branch. A pending deletion
                    // row is kept or removed, a processed one is reopened, and when there is no
                    // row the INSERT below runs.
                    l_strSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted WHERE AHD_AH_Id = " + I_udt_AH.AH_Data.AH_ID;
                    l_udtFound = l_dbAccess.GetDataTable(l_strSQL);
                    if (l_udtFound.Rows.Count > 0)
                    {
                        if (l_udtFound.Rows[0]["AHD_Processed_YN"].ToString() == "N")
                        {
                            if (l_udt_Tmp != null && l_udt_Tmp.Rows.Count > 0)
                            {
                                strSQL = new System.Text.StringBuilder();
                                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted WHERE AHD_AH_Id = " + I_udt_AH.AH_Data.AH_ID);
                            }
                            else
                            {
                                if (l_blnConn == true) { l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true); }
                                return true;
                            }
                        }
                        else
                        {
                            strSQL = new System.Text.StringBuilder();
                            strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted SET AHD_Doc_Type='" + SqlText(I_AHD_Doc_Type) + "', " + "AHD_Doc_Id='" + SqlText(I_AHD_Doc_ID) + "', " + "AHD_Processed_YN='N', AHD_Created_At=GetDate(), AHD_Created_By='" + SqlText(UserID) + "'");
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                            { strSQL.AppendLine(",AHD_Relationship_No = '" + SqlText(I_AHD_Relationship_No) + "'"); }
                            strSQL.AppendLine(" WHERE AHD_AH_Id = " + I_udt_AH.AH_Data.AH_ID);
                        }
                    }
                    else if (l_udt_Tmp != null && l_udt_Tmp.Rows.Count > 0) //else condition added for if record not found in AHD table but found in AHI table
                    {
                        if (l_blnConn == true) { l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true); }
                        return true;
                    }
                }

                // This is the single point where whichever statement strSQL now holds (INSERT,
                // reopening UPDATE or cancelling DELETE) is executed and the owned transaction is
                // settled.
                if (l_dbAccess.ExecuteSQL(strSQL.ToString()))
                {
                    if (l_blnConn == true) { l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true); }
                    return true;
                }
                else
                {
                    if (l_blnConn == true) { l_dbAccess.RollBackTransaction(true); }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A rollback happens only when this call opened the accessor. The exception is
                // then rethrown.
                if (l_dbAccess != null && l_blnConn == true) { l_dbAccess.RollBackTransaction(true); }
                throw ex;
            }
        }

        /// <summary>
        /// Returns the INSERT text for one Q_AH_Deleted row. The column list and the values list
        /// grow under the same two conditions in the same order, so a new optional column must be
        /// added to both at matching places. Example: AH_ID 42, entity 0, capture off, doc type PP,
        /// doc ID X1 and user u1 leave out AHD_Entity_ID and give values ( 42,'PP','X1','N','',
        /// GetDate() , 'u1').
        /// </summary>
        internal string Build_Q_AH_Deleted_SQL(Account_Holder I_udt_AH, string I_AHD_Doc_Type, string I_AHD_Doc_ID, string UserID, string I_AHD_Relationship_No = "")
        {
            string strSQL1 = null;
            string strSQL = null;
            try
            {
                strSQL = "";
                #region "Build SQL"
                strSQL = strSQL + "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted" + "(";
                strSQL = strSQL + " AHD_AH_ID, AHD_Doc_Type,AHD_Doc_ID,";
                strSQL = strSQL + " AHD_Processed_YN, AHD_Processed_Remark, ";
                // The entity column and its value are included only for a positive entity ID; zero
                // or a negative ID omits both.
                if (I_udt_AH.AH_Data.AH_Entity_Id > 0)
                {
                    strSQL = strSQL + " AHD_Entity_ID, ";
                }
                strSQL = strSQL + " AHD_Created_At, AHD_Created_By";
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                {
                    strSQL = strSQL + ",AHD_Relationship_No ";
                }
                strSQL = strSQL + " ) Values (";
                strSQL = strSQL + " " + I_udt_AH.AH_Data.AH_ID.ToString();
                // Trim is called on the doc type and doc ID, so a null value throws
                // NullReferenceException. The relationship number and user ID are not trimmed.
                strSQL = strSQL + ",'" + SqlText(I_AHD_Doc_Type.Trim()) + "'" + ",'" + SqlText(I_AHD_Doc_ID.Trim()) + "'";
                // The processed flag is copied from the object without SqlText, and the processed
                // remark is always an empty string.
                strSQL = strSQL + ",'" + I_udt_AH.AH_Data.AHI_Processed_YN + "'" + ",''";

                if (I_udt_AH.AH_Data.AH_Entity_Id > 0)
                {
                    strSQL = strSQL + "," + I_udt_AH.AH_Data.AH_Entity_Id;
                }

                strSQL = strSQL + ", GetDate() ";
                strSQL = strSQL + ", '" + SqlText(UserID) + "'";

                // The setting is read again for the values list. Both reads must agree, or the
                // column and value counts would differ.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                {
                    strSQL = strSQL + ",'" + SqlText(I_AHD_Relationship_No) + "'";
                }
                strSQL = strSQL + ")";

                #endregion
                strSQL1 = strSQL;
                return strSQL1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "DB_Insert_Into_Q_AH_Inserted"
        /// <summary>
        /// Queues an account-holder insert in Q_AH_Inserted, or settles it against existing queue
        /// rows. The INSERT from Build_Q_AH_Inserted_SQL runs only for a holder with no row yet. A
        /// pending row is refreshed in place. A processed row is reopened on activation, unless a
        /// matching pending deletion exists; then that deletion is cancelled instead. The method
        /// returns the outcome held in correct.
        /// </summary>
        internal bool DB_Insert_Into_Q_AH_Inserted(Account_Holder I_udt_AH, bool I_blnActivate, string UserID, IFINIQDBAccess I_dbAccess = null)
        {
            string l_strSQL = null;
            DataTable l_udtFound = null;
            DataRow l_udt_Inserted = null;
            IFINIQDBAccess l_dbAccess = null;
            bool l_blnIsExtrenalDBAccess = false;
            bool correct = false;
            bool l_blnRunSQL = false;
            try
            {
                // This changes the caller's object, so the INSERT built next always carries
                // AHI_Processed_YN 'N'.
                I_udt_AH.AH_Data.AHI_Processed_YN = "N";

                if (I_dbAccess != null)
                {
                    l_dbAccess = I_dbAccess;
                    l_blnIsExtrenalDBAccess = false;
                }
                else
                {
                    l_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)Enum.Parse(typeof(DBN), "COMMON"));
                    l_blnIsExtrenalDBAccess = true;
                }
                if (l_blnIsExtrenalDBAccess == true)
                {

                    l_dbAccess.BeginTransaction(OnErrorAction.DoNothing);
                }

                strSQL = new System.Text.StringBuilder();
                strSQL.AppendLine(Build_Q_AH_Inserted_SQL(I_udt_AH, UserID));

                // Only the processed flag of the first matching Q_AH_Inserted row is used below.
                l_strSQL = "SELECT AHI_Processed_YN FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted " + DB_Com_Methods.WRPC() + " WHERE " + "AHI_AH_Id = " + I_udt_AH.AH_Data.AH_ID;

                l_udtFound = l_dbAccess.GetDataTable(l_strSQL);
                // The INSERT runs only when the holder has no row yet. Branches below set
                // l_blnRunSQL again after they put a replacement statement in strSQL.
                l_blnRunSQL = (l_udtFound.Rows.Count == 0);

                if (l_udtFound.Rows.Count > 0)
                {
                    l_udt_Inserted = l_udtFound.Rows[0];
                    // A pending row is updated in place with the current doc type, doc ID and,
                    // when captured, the relationship number. Its creator and time stay unchanged.
                    if (l_udt_Inserted["AHI_Processed_YN"].ToString() == "N")
                    {
                        strSQL = new System.Text.StringBuilder();
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted" + DB_Com_Methods.WRLC() + " SET " + "AHI_Doc_Type='" + SqlText(I_udt_AH.AH_Data.AH_Doc_Type) + "'," + "AHI_Doc_Id='" + SqlText(I_udt_AH.AH_Data.AH_Doc_Id) + "'");

                        if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                        { strSQL.AppendLine(", AHI_Relationship_No = '" + SqlText(I_udt_AH.AH_Data.AH_Relationship_No) + "'"); }
                        strSQL.AppendLine(" WHERE " + "AHI_AH_Id=" + I_udt_AH.AH_Data.AH_ID.ToString());
                        l_blnRunSQL = true;
                    }
                    else if (Convert.ToString(l_udt_Inserted["AHI_Processed_YN"]) == "Y")
                    {
                        if (I_blnActivate == true)
                        {
                            // This looks for a pending deletion of the same holder. It matches on
                            // relationship number when capture is on, otherwise on doc type and
                            // doc ID.
                            l_strSQL = "SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted " + DB_Com_Methods.WNLC() + " WHERE AHD_AH_Id = " + I_udt_AH.AH_Data.AH_ID;
                            if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                            { l_strSQL = l_strSQL + " AND AHD_Relationship_No ='" + SqlText(I_udt_AH.AH_Data.AH_Relationship_No) + "'"; }
                            else
                            { l_strSQL = l_strSQL + " AND AHD_Doc_Type ='" + SqlText(I_udt_AH.AH_Data.AH_Doc_Type) + "' AND AHD_Doc_ID ='" + SqlText(I_udt_AH.AH_Data.AH_Doc_Id) + "'"; }
                            l_strSQL = l_strSQL + " AND AHD_Processed_YN='N'";
                            if (l_dbAccess.GetDataTable(l_strSQL).Rows.Count > 0)
                            {
                                // The activation cancels the pending deletion. All pending
                                // Q_AH_Deleted rows for the holder are deleted, not only the
                                // matching one, and the Q_AH_Inserted row stays processed.
                                if (l_dbAccess.ExecuteSQL("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted " + DB_Com_Methods.WRLC() + " WHERE " + "AHD_AH_Id=" + I_udt_AH.AH_Data.AH_ID.ToString() + " AND AHD_Processed_YN='N'"))
                                {
                                    if (l_blnIsExtrenalDBAccess == true)
                                    {

                                        l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                                    }
                                    correct = true;
                                }
                                else
                                {
                                    if (l_blnIsExtrenalDBAccess == true)
                                    {

                                        l_dbAccess.RollBackTransaction(true);
                                    }
                                    correct = false;
                                }
                            }
                            else
                            {
                                // With no pending deletion to cancel, the processed insert row is
                                // reopened as pending. It gets fresh doc values, time and creator
                                // instead of a second row being added.
                                strSQL = new System.Text.StringBuilder();
                                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted " + DB_Com_Methods.WRLC() + " SET AHI_Processed_YN = 'N' "
                                    + " ,AHI_Doc_Type ='" + SqlText(I_udt_AH.AH_Data.AH_Doc_Type) + "'"
                                    + " ,AHI_Doc_ID ='" + SqlText(I_udt_AH.AH_Data.AH_Doc_Id) + "'"
                                    + " ,AHI_Created_At=GetDate()"
                                    + " ,AHI_Created_By='" + SqlText(UserID) + "'");
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                                { strSQL.AppendLine(", AHI_Relationship_No = '" + SqlText(I_udt_AH.AH_Data.AH_Relationship_No) + "'"); }
                                strSQL.AppendLine(" WHERE " + "AHI_AH_Id=" + I_udt_AH.AH_Data.AH_ID.ToString());
                                l_blnRunSQL = true;
                            }
                        }
                        else
                        {
                            // A processed row without activation needs no write. The owned
                            // transaction is committed and true is returned.
                            if (l_blnIsExtrenalDBAccess == true)
                            {

                                l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                            }
                            correct = true;
                        }
                    }
                }
                else if (I_blnActivate == true)
                {
                    // For a new holder being activated, pending deletions are removed before the
                    // INSERT runs. If that delete fails, l_blnRunSQL is cleared so the INSERT is
                    // skipped, and false is returned.
                    if (l_dbAccess.ExecuteSQL("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Deleted " + DB_Com_Methods.WRLC() + " WHERE " + "AHD_AH_Id=" + I_udt_AH.AH_Data.AH_ID.ToString() + " AND AHD_Processed_YN='N'") == false)
                    {
                        if (l_blnIsExtrenalDBAccess == true)
                        {

                            l_dbAccess.RollBackTransaction(true);
                        }
                        correct = false;
                        l_blnRunSQL = false;
                    }
                }

                // This is the single execution point for the statement left in strSQL. Its result
                // decides correct and whether an owned transaction commits or rolls back.
                if (l_blnRunSQL == true)
                {
                    if (l_dbAccess.ExecuteSQL(strSQL.ToString()))
                    {
                        if (l_blnIsExtrenalDBAccess == true)
                        {
                            l_dbAccess.CommitTransaction(OnErrorAction.DoNothing, true);
                        }
                        correct = true;
                    }
                    else
                    {
                        if (l_blnIsExtrenalDBAccess == true)
                        {
                            l_dbAccess.RollBackTransaction(true);
                        }
                        correct = false;
                    }
                }

            }

            catch (Exception ex)
            {
                if (l_dbAccess != null && (l_blnIsExtrenalDBAccess == true))
                {

                    l_dbAccess.RollBackTransaction(true);
                }
                // Only the innermost exception's message is carried on. Its type and stack trace
                // are not kept.
                throw new Exception(ex.GetBaseException().Message);
            }
            return correct;
        }

        /// <summary>
        /// Builds the INSERT for one Q_AH_Inserted row the same way as Build_Q_AH_Deleted_SQL. The
        /// doc values and relationship number come from AH_Data, and the DB_Com_Methods.WRLC() text
        /// follows the table name. Example: AH_ID 7, entity 3, capture on, doc PP/X1, user u1 and
        /// relationship R9 give values ( 7,'PP','X1','N','',3, GetDate() , 'u1','R9').
        /// </summary>
        internal string Build_Q_AH_Inserted_SQL(Account_Holder I_udt_AH, string UserID)
        {
            string functionReturnValue = null;
            string strSQL1 = null;
            string strSQL = null;
            try
            {
                strSQL = "";

                #region "Build SQL"
                strSQL = strSQL + "INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Q_AH_Inserted " + DB_Com_Methods.WRLC() + "(";
                strSQL = strSQL + " AHI_AH_ID, AHI_Doc_Type,AHI_Doc_ID,";
                strSQL = strSQL + " AHI_Processed_YN, AHI_Processed_Remark,";

                // The entity ID is included only when positive, both in the column list here and
                // in the matching value below.
                if (I_udt_AH.AH_Data.AH_Entity_Id > 0)
                {
                    strSQL = strSQL + " AHI_Entity_ID, ";
                }

                strSQL = strSQL + " AHI_Created_At, AHI_Created_By ";
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                {
                    strSQL = strSQL + ",AHI_Relationship_No ";
                }

                strSQL = strSQL + " ) Values (";
                strSQL = strSQL + " " + I_udt_AH.AH_Data.AH_ID;
                strSQL = strSQL + ",'" + SqlText(I_udt_AH.AH_Data.AH_Doc_Type.Trim()) + "'" + ",'" + SqlText(I_udt_AH.AH_Data.AH_Doc_Id.Trim()) + "'";
                strSQL = strSQL + ",'" + I_udt_AH.AH_Data.AHI_Processed_YN + "'";
                strSQL = strSQL + ",''";

                if (I_udt_AH.AH_Data.AH_Entity_Id > 0)
                {
                    strSQL = strSQL + "," + I_udt_AH.AH_Data.AH_Entity_Id;
                }

                strSQL = strSQL + ", GetDate() ";
                strSQL = strSQL + ", '" + SqlText(UserID) + "'";
                // This is the second read of the capture setting. It must match the read for the
                // column list so the column and value counts line up.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("CaptureEBBSRelationshipNo", I_udt_AH.AH_Data.AH_Entity_Id, "").ToUpper().ToString().StartsWith("Y"))
                {
                    strSQL = strSQL + ",'" + SqlText(I_udt_AH.AH_Data.AH_Relationship_No) + "'";
                }

                strSQL = strSQL + ")";


                #endregion
                strSQL1 = strSQL;
                functionReturnValue = strSQL1;
            }
            catch (Exception ex)
            {
                functionReturnValue = null;
                throw ex;
            }
            return functionReturnValue;
        }
        #endregion

        /// <summary>
        /// Writes the ten doc type and number pairs of AH_Optinal_Field to Profile_Optional_Fields.
        /// Mode "I" inserts a new row keyed by AH_ID, and mode "E" updates the existing row for
        /// that AH_ID. There is no transaction handling here, and the result is whatever ExecuteSQL
        /// returns.
        /// </summary>
        internal bool AH_Optinal_Field_Inserted_Updated(Account_Holder I_udt_AH, string I_strInsertUpdateMode)
        {
            bool functionReturnValue = false;
            strSQL = new System.Text.StringBuilder();
            IFINIQDBAccess l_dbAccess = null;
            try
            {
                // l_dbAccess is always null at this point. So every call opens its own COMMON
                // accessor, and no caller accessor or transaction is used.
                if (l_dbAccess == null)
                {
                    l_dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN)Enum.Parse(typeof(DBN), "COMMON"));
                }
                // Modes are matched exactly and case-sensitively. Any other mode leaves the
                // builder empty, and an empty string is passed to ExecuteSQL.
                if (I_strInsertUpdateMode == "I")
                {
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Profile_Optional_Fields(");
                    strSQL.AppendLine(" AH_ID,Doc_Type_Id_1,Doc_Type_No_1,Doc_Type_Id_2,Doc_Type_No_2,Doc_Type_Id_3,Doc_Type_No_3,");
                    strSQL.AppendLine(" Doc_Type_Id_4,Doc_Type_No_4,Doc_Type_Id_5,Doc_Type_No_5,Doc_Type_Id_6,Doc_Type_No_6,Doc_Type_Id_7,Doc_Type_No_7,");
                    strSQL.AppendLine(" Doc_Type_Id_8,Doc_Type_No_8,Doc_Type_Id_9,Doc_Type_No_9,Doc_Type_Id_10,Doc_Type_No_10 ");
                    strSQL.AppendLine(" ) Values (");
                    strSQL.AppendLine(" " + I_udt_AH.AH_Data.AH_ID);
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_1) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_1) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_2) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_2) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_3) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_3) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_4) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_4) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_5) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_5) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_6) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_6) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_7) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_7) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_8) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_8) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_9) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_9) + "'");
                    strSQL.AppendLine(",'" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_10) + "','" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_10) + "'");
                    strSQL.AppendLine(")");
                }
                else if (I_strInsertUpdateMode == "E")
                {
                    strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Profile_Optional_Fields ");
                    strSQL.AppendLine(" SET ");
                    strSQL.AppendLine(" Doc_Type_Id_1 = '" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_1) + "',Doc_Type_No_1= '" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_1) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_2='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_2) + "',Doc_Type_No_2='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_2) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_3='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_3) + "',Doc_Type_No_3='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_3) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_4='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_4) + "',Doc_Type_No_4='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_4) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_5='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_5) + "',Doc_Type_No_5='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_5) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_6='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_6) + "',Doc_Type_No_6='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_6) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_7='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_7) + "',Doc_Type_No_7='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_7) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_8='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_8) + "',Doc_Type_No_8='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_8) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_9='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_9) + "',Doc_Type_No_9='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_9) + "'");
                    strSQL.AppendLine(",Doc_Type_Id_10='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_Id_10) + "',Doc_Type_No_10='" + SqlText(I_udt_AH.AH_Optinal_Field.Doc_Type_No_10) + "'");
                    strSQL.AppendLine(" WHERE AH_ID = " + I_udt_AH.AH_Data.AH_ID);
                }
                if (l_dbAccess.ExecuteSQL(strSQL.ToString()))
                {
                    functionReturnValue = true;
                }
                else
                {
                    functionReturnValue = false;
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown, so the false set here never reaches the caller.
                functionReturnValue = false;
                throw ex;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Convert.ToString on a null object gives an empty string, so null values are stored as
        /// ''. Each single quote is doubled so the text can sit inside a single-quoted SQL literal;
        /// for example, it's becomes it''s.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
