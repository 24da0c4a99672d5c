/*
 * Reads and updates RFQ, order, suitability and FIX execution-report data in the common database,
 * almost entirely through stored procedures, with one inline query. Each method gets an
 * IFINIQDBAccess from PELRORIO_DB_FACTORY for the duration of a single call. Product codes map to
 * per-product procedures, both for reading pending RFQs and for writing price responses. For
 * response updates, the message type chooses between quote, reject, execution and cancel
 * procedures. Several methods share the oDBAccess field: each one sets or fills it at the start
 * and clears it in its finally block, while the other methods keep their accessor in a local
 * variable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.Common;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DataContracts;
using System.Data.SqlClient;
using System.Xml.Schema;

namespace PelroRio.Services.DB
{
    /// <summary>
    /// Every accessor is requested for DBN.CommonDBName, and all logging goes through the logger
    /// passed to the constructor.
    /// </summary>
    class DBEQCRFS
    {

        /// <summary>
        /// Used by the methods that do not keep a local accessor; each of them sets it to null in
        /// its finally block.
        /// </summary>
        private IFINIQDBAccess oDBAccess=null;
        private Logger oLogger;

        /// <summary>
        /// Methods such as GetRRFQResponseResult and GetRFQRequestDetails log through this logger
        /// without a null check, so a null logger makes them throw; only some catch blocks test it.
        /// </summary>
        public DBEQCRFS(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }

        /// <summary>
        /// Returns true when the price-response table holds at least one row for the RFQ ID whose
        /// EP_Quote_Response_at is set; returns false when there is no such row or the accessor
        /// returns a null table. Exceptions propagate to the caller.
        /// </summary>
        internal bool GetRRFQResponseResult(string strRFQID)
        {
            DataTable dtPendingTrades = null;
            IFINIQDBAccess dbAccessInstance =  PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
            try
            {
                oLogger.LogDebugMessage("GetRRFQResponseResult parameters : strRFQID = " + strRFQID);
                StringBuilder sbQuery = new StringBuilder();
                List<IDbDataParameter> ValParam = new List<IDbDataParameter>();

                // The database name here comes from PELRORIO_DBN.Instance() rather than from the
                // DBN value used for the accessor, and is joined to the table with '..'. NOLOCK
                // lets the read see rows that are still being written.
                sbQuery.Append("SELECT EP_Quote_Response_at FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..ELN_Price_Response_Details WITH(NOLOCK) WHERE EP_ER_QuoteRequestId =  @RFQID AND EP_Quote_Response_at IS NOT NULL");
                // The RFQ ID is bound as a parameter, not concatenated into the SQL text.
                ValParam.Add(dbAccessInstance.GetINParameter("@RFQID", strRFQID, DbType.String));

                dtPendingTrades = dbAccessInstance.GetDataTable(sbQuery.ToString(), ValParam.ToArray());

                if (dtPendingTrades != null)
                {
                    // For example, two matching rows give Count 2 and true; zero rows give false.
                    if (dtPendingTrades.Rows.Count > 0)
                        return true;
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dtPendingTrades = null;
                dbAccessInstance = null;
            }
        }

        internal DataTable GetRFQRequestDetails(String RFQIDs, String Product, bool ROUTER_Setup)
        {
            List<IDbDataParameter> ValParam = new List<IDbDataParameter>();
            try
            {                
                // An existing accessor in the field is reused only if one is present; the finally
                // block clears the field again after the call.
                if (oDBAccess == null)
                   oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ValParam.Add(oDBAccess.GetINParameter("@csvRFQId", RFQIDs, DbType.String));
                if (ROUTER_Setup == true)
                {                    
                    oLogger.LogDebugMessage("SP: usp_Get_All_Pending_RFQ_To_XML_fixtofix for retriving data.");
                    return oDBAccess.GetDataTableFromStProc("..usp_Get_All_Pending_RFQ_To_XML_fixtofix", ValParam.ToArray());
                }
                else
                {
                    // An unknown, null or empty product yields an empty name, so the method
                    // returns null without calling the database.
                    string strsp = GetRFQSPNameBasedOnProduct(Product);
                    if (!String.IsNullOrEmpty(strsp))
                    {
                        oLogger.LogDebugMessage("SP: "+  strsp + " for retriving data.");
                        return oDBAccess.GetDataTableFromStProc(".." + strsp, ValParam.ToArray());
                    }
                    else
                        return null; 
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Maps a product code to the procedure that reads that product's RFQ data, comparing
        /// case-insensitively through ToUpper; several aliases share one procedure. For example,
        /// 'koeln' becomes 'KOELN' and yields usp_Get_ELN_RFQ_Data_fixtofix, while 'XYZ' matches no
        /// case and returns the initial empty string. Null or empty input also returns
        /// string.Empty.
        /// </summary>
        string GetRFQSPNameBasedOnProduct(String Product)
        {
            String sp = String.Empty;
            if (!string.IsNullOrEmpty(Product))
            {
                switch (Product.ToUpper())
                {
                    case "PHNX":
                    case "PHOENIX":
                        sp = "usp_Get_Phoenix_RFQ_Data_fixtofix";
                        break;

                    case "EQO":
                    case "VANI":
                    case "OPT":
                        sp = "usp_Get_EQO_RFQ_Data_fixtofix";
                        break;

                    case "BEN":
                        sp = "usp_Get_BEN_RFQ_Data_fixtofix";
                        break;
                         
                    case "ACCDECC":
                    case "ACCDEC":
                    case "ACC":
                    case "DECC":
                    case "ACCUMULATOR":
                    case "DECUMULATOR":
                        sp = "usp_Get_ACCDECC_RFQ_Data_fixtofix";
                        break; 

                    case "ELN":
                    case "SIMPLE":
                    case "BARRIER":
                    case "KOELN":
                        sp = "usp_Get_ELN_RFQ_Data_fixtofix";
                        break; 

                    case "DRA":
                    case "DRAFCN":
                    case "FCN":
                        sp = "usp_Get_DRAFCN_RFQ_Data_fixtofix";
                        break;
                }
                return sp;
            }
            return string.Empty;
        }

        /// <summary>
        /// Writes a response message and reports whether the chosen procedure succeeded. QuoteType
        /// picks the branch: QUOTE dispatches on Product; QUOTE_REJECT and ORDER_CANCEL_REJECT use
        /// the ELN price-response procedure; the two execution-report types and
        /// ORDER_CANCEL_ACCEPTED use the order-response procedure. Any other QuoteType, or a QUOTE
        /// with an unmatched product, runs nothing and returns false.
        /// </summary>
        internal bool UpdateEQCRFQResponseDetails(string QuoteXml, string scheduledata, string RFQIDs, string Product, string QuoteType, string Mode)
        {
            // These four parameters, in this order, go to every procedure below except the
            // ROUTERRFQ one, which builds its own pair.
            IDbDataParameter[] prms = new IDbDataParameter[4];

            bool Updated = false;

            IFINIQDBAccess dbAccessInstance = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
         
            try
            {
                prms[0] = dbAccessInstance.GetINParameter("@xmlPriceResponse", QuoteXml, DbType.String);
                prms[1] = dbAccessInstance.GetINParameter("@Price_Mode", Mode, DbType.String);
                prms[2] = dbAccessInstance.GetINParameter("@RFQ_ID", RFQIDs, DbType.String);
                prms[3] = dbAccessInstance.GetINParameter("@scheduleXML", scheduledata, DbType.String);

                // QuoteType is dereferenced without a null check, so a null value throws before
                // any procedure runs; Product is dereferenced only on the QUOTE branch. Both
                // comparisons are case-insensitive through ToUpper.
                if (QuoteType.ToString().ToUpper().Equals("QUOTE"))
                {
                    // The aliases here differ from those in GetRFQSPNameBasedOnProduct. For
                    // example, ACCUMULATOR, DECUMULATOR and VANI are mapped there but fall to
                    // default here, leaving Updated false.
                    switch (Product.ToString().ToUpper())
                    {
                        case "ELN":
                        case "KOELN":
                        case "SIMPLE":
                        case "BARRIER":
                            oLogger.LogDebugMessage("SP: usp_update_ELN_Price_Response_Details.");
                            // The procedure's boolean result becomes Updated. For example, a QUOTE
                            // for product 'barrier' uppercases to BARRIER and runs this ELN
                            // procedure.
                            if (dbAccessInstance.ExecuteStoredProc("..usp_update_ELN_Price_Response_Details", prms))
                            {
                                Updated = true;
                            }
                            else
                            {
                                Updated = false;
                            }


                            break;
                        case "ACCDEC":
                        case "ACCDECC":
                        case "ACC":
                        case "DECC":
                            oLogger.LogDebugMessage("SP: usp_update_AccELN_Price_Response_Details.");
                            if (dbAccessInstance.ExecuteStoredProc("..usp_update_AccELN_Price_Response_Details", prms))
                            {
                                Updated = true;
                            }
                            else
                            {
                                Updated = false;
                            }
                            break;
                        case "FCN":
                        case "DRA":
                        case "DRAFCN":
                            oLogger.LogDebugMessage("SP: usp_update_DRAFCN_Price_Response_Details.");
                            if (dbAccessInstance.ExecuteStoredProc("..usp_update_DRAFCN_Price_Response_Details", prms))
                            {
                                Updated = true;
                            }
                            else
                            {
                                Updated = false;
                            }
                            break;
                        case "OPT":
                        case "EQO":
                            oLogger.LogDebugMessage("SP: usp_update_Option_Price_Response_Details.");
                            if (dbAccessInstance.ExecuteStoredProc("..usp_update_Option_Price_Response_Details", prms))
                            {
                                Updated = true;
                            }
                            else
                            {
                                Updated = false;
                            }
                            break;
                        case "BEN":
                            oLogger.LogDebugMessage("SP: usp_update_BEN_Price_Response_Details.");
                            if (dbAccessInstance.ExecuteStoredProc("..usp_update_BEN_Price_Response_Details", prms))
                            {
                                Updated = true;
                            }
                            else
                            {
                                Updated = false;
                            }
                            break;
                        case "PHNX":
                        case "PHOENIX":
                            oLogger.LogDebugMessage("SP: usp_update_PHOENIX_Price_Response_Details.");
                            if (dbAccessInstance.ExecuteStoredProc("..usp_update_PHOENIX_Price_Response_Details", prms))
                            {
                                Updated = true;
                            }
                            else
                            {
                                Updated = false;
                            }
                            break;

                        // ROUTERRFQ sends the XML as @xmlResponse and the RFQ IDs as @quoteUID;
                        // the mode and schedule values are not included.
                        case "ROUTERRFQ":
                            oLogger.LogDebugMessage("SP: usp_Update_Bulk_RFQ_Response_From_XML.");
                            IDbDataParameter[] prmsnew = new IDbDataParameter[2];
                            prmsnew[0] = dbAccessInstance.GetINParameter("@xmlResponse", QuoteXml, DbType.String);
                            prmsnew[1] = dbAccessInstance.GetINParameter("@quoteUID", RFQIDs, DbType.String);
                                        if (dbAccessInstance.ExecuteStoredProc("..usp_Update_Bulk_RFQ_Response_From_XML", prmsnew))
                                        {
                                Updated = true;
                                        }
                                        else
                                        {
                                Updated = false;
                            }
                            break;
                        default:
                            break;
                    }
                }

                else if (QuoteType.ToString().ToUpper().Equals("QUOTE_REJECT"))
                {
                    // A rejected quote goes through the same ELN procedure and four parameters as
                    // an ELN quote, whatever the product.
                    oLogger.LogDebugMessage("SP: usp_update_ELN_Price_Response_Details.");
                    if (dbAccessInstance.ExecuteStoredProc("..usp_update_ELN_Price_Response_Details", prms))
                    {
                        Updated = true;
                    }
                    else
                    {
                        Updated = false;
                    }
                }
                else if (QuoteType.ToString().ToUpper().Equals("EXECUTION_REPORT") || (QuoteType.ToString().ToUpper().Equals("EXECUTION_REPORT_TERMSHEET")) || QuoteType.ToString().ToUpper().Equals("ORDER_CANCEL_ACCEPTED"))
                {
                    oLogger.LogDebugMessage("SP: usp_update_Order_Response_Details_fixtofix.");
                    if (dbAccessInstance.ExecuteStoredProc("..usp_update_Order_Response_Details_fixtofix", prms))
                    {
                        oLogger.LogDebugMessage("SP Name : usp_update_Order_Response_Details_fixtofix");
                        Updated = true;
                    }
                    else
                    {
                        Updated = false;
                    }
                }
                else if (QuoteType.ToString().ToUpper().Equals("ORDER_CANCEL_REJECT"))
                {
                    // Cancel rejections also use the ELN price-response procedure, regardless of
                    // product.
                    oLogger.LogDebugMessage("SP: usp_update_ELN_Price_Response_Details.");
                    if (dbAccessInstance.ExecuteStoredProc("..usp_update_ELN_Price_Response_Details", prms))
                    {
                        Updated = true;
                    }
                    else
                    {
                        Updated = false;
                    }
                }
                // Updated starts false, so any path that runs no procedure returns false.
                return Updated;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAccessInstance = null;
            }
        }


        /// <summary>
        /// Returns pending order rows for the IDs in RFQIDs. The router procedure runs when
        /// ROUTER_Setup is true, otherwise the non-router procedure. Accessor handling matches
        /// GetRFQRequestDetails: the field is filled only if empty and cleared in finally.
        /// </summary>
        internal DataTable GetNewOrderDetails(String RFQIDs, bool ROUTER_Setup)
        {
            IDbDataParameter[] prms = new IDbDataParameter[1];

            try
            {
                oLogger.LogDebugMessage("GetNewOrderDetails parameters :  RFQIDs = " + RFQIDs + " ROUTER_Setup = " + ROUTER_Setup.ToString());
                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                prms[0] = oDBAccess.GetINParameter("@csvRFQId", RFQIDs, DbType.String);
                if (ROUTER_Setup == true)
                {
                    oLogger.LogDebugMessage("Calling stored procedure for retriving data table for Pending Order for router. SP: usp_Get_EQ_Pending_Order_Details_With_LP_ID_fixtofix");
                    return oDBAccess.GetDataTableFromStProc("..usp_Get_EQ_Pending_Order_Details_With_LP_ID_fixtofix", prms);
                }
                else
                {
                    oLogger.LogDebugMessage("Calling stored procedure for retriving data table for Pending Order. SP: usp_Get_Pending_Order_Details_With_LP_ID_FixtoFix");
                    return oDBAccess.GetDataTableFromStProc("..usp_Get_Pending_Order_Details_With_LP_ID_FixtoFix", prms);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Same shape as GetNewOrderDetails, and its router path calls the same procedure. The
        /// non-router path reads the pending order-cancel procedure instead.
        /// </summary>
        internal DataTable GetNewOrderCancelDetails(String RFQIDs, bool ROUTER_Setup)
        {
            IDbDataParameter[] prms = new IDbDataParameter[1];

            try
            {
                oLogger.LogDebugMessage("GetNewOrderCancelDetails parameters :  RFQIDs = " + RFQIDs + " ROUTER_Setup = " + ROUTER_Setup.ToString());

                if (oDBAccess == null)
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                prms[0] = oDBAccess.GetINParameter("@csvRFQId", RFQIDs, DbType.String);
                if (ROUTER_Setup == true)
                {
                    oLogger.LogDebugMessage("Calling stored procedure for retriving data table for Pending Order for router. SP: usp_Get_EQ_Pending_Order_Details_With_LP_ID_fixtofix");
                    return oDBAccess.GetDataTableFromStProc("..usp_Get_EQ_Pending_Order_Details_With_LP_ID_fixtofix", prms);
                }
                else
                {
                    oLogger.LogDebugMessage("Calling stored procedure for retriving data table for Pending Order. SP: usp_Get_Pending_Order_Details_With_LP_ID_FixtoFix");
                    return oDBAccess.GetDataTableFromStProc("..usp_Get_EQ_Pending_Order_Cancel_Details_With_LP_ID_FixToFix", prms);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oDBAccess= null;
            }
        }

        /// <summary>
        /// Always replaces the shared field with a new accessor, runs the suitability-request
        /// procedure for one RFQ ID and returns its table. On failure it logs the RFQ ID and
        /// message, then throws a new Exception. That exception's message is the full text of the
        /// inner exception if there is one, else of the caught one, and the caught exception is
        /// kept as InnerException.
        /// </summary>
        internal System.Data.DataTable DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId(string RFQID)
        {
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> ValParam = new List<IDbDataParameter>();
            try
            {
                oLogger.LogDebugMessage("DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId parameters :  RFQID = " + RFQID);
                ValParam.Add(oDBAccess.GetINParameter("@RFQ_ID", RFQID, DbType.String));
                return oDBAccess.GetDataTableFromStProc("USP_Get_EQC_Pending_Suitability_Request_Details_WithRFQId ", ValParam.ToArray());
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'DB_Get_EQC_Pending_Suitability_Request_Details_WithRFQId' for RFQID :" + RFQID + " " + ex.Message);
                }
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Passes the suitability XML and message type to usp_Update_Suitability_Response and
        /// returns the RFQ ID the procedure writes into its output parameter. Returns an empty
        /// string when the procedure reports failure; errors are logged and rethrown wrapped, as in
        /// the method above.
        /// </summary>
        internal string DB_Update_Suitaibility_Response(string data, string msgType)
        {
            // Create database accessor object to create command for stored procedures
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ValParam = new IDbDataParameter[3];
            string rfqid = "";
            try
            {
                oLogger.LogDebugMessage("DB_Update_Suitaibility_Response parameters :  data = " + data + " msgType = " + msgType);
                ValParam[0] = oDBAccess.GetINParameter("@xmlQuoteDetails", data, DbType.String);
                ValParam[1] = oDBAccess.GetINParameter("@Price_Mode", msgType, DbType.String);
                // The output parameter is sized 200 and its Value is read only after a successful
                // execute.
                ValParam[2] = oDBAccess.GetOUTParameter("@RFQ_ID", 200, DbType.String);

                if (oDBAccess.ExecuteStoredProc("usp_Update_Suitability_Response ", ValParam.ToArray()))
                {
                    // This tests the array slot, not its Value; a DBNull value becomes an empty
                    // string through ToString.
                    if (ValParam[2] != null)
                    {
                        rfqid = ValParam[2].Value.ToString();
                    }
                    oLogger.LogInformationMessage("'DB_Update_Suitaibility_Response' Executed successfully.");
                    return rfqid;
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    // rfqid is set only just before the success log line, so an error from the
                    // procedure itself is logged with an empty ID.
                    this.oLogger.LogErrorMessage("Error in function 'DB_Update_Suitaibility_Response' for RFQ ID  :" + rfqid + " " + ex.Message);
                }
                throw new Exception((ex.InnerException ?? ex).ToString(), ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Sets the quote-request flag for one RFQ to the given value and returns the procedure's
        /// success result; exceptions propagate to the caller.
        /// </summary>
        internal bool DB_Update_Quote_Request_YN(string RFQ_Id, string strQuoteRequest_YN)
        {
            IFINIQDBAccess dbAccessInstance =PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                List<IDbDataParameter> ValParam = new List<IDbDataParameter>()
                {
                    dbAccessInstance.GetINParameter ("@RFQ_Request_ID", RFQ_Id , DbType.String),
                    dbAccessInstance.GetINParameter ("@QuoteRequest_YN", strQuoteRequest_YN , DbType.String)
                };
                if (dbAccessInstance.ExecuteStoredProc("usp_Update_ELN_RFQ_Quote_Request_YN ", ValParam.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAccessInstance = null;
            }
        }

        /// <summary>
        /// Same pattern as DB_Update_Quote_Request_YN, but for the order-requested flag.
        /// </summary>
        internal bool DB_Update_ELN_Order_Requested_YN(string RFQ_Id, string strOrderRequest_YN)
        {
            IFINIQDBAccess dbAccessInstance = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                List<IDbDataParameter> ValParam = new List<IDbDataParameter>()
                {
                    dbAccessInstance.GetINParameter ("@RFQ_Request_ID", RFQ_Id , DbType.String),
                    dbAccessInstance.GetINParameter ("@Order_Requested_YN", strOrderRequest_YN , DbType.String)
                };
                if (dbAccessInstance.ExecuteStoredProc("usp_Update_ELN_Order_Requested_YN ", ValParam.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAccessInstance = null;
            }
        }

        internal bool DB_Update_ELN_Order_Cancel_Request_YNR(string RFQ_Id, string strOrderRequest_YN)
        {
            IFINIQDBAccess dbAccessInstance = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                List<IDbDataParameter> ValParam = new List<IDbDataParameter>()
                {
                    dbAccessInstance.GetINParameter ("@RFQ_Request_ID", RFQ_Id , DbType.String),
                    dbAccessInstance.GetINParameter ("@Order_Cancel_Request_YNR", strOrderRequest_YN , DbType.String)
                };
                if (dbAccessInstance.ExecuteStoredProc("usp_Update_ELN_Order_Cancel_Request_YNR ", ValParam.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dbAccessInstance = null;
            }
        }

        internal bool DB_Insert_FIXExecutionReportStage(MessageQueueStructs messageQueueStructs)
        {
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> ValParam = new List<IDbDataParameter>();
            try
            {
                ValParam.Add(oDBAccess.GetINParameter("@ID", Convert.ToString(messageQueueStructs.ID), DbType.String));
                ValParam.Add(oDBAccess.GetINParameter("@UpdateXML", messageQueueStructs.UpdateXML, DbType.String));
                ValParam.Add(oDBAccess.GetINParameter("@FixMessageID", messageQueueStructs.FixMessageID, DbType.String));
                ValParam.Add(oDBAccess.GetINParameter("@FixMessageType", messageQueueStructs.FixMode, DbType.String));
                ValParam.Add(oDBAccess.GetINParameter("@ScheduleXML", messageQueueStructs.ScheduleXML, DbType.String));
                ValParam.Add(oDBAccess.GetINParameter("@ExecType", messageQueueStructs.ExecType, DbType.String));

                if (oDBAccess.ExecuteStoredProc("USP_Insert_FIXEQCExecutionReportStage", ValParam.ToArray()))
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
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'DB_Insert_FIXExecutionReportStage' for ID  :" + messageQueueStructs.ID + " " + ex.Message);
                }
                return false;
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Calls the delete procedure for one staged report, passing ProcessedYN as 'Y' or 'N'. The
        /// procedure's result is ignored and errors are only logged, so the caller gets no sign of
        /// failure.
        /// </summary>
        internal void DB_Delete_FIXEQCExecutionReportStage(String FMQS_ID, bool ProcessedYN)
        {
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> ValParam = new List<IDbDataParameter>();
            try
            {
                // The ID arrives as a string but is declared with DbType.Int64, so it is expected
                // to hold an integer.
                ValParam.Add(oDBAccess.GetINParameter("@FMQS_ID", FMQS_ID, DbType.Int64));
                ValParam.Add(oDBAccess.GetINParameter("@ProcessedYN", ProcessedYN==true?"Y":"N", DbType.String));
                oDBAccess.ExecuteStoredProc("USP_Delete_FIXEQCExecutionReportStage", ValParam.ToArray());
                return;
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'DB_Delete_FIXMessageQueueStructs' for ID  :" + FMQS_ID + " " + ex.Message);
                }
                return;
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Reads the staged execution reports, passing null as the parameter array. The table is
        /// created empty first, so a failed read returns an empty table rather than null.
        /// </summary>
        internal System.Data.DataTable DB_Fetch_FIXEQCExecutionReportStage()
        {
            oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            System.Data.DataTable lstMessageQueue = new System.Data.DataTable();
            try
            {                
                lstMessageQueue = oDBAccess.GetDataTableFromStProc("USP_Get_FIXEQCExecutionReportStage", null);
                return lstMessageQueue;
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                    this.oLogger.LogErrorMessage("Error in function 'DB_Fetch_FIXEQCExecutionReportStage' : " + ex.Message);
                return lstMessageQueue;
            }
            finally
            {
                oDBAccess = null;
            }
        }


        /// <summary>
        /// Method to notify ISSUER for Order Mail based on configuration on email notifications table
        /// </summary>
        /// <param name="RFQID">RFQ ID</param>
        /// <param name="ExternalOrderStatus">ExternalOrderStatus </param>
        /// <returns></returns>
        internal bool DBInsertSellSideEmail(string RFQID, string ExternalOrderStatus)
        {
            // Builds the notification through usp_Send_Order_Notification_Email, whose first row
            // carries buyer and issuer HTML, subjects, addresses and send flags. Only the issuer
            // mail is then queued, through usp_Insert_Sellside_Email_Notifications. Returns true
            // only when that insert succeeds. No rows, a false issuer flag, an empty issuer
            // address, a failed insert or any exception all give false.
            try
            {
                IFINIQDBAccess dbAccessInstance = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // @isDatabaseEmailerEnabled is always passed as '0' and @Session_ID as an empty
                // string.
                List<IDbDataParameter> ValParam = new List<IDbDataParameter>()
                {
                    dbAccessInstance.GetINParameter ("@RFQID", RFQID , DbType.String),
                    dbAccessInstance.GetINParameter ("@isDatabaseEmailerEnabled", "0" , DbType.String),
                    dbAccessInstance.GetINParameter ("@ExternalOrderStatus", ExternalOrderStatus , DbType.String),
                    dbAccessInstance.GetINParameter ("@Session_ID", "" , DbType.String)
                };
                DataTable dt = dbAccessInstance.GetDataTableFromStProc("usp_Send_Order_Notification_Email", ValParam.ToArray());

                // A null table would throw on Rows, which the catch turns into false.
                if(dt.Rows.Count > 0)
                {
                    oLogger.LogDebugMessage("usp_Send_Order_Notification_Email executed successfully.");

                    // Only the first row is read; any further rows are ignored.
                    string buyerHTML = dt.Rows[0]["BuyerHTML"].ToString();
                    string buyerSubject = dt.Rows[0]["BuyerEmailSubject"].ToString();
                    string buyerEmails = dt.Rows[0]["BuyerEmailID"].ToString();

                    string issuerHTML = dt.Rows[0]["IssuerHTML"].ToString();
                    string issuerSubject = dt.Rows[0]["IssuerEmailSubject"].ToString();
                    string issuerEmails = dt.Rows[0]["IssuerEmailID"].ToString();

                    bool IsIssuerMailEnabled = false;

                    // Both flags come from the same first row through
                    // DB_Com_Methods.Get_Bool_Record_Value. The buyer values are read, but only
                    // the issuer flag and address decide whether a row is inserted.
                    bool IsBuyerMailEnabled = DB_Com_Methods.Get_Bool_Record_Value(dt.Rows[0], "BuyerSendemail_YN");
                    IsIssuerMailEnabled =  DB_Com_Methods.Get_Bool_Record_Value(dt.Rows[0], "IssuerSendemail_YN");

                    oLogger.LogDebugMessage("IssuerEmailSubject:" + issuerSubject + "|IsIssuerMailEnabled: " + IsIssuerMailEnabled.ToString() + "|IssuerEmailID: " + issuerEmails);
                    if (IsIssuerMailEnabled == true && !string.IsNullOrEmpty(issuerEmails))
                    {
                        ValParam = null;
                        // The new row is queued with status 'Due', active 'Y', done by 'SYSTEM'
                        // and deal type 'ELN_RFQ'. The RFQ ID serves as both deal reference and
                        // token, and the CC address is left empty.
                        ValParam = new List<IDbDataParameter>()
                        {
                            dbAccessInstance.GetINParameter ("@ENS_Action_Name", "Sell_Order_Notification" , DbType.String),
                            dbAccessInstance.GetINParameter ("@ENS_Deal_Ref", RFQID , DbType.String),
                            dbAccessInstance.GetINParameter ("@ENS_DealType", "ELN_RFQ" , DbType.String),
                            dbAccessInstance.GetINParameter ("@ENS_Action_Done_by", "SYSTEM" , DbType.String),
                            dbAccessInstance.GetINParameter ("@ENS_Email_Status", "Due" , DbType.String),
                            dbAccessInstance.GetINParameter ("@ENS_Active_YN", "Y" , DbType.String),
                            dbAccessInstance.GetINParameter ("@tokenid", RFQID , DbType.String),
                            dbAccessInstance.GetINParameter ("@ENS_Subject", issuerSubject , DbType.String),
                            dbAccessInstance.GetINParameter ("@ENS_Email_Body", issuerHTML , DbType.String),
                            dbAccessInstance.GetINParameter ("@ToEmailID", issuerEmails , DbType.String),
                            dbAccessInstance.GetINParameter ("@CcEmailID", "" , DbType.String)
                        };
                        if (dbAccessInstance.ExecuteStoredProc("usp_Insert_Sellside_Email_Notifications", ValParam.ToArray()))
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        // The log shows the flag as enabled or disabled and the address or
                        // 'empty', so the reason for the skip can be told apart.
                        oLogger.LogInformationMessage(string.Format(" Email insert skipped. IsIssuerMailEnabled is set as {0} Or IssuerEmailID is {1}.",
                            IsIssuerMailEnabled ? "enabled" : "disabled", string.IsNullOrEmpty(issuerEmails) ? "empty" : issuerEmails));
                        return false;
                    }
                }
                else
                    return false;               
            }
            catch (Exception ex)
            {
                // GetBaseException supplies the innermost exception's message, while the stack
                // trace is that of the caught exception.
                oLogger.LogErrorMessage(string.Format("Error: {0} Stack Trace: {1}.", ex.GetBaseException().Message, ex.StackTrace));
                return false;
            }
            finally
            {
                oDBAccess = null;
            }
        }
    }
}    
