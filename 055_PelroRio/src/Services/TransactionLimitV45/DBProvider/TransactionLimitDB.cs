/*
 * Reads and writes the FX order transaction limit rows of the common database, plus their audit
 * log, for a maker–checker workflow. Every method builds its SQL text into the shared
 * StringBuilder field, gets a database accessor from the factory, binds its values as string
 * parameters, and runs the command through GetDataTable or ExecuteSQL. The write methods take
 * arrays of TransactionLimitDC and handle one row per pass, stopping at the first failed
 * statement. The insert-or-update path calls CheckCurrencyTransactionLimit inside its loop, and
 * that method keeps the accessor in place so the caller can go on using it.
 * DB_TransactionLimit_Log writes audit rows, and DB_Event_Transaction_Limit_log reads them back
 * with filters for operation type, user and date.
 */
using System;
using System.Text;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Collections.Generic;


namespace PelroRio.Services.TransactionLimitV45.DBProvider
{
    /// <summary>
    /// Every method writes to these instance fields and most set them to null in finally, so one
    /// instance should handle only one call at a time.
    /// </summary>
    class TransactionLimitDB
    {
        /// <summary>
        /// Holds the SQL text for the current call. Each method builds it fresh, and most methods
        /// set it back to null when they finish.
        /// </summary>
        StringBuilder sbSql;
        /// <summary>
        /// Holds the accessor for the common database. Most methods get a new one at the start, but
        /// CheckCurrencyTransactionLimit and DB_Event_Transaction_Limit_log reuse one that is
        /// already set.
        /// </summary>
        IFINIQDBAccess I_dbConn;
        /// <summary>
        /// Holds the parameters for one row's statement. The loops in the write methods build a new
        /// list for each array element.
        /// </summary>
        List<IDbDataParameter> parameters;
        /// <summary>
        /// Used only by DB_TransactionLimit_Log. That method builds this list for its single audit
        /// insert.
        /// </summary>
        List<IDbDataParameter> parameters2;        
        /// <summary>
        /// Receives the SCOPE_IDENTITY result of an insert in DBInsertUpdateTrasactionLimit, so the
        /// new ID can be read back.
        /// </summary>
        DataTable dtData;

