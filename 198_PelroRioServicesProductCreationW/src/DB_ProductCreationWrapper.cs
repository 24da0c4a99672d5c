/*
 * Wraps the stored procedures and SQL queries the product-creation service runs against its
 * databases. Each method gets a fresh accessor from the database factory, binds its inputs as
 * parameters and runs one procedure or SQL batch. It then turns the result into a DataTable,
 * string, bool or RFQDetails, reading output parameters only after the procedure reports success.
 * The only shared state is the logger passed to the constructor. Any exception inside a method's
 * try block is logged, using the inner exception when present, and rethrown as a plain Exception
 * that keeps only the message, so callers see neither the original type nor its stack trace.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Xml.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.ProductCreationWrapper
{
    class DB_ProductCreationWrapper
    {
        /// <summary>
        /// Every method's catch block writes here. The constructor stores the logger without a null
        /// check, so a null logger makes each catch block fail with NullReferenceException instead
        /// of rethrowing.
        /// </summary>
        private Logger oLogger;
        public DB_ProductCreationWrapper(Logger dbLogger)
        {
            oLogger = dbLogger;
        }

        /// <summary>
        /// Passes the id as a string parameter to the RFQ details procedure and returns whatever
        /// table the accessor builds from its result.
        /// </summary>
        internal DataTable DB_GetRFQDetails(string RFQ_id)
        {

            try
            {
                // The array length must equal the number of parameters bound below.
                IDbDataParameter[] InParams = new IDbDataParameter[1];
                IFINIQDBAccess objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                InParams[0] = objFactory.GetINParameter("@RFQ_ID", RFQ_id, DbType.String);

                DataTable dtRFQDetails = objFactory.GetDataTableFromStProc("usp_Get_RFQ_Details_SellSideEmailPricer", InParams);

                return dtRFQDetails;
            }
            catch (Exception ex)
            {
                // This logs the inner exception when there is one, otherwise the exception itself.
                oLogger.LogErrorMessage("Error in function 'DB_GetRFQDetails' " + (ex.InnerException ?? ex).ToString());
                // The new Exception carries only ex.Message, so the full detail survives only in
                // the log line above.
                throw (new Exception(ex.Message));
            }

        }
        public DataTable DB_GetUDTSchema(string I_sUDTName)
        {

            StringBuilder sbUDTSchemaCommand = null;
            DataTable objUDTDatatable = null;
            // The type name is pasted into SQL text rather than bound, so only word characters,
            // dots and square brackets pass. A null name is tested as empty and fails, and a name
            // with a semicolon or space is rejected. This check sits outside the try, so its
            // ArgumentException is neither logged nor wrapped.
            if (!Regex.IsMatch(I_sUDTName ?? string.Empty, @"^[\w\.\[\]]+$"))
            {
                throw new ArgumentException("Invalid UDT name: " + I_sUDTName);
            }
            try
            {
                IFINIQDBAccess objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                sbUDTSchemaCommand = new StringBuilder();
                sbUDTSchemaCommand = new StringBuilder();
                // The empty AppendLine ends the DECLARE line so the SELECT starts on its own line.
                sbUDTSchemaCommand.Append("DECLARE @udt AS ").Append(I_sUDTName).AppendLine("");
                sbUDTSchemaCommand.AppendLine(" SELECT * FROM  @udt");
                objUDTDatatable = objFactory.GetDataTable(sbUDTSchemaCommand.ToString());
                return objUDTDatatable;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetUDTSchema' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                sbUDTSchemaCommand = null;
                if (objUDTDatatable != null)
                    objUDTDatatable.Dispose();
            }

        }

        /// <summary>
        /// Looks up the note master id for a quote request id in ELN_RFQ and returns the first
        /// column of the first row as text. No match gives "", and a DBNull value also gives ""
        /// through ToString. With several matches, the first row the server returns wins.
        /// </summary>
        internal string DB_FetchNotemasterIdfromRFQId(string RFQ_id)
        {
            DataTable objDataTable = null;
            IDbDataParameter[] InParams = null;
            IFINIQDBAccess objFactory = null;
            StringBuilder strQueryRfqIDs = null;
            try
            {
                strQueryRfqIDs = new StringBuilder();
                objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                InParams = new IDbDataParameter[1];

                strQueryRfqIDs.Append(" SELECT ER_NM_ID ");
                // The ".." form names the table in the configured common database with its default
                // schema, whatever database the accessor is bound to.
                strQueryRfqIDs.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..ELN_RFQ ").AppendLine(DB_Com_Methods.WNLC());
                strQueryRfqIDs.Append(" WHERE ER_Quoterequestid = @RFQ_id");
                // The id is bound as a parameter, so its text is never spliced into the query.
                InParams[0] = objFactory.GetINParameter("@RFQ_id", RFQ_id, DbType.String);
                objDataTable = objFactory.GetDataTable(strQueryRfqIDs.ToString(), InParams.ToArray());
                if (objDataTable.Rows.Count > 0)
                {
                    return objDataTable.Rows[0][0].ToString();
                }
                else { return ""; }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_FetchNotemasterIdfromRFQId' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                objFactory = null;
                strQueryRfqIDs = null;
                InParams = null;
                if (objDataTable != null)
                    objDataTable.Dispose();
            }
        }

        /// <summary>
        /// Sends the id to the sell-side details procedure as a 32-bit integer parameter, so the
        /// string is expected to hold a whole number such as "1045".
        /// </summary>
        internal DataTable DB_FetchDetailsfromRFQId(string RFQ_id)
        {
            DataTable objDataTable = null;
            IFINIQDBAccess objFactory = null;
            IDbDataParameter[] InParams = null;
            try
            {
                objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                InParams = new IDbDataParameter[1];

                InParams[0] = objFactory.GetINParameter("@RFQID", RFQ_id, System.Data.DbType.Int32);
                
                objDataTable = objFactory.GetDataTableFromStProc("usp_FetchDetailsFromRFQID_SellSide", InParams);
                return objDataTable;
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_FetchDetailsfromRFQId' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                objFactory = null;
                InParams = null;
                if (objDataTable != null)
                    objDataTable.Dispose();
            }
        }
       /// <summary>
       /// Inserts the deal and order rows for one note master in a single procedure call and
       /// returns the new note deal id, or "" when the procedure reports failure. The two tables
       /// travel as table-valued parameters, so their columns must match the table types the
       /// procedure declares. DB_GetUDTSchema is the helper that reads such a type's columns.
       /// </summary>
       internal string DB_InsertNoteOrderNoteDeals(DataTable dtNoteOrders,DataTable dtNoteDeals,string noteMasterId, string createdBy)
        {
            IFINIQDBAccess objFactory = null;
            IDbDataParameter[] InParams = null;
            try
            {
                objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // There are 21 slots, indexes 0 to 20; the output sits in the last one.
                InParams = new IDbDataParameter[21];
                
                // A DataTable value makes SqlParameter infer SqlDbType.Structured, which is what
                // makes it a table-valued parameter.
                InParams[0] = new SqlParameter("@UDT_UCPDealData", dtNoteDeals);
                InParams[1] = new SqlParameter("@UDT_OrderData", dtNoteOrders);
                InParams[2] = new SqlParameter("@NoteMasterId", noteMasterId);
                // The mode is fixed to INSERT, and the upfront and price are sent as the text "0".
                // Inputs 8 to 19 are all empty strings.
                InParams[3] = new SqlParameter("@InsertUpdate", "INSERT");
                InParams[4] = new SqlParameter("@Upfront", "0");
                InParams[5] = new SqlParameter("@Price", "0");
                InParams[6] = new SqlParameter("@QCode", "Electronic");
                InParams[7] = new SqlParameter("@UserName", createdBy);
                InParams[8] = new SqlParameter("@AdvReason", "");
                InParams[9] = new SqlParameter("@Referral_YN", "");
                InParams[10] = new SqlParameter("@CashSettlementAccount", "");
                InParams[11] = new SqlParameter("@CashSettlementCcy", "");
                InParams[12] = new SqlParameter("@ELIAccount", "");
                InParams[13] = new SqlParameter("@SecuritiesAccount", "");
                InParams[14] = new SqlParameter("@Remark", "");
                InParams[15] = new SqlParameter("@PICOP", "");
                InParams[16] = new SqlParameter("@USDequiv", "");
                InParams[17] = new SqlParameter("@PortfolioID", "");
                InParams[18] = new SqlParameter("@PortfolioName", "");
                InParams[19] = new SqlParameter("@NonBestPriceTrancheRemark", "");
                // This output is read back by index 20 after the call, so adding or reordering
                // parameters means updating that index too.
                InParams[20] = objFactory.GetOUTParameter("@NoteDealID", 500, DbType.String);

                if (objFactory.ExecuteStoredProc("UCP_InsertNoteDealsNoteOrders", InParams))
                {
                    // A DBNull output also becomes "" here.
                    return InParams[20].Value.ToString();
                }
                else { return ""; }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_InsertNoteOrderNoteDeals' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
        }

        /// <summary>
        /// Returns the customer ID whose name is exactly 'PelroRio', or "" if none exists.
        /// </summary>
        internal string DB_FetchCustomerId()
        {
            DataTable objDataTable = null;
            IDbDataParameter[] InParams = null;
            StringBuilder strQueryRfqIDs = null;
            try
            {
                strQueryRfqIDs = new StringBuilder();
                // This accessor is bound to the common database, while the query itself names the
                // customer database explicitly.
                IFINIQDBAccess objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                InParams = new IDbDataParameter[1];

                strQueryRfqIDs.Append(" SELECT CustomerID ");
                strQueryRfqIDs.Append(" FROM ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails ").AppendLine(DB_Com_Methods.WNLC());
                // The customer name is a literal in the SQL, so the method takes no input and
                // binds no value.
                strQueryRfqIDs.Append(" WHERE CustomerName ='PelroRio'");
                objDataTable = objFactory.GetDataTable(strQueryRfqIDs.ToString(), InParams.ToArray());
                if (objDataTable.Rows.Count > 0)
                {
                    return objDataTable.Rows[0][0].ToString();
                }
                else { return ""; }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_FetchCustomerId' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                strQueryRfqIDs = null;
                InParams = null;
                if (objDataTable != null)
                    objDataTable.Dispose();
            }
        }

        /// <summary>
        /// Hands the RFQ email rows to the intersection procedure as a table-valued parameter,
        /// together with the user id and LP, and copies six output values into an RFQDetails. When
        /// the procedure reports failure, the object comes back with every property null rather
        /// than as an exception. Callers must therefore tell that case apart from empty results.
        /// </summary>
        internal RFQDetails DB_InsertRFQsForMappedPP(DataTable dtUDTRFQEmailData,string loginID,string LP)
        {
            IDataParameter[] InParams = new IDataParameter[12];
            IFINIQDBAccess objFactory = null;
            // Created before the try so a failed procedure still returns an object.
            RFQDetails rfqDetailsObj = new RFQDetails();
            try
            {
                oLogger.LogDebugMessage("START: DB_InsertRFQsForMappedPP : Generating RFQ from Notemaster Intersection");
                objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                InParams[0] = new SqlParameter("@udtRFQ", dtUDTRFQEmailData);
                InParams[1] = new SqlParameter("@UserId", loginID);
                InParams[2] = new SqlParameter("@LP", LP);
                // Each output is declared with size 5000. The request XML output is typed
                // DbType.Xml but is read back with ToString like the others.
                InParams[3] = objFactory.GetOUTParameter("@outRFQIDs", 5000, System.Data.DbType.String);
                InParams[4] = objFactory.GetOUTParameter("@outPPCodes", 5000, System.Data.DbType.String);
                InParams[5] = objFactory.GetOUTParameter("@outRequestXML", 5000, System.Data.DbType.Xml);
                InParams[6] = objFactory.GetOUTParameter("@outPPCodes1", 5000, System.Data.DbType.String);
                InParams[7] = objFactory.GetOUTParameter("@outPPIDs",5000, System.Data.DbType.String);
                InParams[8] = new SqlParameter("@emailSubject", "");
                InParams[9] = objFactory.GetOUTParameter("@outCA_Remark", 5000, System.Data.DbType.String);
                
                // The procedure name is qualified with the configured common database, so it runs
                // there even though the accessor targets another database.
                if (objFactory.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + ".." + "usp_UCP_FetchIntersectionAndInsertRFQs_EQCEurope", InParams))
                {
                    rfqDetailsObj.csvRfqIds = InParams[3].Value.ToString();
                    rfqDetailsObj.csvPpCodes = InParams[4].Value.ToString();
                    rfqDetailsObj.strRfqXml = InParams[5].Value.ToString();
                    rfqDetailsObj.csvPpCodes1 = InParams[6].Value.ToString();
                    rfqDetailsObj.csvPPIDs = InParams[7].Value.ToString();
                    // ErrorMessage is filled from the remark output inside the success branch, so
                    // a successful call can still carry a message for the caller to check.
                    rfqDetailsObj.ErrorMessage = InParams[9].Value.ToString();
                    
                }
                oLogger.LogDebugMessage("END: DB_InsertRFQsForMappedPP");
                return rfqDetailsObj;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_InsertRFQsForMappedPP' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                objFactory = null;
                InParams = null;
            }
        }


        /// <summary>
        /// Passes order XML, quote id and session id to the sell-side order-update procedure and
        /// returns the RFQ id it outputs. On a false result the method logs an error and returns
        /// null, not "", so callers must check for null rather than an empty string.
        /// </summary>
        internal string DB_UpdateEPOrderDetails(string OrderXML, string QuoteID, string SessionID)
        {
            string rfqId;
            IFINIQDBAccess objFactory = null;
            IDbDataParameter[] InParams = null;
            try
             {
               
                    oLogger.LogDebugMessage("START: DB_UpdateEPOrderDetails : Updating Order Details in Database.");
                    objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    InParams = new IDbDataParameter[4];
                    InParams[0] = new SqlParameter("@ordXML", OrderXML);
                    InParams[1] = new SqlParameter("@QuoteID", QuoteID);
                    InParams[2] = new SqlParameter("@SessionID", SessionID);
                    InParams[3] = objFactory.GetOUTParameter("@RFQID", 500, DbType.String);
                    if (objFactory.ExecuteStoredProc("usp_Update_OrderDetailsFromXML_SellSide", InParams))
                    {
                        oLogger.LogDebugMessage("END: DB_UpdateEPOrderDetails.");
                        rfqId = InParams[3].Value.ToString();
                        return rfqId;
                    }
                    oLogger.LogErrorMessage("ERROR in DB_UpdateEPOrderDetails!");
                    return null;
               
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_UpdateEPOrderDetails' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                objFactory = null;
                InParams = null;
            }

        }

        /// <summary>
        /// Returns the common-data rows for one data type from Get_commonDataVal in the common
        /// database. A null Data_type throws at ToString inside the try, so it reaches the caller
        /// as a wrapped Exception. The END trace is written before the procedure runs, so it does
        /// not show that the call finished.
        /// </summary>
        internal DataTable DB_GetCommonDataIndTS(string Data_type)
        {
            IFINIQDBAccess objFactory = null;
            IDbDataParameter[] InParams = null;
            try
            {
                oLogger.LogDebugMessage("START: DB_GetCommonDataIndTS");
                objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                InParams = new IDbDataParameter[1];
                InParams[0] = objFactory.GetINParameter("@data_type", Data_type.ToString(), DbType.String);
                oLogger.LogDebugMessage("END: DB_GetCommonDataIndTS");

                DataTable DTret = objFactory.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..Get_commonDataVal", InParams);
                return DTret;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetCommonDataIndTS' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                objFactory = null;
                InParams = null;
            }


        }

        /// <summary>
        /// Runs the termsheet token procedure for one button code and RFQ id and returns the
        /// accessor's success flag directly. The RFQ id is bound as Int64, so it should be numeric
        /// text such as "123456".
        /// </summary>
        internal bool DB_ExecuteButtonCodeIndTSRFQWorkflowSP(string ButtonCode, string RFQID, string Login_ID)
        {
            IFINIQDBAccess objFactory = null;
            IDbDataParameter[] InParams = null;
            try
            {
                oLogger.LogDebugMessage("START: DB_ExecuteButtonCodeIndTSRFQWorkflowSP");
                objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                InParams = new IDbDataParameter[3];
                InParams[0] = objFactory.GetINParameter("@ButtonCode", ButtonCode, DbType.String);
                InParams[1] = objFactory.GetINParameter("@RFQID", RFQID, DbType.Int64);
                InParams[2] = objFactory.GetINParameter("@Login_ID", Login_ID, DbType.String);
                oLogger.LogDebugMessage("END: DB_ExecuteButtonCodeIndTSRFQWorkflowSP");
                return objFactory.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_SOLAR_RESTAPI_Create_Ind_Termsheet_Token", InParams);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ExecuteButtonCodeIndTSRFQWorkflowSP' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                objFactory = null;
                InParams = null;
            }
        }

         /// <summary>
         /// Same shape as the termsheet variant, calling the KID token procedure instead and
         /// passing the accessor's result straight through.
         /// </summary>
         internal bool DB_ExecuteButtonCodeKIDRFQWorkflowSP(string ButtonCode, string RFQID, string Login_ID)
        {
            IFINIQDBAccess objFactory = null;
            IDbDataParameter[] InParams = null;
            try
            {
                oLogger.LogDebugMessage("START: DB_ExecuteButtonCodeKIDRFQWorkflowSP");
                objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                InParams = new IDbDataParameter[3];
                InParams[0] = objFactory.GetINParameter("@ButtonCode", ButtonCode, DbType.String);
                InParams[1] = objFactory.GetINParameter("@RFQID", RFQID, DbType.Int64);
                InParams[2] = objFactory.GetINParameter("@Login_ID", Login_ID, DbType.String);
                oLogger.LogDebugMessage("END: DB_ExecuteButtonCodeKIDRFQWorkflowSP");
                return objFactory.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_SOLAR_RESTAPI_Create_KID_Token", InParams);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_ExecuteButtonCodeKIDRFQWorkflowSP' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
            finally
            {
                objFactory = null;
                InParams = null;
            }
        }

         /// <summary>
         /// Fetches the rows tied to a button code and RFQ id from the common database.
         /// ButtonCode.ToString makes a null code throw inside the try, and the RFQ id is bound as
         /// Int64.
         /// </summary>
         internal DataTable DB_GetDataFromButtonCodeAndRFQID(string ButtonCode, string RFQID)
         {
             IFINIQDBAccess objFactory = null;
             IDbDataParameter[] InParams = null;
             try
             {
                 oLogger.LogDebugMessage("START: DB_GetDataFromButtonCodeAndRFQID");
                 objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                 InParams = new IDbDataParameter[2];

                 InParams[0] = objFactory.GetINParameter("@ButtonCode", ButtonCode.ToString(), DbType.String);
                 InParams[1] = objFactory.GetINParameter("@RFQID", RFQID, DbType.Int64);

                 oLogger.LogDebugMessage("END: DB_GetDataFromButtonCodeAndRFQID");

                 DataTable DTret = objFactory.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_SOLAR_RESTAPI_GetDataFromButtonCode", InParams);
                 return DTret;
             }
             catch (Exception ex)
             {
                 oLogger.LogErrorMessage("Error in function 'DB_GetDataFromButtonCodeAndRFQID' " + (ex.InnerException ?? ex).ToString());
                 throw (new Exception(ex.Message));
             }
             finally
             {
                 objFactory = null;
                 InParams = null;
             }
         }

         /// <summary>
         /// Returns true only when the procedure succeeds and its output equals "TRUE" exactly;
         /// "True", "1", empty or DBNull all give false. The &amp;&amp; short-circuits, so the
         /// output is not read when the procedure fails.
         /// </summary>
         internal bool DB_CheckIfTermsheetExists(string QuoteID)
         {
             IFINIQDBAccess objFactory = null;
             IDbDataParameter[] InParams = null;
             try
             {
                 objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                 InParams = new IDbDataParameter[2];
                 InParams[0] = objFactory.GetINParameter("@QuoteID", QuoteID.ToString(), DbType.String);
                 InParams[1] = objFactory.GetOUTParameter("@ReturnVal", 500, System.Data.DbType.String);
                 if (objFactory.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_SOLAR_CheckifTermsheetExists", InParams) && InParams[1].Value.ToString() == "TRUE")
                 {
                     return true;
                 }

                    return false;
             }
             catch (Exception ex)
             {
                 oLogger.LogErrorMessage("Error in function 'DB_CheckIfTermsheetExists' " + (ex.InnerException ?? ex).ToString());
                 throw (new Exception(ex.Message));
             }
             finally
             {
                 InParams = null;
                 objFactory = null;
             }
         }

         /// <summary>
         /// Mirrors DB_CheckIfTermsheetExists with the KID procedure and the same exact "TRUE"
         /// test.
         /// </summary>
         internal bool DB_CheckIfKIDExists(string QuoteID)
         {
             IFINIQDBAccess objFactory = null;
             IDbDataParameter[] InParams = null;
             try
             {
                 objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                 InParams = new IDbDataParameter[2];
                 InParams[0] = objFactory.GetINParameter("@QuoteID", QuoteID.ToString(), DbType.String);
                 InParams[1] = objFactory.GetOUTParameter("@ReturnVal", 500, System.Data.DbType.String);
                 if (objFactory.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..USP_SOLAR_CheckifKIDExists", InParams) && InParams[1].Value.ToString() == "TRUE")
                 {
                     return true;
                 }

                    return false;
             }
             catch (Exception ex)
             {
                 oLogger.LogErrorMessage("Error in function 'DB_CheckIfTermsheetExists' " + (ex.InnerException ?? ex).ToString());
                 throw (new Exception(ex.Message));
             }
             finally
             {
                 InParams = null;
                 objFactory = null;
             }
         }

        /// <summary>
        /// Creates a ticket for a note master and returns the note deal id the procedure outputs,
        /// or String.Empty when it reports failure.
        /// </summary>
        internal string DB_SOLAR_InsertTicket(long noteMasterId,string Login_ID)
        {
            IFINIQDBAccess objFactory = null;
            IDbDataParameter[] InParams = null;
            try
            {
                objFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                InParams = new IDbDataParameter[3];

                // A long value makes SqlParameter infer SqlDbType.BigInt for the note master id.
                InParams[0] = new SqlParameter("@Note_Master_ID", noteMasterId);
                InParams[1] = new SqlParameter("@Login_ID", Login_ID);
                InParams[2] = objFactory.GetOUTParameter("@Note_Deal_ID", 500, DbType.String);

                if (objFactory.ExecuteStoredProc("UCP_Solar_InsertTicket", InParams))
                {
                    return InParams[2].Value.ToString();
                }
                else { return String.Empty; }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_InsertTicket' " + (ex.InnerException ?? ex).ToString());
                throw (new Exception(ex.Message));
            }
        }
    }
}
