/*
 * Reads and updates FX deal rows for the merge flow by building parameterized T-SQL, or naming a
 * stored procedure, and running it through an accessor from PELRORIO_DB_FACTORY; each method
 * returns a bool or a DataTable. Most write methods open a transaction, run updates against
 * dealsfx, dealsfx_misc and FX_Processing_Status in a fixed order, roll back at the first step
 * that reports failure, and commit after the last; several then call TransactionAuditResponse. All
 * methods share two instance fields, the SQL text builder and the accessor, and every finally
 * block sets both to null, so a call made after another has finished always obtains a new
 * accessor. AddInParameters turns a comma-separated string of deal numbers into numbered
 * parameters for IN clauses.
 */
namespace PelroRio.Services.Merge.DB_Provider
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using System.Web;
    using PelroRio.SVCLib.Core;
    using PelroRio.SVCLib.Core.DB;
    using System.ServiceModel;
    using PelroRio.DataContracts.DealEntry.FX;
    using PelroRio.DataContracts.Merge;
    using PelroRio.Services.GlobalCommonMethods;



    /// <summary>
    /// Keeps no state between calls beyond the two fields below. Each method replaces and then
    /// clears both fields, so one instance must serve only one call at a time; two overlapping
    /// calls on the same instance would build into the same SQL text and share the same accessor
    /// and transaction.
    /// </summary>
    internal class DB_Merge
    {
        #region

        /// <summary>
        /// Text of the statement being built. Each method starts a new builder, several replace it
        /// between the steps of one transaction, and the finally block sets it to null.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor that runs the SQL and holds the open transaction. It is created when null, set
        /// to null in every finally block, and also read by AddInParameters, which may therefore
        /// run only while a method has it assigned.
        /// </summary>
        private IFINIQDBAccess oConn;
        #endregion
        /// <summary>
        /// Calls the stored procedure USP_MoveMergeTransactions with the deal number, login, button
        /// name and token as named parameters and returns the accessor's success flag unchanged. No
        /// explicit transaction is opened here, and an exception is rethrown after the finally
        /// block clears the fields.
        /// </summary>
        internal bool MoveMergeTransactions(string DealNo, String LoginID, string ButtonName, string TokenID)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[4];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    // This method asks GetAccessor for DBN.DCDDBName, while the other methods ask
                    // for DBN.CommonDBName and reach the deal tables through a database-name
                    // prefix in the SQL text.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // SqlParameter is constructed directly rather than through GetINParameter, so no
                // DbType is given and ADO.NET infers the SQL type from the string value.
                objPara[0] = new SqlParameter("@CS_dealNo", DealNo);
                objPara[1] = new SqlParameter("@login_Id", LoginID);
                objPara[2] = new SqlParameter("@Action_Button_Name", ButtonName);
                objPara[3] = new SqlParameter("@CS_TokenID", TokenID);

                if (oConn.ExecuteStoredProc("USP_MoveMergeTransactions", objPara))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }
        /// <summary>
        /// Rewrites a child deal's amounts in dealsfx and dealsfx_misc as one two-statement batch
        /// inside a transaction, then records an audit entry. CCYAmt1 and CCYAmt2 set Ccy1_Amt and
        /// Ccy2_Amt in dealsfx and, in dealsfx_misc, the available, original and remaining amount
        /// pairs at once, so after a successful call those three pairs hold the same values.
        /// Returns the audit result after commit, false when ExecuteSQL reports failure, and
        /// rethrows after a rollback on an exception.
        /// </summary>
        internal bool UpdateChildMerge(UpdateChildMergeReq Request)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[6];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Table names carry the database name from PELRORIO_DBN, so the target dealsfx
                // does not depend on which database the accessor was opened for. The string from
                // DB_Com_Methods.WRLC() follows the table name on its own line.
                SQL.AppendLine(" update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine(" set Ccy1_Amt=@CCYAmt1  ");
                SQL.AppendLine(" ,Ccy2_Amt=@CCYAmt2 ");
                // Entered_At receives text from FORMAT in year-month-day order, while Merged_At
                // below uses day, abbreviated month name and year; readers of both columns need to
                // expect the two different patterns.
                SQL.AppendLine(" ,Entered_At=FORMAT(GETDATE(),'yyyy-MM-dd HH:mm:ss tt') ");
                SQL.AppendLine(" ,Entered_By=@strMergedBy  ");
                SQL.AppendLine(" ,book_id=@book_id");
                // The first statement keys on deal_No in dealsfx and the second on DFM_Deal_No in
                // dealsfx_misc; both bind the same @strChldID, so they always target the same
                // child deal.
                SQL.AppendLine(" where deal_No=@strChldID ");

                SQL.AppendLine(" Update  ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").AppendLine(DB_Com_Methods.WRLC());
                SQL.AppendLine("  set AvailableAmtCCY1=@CCYAmt1 ");
                SQL.AppendLine(" ,AvailableAmtCCY2=@CCYAmt2 ");
                SQL.AppendLine(" ,OrgAmtCCY1=@CCYAmt1 ");
                SQL.AppendLine(" ,OrgAmtCCY2=@CCYAmt2 ");
                SQL.AppendLine(" ,RemainingAmtCCY1=@CCYAmt1 ");
                SQL.AppendLine(" ,RemainingAmtCCY2=@CCYAmt2 ");
                SQL.AppendLine(" ,Merged_At=FORMAT(GETDATE(),'dd-MMM-yyyy HH:mm:ss tt')");
                SQL.AppendLine(" ,Merged_By=@strMergedBy ");
                SQL.AppendLine(" ,Product_Acronym=@Product_Acronym ");
                SQL.AppendLine(" where DFM_Deal_No=@strChldID ");

                // Amounts are bound as DbType.String and converted to the column types by the
                // server. The six parameter objects serve both statements of the batch, because
                // the whole text is sent in one ExecuteSQL call.
                objPara[0] = oConn.GetINParameter("@CCYAmt1", Request.CCYAmt1, DbType.String);
                objPara[1] = oConn.GetINParameter("@CCYAmt2", Request.CCYAmt2, DbType.String);
                objPara[2] = oConn.GetINParameter("@strMergedBy", Request.MergedBy, DbType.String);
                objPara[3] = oConn.GetINParameter("@strChldID", Request.ChildDealNo, DbType.String);
                objPara[4] = oConn.GetINParameter("@book_id", Request.book_id, DbType.String);
                objPara[5] = oConn.GetINParameter("@Product_Acronym", Request.Product_Acronym, DbType.String);

                // The transaction opens only after the text and parameters are ready, and both
                // updates run inside it as a single call.
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                {
                    // Commit comes before the audit call, so both updates stay committed even when
                    // TransactionAuditResponse returns false or throws.
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return TransactionAuditResponse(Request.ChildDealNo, Request.Mode);
                }
                return false;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }

        /// <summary>
        /// Runs USP_RemoveFxDeals for a child and parent pair inside a transaction, commits, then
        /// audits. The audit key is the two deal numbers joined by a comma: child 201 and parent
        /// 150 give "201,150". Every exception in the try block, including one thrown by the audit
        /// call, is caught, followed by a rollback request, and turned into false, so the caller
        /// sees the same false for an error as for a procedure that reported failure.
        /// </summary>
        internal bool RemoveMergedDealFromParent(string ChildDealNo, string ParentDealNo, string UserId, PelroRio.DataContracts.DealEntry.FX.DealInsertionMode Mode)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[3];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Parameters are built with the SqlParameter constructor, so their types are
                // inferred from the string values rather than set explicitly.
                objPara[0] = new SqlParameter("@ChildTradeid", ChildDealNo);
                objPara[1] = new SqlParameter("@ParentTradeid", ParentDealNo);
                objPara[2] = new SqlParameter("@Action_BY", UserId);
                // The transaction wraps only the stored-procedure call; the parameters are already
                // built.
                oConn.BeginTransaction(OnErrorAction.DoNothing);

                if (oConn.ExecuteStoredProc("USP_RemoveFxDeals", objPara))
                {
                    oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return TransactionAuditResponse(ChildDealNo + "," + ParentDealNo, Mode);
                }
                return false;
            }
            catch
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally { oConn = null; SQL = null; ; }
        }
        /// <summary>
        /// Lists deals from VW_SplitDeal that can be merged with the given ones: same customer
        /// name, customer PAN, direction, currency pair, trade date and maturity date, in queue
        /// 'Split Outstanding' or 'Pending Merge', and with AvailableAmtCCY1 above zero. The deals
        /// named in MergeInputData.DealID are left out. Reads only, opens no transaction and
        /// returns the accessor's DataTable directly.
        /// </summary>
        internal DataTable Get_DealMergeall_popup(MergePopUpInput MergeInputData)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[7];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The CASE returns Deal_Dir as a text label; any code other than 'S' or 'B' comes
                // back as NULL.
                SQL.AppendLine(" select Deal_No,Deal_Dir=case when Deal_Dir = 'S' then 'Buy' when Deal_Dir = 'B' then 'Sell' end,Cust_Name, ");
                SQL.AppendLine(" Cust_PAN, Deal_Pair, Deal_Rate, AvailableAmtCCY1, AvailableAmtCCY2, ");
                SQL.AppendLine(" Ccy1_Amt,Ccy2_Amt,Trade_Date,Maturity_Date FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..VW_SplitDeal ").AppendLine(DB_Com_Methods.WNLC());               
                // The whole DealID string and a comma are passed to ToList in the common database;
                // its result, read with SELECT * inside NOT IN, must be a single column of deal
                // numbers to exclude.
                SQL.AppendLine(" where Deal_No not in (SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ToList(@strdealno, ',')) and Cust_Name =@strcustname  and Cust_PAN =@strcustid ");
                // Deal_Dir in this WHERE clause is the view's own column, not the CASE label of
                // the same name, because WHERE cannot see select-list aliases; BankDirection must
                // therefore carry the raw direction code.
                SQL.AppendLine("  and Deal_Dir = @strbank and Deal_Pair =@strcurr ");
                // Trade and maturity dates arrive as strings and are converted to date on the
                // server, so their text must be a format Convert accepts under the session
                // settings; any time part is dropped by the conversion to Date.
                SQL.AppendLine(" and Trade_Date = Convert(Date,@strtrade) and Maturity_Date = Convert(Date,@strsett) ");
                SQL.AppendLine(" AND QM_Name in('Split Outstanding','Pending Merge') ");
                // A deal whose AvailableAmtCCY1 is zero or NULL is left out, since a NULL compared
                // with 0 is not true.
                SQL.AppendLine(" AND AvailableAmtCCY1 > 0 ");


                // Slots 0 to 6 match the seven placeholders one for one, all bound as strings.
                objPara[0] = oConn.GetINParameter("@strdealno", MergeInputData.DealID, DbType.String);
                objPara[1] = oConn.GetINParameter("@strcustname", MergeInputData.CustomerName, DbType.String);
                objPara[2] = oConn.GetINParameter("@strcustid", MergeInputData.CustomerID, DbType.String);
                objPara[3] = oConn.GetINParameter("@strbank", MergeInputData.BankDirection, DbType.String);
                objPara[4] = oConn.GetINParameter("@strcurr", MergeInputData.CurrencyPair, DbType.String);
                objPara[5] = oConn.GetINParameter("@strtrade", MergeInputData.TradeDate, DbType.String);
                objPara[6] = oConn.GetINParameter("@strsett", MergeInputData.MaturityDate, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), objPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }
        /// <summary>
        /// Marks one or more deals as back-office verified and, unless strMode is DISCARD, zeroes
        /// their amounts in dealsfx and dealsfx_misc, all within one transaction. DealNo may hold
        /// several comma-separated numbers, and each statement gets newly built IN parameters from
        /// AddInParameters. Returns true after commit, false after a rollback when any ExecuteSQL
        /// reports failure, and rethrows after a rollback on an exception. No audit call is made.
        /// </summary>
        internal bool UpdateParentMerge_VerifyStatus(string strVerifiedBy, string DealNo, string strVerifiedYN, string strMode = null)
        {

            IDbDataParameter[] objPara = new IDbDataParameter[2];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The transaction opens before any text is built; every later step runs under it,
                // so the DISCARD exit below has to commit on its own.
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC()).AppendLine("  set BO_Verified_At = GetDATE() ");
                SQL.AppendLine(" ,BO_Verified_By = @VerifiedBy ,BO_Verified_YN = @VerifiedYN ");
                // StartIndex 2 keeps slots 0 and 1 for the verify fields set next. For DealNo
                // "101, '102'" the array grows to four, slots 2 and 3 hold 101 and 102, and the
                // clause reads IN (@InDealNo0,@InDealNo1).
                SQL.AppendLine(" where Deal_No IN (" + AddInParameters(DealNo, ref objPara, 2) + ") ");
                // Slots 0 and 1 are still empty after the resize inside AddInParameters and are
                // filled here, before the statement runs.
                objPara[0] = oConn.GetINParameter("@VerifiedBy", strVerifiedBy,DbType.String);
                objPara[1] = oConn.GetINParameter("@VerifiedYN", strVerifiedYN, DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), objPara)) {

                    // strMode is optional; null becomes empty, and the check ignores outer spaces
                    // and case, so " discard " matches while "DISCARDED" does not. In that mode
                    // only the verify columns change and the amounts stay as they were.
                    if ((strMode ?? string.Empty).Trim().ToUpper().Equals("DISCARD")) {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                        return true;
                    }

                    SQL = new StringBuilder();
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC()).AppendLine("  set ");
                    SQL.AppendLine(" Ccy1_Amt =0 ,Ccy2_Amt = 0 ");
                    // StartIndex 0 resizes the array to exactly one slot per deal number and
                    // overwrites every slot, so the two verify parameters of the first statement
                    // are dropped rather than carried over. With three deal numbers the array
                    // shrinks from five slots to three.
                    SQL.AppendLine(" where Deal_No IN (" + AddInParameters(DealNo, ref objPara, 0) + ")  ");

                    if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set ");
                        SQL.AppendLine(" AvailableAmtCCY1=0 ,AvailableAmtCCY2=0,RemainingAmtCCY1=0,RemainingAmtCCY2=0 ");
                        // A third set of IN parameters is built for dealsfx_misc, whose key column
                        // is DFM_Deal_No rather than Deal_No.
                        SQL.AppendLine(" where DFM_Deal_No IN (" + AddInParameters(DealNo, ref objPara, 0) + ") ");

                        if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                        {
                            // Commit happens only once all three updates have succeeded; a false
                            // result at any step rolls back the verify update as well.
                            oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                            return true;
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }
        /// <summary>
        /// Records a merge on a parent deal inside one transaction: updates its dealsfx status
        /// (and, outside MERGE mode, its amounts), then the dealsfx_misc merge columns, then
        /// FX_Processing_Status; outside MERGE mode it also adjusts the deal that the parent's
        /// Parent_Ref_DealsFX points to. Returns the audit result after commit, false after a
        /// rollback when a step reports failure, and rethrows after a rollback on an exception. The
        /// parameter array is resized before each statement to the number of parameters built for
        /// it.
        /// </summary>
        internal bool UpdateParentMerge(UpdateParentMergeInput UpdatedMergeInput)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[4];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                // Each branch leaves SQL holding the dealsfx_misc update text, or rolls back and
                // returns false when its dealsfx update fails. That update runs with the shared
                // eight parameters set below, after the branch.
                if (!(UpdatedMergeInput.Mode == DealInsertionMode.MERGE))
                {
                    // Outside MERGE mode the parent's Ccy1_Amt and Ccy2_Amt are set to the
                    // caller's OrgAmtCCY1 and OrgAmtCCY2 together with the new status.
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC()).AppendLine("  set deal_status =@Deal_Status ");
                    SQL.AppendLine(" ,Ccy1_Amt = @Ccy1_Amt ,Ccy2_Amt = @Ccy2_Amt ");
                    SQL.AppendLine(" where Deal_No =@strdealno ");

                    objPara[0] = oConn.GetINParameter("@strdealno", UpdatedMergeInput.ParentDealNo, DbType.String);
                    objPara[1] = oConn.GetINParameter("@Deal_Status", UpdatedMergeInput.DealStatus, DbType.String);
                    objPara[2] = oConn.GetINParameter("@Ccy1_Amt", UpdatedMergeInput.OrgAmtCCY1, DbType.String);
                    objPara[3] = oConn.GetINParameter("@Ccy2_Amt", UpdatedMergeInput.OrgAmtCCY2, DbType.String);

                    if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                    {
                        SQL = new StringBuilder();
                        // Only the text is built here. In this branch both the available and the
                        // remaining amount pairs take AvailableAmt1 and AvailableAmt2.
                        SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set Merged_YN =@strmergeyn ");
                        SQL.AppendLine(" ,Merged_At=FORMAT(GETDATE(),'dd-MMM-yyyy HH:mm:ss tt') ,Merged_By= @strmergedby,");
                        SQL.AppendLine(" MergedAmtCCY1= @strMergedAmt1 ,MergedAmtCCY2= @strMergedAmt2 ,");
                        SQL.AppendLine(" AvailableAmtCCY1=@strAvailAmt1 ,AvailableAmtCCY2=@strAvailAmt2 ");
                        SQL.AppendLine(" ,RemainingAmtCCY1=@strAvailAmt1 ,RemainingAmtCCY2=@strAvailAmt2 ");
                        SQL.AppendLine(" ,Child_Ref_DealsFX= @strChildNo  ");
                        SQL.AppendLine(" where DFM_Deal_No = @strdealno ");
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    // In MERGE mode only deal_status changes and the parent keeps its current
                    // dealsfx amounts.
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC()).AppendLine("  set deal_status =@Deal_Status ");
                    SQL.AppendLine(" where Deal_No =@strdealno ");
                    // Shrinks the four-slot array to the two parameters this statement binds.
                    Array.Resize(ref objPara, 2);
                    objPara[0] = oConn.GetINParameter("@strdealno", UpdatedMergeInput.ParentDealNo, DbType.String);
                    objPara[1] = oConn.GetINParameter("@Deal_Status", UpdatedMergeInput.DealStatus, DbType.String);

                    if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                    {
                        SQL = new StringBuilder();
                        // Same text as in the other branch except that AvailableAmtCCY1 and
                        // AvailableAmtCCY2 are not written, so in MERGE mode only the remaining
                        // amounts take the AvailableAmt1 and AvailableAmt2 values.
                        SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set Merged_YN =@strmergeyn ");
                        SQL.AppendLine(" ,Merged_At=FORMAT(GETDATE(),'dd-MMM-yyyy HH:mm:ss tt') ,Merged_By= @strmergedby,");
                        SQL.AppendLine(" MergedAmtCCY1= @strMergedAmt1 ,MergedAmtCCY2= @strMergedAmt2 ");
                        SQL.AppendLine(" ,RemainingAmtCCY1=@strAvailAmt1 ,RemainingAmtCCY2=@strAvailAmt2 ");
                        SQL.AppendLine(" ,Child_Ref_DealsFX= @strChildNo  ");
                        SQL.AppendLine(" where DFM_Deal_No = @strdealno ");
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                // Both branches arrive here with the dealsfx_misc text in SQL. The array grows to
                // eight and every slot is reassigned, so no parameter from the branch survives;
                // slot 3 binds @strdealno to the parent again for the WHERE clause.
                Array.Resize(ref objPara, 8);
                objPara[0] = oConn.GetINParameter("@strmergeyn", UpdatedMergeInput.MergedYN, DbType.String);
                objPara[1] = oConn.GetINParameter("@strmergedby", UpdatedMergeInput.MergedBy, DbType.String);
                objPara[2] = oConn.GetINParameter("@strChildNo", UpdatedMergeInput.ChildDealNo, DbType.String);
                objPara[3] = oConn.GetINParameter("@strdealno", UpdatedMergeInput.ParentDealNo, DbType.String);
                objPara[4] = oConn.GetINParameter("@strMergedAmt1", UpdatedMergeInput.MergedAmt1, DbType.String);
                objPara[5] = oConn.GetINParameter("@strMergedAmt2", UpdatedMergeInput.MergedAmt2, DbType.String);
                objPara[6] = oConn.GetINParameter("@strAvailAmt1", UpdatedMergeInput.AvailableAmt1, DbType.String);
                objPara[7] = oConn.GetINParameter("@strAvailAmt2 ", UpdatedMergeInput.AvailableAmt2, DbType.String);

                // A failure here skips everything below and reaches the rollback before the final
                // return false.
                if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                {
                    SQL = new StringBuilder();
                    // Stamps the merge time and user on the parent's FX_Processing_Status row,
                    // using just two parameters.
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..FX_Processing_Status ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set Merged_At=FORMAT(GETDATE(),'dd-MMM-yyyy HH:mm:ss tt'), ");
                    SQL.AppendLine(" Merged_By=@strmergedby  where Deal_NO =@strdealno ");
                    Array.Resize(ref objPara, 2);
                    objPara[0] = oConn.GetINParameter("@strmergedby", UpdatedMergeInput.MergedBy, DbType.String);
                    objPara[1] = oConn.GetINParameter("@strdealno", UpdatedMergeInput.ParentDealNo, DbType.String);

                    // Two if statements without braces: the first else after the block belongs to
                    // the Mode check, and the second else, which rolls back, belongs to this
                    // ExecuteSQL check.
                    if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                        if ((UpdatedMergeInput.Mode != PelroRio.DataContracts.DealEntry.FX.DealInsertionMode.MERGE))
                        {

                            SQL = new StringBuilder();
                            DataTable _dtchild = null;

                            // Reads the current amounts of the deal whose number is stored in the
                            // parent's Parent_Ref_DealsFX, the deal one level above ParentDealNo.
                            // No row comes back when that reference is NULL or names no existing
                            // deal.
                            SQL.AppendLine(" Select Ccy1_Amt,Ccy2_Amt From ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WNLC());
                            SQL.AppendLine(" Where Deal_No = (select Parent_Ref_DealsFX from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WNLC());
                            SQL.AppendLine(" Where Deal_No = @strdealno)");
                            Array.Resize(ref objPara, 1);
                            objPara[0] = oConn.GetINParameter("@strdealno", UpdatedMergeInput.ParentDealNo, DbType.String);
                            _dtchild = oConn.GetDataTable(SQL.ToString(), objPara);


                            // When no referenced deal exists, the else below commits and the audit
                            // still runs, so a parent without Parent_Ref_DealsFX completes
                            // normally.
                            if (_dtchild.Rows.Count > 0)
                            {
                                SQL = new StringBuilder();
                                // The target is found through the same Parent_Ref_DealsFX
                                // subquery, but only when ParentDealNo's own row has
                                // BO_Verified_YN 'Y'; otherwise the subquery yields nothing and no
                                // row matches.
                                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC()).AppendLine("  set ");
                                SQL.AppendLine(" Ccy1_Amt = @Ccy1_Amt ,Ccy2_Amt = @Ccy2_Amt ");
                                SQL.AppendLine(" where Deal_No = (select Parent_Ref_DealsFX from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WNLC());
                                SQL.AppendLine(" Where Deal_No = @strdealno AND BO_Verified_YN ='Y' )");
                          
                                Array.Resize(ref objPara, 4);
                                objPara[0] = oConn.GetINParameter("@strdealno", UpdatedMergeInput.ParentDealNo, DbType.String);
                                objPara[1] = oConn.GetINParameter("@Deal_Status", UpdatedMergeInput.DealStatus, DbType.String);
                                objPara[2] = oConn.GetDoubleParameter("@Ccy1_Amt", Convert.ToDouble(UpdatedMergeInput.OrgAmtCCY1) + Convert.ToDouble(_dtchild.Rows[0]["Ccy1_Amt"]));
                                objPara[3] = oConn.GetDoubleParameter("@Ccy2_Amt", Convert.ToDouble(UpdatedMergeInput.OrgAmtCCY2) + Convert.ToDouble(_dtchild.Rows[0]["Ccy2_Amt"]));
                                if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                                {
                                    SQL = new StringBuilder();
                                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set ");
                                    // Available amounts take the summed values and remaining
                                    // amounts take the values read before the update; with the
                                    // figures above, AvailableAmtCCY1 becomes 5000 and
                                    // RemainingAmtCCY1 4000.
                                    SQL.AppendLine(" AvailableAmtCCY1=@strAvailAmt1 ,AvailableAmtCCY2=@strAvailAmt2, RemainingAmtCCY1 = @strCcy1_Amt ,RemainingAmtCCY2 = @strCcy2_Amt");
                                    SQL.AppendLine(" Where DFM_Deal_No = (select Parent_Ref_DealsFX from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WNLC());
                                    SQL.AppendLine(" Where Deal_No = @strdealno AND BO_Verified_YN = 'Y' )");
                                    // Five slots: the deal key and four computed doubles, bound
                                    // through GetDoubleParameter instead of as strings.
                                    Array.Resize(ref objPara, 5);
                                    objPara[0] = oConn.GetINParameter("@strdealno", UpdatedMergeInput.ParentDealNo, DbType.String);
                                    objPara[1] = oConn.GetDoubleParameter("@strAvailAmt1", Convert.ToDouble(UpdatedMergeInput.OrgAmtCCY1) + Convert.ToDouble(_dtchild.Rows[0]["Ccy1_Amt"]));
                                    objPara[2] = oConn.GetDoubleParameter("@strAvailAmt2 ", Convert.ToDouble(UpdatedMergeInput.OrgAmtCCY2) + Convert.ToDouble(_dtchild.Rows[0]["Ccy2_Amt"]));
                                    objPara[3] = oConn.GetDoubleParameter("@strCcy1_Amt ", Convert.ToDouble(_dtchild.Rows[0]["Ccy1_Amt"]));
                                    objPara[4] = oConn.GetDoubleParameter("@strCcy2_Amt ", Convert.ToDouble(_dtchild.Rows[0]["Ccy2_Amt"]));
                                    if (oConn.ExecuteSQL(SQL.ToString(), objPara)){
                                        // Commit on this path happens only after all five updates
                                        // succeeded, including the adjustment of the referenced
                                        // deal.
                                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                                        return TransactionAuditResponse(UpdatedMergeInput.ParentDealNo, UpdatedMergeInput.Mode);
                                    }
                                    else {
                                        oConn.RollBackTransaction(true);
                                        return false;
                                    }
                            }
                                else
                                {
                                    oConn.RollBackTransaction(true);
                                    return false;
                                }
                            }
                            else { oConn.CommitTransaction(OnErrorAction.DoNothing, true); }
                            // Reached after the else-branch commit when no referenced deal was
                            // found; the nested success path has already returned, and its failure
                            // paths return false.
                            return TransactionAuditResponse(UpdatedMergeInput.ParentDealNo, UpdatedMergeInput.Mode);
                        }
                        else
                        {
                            // MERGE mode stops after the FX_Processing_Status update and leaves
                            // the referenced deal unchanged.
                            oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                            return TransactionAuditResponse(UpdatedMergeInput.ParentDealNo, UpdatedMergeInput.Mode);
                        }

                    else
                    {
                        // The FX_Processing_Status update reported failure; control continues to
                        // the shared return false.
                        oConn.RollBackTransaction(true);
                    }
                }
                else
                {
                    // The dealsfx_misc update reported failure; control also falls to the shared
                    // return false.
                    oConn.RollBackTransaction(true);
                }
                return false;
                }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }
        /// <summary>
        /// Moves a deal to FX_Deal_Type 'Pending Verify' and sets Merge_Send_YN 'Y', then audits. A
        /// lookup of the deal in vw_splitdeal runs first, outside any transaction, and only its
        /// ExecuteSQL result decides whether the updates run; no rows from it are read. Returns the
        /// audit result after commit, false when a step reports failure, and rethrows after a
        /// rollback on an exception.
        /// </summary>
        internal bool SaveAndSendMerge(String DealNo, PelroRio.DataContracts.DealEntry.FX.DealInsertionMode Mode)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" select * FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..vw_splitdeal ").Append(DB_Com_Methods.WNLC()).AppendLine(" where Deal_No = @strdealno ");
                objPara[0] = oConn.GetINParameter("@strdealno", DealNo, DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                {
                    SQL = new StringBuilder();
                    // The transaction begins only after the lookup succeeded, so a false lookup
                    // returns without opening one.
                    oConn.BeginTransaction(OnErrorAction.DoNothing);
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").Append(DB_Com_Methods.WRLC()).AppendLine("  set FX_Deal_Type = 'Pending Verify'");
                    SQL.AppendLine(" where Deal_NO = @strdealno ");
                    // The one-slot array is reused by putting a new parameter in slot 0 for each
                    // statement.
                    objPara[0] = oConn.GetINParameter("@strdealno", DealNo, DbType.String);

                    if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").Append(DB_Com_Methods.WRLC()).AppendLine(" set Merge_Send_YN = 'Y' ");
                        SQL.AppendLine(" where DFM_Deal_No =@strdealno ");
                        objPara[0] = oConn.GetINParameter("@strdealno", DealNo, DbType.String);

                        if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                        {
                            oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                            // The audit is keyed on the deal number alone.
                            return TransactionAuditResponse(DealNo, Mode);
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }
        /// <summary>
        /// Marks a child deal as verified in dealsfx and stamps the merge verification in
        /// dealsfx_misc within one transaction. It returns true straight after commit without an
        /// audit call. Merge_Verified_At takes the caller's string as given rather than a server
        /// timestamp, so its format depends on the caller.
        /// </summary>
        internal bool VerifyDeal_ForMerge(String MergeVerifyAt, String MergeVerifyBy, String childDealNo, PelroRio.DataContracts.DealEntry.FX.DealInsertionMode Mode)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").Append(DB_Com_Methods.WRLC()).AppendLine(" set FX_Deal_Type = 'Verified'");
                SQL.AppendLine(" , BO_Verified_YN = 'Y' where Deal_NO =@strchild ");
                objPara[0] = oConn.GetINParameter("@strchild", childDealNo, DbType.String);

                // If the first update reports failure, nothing is written to dealsfx_misc and the
                // transaction is rolled back.
                if (oConn.ExecuteSQL(SQL.ToString(), objPara)) {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").Append(DB_Com_Methods.WRLC()).AppendLine(" set Merge_Verified_At=@strmergeverifyat ");
                    SQL.AppendLine(" ,Merge_Verified_By=@strmergeverifyby  ");
                    SQL.AppendLine(" where DFM_Deal_No =@strchild ");
                    // Grows to three slots; slot 0 is overwritten, so the first statement's
                    // @strchild is replaced and created again in slot 2.
                    Array.Resize(ref objPara, 3);
                    objPara[0] = oConn.GetINParameter("@strmergeverifyat", MergeVerifyAt, DbType.String);
                    objPara[1] = oConn.GetINParameter("@strmergeverifyby", MergeVerifyBy, DbType.String);
                    objPara[2] = oConn.GetINParameter("@strchild", childDealNo, DbType.String);

                    if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                    {
                        oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                    return true;
                    }
                    else {
                        oConn.RollBackTransaction(true);
                        return false;
                    }
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }
        /// <summary>
        /// Returns, for every deal matched by Child_Ref_DealsFX equal to the given child, its
        /// DealsFX columns combined with its latest dealsfx_misc log entry, shaped as the
        /// UDT_FXDeal table type. The batch declares a table variable of that type, fills it with
        /// INSERT … SELECT and ends with a SELECT from it, whose rows form the returned DataTable.
        /// Unlike the other methods it always requests a new accessor and opens no transaction.
        /// </summary>
        internal DataTable GetLogDealData(string ChildDealID)
        {
            try
            {
                IDbDataParameter[] objPara = new IDbDataParameter[1];

                // No null check here: a new accessor is requested on every call.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                // The table variable, its fill and the final SELECT run as one batch; INSERT …
                // SELECT maps columns by position, not by name, so the column list below and the
                // select list after it must keep the same length and order.
                SQL.AppendLine("DECLARE @UDT_FXDeal UDT_FXDeal;");
                // Every column named here must exist in UDT_FXDeal; adding one means adding a
                // matching expression at the same position in the SELECT.
                SQL.AppendLine("INSERT INTO @UDT_FXDeal (");
                SQL.AppendLine("Deal_No");
                SQL.AppendLine(",Deal_Class");
                SQL.AppendLine(",Deal_Product");
                SQL.AppendLine(",Deal_Dir");
                SQL.AppendLine(",Deal_Type_Code");
                SQL.AppendLine(",Deal_Type");
                SQL.AppendLine(",Deal_Pair");
                SQL.AppendLine(",Ccy1_Amt");
                SQL.AppendLine(",Deal_Rate");
                SQL.AppendLine(",Ccy2_Amt");
                SQL.AppendLine(",Value_Date");
                SQL.AppendLine(",Option_Days");
                SQL.AppendLine(",Fixing_Date");
                SQL.AppendLine(",Fwd_Days");
                SQL.AppendLine(",Maturity_Date");
                SQL.AppendLine(",Mkt_Spot");
                SQL.AppendLine(",Mkt_Pts");
                SQL.AppendLine(",Mkt_Fwd");
                SQL.AppendLine(",Mkt_Prem");
                SQL.AppendLine(",Profit_Pts");
                SQL.AppendLine(",Profit_Ccy2_Amt");
                SQL.AppendLine(",Base_FX_Rate");
                SQL.AppendLine(",Profit_USD");
                SQL.AppendLine(",Notional_USD_Eqv");
                SQL.AppendLine(",Deal_Vol");
                SQL.AppendLine(",Ccy1_IR");
                SQL.AppendLine(",Ccy2_IR");
                SQL.AppendLine(",Mtm_Current");
                SQL.AppendLine(",Deal_Book");
                SQL.AppendLine(",Deal_RM");
                SQL.AppendLine(",Deal_Dealer");
                SQL.AppendLine(",Deal_Customer");
                SQL.AppendLine(",Deal_Remark1");
                SQL.AppendLine(",Deal_Remark2");
                SQL.AppendLine(",Deal_Counterparty");
                SQL.AppendLine(",Deal_Branch");
                SQL.AppendLine(",Deal_Country");
                SQL.AppendLine(",Reason_Code");
                SQL.AppendLine(",Acc_Unit");
                SQL.AppendLine(",Acc_Ccy");
                SQL.AppendLine(",Alt_Ref");
                SQL.AppendLine(",Parent_Ref");
                SQL.AppendLine(",Child_Ref");
                SQL.AppendLine(",Order_Ref");
                SQL.AppendLine(",Match_Ref");
                SQL.AppendLine(",Matched_Amt");
                SQL.AppendLine(",Entered_At");
                SQL.AppendLine(",Entered_By");
                SQL.AppendLine(",Completed_By");
                SQL.AppendLine(",Completed_At");
                SQL.AppendLine(",Verified_At");
                SQL.AppendLine(",Verified_By");
                SQL.AppendLine(",Version_No");
                SQL.AppendLine(",Source_System");
                SQL.AppendLine(",Misc_Short1");
                SQL.AppendLine(",Misc_Short2");
                SQL.AppendLine(",Misc_Short3");
                SQL.AppendLine(",Misc_Short4");
                SQL.AppendLine(",Misc_Short5");
                SQL.AppendLine(",Misc_Long1");
                SQL.AppendLine(",Misc_Long2");
                SQL.AppendLine(",Misc_Long3");
                SQL.AppendLine(",Misc_Long4");
                SQL.AppendLine(",Misc_Long5");
                SQL.AppendLine(",Misc_Date1");
                SQL.AppendLine(",Misc_Date2");
                SQL.AppendLine(",Misc_Date3");
                SQL.AppendLine(",Misc_Date4");
                SQL.AppendLine(",Misc_Date5");
                SQL.AppendLine(",Pricing_Ref1");
                SQL.AppendLine(",Pricing_Ref2");
                SQL.AppendLine(",Underlying_Type");
                SQL.AppendLine(",Underlying_Contract");
                SQL.AppendLine(",Window_Start_Date");
                SQL.AppendLine(",Window_End_Date");
                SQL.AppendLine(",RM_Name");
                SQL.AppendLine(",Cust_PAN");
                SQL.AppendLine(",Cust_Name");
                SQL.AppendLine(",Remark_RM");
                SQL.AppendLine(",Remark_Dealer");
                SQL.AppendLine(",Remark_Customer");
                SQL.AppendLine(",ActiveYN_Flag");
                SQL.AppendLine(",Deal_Status");
                SQL.AppendLine(",Deleted_At");
                SQL.AppendLine(",Deleted_By");
                SQL.AppendLine(",Closed_At");
                SQL.AppendLine(",Closed_By");
                SQL.AppendLine(",Parent_Code");
                SQL.AppendLine(",Product_Type");
                SQL.AppendLine(",Spot_Date");
                SQL.AppendLine(",Book_ID");
                SQL.AppendLine(",Book_Name");
                SQL.AppendLine(",Current_Spot");
                SQL.AppendLine(",Current_Vol");
                SQL.AppendLine(",Current_IR1");
                SQL.AppendLine(",Current_IR2");
                SQL.AppendLine(",Remaining_Maturity");
                SQL.AppendLine(",Current_Prem");
                SQL.AppendLine(",Current_Prem_Amt");
                SQL.AppendLine(",Delta_Amt");
                SQL.AppendLine(",Current_Delta");
                SQL.AppendLine(",Current_Delta_Amt");
                SQL.AppendLine(",Mark_To_MarketDoneAt");
                SQL.AppendLine(",Ccy1_MTMPNL");
                SQL.AppendLine(",Ccy1_USDMTMPNL");
                SQL.AppendLine(",Net_USD_Delta_Amt");
                SQL.AppendLine(",TypeAsset");
                SQL.AppendLine(",Template_ID");
                SQL.AppendLine(",Entity_ID");
                SQL.AppendLine(",D_Entity_Name");
                SQL.AppendLine(",margin_in_USD");
                SQL.AppendLine(",Mkt_Prem_Amt");
                SQL.AppendLine(",Mkt_Prem_Amt_USD");
                SQL.AppendLine(",Customer_Prem");
                SQL.AppendLine(",Customer_Prem_Amt");
                SQL.AppendLine(",Prem_Spread_Percentgae");
                SQL.AppendLine(",Prem_Spread_Amt");
                SQL.AppendLine(",Prem_Ccy");
                SQL.AppendLine(",Link_No");
                SQL.AppendLine(",Link_Name");
                SQL.AppendLine(",DigitalYN");
                SQL.AppendLine(",Link_Type");
                SQL.AppendLine(",Link_Created_By");
                SQL.AppendLine(",Link_Created_At");
                SQL.AppendLine(",Counterparty");
                SQL.AppendLine(",margin_in_SGD");
                SQL.AppendLine(",Deposit_Ccy");
                SQL.AppendLine(",Alternate_Ccy");
                SQL.AppendLine(",Option_Cut");
                SQL.AppendLine(",Knocked_In_At");
                SQL.AppendLine(",Knocked_Out_At");
                SQL.AppendLine(",Underlying_Info");
                SQL.AppendLine(",DRM_ID");
                SQL.AppendLine(",MRM_ID");
                SQL.AppendLine(",TSMRM_ID");
                SQL.AppendLine(",Trade_Date");
                SQL.AppendLine(",DF_NDF_YN");
                SQL.AppendLine(",FX_product_Code");
                SQL.AppendLine(",Time_Option_YN");
                SQL.AppendLine(",Profit_Ccy1_Amt");
                SQL.AppendLine(",Deal_Facing_Type");
                SQL.AppendLine(",temp_id");
                SQL.AppendLine(",Tm_Sr_No");
                SQL.AppendLine(",temp_id2");
                SQL.AppendLine(",Tm_Sr_No2");
                SQL.AppendLine(",remarks1");
                SQL.AppendLine(",remarks2");
                SQL.AppendLine(",Link1");
                SQL.AppendLine(",Link2");
                SQL.AppendLine(",Deletion_Reason");
                SQL.AppendLine(",Product_Id");
                SQL.AppendLine(",FX_Swap_Spread_Pts");
                SQL.AppendLine(",FX_Swap_Spread_Ccy1_Amt");
                SQL.AppendLine(",FX_Swap_Spread_Ccy2_Amt");
                SQL.AppendLine(",FX_Spot_Spread_Pts");
                SQL.AppendLine(",FX_Spot_Spread_Ccy1_Amt");
                SQL.AppendLine(",FX_Spot_Spread_Ccy2_Amt");
                SQL.AppendLine(",DrawDown_OutstandingAmount");
                SQL.AppendLine(",OneTimePassword_YN");
                SQL.AppendLine(",OneTimePassword_Remark");
                SQL.AppendLine(",DFM_SBRate");
                SQL.AppendLine(",DFM_TTRate");
                SQL.AppendLine(",Amendment_PCT");
                SQL.AppendLine(",DFM_MktSBRate");
                SQL.AppendLine(",DFM_MktTTRate");
                SQL.AppendLine(",Data_Input");
                SQL.AppendLine(",HedgeType");
                SQL.AppendLine(",Action");
                SQL.AppendLine(",DealingRM");
                SQL.AppendLine(",MainRM");
                SQL.AppendLine(",Transaction_Type");
                SQL.AppendLine(",Rate_Type");
                SQL.AppendLine(",Product_Acronym");
                SQL.AppendLine(",GU_ID");
                SQL.AppendLine(",Cust_Rate");
                SQL.AppendLine(",Cust_SBSPOT");
                SQL.AppendLine(",Cust_TTSPOT");
                SQL.AppendLine(",Cust_ALLinFarSwap");
                SQL.AppendLine(",Cust_ALLinNearSwap");
                SQL.AppendLine(",CNTR_Rate");
                SQL.AppendLine(",CNTR_SBSPOT");
                SQL.AppendLine(",CNTR_TTSPOT");
                SQL.AppendLine(",CNTR_ALLinFarSwap");
                SQL.AppendLine(",CNTR_ALLinNearSwap");
                SQL.AppendLine(",CVR_Rate");
                SQL.AppendLine(",CVR_SBSPOT");
                SQL.AppendLine(",CVR_TTSPOT");
                SQL.AppendLine(",CVR_ALLinFarSwap");
                SQL.AppendLine(",CVR_ALLinNearSwap");
                SQL.AppendLine(",SM_Rate");
                SQL.AppendLine(",SM_SBMargin");
                SQL.AppendLine(",SM_SPOTMargin");
                SQL.AppendLine(",SM_FarSwapMargin");
                SQL.AppendLine(",SM_NearSwapMargin");
                SQL.AppendLine(",SB_Funding");
                SQL.AppendLine(",Trxn_ID");
                SQL.AppendLine(",Package_ID");
                SQL.AppendLine(",Limit_AfterDeal");
                SQL.AppendLine(",Limit_ID");
                SQL.AppendLine(",Limit_Assigned");
                SQL.AppendLine(",Limit_BeforeDeal");
                SQL.AppendLine(",USD_Eqvi");
                SQL.AppendLine(",THB_Eqvi");
                SQL.AppendLine(",RFQ_ID");
                SQL.AppendLine(",DFM_UserGroup");
                SQL.AppendLine(",UnderlyingYN");
                SQL.AppendLine(",UderlyingPurpose");
                SQL.AppendLine(",FX_Deal_Type");
                SQL.AppendLine(",Deal_Creation_Purpose");
                SQL.AppendLine(",Parent_Ref_DealsFX");
                SQL.AppendLine(",Split_Send_YN");
                SQL.AppendLine(",Splited_By");
                SQL.AppendLine(",Splited_At");
                SQL.AppendLine(",OrgAmtCCY1");
                SQL.AppendLine(",OrgAmtCCY2");
                SQL.AppendLine(",AvailableAmtCCY1");
                SQL.AppendLine(",AvailableAmtCCY2");
                SQL.AppendLine(",MergedAmtCCY1");
                SQL.AppendLine(",MergedAmtCCY2");
                SQL.AppendLine(",TLT_ID");
                SQL.AppendLine(",Merged_At");
                SQL.AppendLine(",Merged_By");
                SQL.AppendLine(",Merge_Verified_At");
                SQL.AppendLine(",Merged_Verified_By");
                SQL.AppendLine(",CCY_PAIR_1_COVER_RATE_SB");
                SQL.AppendLine(",CCY_PAIR_1_COVER_RATE_TT");
                SQL.AppendLine(",CCY_PAIR_1_COVER_NEARSWAP");
                SQL.AppendLine(",CCY_PAIR_1_COVER_FARSWAP");
                SQL.AppendLine(",CCY_PAIR_1_COUNTER_RATE_SB");
                SQL.AppendLine(",CCY_PAIR_1_COUNTER_RATE_TT");
                SQL.AppendLine(",CCY_PAIR_1_COUNTER_NEARSWAP");
                SQL.AppendLine(",CCY_PAIR_1_COUNTER_FARSWAP");
                SQL.AppendLine(",CCY_PAIR_2_COVER_RATE_SB");
                SQL.AppendLine(",CCY_PAIR_2_COVER_RATE_TT");
                SQL.AppendLine(",CCY_PAIR_2_COVER_NEARSWAP");
                SQL.AppendLine(",CCY_PAIR_2_COVER_FARSWAP");
                SQL.AppendLine(",CCY_PAIR_2_COUNTER_RATE_SB");
                SQL.AppendLine(",CCY_PAIR_2_COUNTER_RATE_TT");
                SQL.AppendLine(",CCY_PAIR_2_COUNTER_NEARSWAP");
                SQL.AppendLine(",CCY_PAIR_2_COUNTER_FARSWAP");
                SQL.AppendLine(",FX_Opt_Soft_Tenor");
                SQL.AppendLine(",CROSS_CCY_COUNTER_SB");
                SQL.AppendLine(",CROSS_CCY_COUNTER_TT");
                SQL.AppendLine(",CCY_PAIR_1_ACCOUNTING_SB");
                SQL.AppendLine(",CCY_PAIR_1_ACCOUNTING_TT");
                SQL.AppendLine(",CCY_PAIR_2_ACCOUNTING_SB");
                SQL.AppendLine(",CCY_PAIR_2_ACCOUNTING_TT");
                SQL.AppendLine(",CROSS_CCY_ACCOUNTING_SB");
                SQL.AppendLine(",CROSS_CCY_ACCOUNTING_TT");
                SQL.AppendLine(",External_Ref_No");
                SQL.AppendLine(",Child_Ref_DealsFX");
                SQL.AppendLine(",Merged_YN");
                SQL.AppendLine(",Partial_Merged_YN");
                SQL.AppendLine(",Merge_Send_YN");
                SQL.AppendLine(",Takeup_Cost");
                SQL.AppendLine(",Cover_Override_YN");
                SQL.AppendLine(",Sales_Margin");
                SQL.AppendLine(",DFM_CustRollback");
                SQL.AppendLine(",DFM_CounterRollback");
                SQL.AppendLine(",DFM_CoverRollback");
                SQL.AppendLine(",DFM_RollbackMargin");
                SQL.AppendLine(",DFM_SpotQuotedAt");
                SQL.AppendLine(",DFM_SpotBookedAt");
                SQL.AppendLine(",DFM_CUSTAllinSwap");
                SQL.AppendLine(",DFM_CNTRAllinSwap");
                SQL.AppendLine(",DFM_CVRAllinSwap");
                SQL.AppendLine(",DFM_SplitRemark");
                SQL.AppendLine(",DFM_SwapPtsBatchID");
                SQL.AppendLine(",Rateset_ID");
                SQL.AppendLine(",LEFTUSD_PAIR");
                SQL.AppendLine(",RIGHTUSD_PAIR");
                SQL.AppendLine(",LEFTUSD_FWDRATE");
                SQL.AppendLine(",RIGHTUSD_FWDRATE");
                SQL.AppendLine(",LEFTUSD_SPTRATE");
                SQL.AppendLine(",RIGHTUSD_SPTRATE");
                SQL.AppendLine(",DFM_TakeupPurposeID");
                SQL.AppendLine(",ParentSplited_YN");
                SQL.AppendLine(",ParentRemainingAmtCCY1");
                SQL.AppendLine(",ParentRemainingAmtCCY2");
                SQL.AppendLine(",ParentAvailableAmtCCY1");
                SQL.AppendLine(",ParentAvailableAmtCCY2");
                SQL.AppendLine(",DFM_TotalMargin");
                SQL.AppendLine(",DFM_TotalRevenue");
                SQL.AppendLine(",CCY_PAIR_1_COVER_ROLLBACK");
                SQL.AppendLine(",CCY_PAIR_2_COVER_ROLLBACK");
                SQL.AppendLine(",USD_LocalCCY");
                SQL.AppendLine(",USD_CCY_Spot");
                SQL.AppendLine(",USD_CCY_Fwd");
                SQL.AppendLine(",CCY_PAIR_1_COVER_RATE_TT_ASK");
                SQL.AppendLine(",CCY_PAIR_2_COVER_RATE_TT_ASK");
                SQL.AppendLine(",LeftUSD_SptRate_ASK");
                SQL.AppendLine(",LeftUSD_fwdRate_ASK");
                SQL.AppendLine(",RightUSD_SptRate_ASK");
                SQL.AppendLine(",RIGHTUSD_fwdRate_ASK");
                SQL.AppendLine(",USD_CCY_Spot_ASK");
                SQL.AppendLine(",USD_CCY_FWD_ASK");
                SQL.AppendLine(",CCY_PAIR_1_COVER_FWD_TT");
                SQL.AppendLine(",CCY_PAIR_1_COVER_FWD_TT_ASK");
                SQL.AppendLine(",CCY_PAIR_2_COVER_FWD_TT");
                SQL.AppendLine(",CCY_PAIR_2_COVER_FWD_TT_ASk");
                SQL.AppendLine(",Alternate_DealRate");
                SQL.AppendLine(",Cost_Currency");
                SQL.AppendLine(",Applied_Reason");
                SQL.AppendLine(",Applied_Reason_Others");
                SQL.AppendLine(",LastModifiedAmount_Ccy1");
                SQL.AppendLine(",LastModifiedAmount_Ccy2");
                SQL.AppendLine(",LeftUSDONBid");
                SQL.AppendLine(",LeftUSDONAsk");
                SQL.AppendLine(",LeftUSDTNBid");
                SQL.AppendLine(",LeftUSDTNAsk");
                SQL.AppendLine(",LeftUSDTN_FWD_Bid");
                SQL.AppendLine(",LeftUSDTN_FWD_Ask");
                SQL.AppendLine(",RightUSDONBid");
                SQL.AppendLine(",RightUSDONAsk");
                SQL.AppendLine(",RightUSDTNBid");
                SQL.AppendLine(",RightUSDTNAsk");
                SQL.AppendLine(",RightUSDTN_FWD_Bid");
                SQL.AppendLine(",RightUSDTN_FWD_Ask");
                SQL.AppendLine(",LocalUSDONBid");
                SQL.AppendLine(",LocalUSDONAsk");
                SQL.AppendLine(",LocalUSDTNBid");
                SQL.AppendLine(",LocalUSDTNAsk");
                SQL.AppendLine(",LocalUSDTN_FWD_Bid");
                SQL.AppendLine(",LocalUSDTN_FWD_Ask");
                SQL.AppendLine(",DFM_EarliestLargeTakeupDate");
                SQL.AppendLine(",DFM_LatestLargeTakeupDate");
                SQL.AppendLine(",LeftUSDCVRMid");
                SQL.AppendLine(")");
                // Each line feeds the insert column at the same position; where a NULL appears,
                // that slot gets no value from the source tables.
                SQL.AppendLine("SELECT Deal_No");
                SQL.AppendLine(",Deal_Class");
                SQL.AppendLine(",Deal_Product");
                SQL.AppendLine(",Deal_Dir");
                SQL.AppendLine(",Deal_Type_Code");
                SQL.AppendLine(",Deal_Type");
                SQL.AppendLine(",Deal_Pair");
                SQL.AppendLine(",Ccy1_Amt");
                SQL.AppendLine(",Deal_Rate");
                SQL.AppendLine(",Ccy2_Amt");
                SQL.AppendLine(",Value_Date");
                SQL.AppendLine(",Option_Days");
                SQL.AppendLine(",Fixing_Date");
                SQL.AppendLine(",Fwd_Days");
                SQL.AppendLine(",Maturity_Date");
                SQL.AppendLine(",Mkt_Spot");
                SQL.AppendLine(",Mkt_Pts");
                SQL.AppendLine(",Mkt_Fwd");
                SQL.AppendLine(",Mkt_Prem");
                SQL.AppendLine(",Profit_Pts");
                SQL.AppendLine(",Profit_Ccy2_Amt");
                SQL.AppendLine(",Base_FX_Rate");
                SQL.AppendLine(",Profit_USD");
                SQL.AppendLine(",Notional_USD_Eqv");
                SQL.AppendLine(",Deal_Vol");
                SQL.AppendLine(",Ccy1_IR");
                SQL.AppendLine(",Ccy2_IR");
                SQL.AppendLine(",Mtm_Current");
                SQL.AppendLine(",Deal_Book");
                SQL.AppendLine(",Deal_RM");
                SQL.AppendLine(",Deal_Dealer");
                SQL.AppendLine(",Deal_Customer");
                SQL.AppendLine(",Deal_Remark1");
                SQL.AppendLine(",Deal_Remark2");
                SQL.AppendLine(",Deal_Counterparty");
                SQL.AppendLine(",Deal_Branch");
                SQL.AppendLine(",Deal_Country");
                SQL.AppendLine(",Reason_Code");
                SQL.AppendLine(",Acc_Unit");
                SQL.AppendLine(",Acc_Ccy");
                SQL.AppendLine(",Alt_Ref");
                SQL.AppendLine(",Parent_Ref");
                SQL.AppendLine(",Child_Ref");
                SQL.AppendLine(",Order_Ref");
                SQL.AppendLine(",Match_Ref");
                SQL.AppendLine(",Matched_Amt");
                SQL.AppendLine(",Entered_At");
                SQL.AppendLine(",Entered_By");
                SQL.AppendLine(",Completed_By");
                SQL.AppendLine(",Completed_At");
                SQL.AppendLine(",Verified_At");
                SQL.AppendLine(",Verified_By");
                SQL.AppendLine(",Version_No");
                SQL.AppendLine(",Source_System");
                SQL.AppendLine(",Misc_Short1");
                SQL.AppendLine(",Misc_Short2");
                SQL.AppendLine(",Misc_Short3");
                SQL.AppendLine(",Misc_Short4");
                SQL.AppendLine(",Misc_Short5");
                SQL.AppendLine(",Misc_Long1");
                SQL.AppendLine(",Misc_Long2");
                SQL.AppendLine(",Misc_Long3");
                SQL.AppendLine(",Misc_Long4");
                SQL.AppendLine(",Misc_Long5");
                SQL.AppendLine(",Misc_Date1");
                SQL.AppendLine(",Misc_Date2");
                SQL.AppendLine(",Misc_Date3");
                SQL.AppendLine(",Misc_Date4");
                SQL.AppendLine(",Misc_Date5");
                SQL.AppendLine(",Pricing_Ref1");
                SQL.AppendLine(",Pricing_Ref2");
                SQL.AppendLine(",Underlying_Type");
                SQL.AppendLine(",Underlying_Contract");
                SQL.AppendLine(",Window_Start_Date");
                SQL.AppendLine(",Window_End_Date");
                SQL.AppendLine(",RM_Name");
                SQL.AppendLine(",Cust_PAN");
                // Qualified with the DF alias so Cust_Name is read from DealsFX.
                SQL.AppendLine(",DF.Cust_Name");
                SQL.AppendLine(",Remark_RM");
                SQL.AppendLine(",Remark_Dealer");
                SQL.AppendLine(",Remark_Customer");
                SQL.AppendLine(",ActiveYN_Flag");
                SQL.AppendLine(",Deal_Status");
                SQL.AppendLine(",Deleted_At");
                SQL.AppendLine(",Deleted_By");
                SQL.AppendLine(",Closed_At");
                SQL.AppendLine(",Closed_By");
                SQL.AppendLine(",Parent_Code");
                SQL.AppendLine(",Product_Type");
                SQL.AppendLine(",Spot_Date");
                SQL.AppendLine(",Book_ID");
                SQL.AppendLine(",Book_Name");
                SQL.AppendLine(",Current_Spot");
                SQL.AppendLine(",Current_Vol");
                SQL.AppendLine(",Current_IR1");
                SQL.AppendLine(",Current_IR2");
                SQL.AppendLine(",Remaining_Maturity");
                SQL.AppendLine(",Current_Prem");
                SQL.AppendLine(",Current_Prem_Amt");
                SQL.AppendLine(",Delta_Amt");
                SQL.AppendLine(",Current_Delta");
                SQL.AppendLine(",Current_Delta_Amt");
                SQL.AppendLine(",Mark_To_MarketDoneAt");
                SQL.AppendLine(",Ccy1_MTMPNL");
                SQL.AppendLine(",Ccy1_USDMTMPNL");
                SQL.AppendLine(",Net_USD_Delta_Amt");
                SQL.AppendLine(",TypeAsset");
                SQL.AppendLine(",Template_ID");
                SQL.AppendLine(",Entity_ID");
                SQL.AppendLine(",D_Entity_Name");
                SQL.AppendLine(",margin_in_USD");
                SQL.AppendLine(",Mkt_Prem_Amt");
                SQL.AppendLine(",Mkt_Prem_Amt_USD");
                SQL.AppendLine(",Customer_Prem");
                SQL.AppendLine(",Customer_Prem_Amt");
                SQL.AppendLine(",Prem_Spread_Percentgae");
                SQL.AppendLine(",Prem_Spread_Amt");
                SQL.AppendLine(",Prem_Ccy");
                SQL.AppendLine(",Link_No");
                SQL.AppendLine(",Link_Name");
                SQL.AppendLine(",DigitalYN");
                SQL.AppendLine(",Link_Type");
                SQL.AppendLine(",Link_Created_By");
                SQL.AppendLine(",Link_Created_At");
                SQL.AppendLine(",Counterparty");
                SQL.AppendLine(",margin_in_SGD");
                SQL.AppendLine(",Deposit_Ccy");
                SQL.AppendLine(",Alternate_Ccy");
                SQL.AppendLine(",Option_Cut");
                SQL.AppendLine(",Knocked_In_At");
                SQL.AppendLine(",Knocked_Out_At");
                SQL.AppendLine(",Underlying_Info");
                SQL.AppendLine(",DRM_ID");
                SQL.AppendLine(",MRM_ID");
                SQL.AppendLine(",TSMRM_ID");
                SQL.AppendLine(",Trade_Date");
                SQL.AppendLine(",DF_NDF_YN");
                SQL.AppendLine(",FX_product_Code");
                SQL.AppendLine(",Time_Option_YN");
                SQL.AppendLine(",Profit_Ccy1_Amt");
                SQL.AppendLine(",Deal_Facing_Type");
                SQL.AppendLine(",temp_id");
                SQL.AppendLine(",Tm_Sr_No");
                SQL.AppendLine(",temp_id2");
                SQL.AppendLine(",Tm_Sr_No2");
                SQL.AppendLine(",remarks1");
                SQL.AppendLine(",remarks2");
                SQL.AppendLine(",Link1");
                SQL.AppendLine(",Link2");
                SQL.AppendLine(",Deletion_Reason");
                SQL.AppendLine(",Product_Id");
                SQL.AppendLine(",FX_Swap_Spread_Pts");
                SQL.AppendLine(",FX_Swap_Spread_Ccy1_Amt");
                SQL.AppendLine(",FX_Swap_Spread_Ccy2_Amt");
                SQL.AppendLine(",FX_Spot_Spread_Pts");
                SQL.AppendLine(",FX_Spot_Spread_Ccy1_Amt");
                SQL.AppendLine(",FX_Spot_Spread_Ccy2_Amt");
                SQL.AppendLine(",DrawDown_OutstandingAmount");
                SQL.AppendLine(",OneTimePassword_YN");
                SQL.AppendLine(",OneTimePassword_Remark");
                SQL.AppendLine(",DFM_SBRate");
                SQL.AppendLine(",DFM_TTRate");
                SQL.AppendLine(",Amendment_PCT");
                SQL.AppendLine(",DFM_MktSBRate");
                SQL.AppendLine(",DFM_MktTTRate");
                SQL.AppendLine(",Data_Input");
                // These two NULLs fill HedgeType and Action; the next two lines put DF.DRM_ID into
                // DealingRM and DF.MRM_ID into MainRM.
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",DF.DRM_ID");
                SQL.AppendLine(",DF.MRM_ID");
                SQL.AppendLine(",Transaction_Type");
                SQL.AppendLine(",Rate_Type");
                SQL.AppendLine(",Product_Acronym");
                SQL.AppendLine(",GU_ID");
                SQL.AppendLine(",Cust_Rate");
                SQL.AppendLine(",Cust_SBSPOT");
                SQL.AppendLine(",Cust_TTSPOT");
                SQL.AppendLine(",Cust_ALLinFarSwap");
                SQL.AppendLine(",Cust_ALLinNearSwap");
                SQL.AppendLine(",CNTR_Rate");
                SQL.AppendLine(",CNTR_SBSPOT");
                SQL.AppendLine(",CNTR_TTSPOT");
                SQL.AppendLine(",CNTR_ALLinFarSwap");
                SQL.AppendLine(",CNTR_ALLinNearSwap");
                SQL.AppendLine(",CVR_Rate");
                SQL.AppendLine(",CVR_SBSPOT");
                SQL.AppendLine(",CVR_TTSPOT");
                SQL.AppendLine(",CVR_ALLinFarSwap");
                SQL.AppendLine(",CVR_ALLinNearSwap");
                SQL.AppendLine(",SM_Rate");
                SQL.AppendLine(",SM_SBMargin");
                SQL.AppendLine(",SM_SPOTMargin");
                SQL.AppendLine(",SM_FarSwapMargin");
                SQL.AppendLine(",SM_NearSwapMargin");
                SQL.AppendLine(",SB_Funding");
                SQL.AppendLine(",Trxn_ID");
                SQL.AppendLine(",Package_ID");
                SQL.AppendLine(",Limit_AfterDeal");
                SQL.AppendLine(",Limit_ID");
                SQL.AppendLine(",Limit_Assigned");
                SQL.AppendLine(",Limit_BeforeDeal");
                SQL.AppendLine(",USD_Eqvi");
                SQL.AppendLine(",THB_Eqvi");
                SQL.AppendLine(",RFQ_ID");
                SQL.AppendLine(",DFM_UserGroup");
                SQL.AppendLine(",UnderlyingYN");
                SQL.AppendLine(",UderlyingPurpose");
                SQL.AppendLine(",FX_Deal_Type");
                SQL.AppendLine(",Deal_Creation_Purpose");
                SQL.AppendLine(",Parent_Ref_DealsFX");
                SQL.AppendLine(",Split_Send_YN");
                SQL.AppendLine(",Splited_By");
                SQL.AppendLine(",Splited_At");
                SQL.AppendLine(",OrgAmtCCY1");
                SQL.AppendLine(",OrgAmtCCY2");
                SQL.AppendLine(",AvailableAmtCCY1");
                SQL.AppendLine(",AvailableAmtCCY2");
                SQL.AppendLine(",MergedAmtCCY1");
                SQL.AppendLine(",MergedAmtCCY2");
                SQL.AppendLine(",TLT_ID");
                SQL.AppendLine(",Merged_At");
                SQL.AppendLine(",Merged_By");
                // These NULLs fill Merge_Verified_At and Merged_Verified_By.
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",CCY_PAIR_1_COVER_RATE_SB");
                SQL.AppendLine(",CCY_PAIR_1_COVER_RATE_TT");
                SQL.AppendLine(",CCY_PAIR_1_COVER_NEARSWAP");
                SQL.AppendLine(",CCY_PAIR_1_COVER_FARSWAP");
                SQL.AppendLine(",CCY_PAIR_1_COUNTER_RATE_SB");
                SQL.AppendLine(",CCY_PAIR_1_COUNTER_RATE_TT");
                SQL.AppendLine(",CCY_PAIR_1_COUNTER_NEARSWAP");
                SQL.AppendLine(",CCY_PAIR_1_COUNTER_FARSWAP");
                SQL.AppendLine(",CCY_PAIR_2_COVER_RATE_SB");
                SQL.AppendLine(",CCY_PAIR_2_COVER_RATE_TT");
                SQL.AppendLine(",CCY_PAIR_2_COVER_NEARSWAP");
                SQL.AppendLine(",CCY_PAIR_2_COVER_FARSWAP");
                SQL.AppendLine(",CCY_PAIR_2_COUNTER_RATE_SB");
                SQL.AppendLine(",CCY_PAIR_2_COUNTER_RATE_TT");
                SQL.AppendLine(",CCY_PAIR_2_COUNTER_NEARSWAP");
                SQL.AppendLine(",CCY_PAIR_2_COUNTER_FARSWAP");
                SQL.AppendLine(",FX_Opt_Soft_Tenor");
                SQL.AppendLine(",CROSS_CCY_COUNTER_SB");
                SQL.AppendLine(",CROSS_CCY_COUNTER_TT");
                SQL.AppendLine(",CCY_PAIR_1_ACCOUNTING_SB");
                SQL.AppendLine(",CCY_PAIR_1_ACCOUNTING_TT");
                SQL.AppendLine(",CCY_PAIR_2_ACCOUNTING_SB");
                SQL.AppendLine(",CCY_PAIR_2_ACCOUNTING_TT");
                SQL.AppendLine(",CROSS_CCY_ACCOUNTING_SB");
                SQL.AppendLine(",CROSS_CCY_ACCOUNTING_TT");
                SQL.AppendLine(",External_Ref_No");
                SQL.AppendLine(",Child_Ref_DealsFX");
                SQL.AppendLine(",Merged_YN");
                SQL.AppendLine(",Partial_Merged_YN");
                SQL.AppendLine(",Merge_Send_YN");
                SQL.AppendLine(",Takeup_Cost");
                SQL.AppendLine(",Cover_Override_YN");
                SQL.AppendLine(",Sales_Margin");
                SQL.AppendLine(",DFM_CustRollback");
                SQL.AppendLine(",DFM_CounterRollback");
                SQL.AppendLine(",DFM_CoverRollback");
                SQL.AppendLine(",DFM_RollbackMargin");
                SQL.AppendLine(",DFM_SpotQuotedAt");
                SQL.AppendLine(",DFM_SpotBookedAt");
                SQL.AppendLine(",DFM_CUSTAllinSwap");
                SQL.AppendLine(",DFM_CNTRAllinSwap");
                SQL.AppendLine(",DFM_CVRAllinSwap");
                SQL.AppendLine(",DFM_SplitRemark");
                SQL.AppendLine(",DFM_SwapPtsBatchID");
                SQL.AppendLine(",Rateset_ID");
                SQL.AppendLine(",LEFTUSD_PAIR");
                SQL.AppendLine(",RIGHTUSD_PAIR");
                SQL.AppendLine(",LEFTUSD_FWDRATE");
                SQL.AppendLine(",RIGHTUSD_FWDRATE");
                SQL.AppendLine(",LEFTUSD_SPTRATE");
                SQL.AppendLine(",RIGHTUSD_SPTRATE");
                SQL.AppendLine(",DFM_TakeupPurposeID");
                // The five NULLs fill ParentSplited_YN and the four parent remaining and available
                // amount columns.
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",NULL");
                SQL.AppendLine(",DFM_TotalMargin");
                SQL.AppendLine(",DFM_TotalRevenue");
                SQL.AppendLine(",CCY_PAIR_1_COVER_ROLLBACK");
                SQL.AppendLine(",CCY_PAIR_2_COVER_ROLLBACK");
                SQL.AppendLine(",USD_LocalCCY");
                SQL.AppendLine(",USD_CCY_Spot");
                SQL.AppendLine(",USD_CCY_Fwd");
                SQL.AppendLine(",CCY_PAIR_1_COVER_RATE_TT_ASK");
                SQL.AppendLine(",CCY_PAIR_2_COVER_RATE_TT_ASK");
                SQL.AppendLine(",LeftUSD_SptRate_ASK");
                SQL.AppendLine(",LeftUSD_fwdRate_ASK");
                SQL.AppendLine(",RightUSD_SptRate_ASK");
                SQL.AppendLine(",RIGHTUSD_fwdRate_ASK");
                SQL.AppendLine(",USD_CCY_Spot_ASK");
                SQL.AppendLine(",USD_CCY_FWD_ASK");
                SQL.AppendLine(",CCY_PAIR_1_COVER_FWD_TT");
                SQL.AppendLine(",CCY_PAIR_1_COVER_FWD_TT_ASK");
                SQL.AppendLine(",CCY_PAIR_2_COVER_FWD_TT");
                SQL.AppendLine(",CCY_PAIR_2_COVER_FWD_TT_ASk");
                SQL.AppendLine(",Alternate_DealRate");
                SQL.AppendLine(",Cost_Currency");
                SQL.AppendLine(",Applied_Reason");
                SQL.AppendLine(",Applied_Reason_Others");
                SQL.AppendLine(",LastModifiedAmount_Ccy1");
                SQL.AppendLine(",LastModifiedAmount_Ccy2");
                SQL.AppendLine(",LeftUSDONBid");
                SQL.AppendLine(",LeftUSDONAsk");
                SQL.AppendLine(",LeftUSDTNBid");
                SQL.AppendLine(",LeftUSDTNAsk");
                SQL.AppendLine(",LeftUSDTN_FWD_Bid");
                SQL.AppendLine(",LeftUSDTN_FWD_Ask");
                SQL.AppendLine(",RightUSDONBid");
                SQL.AppendLine(",RightUSDONAsk");
                SQL.AppendLine(",RightUSDTNBid");
                SQL.AppendLine(",RightUSDTNAsk");
                SQL.AppendLine(",RightUSDTN_FWD_Bid");
                SQL.AppendLine(",RightUSDTN_FWD_Ask");
                SQL.AppendLine(",LocalUSDONBid");
                SQL.AppendLine(",LocalUSDONAsk");
                SQL.AppendLine(",LocalUSDTNBid");
                SQL.AppendLine(",LocalUSDTNAsk");
                SQL.AppendLine(",LocalUSDTN_FWD_Bid");
                SQL.AppendLine(",LocalUSDTN_FWD_Ask");
                SQL.AppendLine(",DFM_EarliestLargeTakeupDate");
                SQL.AppendLine(",DFM_LatestLargeTakeupDate");
                SQL.AppendLine(",LeftUSDCVRMid");
                // Each DealsFX row is joined to every log row for the same deal; the WHERE clause
                // below narrows the log side to one row per deal.
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsFX DF ").Append(DB_Com_Methods.WNLC()).Append(" inner join ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsfX_Misc_Log DFML ").Append(DB_Com_Methods.WNLC()).AppendLine(" on DF.Deal_No = DFML.DFM_Deal_No ");
                SQL.Append(" WHERE child_ref_dealsfx = @ChildDeal_No");
                // The correlated subquery picks the highest DealFx_Misc_Audit_ID for the current
                // deal, so only that deal's latest log entry survives: for audit ids 7, 9 and 12
                // only the row with 12 remains.
                SQL.Append("  AND DealFx_Misc_Audit_ID=(select max(DealFx_Misc_Audit_ID) from " + PELRORIO_DBN.Instance().DCDDBName + "..dealsfx_misc_log where  1=1 ");
                SQL.Append(" AND DFM_Deal_No=DFML.DFM_Deal_No group by DFM_Deal_No) ");
                // upper() makes the check case-insensitive, so 'Merge Removed' is excluded too; a
                // row whose deal_status is NULL is also excluded, because the comparison yields
                // unknown.
                SQL.Append(" AND upper(Df.deal_status) <>'MERGE REMOVED'");
                // The trailing space keeps this clause apart from the SELECT that follows, since
                // Append adds no line break.
                SQL.Append(" order by dealFX_misc_audit_id asc ");
                // This final SELECT produces the rows that GetDataTable returns.
                SQL.AppendLine("SELECT * FROM @UDT_FXDeal ");
                // Only @ChildDeal_No is bound, matching the single placeholder in the batch.
                objPara[0] = oConn.GetINParameter("@ChildDeal_No", ChildDealID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), objPara);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }
        /// <summary>
        /// Creates an FXCommonData and returns the bool from its TransactionAudit for the deal
        /// number and mode, rethrowing any exception. It does not touch oConn or SQL, and the
        /// callers in this class invoke it after their commit, so the merge transaction has already
        /// finished when it runs.
        /// </summary>
        internal bool TransactionAuditResponse(string DealNo, PelroRio.DataContracts.DealEntry.FX.DealInsertionMode Mode)
        {
            FXCommonData swappts = new FXCommonData();

            try
            {
                if (swappts.TransactionAudit(DealNo, Mode))
                {

                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resets a child deal in one transaction: sets ActiveYN_Flag 'N', sets deal_status 'MERGE'
        /// with zero amounts, clears the merge fields in dealsfx_misc (Merged_YN 'N', empty
        /// Merged_By, zero merged, available and remaining amounts), and blanks Merged_By in
        /// FX_Processing_Status. A step that reports failure rolls back all earlier ones; returns
        /// true after commit with no audit call, and rethrows after a rollback on an exception.
        /// </summary>
        internal bool DeactivateChild(string childDealNo)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.DoNothing);
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").Append(DB_Com_Methods.WRLC()).AppendLine(" set ActiveYN_Flag = 'N'");
                SQL.AppendLine(" where Deal_NO =@strchild ");
                objPara[0] = oConn.GetINParameter("@strchild", childDealNo, DbType.String);

                // If deactivation reports failure, the three later updates are skipped and the
                // transaction is rolled back.
                if (oConn.ExecuteSQL(SQL.ToString(), objPara)) {
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").AppendLine(DB_Com_Methods.WRLC()).AppendLine("  set deal_status =@Deal_Status ");
                    SQL.AppendLine(" ,Ccy1_Amt = @Ccy1_Amt ,Ccy2_Amt = @Ccy2_Amt ");
                    SQL.AppendLine(" where Deal_No =@strdealno ");

                    // Grows from one slot to four; every slot is reassigned for the status and
                    // amount update.
                    Array.Resize(ref objPara, 4);
                    objPara[0] = oConn.GetINParameter("@strdealno", childDealNo, DbType.String);
                    objPara[1] = oConn.GetINParameter("@Deal_Status", "MERGE", DbType.String);
                    // Zeros are passed as the string "0" and converted by the server, in line with
                    // how other amounts here are bound.
                    objPara[2] = oConn.GetINParameter("@Ccy1_Amt", "0", DbType.String);
                    objPara[3] = oConn.GetINParameter("@Ccy2_Amt", "0", DbType.String);

                    if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                    {
                        SQL = new StringBuilder();
                        SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx_misc ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set Merged_YN =@strmergeyn ");
                        // Merged_At is still stamped with the current time, although Merged_YN
                        // becomes 'N' and Merged_By empty.
                        SQL.AppendLine(" ,Merged_At=FORMAT(GETDATE(),'dd-MMM-yyyy HH:mm:ss tt') ,Merged_By= @strmergedby,");
                        SQL.AppendLine(" MergedAmtCCY1= @strMergedAmt1 ,MergedAmtCCY2= @strMergedAmt2 ,");
                        SQL.AppendLine(" AvailableAmtCCY1=@strAvailAmt1 ,AvailableAmtCCY2=@strAvailAmt2 ");
                        SQL.AppendLine(" ,RemainingAmtCCY1=@strAvailAmt1 ,RemainingAmtCCY2=@strAvailAmt2 ");
                        SQL.AppendLine(" where DFM_Deal_No = @strChildNo ");
                        // The misc statement names the child @strChildNo rather than @strdealno,
                        // so slot 2 carries the key for its WHERE clause.
                        Array.Resize(ref objPara, 8);
                        objPara[0] = oConn.GetINParameter("@strmergeyn", "N", DbType.String);
                        objPara[1] = oConn.GetINParameter("@strmergedby", string.Empty, DbType.String);
                        objPara[2] = oConn.GetINParameter("@strChildNo", childDealNo, DbType.String);
                        objPara[3] = oConn.GetINParameter("@strMergedAmt1", "0", DbType.String);
                        objPara[4] = oConn.GetINParameter("@strMergedAmt2", "0", DbType.String);
                        objPara[5] = oConn.GetINParameter("@strAvailAmt1", "0", DbType.String);
                        objPara[6] = oConn.GetINParameter("@strAvailAmt2 ", "0", DbType.String);
                        if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                        {
                            SQL = new StringBuilder();
                            // FX_Processing_Status receives the same pair of values: the current
                            // time and an empty Merged_By.
                            SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..FX_Processing_Status ").AppendLine(DB_Com_Methods.WRLC()).AppendLine(" set Merged_At=FORMAT(GETDATE(),'dd-MMM-yyyy HH:mm:ss tt'), ");
                            SQL.AppendLine(" Merged_By=@strmergedby  where Deal_NO =@strChildNo ");
                            Array.Resize(ref objPara, 2);
                            objPara[0] = oConn.GetINParameter("@strmergedby", string.Empty, DbType.String);
                            objPara[1] = oConn.GetINParameter("@strChildNo", childDealNo, DbType.String);

                            if (oConn.ExecuteSQL(SQL.ToString(), objPara))
                            {
                                // Commit happens only after all four updates have succeeded.
                                oConn.CommitTransaction(OnErrorAction.DoNothing, true);
                                return true;
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            oConn.RollBackTransaction(true);
                            return false;
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        return false;
                    }

                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }

        }
        /// <summary>
        /// Checks that every deal in a comma-separated list is in queue 'Split Outstanding' or
        /// 'Pending Merge' by counting the rows from dealsfx joined to TokenInstance and
        /// QueueMaster and comparing that count with the number of list entries. For "101,102,103"
        /// the result is true only when the query returns exactly three rows. Any exception becomes
        /// false after a rollback request.
        /// </summary>
        internal bool Check_MergeDeals(string strDealNos)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.DoNothing);

                SQL.AppendLine(" Select QM_Name from ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").Append(DB_Com_Methods.WNLC()).AppendLine(" INNER JOIN ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..TokenInstance ").Append(DB_Com_Methods.WNLC()).AppendLine(" on Deal_No = TI_DealNO INNER JOIN ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..QueueMaster ").Append(DB_Com_Methods.WNLC()).AppendLine(" on QM_ID = QI_ID_Current ");                
                // Only token rows whose TI_DealNO passes IsNumeric take part in the join.
                SQL.AppendLine(" Where IsNumeric(TI_DealNO) = 1 ");
                // Deal numbers become @InDealNo0, @InDealNo1 and so on through AddInParameters,
                // each with outer spaces and single quotes stripped.
                SQL.AppendLine(" AND Deal_No IN (" + AddInParameters(strDealNos, ref objPara, 0) + ") ");
                SQL.AppendLine(" AND QM_Name IN ('Split Outstanding','Pending Merge') ");
                DataTable dtdeals = oConn.GetDataTable(SQL.ToString(), objPara);
                // The expected count comes from the raw string, so a repeated number counts twice
                // while IN matches it once, and a deal joined to more than one token row adds
                // extra rows; either changes the result of the comparison.
                string[] StrSplitDealIDs = strDealNos.Split(',');
                if (dtdeals.Rows.Count == StrSplitDealIDs.Length)
                {
                    return true;
                }
                else { return false; };

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally { oConn = null; SQL = null; ; }
        }
        internal DataTable get_Earlytakeup_ReverseDeal_data(string strDealNos)
        {
            IDbDataParameter[] objPara = new IDbDataParameter[1];
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.DoNothing);

                // Both tables take the string from WRLC() here, whereas the read-only queries
                // elsewhere in the class append WNLC().
                SQL.AppendLine(" Select Ccy1_Amt,Ccy2_Amt,SM_SPOTMargin,DFM_RollbackMargin,SM_SBMargin,SM_NearSwapMargin,SM_FarSwapMargin from  ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..dealsfx ").Append(DB_Com_Methods.WRLC()).AppendLine(" INNER JOIN ");
                SQL.AppendLine(PELRORIO_DBN.Instance().DCDDBName).Append("..Dealsfx_Misc ").Append(DB_Com_Methods.WRLC()).AppendLine(" on Deal_No = DFM_Deal_no ");
                SQL.AppendLine(" Where Deal_no  = @DealNo ");

                objPara[0] = oConn.GetINParameter("@DealNo", strDealNos, DbType.String);

                DataTable dtdeals = oConn.GetDataTable(SQL.ToString(), objPara);
                return dtdeals;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { oConn = null; SQL = null; ; }
        }
        private string AddInParameters(string DealNos, ref IDbDataParameter[] objPara, int StartIndex)
        {
            string[] dealNoList = DealNos.Split(',');
            // Array.Resize keeps the leading elements and drops or adds slots at the end, so
            // shrinking discards trailing parameters and growing leaves the new slots null until
            // they are filled below.
            Array.Resize(ref objPara, StartIndex + dealNoList.Length);
            StringBuilder paramNames = new StringBuilder();
            for (int i = 0; i < dealNoList.Length; i++)
            {
                string paramName = "@InDealNo" + i;
                // Trim runs before Trim('\''), so " '102' " becomes "102"; only outer spaces and
                // outer single quotes are removed, and quotes inside a value stay.
                objPara[StartIndex + i] = oConn.GetINParameter(paramName, dealNoList[i].Trim().Trim('\''), DbType.String);
                // The first name gets no leading comma, so two pieces give
                // "@InDealNo0,@InDealNo1".
                paramNames.Append(i == 0 ? string.Empty : ",").Append(paramName);
            }
            return paramNames.ToString();
        }
    }
}