        /// <summary>
        /// The FX currencies that a limit can be set for, in the limit rows' shape (Currency).
        /// </summary>
        internal DataTable DBGetCurrency()
        {
            // There is no catch block here, so a failed query passes its exception to the caller
            // after finally clears the fields.
            try
            {
                sbSql = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // AssetDef is read from the definition database by name, even though the accessor
                // was opened on the common database. The WNLC() text goes after the table name,
                // the same as in the other queries in this class.
                sbSql.AppendLine("select Code as [Currency] from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WNLC());
                // Only assets of type FX are returned, sorted by code, so the list order is the
                // same on every call.
                sbSql.AppendLine(" where typeAsset = 'FX' order by Code");
                return I_dbConn.GetDataTable(sbSql.ToString());
            }
            finally
            {
                I_dbConn = null;
                sbSql = null;
            }
        }

        /// <summary>
        /// Returns every limit row for one entity, with its verification, rejection and update
        /// audit columns.
        /// </summary>
        internal DataTable DBGetTransactionLimitTable(string EntityId)
        {
            IDbDataParameter[] parm = new IDbDataParameter[1];

            try
            {
                sbSql = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSql.AppendLine("select [ID] ,[EntityID],[Currency],[MinimumOrderLimit],[MaximumOrderLimit],[CreatedAt],[CreatedBy],[Verified_YN],[VerifiedAt],[VerifiedBy], [UnverifiedMaxOrderLimit],[UnverifiedMinOrderLimit],[Updated_By],[Updated_At],[Delete_status],[Rejected_YN],[RejectedBy],[RejectedAt]");
                sbSql.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit " + DB_Com_Methods.WNLC());
                // The entity goes in as a bound string parameter and is never added to the SQL
                // text.
                sbSql.AppendLine(" where EntityID = @EntityId");

                parm[0] = I_dbConn.GetINParameter("@EntityId", EntityId, DbType.String);



                // An entity with no limits gives an empty table, not null.
                return I_dbConn.GetDataTable(sbSql.ToString(), parm);
            }
            catch (Exception W_obj_Exc)
            {
                // The rethrow keeps the exception type, so callers can tell SQL errors from other
                // errors as before.
                throw W_obj_Exc;
            }
            finally
            {
                I_dbConn = null;
                sbSql = null;
            }
        }

        /// <summary>
        /// Reads the limit view with every column it exposes. No filter is applied, so rows come
        /// back for all entities.
        /// </summary>
        internal DataTable DBGetTransactionLimitTable_viewer(string EntityId)
        {

            try
            {
                sbSql = new StringBuilder();

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSql.AppendLine("select * ");
                // The view name and the WNLC() text are joined with no space between them.
                sbSql.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..view_FX_Order_Transaction_Limit" + DB_Com_Methods.WNLC());

                return I_dbConn.GetDataTable(sbSql.ToString()); 
            }
            catch (Exception W_obj_Exc)
            {
                throw W_obj_Exc;
            }
            finally
            {
                I_dbConn = null;
                sbSql = null;
            }
        }


        /// <summary>
        /// Gets the transaction limit rows for a currency
        /// </summary>
        /// <param name="currency"></param>
        /// <returns></returns>
        internal DataTable CheckCurrencyTransactionLimit(string currency)
        {
            IDbDataParameter[] parm = new IDbDataParameter[1];
            try
            {
                
                sbSql = new StringBuilder();
                // Reuses an accessor that is already set. DBInsertUpdateTrasactionLimit calls this
                // method inside its loop and then keeps using the same accessor.
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                sbSql.AppendLine(" select * from " + PELRORIO_DBN.Instance().CommonDBName + "..[FX_Order_Transaction_Limit] ").Append(DB_Com_Methods.WNLC());
                sbSql.AppendLine(" Where Currency =  @Currency  ");
              

                // The currency is bound as a parameter, so its value never changes the shape of
                // the SQL.
                parm[0] = I_dbConn.GetINParameter("@Currency", currency, DbType.String);

                 
                 return
                     
                     I_dbConn.GetDataTable(sbSql.ToString(), parm);
            }
            catch (Exception W_obj_Exc)
            {
                throw W_obj_Exc;
            }
            finally
            {
                // Only the SQL builder is cleared here. The accessor is left set for the caller,
                // and the caller must build sbSql again after this call returns.
                sbSql = null;
            }
        }
        /// <summary>
        /// Returns true when a limit row for the currency already exists, for use as a duplicate
        /// check. With id set to a row's ID, that row is skipped. For example, currency "USD" with
        /// id "5" returns true only if some other USD row has an ID other than 5. The default "0"
        /// checks every row, which suits a new record.
        /// </summary>
        internal bool getcode(string currency,string id="0")
        {
            try
            {
                DataTable dt = new DataTable();
                sbSql = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Both parameters are bound on both paths. The branch below only chooses which
                // query text uses them.
                IDbDataParameter[] parm = new IDbDataParameter[2];
                parm[0] = I_dbConn.GetINParameter("@currency", currency, DbType.String);
                parm[1] = I_dbConn.GetINParameter("@id", id, DbType.String);

                if (id != "0")
                {
                    // Because of "not in (@id)", the row being edited does not count as its own
                    // duplicate.
                    sbSql.AppendLine("Select ID ,Currency from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit where Currency = @currency and Id not in (@id)");
                    if (I_dbConn.GetDataTable(sbSql.ToString(), parm).Rows.Count > 0)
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
                    // New-record path: any row with this currency counts as a duplicate.
                    sbSql.AppendLine("Select ID ,Currency from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit where Currency= @currency ");
                    if (I_dbConn.GetDataTable(sbSql.ToString(), parm).Rows.Count > 0)
                    {
                        return true;

                    }
                    else
                    {
                        return false;
                    }

                   
                }


                
            }
            catch (Exception W_obj_Exc)
            {
                // This method has no finally block, so sbSql and I_dbConn still hold this call's
                // values after it returns.
                throw W_obj_Exc;
            }
        }




        /// <summary>
        /// Saves the maker's changes for each element. If a row with the element's currency already
        /// exists, the row with the element's ID is updated. Otherwise a new row is inserted and
        /// its identity is written back to the element. An empty array does nothing and returns
        /// true. The method returns false as soon as one update affects nothing it can report, or
        /// one insert returns no ID. Rows handled before that point are not undone by this method.
        /// </summary>
        internal bool DBInsertUpdateTrasactionLimit(DataContract.TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int W_int_Count = 0; W_int_Count < objTransactionLimitDC.Length; W_int_Count++)
                {
                    // The update or insert choice depends on whether the currency exists in any
                    // entity, not only in this element's entity.
                    if(CheckCurrencyTransactionLimit(objTransactionLimitDC[W_int_Count].Currency).Rows.Count > 0)
                    {

                        // CheckCurrencyTransactionLimit does not clear the accessor, so this
                        // branch runs only if the accessor was null to begin with.
                        if (I_dbConn == null)
                        {
                            I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        }

                        // CheckCurrencyTransactionLimit has just set sbSql to null, so the builder
                        // and parameter list must be made again here before they are used.
                        sbSql = new StringBuilder();
                        parameters = new List<IDbDataParameter>();

                        sbSql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit ");
                        sbSql.AppendLine("SET ");
                        sbSql.AppendLine("Currency = @strCurrency");
                        sbSql.AppendLine(",MinimumOrderLimit = @strMinLimit");
                        sbSql.AppendLine(",UnverifiedMinOrderLimit = @strUnverifiedMinLimit");
                        // An edit always sets Verified_YN back to 'N' and clears VerifiedAt,
                        // VerifiedBy and RejectedAt, so a checker must approve the new values
                        // again. Rejected_YN, RejectedBy and Delete_status take whatever values
                        // the element carries.
                        sbSql.AppendLine(",MaximumOrderLimit = @strMaxLimit , UnverifiedMaxOrderLimit = @strUnverifiedMaxLimit,Verified_YN='N',VerifiedAt=NULL,VerifiedBy=NULL,UnverifiedMaxOrderLimitBaseEqvi=@strUnverifiedMaxOrderLimitBaseEqvi,UnverifiedMinOrderLimitBaseEqvi=@strUnverifiedMinOrderLimitBaseEqvi,Updated_At=getdate(),Updated_By=@strUpdated_By,Rejected_YN=@strRejected_YN,RejectedAt=NULL,RejectedBy=@strRejectedBy,Delete_status=@strDelete_status");
                        // The row is chosen by the element's ID, not by the currency it was
                        // matched on.
                        sbSql.AppendLine("WHERE ID = @ID");



                        parameters.Add(I_dbConn.GetINParameter("@strCurrency", objTransactionLimitDC[W_int_Count].Currency.ToString(), DbType.String));
                        // A null limit is sent as an empty string, not as a database NULL. The
                        // other optional text values in this list follow the same rule.
                        parameters.Add(I_dbConn.GetINParameter("@strMinLimit", objTransactionLimitDC[W_int_Count].MinimumOrderLimit == null ? "" : objTransactionLimitDC[W_int_Count].MinimumOrderLimit.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMinLimit", objTransactionLimitDC[W_int_Count].UnverifiedMinOrderLimit == null ? "" : objTransactionLimitDC[W_int_Count].UnverifiedMinOrderLimit.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strMaxLimit", objTransactionLimitDC[W_int_Count].MaximumOrderLimit == null ? "" : objTransactionLimitDC[W_int_Count].MaximumOrderLimit.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMaxLimit", objTransactionLimitDC[W_int_Count].UnverifiedMaxOrderLimit == null ? "" : objTransactionLimitDC[W_int_Count].UnverifiedMaxOrderLimit.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strVerified_YN", objTransactionLimitDC[W_int_Count].Verified_YN.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMaxOrderLimitBaseEqvi", objTransactionLimitDC[W_int_Count].UnverifiedMaxOrderLimitBaseEqvi == null ? "" : objTransactionLimitDC[W_int_Count].UnverifiedMaxOrderLimitBaseEqvi.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMinOrderLimitBaseEqvi", objTransactionLimitDC[W_int_Count].UnverifiedMinOrderLimitBaseEqvi == null ? "" : objTransactionLimitDC[W_int_Count].UnverifiedMinOrderLimitBaseEqvi.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strUpdated_By", objTransactionLimitDC[W_int_Count].Updated_By == null ? "" : objTransactionLimitDC[W_int_Count].Updated_By.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strVerifiedBy", objTransactionLimitDC[W_int_Count].VerifiedBy == null ? "" : objTransactionLimitDC[W_int_Count].VerifiedBy.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strRejected_YN", objTransactionLimitDC[W_int_Count].Rejected_YN.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strRejectedAt", objTransactionLimitDC[W_int_Count].RejectedAt == null ? "" : objTransactionLimitDC[W_int_Count].RejectedAt.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strRejectedBy", objTransactionLimitDC[W_int_Count].RejectedBy == null ? "" : objTransactionLimitDC[W_int_Count].RejectedBy.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strDelete_status", objTransactionLimitDC[W_int_Count].Delete_status == null ? "" : objTransactionLimitDC[W_int_Count].Delete_status.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@ID", objTransactionLimitDC[W_int_Count].ID.ToString(), DbType.String));

                        // The loop stops here on the first statement that fails. Rows already
                        // updated stay as they are.
                        if (!I_dbConn.ExecuteSQL(sbSql.ToString(), parameters.ToArray())) { return false; }

                    }
                    else
                    {


                        sbSql = new StringBuilder();
                        parameters = new List<IDbDataParameter>();

                       

                        // CreatedAt comes from the server clock through getdate(), not from the
                        // element.
                        sbSql.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit (EntityID,Currency,MinimumOrderLimit,UnverifiedMinOrderLimit,MaximumOrderLimit,UnverifiedMaxOrderLimit,CreatedAt,CreatedBy,MinimumOrderLimitBaseEqvi,MaximumOrderLimitBaseEqvi,UnverifiedMinOrderLimitBaseEqvi,UnverifiedMaxOrderLimitBaseEqvi,Verified_YN,Rejected_YN) values (");
                        sbSql.AppendLine("@EntityID,@strCurrency");
                        sbSql.AppendLine(",@strMinLimit");
                        sbSql.AppendLine(",@strUnverifiedMinLimit");
                        sbSql.AppendLine(",@strMaxLimit ,@strUnverifiedMaxLimit ");
                        sbSql.AppendLine(",getdate() ");
                        sbSql.AppendLine(",@strCreatedBy");
                        sbSql.AppendLine(",@MinimumOrderLimitBaseEqvi");
                        sbSql.AppendLine(",@MaximumOrderLimitBaseEqvi");
                        sbSql.AppendLine(",@UnverifiedMinOrderLimitBaseEqvi");
                        sbSql.AppendLine(",@UnverifiedMaxOrderLimitBaseEqvi");
                        sbSql.AppendLine(",@Verified_YN ");
                        sbSql.AppendLine(",@strRejected_YN ");
                        // The insert is followed by SELECT SCOPE_IDENTITY(), so this one round
                        // trip both adds the row and returns its new ID as column ID.
                        sbSql.AppendLine(")SELECT SCOPE_IDENTITY() AS [ID]");



                        parameters.Add(I_dbConn.GetINParameter("@EntityID", objTransactionLimitDC[W_int_Count].EntityId.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strCurrency", objTransactionLimitDC[W_int_Count].Currency.ToString(),DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMinLimit", objTransactionLimitDC[W_int_Count].UnverifiedMinOrderLimit == null ? "" : objTransactionLimitDC[W_int_Count].UnverifiedMinOrderLimit.ToString(), DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMaxLimit", objTransactionLimitDC[W_int_Count].UnverifiedMaxOrderLimit == null ? "" : objTransactionLimitDC[W_int_Count].UnverifiedMaxOrderLimit.ToString(), DbType.String));
                        // CreatedBy and the two unverified base equivalents are passed through as
                        // they are, with no null replacement.
                        parameters.Add(I_dbConn.GetINParameter("@strCreatedBy", objTransactionLimitDC[W_int_Count].CreatedBy, DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@UnverifiedMinOrderLimitBaseEqvi", objTransactionLimitDC[W_int_Count].UnverifiedMinOrderLimitBaseEqvi, DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@UnverifiedMaxOrderLimitBaseEqvi", objTransactionLimitDC[W_int_Count].UnverifiedMaxOrderLimitBaseEqvi, DbType.String));
                        // When the element is unverified ("N"), its own minimum and maximum limits
                        // and base equivalents become the live values. In every other case they
                        // are stored as "0" and only the unverified columns hold the amounts. For
                        // example, Verified_YN "Y" with a maximum of 500 stores MaximumOrderLimit
                        // "0" and UnverifiedMaxOrderLimit 500.
                        if (objTransactionLimitDC[W_int_Count].Verified_YN.ToString() == "N")
                        {

                            parameters.Add(I_dbConn.GetINParameter("@MinimumOrderLimitBaseEqvi", objTransactionLimitDC[W_int_Count].MinimumOrderLimitBaseEqvi, DbType.String));
                            parameters.Add(I_dbConn.GetINParameter("@MaximumOrderLimitBaseEqvi", objTransactionLimitDC[W_int_Count].MaximumOrderLimitBaseEqvi, DbType.String));
                            parameters.Add(I_dbConn.GetINParameter("@strMinLimit", objTransactionLimitDC[W_int_Count].MinimumOrderLimit.ToString(), DbType.String));
                            parameters.Add(I_dbConn.GetINParameter("@strMaxLimit", objTransactionLimitDC[W_int_Count].MaximumOrderLimit.ToString(), DbType.String));
                        }
                        else
                        {
                            parameters.Add(I_dbConn.GetINParameter("@MinimumOrderLimitBaseEqvi", "0", DbType.String));
                            parameters.Add(I_dbConn.GetINParameter("@MaximumOrderLimitBaseEqvi", "0", DbType.String));
                            parameters.Add(I_dbConn.GetINParameter("@strMinLimit", "0", DbType.String));
                            parameters.Add(I_dbConn.GetINParameter("@strMaxLimit", "0", DbType.String));
                        }
                        parameters.Add(I_dbConn.GetINParameter("@Verified_YN", objTransactionLimitDC[W_int_Count].Verified_YN, DbType.String));
                        parameters.Add(I_dbConn.GetINParameter("@strRejected_YN", objTransactionLimitDC[W_int_Count].Rejected_YN, DbType.String));

                        // GetDataTable is used instead of ExecuteSQL because the insert returns
                        // the new ID as a result row.
                        dtData =
                        I_dbConn.GetDataTable(sbSql.ToString(), parameters.ToArray());
                        // A NULL identity becomes an empty string through ToString(), and that
                        // makes this method return false.
                        if (dtData.Rows[0]["ID"].ToString() != "")
                        {
                            // The new ID is written back into the caller's array element, so later
                            // log calls can use it.
                            objTransactionLimitDC[W_int_Count].ID = dtData.Rows[0]["ID"].ToString();
                        }
                        else
                        {
                            return false;
                        }

                    }
                }



                // Reached only when every element has been updated or inserted without a failure.
                return true;
            }
            catch (Exception W_obj_Exc)
            {

                throw W_obj_Exc;
            }
            finally
            {
                sbSql = null;
                I_dbConn = null;
            }
        }


        /// <summary>
        /// Sets the checker's status fields (verified flag, verified-by, delete status, rejection
        /// flag and rejected-by) on each row, looked up by ID. VerifiedAt and RejectedAt are both
        /// set to NULL. Returns false at the first failed update, and true for an empty array.
        /// </summary>
        internal bool DBCheckerUpdateTrasactionLimit(DataContract.TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int W_int_Count = 0; W_int_Count < objTransactionLimitDC.Length; W_int_Count++)
                {
                    if (I_dbConn == null)
                    {
                        I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                    sbSql = new StringBuilder();
                    parameters = new List<IDbDataParameter>();



                    sbSql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit ");
                    sbSql.AppendLine("SET ");
                    // No limit columns are changed here. Only the approval and rejection markers
                    // are written.
                    sbSql.AppendLine("Verified_YN=@strVerified_YN,VerifiedAt=NULL ,VerifiedBy=@strVerifiedBy,Delete_status=@Delete_status,Rejected_YN=@strRejected_YN,RejectedAt=NULL,RejectedBy=@strRejectedBy");
                    sbSql.AppendLine("WHERE ID = @ID");



                    parameters.Add(I_dbConn.GetINParameter("@strVerified_YN", objTransactionLimitDC[W_int_Count].Verified_YN.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strVerifiedAt", objTransactionLimitDC[W_int_Count].VerifiedAt == null ? "" : objTransactionLimitDC[W_int_Count].VerifiedAt.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strVerifiedBy", objTransactionLimitDC[W_int_Count].VerifiedBy == null ? "" : objTransactionLimitDC[W_int_Count].VerifiedBy.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@Delete_status", objTransactionLimitDC[W_int_Count].Delete_status == null ? "" : objTransactionLimitDC[W_int_Count].Delete_status.ToString(), DbType.String));
                    // A null rejection flag is sent as an empty string.
                    parameters.Add(I_dbConn.GetINParameter("@strRejected_YN", objTransactionLimitDC[W_int_Count].Rejected_YN == null ? "" : objTransactionLimitDC[W_int_Count].Rejected_YN.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strRejectedBy", objTransactionLimitDC[W_int_Count].RejectedBy == null ? "" : objTransactionLimitDC[W_int_Count].RejectedBy.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@ID", objTransactionLimitDC[W_int_Count].ID.ToString(), DbType.String));

                    // A failure stops the loop. Earlier rows keep their new status.
                    if (!I_dbConn.ExecuteSQL(sbSql.ToString(), parameters.ToArray())) { return false; }
                }

                return true;
            }
            catch (Exception W_obj_Exc)
            {

                throw W_obj_Exc;
            }
            finally
            {
                sbSql = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Approves each row by ID. It stamps VerifiedAt with the server time and sets all four
        /// unverified columns to "0", so no unverified amounts remain after approval.
        /// </summary>
        internal bool DBCheckerUpdateTrasactionLimit_verify(DataContract.TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int W_int_Count = 0; W_int_Count < objTransactionLimitDC.Length; W_int_Count++)
                {
                    if (I_dbConn == null)
                    {
                        I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                    sbSql = new StringBuilder();
                    parameters = new List<IDbDataParameter>();



                    sbSql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit ");
                    sbSql.AppendLine("SET ");
                    // The live MinimumOrderLimit and MaximumOrderLimit columns are not changed by
                    // this statement. Only the unverified columns and the verification markers
                    // are.
                    sbSql.AppendLine("Verified_YN=@strVerified_YN ,VerifiedAt=getdate(), VerifiedBy=@strVerifiedBy,Delete_status=@Delete_status,UnverifiedMaxOrderLimitBaseEqvi=@strUnverifiedMaxOrderLimitBaseEqvi,UnverifiedMinOrderLimitBaseEqvi=@strUnverifiedMinOrderLimitBaseEqvi,UnverifiedMinOrderLimit=@strUnverifiedMinOrderLimit,UnverifiedMaxOrderLimit=@strUnverifiedMaxOrderLimit");
                    sbSql.AppendLine("WHERE ID = @ID");



                    parameters.Add(I_dbConn.GetINParameter("@strVerified_YN", objTransactionLimitDC[W_int_Count].Verified_YN.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strVerifiedAt", objTransactionLimitDC[W_int_Count].VerifiedAt.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strVerifiedBy", objTransactionLimitDC[W_int_Count].VerifiedBy == null ? "" : objTransactionLimitDC[W_int_Count].VerifiedBy.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@Delete_status", objTransactionLimitDC[W_int_Count].Delete_status == null ? "" : objTransactionLimitDC[W_int_Count].Delete_status.ToString(), DbType.String));
                    // These four values are fixed at "0" and do not depend on what the element
                    // holds.
                    parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMaxOrderLimitBaseEqvi", "0", DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMinOrderLimitBaseEqvi", "0", DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMinOrderLimit", "0", DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strUnverifiedMaxOrderLimit", "0", DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@ID", objTransactionLimitDC[W_int_Count].ID.ToString(), DbType.String));

                    // The loop stops at the first failed update. An empty array returns true.
                    if (!I_dbConn.ExecuteSQL(sbSql.ToString(), parameters.ToArray())) { return false; }
                }

                return true;
            }
            catch (Exception W_obj_Exc)
            {

                throw W_obj_Exc;
            }
            finally
            {
                sbSql = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Marks each row as rejected by ID. It stamps RejectedAt with the server time and sets the
        /// rejection flag, rejected-by and delete status from the element. Limit values and
        /// verification columns are left as they are.
        /// </summary>
        internal bool DBCheckerUpdateTrasactionLimit_reject(DataContract.TransactionLimitDC[] objTransactionLimitDC)
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int W_int_Count = 0; W_int_Count < objTransactionLimitDC.Length; W_int_Count++)
                {
                    if (I_dbConn == null)
                    {
                        I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    }

                    sbSql = new StringBuilder();
                    parameters = new List<IDbDataParameter>();



                    sbSql.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit ");
                    sbSql.AppendLine("SET ");
                    // RejectedAt always comes from getdate(), not from the element.
                    sbSql.AppendLine("Rejected_YN=@strRejected_YN ,RejectedAt=getdate(), RejectedBy=@strRejectedBy,Delete_status=@strDelete_status");
                    sbSql.AppendLine("WHERE ID = @ID");



                    parameters.Add(I_dbConn.GetINParameter("@strRejected_YN", objTransactionLimitDC[W_int_Count].Rejected_YN.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strRejectedAt", objTransactionLimitDC[W_int_Count].RejectedAt.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strRejectedBy", objTransactionLimitDC[W_int_Count].RejectedBy == null ? "" : objTransactionLimitDC[W_int_Count].RejectedBy.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@strDelete_status", objTransactionLimitDC[W_int_Count].Delete_status == null ? "" : objTransactionLimitDC[W_int_Count].Delete_status.ToString(), DbType.String));
                    parameters.Add(I_dbConn.GetINParameter("@ID", objTransactionLimitDC[W_int_Count].ID.ToString(), DbType.String));

                    // The first failure stops the loop and returns false. Earlier rejections stay
                    // in place.
                    if (!I_dbConn.ExecuteSQL(sbSql.ToString(), parameters.ToArray())) { return false; }
                }

                return true;
            }
            catch (Exception W_obj_Exc)
            {

                throw W_obj_Exc;
            }
            finally
            {
                sbSql = null;
                I_dbConn = null;
            }
        }


        /// <summary>
        /// Deletes each row in the array by ID. Each pass overwrites the flag, so the value
        /// returned is the last row's outcome. An empty array returns false.
        /// </summary>
        internal bool DB_Delete_Records(DataContract.TransactionLimitDC[] objTransaction)
        {
            try
            {
                bool B_bln_Delete_Transaction = false;

                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                for (int W_int_Count = 0; W_int_Count < objTransaction.Length; W_int_Count++)
                {
                    sbSql = new StringBuilder();
                    parameters = new List<IDbDataParameter>();

                    sbSql.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit WHERE ID = @str_ID");
                    // The ID goes in without a null check and is bound as a string parameter.
                    parameters.Add(I_dbConn.GetINParameter("@str_ID", objTransaction[W_int_Count].ID, DbType.String));

                    if (I_dbConn.ExecuteSQL(sbSql.ToString(), parameters.ToArray()))
                    {
                        B_bln_Delete_Transaction = true;
                    }
                    else
                    {
                        B_bln_Delete_Transaction = false;
                    }
                }
                return B_bln_Delete_Transaction;
            }
            catch (Exception W_obj_Exc)
            {
                throw W_obj_Exc;
            }
            finally
            {
                sbSql = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Writes one audit row for a limit record. The operation code sets the type and old/new
        /// flags, and the sequence number comes from the log rows that already exist for the same
        /// ID. Returns whatever ExecuteSQL reports.
        /// </summary>
        internal bool DB_TransactionLimit_Log(string I_strOperation, DataContract.TransactionLimitDC objTransaction)
        {
            try
            {
                sbSql = new StringBuilder();
                I_dbConn =
                    PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The separate parameter list means a log call does not overwrite the list used by
                // the write methods.
                parameters2 = new List<IDbDataParameter>();

            



                String W_strIUDType = "";
                String W_strOld_New_Type = "";
                StringBuilder W_sbSql = new StringBuilder();
               
                // The code is made upper case and trimmed first, so " un " is treated like "UN".
                // "IN" maps to I/N, "UO" to U/O, "D" to D/O and "UN" to U/N. Any other code leaves
                // both flags as empty strings.
                switch (I_strOperation.ToUpper().Trim())
                {
                    case "IN":
                        W_strIUDType = "I";
                        W_strOld_New_Type = "N";
                        break;
                    case "UO":
                        W_strIUDType = "U";
                        W_strOld_New_Type = "O";
                        break;
                    case "D":
                        W_strIUDType = "D";
                        W_strOld_New_Type = "O";
                        break;
                    case "UN":
                        W_strIUDType = "U";
                        W_strOld_New_Type = "N";
                        break;

                }
                sbSql.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit_Log ");
                sbSql.AppendLine("(SequenceId,IUDType,Old_New_Flag,ID,EntityID,Currency,MinimumOrderLimit,UnverifiedMinOrderLimit,MaximumOrderLimit,UnverifiedMaxOrderLimit,CreatedAt,CreatedBy,AuditIp,AuditActionBy,AuditActionAt,MinimumOrderLimitBaseEqvi,MaximumOrderLimitBaseEqvi,UnverifiedMinOrderLimitBaseEqvi,UnverifiedMaxOrderLimitBaseEqvi,Verified_YN,VerifiedAt,Rejected_YN,RejectedAt,RejectedBy,Updated_By,VerifiedBy,ClientIP,Updated_At) values (");
                // The new-values row of an update ("UN") reuses the current highest sequence for
                // this ID, so it pairs with the old-values row written just before it. Every other
                // operation takes the highest sequence plus one. The first log row for an ID gets
                // 1. Example: if ID 7's log rows top out at 3, a "UO" call writes 4 and the "UN"
                // call that follows also writes 4.
                if (W_strIUDType == "U" && W_strOld_New_Type == "N")
                {
                
                    // The log table in this subquery is named without the database prefix, so it
                    // is looked up in the accessor's current database.
                    sbSql.AppendLine("(SELECT CASE WHEN MAX(SequenceId) IS NULL THEN '1' ELSE MAX(SequenceId) END FROM FX_Order_Transaction_Limit_Log " + DB_Com_Methods.WNLC() + "  Where ID=@ID )");

                }
                else
                {
                  
                    sbSql.AppendLine("(SELECT CASE WHEN MAX(SequenceId) IS NULL THEN '1' ELSE MAX(SequenceId)+1 END FROM FX_Order_Transaction_Limit_Log " + DB_Com_Methods.WNLC() + "  Where ID=@ID )");
                    
                }
                sbSql.AppendLine(",@strIUDType");
                sbSql.AppendLine(",@strOld_New_Flag");
                sbSql.AppendLine(",@ID , @EntityID");
                sbSql.AppendLine(",@strCurrency");
                sbSql.AppendLine(",@strMinLimit");
                sbSql.AppendLine(",@strUnverifiedMinLimit");
                sbSql.AppendLine(",@strMaxLimit ");
                sbSql.AppendLine(",@strUnverifiedMaxLimit");
                // The log's CreatedAt, VerifiedAt, RejectedAt, AuditActionAt and Updated_At are
                // all set with getdate() on the server. The date values on the element are bound
                // as parameters but never placed in the row.
                sbSql.AppendLine(",getdate()");
                sbSql.AppendLine(",@strCreatedBy");
                sbSql.AppendLine(",@strAuditIp ,@strAuditActionBy , getdate() ");
                sbSql.AppendLine(",@strMinimumOrderLimitBaseEqvi");
                sbSql.AppendLine(",@strMaximumOrderLimitBaseEqvi");
                sbSql.AppendLine(",@strUnverifiedMinOrderLimitBaseEqvi");
                sbSql.AppendLine(",@strUnverifiedMaxOrderLimitBaseEqvi");
                sbSql.AppendLine(",@strVerified_YN");
                sbSql.AppendLine(",getdate()");
                sbSql.AppendLine(",@strRejected_YN");
                sbSql.AppendLine(",getdate()");
                sbSql.AppendLine(",@strRejectedBy");
                sbSql.AppendLine(",@strUpdated_By");
                sbSql.AppendLine(",@strVerifiedBy");
                sbSql.AppendLine(",@strClientIP");
                sbSql.AppendLine(",getdate())");
                
                



                parameters2.Add(I_dbConn.GetINParameter("@ID", objTransaction.ID, DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strIUDType", W_strIUDType, DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strOld_New_Flag", W_strOld_New_Type, DbType.String));
                // If EntityId is null, "0" is logged. Null unverified limits and base equivalents
                // below are logged as "0", and null text fields as empty strings.
                parameters2.Add(I_dbConn.GetINParameter("@EntityID", objTransaction.EntityId == null ? "0" : objTransaction.EntityId.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strCurrency", objTransaction.Currency, DbType.String));
                // The live minimum and maximum limits are bound exactly as they are, with no null
                // replacement.
                parameters2.Add(I_dbConn.GetINParameter("@strMinLimit", objTransaction.MinimumOrderLimit, DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strUnverifiedMinLimit", objTransaction.UnverifiedMinOrderLimit == null ? "0" : objTransaction.UnverifiedMinOrderLimit.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strMaxLimit", objTransaction.MaximumOrderLimit, DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strUnverifiedMaxLimit", objTransaction.UnverifiedMaxOrderLimit == null ? "0" : objTransaction.UnverifiedMaxOrderLimit.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strCreatedBy", objTransaction.CreatedBy == null ? "" : objTransaction.CreatedBy.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strAuditIp", objTransaction.AuditIp == null ? "" : objTransaction.AuditIp.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strMinimumOrderLimitBaseEqvi", objTransaction.MinimumOrderLimitBaseEqvi == null ? "0" : objTransaction.MinimumOrderLimitBaseEqvi.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strMaximumOrderLimitBaseEqvi", objTransaction.MaximumOrderLimitBaseEqvi == null ? "0" : objTransaction.MaximumOrderLimitBaseEqvi.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strUnverifiedMinOrderLimitBaseEqvi", objTransaction.UnverifiedMinOrderLimitBaseEqvi == null ? "0" : objTransaction.UnverifiedMinOrderLimitBaseEqvi.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strUnverifiedMaxOrderLimitBaseEqvi", objTransaction.UnverifiedMaxOrderLimitBaseEqvi == null ? "0" : objTransaction.UnverifiedMaxOrderLimitBaseEqvi.ToString(), DbType.String));
                // Both AuditActionBy and Updated_By take the element's CreatedBy, so the audit
                // user is whoever is recorded as the creator on the element.
                parameters2.Add(I_dbConn.GetINParameter("@strAuditActionBy", objTransaction.CreatedBy == null ? "" : objTransaction.CreatedBy.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strVerified_YN", objTransaction.Verified_YN == null ? "" : objTransaction.Verified_YN.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strVerifiedAt", objTransaction.VerifiedAt== null ? "" : objTransaction.VerifiedAt.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strRejected_YN", objTransaction.Rejected_YN == null ? "" : objTransaction.Rejected_YN.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strRejectedAt", objTransaction.RejectedAt == null ? "" : objTransaction.RejectedAt.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strRejectedBy", objTransaction.RejectedBy == null ? "" : objTransaction.RejectedBy.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strUpdated_By", objTransaction.CreatedBy == null ? "" : objTransaction.CreatedBy.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strVerifiedBy", objTransaction.VerifiedBy == null ? "" : objTransaction.VerifiedBy.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strClientIP", objTransaction.ClientIP == null ? "" : objTransaction.ClientIP.ToString(), DbType.String));
                parameters2.Add(I_dbConn.GetINParameter("@strUpdated_At", objTransaction.Updated_At == null ? "" : objTransaction.Updated_At.ToString(), DbType.String));

               



                // Returns what ExecuteSQL reports. An exception goes to the caller unchanged.
                return I_dbConn.ExecuteSQL(sbSql.ToString(), parameters2.ToArray());
            }
            catch (Exception W_obj_Exc)
            {
                throw W_obj_Exc;
            }
            finally
            {
                // Only the builder is cleared. The accessor stays set after this method returns.
                sbSql = null;
            }
        }

        /// <summary>
        /// Returns the audit log rows for one entity, filtered by operation type, by user unless
        /// "All" is given, and optionally by date. Type and flag codes are turned into readable
        /// words. If no rows match, it returns null instead of an empty table.
        /// </summary>
        internal DataTable DB_Event_Transaction_Limit_log(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string W_strQuery = null;
            string W_strIUDFlags = null;
            string W_strLoginPattern = null;
            string W_strInsertFlag = null;
            string W_strUpdateFlag = null;
            string W_strDeleteFlag = null;
            string W_strRInsertFlag = null;
            string W_strRUpdateFlag = null;
            string W_strRDeleteFlag = null;
            string W_strOldFlag = null;
            string W_strNewFlag = null;
            string W_strROldFlag = null;
            string W_strRNewFlag = null;

            DataTable W_dtData = null;
            // This local array hides the class field of the same name. It has exactly 14 slots,
            // one for each parameter bound below.
            IDbDataParameter[] parameters = new IDbDataParameter[14];

            try
            {
                // An accessor left set by an earlier call is reused. A new one is made only when
                // the field is null.
                if (I_dbConn == null)
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only the exact text "All" turns off the user filter. Any other value has to
                // match AuditActionBy.
                if (I_strLogin == "All")
                {
                    W_strLoginPattern = "";
                }
                else
                {
                    W_strLoginPattern = " AND  AuditActionBy = @I_strLogin";
                }
                // Each log row's type and flag are joined into a two-letter code (I+N gives "IN",
                // D+O gives "DO") and checked against the chosen codes. The list always starts and
                // ends with ' ' entries, so the SQL stays valid when no flag is chosen. For
                // example, insert and update-new give (' ', 'IN','UN', ' '), and no flags at all
                // give (' ',  ' '), which matches no two-letter code.
                W_strIUDFlags = "  IUDType + Old_New_Flag in  (' ', ";
                if (I_blnInsertFlag)
                {
                    W_strIUDFlags = W_strIUDFlags + "'IN',";
                }
                if (I_blnDeleteFlag)
                {
                    W_strIUDFlags = W_strIUDFlags + "'DO',";
                }
                if (I_blnUpdateOldFlag)
                {
                    W_strIUDFlags = W_strIUDFlags + "'UO',";
                }
                if (I_blnUpdateNewFlag)
                {
                    W_strIUDFlags = W_strIUDFlags + "'UN',";
                }
                // The last ' ' entry closes the list after the trailing comma left by whichever
                // flag was added last.
                W_strIUDFlags = W_strIUDFlags + " ' ') ";

                W_strInsertFlag = "I";
                W_strUpdateFlag = "U";
                W_strDeleteFlag = "D";

                W_strRInsertFlag = "Insert";
                W_strRUpdateFlag = "Update";
                W_strRDeleteFlag = "Delete";

                W_strOldFlag = "O";
                W_strNewFlag = "N";

                W_strROldFlag = "Old";
                W_strRNewFlag = "New";

                W_strQuery = "";
                W_strQuery = W_strQuery + "SELECT AuditID,ID ,Currency,CreatedBy,MinimumOrderLimit,MaximumOrderLimit,MinimumOrderLimitBaseEqvi,MaximumOrderLimitBaseEqvi,UnverifiedMinOrderLimit,UnverifiedMaxOrderLimit,UnverifiedMinOrderLimitBaseEqvi,UnverifiedMaxOrderLimitBaseEqvi,EntityID,CreatedAt,CreatedBy,Verified_YN,VerifiedAt,VerifiedBy,SequenceId,IUDType,AuditIp,AuditActionBy,Rejected_YN,RejectedAt,RejectedBy,Updated_By,Updated_At,";
                // Turns I, U and D into Insert, Update and Delete through bound parameters. Any
                // other type gives NULL.
                W_strQuery = W_strQuery + " Action = CASE IUDType";
                W_strQuery = W_strQuery + " WHEN @strInsertFlag THEN @strRInsertFlag ";
                W_strQuery = W_strQuery + " WHEN @strUpdateFlag  THEN @strRUpdateFlag ";
                W_strQuery = W_strQuery + " WHEN @strDeleteFlag  THEN @strRDeleteFlag  END, ";
                W_strQuery = W_strQuery + " AuditIp,";
                W_strQuery = W_strQuery + " ClientIP,";
                // Old_New_Flag is returned under its own name but holds Old or New instead of O or
                // N.
                W_strQuery = W_strQuery + " Old_New_Flag = CASE old_new_flag ";
                W_strQuery = W_strQuery + " WHEN @strOldFlag THEN @strROldFlag";
                W_strQuery = W_strQuery + " WHEN @strNewFlag  THEN @strRNewFlag END, ";
                // Style 13 gives the day, month name and year as the first 11 characters, and the
                // spaces become hyphens. Style 109's time part then supplies hh:mi:ss and the
                // AM/PM marker, so CreatedAt comes back as text in the form dd-mon-yyyy hh:mi:ss
                // AM.
                W_strQuery = W_strQuery + "  CreatedAt= Replace(CONVERT(Varchar(11) ,CreatedAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,CreatedAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,CreatedAt,109),8),2),";
                // Builds the same text form as CreatedAt but converts it back to DATETIME.
                // AuditActionAt therefore stays a date value with the milliseconds removed.
                W_strQuery = W_strQuery + " AuditActionAt = CONVERT(DATETIME,(Replace(CONVERT(Varchar(11) ,AuditActionAt,13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,AuditActionAt,109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,AuditActionAt,109),8),2))),";
                W_strQuery = W_strQuery + " AuditActionBy";
                W_strQuery = W_strQuery + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Order_Transaction_Limit_Log " + DB_Com_Methods.WNLC();
                W_strQuery = W_strQuery + " WHERE EntityId = @I_lngEntity AND";
                if (I_blnDateFlag)
                {
                    // Only the date part of AuditActionAt is compared, so both ends of the range
                    // count as whole days. The dates are read with style 106 (day, month name,
                    // year).
                    W_strQuery = W_strQuery + " CONVERT(SMALLDATETIME,LEFT(AuditActionAt,11)) BETWEEN CONVERT(smalldatetime,@I_From_Date ,106) AND CONVERT(smalldatetime,@I_To_Date ,106) AND ";
                }
                W_strQuery = W_strQuery + W_strIUDFlags;
                W_strQuery = W_strQuery + W_strLoginPattern;
                // Old rows sort before New rows when the time, ID and AuditID are equal, so each
                // old/new pair is listed in that order. Only this last key is sorted descending.
                W_strQuery = W_strQuery + " ORDER BY AuditActionAt,ID,AuditID,Old_New_Flag desc  ";

               



                parameters[0] = I_dbConn.GetINParameter("@strInsertFlag", W_strInsertFlag, DbType.String);
                parameters[1] = I_dbConn.GetINParameter("@strUpdateFlag", W_strUpdateFlag, DbType.String);
                parameters[2] = I_dbConn.GetINParameter("@strDeleteFlag", W_strDeleteFlag, DbType.String);

                parameters[3] = I_dbConn.GetINParameter("@strRInsertFlag", W_strRInsertFlag, DbType.String);
                parameters[4] = I_dbConn.GetINParameter("@strRUpdateFlag", W_strRUpdateFlag, DbType.String);
                parameters[5] = I_dbConn.GetINParameter("@strRDeleteFlag", W_strRDeleteFlag, DbType.String);

                parameters[6] = I_dbConn.GetINParameter("@strOldFlag", W_strOldFlag, DbType.String);
                parameters[7] = I_dbConn.GetINParameter("@strNewFlag", W_strNewFlag, DbType.String);

                parameters[8] = I_dbConn.GetINParameter("@strROldFlag", W_strROldFlag, DbType.String);
                parameters[9] = I_dbConn.GetINParameter("@strRNewFlag", W_strRNewFlag, DbType.String);


               

                

                // The date and login parameters are bound every time, even when the query text
                // does not refer to them.
                parameters[10] = I_dbConn.GetINParameter("@I_From_Date", I_From_Date.ToString(), DbType.String);
                parameters[11] = I_dbConn.GetINParameter("@I_To_Date", I_To_Date.ToString(), DbType.String);
                parameters[12] = I_dbConn.GetINParameter("@I_strLogin", I_strLogin.ToString(), DbType.String);
                // The numeric entity ID is bound as a string and compared with EntityId in SQL.
                parameters[13] = I_dbConn.GetINParameter("@I_lngEntity", I_lngEntity.ToString(), DbType.String);


                
                W_dtData = I_dbConn.GetDataTable(W_strQuery, parameters);






                // Callers have to check for null here, because an empty result is never returned
                // as a table.
                if (W_dtData.Rows.Count == 0)
                    return null;
                else
                    return W_dtData;
                
                
            }
            catch (Exception W_obj_Exc)
            {
                // A failure is thrown again as a new Exception whose message is this method's name
                // text followed directly by the original message, with no separator.
                throw new Exception("Exception During DB_Event_Transaction_Limit_log" + W_obj_Exc.Message);
            }
            finally
            {
                W_strQuery = null;
                W_strIUDFlags = null;   
                W_strLoginPattern = null;
                W_strInsertFlag = null;   
                W_strUpdateFlag = null;   
                W_strDeleteFlag = null;   
                W_strRInsertFlag = null;   
                W_strRUpdateFlag = null;   
                W_strRDeleteFlag = null;   
                W_strOldFlag = null;   
                W_strNewFlag = null;   
                W_strROldFlag = null;
                W_strRNewFlag = null;   
                
            }
        }
    }
}
