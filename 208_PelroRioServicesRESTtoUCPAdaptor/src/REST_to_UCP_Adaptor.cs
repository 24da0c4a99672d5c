/*
 * Turns JSON requests from an external REST caller into calls on a product-creation wrapper and a
 * database layer, then builds the reply by filling in a response template that the caller
 * supplies. Each public entry point follows the same path. It creates a fresh event logger and
 * parses the JSON into a dictionary. It checks the keys it needs, returning a FAILED JSON string
 * for a bad field, and confirms that the quote belongs to App_UID. Then it does its action and
 * passes the template to ParseResponse. ParseResponse finds bracketed tags, classifies them, looks
 * up their datatypes and values for the deal held in DealNo, formats them and writes them back
 * into the text. All per-request state lives in instance fields (oLogger, DealNo, Type,
 * Product_CodeFromParameter, the tag table and a cache of function results), so two requests
 * running at once on one instance would share it.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using PelroRio.Services.ProductCreationWrapper;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Globalization;
using PelroRio.Services.JSONTransformer;

namespace PelroRio.Services.REST_to_UCP_Adaptor
{
    /// <summary>
    /// Derived class of the interface
    /// </summary>
    public class REST_to_UCP_Adaptor : IREST_to_UCP_Adaptor
    {

        /// <summary>
        /// Working table of template tags for the current render, with one row per distinct tag and
        /// six untyped text columns: the tag as written, its bare name, its datatype, its final
        /// value, its formatting value and its unformatted value. ParseResponse creates a new table
        /// on each call and RemoveDuplicateTags swaps in another, so a reference to an older
        /// instance goes stale.
        /// </summary>
        private DataTable dtTagValueInfo = new DataTable();
        /// <summary>
        /// Event logger for the current request. Nearly every method writes through it without a
        /// null check, so InternalLogger must run first; every public entry point calls it at the
        /// start, and a nested call to RestToUCPAdaptor replaces it with a new logger.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// ProductName read from the request JSON in RestToUCPAdaptor. It is used as the template
        /// and sub-template code for the product wrapper and written to API staging. No other entry
        /// point sets it, so it keeps whatever value the last RestToUCPAdaptor call on this
        /// instance left.
        /// </summary>
        private string ProductCode = String.Empty;
        /// <summary>
        /// Tag datatypes that are computed rather than read from a column. ParseResponse fills it
        /// once per instance and later renders reuse it. GetTagsSql and EvaluateUdfTags call
        /// Contains on it, so it must be set before GetTagValues runs.
        /// </summary>
        private List<string> LstUdfTypes;

        /// <summary>
        /// Product code passed in by the caller. Every entry point that renders a template sets it
        /// before ParseResponse, because GetTagValues passes it together with DealNo to the
        /// deal-info query.
        /// </summary>
        private string Product_CodeFromParameter = String.Empty;
        /// <summary>
        /// Group-separator pattern for the integer part of numeric tags. With only '#'
        /// placeholders, .NET custom formatting takes the group size from the culture (1234567
        /// becomes "1,234,567" under en-US) and prints zero as an empty string. That is why
        /// GetFormattedIntegerPart returns "0" without formatting it.
        /// </summary>
        private const string FileGenNumberFormat = "###,###,####,###";
        /// <summary>
        /// Cache of function results, one DataTable per function name. CheckIfFunctionExists
        /// creates the DataSet on first use and the database call in EvaluateFunction fills it.
        /// Lookups go by function name only and the cache lives as long as the instance, so every
        /// FUNCTION tag that names the same function reads the same first row.
        /// </summary>
        private DataSet FunctionDtSet;
        /// <summary>
        /// RFQ or quote ID the current template is rendered for. RestToUCPAdaptor takes the first
        /// created RFQ ID, the quote and document methods take QuoteId, and the ticket methods take
        /// the RFQ ID found for the ticket. GetTagValues and EvaluateFunction query with it, so it
        /// must be set before ParseResponse.
        /// </summary>
        private string DealNo;
        /// <summary>
        /// Extra key passed to the function-data query in EvaluateFunction. PlaceOrder sets it to
        /// the new note deal ID and the ticket methods set it to the ticket ID. Those methods set
        /// it to null in their finally blocks, so after any of them it is null rather than the
        /// initial empty string.
        /// </summary>
        private string Type = String.Empty;

        /// <summary>
        /// Direction names used as text keys. ExternalAPIFormatRequest and
        /// ParseResponseInClientFormat pass Request or SyncFail through ToString to the API-mapping
        /// lookup, so renaming a member changes the value sent to the database.
        /// </summary>
        public enum MessageDirections
        {
            Request,
            Response,
            SolveFor,
            SyncFail
        }
        /// <summary>
        /// Also passed as text through ToString; RFQ is the message type given to the API-mapping
        /// lookup in this class.
        /// </summary>
        public enum MessageType
        {
            RFQ,
            Order,
            Termsheet
        }
        /// <summary>
        /// Builds the event-scoped logger and stores it in oLogger. Any failure is rethrown as
        /// PelroRioServiceException, so a call with no logger never continues.
        /// </summary>
        private void InternalLogger(string Product_Code, string Event_Code, string App_UID, string Deal_No)
        {
            CommonLogger objLogger = new CommonLogger();

            try
            {
                objLogger = new CommonLogger();

                // Every later step of the request logs through the field set here, and the
                // database clients are built with it, so this assignment has to happen before any
                // other method of the class runs.
                oLogger = objLogger.GetEventDrivenLogger(Product_Code, Event_Code, App_UID, Deal_No, "");//Pass Custom Name notes/logid/any value HERE

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);

            }
            finally
            {
                objLogger = null;
            }
        }

        /// <summary>
        /// Adaptor Method
        /// </summary>
        /// <param name="responseJSON"></param>
        /// <param name="DealRef"></param>
        /// <param name="Product_Code"></param>
        /// <param name="Template_Code"></param>
        /// <param name="Event_Code"></param>
        /// <param name="UCP_Template_Id"></param>
        /// <param name="App_UID"></param>
        /// <param name="Entity_Id"></param>
        /// <returns></returns>
        public string RestToUCPAdaptor(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id,string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string UCP_UID = String.Empty;
            string responseContent = String.Empty;
            string BuysideRFQID = String.Empty;
            string OBOClientName = String.Empty;
            string solveFor = String.Empty;
            ProductCreationWrapper.ProductCreationWrapper obj = null;
            NMRFQdata NMRFQdata;
            RFQDetails response;
            DB_REST_to_UCP_Adaptor objdbclient;
            try
            {
                // The logger comes first because the database client on the next line is built
                // with it, and every validation failure below logs before it returns.
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                objdbclient = new DB_REST_to_UCP_Adaptor(oLogger);
                // Stored on the instance for GetTagValues, which queries tag values by DealNo and
                // this code when the response template is rendered.
                Product_CodeFromParameter = Product_Code;
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("Quote Request Received: " + responseJSON);
                // JavaScriptSerializer returns a Dictionary<string, object> for a JSON object. A
                // top-level array fails the cast and a body that is not JSON fails the parse; the
                // catch below turns either into a service exception, not a FAILED string.
                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;

                // Each required key gets the same three-way check: a missing key or a JSON null
                // gives "not found", an empty string gives "Invalid", and anything else is kept as
                // text. For example, {"ProductName":""} returns the Invalid ProductName message
                // and stops here before any database work.
                if (dictionary.ContainsKey("ProductName"))
                {
                    if (dictionary["ProductName"] == null)
                    {
                        oLogger.LogErrorMessage("RestToUCPAdaptor: ProductName not found.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"ProductName not found.\"}";
                    }
                    if (dictionary["ProductName"].ToString() == "")
                    {
                        oLogger.LogErrorMessage("RestToUCPAdaptor: Invalid ProductName.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"Invalid ProductName. \"}";
                    }
                    else
                    {
                        ProductCode = dictionary["ProductName"].ToString();
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("RestToUCPAdaptor: ProductName not found.");
                    return "{\"Status\": \"FAILED\", \"Message\": \"ProductName not found.\"}";
                }
                // SolveFor is required but its value is not checked against any list; it is copied
                // unchanged to the RFQ data as the solve-for field.
                if (dictionary.ContainsKey("SolveFor"))
                {
                    if (dictionary["SolveFor"] == null)
                    {
                        oLogger.LogErrorMessage("RestToUCPAdaptor: SolveFor not found.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"SolveFor not found.\"}";
                    }
                    if (dictionary["SolveFor"].ToString() == "")
                    {
                        oLogger.LogErrorMessage("RestToUCPAdaptor: Invalid SolveFor.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"Invalid SolveFor.\"}";
                    }
                    else
                    {
                        solveFor = dictionary["SolveFor"].ToString();
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("RestToUCPAdaptor: SolveFor not found.");
                    return "{\"Status\": \"FAILED\", \"Message\": \"SolveFor not found.\"}";
                }
                // BuysideRFQID is required and becomes the buy-side quote request ID on the RFQ
                // data. The same not-found and invalid checks apply as for ProductName.
                if (dictionary.ContainsKey("BuysideRFQID"))
                {
                    if (dictionary["BuysideRFQID"] == null)
                    {
                        oLogger.LogErrorMessage("RestToUCPAdaptor: BuysideRFQID not found.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"BuysideRFQID not found.\"}";
                    }
                    if (dictionary["BuysideRFQID"].ToString() == "")
                    {
                        oLogger.LogErrorMessage("RestToUCPAdaptor: Invalid  BuysideRFQID.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"Invalid BuysideRFQID.\"}";
                    }
                    else
                    {
                        BuysideRFQID = dictionary["BuysideRFQID"].ToString();
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("RestToUCPAdaptor: BuysideRFQID not found.");
                    return "{\"Status\": \"FAILED\", \"Message\": \"BuysideRFQID not found.\"}";
                }
                // OBOClientName is optional. When the key is absent it defaults to App_UID, so the
                // equality check below passes. When the key is present, a JSON null or an empty
                // value fails before the comparison.
                if (dictionary.ContainsKey("OBOClientName"))
                {
                    if (dictionary["OBOClientName"] == null)
                    {
                        oLogger.LogErrorMessage("RestToUCPAdaptor: OBOClientName not found.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"OBOClientName not found.\"}";
                    }
                    if (dictionary["OBOClientName"].ToString() == "")
                    {
                        oLogger.LogErrorMessage("RestToUCPAdaptor: Invalid OBOClientName.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"Invalid OBOClientName.\"}";
                    }
                    else
                    {
                        OBOClientName = dictionary["OBOClientName"].ToString();
                    }
                }
                else
                {
                    OBOClientName = App_UID;
                }
                // The on-behalf-of name must equal the calling application's ID exactly, compared
                // ordinally and case-sensitively, so a request can only act for its own App_UID.
                if (OBOClientName != App_UID)
                {
                    oLogger.LogErrorMessage("RestToUCPAdaptor: Invalid OBOClientName!!");
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid OBOClientName \"}";
                }

                // The user is found by the on-behalf-of name and the entity. An empty result skips
                // RFQ creation, but the method still goes on to the staging writes further down.
                string userId = GetUserIDFromAPICompIDMap(OBOClientName, Entity_Id);
                oLogger.LogDebugMessage("UserID:" + userId);
                if (!String.IsNullOrEmpty(userId))
                {
                    //Create XML
                    XDocument xDoc = XDocument.Load(System.Runtime.Serialization.Json.JsonReaderWriterFactory.CreateJsonReader(System.Text.Encoding.ASCII.GetBytes(responseJSON), new System.Xml.XmlDictionaryReaderQuotas()));
                    // The JSON reader maps an object to <root type="object"> with one child per
                    // key, each carrying a type attribute. For example,
                    // {"ProductName":"X","Notional":5} becomes <root type="object"><ProductName
                    // type="string">X</ProductName><Notional type="number">5</Notional></root>.
                    // Stripping the string, object and number attributes, the root tags and CRLF
                    // leaves bare sibling elements, while boolean, null and array members keep
                    // their type attributes. The input is encoded as ASCII, so non-ASCII
                    // characters reach the reader as '?'.
                    string modxml = xDoc.ToString().Replace(" type=\"string\"", "").Replace(" type=\"object\"", "").Replace(" type=\"number\"", "").Replace("<root>", "").Replace("</root>", "").Replace(Constants.vbCrLf, "");
                    // The name was defaulted rather than sent, so it is appended as its own
                    // element and the wrapper always gets an OBOClientName.
                    if (xDoc.Root.Element("OBOClientName") == null)
                    {
                        modxml = modxml + "<OBOClientName>" + App_UID + "</OBOClientName>";
                    }
                    // Marks the request source, then wraps everything in a QuoteRequest root,
                    // giving
                    // <QuoteRequest><ProductName>X</ProductName>...<OBOClientName>...</OBOClientName><InputRFQSource>API</InputRFQSource></QuoteRequest>.
                    modxml = modxml + "<InputRFQSource>API</InputRFQSource>";
                    modxml = "<QuoteRequest>" + modxml + "</QuoteRequest>";
                    oLogger.LogDebugMessage("XML:" + modxml);

                    obj = new ProductCreationWrapper.ProductCreationWrapper();
                    NMRFQdata = new NMRFQdata();
                    response = new RFQDetails();

                    NMRFQdata.XMLString = modxml.ToString();
                    // The request's product name serves as both template and sub-template code.
                    // Hedging type and price provider are fixed literals for every RFQ created
                    // through this path.
                    NMRFQdata.TemplateCode = ProductCode;
                    NMRFQdata.SubTempalateCode = ProductCode;
                    NMRFQdata.HedgingType = "PRODUCT";
                    NMRFQdata.UserID = userId;
                    NMRFQdata.solveFor = solveFor;
                    NMRFQdata.PriceProviders = "DORNETEC";

                    // The entity and the buy-side ID link the RFQ back to the caller. The FIX
                    // session and external quote IDs are left empty.
                    NMRFQdata.buyerEntityID = Entity_Id;
                    NMRFQdata.buySideQuoteRequestID = BuysideRFQID;
                    NMRFQdata.FIXSessionID = "";
                    NMRFQdata.ExternalQuoteID = "";
                    NMRFQdata.SubTempalateCode = ProductCode;
                    // Creates the note master and RFQs from the data above. An empty ErrorMessage
                    // means success, and csvRfqIds then holds the created RFQ IDs separated by
                    // commas.
                    response = obj.GenearteNoteMasterAndInsertRFQs(NMRFQdata);
                    if (string.IsNullOrEmpty(response.ErrorMessage))
                    {
                        // Only the first RFQ ID is kept: "101,102" gives DealNo "101".
                        // ParseResponse and both staging writes use this value.
                        this.DealNo = response.csvRfqIds.Split(',')[0];
                        oLogger.LogDebugMessage("NoteMasterID:" + response.NoteMasterID);
                        oLogger.LogDebugMessage("RFQID:" + DealNo);
                        string responseStaticTemplateContent;
                        responseStaticTemplateContent = responseTemplateContent;
                        oLogger.LogInformationMessage("Response Template Content:" + responseTemplateContent);
                        // Renders the caller's template against the new RFQ; the filled template
                        // is the success body.
                        responseContent = ParseResponse(responseStaticTemplateContent);
                        oLogger.LogInformationMessage("Output response:" + responseContent);
                    }
                    else
                    {
                        // The wrapper's error text is returned inside a FAILED message. This
                        // return comes before the staging writes, so a failed RFQ creation leaves
                        // no staging row from this call.
                        return "{\"Status\": \"FAILED\", \"Message\": \"" + response.ErrorMessage + "\"}";
                    }
                }
                else
                {
                    // No mapped user gives a generic FAILED reply. Execution still continues to
                    // the staging insert and update, with an empty user and a DealNo that this
                    // call did not set.
                    oLogger.LogErrorMessage("RestToUCPAdaptor: UserID not found!!");
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"Error occurred while processing \"}";
                }
                //Insert to staging
                objdbclient.DB_Insert_Into_API_Staging(responseJSON, Event_Code, App_UID, Template_Code, userId, ProductCode, OBOClientName, DealNo, "UCP");
                //Update Staging
                if (objdbclient.DB_Update_Into_API_Staging(UCPTokenId, DealNo, userId, OBOClientName, Product_Code))
                    oLogger.LogInformationMessage("API staging Table Updated for RFQID: " + DealNo);
                // UCPTokenId names the staging record to update. ExternalAPIFormatRequest passes
                // the ID it got from its own staging insert, so both writes reach the same row.
                oLogger.LogInformationMessage("API Staging ID:" + UCPTokenId + " and RFQ ID:" + DealNo);
                return responseContent;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                // Every failure reaches the caller as PelroRioServiceException. Only validation
                // failures come back as a FAILED JSON string.
                throw new PelroRioServiceException(ex, "RestToUCPAdaptor()");
            }
            finally
            {
                // Clears locals only. The instance fields DealNo, ProductCode and the tag table
                // keep this request's values.
                response = null;
                NMRFQdata = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Maps an on-behalf-of name and an entity to a user ID through the database layer. Callers
        /// treat an empty result as no mapping. Database errors are logged and wrapped in the
        /// service exception with this method's name.
        /// </summary>
        private string GetUserIDFromAPICompIDMap(string OnBehalfOf, string EntityID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_REST_to_UCP_Adaptor obj = new DB_REST_to_UCP_Adaptor(oLogger);
                return obj.DB_GetUserIDFromAPICompIDMap(OnBehalfOf, EntityID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetUserIDFromAPICompIDMap()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Parse Response fromt the From UCPRestTemplatesContent and returns the response with tags evaluated
        /// </summary>
        /// <param name="strResponse"></param>
        private string ParseResponse(string strResponse)
        {
            // Matches a '[' and then everything up to the first ']', so tags cannot nest: "[A[B]]"
            // gives the match "[A[B]" and leaves the last ']' in the text. Any bracketed JSON
            // inside the template is also picked up as a tag.
            string tagPattern = @"\[[^\]]*\]";
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                //*****defining dtTagValueInfo columns
                dtTagValueInfo = new DataTable();
                // All six columns are untyped strings. Their order matters, because
                // InsertTagValuesinTagsDt reads the bare name by position 1.
                dtTagValueInfo.Columns.Add("TAGS");
                dtTagValueInfo.Columns.Add("TAGS_WITHOUT_BRACKETS");
                dtTagValueInfo.Columns.Add("TAGS_DATATYPE");
                dtTagValueInfo.Columns.Add("TAG_VALUE");
                dtTagValueInfo.Columns.Add("TAG_FORMATTING_VALUE");
                dtTagValueInfo.Columns.Add("TAG_VALUE_WITHOUT_FORMATTING");

                // Extracting Tags
                //*****Fetching all Tags between [] brackets
                foreach (Match matchItem in Regex.Matches(strResponse, tagPattern, RegexOptions.Multiline))
                {
                    // A match from a pattern with no groups has exactly one capture, the whole
                    // match, so this inner loop runs once for each tag occurrence in the template.
                    foreach (Capture capItem in matchItem.Captures)
                    {
                        // Text starting with "[{", such as a JSON array of objects in the
                        // template, keeps its brackets in the bare name and so can never equal a
                        // column name. Every other tag has all '[' and ']' removed before the '$'
                        // cut.
                        if (capItem.Value.StartsWith("[{"))
                        {
                            DataRow newDtRow;
                            newDtRow = dtTagValueInfo.NewRow();
                            newDtRow["TAGS"] = capItem.Value.Trim();
                            //*****To Check for Tags with Same name but different format and putting them in new column this way we can later extact multiple tags at once.
                            newDtRow["TAGS_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(capItem.Value);
                            dtTagValueInfo.Rows.Add(newDtRow);
                        }
                        else
                        {
                            DataRow newDtRow = dtTagValueInfo.NewRow();
                            newDtRow["TAGS"] = capItem.Value.Trim();
                            // The bare name is cut at the first '$'. "[ER_Price$2]" keeps the tag
                            // text "[ER_Price$2]" and gets the bare name "ER_Price", so tags that
                            // differ only after '$' share one name and one database column.
                            newDtRow["TAGS_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(capItem.Value.Replace("[", "").Replace("]", "").Trim());
                            dtTagValueInfo.Rows.Add(newDtRow);
                        }
                    }
                }
                // Classifies tags, merges duplicate rows and fills datatype and formatting from
                // the database. This must come before GetTagValues, which only queries rows that
                // got a non-UDF datatype here.
                GetTagsDataType();              // Sets the Datatype of each tag from the Databse
                // The list is built on the first render of this instance and reused after that. It
                // must exist before GetTagValues, whose SQL builder calls Contains on it.
                if (LstUdfTypes == null)
                {
                    // Creating all UDF Type list
                    LstUdfTypes = GetTagPrefixList();
                }
                GetTagValues();                 // Get Tag values from database possibly static Tags and in case of Date and Number will also format themas per instructions in query
                oLogger.LogDebugMessage("Evaluate Function,Formula,Formatting etc ");
                // Formats the database values and then computes the UDF tags. Both steps rely on
                // TAG_VALUE having been filled by GetTagValues just before.
                EvaluateUdfTags();
                
                // Every occurrence of each tag text is replaced, compared case-sensitively. Tags
                // without a value become empty text, because clearValuesRows sets "" and
                // Convert.ToString turns DBNull into "". Member rows carry "<name>" as their tag
                // text, so they only change the template where that exact text appears.
                foreach (DataRow eachRow in dtTagValueInfo.Rows)
                    strResponse = Strings.Replace(strResponse, eachRow["TAGS"].ToString(), Convert.ToString(eachRow["TAG_VALUE"]), 1, -1, CompareMethod.Binary);
                return strResponse;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "ParseResponse()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Evaluates all the Udf(User Defined Tags)
        /// </summary>
        private void GetTagsDataType()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Order matters. Classification sets UDF datatypes and adds member rows, so two
                // formulas that use the same column add two identical rows. Deduplication then
                // merges identical rows. Only then are the remaining names sent to the datatype
                // lookup, which skips rows already typed as UDF.
                GetUdfTagDataType();
                RemoveDuplicateTags();
                GetTagDatatypeFromDb();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetTagsDataType()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Replaces the table with the distinct rows of its default view, comparing all six
        /// columns. At this point only the tag text, bare name and datatype are filled. So "[ER_X]"
        /// written twice collapses to one row, while "[ER_X$2]" and "[ER_X]" stay as two rows with
        /// the same bare name. Either way every occurrence is still replaced later, because the
        /// replace step handles all matches.
        /// </summary>
        private void RemoveDuplicateTags()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dtTagValueInfo = dtTagValueInfo.DefaultView.ToTable(true);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "RemoveDuplicateTags()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the text before the first '$', or the whole string when there is no '$'. For
        /// example, "ER_Rate$4" gives "ER_Rate". This is how format variants of one tag map to a
        /// single column name.
        /// </summary>
        private string CheckifSameTagwithDiffFormat(string tagValue)
        {
            string[] ArrayTagformatting = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                ArrayTagformatting = tagValue.Split('$');
                if (ArrayTagformatting.Length > 0)
                {
                    return ArrayTagformatting[0];
                }
                else
                {
                    return tagValue;
                }
            }
            catch (Exception x)
            {
                oLogger.LogErrorMessage(x.Message);
                throw new PelroRioServiceException(x, "CheckifSameTagwithDiffFormat()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Copies values from row 0 of the deal query result into the tag table; only that first
        /// row is ever read. A row whose bare name is not a result column keeps the empty value
        /// from clearValuesRows. The exception is IF and UPPER member rows, which take their own
        /// name as their value.
        /// </summary>
        private void InsertTagValuesinTagsDt(DataTable ioRecData)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Resets every value to "" first, so nothing from an earlier fill of the same
                // table survives into this one.
                clearValuesRows();
                foreach (DataRow item in dtTagValueInfo.Rows)
                {
                    //*****Checking if Resulting Data table has a column name same as the TAG value. If it has, we are assigning it to new column of dtTagValue for later formatting purposes.
                    //*****Special tags like IFMember etc have ":" etc which wont match with datacolumn..hence checking if tags are static.
                    if (ioRecData.Columns[item["TAGS_WITHOUT_BRACKETS"].ToString()] != null)
                    {
                        // The DataColumnCollection name indexer can find a column whose name
                        // differs only in case. This exact comparison keeps just the columns whose
                        // name matches the tag exactly, which the AS aliases built by GetTagsSql
                        // provide.
                        if (ioRecData.Columns[item["TAGS_WITHOUT_BRACKETS"].ToString()].ColumnName == item["TAGS_WITHOUT_BRACKETS"].ToString())
                        {
                            // item[1] is the TAGS_WITHOUT_BRACKETS column by position. The raw
                            // value is also stored as the unformatted copy before any formatting
                            // changes TAG_VALUE.
                            item["Tag_Value"] = ioRecData.Rows[0][item[1].ToString()];
                            item["TAG_VALUE_WITHOUT_FORMATTING"] = ioRecData.Rows[0][item[1].ToString()];
                        }
                    }
                    else if (item["Tags_DataType"]?.ToString() == "IFMEMBER" || item["Tags_DataType"]?.ToString() == "UPPERMEMBER")
                     {
                        // IFMEMBER and UPPERMEMBER are UDF types and are left out of the SQL, so
                        // these rows never get a column and store their own name instead.
                        // EvaluateUdfTags later recomputes every row whose datatype is in the UDF
                        // list, these rows included.
                        item["Tag_Value"] = item["TAGS_WITHOUT_BRACKETS"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "InsertTagValuesinTagsDt()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Sets TAG_VALUE to an empty string, not DBNull, on every row. FormatDbTagValues skips
        /// rows whose trimmed value is empty, so tags that got no value are never formatted.
        /// </summary>
        private void clearValuesRows()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                foreach (DataRow row in dtTagValueInfo.Rows)
                    (row)["TAG_VALUE"] = "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "clearValuesRows()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds the select list for the deal query from rows whose datatype came from the
        /// database: not a UDF type, not empty, and with an '_' in the bare name. The part before
        /// the first '_' is the table and the rest is the column, aliased back to the bare name;
        /// for example, ER_CashCurrency gives "ER.CashCurrency AS [ER_CashCurrency] ". Returns ""
        /// when no row qualifies.
        /// </summary>
        private string GetTagsSql()
        {
            string pSqlString = string.Empty;
            string columnName = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                //*****Creating Sql string of all tags which are not in LstUdf. Udf will be evaluated later.
                foreach (DataRow eachrow in dtTagValueInfo.Rows)
                {
                    columnName = eachrow["TAGS_WITHOUT_BRACKETS"].ToString();
                    if (!LstUdfTypes.Contains(Convert.ToString(eachrow["TAGS_DATATYPE"])) && !String.IsNullOrEmpty(Convert.ToString(eachrow["TAGS_DATATYPE"])) && eachrow["TAGS_WITHOUT_BRACKETS"].ToString().Contains("_"))

                    {
                        //*****Tables name will be before "_". Database should be have naming convention where tablename and "_" will be putuids. If tablename was followed by uuid then select would have given error
                        columnName = eachrow["TAGS_WITHOUT_BRACKETS"].ToString().Substring(0, eachrow["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_")) + "." + eachrow["Tags_withOut_Brackets"].ToString().Substring(eachrow["Tags_withOut_Brackets"].ToString().IndexOf("_") + 1, eachrow["Tags_withOut_Brackets"].ToString().Length - eachrow["Tags_withOut_Brackets"].ToString().IndexOf("_") - 1);
                        // Each item ends in " ," and the last comma is removed below, so two tags
                        // give "A.X AS [A_X] ,B.Y AS [B_Y] ". Two rows with the same bare name
                        // both add an item, and the same alias then appears twice.
                        pSqlString = pSqlString + columnName.ToString() + " AS [" + eachrow["TAGS_WITHOUT_BRACKETS"].ToString() + "] ,";
                    }
                }
                if (pSqlString.Length > 0)
                {
                    pSqlString = pSqlString.Remove(pSqlString.ToString().LastIndexOf(","), 1);
                }
                return pSqlString;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetTagsSql()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
       /// <summary>
       /// Evaluates all UDF tags like IF, FUNCTION, STOREDPROC, VIEW etc
       /// </summary>
        private void EvaluateUdfTags()
        {
            string liTagName = null;
            string liTagDataType = null;
            string liFileGenTagFormattingValue = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                FormatDbTagValues();                        // Formatting the non UDF tags as per the formatting value fetched from the PD_Tags_DataTypeMapping master table

                // Only rows whose trimmed datatype is in LstUdfTypes are evaluated, and
                // GetTagvalue returns text only for FUNCTION. Every other UDF row, including IF,
                // FORMULA, UPPER and the IF and UPPER member rows, ends with an empty value.
                foreach (DataRow eachUdf in dtTagValueInfo.Rows)
                {
                    if ((eachUdf != null))
                    {
                        liTagName = GetFormattedString(eachUdf["TAGS_WITHOUT_BRACKETS"]);
                        liFileGenTagFormattingValue = GetFormattedString(eachUdf["TAG_FORMATTING_VALUE"]);
                        liTagDataType = GetFormattedString(eachUdf["TAGS_DATATYPE"]);

                        if (LstUdfTypes.Contains(liTagDataType))
                        {
                            eachUdf["TAG_VALUE"] = GetTagvalue(liTagName, liTagDataType, liFileGenTagFormattingValue);
                            eachUdf.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "EvaluateUdfTags()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Parses the Tagname,Tagtype,Tagformatting value,also checks if FileGen tag is user specified
        /// </summary>
        /// <param name="FileGenTag"></param>
        /// <param name="FileGenTagDataType"></param>
        /// <param name="FileGenTagFormattingValue"></param>
        private string GetTagvalue(string FilegenTag, string FilegenTagDataType, string FileGenTagFormattingValue)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // FUNCTION is the only type with a branch here; any other type returns "". The tag
                // is passed by ref, but the '#'-to-':' rewrite made inside EvaluateFunction only
                // changes this method's own parameter.
                if (FilegenTagDataType == "FUNCTION")
                {
                    return EvaluateFunction(ref FilegenTag);
                }
                return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetTagvalue()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Resolves a tag of the form FUNCTION:name:column. "FUNCTION:MyFunc:MyCol" splits into
        /// three parts, and the result is row 0, column MyCol of the table named MyFunc. The
        /// database is called once per function name and the table is cached in FunctionDtSet. A
        /// wrong number of parts is logged and gives "", no data gives "", and a failed query also
        /// ends with "".
        /// </summary>
        private string EvaluateFunction(ref string functionTag)
        {
            string ReturnValue = null;
            string[] arryFunction = null;
            string functionName = string.Empty;
            string functionColumn = null;
            DB_REST_to_UCP_Adaptor dbObj = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                ReturnValue = "";
                // Nested tags write '#' where ':' would go, so "FUNCTION#MyFunc#MyCol" becomes
                // "FUNCTION:MyFunc:MyCol" before the split.
                ReplaceHashSymbolWithColonSymbol(ref functionTag);
                arryFunction = functionTag.Split(':');
                // Exactly three parts are needed. A name or column that contains ':' or '#' adds
                // parts and falls into the wrong-format branch.
                if (arryFunction.Length == 3)
                {
                    functionName = arryFunction[1].Trim();
                    functionColumn = arryFunction[2].Trim();
                    if (!CheckIfFunctionExists(functionName))
                    {
                        dbObj = new DB_REST_to_UCP_Adaptor(oLogger);
                        // The query gets the function name, DealNo and Type. On success the code
                        // reads a table with the function's name from FunctionDtSet, so the result
                        // must be stored under that name.
                        switch (dbObj.DB_GetFunctionDataFromDb(ref FunctionDtSet, functionName, DealNo, Type))
                        {
                            case Database_Transaction_Response.DB_FAIL:
                                break;
                            case Database_Transaction_Response.DB_SUCCESS:
                                return Convert.ToString(FunctionDtSet.Tables[functionName].Rows[0][functionColumn]);
                            case Database_Transaction_Response.Db_No_Data:
                                return "";
                        }
                    }
                    else
                    {
                        // Already cached: there is no database call, and every later tag that uses
                        // the same function reads from the first result.
                        return Convert.ToString(FunctionDtSet.Tables[functionName].Rows[0][functionColumn]);
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("Incorrect Function Format :" + functionTag + " Function Tag Format Should Be <FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN> ");
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while evaluating function:  " + functionName);
                throw ex;
            }
            finally
            {
                if (dbObj != null)
                    dbObj = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
            // Reached only on the wrong-format path and the DB_FAIL path, so the value is "".
            return ReturnValue;
        }
        
        /// <summary>
        /// Gets the tags which satisfy UDF criteria
        /// </summary>
        private void GetUdfTagDataType()
        {
            //*****It is for index value to mark the correct row which we will fetch using Datatable as there might be multiple rows which will have same value thus using rows.find might give
            //*****error in such scenarios..
            int tagRowIndex = 0;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                //*****This is catogorising tags based on words like If,Formula,Stored etc and adding it as suffix at tags_DataTypes column.
                foreach (DataRow currentRowInfo in dtTagValueInfo.Copy().Rows)
                {
                    try
                    {
                        DataRow tRow;
                        // The copy supplies the loop count and the index picks the live row at the
                        // same position. Both tables have the same row order, and changes go to
                        // the live row through this reference.
                        tRow = dtTagValueInfo.Rows[tagRowIndex];
                        // The text before the first ':' is compared in upper case, so "if:..." and
                        // "IF:..." both give IF, and a tag without any ':' is compared whole. Any
                        // other prefix leaves the datatype empty, to be filled by the database
                        // lookup.
                        switch (tRow["TAGS_WITHOUT_BRACKETS"].ToString().Split(':')[0].ToUpper())
                        {
                            case "IF":
                                tRow["Tags_DataType"] = "IF";
                                tRow.AcceptChanges();
                                break;
                            case "FORMULA":
                                tRow["Tags_DataType"] = "FORMULA";
                                tRow.AcceptChanges();
                                break;
                            case "VIEW":
                                tRow["Tags_DataType"] = "VIEW";
                                tRow.AcceptChanges();
                                break;
                            case "FUNCTION":
                                tRow["Tags_DataType"] = "FUNCTION";
                                tRow.AcceptChanges();
                                break;
                            case "FORMATDATE":
                                tRow["Tags_DataType"] = "FORMATDATE";
                                tRow.AcceptChanges();
                                break;
                            case "STOREDPROC":
                                tRow["Tags_DataType"] = "STOREDPROC";
                                tRow.AcceptChanges();
                                break;
                            case "FORMATSTRING":
                                tRow["Tags_DataType"] = "FORMATSTRING";
                                tRow.AcceptChanges();
                                break;
                            case "UPPER":
                                tRow["Tags_DataType"] = "UPPER";
                                tRow.AcceptChanges();
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        tagRowIndex++;
                    }
                }

                GetDbTagsFromUdfTags(ref dtTagValueInfo);        // To add missing tags in formula,if Anf,upper Tags and using data type suffix to UDF type indetify all
                                                                //Datatype enhancing
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetUdfTagDataType()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Gets the tags
        /// </summary>
        /// <param name="dtTagValueInfo"></param>
        private void GetDbTagsFromUdfTags(ref DataTable dtTagValueInfo)
        {
            string[] arryUdfFormat = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // Loops over a copy because SeperateDbTagsFromFormulaTags adds rows to this same
                // table; the parameter is the field passed by ref. Adding rows to a DataTable
                // while enumerating its own Rows throws. Rows added during the loop are not
                // visited again.
                foreach (DataRow currentRowInfo in dtTagValueInfo.Copy().Rows)
                {
                    arryUdfFormat = currentRowInfo["TAGS_WITHOUT_BRACKETS"].ToString().Split(':');
                    if (arryUdfFormat.Length > 0)
                    {
                        // Only IF, UPPER and FORMULA tags have their column references pulled out.
                        // VIEW, FUNCTION and the other computed types get no member rows.
                        switch (arryUdfFormat[0].ToUpper())
                        {
                            case "IF":
                            case "UPPER":
                            case "FORMULA":
                                SeperateDbTagsFromFormulaTags(currentRowInfo["TAGS_WITHOUT_BRACKETS"].ToString(), arryUdfFormat[0].ToUpper());
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetDbTagsFromUdfTags()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Works on the caller's variable through ref, so after the call that variable holds the
        /// ':' form and the '#' form is gone.
        /// </summary>
        private void ReplaceHashSymbolWithColonSymbol(ref string functionTag)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                functionTag = functionTag.Replace("#", ":");                        //For Nested tags we have used # instead of ":" and no change in code has been made which can support # so changing to : here
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "ReplaceHashSymbolWithColonSymbol()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Formats the tag value like numbers and dates as per the formatting instructions provided in the query for each tag
        /// </summary>
        private void FormatDbTagValues()
        {
            int rowIndex = 0;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                FormatTagInfoDatatable();                                   // Formatting PDTagsDatatype and PDTagsIncludeFormatting column as per the enhanced datatype names
                DataTable dtTagsFilGenInput = new DataTable();

                foreach (DataRow row in dtTagValueInfo.Copy().Rows)
                {
                    // In case the Database stores a space in the DB instead of Null, We will not consider Space as valid Data for further evaluation
                    DataRow tRow;
                    // The copy fixes the loop, and edits go to the live row at the same index.
                    // Both tables keep the same order because no rows are added or removed here.
                    tRow = dtTagValueInfo.Rows[rowIndex];

                    // Rows whose trimmed value is empty, including every row left "" by
                    // clearValuesRows, are skipped. Formatting therefore only touches values that
                    // were actually fetched.
                    if (!string.IsNullOrEmpty(GetFormattedString(tRow["TAG_VALUE"])))
                    {
                        tRow["TAGS_DATATYPE"] = GetFormattedString(tRow["Tags_Datatype"]);

                        // Date types go to FormatDateTag and numeric types to FormatNumericTag
                        // without further checks. Text and every other type are formatted only
                        // when the formatting value is non-empty and not "0", so a precision of
                        // "0" from the datatype lookup leaves the text unchanged. The names match
                        // case-sensitively.
                        switch (tRow["TAGS_DATATYPE"].ToString())
                        {
                            case "DATE":
                            case "SMALLDATETIME":
                            case "DATETIME":
                                FormatDateTag(ref tRow);
                                break;
                            case "FLOAT":
                            case "NUMERIC":
                            case "DECIMAL":
                                FormatNumericTag(ref tRow);
                                break;
                            case "VARCHAR":
                            case "NVARCHAR":
                            case "TEXT":
                                if (!string.IsNullOrEmpty(GetFormattedString(tRow["Tag_formatting_value"])) && GetFormattedString(tRow["Tag_formatting_value"]) != "0")
                                    FormattagAsperUserChoice(ref tRow);
                                break;
                            default:
                                {
                                    if (!string.IsNullOrEmpty(GetFormattedString(tRow["Tag_formatting_value"])) && GetFormattedString(tRow["Tag_formatting_value"]) != "0")
                                        FormattagAsperUserChoice(ref tRow);
                                }
                                break;
                        }

                    }
                    rowIndex++;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "FormatDbTagValues()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Formating tags Datainfo table for convenience
        /// </summary>
        private void FormatTagInfoDatatable()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                foreach (DataRow tInfo in dtTagValueInfo.Rows)
                {
                    // Trims datatype and formatting value on every row and turns DBNull into "".
                    // The switch in FormatDbTagValues and the checks in the formatting helpers
                    // then compare clean strings.
                    tInfo["TAGS_DATATYPE"] = GetFormattedString(tInfo["TAGS_DATATYPE"], true);
                    tInfo["TAG_FORMATTING_VALUE"] = GetFormattedString(tInfo["Tag_formatting_value"]);
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "FormatTagInfoDatatable()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Hardcoded list of UDF tags,Ideally this should be in database so that it can be modified by Program manager
        /// </summary>
        /// <returns></returns>
        internal List<string> GetTagPrefixList()
        {
            // Storing all The UDF type in a List 
            List<string> lstUdfPdt = new List<string>();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                //*****Adding all UDF types in one list..Ideally this should be from Database thus even if new Udf type can be added without development team intervention
                lstUdfPdt = new List<string> { "IF", "FORMULA", "VIEW", "FUNCTION", "STOREDPROC", "SYSTEM_DATE", "FORMATNUMBER", "FORMATDATE", "FORMATSTRING",
                                                "UNIQUEID",
                    "INTERFACELATESTSEQUENCENUMBER", "CUSTOME_FUNCTION", "INTMAP_SETTINGS", "CONFIG_SETTINGS", "UPPER","IFMEMBER","JSONARRAY"};

                return lstUdfPdt;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetTagPrefixList()");
            }

            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        /// <summary>
        /// Based on formattung value provided in the DB for each tag, calls functions to format the value accordingly
        /// </summary>                
        /// <param name="tagrow"> double TAG_VALUE datatype  </param>
        private void FormattagAsperUserChoice(ref DataRow tagrow)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //*****Checking if tag value is empty and also if not numeric..then format date as per the instructions provided
                if (tagrow["TAG_VALUE"] != DBNull.Value)
                {
                    // Three cases, chosen by the formatting value. "UPPER" upper-cases the text.
                    // Any other non-numeric value, such as "yyyyMMdd", is used as a date format,
                    // after the raw text is saved; a value that Convert.ToDateTime cannot read
                    // throws and surfaces as a service exception. A numeric value is a decimal
                    // count for FormatNumericTag.
                    if (tagrow["TAG_FORMATTING_VALUE"].ToString() == "UPPER")
                        FormatToUpperCase(ref  tagrow);
                    else if (!Information.IsNumeric(tagrow["TAG_FORMATTING_VALUE"]))
                    {
                        tagrow["TAG_VALUE_WITHOUT_FORMATTING"] = tagrow["TAG_VALUE"];
                        tagrow["TAG_VALUE"] = Strings.Format(Convert.ToDateTime(tagrow["TAG_VALUE"]), Convert.ToString(tagrow["TAG_FORMATTING_VALUE"]));
                        tagrow.AcceptChanges();
                    }
                    else if (Information.IsNumeric(tagrow["TAG_FORMATTING_VALUE"]))
                    {
                        FormatNumericTag(ref tagrow);
                    }
                }
                tagrow.AcceptChanges();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "FormattagAsperUserChoice()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Helper Method
        /// </summary>
        /// <param name="stringValue"></param>
        /// <param name="upperFlag"></param>
        /// <returns></returns>
        internal string GetFormattedString(object stringvalue, bool upperFlag = false)
        {
            try
            {
                // Convert.ToString maps both null and DBNull to "", so the result is never null
                // and callers can test it with IsNullOrEmpty or compare it directly.
                return Convert.ToString(stringvalue).Trim();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetFormattedString()");
            }
        }

        #region "----------Formatting Functions------------"
        /// <summary>
        /// Upper-cases with the current culture and keeps no unformatted copy. Called only for rows
        /// whose formatting value is exactly "UPPER".
        /// </summary>
        private void FormatToUpperCase(ref DataRow numericTagRow)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                numericTagRow["Tag_Value"] = numericTagRow["Tag_Value"].ToString().ToUpper();
                numericTagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "FormatToUpperCase()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes the text before the first '.', removes commas and applies FileGenNumberFormat. For
        /// "1234567.89", InStr finds '.' at position 8, Mid keeps 7 characters "1234567", and the
        /// format gives "1,234,567". The inputs "0" and "" are returned as they are, since the
        /// '#'-only pattern would print zero as empty.
        /// </summary>
        private object GetFormattedIntegerPart(string tagToFormat)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (tagToFormat.Contains("."))
                    tagToFormat = Strings.Mid(tagToFormat, 1, Strings.InStr(tagToFormat, ".", CompareMethod.Binary) - 1);
                tagToFormat = Strings.Replace(tagToFormat, ",", "", 1, -1, CompareMethod.Binary);
                if (!string.IsNullOrEmpty(tagToFormat) && tagToFormat != "0")
                    return Strings.Format(Convert.ToDouble(tagToFormat), FileGenNumberFormat);
                else
                    return tagToFormat;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetFormattedIntegerPart()");
            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        /// <summary>
        /// Returns '.' followed by exactly roundingValue digits, truncated rather than rounded. For
        /// "12.3456" and 2, InStr finds '.' at 3 and Mid takes 3 characters, giving ".34". For
        /// "5.5" and 3, Mid gives ".5" and padding makes ".500". With no '.' it returns '.' plus
        /// that many zeros, and with 0 it returns "", leaving only the integer part.
        /// </summary>
        private object GetFormattedFractionalPart(string tagToFormat, int roundingValue)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (tagToFormat.Contains(".") && roundingValue != 0)
                    return Strings.Mid(Strings.Trim(tagToFormat), Strings.InStr(Strings.Trim(tagToFormat), ".", CompareMethod.Binary), roundingValue + 1).PadRight((roundingValue + 1), '0');
                else if (roundingValue != 0)
                    return "." + Strings.StrDup(roundingValue, "0");
                else
                    return "";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetFormattedFractionalPart()");

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        /// <summary>
        /// Creates the cache DataSet on first use; EvaluateFunction needs it to exist before
        /// passing it by ref to the database call. Returns true only when a table with this name is
        /// already cached, and false for an empty name.
        /// </summary>
        private bool CheckIfFunctionExists(string functionName)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if ((FunctionDtSet == null))
                {
                    FunctionDtSet = new DataSet("FunctionDtSet");
                }
                if (!string.IsNullOrEmpty(functionName))
                {
                    if (FunctionDtSet.Tables.Contains(functionName))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "CheckIfFunctionExists()");

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        /// <summary>
        /// Reads the value with Convert.ToDateTime, which follows the current culture, and formats
        /// it with TAG_FORMATTING_VALUE through Strings.Format. The only caller passes rows with a
        /// non-empty value, so formatting happens whenever a formatting value is present. A value
        /// that is not a date throws and is logged together with its raw text.
        /// </summary>
        private void FormatDateTag(ref DataRow tagRow)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //*****Checking if tag value is empty and also if not numeric..then format date as per the instructions provided
                if (tagRow["Tag_Value"] == DBNull.Value || !(string.IsNullOrEmpty(Convert.ToString(tagRow["TAG_FORMATTING_VALUE"]))))
                {
                    tagRow["Tag_Value"] = Strings.Format(Convert.ToDateTime(tagRow["Tag_Value"]), Convert.ToString(tagRow["TAG_FORMATTING_VALUE"]));
                }
                tagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating date tag - " + tagRow["Tag_Value"] + "\\N" + ex.ToString());
                throw new PelroRioServiceException(ex, "FormatDateTag()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Formats only when the formatting value is numeric and the value contains '.', and that
        /// formatting value is the decimal count. Worked case: "1234567.891" with "2" becomes
        /// "1,234,567" plus ".89", giving "1,234,567.89". A value without '.', such as "1500", is
        /// written back unchanged and gets no group separators.
        /// </summary>
        private void FormatNumericTag(ref DataRow numericTagRow)
        {
            //*****For some database tags we want to format Numeric data in different format likewe want to separate integer part and fractional part separately adding commas etc
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (numericTagRow["Tag_Value"] != DBNull.Value && Information.IsNumeric(numericTagRow["Tag_FORMATTING_Value"]))
                {
                    if (numericTagRow["Tag_Value"].ToString().Contains("."))
                        numericTagRow["Tag_Value"] = Convert.ToString(GetFormattedIntegerPart(Convert.ToString(numericTagRow["Tag_Value"]))) + Convert.ToString(GetFormattedFractionalPart(Convert.ToString(numericTagRow["Tag_Value"]), Convert.ToInt32(numericTagRow["Tag_FORMATTING_Value"])));
                    else
                        numericTagRow["Tag_Value"] = numericTagRow["Tag_Value"];
                }

                numericTagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "FormatNumericTag()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        #endregion
        
        /// <summary>
        /// Adds one row for each column name found inside an IF, UPPER or FORMULA tag. The row's
        /// tag text is "&lt;name&gt;" and its datatype is tagType plus "MEMBER", for example
        /// FORMULAMEMBER. A name is added even when a row for it already exists;
        /// RemoveDuplicateTags merges identical rows afterwards.
        /// </summary>
        private void SeperateDbTagsFromFormulaTags(string formulaTag, string tagType)
        {
            DataRow dRow = null;
            List<string> dbTags = new List<string>();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                dbTags = GetDbTagsFromUdfTag(formulaTag, "TAG");

                if (dbTags != null)
                {
                    foreach (string tag in dbTags)
                    {
                        dRow = dtTagValueInfo.NewRow();
                        dRow["TAGS"] = "<" + tag + ">";
                        dRow["TAGS_WITHOUT_BRACKETS"] = tag;
                        dRow["Tags_DataType"] = tagType + "MEMBER";
                        dtTagValueInfo.Rows.Add(dRow);
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "SeperateDbTagsFromFormulaTags()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns every word of letters, digits and '_' that contains an '_', in order and with
        /// repeats. "FORMULA:ER_Notional*ER_Price/100" splits on ':' into "FORMULA" and
        /// "ER_Notional*ER_Price/100". The second piece splits on the operators into "ER_Notional",
        /// "ER_Price" and "100", and only the first two contain '_'.
        /// </summary>
        internal List<string> GetDbTagsFromUdfTag(string formulaTag, string CallFrom)
        {
            List<string> matchedTagList = new List<string>();
            // ':' in this list only has an effect after the '#' characters in a piece are turned
            // into ':' below.
            string[] splitTagStrings = new string[] { ":", "-", "(", ")", "*", "+", "-", "/" };
            string tempString = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                //*****This method will fetch only database tags.
                foreach (string eachString in formulaTag.Split(':'))
                {

                    tempString = eachString.Replace("#", ":");
                    // When CallFrom is "TAG", a piece that is a nested function tag
                    // ("FUNCTION#f#c" becomes "FUNCTION:f:c") is skipped. Its function name and
                    // result column are therefore not taken as table columns.
                    if (!(tempString.ToUpper().StartsWith("FUNCTION:") && CallFrom == "TAG"))
                    {
                        foreach (string subEachString in tempString.Split(splitTagStrings, StringSplitOptions.None))
                        {
                            //******Getting all tags which is alphabets or numeric or underscore..unlike previous logic which only supported alphabets in Tags.
                            //******As we need only columns tags we are checking for presence of "_" as all tags have tablename_columnName so all tags will haave "_"
                            foreach (Match m in Regex.Matches(subEachString, "[A-Za-z_0-9]*"))
                            {
                                foreach (Capture cap in m.Captures)
                                {
                                    // The pattern also matches empty strings between characters,
                                    // hence the length check. The '_' check keeps only names
                                    // shaped like table_column, so literals such as "OPEN" or
                                    // "100" are dropped.
                                    if (cap.Value.Length > 0 && cap.Value.Contains("_"))
                                        matchedTagList.Add(cap.Value);
                                }
                            }
                        }
                        tempString = string.Empty;
                    }
                }
                return matchedTagList;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetDbTagsFromUdfTag()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Fetches the deal's database values for all non-UDF tags in one query. When no tag
        /// qualifies, the query is skipped and every value stays empty. When it runs, a failure or
        /// an empty result throws, so a render for an unknown DealNo fails rather than returning
        /// blanks.
        /// </summary>
        private void GetTagValues()
        {
            string tagsSql = string.Empty;
            DataTable dtTagsFilGenInput = null;
            DB_REST_to_UCP_Adaptor objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                tagsSql = GetTagsSql();                     //Gets All tags which are not (P,Date Tags,Udf Tags) and create sql with their corresponding table and column names
                if (tagsSql.Length > 0)
                {
                    oLogger.LogDebugMessage("SQL : " + tagsSql);
                    objDb = new DB_REST_to_UCP_Adaptor(oLogger);
                    // Passes DealNo, the caller's product code, the select list and fixed
                    // arguments. On success, the result's column names are the bare tag names,
                    // thanks to the AS aliases.
                    switch (objDb.DB_GetDealInfoFilGen(ref dtTagsFilGenInput, DealNo, Product_CodeFromParameter, tagsSql,"RFQELN",false,"RFQELN"))
                    {
                        case Database_Transaction_Response.DB_SUCCESS:          //Data Found
                            oLogger.WriteLog(Core_Log.LogType.Info_Log, " Data found for deal no " + DealNo);

                            InsertTagValuesinTagsDt(dtTagsFilGenInput);
                            break;
                        case Database_Transaction_Response.DB_FAIL:              //Error
                            throw new Exception("Error While Getting Tag values from Database");
                        case Database_Transaction_Response.Db_No_Data:                  //No Data
                            throw new Exception(" No data found.");
                    }

                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetTagValues()");
            }
            finally
            {
                if (objDb != null)
                    objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Looks up datatype and precision for every tag not yet typed as UDF and copies them into
        /// the tag table. The SYSTEM_DATE format lookup runs only inside this branch, so a template
        /// whose tags are all UDF-typed skips both lookups.
        /// </summary>
        private void GetTagDatatypeFromDb()
        {
            string commaSeperatedTags = string.Empty;
            DataTable tagInfo = null;
            DB_REST_to_UCP_Adaptor objDb = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                commaSeperatedTags = GetCommaSeperatedTags(ref dtTagValueInfo);                 //To fetch comma seperated tags..which will be used to fetch datatype and formatting info .

                if (commaSeperatedTags.Length > 0)
                {
                    objDb = new DB_REST_to_UCP_Adaptor(oLogger);

                    tagInfo = objDb.DB_GetTagInfoFromDbQuery(commaSeperatedTags);


                    InsertTagDataTypeInTagInfoDt(dtTagValueInfo, ref tagInfo);           //To Insert datatype and formatting info in original data table..as we are using in various formatting methods
                    GetUdfTagsDataType();                                               //Getting Udf tags datatypes like system_date.. this needs to be changed in stored procedure from where datatypes are fetched
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetTagDatatypeFromDb()");
            }
            finally
            {
                if (objDb != null)
                    objDb = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        private void GetUdfTagsDataType()
        {
            DataTable udtUdfTagInfo = null;
            DB_REST_to_UCP_Adaptor objTransactions = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // GetUdfTagsSql returns the quoted names of SYSTEM_DATE rows, or "" when there are
                // none; in that case no database call is made.
                if (GetUdfTagsSql().Length > 0)
                {
                    objTransactions = new DB_REST_to_UCP_Adaptor(oLogger);
                    udtUdfTagInfo = objTransactions.DB_GetUDFTagsInfoFromDbQuery(GetUdfTagsSql());
                    if (udtUdfTagInfo.Rows.Count > 0)
                    {
                        UpdateUdfFormattingValues(dtTagValueInfo, ref udtUdfTagInfo);       //Updates the Udf formatting value for those tags..which will be used while formatting tag values..Like system_date tags..
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetUdfTagsDataType()");
            }
            finally
            {
                if (objTransactions != null)
                    objTransactions = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Compares bare names with DUT_TAG_VALUE in upper case and copies DUT_TAG_FORMAT into the
        /// formatting value. If several result rows match one tag, the last one wins; tags with no
        /// match keep their earlier formatting value.
        /// </summary>
        private void UpdateUdfFormattingValues(DataTable dtTags_Info, ref DataTable udfTagInfo)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                foreach (DataRow row in dtTags_Info.Rows)
                {
                    foreach (DataRow dr in udfTagInfo.Rows)
                    {
                        if (Convert.ToString(row["TAGS_WITHOUT_BRACKETS"]).ToString().ToUpper() == Convert.ToString(dr["DUT_TAG_VALUE"]).ToString().ToUpper())
                        {
                            row["TAG_FORMATTING_VALUE"] = dr["DUT_TAG_FORMAT"];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "UpdateUdfFormattingValues()");
            }
            finally
            {

                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Picks rows whose datatype is exactly SYSTEM_DATE. It joins each name, as returned by
        /// Core_String.QuotedString, with commas and removes the trailing comma; with no such rows
        /// the result is "".
        /// </summary>
        private string GetUdfTagsSql()
        {
            string pSqlString = string.Empty;
            DataRow[] drUdfTags = null;
            try
            {
                //-----Only Handled System_Date Udf tags using this method.This method should be altered when it should be made generic for other types of Udf tags.
                oLogger.WriteMethodBeginDebugSymbol();
                drUdfTags = dtTagValueInfo.Select("TAGS_DATATYPE='SYSTEM_DATE'");
                for (int i = 0; i <= drUdfTags.Length - 1; i++)
                {
                    // Adds the Quote around All the Column so that it becomes readable in the Stored Procedure
                    pSqlString = pSqlString + Core_String.QuotedString(drUdfTags[i]["Tags_without_Brackets"].ToString()) + ",";
                }
                if ((pSqlString.Length > 0))
                {
                    pSqlString = pSqlString.Remove(pSqlString.ToString().LastIndexOf(","), 1);
                }
                return pSqlString;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetUdfTagsSql()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// For each tag, finds lookup rows whose COLUMN_NAME equals the bare name. It copies the
        /// first match's DTI_DATA_TYPE as the datatype and DTI_PRECISION as the formatting value,
        /// which FormatNumericTag later reads as the decimal count. This covers every row, so a
        /// FORMULAMEMBER row whose name comes back gets the column's datatype and then joins the
        /// SQL. Rows without a match keep their datatype.
        /// </summary>
        private void InsertTagDataTypeInTagInfoDt(DataTable dtTagValueInfo, ref DataTable tagInfo)
        {
            string pSqlString = string.Empty;
            try
            {
                DataRow[] dr;
                oLogger.WriteMethodBeginDebugSymbol();
                foreach (DataRow row in dtTagValueInfo.Rows)
                {
                    dr = tagInfo.Select("COLUMN_NAME = '" + row["TAGS_WITHOUT_BRACKETS"].ToString() + "'");
                    if ((dr != null) && (dr.Length > 0))
                    {
                        row["TAGS_DATATYPE"] = dr[0]["DTI_DATA_TYPE"].ToString();
                        row["TAG_FORMATTING_VALUE"] = dr[0]["DTI_PRECISION"].ToString();
                    }

                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "InsertTagDataTypeInTagInfoDt()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Joins the trimmed bare names of rows whose datatype is not a UDF type, for example
        /// "ER_RFQID,ER_Price". Untyped rows, FORMULAMEMBER rows and "[{" rows are all included,
        /// and a name shared by several rows appears once per row. The local list starts empty, so
        /// it is rebuilt from GetTagPrefixList on every call instead of coming from LstUdfTypes.
        /// </summary>
        private string GetCommaSeperatedTags(ref DataTable dtTagValueInfo)
        {
            string ReturnValue = null;
            string pCommaSeparatedTags = string.Empty;
            string tempTag = string.Empty;

            List<string> udfPdtList = new List<string> ();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if ((udfPdtList == null || udfPdtList.Count == 0))
                    udfPdtList = GetTagPrefixList();

                foreach (DataRow drow in dtTagValueInfo.Rows)
                {
                    if (!udfPdtList.Contains(Convert.ToString(drow["TAGS_DATATYPE"])))
                    {
                        tempTag = Convert.ToString(drow["TAGS_WITHOUT_BRACKETS"]);
                        pCommaSeparatedTags = pCommaSeparatedTags + tempTag.Trim() + ",";
                    }
                }
                // for removing ',' at the end of the string....
                if (pCommaSeparatedTags.Length > 0)
                    pCommaSeparatedTags = pCommaSeparatedTags.TrimEnd(',');

                return ReturnValue = pCommaSeparatedTags.ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetCommaSeperatedTags()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Renders the quote reply for an existing RFQ. QuoteId from the JSON becomes DealNo and
        /// ownership is checked against App_UID. A quote with status RESPONDED or REJECTED is
        /// marked as forwarded before the template is filled; any other status is rendered without
        /// that update.
        /// </summary>
        public string GetQuoteResponse(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId,string UCPButtonId, string responseTemplateContent)
        {
            string responseContent = String.Empty;
            string DocType;
            string responseStaticTemplateContent = String.Empty;
            string OBOClientName = String.Empty;
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.WriteMethodBeginDebugSymbol();
                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;
                // A missing or empty QuoteId returns the FAILED message. A JSON null makes
                // ToString throw, which ends as a service exception.
                if (dictionary.ContainsKey("QuoteId"))
                {
                    if (!String.IsNullOrEmpty(dictionary["QuoteId"].ToString()))
                    {
                        // DealNo is set before the ownership check, so a request that is then
                        // rejected still leaves this value on the instance.
                        DealNo = dictionary["QuoteId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("GetQuoteResponse: QuoteId not found.");
                        responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                        return responseContent;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("GetQuoteResponse: QuoteId not found.");
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                    return responseContent;
                }
                Product_CodeFromParameter = Product_Code;
                oLogger.LogDebugMessage("GetQuoteResponse: DealNo:" + DealNo);
                oLogger.LogDebugMessage("RFQID:" + DealNo);

                if (!ValidateQuoteIDWithOBOClientName(DealNo, App_UID))
                {
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteID \"}";
                }
                // Status is read with source "QUOTE". Only the exact texts RESPONDED and REJECTED
                // trigger the forwarded update.
                string RFQIsResponded = CheckIfRFQIsResponded(DealNo, "QUOTE");
                if (RFQIsResponded == "RESPONDED" || RFQIsResponded == "REJECTED")
                {
                    // A false result stops the request with a FAILED reply, so after a RESPONDED
                    // or REJECTED status the template is rendered only once the update has
                    // succeeded.
                    if (!UpdateEPDetailsOnResponse(DealNo, "QUOTE"))
                    {
                        oLogger.LogErrorMessage("Failed to Update EP_Quote_Response_ForwardedYN flag for RFQID: " + DealNo);
                        responseContent = "{\"Status\": \"FAILED\", \"Message\": \"Error occurred while processing \"}";
                        return responseContent;
                    }

                }

                responseStaticTemplateContent = responseTemplateContent;
                oLogger.LogDebugMessage("GetQuoteResponse: Response Template Content:" + responseTemplateContent);
                responseContent = ParseResponse(responseStaticTemplateContent);
                oLogger.LogDebugMessage("GetQuoteResponse: Output response:" + responseContent);
                return responseContent;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetQuoteResponse()");

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the quote's status text for the given source from the database. Callers compare
        /// it exactly against RESPONDED, REJECTED and FORWARDED.
        /// </summary>
        private string CheckIfRFQIsResponded(string DealNo, string Source)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_REST_to_UCP_Adaptor obj = new DB_REST_to_UCP_Adaptor(oLogger);
                return obj.DB_CheckIfRFQIsResponded(DealNo, Source);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "CheckIfRFQIsResponded()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Asks the database to record that the quote response for this source has been forwarded
        /// and returns whether that worked; GetQuoteResponse stops with FAILED on false.
        /// </summary>
        private bool UpdateEPDetailsOnResponse(string QuoteID, string Source)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_REST_to_UCP_Adaptor obj = new DB_REST_to_UCP_Adaptor(oLogger);
                return obj.DB_UpdateEPDetailsOnResponse(QuoteID, Source);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "UpdateEPDetailsOnResponse()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns any ticket ID already linked to the quote. PlaceOrder treats every value other
        /// than "" as an existing order. Its exception context is labelled CheckIfRFQIsResponded,
        /// so failures appear under that name.
        /// </summary>
        private string FetchTicketIDFromRFQID(string DealNo)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_REST_to_UCP_Adaptor obj = new DB_REST_to_UCP_Adaptor(oLogger);
                return obj.DB_FetchTicketIDFromRFQID(DealNo);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "CheckIfRFQIsResponded()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checks that the quote belongs to App_UID, then asks the product wrapper to process an
        /// indicative termsheet for the user mapped from App_UID and the entity. The template is
        /// rendered only when that call returns true. Unlike in RestToUCPAdaptor, an empty user ID
        /// is not checked here before the wrapper call.
        /// </summary>
        public string DocRequest(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string responseContent = String.Empty;
            string DocType;
            string responseStaticTemplateContent = String.Empty;
            string OBOClientName = String.Empty;
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.WriteMethodBeginDebugSymbol();
                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;
                if (dictionary.ContainsKey("QuoteId"))
                {
                    if (!String.IsNullOrEmpty(dictionary["QuoteId"].ToString()))
                    {
                        DealNo = dictionary["QuoteId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("DocRequest: QuoteId not found.");
                        responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                        return responseContent;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("DocRequest: QuoteId not found.");
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                    return responseContent;
                }
                Product_CodeFromParameter = Product_Code;
                oLogger.LogDebugMessage("DocRequest: DealNo:" + DealNo);
                oLogger.LogDebugMessage("DealNo:" + DealNo);
                if (!ValidateQuoteIDWithOBOClientName(DealNo,App_UID))
                {
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteID \"}";
                }
                ProductCreationWrapper.ProductCreationWrapper ProductCreation = new ProductCreationWrapper.ProductCreationWrapper();
                string userId = GetUserIDFromAPICompIDMap(App_UID, Entity_Id);
                oLogger.LogDebugMessage("UserID:" + userId);
                // A false result gives the generic FAILED reply, and exceptions from the wrapper
                // become service exceptions through the catch below.
                if (ProductCreation.processIndicativeTermsheetRequest(userId, DealNo, Product_CodeFromParameter))
                {
                    responseStaticTemplateContent = responseTemplateContent;
                    oLogger.LogDebugMessage("DocRequest: Response Template Content:" + responseTemplateContent);
                    responseContent = ParseResponse(responseStaticTemplateContent);
                    oLogger.LogDebugMessage("DocRequest: Output response:" + responseContent);
                }
                else
                {
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"Error occurred while processing \"}";
                }
                return responseContent;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "DocRequest()");

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same sequence as DocRequest, but calls processKIDRequest. Its log lines and exception
        /// context are labelled DocRequest, so failures must be searched under that name.
        /// </summary>
        public string DocRequestKID(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string responseContent = String.Empty;
            string DocType;
            string responseStaticTemplateContent = String.Empty;
            string OBOClientName = String.Empty;
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.WriteMethodBeginDebugSymbol();
                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;
                if (dictionary.ContainsKey("QuoteId"))
                {
                    if (!String.IsNullOrEmpty(dictionary["QuoteId"].ToString()))
                    {
                        DealNo = dictionary["QuoteId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("DocRequest: QuoteId not found.");
                        responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                        return responseContent;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("DocRequest: QuoteId not found.");
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                    return responseContent;
                }
                Product_CodeFromParameter = Product_Code;
                oLogger.LogDebugMessage("DocRequest: DealNo:" + DealNo);
                oLogger.LogDebugMessage("DealNo:" + DealNo);
                if (!ValidateQuoteIDWithOBOClientName(DealNo, App_UID))
                {
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteID \"}";
                }

                ProductCreationWrapper.ProductCreationWrapper ProductCreation = new ProductCreationWrapper.ProductCreationWrapper();
                string userId = GetUserIDFromAPICompIDMap(App_UID, Entity_Id);
                oLogger.LogDebugMessage("UserID:" + userId);
                if (ProductCreation.processKIDRequest(userId, DealNo, Product_CodeFromParameter))
                {
                    responseStaticTemplateContent = responseTemplateContent;
                    oLogger.LogDebugMessage("DocRequest: Response Template Content:" + responseTemplateContent);
                    responseContent = ParseResponse(responseStaticTemplateContent);
                    oLogger.LogDebugMessage("DocRequest: Output response:" + responseContent);
                }
                else
                {
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"Error occurred while processing \"}";
                }
                return responseContent;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "DocRequest()");

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Checks QuoteId and ownership, then renders the template directly. No wrapper call is
        /// made, so the reply shows whatever the database already holds for the quote. Logs and
        /// exceptions are labelled DocRequest.
        /// </summary>
        public string DocRequestFinal(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string responseContent = String.Empty;
            string DocType;
            string responseStaticTemplateContent = String.Empty;
            string OBOClientName = String.Empty;
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.WriteMethodBeginDebugSymbol();
                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;
                if (dictionary.ContainsKey("QuoteId"))
                {
                    if (!String.IsNullOrEmpty(dictionary["QuoteId"].ToString()))
                    {
                        DealNo = dictionary["QuoteId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("DocRequest: QuoteId not found.");
                        responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                        return responseContent;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("DocRequest: QuoteId not found.");
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                    return responseContent;
                }
                Product_CodeFromParameter = Product_Code;
                oLogger.LogDebugMessage("DocRequest: DealNo:" + DealNo);
                oLogger.LogDebugMessage("DealNo:" + DealNo);

                if (!ValidateQuoteIDWithOBOClientName(DealNo, App_UID))
                {
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteID \"}";
                }

                responseStaticTemplateContent = responseTemplateContent;
                oLogger.LogDebugMessage("DocRequest: Response Template Content:" + responseTemplateContent);
                responseContent = ParseResponse(responseStaticTemplateContent);
                oLogger.LogDebugMessage("DocRequest: Output response:" + responseContent);
                return responseContent;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "DocRequest()");

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Same checks as DocRequestFinal, then a direct render with no wrapper call; its logs and
        /// exception context carry its own name.
        /// </summary>
        public string DocRequestIndFile(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string responseContent = String.Empty;
            string DocType;
            string responseStaticTemplateContent = String.Empty;
            string OBOClientName = String.Empty;
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.WriteMethodBeginDebugSymbol();
                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;
                if (dictionary.ContainsKey("QuoteId"))
                {
                    if (!String.IsNullOrEmpty(dictionary["QuoteId"].ToString()))
                    {
                        DealNo = dictionary["QuoteId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("DocRequest: QuoteId not found.");
                        responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                        return responseContent;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("DocRequest: QuoteId not found.");
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                    return responseContent;
                }
                Product_CodeFromParameter = Product_Code;
                oLogger.LogDebugMessage("DocRequest: DealNo:" + DealNo);
                oLogger.LogDebugMessage("DealNo:" + DealNo);
                if (!ValidateQuoteIDWithOBOClientName(DealNo, App_UID))
                {
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteID \"}";
                }
                responseStaticTemplateContent = responseTemplateContent;
                oLogger.LogDebugMessage("DocRequestIndFile: Response Template Content:" + responseTemplateContent);
                responseContent = ParseResponse(responseStaticTemplateContent);
                oLogger.LogDebugMessage("DocRequestIndFile: Output response:" + responseContent);
                return responseContent;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "DocRequestIndFile()");

            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Places an order against a forwarded quote. It validates the order JSON, checks quote
        /// ownership, adds product checks from the RFQ record, and requires status FORWARDED with
        /// no existing ticket. It then builds the order XML, passes it to the product wrapper, and
        /// renders the template with DealNo set to the quote and Type set to the new note deal ID.
        /// </summary>
        public string PlaceOrder(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string responseContent = "";
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                Product_CodeFromParameter = Product_Code;
                oLogger.WriteMethodBeginDebugSymbol();

                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new
                       System.Web.Script.Serialization.JavaScriptSerializer();

                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;
                // Validation problems come back in ErrorResponse on the returned object rather
                // than as an exception, so the object has to be inspected before it is used.
                DC_OrderRequest objOrderRequest = ValidateJSONRequestForPlaceOrder(dictionary);
                if (objOrderRequest == null)
                {
                    oLogger.LogErrorMessage("PlaceOrder: objOrderRequest is null");
                    return "{\"Status\": \"FAILED\", \"Message\": \"Error occurred while processing\"}";
                }
                // This ownership lookup runs before ErrorResponse is checked, so it also runs for
                // requests that already failed field validation.
                if (!ValidateQuoteIDWithOBOClientName(objOrderRequest.QuoteId, App_UID))
                {
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteID \"}";
                }
                if (!string.IsNullOrEmpty(objOrderRequest.QuoteId))
                {
                    // Adds the template code, the currency and the product-specific quantity
                    // checks. Problems are reported through ErrorResponse rather than by throwing.
                    GetFieldsForTicketRequestFromRFQID(dictionary, ref objOrderRequest);
                }
                // Any error text, from field validation or the RFQ checks, is returned as the
                // reply. The RFQ checks can replace an earlier validation message.
                if (!string.IsNullOrEmpty(objOrderRequest.ErrorResponse))
                {
                    return objOrderRequest.ErrorResponse;
                }
                string RFQStatus = CheckIfRFQIsResponded(objOrderRequest.QuoteId, "QUOTE");
                // Orders are accepted only when the status is exactly FORWARDED. A quote that
                // already has a ticket ID is refused, so a second order on the same quote stops
                // here.
                if (RFQStatus != "FORWARDED")
                {
                    return "{\"Status\": \"FAILED\", \"Message\": \"Action not allowed at this stage of the quote\"}";
                }
                else
                {
                    string ticketId = FetchTicketIDFromRFQID(objOrderRequest.QuoteId);
                    if (ticketId != "")
                    {
                        return "{\"Status\": \"FAILED\", \"Message\": \"Order has already been placed for this quote!\"}";
                    }
                }

                ProductCreationWrapper.ProductCreationWrapper ProductCreation = new ProductCreationWrapper.ProductCreationWrapper();
                NMRFQdata DBUpdatEnities = new NMRFQdata();
                // Reaching this line means validation left ErrorResponse empty, so OrderType holds
                // one of the four accepted values that prepareOrderXML maps.
                string orderXML = prepareOrderXML(objOrderRequest);
                oLogger.LogDebugMessage("orderXML:" + orderXML);
                // This user comes from App_UID and the entity, not from an on-behalf-of name as in
                // RestToUCPAdaptor.
                string userId = GetUserIDFromAPICompIDMap(App_UID, Entity_Id);
                oLogger.LogDebugMessage("UserID:" + userId);
                DBUpdatEnities.XMLString = orderXML;
                DBUpdatEnities.QuoteID = objOrderRequest.QuoteId;
                DBUpdatEnities.TemplateCode = objOrderRequest.TemplateCode;
                DBUpdatEnities.UserID = userId;
                PelroRio.Services.ProductCreationWrapper.OrderDetailsOutput orderDetailsOutput = ProductCreation.insertOrderDetailsAndPlaceOrder(DBUpdatEnities);

                // A null output gives the generic FAILED reply. A non-empty warning message also
                // fails the request, and its text is returned as the message.
                if (orderDetailsOutput == null)
                {
                    oLogger.LogErrorMessage("PlaceOrder: orderDetailsOutput is null");
                    responseContent = "{\"Status\": \"FAILED\", \"Message\": \"Error occurred while processing\"}";
                    return responseContent;
                }
                if (!String.IsNullOrEmpty(orderDetailsOutput.WarningMessage))
                {
                    return "{\"Status\": \"FAILED\", \"Message\": \"" + orderDetailsOutput.WarningMessage + "\"}";
                }
                string NoteDealId = orderDetailsOutput.NoteDealID;
                oLogger.LogDebugMessage("NoteDealID:" + NoteDealId);
                // DealNo and Type must both be set before rendering, because function tags in the
                // template query with both.
                DealNo = objOrderRequest.QuoteId;
                Type = NoteDealId;
                string responseTemplateContent1 = responseTemplateContent;
                oLogger.LogDebugMessage("QuoteId:" + objOrderRequest.QuoteId);
                oLogger.LogDebugMessage("PlaceOrder: Response Template Content:" + responseTemplateContent);
                responseContent = ParseResponse(responseTemplateContent1);
                oLogger.LogDebugMessage("PlaceOrder: Output response:" + responseContent);

                return responseContent;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "PlaceOrder()");

            }
            finally
            {
                // Type is reset even on failure, so a later call on this instance does not query
                // with this note deal ID.
                Type = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Copies order fields from the JSON into a DC_OrderRequest and stops at the first missing
        /// or invalid required field, returning the object with ErrorResponse set. The required
        /// fields are QuoteId, ClientTicketId, OrderType (Market, Market Close, Limit or VWAP, in
        /// any case) and TradeType, plus LimitUnderlying and LimitPrice for Limit orders.
        /// Quantities and the extra fields are optional here.
        /// </summary>
        private DC_OrderRequest ValidateJSONRequestForPlaceOrder(Dictionary<string, object> dictionary)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DC_OrderRequest objOrderRequest = new DC_OrderRequest();
                objOrderRequest.ErrorResponse = "";
                if (dictionary.ContainsKey("QuoteId"))
                {
                    if (!String.IsNullOrEmpty(dictionary["QuoteId"].ToString()))
                    {
                        objOrderRequest.QuoteId = dictionary["QuoteId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("PlaceOrder: QuoteId not found.");
                        objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteId.\"}";
                        return objOrderRequest;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("PlaceOrder: QuoteId not found.");
                    objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"QuoteId not found.\"}";
                    return objOrderRequest;
                }

                // A missing Notional becomes "" and an empty one becomes null. NoOfSharesPerDay
                // and NoOfOptions use the opposite mapping: missing becomes null and empty becomes
                // "". GetFieldsForTicketRequestFromRFQID reports null as not found and "" as
                // invalid.
                if (dictionary.ContainsKey("Notional"))
                {
                    if (!String.IsNullOrEmpty(dictionary["Notional"].ToString()))
                    {
                        objOrderRequest.Notional = dictionary["Notional"].ToString();
                    }
                    else
                    {
                        objOrderRequest.Notional = null;// if Notional is empty send null in xml.json
                    }
                }
                else
                {
                    objOrderRequest.Notional = "";
                }
                if (dictionary.ContainsKey("NoOfSharesPerDay"))
                {
                    if (!String.IsNullOrEmpty(dictionary["NoOfSharesPerDay"].ToString()))
                    {
                        objOrderRequest.NoOfSharesPerDay = dictionary["NoOfSharesPerDay"].ToString();
                    }
                    else
                    {
                        objOrderRequest.NoOfSharesPerDay = "";
                    }
                }
                else
                {
                    objOrderRequest.NoOfSharesPerDay = null;
                }
                if (dictionary.ContainsKey("NoOfOptions"))
                {
                    if (!String.IsNullOrEmpty(dictionary["NoOfOptions"].ToString()))
                    {
                        objOrderRequest.NoOfOptions = dictionary["NoOfOptions"].ToString();
                    }
                    else
                    {
                        objOrderRequest.NoOfOptions = "";
                    }
                }
                else
                {
                    objOrderRequest.NoOfOptions = null;
                }
                if (dictionary.ContainsKey("ClientTicketId"))
                {
                    if (!String.IsNullOrEmpty(dictionary["ClientTicketId"].ToString()))
                    {
                        objOrderRequest.ClientTicketId = dictionary["ClientTicketId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": Invalid ClientTicketId.");
                        objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"ClientTicketId not found.\"}";
                        return objOrderRequest;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": ClientTicketId not found.");
                    objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"ClientTicketId not found.\"}";
                    return objOrderRequest;
                }
                if (dictionary.ContainsKey("OrderType"))
                {
                    // String.Compare with ignoreCase true, so "limit" and "LIMIT" both pass. The
                    // text is stored as sent, and prepareOrderXML upper-cases it again when
                    // mapping.
                    if (!String.IsNullOrEmpty(dictionary["OrderType"].ToString()) && (String.Compare(dictionary["OrderType"].ToString(), "Market", true) == 0 || String.Compare(dictionary["OrderType"].ToString(), "Market Close", true) == 0 || String.Compare(dictionary["OrderType"].ToString(), "Limit", true) == 0 || String.Compare(dictionary["OrderType"].ToString(), "VWAP", true) == 0))
                    {
                        objOrderRequest.OrderType = dictionary["OrderType"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": Invalid OrderType.");
                        objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"OrderType not found.\"}";
                        return objOrderRequest;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": OrderType not found.");
                    objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"OrderType not found.\"}";
                    return objOrderRequest;
                }

                if (dictionary.ContainsKey("TradeType"))
                {
                    if (!String.IsNullOrEmpty(dictionary["TradeType"].ToString()))
                    {
                        objOrderRequest.TradeType = dictionary["TradeType"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": Invalid TradeType.");
                        objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"TradeType not found.\"}";
                        return objOrderRequest;
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": TradeType not found.");
                    objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"TradeType not found.\"}";
                    return objOrderRequest;
                }
                // Upper-cased here as well, so a lower-case "limit" also requires both limit
                // fields.
                if (objOrderRequest.OrderType.ToUpper() == "LIMIT")
                {

                    if (dictionary.ContainsKey("LimitUnderlying"))
                    {
                        if (!String.IsNullOrEmpty(dictionary["LimitUnderlying"].ToString()))
                        {
                            objOrderRequest.LimitUnderlying = dictionary["LimitUnderlying"].ToString();
                        }
                        else
                        {
                            oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": Invalid LimitUnderlying.");
                            objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"LimitUnderlying not found.\"}";
                            return objOrderRequest;
                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": LimitUnderlying not found.");
                        objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"LimitUnderlying not found.\"}";
                        return objOrderRequest;
                    }
                    if (dictionary.ContainsKey("LimitPrice"))
                    {
                        if (!String.IsNullOrEmpty(dictionary["LimitPrice"].ToString()))
                        {
                            objOrderRequest.LimitPrice = dictionary["LimitPrice"].ToString();
                        }
                        else
                        {
                            oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": Invalid LimitPrice.");
                            objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"LimitPrice not found.\"}";
                            return objOrderRequest;
                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage("PlaceOrder: " + objOrderRequest.QuoteId + ": LimitPrice not found.");
                        objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"LimitPrice not found.\"}";
                        return objOrderRequest;
                    }
                }

                // Optional fields are set only when present and non-empty and stay null otherwise;
                // prepareOrderXML writes an element only for non-null fields. BookingCenter uses
                // Convert.ToString, so a JSON null is skipped. For the others, a JSON null makes
                // ToString throw.
                if (dictionary.ContainsKey("BookingCenter") && !String.IsNullOrEmpty(Convert.ToString(dictionary["BookingCenter"])))
                {
                    objOrderRequest.BookingCenter = dictionary["BookingCenter"].ToString();
                }
                if (dictionary.ContainsKey("TicketPlatformFee") && !String.IsNullOrEmpty(dictionary["TicketPlatformFee"].ToString()))
                {
                    objOrderRequest.TicketPlatformFee = dictionary["TicketPlatformFee"].ToString();
                }
                if (dictionary.ContainsKey("QuotePlatformFee") && !String.IsNullOrEmpty(dictionary["QuotePlatformFee"].ToString()))
                {
                    objOrderRequest.QuotePlatformFee = dictionary["QuotePlatformFee"].ToString();
                }
                if (dictionary.ContainsKey("TicketIssuePrice") && !String.IsNullOrEmpty(dictionary["TicketIssuePrice"].ToString()))
                {
                    objOrderRequest.TicketIssuePrice = dictionary["TicketIssuePrice"].ToString();
                }
                if (dictionary.ContainsKey("SettlementType2") && !String.IsNullOrEmpty(dictionary["SettlementType2"].ToString()))
                {
                    objOrderRequest.SettlementType2 = dictionary["SettlementType2"].ToString();
                }
                if (dictionary.ContainsKey("TypeOfAgreement") && !String.IsNullOrEmpty(dictionary["TypeOfAgreement"].ToString()))
                {
                    objOrderRequest.TypeOfAgreement = dictionary["TypeOfAgreement"].ToString();
                }
                if (dictionary.ContainsKey("Retail") && !String.IsNullOrEmpty(dictionary["Retail"].ToString()))
                {
                    objOrderRequest.Retail = dictionary["Retail"].ToString();
                }
                if (dictionary.ContainsKey("TicketReofferOrUpfronPercentage") && !String.IsNullOrEmpty(dictionary["TicketReofferOrUpfronPercentage"].ToString()))
                {
                    objOrderRequest.TicketReofferOrUpfronPercentage = dictionary["TicketReofferOrUpfronPercentage"].ToString();
                }
                if (dictionary.ContainsKey("TicketInvoicePerc") && !String.IsNullOrEmpty(dictionary["TicketInvoicePerc"].ToString()))
                {
                    objOrderRequest.TicketInvoicePerc = dictionary["TicketInvoicePerc"].ToString();
                }
                if (dictionary.ContainsKey("NoteType") && !String.IsNullOrEmpty(dictionary["NoteType"].ToString()))
                {
                    objOrderRequest.NoteType = dictionary["NoteType"].ToString();
                }

                return objOrderRequest;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "ValidateJSONRequestForPlaceOrder()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }
        /// <summary>
        /// Loads the RFQ record for the quote and uses its first row to fill Currency and
        /// TemplateCode and to check that the quantity the product needs was sent. Errors go into
        /// ErrorResponse, a later one replacing an earlier one. A missing table or an empty one
        /// gives a generic processing error.
        /// </summary>
        private void GetFieldsForTicketRequestFromRFQID(Dictionary<string, object> dictionary, ref DC_OrderRequest objOrderRequest)
        {
            DataTable dtFromRFQID = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_REST_to_UCP_Adaptor dbObj = new DB_REST_to_UCP_Adaptor(oLogger);
                dtFromRFQID = dbObj.DB_GetFieldsForTicketRequestFromRFQID(objOrderRequest.QuoteId);
                if (dtFromRFQID != null)
                {
                    if (dtFromRFQID.Rows.Count > 0)
                    {
                        // Currency is copied only when the request's value equals the stored cash
                        // currency exactly. Otherwise Currency stays unset and no error is raised.
                        if (dictionary.ContainsKey("Currency") && !String.IsNullOrEmpty(Convert.ToString(dictionary["Currency"])))
                        {
                            if (dictionary["Currency"].ToString() == dtFromRFQID.Rows[0]["ER_CashCurrency"].ToString())
                            {
                                objOrderRequest.Currency = dtFromRFQID.Rows[0]["ER_CashCurrency"].ToString();
                            }
                        }
                        // ProductName is optional. A missing or empty value takes the stored
                        // product as the template code, and so does a matching value. A different
                        // value leaves TemplateCode unset.
                        if (dictionary.ContainsKey("ProductName"))
                        {
                            if (!String.IsNullOrEmpty(Convert.ToString(dictionary["ProductName"])))
                            {
                                if (dictionary["ProductName"].ToString() == dtFromRFQID.Rows[0]["ER_Product"].ToString())
                                {
                                    objOrderRequest.TemplateCode = dtFromRFQID.Rows[0]["ER_Product"].ToString();
                                }
                            }
                            else
                            {
                                objOrderRequest.TemplateCode = dtFromRFQID.Rows[0]["ER_Product"].ToString();
                            }
                        }
                        else
                        {
                            objOrderRequest.TemplateCode = dtFromRFQID.Rows[0]["ER_Product"].ToString();
                        }

                        // Each product keeps exactly one quantity. VanillaOptions needs
                        // NoOfOptions, Accumulator needs NoOfSharesPerDay, and any other product
                        // needs Notional. The other two are set to null, so prepareOrderXML picks
                        // the right one.
                        if (dtFromRFQID.Rows[0]["ER_Product"].ToString() == "VanillaOptions")
                        {
                            if (objOrderRequest.NoOfOptions == null)
                            {
                                oLogger.LogErrorMessage("GetFieldsForTicketRequestFromRFQID: " + objOrderRequest.QuoteId + ": NoOfOptions not found.");
                                objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"NoOfOptions not found.\"}";
                            }
                            else if (objOrderRequest.NoOfOptions == "")
                            {
                                oLogger.LogErrorMessage("GetFieldsForTicketRequestFromRFQID: " + objOrderRequest.QuoteId + ": Invalid NoOfOptions.");
                                objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"Invalid NoOfOptions.\"}";
                            }
                            objOrderRequest.Notional = null;
                            objOrderRequest.NoOfSharesPerDay = null;
                        }
                        else if (dtFromRFQID.Rows[0]["ER_Product"].ToString() == "Accumulator")
                        {
                            if (objOrderRequest.NoOfSharesPerDay == null)
                            {
                                oLogger.LogErrorMessage("GetFieldsForTicketRequestFromRFQID: " + objOrderRequest.QuoteId + ": NoOfSharesPerDay not found.");
                                objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"NoOfSharesPerDay not found.\"}";
                            }
                            else if (objOrderRequest.NoOfSharesPerDay == "")
                            {
                                oLogger.LogErrorMessage("GetFieldsForTicketRequestFromRFQID: " + objOrderRequest.QuoteId + ": Invalid NoOfSharesPerDay.");
                                objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"Invalid NoOfSharesPerDay.\"}";
                            }
                            objOrderRequest.NoOfOptions = null;
                            objOrderRequest.Notional = null;
                        }
                        else
                        {
                            if (objOrderRequest.Notional == null)
                            {
                                oLogger.LogErrorMessage("GetFieldsForTicketRequestFromRFQID: " + objOrderRequest.QuoteId + ": Notional not found.");
                                objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"Notional not found.\"}";
                            }
                            else if (objOrderRequest.Notional == "")
                            {
                                oLogger.LogErrorMessage("GetFieldsForTicketRequestFromRFQID: " + objOrderRequest.QuoteId + ": Invalid Notional.");
                                objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"Invalid Notional.\"}";
                            }
                            objOrderRequest.NoOfSharesPerDay = null;
                            objOrderRequest.NoOfOptions = null;
                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage("GetFieldsForTicketRequestFromRFQID: Failed to fetch currency and template code from RFQ Id" + objOrderRequest.QuoteId);
                        objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"Error occurred while processing.\"}";
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("GetFieldsForTicketRequestFromRFQID: Failed to fetch currency and template code from RFQ Id" + objOrderRequest.QuoteId);
                    objOrderRequest.ErrorResponse = "{\"Status\": \"FAILED\", \"Message\": \"Error occurred while processing.\"}";
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "GetFieldsForTicketRequestFromRFQID()");
            }
            finally
            {
                dtFromRFQID = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Builds the order XML as a single &lt;DUMMY&gt; row inside &lt;DocumentElement&gt;. It
        /// maps OrderType to the limit flag and the FIX order type, and picks one quantity as
        /// TicketNotional. The six fixed elements are always written, even when empty; the optional
        /// ones only when non-null.
        /// </summary>
        private string prepareOrderXML(DC_OrderRequest objOrderRequest)
        {
            StringBuilder strXML;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                TextInfo txtInfo = new CultureInfo("en-US", false).TextInfo;
                strXML = new StringBuilder();
                string limitOrderYN = "";
                string fixOrderType = "";
                // Market gives N and Live, Market Close gives N and Close, Limit gives Y and
                // Limit, and VWAP gives N and VWAP. PlaceOrder only reaches here with one of these
                // four values.
                if (objOrderRequest.OrderType.ToUpper() == "MARKET")
                {
                    limitOrderYN = "N";
                    fixOrderType = "Live";
                }
                else if (objOrderRequest.OrderType.ToUpper() == "MARKET CLOSE")
                {
                    limitOrderYN = "N";
                    fixOrderType = "Close";
                }
                else if (objOrderRequest.OrderType.ToUpper() == "LIMIT")
                {
                    limitOrderYN = "Y";
                    fixOrderType = "Limit";
                }
                else if (objOrderRequest.OrderType.ToUpper() == "VWAP")
                {
                    limitOrderYN = "N";
                    fixOrderType = "VWAP";
                }

                string ticketNotional = "";
                // The priority is shares per day, then options, then notional. After
                // GetFieldsForTicketRequestFromRFQID nulls the two that do not apply, the
                // product's own quantity wins; an Accumulator, for example, uses NoOfSharesPerDay.
                if (objOrderRequest.NoOfSharesPerDay != null)
                {
                    ticketNotional = objOrderRequest.NoOfSharesPerDay;
                }
                else if (objOrderRequest.NoOfOptions != null)
                {
                    ticketNotional = objOrderRequest.NoOfOptions;
                }
                else if (objOrderRequest.Notional != null)
                {
                    ticketNotional = objOrderRequest.Notional;
                }
                strXML.Append("<DocumentElement>");
                strXML.Append("<DUMMY>");
                // Escaping keeps the XML well formed for any text. A null value appends nothing,
                // so a market order writes <LimitUnderlying></LimitUnderlying> and
                // <LimitPrice></LimitPrice>.
                strXML.Append("<ClordID>").Append(EscapeXmlText(objOrderRequest.ClientTicketId)).Append("</ClordID>");
                strXML.Append("<TicketNotional>").Append(EscapeXmlText(ticketNotional)).Append("</TicketNotional>");
                strXML.Append("<LimitOrderYN>").Append(EscapeXmlText(limitOrderYN)).Append("</LimitOrderYN>");
                strXML.Append("<LimitUnderlying>").Append(EscapeXmlText(objOrderRequest.LimitUnderlying)).Append("</LimitUnderlying>");
                strXML.Append("<LimitPrice>").Append(EscapeXmlText(objOrderRequest.LimitPrice)).Append("</LimitPrice>");
                strXML.Append("<FIXOrderType>").Append(EscapeXmlText(fixOrderType)).Append("</FIXOrderType>");
                if (objOrderRequest.BookingCenter != null)
                {
                    strXML.Append("<BookingCenter>").Append(EscapeXmlText(objOrderRequest.BookingCenter)).Append("</BookingCenter>");
                }
                if (objOrderRequest.TicketPlatformFee != null)
                {
                    strXML.Append("<TicketPlatformFee>").Append(EscapeXmlText(objOrderRequest.TicketPlatformFee)).Append("</TicketPlatformFee>");
                }
                if (objOrderRequest.QuotePlatformFee != null)
                {
                    strXML.Append("<QuotePlatformFee>").Append(EscapeXmlText(objOrderRequest.QuotePlatformFee)).Append("</QuotePlatformFee>");
                }
                if (objOrderRequest.TicketIssuePrice != null)
                {
                    strXML.Append("<TicketIssuePrice>").Append(EscapeXmlText(objOrderRequest.TicketIssuePrice)).Append("</TicketIssuePrice>");
                }
                if (objOrderRequest.SettlementType2 != null)
                {
                    strXML.Append("<SettlementType2>").Append(EscapeXmlText(objOrderRequest.SettlementType2)).Append("</SettlementType2>");
                }
                if (objOrderRequest.TypeOfAgreement != null)
                {
                    strXML.Append("<TypeOfAgreement>").Append(EscapeXmlText(objOrderRequest.TypeOfAgreement)).Append("</TypeOfAgreement>");
                }
                if (objOrderRequest.Retail != null)
                {
                    strXML.Append("<Retail>").Append(EscapeXmlText(objOrderRequest.Retail)).Append("</Retail>");
                }
                if (objOrderRequest.TicketReofferOrUpfronPercentage != null)
                {
                    strXML.Append("<TicketReofferOrUpfronPercentage>").Append(EscapeXmlText(objOrderRequest.TicketReofferOrUpfronPercentage)).Append("</TicketReofferOrUpfronPercentage>");
                }
                if (objOrderRequest.TicketInvoicePerc != null)
                {
                    strXML.Append("<TicketInvoicePerc>").Append(EscapeXmlText(objOrderRequest.TicketInvoicePerc)).Append("</TicketInvoicePerc>");
                }
                if (objOrderRequest.NoteType != null)
                {
                    strXML.Append("<NoteType>").Append(EscapeXmlText(objOrderRequest.NoteType)).Append("</NoteType>");
                }
                strXML.Append("</DUMMY>");
                strXML.Append("</DocumentElement>");
                return strXML.ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "prepareOrderXML()");
            }
            finally
            {
                strXML = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// SecurityElement.Escape replaces '&lt;', '&gt;', '&amp;', the double quote and the
        /// apostrophe with XML entities, so "A&amp;B" becomes "A&amp;amp;B". null is passed through
        /// as null.
        /// </summary>
        private static string EscapeXmlText(string value)
        {
            return value == null ? null : System.Security.SecurityElement.Escape(value);
        }
        /// <summary>
        /// Renders the ticket status template. The TicketId is mapped to its RFQ ID through the
        /// database and ownership is checked on that RFQ. Rendering then runs with DealNo as the
        /// RFQ ID and Type as the ticket ID. An unknown ticket returns Invalid TicketId.
        /// </summary>
        public string TicketRequestStatus(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string responseContent = string.Empty;
            string responseStaticTemplateContent = String.Empty;
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.WriteMethodBeginDebugSymbol();

                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new
                       System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;
                if (dictionary.ContainsKey("TicketId"))
                {
                    if (!String.IsNullOrEmpty(Convert.ToString(dictionary["TicketId"])))
                    {
                        // responseContent holds the ticket ID at this point, not a reply body; it
                        // is used for the lookup and then as Type.
                        responseContent = dictionary["TicketId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("TicketRequestStatus: TicketId not found.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"TicketId not found.\"}";
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("TicketRequestStatus: TicketId not found.");
                    return "{\"Status\": \"FAILED\", \"Message\": \"TicketId not found.\"}";
                }
                Product_CodeFromParameter = Product_Code;
                DealNo = FetchRFQIDFromTicketID(responseContent);
                if (!string.IsNullOrEmpty(DealNo))
                {
                    if (!ValidateQuoteIDWithOBOClientName(DealNo, App_UID))
                    {//DealNo-> QuoteID
                        return "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteID\"}";
                    }
                    // Type carries the ticket ID into function tags during the render, and the
                    // finally block clears it.
                    Type = responseContent;
                    oLogger.LogDebugMessage("TicketRequestStatus: DealNo:" + DealNo);
                    responseStaticTemplateContent = responseTemplateContent;
                    oLogger.LogDebugMessage("DealNo:" + DealNo);
                    oLogger.LogDebugMessage("TicketRequestStatus: Response Template Content:" + responseTemplateContent);
                    string responseStaticTemplateContent1 = ParseResponse(responseStaticTemplateContent);
                    oLogger.LogDebugMessage("TicketRequestStatus: Output response:" + responseStaticTemplateContent1);
                    return responseStaticTemplateContent1;
                }
                else
                {
                    oLogger.LogDebugMessage("TicketRequestStatus: No record found corresponding to this TicketID");
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid TicketId.\"}";
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "TicketRequestStatus()");
            }
            finally
            {
                Type = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the RFQ ID linked to the ticket. Callers treat null or "" as an unknown ticket.
        /// </summary>
        private string FetchRFQIDFromTicketID(string TicketID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_REST_to_UCP_Adaptor obj = new DB_REST_to_UCP_Adaptor(oLogger);
                return obj.DB_FetchRFQIDFromTicketID(TicketID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "FetchRFQIDFromTicketID()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Asks the database to cancel the pending order for this ticket and returns its flag.
        /// TicketRequestCancel treats "Y" as cancelled and anything else as refused. Its exception
        /// context reads FetchRFQIDFromTicketID.
        /// </summary>
        private string UpdatePendingOrderCancel(string TicketID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_REST_to_UCP_Adaptor obj = new DB_REST_to_UCP_Adaptor(oLogger);
                return obj.DB_UpdatePendingOrderCancel(TicketID);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "FetchRFQIDFromTicketID()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Cancels a pending order by ticket, using the same lookup and ownership check as
        /// TicketRequestStatus, followed by the database cancel. No template is rendered; both
        /// outcomes return fixed JSON. Logs and exception context are labelled TicketRequestStatus.
        /// </summary>
        public string TicketRequestCancel(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string responseContent = string.Empty;
            string responseStaticTemplateContent = String.Empty;
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.WriteMethodBeginDebugSymbol();

                System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new System.Web.Script.Serialization.JavaScriptSerializer();
                dynamic myjson = jsonSerial.Deserialize<object>(responseJSON);
                var dictionary = (Dictionary<string, object>)myjson;
                if (dictionary.ContainsKey("TicketId"))
                {
                    if (!String.IsNullOrEmpty(Convert.ToString(dictionary["TicketId"])))
                    {
                        responseContent = dictionary["TicketId"].ToString();
                    }
                    else
                    {
                        oLogger.LogErrorMessage("TicketRequestStatus: TicketId not found.");
                        return "{\"Status\": \"FAILED\", \"Message\": \"TicketId not found.\"}";
                    }
                }
                else
                {
                    oLogger.LogErrorMessage("TicketRequestStatus: TicketId not found.");
                    return "{\"Status\": \"FAILED\", \"Message\": \"TicketId not found.\"}";
                }
                Product_CodeFromParameter = Product_Code;
                DealNo = FetchRFQIDFromTicketID(responseContent);
                if (!string.IsNullOrEmpty(DealNo))
                {
                    if (!ValidateQuoteIDWithOBOClientName(DealNo, App_UID))
                    {//DealNo-> QuoteID
                        return "{\"Status\": \"FAILED\", \"Message\": \"Invalid QuoteID\"}";
                    }
                    Type = responseContent;
                    oLogger.LogDebugMessage("TicketRequestStatus: DealNo:" + DealNo);
                    oLogger.LogDebugMessage("DealNo:" + DealNo);
                    string cancelData = UpdatePendingOrderCancel(responseContent);
                    if (cancelData == "Y")
                    {
                        return "{\"Status\": \"SUCCESS\", \"Message\": \"Ticket cancelled.\"}";
                    }
                    else
                    {
                        return "{\"Status\": \"FAILED\", \"Message\": \"Order cannot be cancelled.\"}";
                    }

                }
                else
                {
                    oLogger.LogDebugMessage("TicketRequestStatus: No record found corresponding to this TicketID");
                    return "{\"Status\": \"FAILED\", \"Message\": \"Invalid TicketId.\"}";
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "TicketRequestStatus()");
            }
            finally
            {
                Type = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// The request passes only when the value the database returns for the quote equals App_UID
        /// exactly, compared ordinally and case-sensitively.
        /// </summary>
        private bool ValidateQuoteIDWithOBOClientName(string QuoteID, string App_UID)
        {
            string api_rfqid = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DB_REST_to_UCP_Adaptor obj = new DB_REST_to_UCP_Adaptor(oLogger);
                if (obj.DB_ValidateQuoteIDWithOBOClientName(QuoteID) == App_UID)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "ValidateQuoteIDWithOBOClientName()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns a fixed SUCCESS body without reading the JSON or touching the database; only the
        /// logger is set up.
        /// </summary>
        public string RestToUCPAdaptorDummy(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.LogInformationMessage("Before returning successful message: ");
                return "{\"Status\": \"SUCCESS\", \"Message\": \"\"}";
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.Message);
                throw new PelroRioServiceException(ex, "RestToUCPAdaptorDummy()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Entry point for a request in the client's own JSON format. It records the request in
        /// staging, identifies the product, and transforms the JSON into the form RestToUCPAdaptor
        /// expects. It then runs that method and reshapes a FAILED result with the provider's
        /// sync-fail template. Failures in identification or transformation return a FAIL message
        /// instead of throwing.
        /// </summary>
        public string ExternalAPIFormatRequest(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id,string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            string sRestUCPAdaptorResult = "";
            DB_REST_to_UCP_Adaptor dbObj = null;
            try
            {
                InternalLogger(Product_Code, Event_Code, App_UID, DealRef);
                oLogger.WriteMethodBeginDebugSymbol();
                dbObj = new DB_REST_to_UCP_Adaptor(oLogger);
               
                DataTable mapping = new DataTable();
                string identifiedProduct="";
                string UserID = "";
                string  PriceProvider = "";

                // Staged with direction "IN" before any parsing, while PriceProvider is still
                // empty. The returned ID is later passed on as UCPTokenId, so RestToUCPAdaptor
                // updates this same staging row.
                var stagingRefID = dbObj.DB_Insert_Into_API_Staging(responseJSON, Event_Code, App_UID, Template_Code,"", "", PriceProvider, "","IN" );
                oLogger.LogInformationMessage("API Staging ID:" + stagingRefID);
                
                oLogger.LogInformationMessage("Event Code:" + Event_Code);
                // Row 0 gives, by position, the user ID, the product and the price provider. With
                // no row, all three stay empty and the steps below run with empty keys.
                mapping = dbObj.DB_Get_API_ProductIdentification_Data(Event_Code, App_UID);
                
                if (mapping?.Rows.Count > 0)
                {
                    UserID = mapping.Rows[0][0].ToString();
                    identifiedProduct = mapping.Rows[0][1].ToString();
                    PriceProvider = mapping.Rows[0][2].ToString();
                }
                

                oLogger.LogInformationMessage(string.Format("ProductIdentificationPelriVo:{0}", mapping));
                JSONTransformer.JSONTransformer objJSONTransformer = new JSONTransformer.JSONTransformer();
                string idenfiedProduct = "";
                
                
                try {
                    // The transformer identifies the product from the raw JSON for this user; its
                    // result is the product key for the mapping lookup below.
                    idenfiedProduct =objJSONTransformer.JSONExpandoPelriVoExecutor(responseJSON, UserID);
                }
                catch (Exception ex)
                {
                    sRestUCPAdaptorResult = "{\"Status\": \"FAIL\", \"Message\": \"Error from Product Identification of the API Request\"}";
                    // To Check if it has a sync-Fail Template for the identified product in DB
                    sRestUCPAdaptorResult = ParseResponseInClientFormat(PriceProvider, "ALL", sRestUCPAdaptorResult);
                    oLogger.LogErrorMessage("Error from Product Identification of the API Request" + ex?.ToString());
                    return sRestUCPAdaptorResult;
                }

                oLogger.LogInformationMessage("Identified Product:" + idenfiedProduct);


                // The mapping is keyed by product, direction Request, type RFQ and price provider.
                // With no row, the template stays "" and TransformJSON receives an empty template.
                DataTable adapterLogic = dbObj.DB_fetch_API_Mappings(idenfiedProduct, REST_to_UCP_Adaptor.MessageDirections.Request.ToString(), REST_to_UCP_Adaptor.MessageType.RFQ.ToString(), PriceProvider);
                string jsonTemplateData = "";
                if (adapterLogic?.Rows.Count > 0)
                {
                    jsonTemplateData =  adapterLogic.Rows[0]["JSONTemplate"].ToString();
                }

                oLogger.LogInformationMessage("JSONtempalate :"+ jsonTemplateData);
                string transformedJsonData = "";
                try {
                    transformedJsonData= objJSONTransformer.TransformJSON(responseJSON, jsonTemplateData);
                }
                catch (Exception ex)
                {
                    sRestUCPAdaptorResult = "{\"Status\": \"FAIL\", \"Message\": \"Error in Converting to UCP Ready JSON\"}";
                    // To Check if it has a sync-Fail Template for the identified product in DB
                    sRestUCPAdaptorResult = ParseResponseInClientFormat(PriceProvider, idenfiedProduct, sRestUCPAdaptorResult);
                    oLogger.LogErrorMessage("Error in Converting to UCP Ready JSON" + ex?.ToString());
                    return sRestUCPAdaptorResult;
                }
                oLogger.LogInformationMessage("UCPReadyJSON :" + transformedJsonData);
                // This user ID comes from the price provider name, unlike RestToUCPAdaptor's
                // lookup by on-behalf-of name. Here it is only passed on to
                // ParseResponseInClientFormat.
                string userId = GetUserIDFromAPICompIDMap(PriceProvider, Entity_Id);
                oLogger.LogInformationMessage("UserID from CompIDMap:" + userId);
                // RestToUCPAdaptor calls InternalLogger again, so from here on oLogger is the
                // logger it created. Its exceptions are wrapped once more by this method's catch.
                sRestUCPAdaptorResult =  RestToUCPAdaptor(transformedJsonData, DealRef, Product_Code, Template_Code, Event_Code, UCP_Template_Id, App_UID, Entity_Id, stagingRefID, UCPButtonId, responseTemplateContent);
                oLogger.LogInformationMessage("Before returning successful message: ");
                oLogger.LogInformationMessage("RestTOUCPApadtor:" +sRestUCPAdaptorResult);
                sRestUCPAdaptorResult = ParseResponseInClientFormat(PriceProvider, idenfiedProduct, sRestUCPAdaptorResult, userId, stagingRefID);
                return sRestUCPAdaptorResult;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.ToString());
                throw new PelroRioServiceException(ex, "ExternalAPIFormatRequest()");
            }
            finally
            {
               oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Leaves res unchanged unless it is a JSON object whose Status is exactly "FAILED". In
        /// that case, if a SyncFail/RFQ template is set up for the product and provider, it returns
        /// res transformed by that template. Any other status, a missing Status or no template
        /// returns res unchanged. res must be a JSON object; otherwise the parse or the cast throws
        /// and a service exception follows.
        /// </summary>
        public string ParseResponseInClientFormat(string priceProvider, string identifiedProduct, string res,string UserID="",string stagingRefID="")
        {
            System.Web.Script.Serialization.JavaScriptSerializer jsonSerial = new
                   System.Web.Script.Serialization.JavaScriptSerializer();
            DB_REST_to_UCP_Adaptor dbObj = null;
            string RFQStatus = "";
            try
            {
                dbObj = new DB_REST_to_UCP_Adaptor(oLogger);
                JSONTransformer.JSONTransformer objJSONTransformer = new JSONTransformer.JSONTransformer();
                dynamic myjson1 = jsonSerial.Deserialize<object>(res);
                var dictionary1 = (Dictionary<string, object>)myjson1;
                if (dictionary1.ContainsKey("Status")  && !string.IsNullOrEmpty(dictionary1["Status"].ToString()))
                {
                    RFQStatus = dictionary1["Status"].ToString();
                    oLogger.LogInformationMessage("Status of the Request : " + RFQStatus);
                    if (RFQStatus.Equals("FAILED")) {
                        // To Check if it has a sync-Fail Template for the identified product in DB
                        DataTable mapping = dbObj.DB_fetch_API_Mappings(identifiedProduct, PelroRio.Services.REST_to_UCP_Adaptor.REST_to_UCP_Adaptor.MessageDirections.SyncFail.ToString(), REST_to_UCP_Adaptor.MessageType.RFQ.ToString(), priceProvider);
                        string jsonTemplateSyncFailData = "";
                        if (mapping?.Rows.Count > 0)
                        {
                            jsonTemplateSyncFailData = mapping.Rows[0]["JSONTemplate"].ToString();
                        }
                        oLogger.LogInformationMessage("JSONSyncFailtempalate :" + jsonTemplateSyncFailData);
                        if (!string.IsNullOrEmpty(jsonTemplateSyncFailData)) {
                            res = objJSONTransformer.TransformJSON(res, jsonTemplateSyncFailData);
                            oLogger.LogInformationMessage("JSONTransform in the Client Format: " + res);
                        } else
                            oLogger.LogInformationMessage("JSON Sync Fail tempalate is not configured");
                        
                    }
                }
                return res;
            } catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.ToString());
                throw new PelroRioServiceException(ex, "ParseResponseInClientFormat()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
