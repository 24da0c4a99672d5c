/*
 * Reads and writes the cancellation-reason and descriptive-field setup tables for a maker-checker
 * flow: makers save entries as unverified, checkers verify or reject them, and a report reads the
 * audit log. Each method gets a database accessor from PELRORIO_DB_FACTORY whenever the shared
 * oConn field is null and composes its statement in a StringBuilder. Most methods set oConn and
 * SQL back to null in their finally blocks, so the next call builds a new accessor. The save
 * methods open a transaction and call CheckReason once per entry to choose between insert and
 * update; because CheckReason also clears oConn, they set the transaction's accessor aside and put
 * it back.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using PelroRio.DataContracts;
using PelroRio.DataContracts.ReasonSetup;

namespace PelroRio.Services.ReasonSetup.DB_Provider
{
    /// <summary>
    /// Methods share the SQL and oConn fields, and a helper called from inside another method
    /// (CheckReason, CheckDeleteYNflag) clears them when it exits. Callers that need the accessor
    /// afterwards must keep their own reference.
    /// </summary>
    internal class DB_ReasonSetup
    {
        /// <summary>
        /// Holds the statement being composed. Most methods replace it at the start and set it to
        /// null in their finally block.
        /// </summary>
        private StringBuilder SQL = null;
        /// <summary>
        /// Accessor for the common database. It is created on demand when null and reset to null in
        /// most finally blocks, so it normally lives only for one outer call. The report method at
        /// the end leaves it set.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Convert.ToString(object) returns an empty string for null and the value's own string
        /// form otherwise. Binding a null field through this helper therefore does not throw,
        /// unlike the direct .ToString() calls in Unverified_InsertUpdateReason and
        /// Get_MakerCheckerData.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value);
        }

        /// <summary>
        /// Returns every row of the table chosen by mode, numbered by ROW_NUMBER in ascending ID
        /// order. CANCELLATION adds a literal Code column because its table has no such column.
        /// DESCRIPTION also returns Description and Applicable.
        /// </summary>
        internal DataTable DisplayGridData(string mode)
        {
            DataTable dt = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                // mode is upper-cased before the comparison, so "cancellation" matches as well. A
                // null mode throws here. Any other value leaves the builder without a statement
                // before GetDataTable is called.
                if (mode.ToUpper() == "CANCELLATION")
                {
                    SQL.AppendLine(" Select ROW_NUMBER() OVER(ORDER BY ID ASC) AS RowId,[ID],[Unverified_Cancel_Reason], [Unverified_Applicable],[Verified_Cancel_Reason], [Verified_Applicable], [ActiveYN], '' AS [Code], [Created_By], [Created_At], [Updated_By],");
                    SQL.AppendLine(" [Updated_At] from " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WNLC());
                }
                else if (mode.ToUpper() == "DESCRIPTION")
                {
                    SQL.AppendLine(" Select ROW_NUMBER() OVER(ORDER BY ID ASC) AS RowId,[ID],[Unverified_Cancel_Reason], [Unverified_Applicable],[Verified_Cancel_Reason], [Verified_Applicable],[Description] , [Applicable], [ActiveYN], [Code], [Created_By], [Created_At], [Updated_By],");
                    SQL.AppendLine(" [Updated_At] from " + PELRORIO_DBN.Instance().CommonDBName + "..[LimitDescriptiveFieldsSetting] ").Append(DB_Com_Methods.WNLC());
                }
                // The statement has no parameters, so the table name from PELRORIO_DBN and the
                // WNLC suffix are its only variable parts.
                dt = oConn.GetDataTable(SQL.ToString());
                return dt;
            }
            catch (System.Exception ex)
            {
                // The bare throw keeps the original stack trace, and the finally block still
                // clears the shared fields.
                throw;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// For CANCELLATION this is a soft delete. It sets DeletedYN to 'Y' and resets verification
        /// and rejection, so the row again matches the CHECKER filter (VerifiedYN = 'N' and
        /// RejectedYN = 'N'). Verify_Cancellation_reason_Setup later removes it for real. For
        /// DESCRIPTION the row is deleted at once.
        /// </summary>
        internal bool DeleteReason(string mode,string Code)
        {
            IDbDataParameter[] IParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                // The transaction is opened before the statement is built and is committed only
                // after ExecuteSQL reports success.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (mode.ToUpper() == "CANCELLATION")
                {
                    SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine(" SET DeletedYN = 'Y' ");
                    SQL.AppendLine(" ,VerifiedYN = 'N' ");
                    SQL.AppendLine(" ,RejectedYN = 'N' ");
                    SQL.AppendLine(", [Rejected_By] = NULL ");
                    SQL.AppendLine(", [Rejected_At] = NULL ");
                    SQL.AppendLine(", [Verified_By] = NULL ");
                    SQL.AppendLine(", [Verified_At] = NULL ");
                    SQL.AppendLine(" where ID=@Code");
                }
                else if (mode.ToUpper() == "DESCRIPTION")
                {
                    SQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..[LimitDescriptiveFieldsSetting] ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine(" where ID=@Code");
                }
                // Code is the row ID that the WHERE clause matches. It is bound as a string
                // parameter in both modes.
                IParam[0] = oConn.GetINParameter("@Code", SqlText(Code), DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), IParam))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                } 
                else
                    return false;
            }
            catch (System.Exception ex)
            {
                // Any exception rolls back the open transaction before it is rethrown.
                oConn.RollBackTransaction(true);
                throw;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns true only when the row with this ID exists and carries DeletedYN = 'Y', meaning
        /// DeleteReason has soft-deleted it. Verify_Cancellation_reason_Setup uses the result to
        /// choose between deleting the row and verifying it.
        /// </summary>
        internal bool CheckDeleteYNflag(string CR_Id)
        {
            DataTable dt = null;
            IDbDataParameter[] IParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" select [ID],[Unverified_Cancel_Reason] from " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where id = @CR_Id AND DeletedYN = 'Y'");
                IParam[0] = oConn.GetINParameter("@CR_Id", SqlText(CR_Id), DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), IParam);
                // A null table or zero rows both count as "not flagged".
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns true when a row with ID CR_Id exists in the table chosen by mode. The save
        /// methods rely on this to send an entry to UPDATE when its ID matches a row, and to INSERT
        /// otherwise.
        /// </summary>
        internal bool CheckReason(string mode,string CR_Id, string Applicable, string Reason)
        {
            DataTable dt = null;
            IDbDataParameter[] IParam = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                if (mode.ToUpper() == "CANCELLATION")
                {
                    SQL.AppendLine(" select [ID],[Unverified_Cancel_Reason] from " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" Where id = @CR_Id");
                }
                else if (mode.ToUpper() == "DESCRIPTION")
                {
                    SQL.AppendLine(" select [ID],[Description] from " + PELRORIO_DBN.Instance().CommonDBName + "..[LimitDescriptiveFieldsSetting] ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" Where id = @CR_Id");
                }
                IParam[0] = oConn.GetINParameter("@CR_Id", SqlText(CR_Id), DbType.String);
                // With any mode other than the two handled, no query text is built before this
                // call.
                dt = oConn.GetDataTable(SQL.ToString(), IParam);
                if(dt!=null && dt.Rows.Count>0)
                {
                    return true;
                }
                return false;
            }
            catch (System.Exception ex)
            {
                throw;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Saves every queued entry in one transaction, inserting or updating each one depending on
        /// whether its ID exists. The first entry that fails stops the loop with flag false, and
        /// the method rolls back. An empty queue leaves flag false and rolls back.
        /// </summary>
        internal bool InsertUpdateReason(string mode,ReasonSave[] strAddQueue)
        {
            bool dat = false;
            int cnt = 0;
            bool flag = false;
            IDbDataParameter[] IParam = null;
            IFINIQDBAccess txConn = null;
            try
            {
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                // A null queue throws on Length inside the try block. The catch then rolls back
                // the transaction that was already opened.
                for (cnt = 0; cnt <= strAddQueue.Length - 1; cnt++)
                {
                    // CheckReason's finally block sets the shared oConn field to null. That is why
                    // the transaction's accessor is put back right after it.
                    txConn = oConn;
                    dat = CheckReason(mode,strAddQueue[cnt].CR_id, strAddQueue[cnt].Unverified_Applicable, strAddQueue[cnt].Unverified_Cancel_Reason);
                    oConn = txConn;
                    SQL = new StringBuilder();
                    // Fallback that builds a new accessor if the restored reference is null. An
                    // accessor made here would not belong to the transaction opened above.
                    if (oConn == null)
                    {
                        IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                        oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                    }
                    // dat is the existence result from CheckReason. An entry whose CR_id matches
                    // no row is inserted, and a matching one is updated.
                    if (!dat)
                    {
                        if(mode.ToUpper() == "CANCELLATION")
                        {
                            SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine("([Unverified_Cancel_Reason], [Unverified_Applicable], [ActiveYN], [Created_By], [Created_At] )");
                        }
                        else if(mode.ToUpper() == "DESCRIPTION")
                        {
                            SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..[LimitDescriptiveFieldsSetting] ").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine("([Description], [Unverified_Applicable], [ActiveYN], [Code], [Created_By], [Created_At] )");
                        }
                        // The values line up with the column lists by position. CANCELLATION has
                        // five columns, matched by @Reason, @Applicable, @ActiveYN, @Created_By
                        // and getdate(). DESCRIPTION has six, so @Code is added before @Created_By
                        // to fill the Code column.
                        SQL.AppendLine(" Values (");
                        SQL.AppendLine("@Reason,");
                        SQL.AppendLine("@Applicable,");
                        SQL.AppendLine("@ActiveYN,");
                        if(mode.ToUpper() == "DESCRIPTION")
                        {
                            SQL.AppendLine("@Code,");
                        }
                        SQL.AppendLine("@Created_By,");
                        SQL.AppendLine("getdate())");
                        // A new array is built for every insert, and the same five parameters are
                        // bound whichever mode produced the text.
                        IParam = new IDbDataParameter[5];
                        IParam[0] = oConn.GetINParameter("@Reason", SqlText(strAddQueue[cnt].Unverified_Cancel_Reason), DbType.String);
                        IParam[1] = oConn.GetINParameter("@Applicable", SqlText(strAddQueue[cnt].Unverified_Applicable), DbType.String);
                        IParam[2] = oConn.GetINParameter("@ActiveYN", SqlText(strAddQueue[cnt].ActiveYN), DbType.String);
                        IParam[3] = oConn.GetINParameter("@Code", SqlText(strAddQueue[cnt].Code), DbType.String);
                        IParam[4] = oConn.GetINParameter("@Created_By", SqlText(strAddQueue[cnt].Created_By), DbType.String);

                        // A false result sets flag to false and breaks out, so the remaining
                        // entries are not attempted and the rollback branch below undoes the
                        // earlier ones.
                        if (oConn.ExecuteSQL(SQL.ToString(), IParam))
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                            break;
                        }
                    }
                    else if(dat)
                    {
                        // The update leaves Created_By and Created_At untouched and stamps
                        // Updated_By and Updated_At. DESCRIPTION also rewrites Code.
                        if (mode.ToUpper() == "CANCELLATION")
                        {
                            SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine("SET ");
                            SQL.AppendLine(" [Unverified_Cancel_Reason] = @Reason");
                        }
                        else if(mode.ToUpper() == "DESCRIPTION")
                        {
                            SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..[LimitDescriptiveFieldsSetting] ").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine("SET ");
                            SQL.AppendLine(" [Description] = @Reason");
                            SQL.AppendLine(", [Code] = @Code");
                        }
                        SQL.AppendLine(", [Unverified_Applicable] = @Applicable");
                        SQL.AppendLine(", [ActiveYN] = @ActiveYN");
                        SQL.AppendLine(", [Updated_By] = @Updated_By ");
                        SQL.AppendLine(", [Updated_At] = GetDate() ");
                        SQL.AppendLine(" where ID = @CR_id");
                        // Six parameters are bound in both modes. Each name in the SQL text is
                        // matched to its parameter by name, not by position in this array.
                        IParam = new IDbDataParameter[6];
                        IParam[0] = oConn.GetINParameter("@Reason", SqlText(strAddQueue[cnt].Unverified_Cancel_Reason), DbType.String);
                        IParam[1] = oConn.GetINParameter("@Code", SqlText(strAddQueue[cnt].Code), DbType.String);
                        IParam[2] = oConn.GetINParameter("@Applicable", SqlText(strAddQueue[cnt].Unverified_Applicable), DbType.String);
                        IParam[3] = oConn.GetINParameter("@ActiveYN", SqlText(strAddQueue[cnt].ActiveYN), DbType.String);
                        IParam[4] = oConn.GetINParameter("@Updated_By", SqlText(strAddQueue[cnt].Updated_By), DbType.String);
                        IParam[5] = oConn.GetINParameter("@CR_id", SqlText(strAddQueue[cnt].CR_id), DbType.String);
                        if (oConn.ExecuteSQL(SQL.ToString(), IParam))
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                            break;
                        }
                        
                    }
                }
                // flag is true only when every ExecuteSQL in the loop succeeded.
                if (flag == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // If the exception came from inside CheckReason, its finally block has already set
                // oConn to null. The transaction's accessor is then taken from txConn so the
                // rollback can still run.
                if (oConn == null) oConn = txConn;
                oConn.RollBackTransaction(true);
                throw;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Returns the Data_Type and Data_Value rows of Common_Data whose data_type is the literal
        /// 'Applied Reason', sorted by Data_Value.
        /// </summary>
        internal DataTable FetchApplicableReason()
        {
            DataTable dt;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                // The WNLC suffix is appended directly before "Where", with no separator added
                // between them.
                SQL.AppendLine(" Select Data_Type ,Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Common_Data] ").Append(DB_Com_Methods.WNLC()).Append("Where data_type ='Applied Reason' order by Data_Value ");
                dt = oConn.GetDataTable(SQL.ToString());
                return dt;
            }
            catch (System.Exception ex)
            {
                throw;
            }
            finally { oConn = null; SQL = null; }
        }

        
       /// <summary>
       /// Writes one audit row for queue entry i, with the given operation text, into the log table
       /// for mode. It uses its own local accessor and transaction, so the row commits or rolls
       /// back on its own, apart from any save transaction.
       /// </summary>
       internal bool Insert_Reason_Log(string mode,ReasonSave[] strAddQueue,int i,string operation)
        {
            // These locals hide the oConn and SQL fields inside this method. Only the local
            // accessor takes part in the transaction.
            IFINIQDBAccess oConn = null;
            StringBuilder SQL = null;
            IDbDataParameter[] IParam = new IDbDataParameter[6];
            try
            {
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                if(mode.ToUpper() == "CANCELLATION")
                {
                    SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason_Log] ").Append(DB_Com_Methods.WRLC());
                    // The operation text goes into Action_Taken for CANCELLATION and into
                    // Operation for DESCRIPTION. Either way it is matched by position to
                    // @Operation.
                    SQL.AppendLine("([Unverified_Cancel_Reason], [Action_Taken], [Applicable], [ActiveYN], [Created_By], [Created_At] )");
                }
                else if(mode.ToUpper() == "DESCRIPTION")
                {
                    SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..[LimitDescriptiveFieldsSetting_Log] ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("([Description], [Operation],  [Applicable], [ActiveYN], [Code], [Created_By], [Created_At] )");
                }
                SQL.AppendLine(" Values (");
                SQL.AppendLine("@Reason,");

                SQL.AppendLine("@Operation,");
                SQL.AppendLine("@Applicable,");
                SQL.AppendLine("@ActiveYN,");
                // Only the DESCRIPTION column list has Code, so @Code appears in the values only
                // for that mode. This keeps six values against six columns for CANCELLATION and
                // seven against seven for DESCRIPTION.
                if(mode.ToUpper() == "DESCRIPTION")
                {
                    SQL.AppendLine("@Code,");
                }
                SQL.AppendLine("@Created_By,");
                SQL.AppendLine("getdate())");
                // An index i outside the queue throws here. The catch then rolls back the local
                // transaction.
                IParam[0] = oConn.GetINParameter("@Reason", SqlText(strAddQueue[i].Unverified_Cancel_Reason), DbType.String);
                IParam[1] = oConn.GetINParameter("@Operation", SqlText(operation), DbType.String);
                IParam[2] = oConn.GetINParameter("@Applicable", SqlText(strAddQueue[i].Unverified_Applicable), DbType.String);
                IParam[3] = oConn.GetINParameter("@ActiveYN", SqlText(strAddQueue[i].ActiveYN), DbType.String);
                IParam[4] = oConn.GetINParameter("@Code", SqlText(strAddQueue[i].Code), DbType.String);
                IParam[5] = oConn.GetINParameter("@Created_By", SqlText(strAddQueue[i].Created_By), DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), IParam))
                { 
                    oConn.CommitTransaction(OnErrorAction.RollBack, true); return true; 
                }
                else
                { 
                    oConn.RollBackTransaction(true); return false; 
                }
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally { oConn = null; this.SQL = null; }
        }
        
        internal String Verify_Cancellation_reason_Setup(string userId, string CRId)
        {
            IFINIQDBAccess oConn = null;
            StringBuilder SQL = null;
            int delCnt = 0, updCnt = 0;
            List<IDbDataParameter> IParam = new List<IDbDataParameter>();
            try
            {
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                // Split does not trim, so a space after a comma stays part of the bound ID value.
                string[] CRIdList = CRId.Split(',');
                IParam.Add(oConn.GetINParameter("@userId", SqlText(userId), DbType.String));
                
                for (int index = 0; index < CRIdList.Length; index++)
                {
                    string idParam = "@ID" + index.ToString();
                    IParam.Add(oConn.GetINParameter(idParam, CRIdList[index], DbType.String));
                    // CheckDeleteYNflag uses the oConn field, not this method's local accessor.
                    // Each check therefore opens its own accessor through the factory, and the
                    // local one is left as it is.
                    if (CheckDeleteYNflag(CRIdList[index]))
                    {
                        // A row the maker soft-deleted is removed for good once the checker
                        // verifies it.
                        SQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(" where ID = " + idParam + " ;");
                        delCnt += 1;
                    }
                    else
                    {
                        // Any other row is verified. Its unverified reason and applicability are
                        // copied into the verified columns by subqueries on the same ID, and the
                        // verifier and time are stamped.
                        SQL.AppendLine(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Cancellation_Reason with (rowlock) ");
                        SQL.AppendLine(" set VerifiedYN ='Y', Verified_At = GETDATE(), Verified_By = @userId");
                        SQL.AppendLine(" , [Verified_Cancel_Reason] = (Select [Unverified_Cancel_Reason] from " + PELRORIO_DBN.Instance().CommonDBName + "..Cancellation_Reason with (nolock) where  ID  = " + idParam + "  )");
                        SQL.AppendLine(" , [Verified_Applicable]   = (Select [Unverified_Applicable] from " + PELRORIO_DBN.Instance().CommonDBName + "..Cancellation_Reason with (nolock) where  ID  = " + idParam + "  )");
                        SQL.AppendLine(" where ID  = " + idParam + " ;");
                        updCnt += 1;
                    }
                }
                // The whole batch goes through one ExecuteSQL call, and this method opens no
                // transaction. The counts reflect the statements planned, not the rows affected.
                // For example, "4,7" with only 4 soft-deleted returns "1 Record(s) Deleted, 1
                // Record(s) Updated."
                if(oConn.ExecuteSQL(SQL.ToString(), IParam.ToArray()))
                {
                    return delCnt.ToString() + " Record(s) Deleted, " + updCnt.ToString() + " Record(s) Updated.";
                }
                // When ExecuteSQL returns false, a fixed failure message is returned instead of
                // the counts.
                return "Record(s) verification unsuccessful.";
            }
            catch (Exception)
            {
                throw;
            }
            finally { oConn = null; this.SQL = null; }
        }

        /// <summary>
        /// Marks entries as rejected by the given user and clears DeletedYN, so a rejected deletion
        /// is no longer treated as pending deletion. Each comma-separated ID in CRId is bound as
        /// its own parameter inside IN (...).
        /// </summary>
        internal bool Reject_Cancellation_reason_Setup(string userId, string CRId)
        {
            IFINIQDBAccess oConn = null;
            StringBuilder SQL = null;
            // This two-slot array is replaced further down, once the number of IDs is known.
            IDbDataParameter[] IParam = new IDbDataParameter[2];
            try
            {
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" update " + PELRORIO_DBN.Instance().CommonDBName + "..Cancellation_Reason with (rowlock)");
                SQL.AppendLine(" set RejectedYN = 'Y',DeletedYN = NULL, Rejected_At = GETDATE(), Rejected_By = @userId , VerifiedYN ='N'");
                string[] CRIdList = CRId.Split(',');
                // Slot 0 is kept for @userId, and slots 1 to n hold the IDs. For CRId "4,7" the
                // array has three slots, @ID0 is '4', @ID1 is '7', and the clause reads "where ID
                // IN (@ID0,@ID1)".
                IParam = new IDbDataParameter[CRIdList.Length + 1];
                string[] idParams = new string[CRIdList.Length];
                for (int index = 0; index < CRIdList.Length; index++)
                {
                    idParams[index] = "@ID" + index.ToString();
                    IParam[index + 1] = oConn.GetINParameter(idParams[index], CRIdList[index], DbType.String);
                }
                SQL.AppendLine(" where ID IN (" + string.Join(",", idParams) + ")");
                // userId is bound as it is, without passing through SqlText.
                IParam[0] = oConn.GetINParameter("@userId", userId, DbType.String);
                return oConn.ExecuteSQL(SQL.ToString(), IParam);
            }
            catch (Exception)
            {
                throw;
            }
            finally { oConn = null; this.SQL = null; }
        }

        /// <summary>
        /// Maker-side save for cancellation entries. New rows start with VerifiedYN and RejectedYN
        /// set to 'N' and carry the entity. Updates reset all verification and rejection state, so
        /// every change goes back to the checker. Any failed entry stops the loop and causes a
        /// rollback. Fields are read with .ToString(), so a null field throws and
        /// triggers a rollback.
        /// </summary>
        internal bool Unverified_InsertUpdateReason(string mode, ReasonSave[] strAddQueue)
        {
            bool dat = false;
            int cnt = 0;
            bool flag = false;
            // Both arrays are allocated once and reused. Each iteration overwrites every slot of
            // the array it uses before ExecuteSQL, so no values carry over from one entry to the
            // next.
            IDbDataParameter[] IParam = new IDbDataParameter[5];
            IDbDataParameter[] IParam1 = new IDbDataParameter[6];
            IFINIQDBAccess txConn = null;

            try
            {
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                for (cnt = 0; cnt <= strAddQueue.Length - 1; cnt++)
                {
                    // Same save-and-restore as in InsertUpdateReason: CheckReason's finally block
                    // sets the oConn field to null, and the transaction must keep using this
                    // accessor.
                    txConn = oConn;
                    dat = CheckReason(mode, strAddQueue[cnt].CR_id, strAddQueue[cnt].Unverified_Applicable, strAddQueue[cnt].Unverified_Cancel_Reason);
                    oConn = txConn;
                    SQL = new StringBuilder();
                    if (oConn == null)
                    {
                        IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                        oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                    }
                    if (!dat)
                    {
                        // Only CANCELLATION writes the INSERT head. Its eight columns match the
                        // values by position, ending with Created_At from getdate(), VerifiedYN
                        // and RejectedYN as the two 'N' literals, and Entity from @EntityId.
                        if (mode.ToUpper() == "CANCELLATION")
                        {
                            SQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine(" ([Unverified_Cancel_Reason], [Unverified_Applicable],");
                            SQL.AppendLine(" [ActiveYN], [Created_By], [Created_At] ,[VerifiedYN],[RejectedYN],[Entity])");
                        }
                        SQL.AppendLine(" Values (");
                        SQL.AppendLine(" @Unverified_Cancel_Reason ,");
                        SQL.AppendLine(" @Unverified_Applicable,");
                        SQL.AppendLine(" @ActiveYN,");
                        SQL.AppendLine(" @Created_By ,");
                        SQL.AppendLine(" getdate() ");
                        SQL.AppendLine(",'N','N'");
                        SQL.AppendLine(", @EntityId ");
                        SQL.AppendLine(")");
                        // These fields are read with direct .ToString() calls, not SqlText, so a
                        // null field throws here.
                        IParam[0] = oConn.GetINParameter("@Unverified_Cancel_Reason", strAddQueue[cnt].Unverified_Cancel_Reason.ToString(), DbType.String);
                        IParam[1] = oConn.GetINParameter("@Unverified_Applicable", strAddQueue[cnt].Unverified_Applicable.ToString(), DbType.String);
                        IParam[2] = oConn.GetINParameter("@ActiveYN", strAddQueue[cnt].ActiveYN.ToString(), DbType.String);
                        IParam[3] = oConn.GetINParameter("@Created_By", strAddQueue[cnt].Created_By.ToString(), DbType.String);
                        IParam[4] = oConn.GetINParameter("@EntityId", strAddQueue[cnt].EntityId.ToString(), DbType.String);
                        
                        if (oConn.ExecuteSQL(SQL.ToString(), IParam))
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                            break;
                        }
                    }
                    else if (dat)
                    {
                        if (mode.ToUpper() == "CANCELLATION")
                        {
                            // Only CANCELLATION writes the UPDATE head. The SET list then
                            // continues with the lines shared by every mode.
                            SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine("SET ");
                            SQL.AppendLine(" [Unverified_Cancel_Reason] = @Unverified_Cancel_Reason");
                        }

                        SQL.AppendLine(", [Unverified_Applicable] = @Unverified_Applicable ");
                        SQL.AppendLine(", [ActiveYN] = @ActiveYN ");
                        SQL.AppendLine(", [Updated_By] = @Updated_By");
                        SQL.AppendLine(", [Updated_At] = GetDate() ");
                        SQL.AppendLine(", [VerifiedYN] = 'N' ");
                        SQL.AppendLine(", [RejectedYN] = 'N' ");
                        SQL.AppendLine(", [Rejected_By] = NULL ");
                        SQL.AppendLine(", [Rejected_At] = NULL ");
                        SQL.AppendLine(", [Verified_By] = NULL ");
                        SQL.AppendLine(", [Verified_At] = NULL ");
                        SQL.AppendLine(" where ID = @CR_id ");
                        IParam1[0] = oConn.GetINParameter("@Unverified_Cancel_Reason", strAddQueue[cnt].Unverified_Cancel_Reason.ToString(), DbType.String);
                        IParam1[1] = oConn.GetINParameter("@Unverified_Applicable", strAddQueue[cnt].Unverified_Applicable.ToString(), DbType.String);
                        IParam1[2] = oConn.GetINParameter("@ActiveYN", strAddQueue[cnt].ActiveYN.ToString(), DbType.String);
                        IParam1[3] = oConn.GetINParameter("@EntityId", strAddQueue[cnt].EntityId.ToString(), DbType.String);
                        IParam1[4] = oConn.GetINParameter("@Updated_By", strAddQueue[cnt].Updated_By.ToString(), DbType.String);
                        IParam1[5] = oConn.GetINParameter("@CR_id", strAddQueue[cnt].CR_id.ToString(), DbType.String);
                        
                        // As in the insert branch, a false result ends the loop, and the rollback
                        // below undoes the entries already written.
                        if (oConn.ExecuteSQL(SQL.ToString(), IParam1))
                        {
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                            break;
                        }

                    }
                }
                if (flag == true)
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // As in InsertUpdateReason, the accessor is recovered from txConn when CheckReason
                // has already cleared the field.
                if (oConn == null) oConn = txConn;
                oConn.RollBackTransaction(true);
                throw;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Here mode is CHECKER, MAKER or VIEWER and chooses the rows and columns for that role.
        /// Every variant is limited to one entity and applies a contains match on the reason text.
        /// An empty ReasonType skips the applicability filter.
        /// </summary>
        internal DataTable Get_MakerCheckerData(string mode,string EntityId,string ReasonType,string ReasonDescription)
        {
            DataTable dt = null;
            IDbDataParameter[] IParam = new IDbDataParameter[3];
            
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }
                // CHECKER lists only rows waiting for action, neither verified nor rejected, and
                // filters on the unverified values the maker entered. Any mode other than the
                // three handled leaves the builder empty.
                if (mode.ToUpper() == "CHECKER")
                {
                    SQL.AppendLine(" Select ROW_NUMBER() OVER(ORDER BY ID ASC) AS RowId,[ID]");
                    SQL.AppendLine(", [Unverified_Applicable] ");
                    SQL.AppendLine(", [Unverified_Cancel_Reason]");
                    SQL.AppendLine(" ,[ActiveYN], '' AS [Code], [Created_By], [Created_At], [Updated_By],[VerifiedYN],[RejectedYN],[Verified_By],[Verified_At],[Rejected_By],[Rejected_At],");
                    SQL.AppendLine(" [Updated_At],[DeletedYN]  from " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" where VerifiedYN = 'N' and RejectedYN = 'N'");
                    SQL.AppendLine(" AND  Entity = @EntityId ");
                    // A null ReasonType passes this test and adds the filter, but then throws at
                    // its ToString call further down.
                    if (ReasonType != "")
                    {
                        SQL.AppendLine(" And Unverified_Applicable= @ReasonType");
                    }
                    // The parameter sits between two % wildcards, so the text may appear anywhere
                    // in the column. Rows whose column is NULL never match a LIKE.
                    SQL.AppendLine(" And Unverified_Cancel_Reason like '%' + @ReasonDescription + '%'");
                }
                else if (mode.ToUpper() == "MAKER")
                {
                    SQL.AppendLine(" Select ROW_NUMBER() OVER(ORDER BY ID ASC) AS RowId,[ID]");
                    SQL.AppendLine(",  [Verified_Applicable] ");
                    SQL.AppendLine(", [Verified_Cancel_Reason]");
                    SQL.AppendLine(",  [Unverified_Applicable] ");
                    SQL.AppendLine(", [Unverified_Cancel_Reason]");
                    SQL.AppendLine(",[ActiveYN], '' AS [Code], ");
                    SQL.AppendLine("[Created_By], [Created_At], [Updated_By],[VerifiedYN],[RejectedYN],[Verified_By],[Verified_At],[Rejected_By],[Rejected_At],");
                    SQL.AppendLine(" [Updated_At],[DeletedYN] from " + PELRORIO_DBN.Instance().CommonDBName + "..[Cancellation_Reason] ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" Where  Entity = @EntityId ");
                    if (ReasonType != "")
                    {
                        SQL.AppendLine(" And Verified_Applicable=@ReasonType");
                    }
                    SQL.AppendLine(" And Unverified_Cancel_Reason like '%' + @ReasonDescription + '%'");
                }
                else if (mode.ToUpper()  == "VIEWER")
                {
                    SQL.AppendLine(" Select ROW_NUMBER() OVER(ORDER BY ID ASC) AS RowId,[ID]");
                    SQL.AppendLine(",  [Verified_Applicable] ");
                    SQL.AppendLine(", [Verified_Cancel_Reason]");
                    SQL.AppendLine(",[ActiveYN], '' AS [Code], ");
                    SQL.AppendLine("[Created_By], [Created_At], [Updated_By],[VerifiedYN],[RejectedYN],[Verified_By],[Verified_At],[Rejected_By],[Rejected_At],");
                    SQL.AppendLine(" [Updated_At],[DeletedYN] from " + PELRORIO_DBN.Instance().CommonDBName + ".[dbo].[Cancellation_Reason_View] ").Append(DB_Com_Methods.WNLC());
                    SQL.AppendLine(" Where  Entity = @EntityId");
                    if (ReasonType != "")
                    {
                        SQL.AppendLine(" And Verified_Applicable= @ReasonType");
                    }
                    SQL.AppendLine(" And Verified_Cancel_Reason like '%' + @ReasonDescription + '%'");
                }
                // All three parameters are bound whichever branch ran. A null argument throws at
                // its ToString call.
                IParam[0] = oConn.GetINParameter("@EntityId", EntityId.ToString(), DbType.String);
                IParam[1] = oConn.GetINParameter("@ReasonType", ReasonType.ToString(), DbType.String);
                IParam[2] = oConn.GetINParameter("@ReasonDescription", ReasonDescription.ToString(), DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), IParam);

                return dt;
            }
            catch (System.Exception ex)
            {
                throw;
            }
            finally { oConn = null; SQL = null; }
        }

        /// <summary>
        /// Builds the audit report from Cancellation_Reason_Log for one entity. Optional filters
        /// cover a date range, the acting login and which change types to show. It returns null
        /// rather than an empty table when nothing matches.
        /// </summary>
        internal DataTable DB_Cancellation_Reason_Setup_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
            bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            // This local builder hides the SQL field, so the SQL field is not touched by this
            // method.
            StringBuilder SQL = null;
            string IudFlag_SQL = null, ILogin_SQL = null, strInsertFlag = null,
                strUpdateFlag = null, strDeleteFlag = null, strInsertRealflag = null, strDisplayRealFlag = null, strDisplayFlag = null, strOldFlag = null, strNewFlag = null, strROldFlag = null, strRNewFlag = null;


            DataTable dtrecon = null;
            IDbDataParameter[] IParam = new IDbDataParameter[14];

            try
            {
                // Unlike the other methods, this one does not set oConn back to null in its
                // finally block, so the accessor stays in the field for the next call.
                if (oConn == null)
                {
                    IFinIQDBFactory FinIQDBAccessFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = FinIQDBAccessFactory.GetAccessor(DBN.CommonDBName);
                }

                // The check for "All" is an exact, case-sensitive comparison. Any other value adds
                // a filter on AuditActionBy.
                if (I_strLogin == "All")
                    ILogin_SQL = "";
                else
                    ILogin_SQL = " AND  AuditActionBy = @I_strLogin";

                // The IN list is built from IUDType joined with Old_New_Flag. The ' ' entries at
                // both ends keep the list valid and take up the trailing comma. For example,
                // insert and delete ticked gives "(' ', 'IN','DO', ' ')".
                IudFlag_SQL = " AND IUDType + Old_New_Flag in  (' ', ";

                if (I_blnInsertFlag)
                    IudFlag_SQL = IudFlag_SQL + "'IN',";
                if (I_blnDeleteFlag)
                    IudFlag_SQL = IudFlag_SQL + "'DO',";
                if (I_blnUpdateOldFlag)
                    IudFlag_SQL = IudFlag_SQL + "'UO',";
                if (I_blnUpdateNewFlag)
                    IudFlag_SQL = IudFlag_SQL + "'UN',";

                IudFlag_SQL = IudFlag_SQL + " ' ') ";


                // These short codes and their display labels are bound as parameters for the CASE
                // expressions below. Those expressions turn I, U and D into Insert, Update and
                // Delete, and O and N into Old and New.
                strInsertFlag = "I";
                strUpdateFlag = "U";
                strDeleteFlag = "D";

                strInsertRealflag = "Insert";
                strDisplayRealFlag = "Update";
                strDisplayFlag = "Delete";

                strOldFlag = "O";
                strNewFlag = "N";
                strROldFlag = "Old";
                strRNewFlag = "New";
                SQL = new StringBuilder();


                SQL.AppendLine("SELECT ");
                SQL.AppendLine(" [ID] ");
                SQL.AppendLine(" ,[Unverified_Cancel_Reason] ");
                SQL.AppendLine(" ,[verified_Cancel_Reason] ");
                SQL.AppendLine(" ,[Unverified_Applicable] ");
                SQL.AppendLine(" ,[Verified_Applicable] ");
                SQL.AppendLine(" ,[ActiveYN] ");
                SQL.AppendLine(" ,[VerifiedYN] ");
                SQL.AppendLine(" ,[RejectedYN] ");
                SQL.AppendLine(" ,[DeletedYN] ");
                SQL.AppendLine(" ,[Entity] ");
                SQL.AppendLine(" ,[Created_By] ");
                SQL.AppendLine(" ,[Updated_By] ");
                SQL.AppendLine(" ,[Verified_By] ");
                SQL.AppendLine(" ,[Rejected_By] ");
                // Neither CASE has an ELSE, so a code outside the listed ones comes out as NULL.
                SQL.AppendLine(" , iudtype = CASE iudtype");
                SQL.AppendLine("WHEN @strInsertFlag THEN @strRInsertFlag ");
                SQL.AppendLine(" WHEN @strUpdateFlag  THEN @strRUpdateFlag");
                SQL.AppendLine(" WHEN @strDeleteFlag  THEN @strRDeleteFlag  END,");
                SQL.AppendLine(" AuditIP,");
                SQL.AppendLine(" Old_New_Flag = CASE old_new_flag ");
                SQL.AppendLine(" WHEN @strOldFlag THEN @strROldFlag");
                SQL.AppendLine(" WHEN @strNewFlag  THEN @strRNewFlag END,");
                // Style 13 cut to 11 characters gives "dd mon yyyy", and its spaces become dashes.
                // The last 14 characters of style 109 are hh:mi:ss:mmm plus AM or PM; the first 8
                // of those give the time, and the final 2 give AM or PM. The result reads
                // "dd-mon-yyyy hh:mi:ss AM".
                SQL.AppendLine("  Updated_At= Replace(CONVERT(Varchar(11) ,Updated_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Updated_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Updated_At,109),8),2),");
                SQL.AppendLine("  Verified_At= Replace(CONVERT(Varchar(11) ,Verified_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Verified_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Verified_At,109),8),2),");
                SQL.AppendLine("  Rejected_At= Replace(CONVERT(Varchar(11) ,Rejected_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Rejected_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Rejected_At,109),8),2),");
                SQL.AppendLine("  Created_At= Replace(CONVERT(Varchar(11) ,Created_At,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,Created_At,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,Created_At,109),8),2),");
                SQL.AppendLine(" AuditActionAt = Replace(CONVERT(Varchar(11) ,AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,AuditActionAt,109),8),2),");
                SQL.AppendLine(" AuditActionBy");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Cancellation_Reason_Log " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE");
                // Entity is compared with the entity number written into the text as a quoted
                // literal.
                SQL.AppendLine(" Entity = '" + I_lngEntity.ToString() + "'");

                if (I_blnDateFlag)
                {

                    SQL.AppendLine(" AND");

                    // AuditActionAt is cut to its first 11 characters before it is converted.
                    // Style 106 reads the From and To strings as "dd mon yyyy", and BETWEEN
                    // includes both ends.
                    SQL.AppendLine(" CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date,106) AND CONVERT(smalldatetime,@I_To_Date ,106) ");
                }

                SQL.AppendLine(IudFlag_SQL);

                SQL.AppendLine(ILogin_SQL);
                // Rows come in action-time order, with Old_New_Flag descending inside each audit
                // entry.
                SQL.AppendLine(" ORDER BY AuditActionAt,SequenceId,AuditID,Old_New_Flag desc  ");

                IParam[0] = oConn.GetINParameter("@strInsertFlag", strInsertFlag.ToString(), DbType.String);
                IParam[1] = oConn.GetINParameter("@strUpdateFlag", strUpdateFlag.ToString(), DbType.String);
                IParam[2] = oConn.GetINParameter("@strDeleteFlag", strDeleteFlag.ToString(), DbType.String);
                IParam[3] = oConn.GetINParameter("@strRInsertFlag", strInsertRealflag.ToString(), DbType.String);
                IParam[4] = oConn.GetINParameter("@strRUpdateFlag", strDisplayRealFlag.ToString(), DbType.String);
                IParam[5] = oConn.GetINParameter("@strRDeleteFlag", strDisplayFlag.ToString(), DbType.String);
                IParam[6] = oConn.GetINParameter("@strOldFlag", strOldFlag.ToString(), DbType.String);
                IParam[7] = oConn.GetINParameter("@strNewFlag", strNewFlag.ToString(), DbType.String);
                IParam[8] = oConn.GetINParameter("@strROldFlag", strROldFlag.ToString(), DbType.String);
                IParam[9] = oConn.GetINParameter("@strRNewFlag", strRNewFlag.ToString(), DbType.String);
                IParam[10] = oConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                IParam[11] = oConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                IParam[12] = oConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                IParam[13] = oConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);

                dtrecon = oConn.GetDataTable(SQL.ToString(), IParam);

                // An empty result is returned as null, so callers must check for null rather than
                // for zero rows.
                if (dtrecon.Rows.Count != 0)
                    return dtrecon;
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Every failure, including a null table above, is rethrown as a plain Exception.
                // Only the original message text is carried over, with this prefix in front.
                throw new Exception("Exception During Cancellation reason Setup." + ex.Message);
            }
            finally
            {
                // These resets touch only locals. The oConn field keeps the accessor built in this
                // call.
                SQL = null;
                IudFlag_SQL = null;
                ILogin_SQL = null;
                strInsertFlag = null;
                strUpdateFlag = null;
                strDeleteFlag = null;
                strInsertRealflag = null;
                strDisplayRealFlag = null;
                strDisplayFlag = null;
                strOldFlag = null;
                strNewFlag = null;
                strROldFlag = null;
                strRNewFlag = null;
            }
        }
    }
}
