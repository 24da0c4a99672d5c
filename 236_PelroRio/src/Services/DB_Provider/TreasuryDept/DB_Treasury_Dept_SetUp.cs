/*
 * Reads and writes trading book records in the Trading_Book_Details table and keeps an audit log
 * of each insert or update. The read methods build SQL text in the shared strSQL builder, run it
 * through the lazily created oConn accessor and clear both fields afterwards.
 * DB_Insert_Update_BookDetails builds an INSERT or UPDATE, opens a transaction on oConn and calls
 * DB_Insert_Update_BookAuditTrail first; the main statement runs and commits only when the audit
 * step reports success, and is otherwise rolled back. Database errors reach callers as a
 * FaultException carrying only the innermost exception's message.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Data;
using PelroRio.TreasuryDept.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.DB_Provider.TreasuryDept
{
    /// <summary>
    /// Data access for trading books; because the accessor and SQL builder are instance fields, all
    /// calls on one instance share them.
    /// </summary>
    class DB_Treasury_Dept_SetUp
    {
        #region Private Members

        /// <summary>
        /// SQL text for the read methods; each read creates a new builder on entry and sets this
        /// back to null in its finally block.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor created on first use from the factory and reused while non-null; the read
        /// methods reset it to null, the insert/update method does not.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        #endregion

        #region Trading Book

        /// <summary>
        /// Returns books with the columns Id, Code, Name, Entity, Active and Misc1 to Misc5,
        /// ordered by name. An entity id of 0 returns every book; any other value, e.g. 5, returns
        /// only books whose TBD_Book_Entity_Id equals 5.
        /// </summary>
        internal DataTable DB_Read_TradingBook_Details(Int64 I_EntityId = 0)
        {
            strSQL = new StringBuilder();
            IDbDataParameter[] oParameter = new IDbDataParameter[1];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The id is bound as a string even when it is 0, where the query text never refers
                // to @I_EntityId.
                oParameter[0] = oConn.GetINParameter("@I_EntityId", I_EntityId.ToString(), DbType.String);

                strSQL.AppendLine(" SELECT TBD_Book_Id AS [Id], TBD_Book_Code AS [Code], TBD_Book_Name AS [Name], TBD_Book_Entity_Id AS [Entity], ");
                // Maps the deactivate flag to a readable column: null or 0 gives 'Y', any other
                // value such as 1 gives 'N'.
                strSQL.AppendLine(" (CASE WHEN (ISNULL(TBD_Deactivate,0) = 0) THEN 'Y' ELSE 'N' END) AS Active");
                strSQL.AppendLine(" , TBD_Misc1 AS [Misc1],TBD_Misc2 AS [Misc2], TBD_Misc3 AS [Misc3], TBD_Misc4 AS [Misc4], TBD_Misc5 AS [Misc5]");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Trading_Book_Details" + DB_Com_Methods.WNLC());
                // The filter is added only for a non-zero id, so 0 means no entity filter rather
                // than entity 0.
                if (I_EntityId != 0)
                {
                    strSQL.AppendLine(" WHERE TBD_Book_Entity_Id = @I_EntityId ");
                }
                strSQL.AppendLine(" ORDER BY TBD_Book_Name");
                return oConn.GetDataTable(strSQL.ToString(), oParameter);
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps to the innermost exception, so the caller sees the
                // underlying database message rather than a wrapper's.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Clearing both fields makes the next call on this instance obtain a fresh
                // accessor from the factory.
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Returns the distinct book names, sorted. I_blnWhere is appended as raw text after WHERE,
        /// so it must be a complete SQL condition such as "TBD_Book_Entity_Id = 5"; an empty string
        /// returns all names. A null argument throws inside the try and is reported as a
        /// FaultException.
        /// </summary>
        internal DataTable DB_Read_All_Names(String I_blnWhere = "")
        {
            strSQL = new StringBuilder();
            IDbDataParameter[] oParameter = new IDbDataParameter[3];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                oParameter[0] = oConn.GetINParameter("I_blnWhere", I_blnWhere, DbType.String);

                strSQL.AppendLine("SELECT Distinct TBD_Book_Name FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..Trading_Book_Details");

                if (I_blnWhere.Length > 0)
                {
                    strSQL.AppendLine(" WHERE " + I_blnWhere);
                }

                strSQL.AppendLine(" ORDER BY TBD_Book_Name");
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Inserts or updates one book inside a transaction and writes its audit trail first.
        /// Returns Db_Successful only when both the audit rows and the main statement succeed; any
        /// unsuccessful step rolls back and returns DB_Unsuccessful, and exceptions roll back and
        /// are rethrown as FaultException.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_Update_BookDetails(PelroRio_Enum.InsertUpdateOption InsertUpdate, Trasury_Department_Parameter I_udtBookDetails, String IP_Address, String LoginId)
        {
            String strAction = "";
            String strSql = "";
            Int32 intCode;
            IDbDataParameter[] oParameter = new IDbDataParameter[9];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // The nine parameter names match the placeholders in both statements; @BookId is
                // referenced only by the UPDATE's WHERE clause, since the INSERT writes the new id
                // as a literal.
                oParameter[0] = oConn.GetINParameter("@BookCode", I_udtBookDetails.BookCode, DbType.String);
                oParameter[1] = oConn.GetINParameter("@BookName", I_udtBookDetails.BookName, DbType.String);
                oParameter[2] = oConn.GetINParameter("@BookEntityId", I_udtBookDetails.BookEntityId.ToString(), DbType.String);
                oParameter[3] = oConn.GetINParameter("@Misc1", I_udtBookDetails.Misc1, DbType.String);
                oParameter[4] = oConn.GetINParameter("@Misc2", I_udtBookDetails.Misc2, DbType.String);
                oParameter[5] = oConn.GetINParameter("@Misc3", I_udtBookDetails.Misc3, DbType.String);
                oParameter[6] = oConn.GetINParameter("@Misc4", I_udtBookDetails.Misc4, DbType.String);
                oParameter[7] = oConn.GetINParameter("@Misc5", I_udtBookDetails.Misc5, DbType.String);
                oParameter[8] = oConn.GetINParameter("@BookId", I_udtBookDetails.BookId.ToString(), DbType.String);

                strSql = "";

                switch (InsertUpdate)
                {
                    case PelroRio_Enum.InsertUpdateOption.Insert:
                        // The value returned here becomes the new book's id and is embedded
                        // directly in the VALUES list.
                        intCode = DB_Com_Methods.GetNextValue(oConn, "Trading_Book_Details", "TBD_Book_Id", PELRORIO_DBN.Instance().DCDDBName);
                        // Writing the id back into the parameter object lets the audit trail,
                        // which reads BookId, log the same id that is inserted; the @BookId
                        // parameter bound earlier still holds the old value.
                        I_udtBookDetails.BookId = intCode;                        
                        strSql = "INSERT INTO Trading_Book_Details (TBD_Book_Id, TBD_Book_Code, TBD_Book_Name, TBD_Book_Entity_Id, TBD_Deactivate";
                        strSql += " ,TBD_Misc1, TBD_Misc2, TBD_Misc3, TBD_Misc4, TBD_Misc5";
                        strSql += ") VALUES (" + intCode.ToString() + ",";
                        strSql += "@BookCode,";
                        strSql += "@BookName,";
                        strSql += "@BookEntityId,";
                        // The deactivate flag is written as a literal 1 or 0 rather than as a
                        // parameter.
                        if (I_udtBookDetails.Deactivated)
                        {
                            strSql += "1,";
                        }
                        else
                        {
                            strSql += "0,";
                        }
                        strSql += "@Misc1,";
                        strSql += "@Misc2,";
                        strSql += "@Misc3,";
                        strSql += "@Misc4,";
                        strSql += "@Misc5)";
                        // The action code tells the audit method which log rows to write: "I"
                        // writes one new-image row, "U" writes an old and a new image.
                        strAction = "I";
                        break;

                    case PelroRio_Enum.InsertUpdateOption.Update:
                        strSql = " UPDATE Trading_Book_Details ";
                        strSql += " SET TBD_Book_Code = @BookCode ";
                        strSql += " ,TBD_Book_Name = @BookName ";
                        strSql += " ,TBD_Book_Entity_Id = @BookEntityId ";
                        if (I_udtBookDetails.Deactivated)
                        {
                            strSql += ",TBD_Deactivate = 1";
                        }
                        else
                        {
                            strSql += ",TBD_Deactivate = 0";
                        }
                        strSql += " ,TBD_Misc1 = @Misc1 ";
                        strSql += " ,TBD_Misc2 = @Misc2 ";
                        strSql += " ,TBD_Misc3 = @Misc3 ";
                        strSql += " ,TBD_Misc4 = @Misc4 ";
                        strSql += " ,TBD_Misc5 = @Misc5 ";
                        // Only the row with the given BookId is changed; all listed columns are
                        // overwritten, including the Misc fields.
                        strSql += " WHERE TBD_Book_Id = @BookId ";
                        strAction = "U";
                        break;
                }

                // The transaction starts only after the SQL is built, so failures while building
                // parameters never leave an open transaction.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                // The audit runs before the main statement; for an update it copies the stored row
                // as the old image, which needs the row still unchanged.
                if (DB_Insert_Update_BookAuditTrail(I_udtBookDetails, strAction, IP_Address, LoginId, oConn, false) == Database_Transaction_Response.Db_Successful)
                {
                    if (oConn.ExecuteSQL(strSql, oParameter))
                    {
                        // Commit happens only after both the audit and the main statement report
                        // success.
                        oConn.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        // The main statement reported failure, so the audit rows written in this
                        // transaction are rolled back as well.
                        oConn.RollBackTransaction(true);
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ex)
            {
                // There is no finally here, so oConn stays set after this method and a later call
                // on the same instance reuses it.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Writes audit rows to Trading_Book_Details_Log for an "I" or "U" action and reports the
        /// result; when the log table does not exist it writes nothing and reports success.
        /// </summary>
        private Database_Transaction_Response DB_Insert_Update_BookAuditTrail(Trasury_Department_Parameter I_BookDetails, String I_IUDType, String ip_address, String LoginID, IFINIQDBAccess I_dbConn = null, Boolean I_EntityFilter = false)
        {
            DataTable dt;

            string strSQL = "";
            bool blnInsert = false;
            String strSequenceerid = null;
            String strAuditTrailSQL = null;
            String strSingleSQL = null;

            IDbDataParameter[] oParameter = new IDbDataParameter[11];

            try
            {
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                else if (I_dbConn != null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                dt = new DataTable();
                // A missing log table is treated as auditing disabled, not as an error.
                if (I_dbConn.IsTableExists("Trading_Book_Details_Log") == false)
                {
                    return Database_Transaction_Response.Db_Successful;
                }

                // An insert always starts the book's log sequence at 1.
                if (I_IUDType.ToString().Trim() == "I")
                {
                    strSequenceerid = "1";
                    blnInsert = true;
                }
                else if (I_IUDType.ToString().Trim() == "U" | I_IUDType.ToString().Trim() == "D")
                {
                    blnInsert = true;
                    // The next sequence number is per book: the highest SequenceId already logged
                    // for this BookId, plus one.
                    strSQL = "SELECT MAX(SequenceId) AS 'Cnt' FROM Trading_Book_Details_Log WHERE TBD_Book_Id=" + I_BookDetails.BookId.ToString();
                    dt = I_dbConn.GetDataTable(strSQL);
                    if (dt.Rows.Count != 0)
                    {
                        // No earlier rows (NULL) or a maximum of 0 gives 1; a maximum of 3 gives
                        // 4.
                        if (dt.Rows[0]["Cnt"] is System.DBNull || dt.Rows[0]["Cnt"].ToString() == "0")
                        {
                            strSequenceerid = "1";
                        }
                        else
                        {
                            strSequenceerid = (Convert.ToInt64(dt.Rows[0]["Cnt"]) + 1).ToString();
                        }
                    }
                }
                // Only "I", "U" and "D" set blnInsert; any other action code falls through to the
                // final success return without logging.
                if (blnInsert)
                {
                    I_dbConn.GetServerDateTime();
                    strSingleSQL = "";
                    // Shared column list; each branch appends its own VALUES or SELECT to this
                    // prefix.
                    strAuditTrailSQL = " INSERT INTO Trading_Book_Details_Log (TBD_Book_ID, TBD_Book_Code,TBD_Book_Name,TBD_Book_Entity_Id,TBD_Deactivate,TBD_Misc1,TBD_Misc2,TBD_Misc3";
                    strAuditTrailSQL += " ,TBD_Misc4,TBD_Misc5,IUDType,AuditActionBy,AuditActionAt,AuditMisc1,AuditMisc2,AuditMisc3";
                    strAuditTrailSQL += " ,AuditMisc4,AuditMisc5,Old_New_Flag,SequenceId,AuditIp";
                    strAuditTrailSQL += ")";
                    if (I_IUDType == "I")
                    {
                        // The new-image row for an insert is flagged 'N'; the action time is the
                        // server's date and time embedded as a string literal.
                        strSingleSQL = strAuditTrailSQL + " VALUES (@BookId,@BookCode ,@BookName ,@BookEntityId ,";
                        if (I_BookDetails.Deactivated)
                        {
                            strSingleSQL += "1,";
                        }
                        else
                        {
                            strSingleSQL += "0,";
                        }
                        strSingleSQL = strSingleSQL + "@Misc1 ,@Misc2 ,@Misc3 ,@Misc4 ,@Misc5 ,'I',@LoginID,'" + I_dbConn.GetServerDateTime().ToString() + "','','','','','','N','" + strSequenceerid + "',@AuditIp";
                        strSingleSQL += ")";
                    }
                    else if (I_IUDType == "U")
                    {
                        strSingleSQL = "SELECT TBD_Book_ID, TBD_Book_Code,TBD_Book_Name,TBD_Book_Entity_Id,TBD_Deactivate,TBD_Misc1,TBD_Misc2,TBD_Misc3";
                        strSingleSQL += " ,TBD_Misc4,TBD_Misc5";
                        strSingleSQL = strSingleSQL + " FROM Trading_Book_Details WHERE TBD_Book_Id = " + I_BookDetails.BookId.ToString() + " ";
                        dt = I_dbConn.GetDataTable(strSingleSQL);

                        if (dt.Rows.Count != 0)
                        {
                            strSingleSQL = strAuditTrailSQL + " VALUES (" + dt.Rows[0]["TBD_Book_ID"]?.ToString() + ",'" + Core_String.gFixSQLString(dt.Rows[0]["TBD_Book_Code"].ToString()) + "','" + Core_String.gFixSQLString(dt.Rows[0]["TBD_Book_Name"].ToString()) + "'," + dt.Rows[0]["TBD_Book_Entity_Id"]?.ToString() + ",";
                            if (Convert.ToBoolean(dt.Rows[0]["TBD_Deactivate"]))
                            {
                                strSingleSQL += "1,";
                            }
                            else
                            {
                                strSingleSQL += "0,";
                            }
                            strSingleSQL = strSingleSQL + "'" + dt.Rows[0]["TBD_Misc1"].ToString() + "','" + Core_String.gFixSQLString(dt.Rows[0]["TBD_Misc2"].ToString()) + "','" + Core_String.gFixSQLString(dt.Rows[0]["TBD_Misc3"].ToString()) + "','" + Core_String.gFixSQLString(dt.Rows[0]["TBD_Misc4"].ToString()) + "','" + Core_String.gFixSQLString(dt.Rows[0]["TBD_Misc5"].ToString()) + "', 'U','" + LoginID + "','" + I_dbConn.GetServerDateTime().ToString() + "','','','','','','O'," + strSequenceerid + ",'" + ip_address + "'";
                            strSingleSQL += ")";
                        }
                        // INSERT ... SELECT copies the stored row as it is now into the log,
                        // flagged 'O' for old, with this call's sequence number, login and IP
                        // attached.
                        strSingleSQL = strAuditTrailSQL + " SELECT TBD_Book_ID, TBD_Book_Code,TBD_Book_Name,TBD_Book_Entity_Id,TBD_Deactivate,TBD_Misc1,TBD_Misc2,TBD_Misc3, TBD_Misc4,TBD_Misc5, 'U' As IUDType, @LoginID As AuditActionBy, '" + I_dbConn.GetServerDateTime().ToString() + "' As AuditActionAt, '' As AuditMisc1, '' As AuditMisc2, '' As AuditMisc3, '' As AuditMisc4, '' As AuditMisc5, 'O' As Old_New_Flag, '" + strSequenceerid + "' As SequenceId, @AuditIp As AuditIp FROM Trading_Book_Details  WHERE TBD_Book_ID = " + I_BookDetails.BookId.ToString() + " ";

                        IDbDataParameter[] oOldParameter = new IDbDataParameter[2];
                        // The login is upper-cased and trimmed for the old-image row, while the
                        // new-image row binds it unchanged.
                        oOldParameter[0] = I_dbConn.GetINParameter("@LoginID", LoginID.ToString().ToUpper().Trim(), DbType.String);
                        oOldParameter[1] = I_dbConn.GetINParameter("@AuditIp", Convert.ToString(ip_address) + " ", DbType.String);

                        // The new-image statement is built only after the old image was logged
                        // successfully.
                        if (I_dbConn.ExecuteSQL(strSingleSQL, oOldParameter))
                        {
                            strSingleSQL = "";
                            // The new image uses the same SequenceId as the old image, so an
                            // update logs a pair, e.g. both rows with sequence 4, told apart by
                            // Old_New_Flag.
                            strSingleSQL = strAuditTrailSQL + " VALUES (@BookId ,@BookCode ,@BookName ,@BookEntityId ,";
                            if (I_BookDetails.Deactivated)
                            {
                                strSingleSQL += "1,";
                            }
                            else
                            {
                                strSingleSQL += "0,";
                            }
                            strSingleSQL = strSingleSQL + "@Misc1 ,@Misc2 ,@Misc3 ,@Misc4 ,@Misc5 ,'U',@LoginID,'" + I_dbConn.GetServerDateTime().ToString() + "','','','','','','N','" + strSequenceerid + "',@AuditIp";
                            strSingleSQL += ")";
                        }
                    }

                    // Eleven parameters cover the book fields plus @LoginID and @AuditIp, matching
                    // the names used by the "I" and "N" statements.
                    oParameter[0] = oConn.GetINParameter("@BookCode", I_BookDetails.BookCode, DbType.String);
                    oParameter[1] = oConn.GetINParameter("@BookName", I_BookDetails.BookName, DbType.String);
                    oParameter[2] = oConn.GetINParameter("@BookEntityId", I_BookDetails.BookEntityId.ToString(), DbType.String);
                    oParameter[3] = oConn.GetINParameter("@Misc1", I_BookDetails.Misc1, DbType.String);
                    oParameter[4] = oConn.GetINParameter("@Misc2", I_BookDetails.Misc2, DbType.String);
                    oParameter[5] = oConn.GetINParameter("@Misc3", I_BookDetails.Misc3, DbType.String);
                    oParameter[6] = oConn.GetINParameter("@Misc4", I_BookDetails.Misc4, DbType.String);
                    oParameter[7] = oConn.GetINParameter("@Misc5", I_BookDetails.Misc5, DbType.String);
                    oParameter[8] = oConn.GetINParameter("@BookId", I_BookDetails.BookId.ToString(), DbType.String);
                    oParameter[9] = oConn.GetINParameter("@LoginID", Convert.ToString(LoginID), DbType.String);
                    oParameter[10] = oConn.GetINParameter("@AuditIp", Convert.ToString(ip_address), DbType.String);

                    // The result of this last log statement decides the value returned to the
                    // insert/update method, which then commits or rolls back.
                    if (I_dbConn.ExecuteSQL(strSingleSQL, oParameter))
                    {
                        return Database_Transaction_Response.Db_Successful;
                    }
                    else
                    {
                        return Database_Transaction_Response.DB_Unsuccessful;
                    }
                }
                // Reached when no log rows were needed, so the caller proceeds as if auditing
                // succeeded.
                return Database_Transaction_Response.Db_Successful;
            }
            catch (Exception ex)
            {
                // Rethrown as FaultException with the innermost message; the caller's catch then
                // rolls back its transaction.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
    }      
}
