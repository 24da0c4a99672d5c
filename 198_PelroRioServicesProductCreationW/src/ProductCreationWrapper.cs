/*
 * Implements the WCF service that turns RFQ and product data into note masters, RFQs and orders.
 * Most operations build XML or a one-row DataTable and pass it either to UCP_UCPCTL.SaveUCP, which
 * returns ProductDetailsResponse entries carrying a NoteMasterID, or to DB_ProductCreationWrapper
 * calls. GenearteNoteMasterAndInsertRFQs chains InsertRFQs and
 * InsertRFQsFromNotematerIntersection, feeding the NoteMasterID from the first into the second.
 * The objDB_ProductCreationWrapper field is shared state: public methods replace it with a new
 * instance on entry, and the private UDT helpers use whichever instance PlaceOrder set. Failures
 * are logged and rethrown wrapped in PelroRioServiceException, which names the method.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.Sql;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;

using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.UCPCTL;
using System.ServiceModel;

namespace PelroRio.Services.ProductCreationWrapper
{
    public class ProductCreationWrapper : IProductCreationWrapper
    {
        /// <summary>
        /// Data-access helper reassigned by each public operation. FillNoteOrderUDT and
        /// FillNoteDealsUDT read it without creating it, so they must run after PlaceOrder has set
        /// it.
        /// </summary>
        DB_ProductCreationWrapper objDB_ProductCreationWrapper;
        private Logger oLogger = null;

        /// <summary>
        /// Only the logger is set up here; the data-access helper is created inside each operation.
        /// </summary>
        public ProductCreationWrapper() 
        {

            oLogger = CommonLogger.InitializeClassObject(oLogger);
        }

        /// <summary>
        /// Creates a note master from caller-supplied XML by calling SaveUCP with action INSERT,
        /// note master ID -1, interaction type UDFMET and an empty user action. The response array
        /// is returned unchanged, so callers must check for null, an empty array or a zero
        /// NoteMasterID themselves.
        /// </summary>
        public ProductDetailsResponse[] InsertRFQs(string XMLString, string TemplateCode, string SubTempalateCode, string HedgingType, string UserID, string EntityID)
        {
            try
            {
                oLogger.LogDebugMessage("START: InsertRFQs");
                string Action = "INSERT";
                string NoteMasterID = "-1";
                string InteractionType = "UDFMET";
                string UserAction = "";


                UCP_UCPCTL objPCIntegration = new UCP_UCPCTL();
                return objPCIntegration.SaveUCP(XMLString, UserID, TemplateCode, Action, NoteMasterID, InteractionType, UserAction);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("ERROR in InsertRFQs! " + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "InsertRFQs()");
            }
            finally
            {
                oLogger.LogDebugMessage("END: InsertRFQs");
            }

        }




        /// <summary>
        /// Loads the stored RFQ details and serializes them to XML. It saves them through SaveUCP
        /// as a new note master and returns the new NoteMasterID as a string, or an empty string
        /// when none came back.
        /// </summary>
        public string InsertRFQData(string RFQ_ID, string CreatedBy, string HedgingType, string EntityID)
        {
            DataTable dt = null;
            try
            {
                objDB_ProductCreationWrapper = new DB_ProductCreationWrapper(oLogger);
                dt = objDB_ProductCreationWrapper.DB_GetRFQDetails(RFQ_ID);

                using (System.IO.StringWriter xmlWriter = new System.IO.StringWriter())
                {
                    // Every row of the table goes into the XML passed to SaveUCP, but the template
                    // code below is taken from the first row only.
                    dt.WriteXml(xmlWriter);
                    string XMLString = xmlWriter.ToString();
                    string TemplateCode = "";
                    // With no rows the template code stays empty, and SaveUCP is still called with
                    // it.
                    if (dt.Rows.Count > 0)
                    {
                        TemplateCode = dt.Rows[0]["Product"].ToString();
                    }
                    UCP_UCPCTL objPCIntegration = new UCP_UCPCTL();
                    ProductDetailsResponse[] objResponse = new ProductDetailsResponse[1];
                    try
                    {
                        objResponse = objPCIntegration.SaveUCP(XMLString, CreatedBy, TemplateCode, "INSERT", "-1", "UDFMET", "");
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    // A zero NoteMasterID counts as no note master. For example, a single response
                    // with NoteMasterID 5123 returns "5123", while an empty array or an ID of 0
                    // returns "".
                    if (objResponse.Length > 0 && objResponse[0].NoteMasterID != 0)
                    {
                        int NoteMasterId = objResponse[0].NoteMasterID;
                        return NoteMasterId.ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                throw new PelroRioServiceException(ex, "InsertRFQData()");
            }
            finally
            {
                dt = null;
            }
        }
        /// <summary>
        /// Places an order against an existing RFQ. It looks up the RFQ's note master, creator and
        /// customer, builds one-row NoteOrders and NoteDeals tables, and returns whatever
        /// DB_InsertNoteOrderNoteDeals returns. It returns null when the lookup gives no table or
        /// no rows.
        /// </summary>
        public string PlaceOrder(string RFQ_id, string notional, string orderType, string Denomination, string Currency, string TradeType)
        {
            DataTable dt = null;
            DataTable dtNoteOrders = null;
            DataTable dtNoteDeals = null;
            string note_master_id = "";
            string created_by = "";
            string salesperson = "";
            string customer = "";
            string CustomerID = "";
            try
            {
                oLogger.LogDebugMessage("START: PlaceOrder");
                // Must be assigned before the Fill helpers below, which use this field directly.
                objDB_ProductCreationWrapper = new DB_ProductCreationWrapper(oLogger);
                dt = objDB_ProductCreationWrapper.DB_FetchDetailsfromRFQId(RFQ_id);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        note_master_id = dt.Rows[0]["Note_Master_Id"].ToString();
                        oLogger.LogDebugMessage("noteMasterId: " + note_master_id + " For RFQID: " + RFQ_id);
                        created_by = dt.Rows[0]["ER_Created_By"].ToString();
                        salesperson = dt.Rows[0]["ER_BuySide_EntityName"].ToString();
                        customer = dt.Rows[0]["CustomerName"].ToString();
                        CustomerID = dt.Rows[0]["CustomerID"].ToString();
                        // The notional string is written into both the share-count and the
                        // nominal-amount columns of the order row.
                        dtNoteOrders = FillNoteOrderUDT(notional, Currency, customer, CustomerID);
                        dtNoteDeals = FillNoteDealsUDT(notional, Currency, CustomerID, TradeType);

                        oLogger.LogDebugMessage("dtNoteOrders Count: " + dtNoteOrders.Rows.Count.ToString());
                        oLogger.LogDebugMessage("dtNoteDeals Count: " + dtNoteDeals.Rows.Count.ToString());

                        oLogger.LogDebugMessage("END: PlaceOrder");

                        // The END debug line is logged before this insert runs, so it appears even
                        // if the insert then throws.
                        return objDB_ProductCreationWrapper.DB_InsertNoteOrderNoteDeals(dtNoteOrders, dtNoteDeals, note_master_id, created_by);

                    }
                    else
                    {
                        oLogger.LogErrorMessage("Error while fetching notemasterid for RFQID: " + RFQ_id);
                        return null;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("Error while fetching notemasterid for RFQID: " + RFQ_id);
                    return null;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("ERROR in PlaceOrder! " + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "PlaceOrder()");
            }
            finally
            {
                if (dtNoteOrders != null)
                    dtNoteOrders.Dispose();
                if (dtNoteDeals != null)
                    dtNoteDeals.Dispose();
            }
        }

        /// <summary>
        /// Builds the single NoteOrders row on the UDT_NoteOrders schema, fetched through the
        /// shared data-access field. The row describes a customer buy of type Electronic Order with
        /// status New. Notional goes into No_Of_Shares and Nominal_Amount, prices are set to 0, and
        /// the RM, book and deal ID columns are left empty.
        /// </summary>
        private DataTable FillNoteOrderUDT(string notional, string Currency, string customer, string CustomerID)
        {
            DataTable dt = null;
            try
            {
                oLogger.LogDebugMessage("START: FillNoteOrderUDT");
                dt = objDB_ProductCreationWrapper.DB_GetUDTSchema("UDT_NoteOrders");
                // Rows[0] below assumes the schema table arrives with no rows, so that this added
                // default row is the first one.
                dt.Rows.Add();
                dt.Rows[0]["Deal_Customer_Type"] = "Customer";
                dt.Rows[0]["BS_Direction"] = "Buy";
                dt.Rows[0]["Customer_Name"] = customer;
                dt.Rows[0]["RM_Name"] = "";
                dt.Rows[0]["RM_Employee_ID"] = "";
                dt.Rows[0]["Book_Name"] = "";
                dt.Rows[0]["No_Of_Shares"] = notional;
                dt.Rows[0]["Nominal_Amount"] = notional;
                dt.Rows[0]["CustomerID"] = CustomerID;
                // The 0d literals store double zeros in the price and yield columns.
                dt.Rows[0]["Strike_Price"] = 0d;
                dt.Rows[0]["Customer_Price_NR"] = 0d;
                dt.Rows[0]["Customer_Yield"] = 0d;
                dt.Rows[0]["Remark"] = "";
                dt.Rows[0]["Currency"] = Currency;
                dt.Rows[0]["Spot_Price"] = 0d;
                dt.Rows[0]["Deal_Type"] = "Electronic Order";
                dt.Rows[0]["Note_deal_Id"] = "";
                dt.Rows[0]["LegCount"] = "1";
                dt.Rows[0]["Parent_Deal_ID"] = "";
                dt.Rows[0]["Order_Status"] = "New";
                dt.Rows[0]["Book_ID"] = "";
                oLogger.LogDebugMessage("END: FillNoteOrderUDT");
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("ERROR in FillNoteOrderUDT" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "FillNoteOrderUDT()");
            }

            finally
            {
                if (dt != null)
                    dt.Dispose();
            }
        }
        /// <summary>
        /// Builds the single NoteDeals row on the UDT_NoteDeals schema, storing the trade type as a
        /// field-name/value pair under Bond_Trade_Type with the other column-mapping fields empty.
        /// </summary>
        private DataTable FillNoteDealsUDT(string notional, string Currency, string CustomerID, string TradeType)
        {
            DataTable dt = null;
            try
            {
                oLogger.LogDebugMessage("START: FillNoteDealsUDT");
                dt = objDB_ProductCreationWrapper.DB_GetUDTSchema("UDT_NoteDeals");
                dt.Rows.Add();
                // A fixed en-US TextInfo keeps the casing rules independent of the server culture.
                TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;
                dt.Rows[0]["CustomerID"] = CustomerID;
                dt.Rows[0]["LegCount"] = "1";
                dt.Rows[0]["Note_deal_Id"] = "";
                dt.Rows[0]["Field_Name"] = "Bond_Trade_Type";
                // ToTitleCase leaves all-uppercase words unchanged, so the value is lowercased
                // first: "SECONDARY BUY" becomes "secondary buy" and then "Secondary Buy". A null
                // TradeType throws here and the exception is wrapped.
                dt.Rows[0]["Field_Value"] = textInfo.ToTitleCase(TradeType.ToLower());
                dt.Rows[0]["NoteOrders_Clmn"] = "";
                dt.Rows[0]["NoteAccount_Clmn"] = "";
                dt.Rows[0]["NoteDealsMisc_Clmn"] = "";
                dt.Rows[0]["NoteMaster_Clmn"] = "";
                oLogger.LogDebugMessage("END: FillNoteDealsUDT");
                return dt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("ERROR in FillNoteDealsUDT" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "FillNoteDealsUDT()");
            }

            finally
            {
                if (dt != null)
                    dt.Dispose();
            }
        }

        /// <summary>
        /// Inserts RFQs for an existing note master against the requested price providers by
        /// passing a one-row UDT_RFQ_Data table to DB_InsertRFQsForMappedPP. When NoteMasterID is
        /// empty, or no RFQ IDs come back, the returned RFQDetails carries "Unable to generate
        /// RFQs" instead of an exception being thrown.
        /// </summary>
        public RFQDetails InsertRFQsFromNotematerIntersection(RFQdata rfqdata)
        {
            DataTable dt = new DataTable("UDT_RFQ_Data");
            RFQDetails response = new RFQDetails();
            // Created outside the try, so an exception from this constructor is not logged or
            // wrapped here.
            objDB_ProductCreationWrapper = new DB_ProductCreationWrapper(oLogger);
            try
            {
                oLogger.LogDebugMessage("START: InsertRFQsFromNotematerIntersection");
                if (rfqdata.NoteMasterID != "")
                {
                    // The columns are added by name only, so each one is a string column and every
                    // value below is stored as a string.
                    dt.Columns.Add("NoteMasterID");
                    dt.Columns.Add("SolveFor");
                    dt.Columns.Add("ProductVariation");
                    dt.Columns.Add("MessageID");
                    dt.Columns.Add("BuySideQuoteRequestID");
                    dt.Columns.Add("FIXSessionID");
                    dt.Columns.Add("ExternalQuoteID");
                    dt.Rows.Add();
                    dt.Rows[0]["NoteMasterID"] = Convert.ToString(rfqdata.NoteMasterID);
                    dt.Rows[0]["SolveFor"] = rfqdata.solveFor;
                    dt.Rows[0]["ProductVariation"] = rfqdata.subTemplateCode;
                    // MessageID is always sent empty from this method.
                    dt.Rows[0]["MessageID"] = "";
                    dt.Rows[0]["BuySideQuoteRequestID"] = rfqdata.buySideQuoteRequestID;
                    dt.Rows[0]["FIXSessionID"] = rfqdata.FIXSessionID;
                    dt.Rows[0]["ExternalQuoteID"] = rfqdata.ExternalQuoteID;
                    response = objDB_ProductCreationWrapper.DB_InsertRFQsForMappedPP(dt, rfqdata.loginID, rfqdata.PriceProviders);
                    // The caller's NoteMasterID replaces whatever value the database call put in
                    // the response.
                    response.NoteMasterID = rfqdata.NoteMasterID;
                    // A null or empty csvRfqIds is treated as no RFQ having been created.
                    if (String.IsNullOrEmpty(response.csvRfqIds))
                    {
                        response.ErrorMessage = "Unable to generate RFQs";
                    }
                }
                else
                {
                    response.csvRfqIds = "";
                    response.ErrorMessage = "Unable to generate RFQs";
                }
                return response;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message.ToString());
                throw new PelroRioServiceException(ex, "InsertRFQsFromNotematerIntersection()");
            }
            finally
            {
                oLogger.LogDebugMessage("END: InsertRFQsFromNotematerIntersection");
                // Clearing the local variable here does not change the object already chosen by
                // return, so callers still receive it.
                response = null;
            }
        }


        /// <summary>
        /// Works in two stages. First it creates the note master through InsertRFQs, then copies
        /// the NoteMasterID and the request fields into an RFQdata and calls
        /// InsertRFQsFromNotematerIntersection. Failures that are handled rather than thrown come
        /// back in ErrorMessage.
        /// </summary>
        public RFQDetails GenearteNoteMasterAndInsertRFQs(NMRFQdata nmrfqdata)
        {
            RFQdata rfqdata = new RFQdata();
            RFQDetails response = new RFQDetails();
            ProductDetailsResponse[] objResponse = new ProductDetailsResponse[1];
            oLogger.LogDebugMessage("START: GenearteNoteMasterAndInsertRFQs");
            try
            {
                objResponse = InsertRFQs(nmrfqdata.XMLString, nmrfqdata.TemplateCode, nmrfqdata.SubTempalateCode, nmrfqdata.HedgingType, nmrfqdata.UserID, nmrfqdata.buyerEntityID);
                // A null or empty result stops before the RFQ stage. These early returns leave the
                // first try, which has no finally, so no END line is logged for them.
                if (objResponse == null)
                {
                    oLogger.LogErrorMessage("Notemaster generation Unsuccessful: Null Response from SaveUCP");
                    response.ErrorMessage = "Notemaster generation Unsuccessful";
                    return response;
                }
                else if (objResponse.Length < 1)
                {
                    oLogger.LogErrorMessage("Notemaster generation Unsuccessful: objResponse Length = 0  from SaveUCP");
                    response.ErrorMessage = "Notemaster generation Unsuccessful";
                    return response;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("NoteMasterID Generation Failed!" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "GenearteNoteMasterAndInsertRFQs()");
            }
            // This is a separate try so that exceptions from the RFQ stage are logged as RFQ
            // insertion errors, not as note master generation errors.
            try
            {
                // A NoteMasterID of 0 is treated as no note master, and SaveUCP's WarningMessage
                // is returned as the error instead.
                if (objResponse[0].NoteMasterID != 0)
                {
                    oLogger.LogDebugMessage("NoteMaster ID Generated Successfully: " + objResponse[0].NoteMasterID.ToString());
                    rfqdata.NoteMasterID = objResponse[0].NoteMasterID.ToString();
                    rfqdata.solveFor = nmrfqdata.solveFor;
                    rfqdata.subTemplateCode = nmrfqdata.SubTempalateCode;
                    rfqdata.loginID = nmrfqdata.UserID;
                    rfqdata.PriceProviders = nmrfqdata.PriceProviders;
                    rfqdata.buyerEntityID = nmrfqdata.buyerEntityID;
                    rfqdata.buySideQuoteRequestID = nmrfqdata.buySideQuoteRequestID;
                    rfqdata.FIXSessionID = nmrfqdata.FIXSessionID;
                    rfqdata.ExternalQuoteID = nmrfqdata.ExternalQuoteID;
                    response = InsertRFQsFromNotematerIntersection(rfqdata);
                    // When no IDs were produced, any ErrorMessage set by the callee is overwritten
                    // with "RFQ Insertion FAILED".
                    if (!String.IsNullOrEmpty(response.csvRfqIds))
                    {
                        oLogger.LogDebugMessage("RFQ Inserted Successfully: " + response.csvRfqIds);
                    }
                    else
                    {
                        oLogger.LogErrorMessage("RFQ Insertion FAILED:");
                        response.ErrorMessage = "RFQ Insertion FAILED";
                    }
                }
                else
                {
                    response.ErrorMessage = objResponse[0].WarningMessage.ToString();
                }
                return response;
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Inserting RFQ! " + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "GenearteNoteMasterAndInsertRFQs()");
            }
            finally
            {
                rfqdata = null;
                response = null;
                objResponse = null;
                oLogger.LogDebugMessage("END: GenearteNoteMasterAndInsertRFQs");
            }
        }
        /// <summary>
        /// Turns a quote into an order in three steps. It finds the note master for
        /// nmrfqdata.QuoteID, updates it through SaveUCP with action UPDATE, then creates a ticket
        /// with DB_SOLAR_InsertTicket. Unless an exception is thrown, the result is a non-null
        /// OrderDetailsOutput whose WarningMessage is empty on success and otherwise holds
        /// SaveUCP's warning or a generic message.
        /// </summary>
        public OrderDetailsOutput insertOrderDetailsAndPlaceOrder(NMRFQdata nmrfqdata)
        {
            OrderDetailsOutput orderInfo = null;
            string nModelNoteID = string.Empty;
            try
            {
                oLogger.LogDebugMessage("START: insertOrderDetailsAndPlaceOrder");
                objDB_ProductCreationWrapper = new DB_ProductCreationWrapper(oLogger);
                //Fetch Notemasterid for RFQ
                nModelNoteID = objDB_ProductCreationWrapper.DB_FetchNotemasterIdfromRFQId(nmrfqdata.QuoteID);
                ProductDetailsResponse[] objResponse;
                UCP_UCPCTL objPCIntegration = new UCP_UCPCTL();
                if (!string.IsNullOrEmpty(nModelNoteID))
                {
                    orderInfo = new OrderDetailsOutput();
                    // The existing note master ID is passed here instead of -1, so SaveUCP updates
                    // that record.
                    objResponse = objPCIntegration.SaveUCP(nmrfqdata.XMLString, nmrfqdata.UserID, nmrfqdata.TemplateCode, "UPDATE", nModelNoteID, "UDFMET", "");
                    if (objResponse != null)
                    {
                        if (objResponse.Length != 0)
                        {
                            // An empty WarningMessage is taken as success. Any other value,
                            // including null, is passed back to the caller and no ticket is
                            // created.
                            if (objResponse[0].WarningMessage != "")
                            {
                                orderInfo.WarningMessage = objResponse[0].WarningMessage;
                                oLogger.LogErrorMessage("Error while calling SaveUCP : " + objResponse[0].WarningMessage);
                            }
                            else
                            {
                                // long.Parse throws FormatException for a non-numeric note master
                                // ID, and the outer catch wraps it.
                                string noteDealId = objDB_ProductCreationWrapper.DB_SOLAR_InsertTicket(long.Parse(nModelNoteID), nmrfqdata.UserID);
                                if (!string.IsNullOrEmpty(noteDealId))
                                {
                                    orderInfo.NoteDealID = noteDealId;
                                    // RFQID echoes the input QuoteID so the caller can match the
                                    // deal to its quote.
                                    orderInfo.RFQID = nmrfqdata.QuoteID;
                                    orderInfo.WarningMessage = string.Empty;
                                    oLogger.LogInformationMessage("Note_Deal_id: " + orderInfo.NoteDealID + " generated successfully");
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("Note_Deal_id is null or blank");
                                    orderInfo.WarningMessage = "Error occurred while processing";
                                }
                            }
                        }
                        else
                        {
                            oLogger.LogErrorMessage("objResponse is null or blank");
                            orderInfo.WarningMessage = "Error occurred while processing";
                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage("objResponse is null or blank");
                        orderInfo.WarningMessage = "Error occurred while processing";
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("NotemasterId is null or blank");
                    orderInfo = new OrderDetailsOutput();
                    orderInfo.WarningMessage = "Error occurred while processing";
                }
                return orderInfo;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("ERROR: insertOrderDetailsAndPlaceOrder FAILED: " + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "insertOrderDetailsAndPlaceOrder()");
            }finally
            {
                objDB_ProductCreationWrapper= null;
            }
        }

        /// <summary>
        /// Returns true immediately when DB_CheckIfTermsheetExists finds a termsheet for the RFQ.
        /// Otherwise it reads the button codes configured under RESTAPI_IndTSButtons and returns
        /// the result of the RFQ workflow procedure. It returns false when the codes are missing or
        /// empty.
        /// </summary>
        public bool processIndicativeTermsheetRequest(string Login_ID, string RFQID, string Product_Code)
        {

            DataTable buttonCodesInfo = null;
            string sRFQWorkflowButtoncode = string.Empty;
            string sDocumentWorkflowButtoncode = string.Empty;
            try
            {
                objDB_ProductCreationWrapper = new DB_ProductCreationWrapper(oLogger);
                if (!objDB_ProductCreationWrapper.DB_CheckIfTermsheetExists(RFQID))
                {
                    buttonCodesInfo = objDB_ProductCreationWrapper.DB_GetCommonDataIndTS("RESTAPI_IndTSButtons");
                    if (buttonCodesInfo != null && buttonCodesInfo.Rows.Count > 0)
                    {
                        // Each Select takes the first row whose Misc1 matches and reads its first
                        // column. When no row matches, indexing [0] throws and the catch wraps the
                        // exception.
                        sRFQWorkflowButtoncode = buttonCodesInfo.Select("Misc1='RFQWorkflow'")[0][0].ToString();
                        sDocumentWorkflowButtoncode = buttonCodesInfo.Select("Misc1='DocumentWorkflow'")[0][0].ToString();
                        oLogger.LogDebugMessage("RFQ Workflow Button Code: " + sRFQWorkflowButtoncode);
                        oLogger.LogDebugMessage("Document Workflow Button Code: " + sDocumentWorkflowButtoncode);
                        // Both codes must be non-empty, although only the RFQ workflow code is
                        // passed to the procedure.
                        if (!string.IsNullOrEmpty(sRFQWorkflowButtoncode) && !string.IsNullOrEmpty(sDocumentWorkflowButtoncode))
                        {
                            return objDB_ProductCreationWrapper.DB_ExecuteButtonCodeIndTSRFQWorkflowSP(sRFQWorkflowButtoncode, RFQID, Login_ID);
                        }
                    }
                }
                else
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("ERROR: processIndicativeTermsheetRequest FAILED" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "processIndicativeTermsheetRequest()");
            }
            finally
            {
                objDB_ProductCreationWrapper = null;
                buttonCodesInfo = null;
            }
        }

        /// <summary>
        /// Reports whether a KID already exists for the RFQ; the method only checks and starts no
        /// other work.
        /// </summary>
        public bool processKIDRequest(string Login_ID, string RFQID, string Product_Code)
        {
            try
            {
                objDB_ProductCreationWrapper = new DB_ProductCreationWrapper(oLogger);
                if (!objDB_ProductCreationWrapper.DB_CheckIfKIDExists(RFQID))
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("ERROR: processIndicativeTermsheetRequest FAILED" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "processIndicativeTermsheetRequest()");
            }
            finally
            {
                objDB_ProductCreationWrapper = null;
            }
        }
    }
}
