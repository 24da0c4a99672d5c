/*
 * Data-access helpers for the setup screens build SQL text against the common database and run it
 * through a shared accessor. Each method puts a new StringBuilder in the shared SQL field, gets
 * the shared oConn accessor from the factory when it is null, and sets both fields back to null in
 * its finally block. Because of that, a helper called partway through another method leaves both
 * fields null, and the caller must re-create them before its next statement. Lookups return a
 * DataTable only when it has rows and null otherwise. Writes cover checker-row verification and
 * rejection, queue right-click actions and queue buttons, with batch writes committing or rolling
 * back one row at a time.
 */
#region Using String
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.ServiceModel.Channels;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Setup.Workflow;
#endregion
namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    internal partial class DB_Setup
    {
        /// <summary>
        /// Returns the requester of an access-type change for the given checker id as a single
        /// WB_Requested_By column, or null when no row matches; the alias gives it the same column
        /// name as DB_GetSecondAccessControlRequestedBy.
        /// </summary>
        internal DataTable DB_GetAccessTypeSetupRequestedBy(string checkerid)
        {
            DataTable oDT = null;
            try
            {
                SQL = new StringBuilder();
                // oConn is created here only when it is null, and the finally block clears it, so
                // each call normally starts with a new accessor.
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL.AppendLine(" SELECT AT_Requested_By AS WB_Requested_By from " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type_Checker").Append(DB_Com_Methods.WNLC());
                // The id is compared as a quoted string literal; FixSQLValue turns null into an
                // empty string and doubles any single quote.
                SQL.AppendLine(@" Where AT_Checker_id ='" + FixSQLValue(checkerid) + "'");
                oDT = oConn.GetDataTable(SQL.ToString());
                // A zero-row result is reported as null, so callers test for null rather than for
                // an empty table.
                if (oDT.Rows.Count > 0)
                    return oDT;
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // These resets run on success and on exception alike.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Verifies a batch of pending first-access-control checker rows in order. For each row it
        /// reads FAC_Action by checker id. INSERT or UPDATE rows are applied through
        /// DB_Fill_AccessDetails and then stamped verified. DELETE rows are removed through
        /// Delete_first_access_control by FAC_ID and then stamped verified and deleted. The first
        /// failure or unknown action returns false at once. This method issues no rollback, so rows
        /// already stamped stay stamped. An empty array returns true.
        /// </summary>
        internal bool DB_VerifySecondAccessControl(FirstAccessControl[] I_FillStruAddQueue, bool DeleteFlag, string Login)
        {
            System.Data.IDbDataParameter[] Param = new System.Data.IDbDataParameter[8];
            // OperationContext.Current is set only inside a WCF operation; called anywhere else,
            // this line throws NullReferenceException before the try block.
            RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                for (int iCnt = 0; iCnt <= I_FillStruAddQueue.Length - 1; iCnt++)
                {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Select FAC_Action from " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker").Append(DB_Com_Methods.WNLC());
                    // The checker id is appended without quotes, so its ToString form must be
                    // valid numeric SQL text.
                    SQL.AppendLine(@" Where FAC_Checker_id = " + I_FillStruAddQueue[iCnt].FAC_Checker_id.ToString());
                    // Rows[0] assumes the checker row exists; with no match, indexing the empty
                    // row collection throws and the exception is rethrown to the caller.
                    string SActionValue = oConn.GetDataTable(SQL.ToString()).Rows[0]["FAC_Action"].ToString();
                    // ToUpper makes the match case-insensitive, so "update" and "Update" take this
                    // branch. Any other value, including an empty string, falls to the final else
                    // and returns false.
                    if (SActionValue.ToUpper() == "INSERT" || SActionValue.ToUpper() == "UPDATE")
                    {
                        // Only the current element is passed, so details are filled for this row.
                        if (DB_Fill_AccessDetails(new FirstAccessControl[] { I_FillStruAddQueue[iCnt] }, Login) == true)
                        {
                            // SQL is re-created rather than reused, since the DB_Setup helpers set
                            // the shared field to null in their finally blocks.
                            SQL = new StringBuilder();
                            SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine(" SET ");
                            // The verified stamp uses the server clock through getdate(), and
                            // Login passes through Core_String.gFixSQLString before it is quoted.
                            SQL.AppendLine(@"     FAC_Verified_YN='Y', ");
                            SQL.AppendLine(@"     FAC_Verified_At=getdate(),  ");
                            SQL.AppendLine(@"     FAC_Verified_By='" + Core_String.gFixSQLString(Login) + @"'  ");
                            SQL.AppendLine(" Where FAC_Checker_id = " + I_FillStruAddQueue[iCnt].FAC_Checker_id.ToString());
                            // oConn is re-acquired here in case the helper call above left the
                            // shared field null.
                            if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                            if (!oConn.ExecuteSQL(SQL.ToString()))
                                return false;
                        }
                        else
                            return false;

                    }
                    else if (SActionValue.ToUpper() == "DELETE")
                    {
                        // The delete is keyed by FAC_ID, while the stamp below is keyed by checker
                        // id.
                        if (Delete_first_access_control(I_FillStruAddQueue[iCnt].FAC_ID, Login))
                        {
                            SQL = new StringBuilder();
                            SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker").Append(DB_Com_Methods.WRLC());
                            SQL.AppendLine(" SET ");
                            // In this branch the verified flag comes from the caller's
                            // FAC_Verified_YN rather than a fixed 'Y'. The deleted flag, time and
                            // user are set in the same statement.
                            SQL.AppendLine(@"     FAC_Verified_YN='" + Core_String.gFixSQLString(I_FillStruAddQueue[iCnt].FAC_Verified_YN) + @"', ");
                            SQL.AppendLine(@"     FAC_Verified_At=getdate(),  ");
                            SQL.AppendLine(@"     FAC_Verified_By='" + Core_String.gFixSQLString(Login) + @"',  ");
                            SQL.AppendLine(@"     FAC_Deleted_YN='Y',  ");
                            SQL.AppendLine(@"     FAC_Deleted_At=getdate(), ");
                            SQL.AppendLine(@"     FAC_Deleted_By='" + Core_String.gFixSQLString(Login) + @"'  ");
                            SQL.AppendLine(" Where FAC_Checker_id = " + I_FillStruAddQueue[iCnt].FAC_Checker_id.ToString());
                            if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                            // A failed update stops the batch and returns false.
                            if (!oConn.ExecuteSQL(SQL.ToString()))
                                return false;
                        }
                        else
                            return false;
                    }
                    else
                        return false;
                }
                // Reached only when every row was verified.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Marks one first-access-control checker row rejected, with server time and login. The row
        /// is chosen by CheckerID, compared as a quoted string.
        /// </summary>
        internal bool DB_RejectSecondAccessControl(string CheckerID, bool DeleteFlag, string FAC_ID, string Login)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
               

                    SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine(" SET ");
                    SQL.AppendLine(@"     FAC_Rejected_YN='Y', ");
                    SQL.AppendLine(@"     FAC_Rejected_At=Getdate(),  ");
                    SQL.AppendLine(@"     FAC_Rejected_By='" + Core_String.gFixSQLString(Login) + @"'  ");
                    SQL.AppendLine(" Where FAC_Checker_id = '" + FixSQLValue(CheckerID) + "'");
                    
                    // The boolean from ExecuteSQL is returned as is; exceptions are rethrown to
                    // the caller.
                    if (oConn.ExecuteSQL(SQL.ToString()))
                        return true;
                    else
                        return false;
            }

            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Works like DB_GetAccessTypeSetupRequestedBy but reads FAC_Requested_By from the
        /// first-access-control checker table. The alias lets callers read either result by one
        /// column name.
        /// </summary>
        internal DataTable DB_GetSecondAccessControlRequestedBy(string checkerid)
        {
            DataTable oDT = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL.AppendLine(" SELECT FAC_Requested_By AS WB_Requested_By from " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(@" Where FAC_Checker_id ='" + FixSQLValue(checkerid) + "'");
                oDT = oConn.GetDataTable(SQL.ToString());
                if (oDT.Rows.Count > 0)
                    return oDT;
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Loads one access-type checker row by integer id, appended unquoted as its int type
        /// allows. Returns null when no row exists.
        /// </summary>
        internal DataTable Get_AccessType_Data(int checkerId, string Login)
        {
            DataTable oDT = null;
            // Reading the endpoint property needs an active WCF OperationContext; without one this
            // throws before the try block.
            RemoteEndpointMessageProperty ClientMsg = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

            try
            {
                SQL = new StringBuilder();
                RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL = new StringBuilder();
                SQL.AppendLine(" Select AT_Checker_id,AT_id,AT_Code,AT_LongName,AT_Verified_YN, AT_Action,AT_Requested_By ");
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Access_type_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE  AT_Checker_id  = " + checkerId);

                oDT = oConn.GetDataTable(SQL.ToString());
                if (oDT.Rows.Count > 0)
                    return oDT;
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Counterpart of Get_AccessType_Data for the first-access-control checker table. Its
        /// columns include FAC_Action, the value that picks the branch in
        /// DB_VerifySecondAccessControl.
        /// </summary>
        internal DataTable Get_FirstAccessControl_Data(int checkerId, string Login)
        {
            DataTable oDT = null;
            RemoteEndpointMessageProperty ClientMsg = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                RemoteEndpointMessageProperty endpoint = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL = new StringBuilder();
                SQL.AppendLine(@" select FAC_Checker_id,FAC_ID,FAC_WTM_id,FAC_Login_Group,FAC_Access_Type_ID,FAC_Verified_YN,FAC_Action ");
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..First_Access_Control_Checker").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE  FAC_Checker_id  = " + checkerId);

                oDT = oConn.GetDataTable(SQL.ToString());
                if (oDT.Rows.Count > 0)
                    return oDT;
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        #region Right Click Label

        /// <summary>
        /// Lists right-click actions for a queue in two parts joined by UNION ALL: actions already
        /// mapped to QM_ID with their Queue_Actions values, then actions not mapped to it with
        /// blank QA columns. For example, with actions 1, 2 and 3 and only 1 mapped to queue 7,
        /// QM_ID "7" yields row 1 with its QA_ID and sequence, and rows 2 and 3 with empty strings.
        /// A non-empty StrRCLName filters both parts by substring.
        /// </summary>
        internal DataTable GET_LoadRightClickLabelDetails(string QM_ID, string StrRCLName = "")
        {
            DataTable dtTable = null;
            // The query text is assembled in the local SQL1 and passed to GetDataTable.
            StringBuilder SQL1 = new StringBuilder();
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL1.AppendLine(" SELECT RCA_ID, ");
                SQL1.AppendLine(@"  RCA_Label, ");
                SQL1.AppendLine(@"  QA_ID, ");
                SQL1.AppendLine(@"  QA_RCA_ID, ");
                SQL1.AppendLine(@"  QA_Display_Sequence, ");
                SQL1.AppendLine(@"  QA_QM_ID ");
                SQL1.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Right_Click_Actions RCA  ").Append(DB_Com_Methods.WNLC());
                SQL1.AppendLine("  , " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Actions QA  ").Append(DB_Com_Methods.WNLC());
                SQL1.AppendLine(" WHERE RCA.RCA_ID = QA.QA_RCA_ID ");
                SQL1.AppendLine(@"  AND QA.QA_QM_ID = '" + FixSQLValue(QM_ID) + "' ");
                // The test is against string.Empty, so a null name also adds the filter.
                // FixSQLValue turns null into an empty pattern, '%%', which matches any non-null
                // label. Percent or underscore characters in the name keep their LIKE meaning.
                if (StrRCLName != string.Empty)
                {
                    SQL1.AppendLine("   AND RCA_Label like '%" + FixSQLValue(StrRCLName) + "%' ");
                }
                // UNION ALL takes its column names from the first SELECT, so the aliases in the
                // second SELECT do not rename the result columns.
                SQL1.AppendLine(" UNION ALL ");
                SQL1.AppendLine(" SELECT RCA_ID, ");
                SQL1.AppendLine(" RCA_Label, ");
                // Unmapped actions get '' in the QA columns, not DBNull.
                SQL1.AppendLine(" '' AS QA_ID, ");
                SQL1.AppendLine(" '' asQA_RCA_ID, ");
                SQL1.AppendLine(" '' asQA_Display_Sequence, ");
                SQL1.AppendLine(" '' asQA_QM_ID ");
                SQL1.AppendLine("  FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..Right_Click_Actions RCA  ").Append(DB_Com_Methods.WNLC());
                // NOT IN removes every action already mapped to this queue, so no action appears
                // in both parts.
                SQL1.AppendLine("  WHERE  RCA_ID NOT IN (SELECT QA_RCA_ID ");
                SQL1.AppendLine("  FROM   Right_Click_Actions RCA ").Append(DB_Com_Methods.WNLC());
                SQL1.AppendLine("  ,Queue_Actions QA  ").Append(DB_Com_Methods.WNLC());
                SQL1.AppendLine("  WHERE RCA.RCA_ID = QA.QA_RCA_ID ");
                SQL1.AppendLine("  AND QA.QA_QM_ID = '" + FixSQLValue(QM_ID) + "')  ");
                if (StrRCLName != string.Empty)
                {
                    SQL1.AppendLine(" AND RCA_Label like '%" + FixSQLValue(StrRCLName) + "%' ");
                }
                dtTable = oConn.GetDataTable(SQL1.ToString());
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                        return dtTable;
                    else
                        return null;
                }
                // Reached when GetDataTable returned null.
                return null;

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Saves right-click actions for a queue row by row. If the queue and action pair already
        /// exists, the row updates QA_Display_Sequence on that mapping. Otherwise it inserts a new
        /// Queue_actions mapping. Each statement is committed or rolled back on its own, so rows
        /// committed earlier stay when a later one fails.
        /// </summary>
        internal Boolean DB_Insert_RightClickLabel(InsertRightClick[] QueueInput)
        {
            bool insert_flag = false;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                for (int Cnt = 0; Cnt <= QueueInput.Length - 1; Cnt++)
                {
                    // DB_Check_DuplicateQueueAction clears the shared SQL and oConn fields in its
                    // finally block. That is why SQL is re-created in both branches and oConn is
                    // re-acquired before the statement runs.
                    if (DB_Check_DuplicateQueueAction(QueueInput[Cnt].QA_QM_ID, QueueInput[Cnt].RCA_ID) == true)
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_actions   ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(@" SET QA_Display_Sequence='" + FixSQLValue(QueueInput[Cnt].QA_Display_Sequence) + "'");
                        // The update is keyed by the supplied QA_ID together with the queue id,
                        // while the duplicate test above used the queue id and RCA_ID.
                        SQL.AppendLine(" WHERE QA_ID ='" + FixSQLValue(QueueInput[Cnt].QA_ID) + "'");
                        SQL.AppendLine("   AND QA_QM_ID='" + FixSQLValue(QueueInput[Cnt].QA_QM_ID) + "'");
                    }
                    else
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_actions ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("     ( QA_QM_ID ");
                        SQL.AppendLine("     ,QA_RCA_ID");
                        SQL.AppendLine("     ,QA_Display_Sequence");
                        SQL.AppendLine("        )");
                        SQL.AppendLine("  VALUES( ");
                        SQL.AppendLine("     '" + FixSQLValue(QueueInput[Cnt].QA_QM_ID) + "'");
                        SQL.AppendLine("     ,'" + FixSQLValue(QueueInput[Cnt].RCA_ID) + "'");
                        SQL.AppendLine("     ,'" + FixSQLValue(QueueInput[Cnt].QA_Display_Sequence) + "'");
                        SQL.AppendLine("   )");
                    }

                    if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                        // insert_flag becomes true when the first row succeeds; after that it only
                        // keeps its previous value, so one failure sets it false for good. For
                        // outcomes ok, fail, ok it goes true, false, false.
                        insert_flag = (Cnt == 0 || insert_flag);
                    }
                    else
                    {
                        // A failed statement is rolled back and the loop carries on with the next
                        // row.
                        oConn.RollBackTransaction(true);
                        insert_flag = false;
                    }
                }
                // True only when every row succeeded. An empty array returns false.
                return insert_flag;
            }
            catch (Exception)
            {
                // On an exception the current statement is rolled back and the exception rethrown;
                // rows committed in earlier iterations remain.
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns true when Queue_actions already maps action I_RCAID to queue I_QBID; a null or
        /// zero-row result counts as not found. Its finally block nulls the shared oConn and SQL,
        /// and callers that use it inside a loop must allow for that.
        /// </summary>
        internal bool DB_Check_DuplicateQueueAction(string I_QBID, string I_RCAID)
        {

            DataTable oDTTStageChk = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL.AppendLine(" SELECT QA_ID, QA_QM_ID ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_actions   ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE QA_QM_ID ='" + FixSQLValue(I_QBID) + "'");
                SQL.AppendLine("   AND QA_RCA_ID='" + FixSQLValue(I_RCAID) + "'");
                oDTTStageChk = oConn.GetDataTable(SQL.ToString());
                if (oDTTStageChk != null)
                {
                    if (oDTTStageChk.Rows.Count > 0)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes the Queue_actions rows whose QA_ID is in the comma-separated _QAID list,
        /// committing on success and rolling back on failure. An exception triggers a rollback
        /// attempt and is then reported as false rather than rethrown, unlike
        /// DB_DELETE_ButtonDetails.
        /// </summary>
        internal bool DB_DELETE_RightClickLabel(string _QAID)
        {
            bool DELETE_flag = false;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL.AppendLine("  DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_actions ").Append(DB_Com_Methods.WRLC());
                // ToSQLInList quotes each id, so "4, 9" becomes '4','9'; a null or empty argument
                // yields in('').
                SQL.AppendLine("  WHERE  QA_ID in(" + ToSQLInList(_QAID) + ")");
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    DELETE_flag = true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    DELETE_flag = false;
                }
                return DELETE_flag;
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }


        #region DB_Fill_ProductName
        /// <summary>
        /// Used to Fill Product Name.
        /// </summary>
        /// <param name="I_ProdNm">Optional product name filter.</param>
        /// <returns>Product rows, or null if none found.</returns>
        internal DataTable DB_Fill_ProductName(string I_ProdNm = "")
        {
            DataTable oDTDTypeName = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL.AppendLine(" Select Product_Id, Product_Code, Product_Name, Internal_Product_Class, Customer_Include_Exclude, Created_By, Created_At FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class  ").Append(DB_Com_Methods.WNLC());
                // A null name also passes this test and, through FixSQLValue, becomes
                // Product_Name=''. Only the default empty argument lists every product.
                if (I_ProdNm != string.Empty)
                {
                    SQL.AppendLine(" Where Product_Name='" + FixSQLValue(I_ProdNm) + "' ");
                }
                SQL.AppendLine(" Order by Product_Code ");
                oDTDTypeName = oConn.GetDataTable(SQL.ToString());
                if (oDTDTypeName.Rows.Count > 0)
                    return oDTDTypeName;
                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_DELETE_RCACodeScreen
        /// <summary>
        /// Delete Queue actions data.
        /// </summary>
        /// <param name="_QA_ID"></param>
        /// <returns></returns>
        internal bool DB_DELETE_RCA(string _QA_ID)
        {
            bool DELETE_flag = false;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                // Same statement and commit or rollback handling as DB_DELETE_RightClickLabel,
                // including returning false from the catch block instead of rethrowing.
                SQL.AppendLine("  DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Actions ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("  WHERE  QA_ID in(" + ToSQLInList(_QA_ID) + ")");
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    DELETE_flag = true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    DELETE_flag = false;
                }
                return DELETE_flag;
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion
        #endregion
        #region Button
        /// <summary>
        /// Returns a queue's button rows ordered by QB_ID, or null when there are none or when
        /// GetDataTable returns null.
        /// </summary>
        internal DataTable GET_ButtonDetails(string QM_ID)
        {
            DataTable dtTable = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL.AppendLine(" SELECT QB_ID, QB_QM_ID, QB_Button_Title, QB_Execute_SP, QB_Next_Step FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Details ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE QB_QM_ID ='" + FixSQLValue(QM_ID) + "' ");
                SQL.AppendLine(" ORDER BY QB_ID");
                dtTable = oConn.GetDataTable(SQL.ToString());
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                        return dtTable;
                    else
                        return null;
                }

                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Inserts or updates queue buttons row by row, committing each statement on its own. A
        /// button already present for its queue, matched by QB_ID and QB_QM_ID, is updated in
        /// place; otherwise a new row is inserted without QB_ID. The result reflects only the last
        /// row: for outcomes fail, ok it returns true. An empty array returns false.
        /// </summary>
        internal bool DB_InsertUpdate_ButtonDetails(Queue_Button_Detail[] input)
        {
            try
            {
                bool success = false;
                for (int Cnt = 0; Cnt <= input.Length - 1; Cnt++)
                {
                    // The duplicate check nulls the shared oConn and SQL. For that reason oConn is
                    // acquired only after the statement is built, and SQL is re-created in each
                    // branch.
                    if (DB_Check_DuplicateButton(input[Cnt].QB_ID.ToString(), input[Cnt].QB_QM_ID.ToString()) == true)
                    {
                        #region Update Detail in Queue_Button_Details
                        SQL = new StringBuilder();
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Details ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(@" SET QB_Button_Title='" + FixSQLValue(input[Cnt].QB_Button_Title.ToString()) + "'");
                        SQL.AppendLine(@"    ,QB_Execute_SP='" + FixSQLValue(input[Cnt].QB_Execute_SP.ToString()) + "'");
                        SQL.AppendLine(@"    ,QB_Next_Step ='" + FixSQLValue(input[Cnt].QB_Next_Step.ToString()) + "'");
                        SQL.AppendLine(" WHERE Qb_ID ='" + FixSQLValue(input[Cnt].QB_ID.ToString()) + "'");
                        SQL.AppendLine("   AND QB_QM_ID='" + FixSQLValue(input[Cnt].QB_QM_ID.ToString()) + "'");
                        #endregion
                    }
                    else
                    {
                        #region Insert To Queue_Button_Details

                        SQL = new StringBuilder();
                        SQL.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Details ").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine("     ( QB_QM_ID ");
                        SQL.AppendLine("     ,QB_Button_Title");
                        SQL.AppendLine("     ,QB_Execute_SP");
                        SQL.AppendLine("     ,QB_Next_Step");
                        SQL.AppendLine("        )");
                        SQL.AppendLine("  VALUES( ");
                        SQL.AppendLine("      '" + FixSQLValue(input[Cnt].QB_QM_ID.ToString()) + "'");
                        SQL.AppendLine("     ,'" + FixSQLValue(input[Cnt].QB_Button_Title.ToString()) + "'");
                        SQL.AppendLine("     ,'" + FixSQLValue(input[Cnt].QB_Execute_SP.ToString()) + "'");
                        SQL.AppendLine("     ,'" + FixSQLValue(input[Cnt].QB_Next_Step.ToString()) + "'");
                        SQL.AppendLine("   )");


                        #endregion
                    }
                    if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                    if (oConn.ExecuteSQL(SQL.ToString()))
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                        success = true;
                    }
                    else
                    {
                        success = false;
                        oConn.RollBackTransaction(true);
                    }
                }

                // A failed row is rolled back without stopping the loop, so later rows are still
                // attempted.
                return success;
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Checks whether the button has already been added to the same queue.
        /// </summary>
        /// <param name="I_QBID"></param>
        /// <param name="I_QBQMID"></param>
        /// <returns>True if the button exists.</returns>
        internal bool DB_Check_DuplicateButton(string I_QBID, string I_QBQMID)
        {

            DataTable oDTTStageChk = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                // Qb_ID and QB_QM_ID are selected along with *, but only the row count decides the
                // result.
                SQL.AppendLine(" SELECT Qb_ID,QB_QM_ID ,* ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Details  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE QB_ID ='" + FixSQLValue(I_QBID) + "'");
                SQL.AppendLine("   AND QB_QM_ID='" + FixSQLValue(I_QBQMID) + "'");
                oDTTStageChk = oConn.GetDataTable(SQL.ToString());
                if (oDTTStageChk != null)
                {
                    if (oDTTStageChk.Rows.Count > 0)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Deletes the buttons whose QB_ID is in the comma-separated _QBID list. The ExecuteSQL
        /// result decides between commit and rollback, and an exception is rethrown after a
        /// rollback attempt.
        /// </summary>
        internal bool DB_DELETE_ButtonDetails(string _QBID)
        {
            bool DELETE_flag = false;

            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
                SQL.AppendLine("  DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Details ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("  WHERE  QB_ID in(" + ToSQLInList(_QBID) + ")");
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    DELETE_flag = true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    DELETE_flag = false;
                }
                return DELETE_flag;
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists the workflow-button captions mapped to a queue, ordered by caption. When flag_sqfq
        /// is true, six more mapping columns are added: the success and fail queue ids, the SP and
        /// three text fields.
        /// </summary>
        internal DataTable GET_ButtonDetailsCaption(string QM_ID,Boolean flag_sqfq, string StrRCLName = "")
        {
            DataTable dtTable = null;
            try
            {
                SQL = new StringBuilder();
                if (oConn == null) { oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); }
               
                SQL.AppendLine(" SELECT WB.Wb_Caption, ");
                SQL.AppendLine(" WB.Wb_Active_YN, ");
                SQL.AppendLine(" QBM.QBM_Enabled_YN, ");
                SQL.AppendLine(" QBM_WB_ID, QBM_QM_ID ");
                if (flag_sqfq)
                {
                    // The leading comma continues the column list after QBM_QM_ID, and no comma
                    // follows QBM_Text3, so FROM still parses whether or not this block runs.
                    SQL.AppendLine(",QBM_Success_Queue_ID, QBM_Fail_Queue_ID,");
                    SQL.AppendLine(" QBM_SP, QBM_Text1,");
                    SQL.AppendLine(" QBM_Text2, QBM_Text3");
                }
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Workflow_Buttons WB  ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ,  " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_Button_Mapping QBM   ").Append(DB_Com_Methods.WNLC());
                // The comma join with this WHERE condition works as an inner join, so buttons with
                // no mapping for the queue are left out.
                SQL.AppendLine(" WHERE Wb.WB_ID = QBM.QBM_WB_ID ");
                SQL.AppendLine(" AND QBM_QM_ID = '" + FixSQLValue(QM_ID) + "' ");
                SQL.AppendLine(" Order by WB_Caption ASC");
                dtTable = oConn.GetDataTable(SQL.ToString());
                if (dtTable != null)
                {
                    if (dtTable.Rows.Count > 0)
                        return dtTable;
                    else
                        return null;
                }

                else
                    return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        /// <summary>
        /// Prepares a value for a single-quoted SQL literal: null becomes an empty string and each
        /// single quote is doubled, so it's becomes it''s. Percent and underscore are left as they
        /// are, keeping their LIKE meaning wherever the result feeds a LIKE pattern.
        /// </summary>
        private static string FixSQLValue(object value)
        {
            return value == null ? string.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Turns a comma-separated list into quoted SQL literals for an IN clause. Each item is
        /// trimmed of spaces and then of surrounding single quotes before FixSQLValue runs, so "1,
        /// '2',3" becomes '1','2','3'. A null or empty input splits into one empty item and yields
        /// ''.
        /// </summary>
        private static string ToSQLInList(string values)
        {
            return string.Join(",", (values ?? string.Empty).Split(',')
                .Select(v => "'" + FixSQLValue(v.Trim().Trim('\'')) + "'"));
        }
    }
}
