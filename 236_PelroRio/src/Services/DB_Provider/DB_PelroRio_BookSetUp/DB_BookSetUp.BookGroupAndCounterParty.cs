/*
 * Stores and removes book-group memberships and counterparty master records through database
 * accessors from PELRORIO_DB_FACTORY, and writes audit rows for book-group changes and for
 * counterparty inserts and updates. Book-group audits copy the live row out of book_group_details
 * with INSERT...SELECT, so they run after an insert and before a delete. Deleting a group walks
 * one level of child groups, deleting each master row and then its detail rows. Counterparty
 * methods read, insert, update and toggle the active flag, building SQL around the optional
 * columns that exist. All methods share the instance fields oConn and SQL, which nested calls
 * reassign, and rethrow failures as FaultException.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.PelroRio_BookSetUp;

namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{
    internal partial class DB_BookSetUp
    {
        /// <summary>
        /// Adds one book to a book group inside a transaction on the common database, then writes
        /// an "I" audit row on the same connection so both commit or roll back together. Returns
        /// true only when the insert and the audit both succeed. Any exception rolls back and is
        /// rethrown as a FaultException carrying the innermost message.
        /// </summary>
        internal bool DB_Insert_Update_Book_Group_Details(string I_Book_Group_Key,Int32 I_Book_Key,Int32 I_BookId, string I_BookName,Int32 I_Entity_Id, string I_App_User, string ip_address)
        {
            StringBuilder sbSql = new StringBuilder();
            IDbDataParameter[] arrpara = new IDbDataParameter[4];
            bool success = false;
            string tmp_Book_Key = string.Empty;
        
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The transaction is opened with OnErrorAction.RollBack before any SQL runs, so
                // the insert and the audit below share it.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                sbSql.AppendLine(" INSERT INTO book_group_details ");
                sbSql.AppendLine(" (BookId,Book_Key,Book_Group_Key,BookName) ");
                sbSql.AppendLine("  Values (@BookId,@Book_Key,@Book_Group_Key,@BookName)");
		   //***** This Book_Key is a string,Its starts from "B"--> in Book_Code,but in DB "1" 
                tmp_Book_Key = "B" + I_Book_Key.ToString();
                arrpara[0] = oConn.GetIntParameter("@BookId", I_BookId);
                arrpara[1] = oConn.GetINParameter("@Book_Key", tmp_Book_Key, DbType.String);
                arrpara[2] = oConn.GetINParameter("@Book_Group_Key", I_Book_Group_Key, DbType.String);
                arrpara[3] = oConn.GetINParameter("@BookName", I_BookName, DbType.String);

                // This is for Insert

                if (oConn.ExecuteSQL(sbSql.ToString(), arrpara))
                {
                    // The audit reads the row back from book_group_details by Book_Key, so it must
                    // run after the insert and receive the same prefixed key, e.g. I_Book_Key 12
                    // becomes "B12". Passing oConn keeps the uncommitted row visible to the audit
                    // and keeps the audit inside this transaction.
                    if (DB_Insert_Update_AuditTrail_Book_Group_Details(tmp_Book_Key, "I", ip_address, I_App_User, oConn))
                    {
                        success = true;
                    }
                    else
                    {
                        success = false;
                    }
                }
                else
                {
                    success = false;
                }

                // Commit only after both steps have succeeded; otherwise the inserted row is
                // rolled back, so no book is added without its audit entry.
                if (success)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack);
                }
                else
                    oConn.RollBackTransaction();

                return success;

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction();
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Appends one row to book_group_details_log that copies the current book_group_details row
        /// for I_Book_Key, tagged with action type, user, time, IP, an old/new flag and a per-key
        /// sequence number. When I_dbConn is given, the method works inside the caller's
        /// transaction and leaves the commit to the caller. Otherwise it opens its own accessor on
        /// the DCD database and its own transaction. Either way it assigns the shared oConn field.
        /// </summary>
        internal bool DB_Insert_Update_AuditTrail_Book_Group_Details(string I_Book_Key, string tmpIUDType, string ip_address, string sUser, IFINIQDBAccess I_dbConn = null)
        {
            DataTable dtSid = new DataTable("dtSid");
            string iseqId = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            StringBuilder sbSql1 = new StringBuilder();
            string oldnewflag = string.Empty;
            bool blnTC = false;
            IDbDataParameter[] arrdbpara = new IDbDataParameter[7];
            try
            {
                // blnTC records whether this method owns the transaction, and so whether it may
                // begin and end it.
                if (I_dbConn != null)
                {
                    blnTC = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnTC = true;
                }

                if (blnTC)
                {
                    oConn.BeginTransaction(OnErrorAction.RollBack);
                }

                // "U" tags the row as "N"; every other type, such as "I" or "D", tags it as "O".
                if (tmpIUDType == "U")
                {
                    oldnewflag = "N";
                }
                else
                {
                    oldnewflag = "O";
                }

                // Sequence_Id is one more than the number of log rows already held for this
                // Book_Key. With 3 earlier rows the new row gets "4"; with none it gets "1".
                sbSql.AppendLine(" select count(*) as 'Cnt' from " + PELRORIO_DBN.Instance().DCDDBName + "..book_group_details_log " + DB_Com_Methods.WNLC() + " where Book_Key= @Book_Key ");
                arrdbpara[0] = oConn.GetINParameter("@Book_Key", I_Book_Key.Trim(), DbType.String);
                dtSid = oConn.GetDataTable(sbSql.ToString(), arrdbpara);

                if (dtSid != null)
                {
                    if (dtSid.Rows.Count != 0)
                    {
                        // A null count, "0" or an empty string all start the sequence at "1". Any
                        // other count is parsed as a 64-bit number and incremented.
                        if (dtSid.Rows[0]["Cnt"] == null || dtSid.Rows[0]["Cnt"].ToString() == "0" || dtSid.Rows[0]["Cnt"].ToString() == "")
                        {
                            iseqId = "1";
                        }
                        else
                        {
                            iseqId = Convert.ToString(Convert.ToInt64(dtSid.Rows[0]["Cnt"]) + 1);
                        }
                    }
                }

                sbSql1.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..book_group_details_log ");
                sbSql1.AppendLine(" (Audit_Id,BookId,Book_Key,Book_Group_Key,BookName, ");
                sbSql1.AppendLine(" iudtype,audit_action_by,audit_action_at, ");
                sbSql1.AppendLine(" audit_misc1,audit_misc2,audit_misc3,audit_misc4,audit_misc5, ");
                sbSql1.AppendLine(" audit_ip,old_new_flag,Sequence_Id) ");
                // The log row is built by INSERT...SELECT from book_group_details, so no log row
                // is inserted when no details row matches the key. BookId, Book_Group_Key and
                // BookName come from the live row. Audit_Id comes from DB_Com_Methods.GetNextValue
                // and is spliced into the SQL text as a literal.
                sbSql1.AppendLine(" SELECT " + DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..book_group_details_Log", "Audit_Id").ToString() + ",BookId, @Book_Key,Book_Group_Key, BookName ");
                sbSql1.AppendLine(" ,@iudtype, @audit_action_by ,@audit_action_at");
                // All five audit_misc columns are written as empty strings.
                sbSql1.AppendLine(" ,'', '', '', '', '' ");
                sbSql1.AppendLine(" ,@audit_ip ,@old_new_flag, @Sequence_Id ");
                sbSql1.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..book_group_details " + DB_Com_Methods.WRLC() + " where Book_Key= @Book_Key ");

                // Slot 0 is built again because this array was already passed to the count query.
                arrdbpara[0] = oConn.GetINParameter("@Book_Key", I_Book_Key.Trim(), DbType.String);
                
                arrdbpara[1] = oConn.GetINParameter("@iudtype", tmpIUDType, DbType.String);
                arrdbpara[2] = oConn.GetINParameter("@audit_action_by", sUser, DbType.String);
                // The timestamp is sent as a string from Core_Date.PelroRioCurrentDateTime, not
                // taken from the database clock.
                arrdbpara[3] = oConn.GetINParameter("@audit_action_at", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                arrdbpara[4] = oConn.GetINParameter("@audit_ip", ip_address, DbType.String);
                arrdbpara[5] = oConn.GetINParameter("@old_new_flag", oldnewflag, DbType.String);
                arrdbpara[6] = oConn.GetINParameter("@Sequence_Id", iseqId, DbType.String);

                if (oConn.ExecuteSQL(sbSql1.ToString(), arrdbpara))
                {
                    if (blnTC)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack);
                    }

                    return true;

                }
                else
                {
                    if (blnTC)
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack);
                    }
                    return false;
                }

            }
            catch (Exception ex)
            {
                if (blnTC)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack);
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deletes a book group and its direct child groups for one entity, along with their
        /// book_group_details rows. Each child gets a "D" master audit, then its master row is
        /// deleted, then its details are removed. The parent group goes through the same three
        /// steps last.
        /// </summary>
        internal bool DB_Delete_Book_Group(string I_Book_Group_Key,long I_Entity_ID, string ip_address, string sUser)
        {
            // oConn is opened on the DCD database, so the unqualified book_group_master in the
            // delete statements resolves there.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            DataTable Dtb_SubGroup = new DataTable("SubGroup");
            IDbDataParameter[] arrdbpara = new IDbDataParameter[2];
            bool blnCommit = false;
            try
            {

                // Selects only groups whose parent key equals I_Book_Group_Key in the same entity,
                // so grandchildren are not reached by this query.
                SQL.AppendLine(" Select BGM.Book_Group_Key, BGM.Book_Group_Name,BGM.Book_Parent_Group_Key ");
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM " + DB_Com_Methods.WNLC() );
                SQL.AppendLine(" Where BGM.Book_Parent_Group_Key = @Book_Parent_Group_Key ");
                SQL.AppendLine(" And BGM.BG_Entity_Id= @BG_Entity_Id ");
                
                arrdbpara[0] = oConn.GetINParameter("@Book_Parent_Group_Key", I_Book_Group_Key.Trim(), DbType.String);
                arrdbpara[1] = oConn.GetINParameter("@BG_Entity_Id", I_Entity_ID.ToString(), DbType.String);

                Dtb_SubGroup = oConn.GetDataTable(SQL.ToString(), arrdbpara);
                SQL = new StringBuilder();
                SQL.AppendLine(" Delete From book_group_master Where ");
                SQL.AppendLine(" Book_Group_Key = @Book_Group_Key  AND BG_Entity_Id= @BG_Entity_Id");
                
                // The statement is captured as a string before the loop because
                // DB_Delete_Book_Group_Details, called inside the loop, replaces the shared SQL
                // builder.
                string deleteMaster = SQL.ToString();
                // A null or empty result skips the child loop, and the parent group is still
                // processed.
                if (Dtb_SubGroup != null && Dtb_SubGroup.Rows.Count != 0)
                {
                    foreach (DataRow dtr_Subgroup in Dtb_SubGroup.Rows)
                    {
                        // The master audit runs before the delete so it can still see the child
                        // row; its return value is not checked.
                        DB_Insert_Update_AuditTrail_Book_Group_Master(dtr_Subgroup["Book_Group_Key"].ToString(), I_Entity_ID.ToString(), "D", ip_address, sUser, null);
                        
                        // A fresh array is built for each child so the previous child's parameters
                        // are not reused.
                        arrdbpara = new IDbDataParameter[2];
                        arrdbpara[0] = oConn.GetINParameter("@Book_Group_Key", dtr_Subgroup["Book_Group_Key"].ToString(), DbType.String);
                        arrdbpara[1] = oConn.GetINParameter("@BG_Entity_Id",I_Entity_ID.ToString(), DbType.String);

                        if (oConn.ExecuteSQL(deleteMaster, arrdbpara))
                        {
                            // Removing details first writes an audit for every book in the child
                            // group, then deletes those books from book_group_details on the
                            // common database.
                            if (DB_Delete_Book_Group_Details(dtr_Subgroup["Book_Group_Key"].ToString(), ip_address, sUser))
                            {
                                blnCommit = true;
                            }
                            else
                            {
                                blnCommit = false;
                            }
                        }
                        else
                        {
                            blnCommit = false;
                        }
                    }
                }

                // The parent group follows the same order as each child: audit, master delete,
                // details removal.
                DB_Insert_Update_AuditTrail_Book_Group_Master(I_Book_Group_Key, I_Entity_ID.ToString(), "D", ip_address, sUser, null);
                SQL = new StringBuilder();
                SQL.AppendLine(" Delete From book_group_master Where ");
                SQL.AppendLine(" Book_Group_Key = @Book_Group_Key  AND BG_Entity_Id= @BG_Entity_Id");

                // Both slots of the last array in use are overwritten, so the loop's child key
                // does not carry over.
                arrdbpara[0] = oConn.GetINParameter("@Book_Group_Key", I_Book_Group_Key.Trim(), DbType.String);
                arrdbpara[1] = oConn.GetINParameter("@BG_Entity_Id", I_Entity_ID.ToString(), DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), arrdbpara))
                {
                    if (DB_Delete_Book_Group_Details(I_Book_Group_Key, ip_address, sUser))
                    {
                        blnCommit = true;
                    }
                    else
                    {
                        blnCommit = false;
                    }
                }
                else
                {
                    blnCommit = false;
                }

                if (blnCommit)
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {

                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                // Clearing the shared fields releases this call's references to the accessor and
                // the builder.
                SQL = null;
                oConn = null;

            }
        }

        /// <summary>
        /// Writes a "D" audit row for each book currently in the group, read from
        /// book_group_details on the common database; it deletes nothing. No connection is passed
        /// to the audit, so each call opens its own accessor and transaction, and oConn is replaced
        /// by that accessor. Returns true whenever no exception occurs, including for a group with
        /// no books.
        /// </summary>
        internal bool DB_Delete_Audit_Trail(string I_Book_Group_Key, string ip_address, string sUser)
        {
            DataTable Dtb_Book_Ins = new DataTable("Data");
    
            SQL = new StringBuilder();
            IDbDataParameter[] arrdbpara = new IDbDataParameter[1];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select * From book_group_details Where ");
                SQL.AppendLine(" Book_Group_Key = @Book_Group_Key ");

                arrdbpara = new IDbDataParameter[1];
                arrdbpara[0] = oConn.GetINParameter("@Book_Group_Key", I_Book_Group_Key, DbType.String);

                Dtb_Book_Ins = oConn.GetDataTable(SQL.ToString(), arrdbpara);

                // An empty result skips the loop, and true is still returned.
                foreach (DataRow dtr_Book in Dtb_Book_Ins.Rows)
                {
                    if (Dtb_Book_Ins.Rows.Count != 0)
                    {
                       DB_Insert_Update_AuditTrail_Book_Group_Details(dtr_Book["Book_Key"].ToString(), "D", ip_address, sUser);
                    }

                };
                return true;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Audits and then deletes every book_group_details row for the group. The order matters:
        /// the audit copies rows out of book_group_details, so deleting first would leave nothing
        /// to log. Returns false when the audit step or the delete reports failure.
        /// </summary>
        internal bool DB_Delete_Book_Group_Details(string I_Book_Group_Key, string ip_address, string sUser)
        {
            IDbDataParameter[] arrdbpara = new IDbDataParameter[1];
            try
            {
                if (DB_Delete_Audit_Trail(I_Book_Group_Key, ip_address, sUser))
                {
                    SQL = new StringBuilder();

                    // A new accessor on the common database is taken here because the audit step
                    // left oConn pointing at one on the DCD database.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    SQL.AppendLine(" Delete From book_group_details Where ");
                    SQL.AppendLine(" Book_Group_Key = @Book_Group_Key ");

                    arrdbpara = new IDbDataParameter[1];
                    arrdbpara[0] = oConn.GetINParameter("@Book_Group_Key", I_Book_Group_Key, DbType.String);
     
                    if (oConn.ExecuteSQL(SQL.ToString(), arrdbpara))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

       
        /// <summary>
        /// Removes one book from book_group_details by the key exactly as given; unlike the insert
        /// method, no "B" prefix is added here. The "D" audit is written first, on its own
        /// connection and transaction, so the row still exists to be copied. The audit's result
        /// does not stop the delete.
        /// </summary>
        internal bool DB_Delete_Book(string I_Book_Key,long I_Entity_ID, string ip_address, string sUser)
        {
            IDbDataParameter[] arrdbpara = new IDbDataParameter[1];
            DataTable Dtb_Book_Del = new DataTable("Book");
            
            try
            {

                

                DB_Insert_Update_AuditTrail_Book_Group_Details(I_Book_Key, "D", ip_address, sUser);
              
                SQL = new StringBuilder();
    
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Delete From book_group_details Where ");
                SQL.AppendLine(" Book_Key = @Book_Key ");

                arrdbpara = new IDbDataParameter[1];
                arrdbpara[0] = oConn.GetINParameter("@Book_Key", I_Book_Key, DbType.String);
     
                if (oConn.ExecuteSQL(SQL.ToString(), arrdbpara))
                {
                    return true;
                }
                else
                {
                    return false;
                }
                }
               
            
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                SQL = null;
                oConn = null;

            }
        }
        /// <summary>
        /// Lists the counterparties of one entity, ordered by name. The columns returned depend on
        /// entity configuration and on which optional columns exist in CounterParty_Master.
        /// </summary>
        internal DataTable DB_Read_CounterParty_Info(int I_EntityId, string product="")
        {
            string globalValue;
            string productbasedFetch;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


            SQL = new StringBuilder();
            IDbDataParameter[] arrdbpara = new IDbDataParameter[2];
            globalValue = String.Empty;
            productbasedFetch = String.Empty;


            try
            {
                // An empty config value becomes "N". Otherwise the flag is the value's second
                // character upper-cased, e.g. "xy" gives "Y". Only "Y" adds the two portfolio
                // columns, and a null value stays null, so it never matches.
                globalValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("capturesalesandtraderportfolioatcounterpartysetup", I_EntityId, "");

                if (globalValue != null)
                {
                    if (globalValue == "")
                    {
                        globalValue = "N";
                    }
                    else
                        globalValue = globalValue.Substring(1, 1).ToUpper();


                }
                // This separate setting is compared as a whole word, not by character.
                productbasedFetch= PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("Counterparty_productbased_fetch", I_EntityId, "");


                arrdbpara[0] = oConn.GetIntParameter("@CM_Entity_Id", I_EntityId);
                arrdbpara[1] = oConn.GetINParameter("@product", product, DbType.String);


                // A null Created_At is returned as '' so callers always get a value in that
                // column.
                SQL.AppendLine(" SELECT CM_Code, CM_Name, CM_Behaviour, Misc1, Created_By, (CASE WHEN Created_At IS NULL THEN '' ELSE Created_At END) Created_At, CM_ID, CM_Active_YN, Misc5,Verification_Status ");
                if (globalValue == "Y")
                {
                    SQL.AppendLine(" ,CM_Portfolio_Trader, CM_Portfolio_Sales ");
                }
                // Each optional column is selected only if it exists, so the same query runs on
                // schemas with or without it. Callers must not assume these columns are present in
                // the result.
                if(oConn.ColumnExists("CounterParty_Master", "Bloomberg_Code"))
                {
                    SQL.AppendLine(",Bloomberg_Code ");
                }
                if (oConn.ColumnExists("CounterParty_Master", "l_id"))
                {
                    SQL.AppendLine(",l_id ");
                }
                if (oConn.ColumnExists("CounterParty_Master", "Product_Type"))
                {
                    SQL.AppendLine(",Product_Type ");
                }
                if (oConn.ColumnExists("CounterParty_Master", "CM_Currency"))
                {
                    SQL.AppendLine(",CM_Currency ");
                }
                if (oConn.ColumnExists("CounterParty_Master", "CM_Location"))
                {
                    SQL.AppendLine(",CM_Location ");
                }
                SQL.AppendLine(" ,Updated_By,Updated_At FROM ");

                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE CM_Entity_Id IN ( @CM_Entity_Id) ");
                // Product filtering needs three things: the config set to "Y" or "YES" in any
                // case, an existing Product_Type column, and a product that is not blank,
                // "DEFAULT" or "ALL" in any case. For example, "yes" with product "FX" filters on
                // FX, while product "All" returns every product. @product is bound even when the
                // filter is not added.
                if (productbasedFetch.ToUpper()=="Y" || productbasedFetch.ToUpper() == "YES")
                {
                    if (oConn.ColumnExists("CounterParty_Master", "Product_Type") && !(product.Trim() == "") && !(product.ToUpper() == "DEFAULT") && !(product.ToUpper() == "ALL"))
                    {
                        SQL.AppendLine(" and Product_Type =@product ");
                    }
                }
                SQL.AppendLine(" ORDER BY CM_Name ");

                return oConn.GetDataTable(SQL.ToString(), arrdbpara);
            }
           catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Saves a counterparty: a CM_ID of 0 inserts a new row marked "New", and any other CM_ID
        /// updates the existing row. Both paths run in a transaction on the common database and
        /// call DB_Insert_Update_CountepartyAuditTrail. The insert path calls the audit once, after
        /// its commit. The update path calls the audit once before the update statement and once
        /// after it.
        /// </summary>
        internal bool DB_Insert_CounterParty_Info(CounterParty_Master I_udtCPTY, string sUser)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


            SQL = new StringBuilder();
            string globalValue = string.Empty;
            string tmpIUDType =string.Empty;
            IDbDataParameter[] arrdbpara = new IDbDataParameter[16];

            try
            {

                oConn.BeginTransaction(OnErrorAction.RollBack);
                // The flag is derived the same way as in the read: an empty value means "N",
                // otherwise the second character upper-cased is used, and "Y" adds the two
                // portfolio columns.
                globalValue = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("capturesalesandtraderportfolioatcounterpartysetup", I_udtCPTY.CM_Entity_Id, "");

                if (globalValue != null)
                {
                    if (globalValue == "")
                    {
                        globalValue = "N";
                    }
                    else
                        globalValue = globalValue.Substring(1, 1).ToUpper();


                }
                // The object's Verification_Status is overwritten with "New" before it is bound.
                if (I_udtCPTY.CM_ID == 0)
                {
                    I_udtCPTY.Verification_Status = "New";
                    SQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master ");
                    SQL.AppendLine(" (CM_ID,CM_Code,CM_Name,CM_Behaviour,CM_Active_YN,CM_Entity_ID");
                    SQL.AppendLine(" ,Created_At,Created_By,Misc1,Misc5");
                    if (globalValue == "Y")
                    {
                        SQL.AppendLine(" ,CM_Portfolio_Sales, CM_Portfolio_Trader ");
                    }
                    
                    // Column names here and the VALUES list below must be appended in the same
                    // order under the same ColumnExists checks, because values are matched to
                    // columns by position.
                    if (oConn.ColumnExists("CounterParty_Master", "Bloomberg_Code"))
                    {
                        SQL.AppendLine(",Bloomberg_Code ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "l_id"))
                    {
                        SQL.AppendLine(",l_id ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "Verification_Status"))
                    {
                        SQL.AppendLine(",Verification_Status ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "Product_Type"))
                    {
                        SQL.AppendLine(",Product_Type ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "CM_Currency"))
                    {
                        SQL.AppendLine(",CM_Currency ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "CM_Location"))
                    {
                        SQL.AppendLine(",CM_Location ");
                    }
                    SQL.AppendLine(" )");
                    // The new CM_ID from DB_Com_Methods.GetNextValue is written into the SQL text
                    // as a quoted literal, and Created_At takes the database clock through
                    // GetDate().
                    SQL.AppendLine(" VALUES ('" + DB_Com_Methods.GetNextValue(oConn, "Counterparty_Master", "CM_ID").ToString() + "',@CM_Code,@CM_Name");
                    SQL.AppendLine(" , @CM_Behaviour , @Active_YN_Flag , @CM_Entity_ID ");
                    SQL.AppendLine(" , GetDate() , @Created_By , @Misc1, @Misc5 ");
                    // The portfolio values follow Misc5, as their columns do.
                    if (globalValue == "Y")
                    {
                        SQL.AppendLine(" , @CM_Portfolio_Sales, @CM_Portfolio_Trader ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "Bloomberg_Code"))
                    {
                        SQL.AppendLine(",@Bloomberg_Code ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "l_id"))
                    {
                        SQL.AppendLine(",@l_id ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "Verification_Status"))
                    {
                        SQL.AppendLine(",@Verification_Status ");
                    }
                    // Null optional strings are replaced with "" before binding, so these
                    // parameters carry an empty value instead of null.
                    if (I_udtCPTY.Bloomberg_Code == null)
                    {
                        I_udtCPTY.Bloomberg_Code = "";
                    }
                    if (I_udtCPTY.L_Id == null)
                    {
                        I_udtCPTY.L_Id = "";
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "Product_Type"))
                    {
                        SQL.AppendLine(",@Product_Type ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "CM_Currency"))
                    {
                        SQL.AppendLine(",@CM_Currency ");
                    }
                    if (oConn.ColumnExists("CounterParty_Master", "CM_Location"))
                    {
                        SQL.AppendLine(",@CM_Location ");
                    }
                    if (I_udtCPTY.CM_Currency == null)
                    {
                        I_udtCPTY.CM_Currency = "";
                    }
                    if (I_udtCPTY.CM_Location == null)
                    {
                        I_udtCPTY.CM_Location = "";
                    }
                    SQL.AppendLine(" )");

                    // Every optional parameter is bound whether or not its column was added to the
                    // statement.
                    arrdbpara[0] = oConn.GetINParameter("@CM_Code", I_udtCPTY.CM_Code, DbType.String);
                    arrdbpara[1] = oConn.GetINParameter("@CM_Name", I_udtCPTY.CM_Name, DbType.String);
                    arrdbpara[2] = oConn.GetINParameter("@CM_Behaviour", I_udtCPTY.CM_Behaviour, DbType.String);
                    arrdbpara[3] = oConn.GetINParameter("@Active_YN_Flag", I_udtCPTY.CM_Active_YN, DbType.String);
                    arrdbpara[4] = oConn.GetIntParameter("@CM_Entity_Id", I_udtCPTY.CM_Entity_Id);
                    arrdbpara[5] = oConn.GetINParameter("@Created_By", sUser, DbType.String);
                    arrdbpara[6] = oConn.GetINParameter("@Misc1", I_udtCPTY.Misc1, DbType.String);
                    arrdbpara[7] = oConn.GetINParameter("@Misc5", I_udtCPTY.Misc5, DbType.String);
                    arrdbpara[8] = oConn.GetINParameter("@Bloomberg_Code", I_udtCPTY.Bloomberg_Code, DbType.String);
                    arrdbpara[9] = oConn.GetINParameter("@l_id", I_udtCPTY.L_Id, DbType.String);
                    arrdbpara[10] = oConn.GetINParameter("@Verification_Status", I_udtCPTY.Verification_Status, DbType.String);
                    arrdbpara[11] = oConn.GetINParameter("@CM_Currency", I_udtCPTY.CM_Currency, DbType.String);
                    arrdbpara[12] = oConn.GetINParameter("@CM_Location", I_udtCPTY.CM_Location, DbType.String);
                    if (globalValue == "Y")
                    {
                        arrdbpara[13] = oConn.GetINParameter("@CM_Portfolio_Sales", I_udtCPTY.CM_Portfolio_Sales, DbType.String);
                        arrdbpara[14] = oConn.GetINParameter("@CM_Portfolio_Trader", I_udtCPTY.CM_Portfolio_Trader, DbType.String);
                    }

                    arrdbpara[15] = oConn.GetINParameter("@Product_Type", I_udtCPTY.Product_Type, DbType.String);

                    // tmpIUDType chooses the execution and audit path below and is passed to the
                    // audit as the action type.
                    tmpIUDType = "I";

                }
                else
                {
                    tmpIUDType = "U";
                    // The update changes behaviour, verification status, Misc1 and Misc5, plus the
                    // portfolios when the flag is "Y". Code, name, entity and active flag are left
                    // untouched. Updated_* and Last_updated_* both get the current user and the
                    // database time.
                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master SET");
                    SQL.AppendLine(" CM_Behaviour = @CM_Behaviour ");
                    SQL.AppendLine(" ,Verification_Status = @Verification_Status ");
                    SQL.AppendLine(" ,Misc1 = @Misc1 ,Updated_At = GetDate(),Updated_By= @Created_By, Last_updated_At=GetDate(), Last_Updated_By=@Created_By ");
                    SQL.AppendLine(" ,Misc5 = @Misc5 ");
                    if (globalValue == "Y")
                    {
                        SQL.AppendLine(" ,CM_Portfolio_Sales = @CM_Portfolio_Sales ");
                        SQL.AppendLine(" ,CM_Portfolio_Trader = @CM_Portfolio_Trader ");
                    }
                    SQL.AppendLine("  WHERE CM_ID = @CM_ID ");

                    arrdbpara[0] = oConn.GetINParameter("@CM_Behaviour", I_udtCPTY.CM_Behaviour, DbType.String);
                    arrdbpara[1] = oConn.GetINParameter("@Created_By", sUser, DbType.String);
                    arrdbpara[2] = oConn.GetINParameter("@Misc1", I_udtCPTY.Misc1, DbType.String);
                    arrdbpara[3] = oConn.GetINParameter("@Misc5", I_udtCPTY.Misc5, DbType.String);
                    // CM_ID is bound as a string here, while the delete method binds it as an int.
                    arrdbpara[4] = oConn.GetINParameter("@CM_ID", I_udtCPTY.CM_ID.ToString(), DbType.String);
                    if (globalValue == "Y")
                    {
                        arrdbpara[5] = oConn.GetINParameter("@CM_Portfolio_Sales", I_udtCPTY.CM_Portfolio_Sales, DbType.String);
                        arrdbpara[6] = oConn.GetINParameter("@CM_Portfolio_Trader", I_udtCPTY.CM_Portfolio_Trader, DbType.String);
                    }
                    // Verification_Status must be non-null on the update path, since ToString is
                    // called on it.
                    arrdbpara[7] = oConn.GetINParameter("@Verification_Status", I_udtCPTY.Verification_Status.ToString(), DbType.String);



                    tmpIUDType = "U";

                }
                if (tmpIUDType == "I")
                {
                    // On insert, the statement is executed and committed first, and the audit
                    // follows.
                    if (oConn.ExecuteSQL(SQL.ToString(), arrdbpara))
                    {
                        oConn.CommitTransaction(OnErrorAction.RollBack);
                        SQL.Clear();

                        if (DB_Insert_Update_CountepartyAuditTrail(I_udtCPTY, tmpIUDType, sUser, "", null))
                        {
                            return true;

                        }
                        else
                        {
                            oConn.RollBackTransaction();
                            return false;

                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction();
                        return false;
                    }
                }
                else
                {
                    
                    // On update, the audit runs both before and after the update statement, and a
                    // failed first audit stops the update.
                    if (DB_Insert_Update_CountepartyAuditTrail(I_udtCPTY, tmpIUDType, sUser, "", null))
                    {
                        if (oConn.ExecuteSQL(SQL.ToString(), arrdbpara))
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack);
                            SQL.Clear();

                            if (DB_Insert_Update_CountepartyAuditTrail(I_udtCPTY, tmpIUDType, sUser, "", null))
                            {
                                return true;

                            }
                            else
                            {
                                oConn.RollBackTransaction();
                                return false;
                            }
                        }
                        else
                        {
                            oConn.RollBackTransaction();
                            return false;
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction();
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception rolls back and surfaces as a FaultException with the innermost
                // message.
                oConn.RollBackTransaction();
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                oConn = null;
                SQL = null;

            }
        }

        /// <summary>
        /// Flips a counterparty's active flag rather than removing the row. When
        /// I_strExistingActiveYN is "Y" after trimming, the row becomes "N"; any other value makes
        /// it "Y", so "Y " deactivates and "N" reactivates. CM_ID and entity must both match, so an
        /// id from another entity is not changed. Updated_By and Updated_At are stamped, and no
        /// audit row is written.
        /// </summary>
        internal bool DB_Delete_CounterParty_Info(string I_strExistingActiveYN, int intSelCP, int I_EntityId, string sUser)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            SQL = new StringBuilder();
            IDbDataParameter[] arrdbpara = new IDbDataParameter[3];


            try
            {

                oConn.BeginTransaction(OnErrorAction.RollBack);

                if (I_strExistingActiveYN.Trim() != "" && I_strExistingActiveYN.Trim() == "Y")
                {
                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master SET CM_Active_YN = 'N',Updated_At = GetDate(),Updated_By= @Updated_By ");
                }
                else
                {
                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master SET CM_Active_YN = 'Y',Updated_At = GetDate(),Updated_By= @Updated_By ");

                }

                SQL.AppendLine(" WHERE CM_ID = @CM_ID ");
                SQL.AppendLine(" AND CM_Entity_Id IN ( @CM_Entity_Id  )");


                arrdbpara[0] = oConn.GetINParameter("@Updated_By", sUser, DbType.String);
                arrdbpara[1] = oConn.GetIntParameter("@CM_ID", intSelCP);
                arrdbpara[2] = oConn.GetIntParameter("@CM_Entity_Id", I_EntityId);

                if (oConn.ExecuteSQL(SQL.ToString(), arrdbpara))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return false;
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction();
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {

                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns PM_Code for every Portfolio_Master row of type 'TRADER'; the query takes no
        /// parameters.
        /// </summary>
        internal DataTable DB_Get_Trader_Portfolio()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            try
            {
                SQL.AppendLine(" SELECT PM_Code From " + PELRORIO_DBN.Instance().CommonDBName + "..Portfolio_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE PM_Type = 'TRADER'");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }

        /// <summary>
        /// Works like the trader lookup, but for portfolios of type 'SALES'.
        /// </summary>
        internal DataTable DB_Get_Sales_Portfolio()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQL = new StringBuilder();
            try
            {
                SQL.AppendLine(" SELECT PM_Code From " + PELRORIO_DBN.Instance().CommonDBName + "..Portfolio_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine("WHERE PM_Type = 'SALES'");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }
    }
}
