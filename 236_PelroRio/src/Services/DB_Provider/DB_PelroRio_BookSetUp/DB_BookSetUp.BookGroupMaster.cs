/*
 * Reads and writes book and book-group data, and writes audit rows for changes to book groups and
 * login-to-book mappings. Each lookup method gets an accessor for the DCD database, builds a
 * SELECT and returns the resulting DataTable. Any failure is rethrown as a FaultException carrying
 * the innermost exception's message. DB_Insert_Update_Book_Group_Master opens a transaction,
 * inserts or updates a group row, then calls DB_Insert_Update_AuditTrail_Book_Group_Master with
 * the same accessor, so the log row is written inside that transaction and both commit or roll
 * back together. The two audit methods start and end their own transaction only when no accessor
 * is passed in. Every method assigns the shared oConn field, so each one works through the
 * accessor it last placed there.
 */
using System;
using System.Data;
using System.Text;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.PelroRio_BookSetUp;
namespace PelroRio.Services.DB_Provider.DB_PelroRio_BookSetUp
{
    partial class DB_BookSetUp
    {
        #region Variables
        #endregion

        #region DB Methods

        /// <summary>
        /// Method to DB function for AuditTrail
        /// </summary>
        /// <param name="varVal">LBM_BookID and LBM_LoginID ded book and login Audit</param>
        /// <remarks> Query SQL</remarks>
        internal bool DB_Login_Book_Map_AuditTrail(string I_IUDType, string I_LBM_BookID, string I_LBM_LoginID, IFINIQDBAccess I_dbConn, string ip_address, string UserID)
        {
            // dtSSId is reused. It first holds the max-sequence lookup, then the current
            // Login_Book_Map rows whose values are copied into the log.
            DataTable dtSSId = new DataTable();
            // Status is true only when this method created the accessor itself. It decides whether
            // this method begins, commits and rolls back the transaction, so a caller that passes
            // its own accessor keeps control of its own transaction.
            bool Status = false;
            bool Result = false;
            string SeqId = string.Empty;
            StringBuilder QRY = new StringBuilder();
            StringBuilder SQL = new StringBuilder();
            StringBuilder SQLInsert = new StringBuilder();
            StringBuilder SQLMap_Log = new StringBuilder();
            IDbDataParameter[] dbParams = new IDbDataParameter[4];
            try
            {
                // A caller-supplied accessor is used as is and Status stays false. Otherwise a new
                // accessor for the definition database is created and this method owns the
                // transaction.
                if (I_dbConn != null)
                {
                    Status = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                    Status = true;
                }
                // When the log table does not exist, the method returns true without writing
                // anything. This happens before any transaction is begun, so there is nothing to
                // roll back.
                if (!oConn.IsTableExists("Login_Book_Map_Log"))
                {
                    return true;
                }

                if (Status)
                {
                    oConn.BeginTransaction(OnErrorAction.DoNothing);
                }

                dtSSId = new DataTable();
                // Insert always starts the sequence at "1". Update and delete take the highest
                // SequenceId already logged for the book/login pair plus one. Any other type
                // leaves SeqId empty.
                if ((I_IUDType.Trim() == "I"))
                {
                    SeqId = "1";
                }
                else if (I_IUDType.Trim() == "U" || I_IUDType.Trim() == "D")
                {
                    // If either id is null, the lookup is skipped and SeqId stays empty. The SQL
                    // text then stays empty, and the delete loop below re-runs that text.
                    if (I_LBM_BookID != null && I_LBM_LoginID != null)
                    {
                        // This text is kept in SQL so the delete branch can run it again for each
                        // mapping row, using that row's own book and login ids.
                        SQL.AppendLine(" SELECT MAX(SequenceId) AS 'Cnt' FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_Map_Log WHERE 1=1 ");
                        SQL.AppendLine(" AND LBM_BookID = @LBM_BookID ");
                        SQL.AppendLine(" And LBM_LoginID = @LBM_LoginID ");
                        dbParams = new IDbDataParameter[2];
                        dbParams[0] = oConn.GetINParameter("@LBM_BookId", I_LBM_BookID, DbType.String);
                        dbParams[1] = oConn.GetINParameter("@LBM_LoginID", I_LBM_LoginID, DbType.String);
                        dtSSId = oConn.GetDataTable(SQL.ToString(), dbParams);

                        if (dtSSId.Rows.Count != 0)
                        {
                            // NULL comes back when the pair has no log rows yet. NULL, 0 and empty
                            // all restart the sequence at "1".
                            if (dtSSId.Rows[0]["Cnt"] == DBNull.Value || (dtSSId.Rows[0]["Cnt"].ToString() == "0") || (dtSSId.Rows[0]["Cnt"].ToString() == ""))
                            {
                                SeqId = "1";
                            }
                            else
                            {
                                // Example: MAX(SequenceId) = 4 gives SeqId "5". The value is
                                // parsed as Int64, so a non-numeric column value throws and is
                                // caught below.
                                SeqId = Convert.ToString(Convert.ToInt64(dtSSId.Rows[0]["Cnt"]) + 1);
                            }
                        }
                    }
                }

                /* Fetching Existing Record in the Main Table Starts here */
                SQLMap_Log.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_BooK_Map " + DB_Com_Methods.WNLC() + " WHERE 1=1 ");
                // A filter is appended only for an id that is not blank. A blank id drops that
                // condition, so the select can return several mapping rows, for example every book
                // mapped to one login when only the login is given. Both parameters are still
                // bound below even when a condition is absent.
                if ((I_LBM_BookID != null) && (I_LBM_BookID.Trim().Length > 0))
                {
                    SQLMap_Log.AppendLine(" AND LBM_BookID= @LBM_BookID ");
                }
                if ((I_LBM_LoginID != null) && (I_LBM_LoginID.Trim().Length > 0))
                {
                    SQLMap_Log.AppendLine(" AND LBM_LoginID= @LBM_LoginID ");
                }
                dbParams = new IDbDataParameter[2];
                dbParams[0] = oConn.GetINParameter("@LBM_BookId", I_LBM_BookID, DbType.String);
                dbParams[1] = oConn.GetINParameter("@LBM_LoginID", I_LBM_LoginID, DbType.String);
                // From here on, dtSSId holds the current mapping rows. These rows are the source
                // of the logged values, not the sequence result.
                dtSSId = oConn.GetDataTable(SQLMap_Log.ToString(), dbParams);

                /* Fetching Existing Record in the Main Table Ends here */
                /* Insert  the Existing Record into the Audit Table  Starts Here */
                QRY = new StringBuilder();
                // SQLInsert holds the column list shared by both branches. The first column name
                // is chosen by which audit key column the log table actually has.
                SQLInsert.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_map_Log (");
                // Tables with an AuditId column use that name. Any other table is assumed to use
                // Audit_Id. The same check decides which column GetNextValue reads below.
                if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "Login_Book_Map_Log", "AuditId"))
                {
                    SQLInsert.AppendLine(" AuditId ");
                }
                else
                {
                    SQLInsert.AppendLine(" Audit_Id ");
                }
                SQLInsert.AppendLine("   ,LBM_ID	,LBM_LoginID,LBM_BookId,LBM_Entity_Id,Misc1,");
                SQLInsert.AppendLine(" Misc2,Misc3,IUDType,Old_New_Flag ,SequenceId,AuditMisc1,");
                SQLInsert.AppendLine(" AuditMisc2,AuditMisc3,AuditMisc4,AuditMisc5,AuditIp,Audit_Action_By,");
                SQLInsert.AppendLine(" Audit_Action_At ) ");
                // When no mapping row matches, nothing is logged and Result stays false. The
                // method then returns false and, if it owns the transaction, rolls it back.
                if ((dtSSId != null) && (dtSSId.Rows.Count > 0))
                {
                    // An insert logs only the first matched row, with IUDType 'I', Old_New_Flag
                    // 'N' and the sequence computed above. An update type matches neither branch,
                    // so for "U" no row is written and Result stays false.
                    if (I_IUDType == "I")
                    {
                        // The next audit key comes from GetNextValue on the log table and is
                        // written into the SQL text as a literal. All other values go in as bound
                        // parameters.
                        QRY.AppendLine(SQLInsert + " VALUES (");
                        if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "Login_Book_Map_Log", "AuditId"))
                        {
                            QRY.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_map_Log", "AuditId").ToString() + "");
                        }
                        else
                        {
                            QRY.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_map_Log", "Audit_Id").ToString() + "");
                        }
                        QRY.AppendLine(" , @LBM_ID ,@LBM_LoginID,@LBM_BookId,@LBM_Entity_Id,@Misc1,");
                        QRY.AppendLine(" @Misc2,@Misc3,'I','N',@SequenceId,'',");
                        QRY.AppendLine(" '','','','',@AuditIp,@Audit_Action_By,");
                        QRY.AppendLine(" @Audit_Action_At ) ");
                        dbParams = new IDbDataParameter[11];
                        // Values from the mapping row are converted with ToString, so a DBNull
                        // column is logged as an empty string.
                        dbParams[0] = oConn.GetINParameter("@LBM_ID", dtSSId.Rows[0]["LBM_ID"].ToString(), DbType.String);
                        dbParams[1] = oConn.GetINParameter("@LBM_LoginID", dtSSId.Rows[0]["LBM_LoginID"].ToString(), DbType.String);
                        dbParams[2] = oConn.GetINParameter("@LBM_BooKID", dtSSId.Rows[0]["LBM_BooKID"].ToString(), DbType.String);
                        dbParams[3] = oConn.GetINParameter("@LBM_Entity_ID", dtSSId.Rows[0]["LBM_Entity_ID"].ToString(), DbType.String);
                        dbParams[4] = oConn.GetINParameter("@Misc1", dtSSId.Rows[0]["Misc1"].ToString(), DbType.String);
                        dbParams[5] = oConn.GetINParameter("@Misc2", dtSSId.Rows[0]["Misc2"].ToString(), DbType.String);
                        dbParams[6] = oConn.GetINParameter("@Misc3", dtSSId.Rows[0]["Misc3"].ToString(), DbType.String);
                        dbParams[7] = oConn.GetINParameter("@SequenceId", SeqId, DbType.String);
                        dbParams[8] = oConn.GetINParameter("@AuditIp", ip_address, DbType.String);
                        dbParams[9] = oConn.GetINParameter("@Audit_Action_By", UserID, DbType.String);
                        // The action time is passed as the string returned by
                        // Core_Date.PelroRioCurrentDateTime.
                        dbParams[10] = oConn.GetINParameter("@Audit_Action_At", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                        // Result follows the outcome reported by ExecuteSQL for this single
                        // statement.
                        if (oConn.ExecuteSQL(QRY.ToString(), dbParams))
                        {
                            Result = true;
                        }
                        else
                        {
                            Result = false;
                        }
                    }
                    else if (I_IUDType == "D")
                    {
                        // For each row, the sequence is recomputed by re-running the MAX query
                        // with that row's own ids, so each pair gets its own next number. Example:
                        // row A has max 2 and gets "3"; row B has no history and gets "1".
                        foreach (DataRow dr in dtSSId.Rows)
                        {
                            QRY = new StringBuilder();
                            DataTable SeqSS = new DataTable();
                            dbParams = new IDbDataParameter[2];
                            dbParams[0] = oConn.GetINParameter("@LBM_BookId", DB_Com_Methods.Get_Record_Value(dr, "LBM_BooKID"), DbType.String);
                            dbParams[1] = oConn.GetINParameter("@LBM_LoginID", DB_Com_Methods.Get_Record_Value(dr, "LBM_LoginID"), DbType.String);
                            SeqSS = oConn.GetDataTable(SQL.ToString(), dbParams);
                            // If the query returns no row, SeqId keeps the value from the previous
                            // row or from the lookup above.
                            if (SeqSS.Rows.Count != 0)
                            {
                                if (SeqSS.Rows[0]["Cnt"] == DBNull.Value || (SeqSS.Rows[0]["Cnt"].ToString() == "0") || (SeqSS.Rows[0]["Cnt"].ToString() == ""))
                                {
                                    SeqId = "1";
                                }
                                else
                                {
                                    SeqId = Convert.ToString(Convert.ToInt64(SeqSS.Rows[0]["Cnt"]) + 1);
                                }
                            }
                            // Each pass builds a fresh statement from the shared SQLInsert column
                            // list, with its own audit key.
                            QRY.AppendLine(SQLInsert + " VALUES (");
                            if (oConn.ColumnExists(PELRORIO_DBN.Instance().DefinitionDBName, "Login_Book_Map_Log", "AuditId"))
                            {
                                QRY.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_map_Log", "AuditId").ToString() + "");
                            }
                            else
                            {
                                QRY.AppendLine(DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DefinitionDBName + "..Login_Book_map_Log", "Audit_Id").ToString() + "");
                            }
                            QRY.AppendLine(", @LBM_ID ,@LBM_LoginID,@LBM_BookId,@LBM_Entity_Id,@Misc1,");
                            QRY.AppendLine(" @Misc2,@Misc3,'D','O',@SequenceId,'',");
                            QRY.AppendLine(" '','','','',@AuditIp,@Audit_Action_By,");
                            QRY.AppendLine(" @Audit_Action_At ) ");
                            dbParams = new IDbDataParameter[11];
                            // Get_Record_Value reads each column from the current loop row rather
                            // than from the first row.
                            dbParams[0] = oConn.GetINParameter("@LBM_ID", DB_Com_Methods.Get_Record_Value(dr, "LBM_ID"), DbType.String);
                            dbParams[1] = oConn.GetINParameter("@LBM_LoginID", DB_Com_Methods.Get_Record_Value(dr, "LBM_LoginID"), DbType.String);
                            dbParams[2] = oConn.GetINParameter("@LBM_BooKID", DB_Com_Methods.Get_Record_Value(dr, "LBM_BooKID"), DbType.String);
                            dbParams[3] = oConn.GetINParameter("@LBM_Entity_ID", DB_Com_Methods.Get_Record_Value(dr, "LBM_Entity_ID"), DbType.String);
                            dbParams[4] = oConn.GetINParameter("@Misc1", DB_Com_Methods.Get_Record_Value(dr, "Misc1"), DbType.String);
                            dbParams[5] = oConn.GetINParameter("@Misc2", DB_Com_Methods.Get_Record_Value(dr, "Misc2"), DbType.String);
                            dbParams[6] = oConn.GetINParameter("@Misc3", DB_Com_Methods.Get_Record_Value(dr, "Misc3"), DbType.String);
                            dbParams[7] = oConn.GetINParameter("@SequenceId", SeqId, DbType.String);
                            dbParams[8] = oConn.GetINParameter("@AuditIp", ip_address, DbType.String);
                            dbParams[9] = oConn.GetINParameter("@Audit_Action_By", UserID, DbType.String);
                            dbParams[10] = oConn.GetINParameter("@Audit_Action_At", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                            if (oConn.ExecuteSQL(QRY.ToString(), dbParams))
                            {
                                Result = true;
                            }
                            else
                            {
                                Result = false;
                            }
                        }
                    }
                }
                // The commit or rollback happens only when this method owns the transaction. A
                // caller-supplied accessor is left with its transaction open, and the caller gets
                // only the returned bool.
                if (Result)
                {
                    if (Status)
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    return true;
                }
                else
                {
                    if (Status)
                    {
                        oConn.RollBackTransaction(true);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // On any exception, an owned transaction is rolled back and the error is rethrown
                // as a FaultException. With a caller's accessor, the rollback is left to the
                // caller.
                if (Status)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Method to DB function for Get BookName and BookId
        /// </summary>
        /// <param name="varVal">I_Entity_ID Entity Id</param>
        /// <remarks> Query SQL</remarks>
        internal DataTable DB_Get_Book_Details(long I_Entity_ID)
        {
            // Each lookup gets a new DCD accessor and stores it in oConn, replacing the accessor
            // the previous call left there. It runs no transaction.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            try
            {
                SQL.AppendLine(" SELECT BD.BookName, BD.BookId ");
                // A comma join with the WHERE condition below works as an inner join. Only books
                // that have a BookMisc row are returned.
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE BD.BookId = BM.BookId ");
                // The entity id is a long, formatted straight into the text as a single value
                // inside IN.
                SQL.AppendLine(" AND BD.Book_entity_Id in ( " + I_Entity_ID.ToString() + " )");
                SQL.AppendLine(" ORDER BY BD.BookName ");

                // Rows come back ordered by BookName. When the entity has no books, the table is
                // empty.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to DB function for Book list
        /// </summary>
        /// <param name="varVal">BookName and Entity Id</param>
        /// <remarks> Query SQL</remarks>
        internal DataTable DB_Get_Find_Book_List(long I_Entity_ID, string BookName)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            IDbDataParameter[] dbParams = new IDbDataParameter[1];
            try
            {
                SQL.AppendLine(" SELECT BD.BookName, BD.BookId ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE BD.BookId = BM.BookId ");
                SQL.AppendLine(" AND BD.Book_entity_Id in ( " + I_Entity_ID.ToString() + " )");
                // This is a substring match on the name, limited to rows with BookActivationFlag =
                // 0. Example: "Eq" matches "Equity A" and "Global Eq".
                SQL.AppendLine("  AND BD.BookName LIKE '%' + @BookName + '%' AND BookActivationFlag = 0");
                SQL.AppendLine(" ORDER BY BD.BookName ");
                // A null name is bound as an empty string, giving '%%', which matches every name
                // for the entity.
                dbParams[0] = oConn.GetINParameter("@BookName", BookName ?? string.Empty, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), dbParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to DB function for Get Book Group Table
        /// </summary>
        /// <param name="varVal">I_Entity_ID Entity Id</param>
        /// <remarks> Query SQL</remarks>
        internal DataTable DB_Get_Book_Group_Details(long I_Entity_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            try
            {
                SQL.AppendLine(" SELECT BGM.Book_Group_Key, BGM.Book_Group_Name,BGM.Book_Parent_Group_Key");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM " + DB_Com_Methods.WNLC());
                // This keeps only top-level groups. ISNULL makes a NULL parent key and an
                // empty-string parent key both count as having no parent.
                SQL.AppendLine(" WHERE ISNULL(BGM.Book_Parent_Group_Key, '') = '' ");
                SQL.AppendLine(" AND BGM.BG_Entity_Id=" + I_Entity_ID.ToString());
                SQL.AppendLine(" ORDER BY BGM.Book_Group_Name, BGM.Book_Group_Key, BGM.Book_Parent_Group_Key ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to DB function for Book Group List
        /// </summary>
        /// <param name="varVal">I_Entity_ID Entity Id</param>
        /// <remarks> Query SQL</remarks>
        internal DataTable DB_Get_All_Mapped_Books_Of_Book_Group(long I_Entity_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            try
            {
                SQL.AppendLine(" SELECT BGM.Book_Group_Key, BGM.Book_Group_Name,BGM.Book_Parent_Group_Key, BGD.Book_key,BGD.BookName ,BGD.BookId ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Details BGD " + DB_Com_Methods.WNLC());
                // This is an inner join, so groups with no books are absent. There is one row per
                // group-book pair, so a group with three books appears three times.
                SQL.AppendLine(" WHERE BGM.Book_Group_key=BGD.Book_Group_Key ");
                SQL.AppendLine(" AND BGM.BG_Entity_Id=" + I_Entity_ID.ToString());
                // Rows are sorted by group name and then by book name, which keeps each group's
                // books together.
                SQL.AppendLine(" Order By BGM.Book_Group_Name, BGD.BookName,BGM.Book_Group_Key,BGM.Book_Parent_Group_Key ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to DB function for Mapped Book sub Group
        /// </summary>
        /// <param name="varVal">I_Entity_ID Entity Id</param>
        /// <remarks> Query SQL</remarks>
        internal DataTable DB_Get_All_Mapped_Sub_Book_Groups(long I_Entity_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            try
            {
                SQL.AppendLine(" SELECT BGM.Book_Group_Key, BGM.Book_Group_Name,BGM.Book_Parent_Group_Key");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM " + DB_Com_Methods.WNLC());
                // This is the counterpart of the top-level query: only groups whose parent key is
                // neither NULL nor empty are returned. With no ORDER BY, the row order is left to
                // the database.
                SQL.AppendLine(" WHERE ISNULL(BGM.Book_Parent_Group_Key, '') != '' ");
                SQL.AppendLine(" AND BGM.BG_Entity_Id=" + I_Entity_ID.ToString());

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to DB function for Book Group List
        /// </summary>
        /// <param name="varVal">I_Entity_ID Entity Id and (param:BookGrpName)Book Book Group Name</param>
        /// <remarks> Query SQL</remarks>
        internal DataTable DB_Get_FindBookGroup(long I_Entity_ID, string BookGrpName)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            IDbDataParameter[] dbParams = new IDbDataParameter[1];
            try
            {
                SQL.AppendLine(" SELECT BGM.Book_Group_Key, BGM.Book_Group_Name,BGM.Book_Parent_Group_Key");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM " + DB_Com_Methods.WNLC());
                // There is no parent-key filter, so top-level groups and sub-groups both match on
                // the name substring.
                SQL.AppendLine(" WHERE BGM.BG_Entity_Id=" + I_Entity_ID.ToString() + "AND Book_Group_Name LIKE '%' + @BookGrpName + '%'");
                // A null name is bound as an empty string, which matches every group of the
                // entity.
                dbParams[0] = oConn.GetINParameter("@BookGrpName", BookGrpName ?? string.Empty, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), dbParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to for valid book Check
        /// </summary>
        /// <param name="I_BookGroup">Book Group Name</param>
        /// <param name="I_BookName">Book Name</param>
        /// <param name="I_Parameter">BG = Book Group Name or B = Book</param>
        /// <param name="I_Entity_Id">I_Entity_ID</param>
        /// <remarks> Query SQL</remarks>
        internal bool DB_IsBookOrGroupExists(string I_BookGroup, string I_BookName, string I_Parameter, long I_Entity_Id)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            SQL = new StringBuilder();
            // oDT is not used. The row count comes straight from the DataTable that GetDataTable
            // returns below.
            DataTable oDT = new DataTable("Test");
            bool Return = false;
            try
            {
                // I_Parameter is trimmed and upper-cased, so " bg" selects the group check. "BG"
                // checks whether the group name exists in the entity. "B" checks whether that book
                // name is mapped under that group name.
                if (I_Parameter.Trim().ToUpper() == "BG")
                {
                    SQL.AppendLine(" SELECT Book_Group_Name FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master " + DB_Com_Methods.WNLC());
                    // The names pass through Core_String.gFixSQLString and are placed inside
                    // quoted literals. The entity id is written as a quoted string.
                    SQL.AppendLine(" WHERE Book_Group_Name='" + Core_String.gFixSQLString(I_BookGroup) + "'");
                    SQL.AppendLine(" AND BG_Entity_Id = '" + I_Entity_Id.ToString() + "'");
                }
                else if (I_Parameter.Trim().ToUpper() == "B")
                {
                    SQL.AppendLine(" SELECT BGM.Book_Group_Name FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Details BGD " + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM " + DB_Com_Methods.WNLC());
                    SQL.AppendLine(" WHERE Book_Group_Name='" + Core_String.gFixSQLString(I_BookGroup) + "' AND BookName ='" + Core_String.gFixSQLString(I_BookName) + "'");
                    // The join to Book_Group_Master lets the book check match on group name and
                    // entity, which the details table is not filtered on here.
                    SQL.AppendLine(" AND BGD.Book_Group_Key = BGM.Book_Group_Key");
                    SQL.AppendLine(" AND BG_Entity_Id = '" + I_Entity_Id.ToString() + "'");
                }


                // Any matching row counts as existing. Two groups with the same name still give
                // true.
                if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                {
                    Return = true;
                }
                else
                {
                    Return = false;
                }
                return Return;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Method to Insert and Update Book Details to Database
        /// </summary>
        /// <param name="I_udtBookGroup">Book Group</param>
        /// <remarks> Query SQL</remarks>
        internal bool DB_Insert_Update_Book_Group_Master(Book_Group I_IudPreImage, PelroRio_Enum.InsertUpdateOption I_Option, Book_Group I_udtBookGroup, String ip_address, String sUser)
        {
            string IUDType = string.Empty;
            IDbDataParameter[] dbParams = new IDbDataParameter[4];
            bool Return = false;
            try
            {
                // This method always owns the transaction. The same accessor is handed to the
                // audit call so both writes share it.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                // The option picks the statement, and IUDType records which one was used for the
                // log. An update is keyed on Book_Group_Key and leaves BG_Entity_Id unchanged,
                // although that parameter is still bound.
                if (I_Option == PelroRio_Enum.InsertUpdateOption.optInsert)
                {
                    SQL = new System.Text.StringBuilder();
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..book_group_master ( ");
                    SQL.AppendLine(" Book_Group_Key, Book_Group_Name,BG_Entity_Id,Book_Parent_Group_Key ) ");
                    SQL.AppendLine(" values(@Book_Group_Key ,@Book_Group_Name ,@BG_Entity_Id ,@Book_Parent_Group_Key) ");
                    IUDType = "I";
                }
                else if (I_Option == PelroRio_Enum.InsertUpdateOption.optUpdate)
                {
                    SQL = new System.Text.StringBuilder();
                    SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().DCDDBName + "..book_group_master set ");
                    SQL.AppendLine(" Book_Group_Name= @Book_Group_Name ");
                    SQL.AppendLine(",Book_Parent_Group_Key= @Book_Parent_Group_Key ");
                    SQL.AppendLine(" Where Book_Group_Key= @Book_Group_Key");
                    IUDType = "U";
                }

                // The same four parameters serve both the insert and the update statement.
                dbParams[0] = oConn.GetINParameter("@Book_Group_Key", I_udtBookGroup.Book_Group_Key, DbType.String);
                // This value goes in as a bound parameter, so the trimmed name is stored as given.
                dbParams[1] = oConn.GetINParameter("@Book_Group_Name", I_udtBookGroup.Book_Group_Name.Trim(), DbType.String);
                dbParams[2] = oConn.GetINParameter("@BG_Entity_Id", I_udtBookGroup.BG_Entity_Id.ToString(), DbType.String);
                // The parent key is passed as given; an empty value marks a top-level group for
                // the lookups above.
                dbParams[3] = oConn.GetINParameter("@Book_Parent_Group_Key", I_udtBookGroup.Book_Parent_Group_key, DbType.String);
                // The audit row is written only after the main statement succeeds. It copies the
                // row just saved, so it records the values after the change.
                if (oConn.ExecuteSQL(SQL.ToString(), dbParams))
                {
                    // Passing oConn makes the audit method see a supplied accessor. It then
                    // neither commits nor rolls back, and the outcome below covers both writes.
                    if (DB_Insert_Update_AuditTrail_Book_Group_Master(I_udtBookGroup.Book_Group_Key, I_udtBookGroup.BG_Entity_Id.ToString(), IUDType, ip_address, sUser, oConn))
                    {
                        Return = true;
                    }
                    else
                    {
                        Return = false;
                    }
                }
                else
                {
                    Return = false;
                }
                // The commit happens only when both the group write and its log row succeeded.
                // Otherwise the whole transaction is rolled back, so the group change is not kept
                // without its log row.
                if (Return)
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one rethrown by the audit call, rolls back the
                // transaction before it is rethrown as a FaultException.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Copies the current book_group_master row for a key into book_group_master_log, with the
        /// next audit id and a per-key sequence number. When no accessor is passed, the method
        /// creates one and runs its own transaction.
        /// </summary>
        internal bool DB_Insert_Update_AuditTrail_Book_Group_Master(string I_Book_Group_Key, string I_Entity_Id, String tmpIUDType, String ip_address, String sUser, IFINIQDBAccess I_dbConn = null)
        {
            DataTable dtSSId = new DataTable("SSId");
            string SeqId = string.Empty;
            StringBuilder QRY = new StringBuilder();
            StringBuilder QRY1 = new StringBuilder();
            string strOldNewFlag;
            bool Status = false;
            IDbDataParameter[] dbParams = new IDbDataParameter[8];
            try
            {
                if (I_dbConn != null)
                {
                    Status = false;
                    oConn = I_dbConn;
                }
                else
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    Status = true;
                }

                if (Status)
                {
                    oConn.BeginTransaction(OnErrorAction.DoNothing);
                }
                // Old_New_Flag is "N" only for type "U" after trimming. Every other type,
                // including "I", gets "O".
                if (tmpIUDType.Trim() == "U")
                {
                    strOldNewFlag = "N";
                }
                else
                {
                    strOldNewFlag = "O";
                }

                // The sequence here is the count of existing log rows for the key plus one, not a
                // MAX. Example: 3 rows give "4"; no rows give "1".
                QRY.AppendLine("select count(*) as 'Cnt' from " + PELRORIO_DBN.Instance().DCDDBName + "..book_group_master_log " + DB_Com_Methods.WNLC() + " where Book_Group_Key= @Book_Group_Key ");
                dbParams[0] = oConn.GetINParameter("@Book_Group_Key", I_Book_Group_Key.Trim(), DbType.String);
                dtSSId = oConn.GetDataTable(QRY.ToString(), dbParams);
                // If the count query returns nothing, SeqId stays empty and is logged as an empty
                // string.
                if (dtSSId != null && dtSSId.Rows.Count != 0)
                {
                    if (dtSSId.Rows[0]["Cnt"] == DBNull.Value || (dtSSId.Rows[0]["Cnt"].ToString() == "0") || (dtSSId.Rows[0]["Cnt"].ToString() == ""))
                    {
                        SeqId = "1";
                    }
                    else
                    {
                        SeqId = Convert.ToString(Convert.ToInt64(dtSSId.Rows[0]["Cnt"]) + 1);
                    }

                }

                // The target table is written without the database prefix used elsewhere, so it
                // resolves against the accessor's own database.
                QRY1.AppendLine(" INSERT INTO book_group_master_Log ");
                QRY1.AppendLine(" (Audit_Id,Book_Group_Name,Book_Group_Key,Book_Parent_Group_Key,BG_Entity_id,");
                QRY1.AppendLine(" IUDType, Audit_Action_by, Audit_Action_At,");
                QRY1.AppendLine(" Audit_Misc1,Audit_Misc2 ,Audit_Misc3,Audit_Misc4,Audit_Misc5,");
                QRY1.AppendLine(" Audit_Ip, Old_New_Flag, Sequence_Id)");
                // INSERT … SELECT copies the name, key and parent from the live group row, so the
                // log holds the stored values, not the caller's input. The audit id is written in
                // as a quoted literal. The entity id comes from the parameter, not from the row.
                QRY1.AppendLine(" SELECT '" + DB_Com_Methods.GetNextValue(this.oConn, "" + PELRORIO_DBN.Instance().DCDDBName + "..book_group_master_Log", "Audit_Id").ToString() + "', Book_Group_Name, Book_Group_Key, Book_Parent_Group_Key, @I_Entity_Id ,");
                QRY1.AppendLine(" @tmpIUDType , @Audit_Action_by, @Audit_Action_At,");
                QRY1.AppendLine("'', '', '', '', '', ");
                QRY1.AppendLine(" @Audit_Ip , @strOldNewFlag, @strSequenceId");
                // If no group row has this key, the SELECT yields no rows and nothing is inserted.
                QRY1.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..book_group_master " + DB_Com_Methods.WRLC() + " where Book_Group_Key= @Book_Group_Key ");
                // dbParams is reused. Index 0 is overwritten, and all eight slots are set before
                // the insert runs.
                dbParams[0] = oConn.GetINParameter("@I_Entity_Id", I_Entity_Id, DbType.String);
                dbParams[1] = oConn.GetINParameter("@tmpIUDType", tmpIUDType, DbType.String);
                dbParams[2] = oConn.GetINParameter("@Audit_Action_by", sUser, DbType.String);
                dbParams[3] = oConn.GetINParameter("@Audit_Action_At", Core_Date.PelroRioCurrentDateTime(), DbType.String);
                dbParams[4] = oConn.GetINParameter("@Audit_Ip", ip_address, DbType.String);
                dbParams[5] = oConn.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                dbParams[6] = oConn.GetINParameter("@strSequenceId", SeqId, DbType.String);
                dbParams[7] = oConn.GetINParameter("@Book_Group_Key", I_Book_Group_Key.Trim(), DbType.String);
                // The commit or rollback happens only when this method owns the transaction.
                // Otherwise the bool is the only signal the caller gets.
                if (oConn.ExecuteSQL(QRY1.ToString(), dbParams))
                {
                    if (Status)
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    }
                    return true;
                }
                else
                {
                    if (Status)
                    {
                        oConn.RollBackTransaction(true);
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An owned transaction is rolled back before the error is rethrown. A caller's
                // transaction is left for the caller to end.
                if (Status)
                {
                    oConn.RollBackTransaction(true);
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}
