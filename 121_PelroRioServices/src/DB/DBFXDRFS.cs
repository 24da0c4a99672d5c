/*
 * Serves the FXO price-request flow with database reads and writes: pending RFQ, order and
 * execution-acknowledgement lookups by RFQ ID, queue-name and link-status data for price
 * providers, and the handling of a provider's price response. Each method points the shared oConn
 * field at a fresh common-database accessor, uses it, and clears it in finally, so the field holds
 * nothing between calls. Callers need no setup beyond passing a logger. DB_Update_Response_Details
 * has the longest path: after storing the response it may save a deal, mark the related DCD RFQ,
 * send an execution acknowledgement back to the provider and record the deal number. Failures are
 * logged and rethrown wrapped, except in that method, which rethrows the original exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using System.Collections.Generic;
using PelroRio.SVCLib;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Service.FXCommonFunction;
using System.Text;
using PelroRio.Services.FIXFXD;

namespace PelroRio.Services.DB
{
    /// <summary>
    /// DB Function Class - FXo 
    /// </summary>
    public class DBFXDRFS
    {
        /// <summary>
        /// Accessor shared by all methods. It is assigned at the start of each call and set to null
        /// in finally, so it is only valid during a call.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Logger given to the constructor. Information and debug messages are written through it
        /// without a null check, while the catch blocks test it before use.
        /// </summary>
        private Logger oLogger = null;
        /// <summary>
        /// Builder for the inline SQL text of the queue queries; it is created in each call that
        /// needs it and reset to null in finally.
        /// </summary>
        private StringBuilder strSQL = null;

        public DBFXDRFS(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

        /// <summary>
        /// db to get pending quote request details
        /// </summary>
        /// <param name="RFQID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_FXO_Pending_Price_RFQ_Details_WithRFQId(string RFQID)
        {
            // The accessor is fetched outside try, so errors from the factory or from GetAccessor
            // reach the caller unlogged and unwrapped.
            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();
            List<IDbDataParameter> oSQLParms = new List<IDbDataParameter>();
            try
            {

                oLogger.LogInformationMessage("DB_Get_FXO_Pending_Price_RFQ_Details_WithRFQId Parameters -  RFQID = " + RFQID);

                oSQLParms.Add(oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String));

                return oConn.GetDataTableFromStProc("usp_Get_FXO_Pending_Price_RFQ_Details_WithRFQId ", oSQLParms.ToArray());

            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Get_FXO_Pending_Price_RFQ_Details_WithRFQId' for DCDRFQID :" + RFQID + " " + ex.Message);
                }
                // Exception.ToString includes the type, message and stack trace of the inner
                // exception, or of ex itself when there is none. The new message therefore carries
                // the full detail, while ex stays attached as InnerException.
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                // Clearing the field in finally leaves no accessor behind, whether the method
                // returns or throws.
                oConn = null;
            }
        }

        /// <summary>
        /// db to get pending order details
        /// </summary>
        /// <param name="RFQID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_FXO_Pending_Price_Order_Details_WithRFQId(string RFQID)
        {
            // Same shape as the pending-RFQ lookup, run against the order-details procedure; the
            // RFQ ID is the only input.
            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();
            List<IDbDataParameter> oSQLParms = new List<IDbDataParameter>();
            try
            {

                oLogger.LogInformationMessage("DB_Get_FXO_Pending_Price_Order_Details_WithRFQId Parameters -  RFQID = " + RFQID);

                oSQLParms.Add(oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String));

                return oConn.GetDataTableFromStProc("usp_Get_FXO_Pending_Price_Order_Details_WithRFQId ", oSQLParms.ToArray());

            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'usp_Get_FXO_Pending_Price_Order_Details_WithRFQId' for DCDRFQID :" + RFQID + " " + ex.Message);
                }
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// db to get pending order execution acknowledgement details
        /// </summary>
        /// <param name="RFQID"></param>
        /// <returns></returns>

        internal DataTable DB_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId(string RFQID)
        {
            // Returns the pending execution-acknowledgement rows for the RFQ ID, using the same
            // single-parameter pattern and wrapped rethrow as the two lookups above.
            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();
            List<IDbDataParameter> oSQLParms = new List<IDbDataParameter>();
            try
            {

                oLogger.LogInformationMessage("DB_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId Parameters -  RFQID = " + RFQID);

                #region +++ Parm list +++

                oSQLParms.Add(oConn.GetINParameter("@RFQ_ID", RFQID, DbType.String));
                #endregion
                return oConn.GetDataTableFromStProc("usp_Get_FXO_Pending_Price_Order_ExecAck_Details_WithRFQId ", oSQLParms.ToArray());

            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'usp_Get_FXO_Pending_Price_Order_Details_WithRFQId' for RFQID :" + RFQID + " " + ex.Message);
                }
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// DB Function to get the Queues To Write for Particular PP_ID
        /// </summary>
        /// <param name="PP_ID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_QueuetoWriteNamefromPPID(string PP_ID)
        {

            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();
            List<IDbDataParameter> oSQLParms = new List<IDbDataParameter>();

            try
            {
                oLogger.LogInformationMessage("DB_Get_QueuetoWriteNamefromPPID Parameters -  PP_ID = " + PP_ID);

                // PP_ID is bound as a string parameter, while the database name is spliced into
                // the SQL text from PELRORIO_DBN.
                oSQLParms.Add(oConn.GetINParameter("@PP_ID", PP_ID, DbType.String));

                strSQL = new StringBuilder();
                // Selects both PP_QueueToWrite and PP_QueueToRead, despite the method name.
                // WITH(NOLOCK) reads without taking shared locks, so rows being changed by other
                // transactions can be seen before they commit.
                strSQL.AppendLine(@"
                select PP_QueueToWrite,PP_QueueToRead from " + PELRORIO_DBN.Instance().CommonDBName + @"..Price_Provider With(nolock)
                where PP_ID = @PP_ID
                ");

                return oConn.GetDataTable(strSQL.ToString(), oSQLParms.ToArray());




            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Get_QueuetoWriteNamefromPPID' " + ex.Message);
                }
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                // Both the accessor and the SQL builder are cleared, so the next call rebuilds
                // both.
                oConn = null;
                strSQL = null;

            }
        }



        /// <summary>
        /// DB Function to get the  Queues To Read for Particular PP_ID
        /// </summary>
        /// <param name="PP_ID"></param>
        /// <returns></returns>
        internal DataTable DB_Get_QueuetoReadNamefromPPID(string PP_ID)
        {

            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();
            List<IDbDataParameter> oSQLParms = new List<IDbDataParameter>();

            try
            {
                oLogger.LogInformationMessage("DB_Get_QueuetoReadNamefromPPID Parameters -  PP_ID = " + PP_ID);

                oSQLParms.Add(oConn.GetINParameter("@PP_ID", PP_ID, DbType.String));

                strSQL = new StringBuilder();
                // Selects only PP_QueueToRead; otherwise it is the same query as the write-queue
                // lookup.
                strSQL.AppendLine(@"
                select PP_QueueToRead from " + PELRORIO_DBN.Instance().CommonDBName + @"..Price_Provider With(nolock)
                where PP_ID = @PP_ID
                ");

                return oConn.GetDataTable(strSQL.ToString(), oSQLParms.ToArray());




            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Get_QueuetoReadNamefromPPID' " + ex.Message);
                }
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }



        /// <summary>
        /// response details dbfunction - to update the leg details 
        /// </summary>
        /// <param name="xmlQuoteDetails"></param>
        /// <param name="MsgType"></param>
        /// <returns></returns>
        public bool DB_Update_Response_Details(string xmlQuoteDetails, string MsgType)
        {
            // Stores one price response and, for a completed two-step execution, books the deal.
            // It returns false when the response procedure fails, when the trade-details query
            // gives no rows, or when the deal save yields an empty deal number; otherwise it
            // returns true, including when no booking is needed. Exceptions from any step are
            // logged with the inputs and stack trace and then rethrown.
            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dt = new DataTable();

            IDbDataParameter[] sqlParm = new IDbDataParameter[5];
            string strRFQID = "";
            // These defaults keep the booking branch closed unless the procedure's output values
            // say otherwise.
            string strTwoStepExecYN = "N";
            string strOrderStatus = "";
            // Holds the DCD_RFQ_ID value read from the trade-details row.
            string strBreakOnRefresh = "";


            try
            {

                // The full response XML is written to the information log on every call.
                oLogger.LogInformationMessage("DB_Update_Response_Details Parameters -  xmlQuoteDetails = " + xmlQuoteDetails + " MsgType = " + MsgType);
                sqlParm[0] = oConn.GetINParameter("@xmlQuoteDetails", xmlQuoteDetails, DbType.String);
                sqlParm[1] = oConn.GetINParameter("@Price_Mode", MsgType, DbType.String);
                // The procedure returns three output values: the RFQ ID (up to 200 characters),
                // the two-step flag and the order status (up to 10 characters each). Together they
                // decide whether a deal is booked.
                sqlParm[2] = oConn.GetOUTParameter("@RFQ_ID", 200, DbType.String);
                sqlParm[3] = oConn.GetOUTParameter("@TwoStepExecYN", 10, DbType.String);
                sqlParm[4] = oConn.GetOUTParameter("@OrderStatus", 10, DbType.String);



                if (oConn.ExecuteStoredProc("usp_Update_FXO_Price_Response_Leg_Details", sqlParm))
                {
                    oLogger.LogInformationMessage("'usp_Update_FXO_Price_Response_Leg_Details' Executed successfully.");

                    // A null output value maps to "N" for the flag and to "" for the status, which
                    // keeps the booking condition false.
                    if (sqlParm[3].Value == null)
                    {
                        strTwoStepExecYN = "N";
                    }
                    else
                    {
                        strTwoStepExecYN = Convert.ToString(sqlParm[3].Value);
                    }
                    if (sqlParm[4].Value == null)
                    {
                        strOrderStatus = "";
                    }
                    else
                    {
                        strOrderStatus = Convert.ToString(sqlParm[4].Value);
                    }
                    // A deal is booked only when all three hold: the flag is "Y", the message type
                    // is "EXECUTION_REPORT" and the status is "2". For example, an
                    // EXECUTION_REPORT with flag "N", or with status "1", only stores the response
                    // and returns true.
                    if (strTwoStepExecYN == "Y" && MsgType == "EXECUTION_REPORT" && strOrderStatus == "2")
                    {
                        oLogger.LogDebugMessage("TwoStepExecYN " + strTwoStepExecYN);
                        oLogger.LogDebugMessage("OrderStatus " + strOrderStatus);
                        // Without an RFQ ID nothing is booked; the error is logged and the method
                        // still reaches the final return true.
                        if (sqlParm[2].Value == null)
                        {
                            oLogger.LogErrorMessage("RFQ ID is blank.");
                        }
                        else
                        {
                            strRFQID = Convert.ToString(sqlParm[2].Value);
                            oLogger.LogDebugMessage("RFQ_ID" + strRFQID);


                            // The parameter array is replaced while the same accessor is reused
                            // for the follow-up calls; the output values already read stay in
                            // local strings.
                            sqlParm = new IDbDataParameter[1];

                            sqlParm[0] = oConn.GetINParameter("@RFQ_ID", strRFQID, DbType.String);

                            DataTable dtwc = new DataTable();

                            // Only the first row of the returned table feeds the deal save, even
                            // if more rows come back.
                            dtwc = oConn.GetDataTableFromStProc("usp_FXO_GET_Counterparty_Trade_details", sqlParm);

                            oLogger.LogInformationMessage("usp_FXO_GET_Counterparty_Trade_details executed successfully for RFQ ID : " + strRFQID);

                            // A null table skips booking and falls through to return true, while
                            // an empty table returns false.
                            if (dtwc != null)
                            {
                                if (dtwc.Rows.Count > 0)
                                {
                                    oLogger.LogDebugMessage("DB_Save_Deals_V2 function started.");
                                    DCDSaveData DCD = new DCDSaveData();
                                    DC_SaveDeal SD = new DC_SaveDeal();

                                    // Every argument except Note_Master_ID is passed as the
                                    // column's string form. Note_Master_ID must parse as an Int32,
                                    // or Convert.ToInt32 throws and control goes to the catch
                                    // block; an unknown column name also throws there.
                                    SD = DCD.DB_Save_Deals_V2(dtwc.Rows[0]["xmlDeals"].ToString(),
                                       dtwc.Rows[0]["xmlDealsFX"].ToString(),
                                       dtwc.Rows[0]["LegCount"].ToString(),
                                       dtwc.Rows[0]["AutoGenOptionExportDetailsYN"].ToString(),
                                        dtwc.Rows[0]["SaveAdditionalFields"].ToString(),
                                        dtwc.Rows[0]["OptionExportCustomerPremiumValue"].ToString(),
                                        dtwc.Rows[0]["EntityID"].ToString(),
                                        dtwc.Rows[0]["UserID"].ToString(),
                                        dtwc.Rows[0]["ReferenceNoPreFix"].ToString(),
                                        Convert.ToInt32(dtwc.Rows[0]["Note_Master_ID"].ToString()),
                                        true,
                                        dtwc.Rows[0]["Remark"].ToString());

                                    oLogger.LogDebugMessage("DB_Save_Deals_V2 function with parameters end.");


                                    // The booking counts as done only if both DealNo and FXDealNo
                                    // are non-empty; otherwise SD.ErrorMsg is logged and false is
                                    // returned.
                                    if (SD.DealNo != "" && SD.FXDealNo != "")
                                    {
                                        oLogger.LogInformationMessage("Deal saved sucessfully. Deal No:" + SD.DealNo + " FXDealNo:" + SD.FXDealNo);

                                        DCD = new DCDSaveData();

                                        if (dtwc.Rows[0]["DCD_RFQ_ID"].ToString() != null)
                                        {
                                            strBreakOnRefresh = dtwc.Rows[0]["DCD_RFQ_ID"].ToString();
                                            // The DCD RFQ named by the row's DCD_RFQ_ID is given
                                            // status "D" with the new deal number. A false result
                                            // is only logged and does not stop the remaining
                                            // steps.
                                            if (DCD.DB_Update_DCDRFQ_STATUS("D", strBreakOnRefresh, SD.DealNo))
                                            {
                                                oLogger.LogInformationMessage("DCD RFQ Updated sucessfully for Deal No:" + SD.DealNo + " and DCDRFQID  :" + strBreakOnRefresh);
                                            }
                                            else
                                            {
                                                oLogger.LogErrorMessage("Error while updating DCD RFQ for Deal No:" + SD.DealNo + " and DCDRFQID  :" + strBreakOnRefresh);
                                            }
                                        }
                                        else
                                        {
                                            oLogger.LogErrorMessage("DCDRFQID is null .Error while updating DCD RFQ for Deal No:" + SD.DealNo);
                                        }
                                        FIXFXD.FIXFXD oFIXFXDLayer = new FIXFXD.FIXFXD();
                                        // The execution acknowledgement goes to the provider under
                                        // user "System". A failure is only logged; the deal-number
                                        // update still runs.
                                        if (!oFIXFXDLayer.SendOrderExecAckToLP(strRFQID, "System"))
                                        {
                                            oLogger.LogErrorMessage("Error while Sending Execution Ack for RFQ ID :" + strRFQID);
                                        }
                                        else
                                        {
                                            oLogger.LogInformationMessage("Execution Acknowlegdment send successfully to counterparty.");
                                        }

                                        // The deal number is written against the RFQ's
                                        // counterparty trade record. Its result is only logged, so
                                        // once the deal is saved the method returns true whatever
                                        // the follow-up steps did.
                                        sqlParm = new IDbDataParameter[2];
                                        sqlParm[0] = oConn.GetINParameter("@RFQ_ID", strRFQID, DbType.String);
                                        sqlParm[1] = oConn.GetINParameter("@DealNo", SD.DealNo, DbType.String);
                                        if (oConn.ExecuteStoredProc("usp_Update_Counterparty_Trade_Details", sqlParm))
                                        {
                                            oLogger.LogInformationMessage("Deal number updated successfully.");
                                        }
                                        else
                                        {
                                            oLogger.LogErrorMessage("Error while updating deal number for RFQ ID :" + strRFQID);
                                        }
                                        return true;
                                    }
                                    else
                                    {
                                        oLogger.LogErrorMessage("Error while generating deal." +SD.ErrorMsg);
                                        return false;
                                    }
                                }
                                else
                                {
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
                    oLogger.LogErrorMessage("Error in function 'DB_Update_Response_Details' for SP : 'usp_Update_FXO_Price_Response_Leg_Details'");
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'DB_Update_Response_Details' for SP : 'usp_Update_FXO_Price_Response_Leg_Details' with parameter xmlQuoteDetails: " + xmlQuoteDetails + " MsgType: " + MsgType + " " + ex.Message + " " + ex.StackTrace.ToString());
                }
                // Rethrows the original exception unwrapped, unlike the other methods of this
                // class.
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }



        /// <summary>
        /// Lists every active price provider with a non-empty ID, read queue and write queue,
        /// together with its broker URL. The query takes no parameters, and any error is logged and
        /// rethrown wrapped.
        /// </summary>
        public DataTable DB_get_QueueDetails_From_PP()
        {

            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            DataTable dt = new DataTable();

            try
            {

                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT PP_ID , PP_QueueToRead, PP_QueueToWrite, PP_BrokerURL ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider With(NOLOCK)");
                // Coalesce turns NULL into 'N' or '' before comparing, so NULL columns count as
                // inactive or empty. For example, a row with PP_ActiveYN NULL becomes 'N' and is
                // left out, and a row with PP_QueueToRead NULL becomes '' and is left out too.
                strSQL.AppendLine(" WHERE Coalesce(PP_ActiveYN,'N')='Y'");
                strSQL.AppendLine(" AND Coalesce(PP_QueueToRead,'')<>'' ");
                strSQL.AppendLine(" AND Coalesce(PP_QueueToWrite,'')<>''");
                strSQL.AppendLine(" AND Coalesce(PP_ID,'')<>''");



                return oConn.GetDataTable(strSQL.ToString());




            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error occurred at function DB_get_QueueDetails_From_PP() " + ex.Message);
                }
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;

            }
        }

        /// <summary>
        /// Records a link status for one price provider through usp_Update_FIX_Link_Status and
        /// returns the procedure call's result; any exception is logged, wrapped and rethrown.
        /// </summary>
        internal bool DB_Update_Link_Status(string Status, string PP_ID)
        {
            this.oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> oSQLParms = new List<IDbDataParameter>();

            try
            {
                oLogger.LogInformationMessage("DB_Update_Link_Status Parameters -  Status = " + Status + " PP_ID = " + PP_ID);

                oSQLParms.Add(oConn.GetINParameter("@PPID", PP_ID, DbType.String));
                oSQLParms.Add(oConn.GetINParameter("@Status", Status, DbType.String));


                // The ternary yields the same value as the call itself.
                return (oConn.ExecuteStoredProc("usp_Update_FIX_Link_Status ", oSQLParms.ToArray())) ? true : false;

            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error in function 'usp_Update_FIX_Link_Status' for DCDRFQID :" + PP_ID + " " + ex.Message);
                }
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oConn = null;
            }
        }
    }
}
