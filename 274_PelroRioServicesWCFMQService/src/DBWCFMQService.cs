/*
 * Reads and updates price-provider, RFQ, suitability and FIX-mapping rows in the common database
 * through an accessor from PELRORIO_DB_FACTORY. Most methods share one shape: build IN parameters,
 * run a stored procedure or an inline query against Price_Provider, and return the resulting
 * DataTable or the procedure's success flag. On failure they log through the optional Logger, then
 * throw a new Exception carrying the inner exception's text. DB_Update_Response_Details is the one
 * multi-step path. After storing a price response, it may fetch trade details, save a deal through
 * DCDSaveData, update the DCD RFQ status, send an execution acknowledgement through WCFMQService
 * and record the deal number.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Service.FXCommonFunction;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Services.WCFMQService
{
    /// <summary>
    /// Data-access helpers for the queue service. Every method takes a fresh accessor for
    /// DBN.CommonDBName and clears the shared field in finally, so one instance should not run two calls
    /// at the same time.
    /// </summary>
    public class DBWCFMQService
    {
        //private variables
        private Logger oLogger;
        /// <summary>
        /// Assigned at the start of most methods and set to null in their finally blocks, so the
        /// accessor is only referenced while a call is running. DB_get_QueueDetails_From_PPID
        /// queries through its own local accessor instead.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Only the inline-query methods build SQL in this field, and each of them sets it back to
        /// null in finally.
        /// </summary>
        private StringBuilder strSQL;

        //constructor
        public DBWCFMQService()
        {

        }

        //overloaded constructor
        public DBWCFMQService(Logger oLogger1)
        {
            // The parameterless constructor leaves this null, which is why the catch blocks test
            // it before logging.
            oLogger = oLogger1;
        }
        /// <summary>
        /// Returns the result set of usp_Get_FXO_Pending_Price_RFQ_Details_WithRFQId for one RFQ
        /// id. Because the catch rethrows, a failed query never hands back the empty table created
        /// below.
        /// </summary>
        internal DataTable DB_Get_FXO_Pending_Price_RFQ_Details_WithRFQId(string RFQID)
        {
            // The accessor is obtained before the try block, so an exception from the factory
            // reaches the caller unlogged and unwrapped.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            try
            {
                fParam.Add(oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String));
                // The returned table replaces the empty one created above. If the procedure finds
                // nothing, the caller gets whatever the accessor returns for an empty result.
                oDataTable = oConn.GetDataTableFromStProc("usp_Get_FXO_Pending_Price_RFQ_Details_WithRFQId ", fParam.ToArray());

            }
            catch (Exception exc)
            {
                // Logging happens only when a Logger was given to the constructor. Either way the
                // exception is rethrown.
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Get_FXO_Pending_Price_RFQ_Details_WithRFQId' for DCDRFQID :" + RFQID + " " + exc.Message);
                }
                // The rethrow keeps only the inner exception's text when there is one; the outer
                // message has already been logged above.
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                // Runs on both the success and the rethrow paths, so the next call on this
                // instance starts with a new accessor.
                oConn = null;
            }
            return oDataTable;
        }
        internal DataTable DB_Get_FXO_Pending_Price_Order_Details_WithRFQId(string RFQID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            try
            {
                fParam.Add(oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String));
                oDataTable = oConn.GetDataTableFromStProc("usp_Get_FXO_Pending_Price_Order_Details_WithRFQId ", fParam.ToArray());

            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'usp_Get_FXO_Pending_Price_Order_Details_WithRFQId' for DCDRFQID :" + RFQID + " " + exc.Message);
                }
                // The new Exception's message is the full ToString of the inner exception when
                // there is one, otherwise of the caught exception itself. That text includes its
                // type and stack trace.
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
            }
            return oDataTable;
        }

        /// <summary>
        /// Returns the rows of usp_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId for one
        /// RFQ id, using the same accessor, logging and rethrow pattern as the other lookups.
        /// </summary>
        internal DataTable DB_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId(string RFQID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            try
            {
                fParam.Add(oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String));
                oDataTable = oConn.GetDataTableFromStProc("usp_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId ", fParam.ToArray());

            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'usp_Get_FXO_Pending_Price_Order_Details_WithRFQId' for RFQID :" + RFQID + " " + exc.Message);
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
            }
            return oDataTable;
        }
        /// <summary>
        /// Looks up one Price_Provider row by PP_ID and returns both PP_QueueToWrite and
        /// PP_QueueToRead. The table has zero rows when no provider matches.
        /// </summary>
        internal DataTable DB_Get_QueuetoWriteNamefromPPID(string PP_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            try
            {
                // PP_ID is bound as a parameter, while the database name is concatenated into the
                // text to form a name such as CommonDb..Price_Provider.
                fParam.Add(oConn.GetINParameter("@PP_ID", PP_ID, DbType.String));
                strSQL = new StringBuilder();
                strSQL.AppendLine(@"
                select PP_QueueToWrite,PP_QueueToRead from " + PELRORIO_DBN.Instance().CommonDBName + @"..Price_Provider With(nolock)
                where PP_ID = @PP_ID
                ");
                // GetDataTable runs the built text as a query rather than a stored procedure,
                // passing the @PP_ID parameter alongside it.
                oDataTable = oConn.GetDataTable(strSQL.ToString(), fParam.ToArray());


            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Get_QueuetoWriteNamefromPPID' " + exc.Message);
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
                // Clearing the builder as well as the accessor keeps query text from one call out
                // of the next.
                strSQL = null;
            }
            return oDataTable;
        }
        /// <summary>
        /// Same lookup as DB_Get_QueuetoWriteNamefromPPID, but selects only PP_QueueToRead for the
        /// given PP_ID.
        /// </summary>
        internal DataTable DB_Get_QueuetoReadNamefromPPID(string PP_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            try
            {
                fParam.Add(oConn.GetINParameter("@PP_ID", PP_ID, DbType.String));
                strSQL = new StringBuilder();
                strSQL.AppendLine(@"
                select PP_QueueToRead from " + PELRORIO_DBN.Instance().CommonDBName + @"..Price_Provider With(nolock)
                where PP_ID = @PP_ID
                ");
                oDataTable = oConn.GetDataTable(strSQL.ToString(), fParam.ToArray());


            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Get_QueuetoReadNamefromPPID' " + exc.Message);
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
            return oDataTable;
        }
        public Boolean DB_Update_Response_Details(string xmlQuoteDetails, string MsgType)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            // Five slots: two inputs (the XML and the mode) followed by three outputs read back
            // after the procedure runs.
            IDbDataParameter[] fParam = new IDbDataParameter[5];
            string RFQID = ""; string TwoStepExecYN = "N";string OrderStatus ="";string DCDRFQID="";
            try
            {
                fParam[0] = oConn.GetINParameter("@xmlQuoteDetails", xmlQuoteDetails, DbType.String);
                fParam[1] = oConn.GetINParameter("@Price_Mode", MsgType, DbType.String);
                // The output sizes cap what can be read back: up to 200 characters for the RFQ id
                // and 10 each for the two flags.
                fParam[2] = oConn.GetOUTParameter("@RFQ_ID", 200, DbType.String);
                fParam[3] = oConn.GetOUTParameter("@TwoStepExecYN", 10, DbType.String);
                fParam[4] = oConn.GetOUTParameter("@OrderStatus", 10, DbType.String);
                //Update the Details
                
                if (oConn.ExecuteStoredProc("usp_Update_FXO_Price_Response_Leg_Details", fParam))
                {
                    if (oLogger != null)
                    {
                        oLogger.LogInformationMessage("'usp_Update_FXO_Price_Response_Leg_Details' Executed successfully.");
                    }
                    // A null output keeps the default. A database NULL that arrives as DBNull
                    // becomes an empty string through Convert.ToString, so it also fails the "Y"
                    // test below.
                    if (fParam[3].Value == null)
                    {
                        TwoStepExecYN = "N";
                    }
                    else
                    {
                        TwoStepExecYN = Convert.ToString(fParam[3].Value);
                    }
                    if (fParam[4].Value == null)
                    {
                        OrderStatus = "";
                    }
                    else
                    {
                        OrderStatus = Convert.ToString(fParam[4].Value);
                    }

                    // The deal step runs only when all three values match. For example,
                    // TwoStepExecYN "Y" with MsgType "EXECUTION_REPORT" and OrderStatus "2" enters
                    // it, while the same report with OrderStatus "1" skips straight to the return
                    // true further down.
                    if (TwoStepExecYN == "Y" && MsgType == "EXECUTION_REPORT" && OrderStatus == "2")
                    {
                        oLogger.LogDebugMessage("TwoStepExecYN " + TwoStepExecYN);
                        oLogger.LogDebugMessage("OrderStatus " + OrderStatus);
                        // Send order Execution acknowledgement.

                        if (fParam[2].Value == null)
                        {
                            // A missing RFQ id is only logged. Control then reaches the final
                            // return true, so no deal is saved on this path.
                            oLogger.LogErrorMessage("RFQ ID is blank.");
                        }
                        else
                        {
                            RFQID = Convert.ToString(fParam[2].Value);
                            oLogger.LogDebugMessage("RFQ_ID" + RFQID);

                            //getting required details to save Deal.
                            fParam = new IDbDataParameter[1];
                            // The output parameters have already been read, so the array is
                            // replaced with a single @RFQ_ID input for the next procedure on the
                            // same accessor.
                            fParam[0] = oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String);
                            DataTable table = new DataTable();
                            // The first row of this result supplies every argument for saving the
                            // deal, plus the DCD_RFQ_ID used afterwards.
                            table = oConn.GetDataTableFromStProc("usp_FXO_GET_Counterparty_Trade_details", fParam);
                            oLogger.LogInformationMessage("usp_FXO_GET_Counterparty_Trade_details executed successfully for RFQ ID : " + RFQID);
                            
                            // A null table skips the deal step and ends in return true. A table
                            // with zero rows takes the else branch and returns false.
                            if (table != null)
                            {
                                if (table.Rows.Count > 0)
                                {
                                    //saving deal
                                    oLogger.LogDebugMessage("DB_Save_Deals_V2 function started.");
                                    // DB_Save_Deals_V2 gets the first row's columns as strings,
                                    // with Note_Master_ID converted to int. A non-numeric
                                    // Note_Master_ID makes Convert.ToInt32 throw a
                                    // FormatException, which the catch below logs and rethrows.
                                    DCDSaveData OSaveDeal = new DCDSaveData();
                                    DC_SaveDeal deal = new DC_SaveDeal();
                                    // call function to save deal 
                                    deal = OSaveDeal.DB_Save_Deals_V2(
                                                                          table.Rows[0]["xmlDeals"].ToString(),
                                                                          table.Rows[0]["xmlDealsFX"].ToString(),
                                                                          table.Rows[0]["LegCount"].ToString(),
                                                                          table.Rows[0]["AutoGenOptionExportDetailsYN"].ToString(),
                                                                          table.Rows[0]["SaveAdditionalFields"].ToString(),
                                                                          table.Rows[0]["OptionExportCustomerPremiumValue"].ToString(),
                                                                          table.Rows[0]["EntityID"].ToString(),
                                                                          table.Rows[0]["UserID"].ToString(),
                                                                          table.Rows[0]["ReferenceNoPreFix"].ToString(),
                                                                          Convert.ToInt32(table.Rows[0]["Note_Master_ID"].ToString()),
                                                                          true,table.Rows[0]["Remark"].ToString()
                                                                         );
                                    oLogger.LogDebugMessage("DB_Save_Deals_V2 function with parameters end.");
                                   
                                    // The deal counts as saved only when both DealNo and FXDealNo
                                    // are non-empty. Otherwise deal.ErrorMsg is logged and the
                                    // method returns false.
                                    if ((deal.DealNo != "") && (deal.FXDealNo != ""))
                                    {
                                        oLogger.LogInformationMessage("Deal saved sucessfully. Deal No:" + deal.DealNo + " FXDealNo:" + deal.FXDealNo);
                                        //Update DCD RFQ Refer Table                                      

                                        OSaveDeal = new DCDSaveData();
                                        if (table.Rows[0]["DCD_RFQ_ID"].ToString() != null)
                                        {
                                            // The status update is sent with "D", the DCD RFQ id
                                            // and the new deal number. Its result only chooses
                                            // which message is logged and does not change the
                                            // return value.
                                            DCDRFQID = table.Rows[0]["DCD_RFQ_ID"].ToString();
                                            if (OSaveDeal.DB_Update_DCDRFQ_STATUS("D", DCDRFQID, deal.DealNo) == true)
                                            {
                                                oLogger.LogInformationMessage("DCD RFQ Updated sucessfully for Deal No:" + deal.DealNo + " and DCDRFQID  :" + DCDRFQID);
                                            }
                                            else
                                            {
                                                oLogger.LogErrorMessage("Error while updating DCD RFQ for Deal No:" + deal.DealNo + " and DCDRFQID  :" + DCDRFQID);
                                            }
                                        }
                                        else
                                        {
                                            oLogger.LogErrorMessage("DCDRFQID is null .Error while updating DCD RFQ for Deal No:" + deal.DealNo);
                                        }

                                        // The acknowledgement goes out only after the deal is
                                        // saved and the DCD RFQ update has been attempted. A
                                        // failed send is logged, but the method still records the
                                        // deal number and returns true.
                                        WCFMQService MqService = new WCFMQService();
                                        if (MqService.SendOrderExecAckToLP(RFQID, "System") == false)
                                        {
                                            oLogger.LogErrorMessage("Error while Sending Execution Ack for RFQ ID :" + RFQID);
                                        }
                                        else
                                        {
                                            oLogger.LogInformationMessage("Execution Acknowlegdment send successfully to counterparty.");
                                        }

                                        //Save Deal number in Counterparty_Trade_Details table
                                        fParam = new IDbDataParameter[2];
                                        // Links the new deal number to the RFQ in the counterparty
                                        // trade details through
                                        // usp_Update_Counterparty_Trade_Details.
                                        fParam[0] = oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String);
                                        fParam[1] = oConn.GetINParameter("@DealNo", deal.DealNo, DbType.String);
                                        // As with the acknowledgement, the outcome of this update
                                        // is only logged, and the method returns true either way.
                                        if (oConn.ExecuteStoredProc("usp_Update_Counterparty_Trade_Details", fParam))
                                        {
                                            oLogger.LogInformationMessage("Deal number updated successfully.");
                                        }
                                        else
                                        {
                                            oLogger.LogErrorMessage("Error while updating deal number for RFQ ID :" + RFQID);
                                        }

                                        return true;
                                    }
                                    else
                                    {
                                        oLogger.LogErrorMessage("Error while generating deal." + deal.ErrorMsg);
                                        return false;
                                    }
                                }
                                else
                                {
                                    // No trade-detail rows means no deal can be built, so the
                                    // response is reported as failed even though the first
                                    // procedure succeeded.
                                    oLogger.LogErrorMessage("Error in function 'DB_Update_Response_Details' for SP : 'usp_FXO_Generate_Deal_with_RFQID'");
                                    return false;
                                }
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    // Reached when ExecuteStoredProc returns false for the response update. None
                    // of the deal steps have run at this point.
                    oLogger.LogErrorMessage("Error in function 'DB_Update_Response_Details' for SP : 'usp_Update_FXO_Price_Response_Leg_Details'");
                    return false;
                }
            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    // The log line carries the whole response XML and the stack trace. Exceptions
                    // from the deal save, the status update or the acknowledgement also end up
                    // here, possibly after some of those steps have already taken effect.
                    oLogger.LogErrorMessage("Error in function 'DB_Update_Response_Details' for SP : 'usp_Update_FXO_Price_Response_Leg_Details' with parameter xmlQuoteDetails: " + xmlQuoteDetails + " MsgType: " + MsgType + " " + exc.Message + " " + exc.StackTrace.ToString());
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                // The instance keeps no accessor reference after this method, whichever branch
                // returned.
                oConn = null;
            }
        }
        /// <summary>
        /// Lists every active provider that has an id and both queue names, returning PP_ID, both
        /// queue names and PP_BrokerURL. The query takes no parameters.
        /// </summary>
        public DataTable DB_get_QueueDetails_From_PP()
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT PP_ID , PP_QueueToRead, PP_QueueToWrite, PP_BrokerURL ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Price_Provider With(NOLOCK)");
                // Coalesce turns a NULL active flag into 'N' and NULL names into '', so rows with
                // missing values are excluded rather than compared against NULL.
                strSQL.AppendLine(" WHERE Coalesce(PP_ActiveYN,'N')='Y'");
                strSQL.AppendLine(" AND Coalesce(PP_QueueToRead,'')<>'' ");
                strSQL.AppendLine(" AND Coalesce(PP_QueueToWrite,'')<>''");
                strSQL.AppendLine(" AND Coalesce(PP_ID,'')<>''");
                
                oDataTable = oConn.GetDataTable(strSQL.ToString());

                // Returning inside the try still lets finally clear the accessor and builder
                // fields.
                return oDataTable;
            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error occurred at function DB_get_QueueDetails_From_PP() " + exc.Message);
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        internal bool DB_Update_Link_Status(string  Status,string PP_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            try
            {
                fParam.Add(oConn.GetINParameter("@PPID", PP_ID, DbType.String));
                fParam.Add(oConn.GetINParameter("@Status", Status, DbType.String));
                if(oConn.ExecuteStoredProc("usp_Update_FIX_Link_Status ", fParam.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'usp_Update_FIX_Link_Status' for DCDRFQID :" + PP_ID + " " + exc.Message);
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
            }
            
        }
        /// <summary>
        /// Same filters as DB_get_QueueDetails_From_PP, narrowed to one provider. Zero rows come
        /// back when the provider is inactive, lacks a queue name or does not exist.
        /// </summary>
        public DataTable DB_get_QueueDetails_From_PPID(string PP_ID)
        {
            // The accessor is held in a local variable here rather than in the shared field.
            IFINIQDBAccess oConnLocal = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            try
            {
                fParam.Add(oConnLocal.GetINParameter("@PPID", PP_ID, DbType.String));
                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT PP_ID , PP_QueueToRead, PP_QueueToWrite, PP_BrokerURL ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Price_Provider With(NOLOCK)");
                strSQL.AppendLine(" WHERE Coalesce(PP_ActiveYN,'N')='Y'");
                strSQL.AppendLine(" AND Coalesce(PP_QueueToRead,'')<>'' ");
                strSQL.AppendLine(" AND Coalesce(PP_QueueToWrite,'')<>''");
                // An equality match against @PPID can never match a NULL PP_ID, so this query
                // needs no Coalesce test on that column.
                strSQL.AppendLine(" AND PP_ID = @PPID");
                oDataTable = oConnLocal.GetDataTable(strSQL.ToString(), fParam.ToArray());

                return oDataTable;
            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error occurred at function DB_get_QueueDetails_From_PP() " + exc.Message);
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns the rows of USP_Get_EQC_Pending_Suitability_Request_Details_WithRFQId for one
        /// RFQ id, with the same logging and rethrow pattern as the FXO lookups.
        /// </summary>
        internal DataTable DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId(string RFQID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable oDataTable = new DataTable();
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            try
            {
                fParam.Add(oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String));
                oDataTable = oConn.GetDataTableFromStProc("USP_Get_EQC_Pending_Suitability_Request_Details_WithRFQId ", fParam.ToArray());

            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId' for RFQID :" + RFQID + " " + exc.Message);
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
            }
            return oDataTable;
        }

        internal Boolean DB_Update_Suitaibility_Response(string data, string msgType)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] fParam = new IDbDataParameter[3];
            string RFQID = "";
            try
            {
                fParam[0] = oConn.GetINParameter("@xmlQuoteDetails", data, DbType.String);
                fParam[1] = oConn.GetINParameter("@Price_Mode", msgType, DbType.String);
                // The RFQ id output is only read when the procedure succeeds. So when an exception
                // is logged below, RFQID still holds its initial value.
                fParam[2] = oConn.GetOUTParameter("@RFQ_ID", 200, DbType.String);
                //Update the Details
                if (oConn.ExecuteStoredProc("usp_Update_Suitability_Response ", fParam.ToArray()))
                {
                    // ToArray copies the array but not the parameter objects, so the output value
                    // written during execution is visible through fParam[2].
                    if (fParam[2].Value != null)
                    {
                        RFQID = fParam[2].Value.ToString();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Update_Suitaibility_Response' for RFQ ID  :" + RFQID + " " + exc.Message);
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
            }

        }

      
        internal DataTable DB_Get_FIXMessageMapping(string PPCode,string MessageType,string ProductType,string AssetType)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> fParam = new List<IDbDataParameter>();
            DataTable oDataTable = new DataTable();
            try
            {
               
                fParam.Add(oConn.GetINParameter("@PPCode", PPCode, DbType.String));
                fParam.Add(oConn.GetINParameter("@MessageType", MessageType, DbType.String));
                fParam.Add(oConn.GetINParameter("@ProductType", ProductType, DbType.String));
                fParam.Add(oConn.GetINParameter("@AssetCode", AssetType, DbType.String));

                //Get the details of getting the usp_Get_FIXMessageMapping stored procedure
                oDataTable = oConn.GetDataTableFromStProc("usp_Get_FIXMessageMapping", fParam.ToArray());

            }
            catch (Exception exc)
            {
                if (oLogger != null)
                {
                    // Unlike the other methods, the log here records exc.ToString() with its stack
                    // trace, not just the message.
                    oLogger.LogErrorMessage("Error in function 'DB_Get_FIXMessageMapping' for PPCode :" + PPCode + "  MessageType :" + MessageType + "  ProductType :" + ProductType + " " + exc.ToString());
                }
                throw (new Exception((exc.InnerException ?? exc).ToString()));
            }
            finally
            {
                oConn = null;
            }
            return oDataTable;
        }

    }
}
