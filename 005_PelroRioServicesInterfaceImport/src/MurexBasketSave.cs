/*
 * Handles the response messages that come back over MQ after a basket save. The entry point first
 * writes the raw message text to the database as an audit record. It then parses the text as MxML
 * and copies each known child element of the root into a single MurexBasket_Acknowledgement entry.
 * When the status in that entry is OK or ERROR, the entry goes to the database layer, and the
 * return code decides what is logged. Each stage catches its own exceptions and only logs them, so
 * with a working logger no exception leaves the entry point.
 */
using System;
using System.Xml;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.InterfaceImport.DatabaseHelper;
using PelroRio.NDLib.Core;
using static PelroRio.Services.InterfaceImport.Import;

namespace PelroRio.Services.InterfaceImport
{
    /// <summary>
    /// Holds the values read from one acknowledgement message, one field per recognised child
    /// element. A field whose element is missing or empty stays null, because the parser skips
    /// empty values instead of storing an empty string.
    /// </summary>
    public struct MurexBasket_Acknowledgement
    {
        public string origin;
        public string product;
        public string operationType;
        public string id;
        public string timestamp;
        public string strategy;
        public string status;
        public string code;
        public string murexNb;
        public string errorDetail;
    }
    class MurexBasketSave
    {
        /// <summary>
        /// Shared by every method here and set once by the constructor. It records debug markers,
        /// progress and every caught error.
        /// </summary>
        private Logger oLogger // logger
        {
            get;
            set;
        }
        /// <summary>
        /// The logger must not be null: each catch and finally block calls it, so a null logger
        /// would make those blocks throw and let the exception escape.
        /// </summary>
        internal MurexBasketSave(Logger oLogger)
        // Constructor
        {
            this.oLogger = oLogger;
        }
        /// <summary>
        /// This method is used to read the XML response messages from the Murex
        /// </summary>
        /// <param name="strMqMessage"> MQ Body Message </param>
        internal void MurexBasketSaveResponseAudit(string strMqMessage, string strLoginId, int intEntityId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("Start : MurexBasketSaveResponseAudit");
                // The raw message is audited before any parsing, so a message that later fails to
                // parse, or has a status that is not handled, is still recorded.
                Database lobDB = new Database(oLogger);
                oLogger.LogDebugMessage("Start : Audit MurexBasketSaveResponseAudit ");
                lobDB.AuditResponseMessage(strMqMessage, strLoginId, "MurexBasketSave");
                oLogger.LogDebugMessage("End   : Audit MurexBasketSaveResponseAudit ");
                oLogger.LogDebugMessage("Start : MurexBasketParseResponse");
                // Parsing catches and logs its own failures, so only an exception from the audit
                // step or from logging reaches the catch below.
                MurexBasketParseResponse(strMqMessage, strLoginId, intEntityId);
                oLogger.LogDebugMessage("End   : MurexBasketParseResponse");
                oLogger.LogInformationMessage("End : MurexBasketSaveResponseAudit");
            }
            catch (System.Exception e)
            {
                oLogger.LogErrorMessage("Error while MurexBasketSaveResponseAudit : " + e.ToString());
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This method will parse XML data
        /// with given MQ message
        /// </summary>
        /// <param name="strMqMessage">MQ Body Message</param>
        private void MurexBasketParseResponse(string strMqMessage, string strLoginId, int intEntityId)
        {
            XmlElement NLXMLRoot = null;
            MurexBasket_Acknowledgement[] NLStruct = null;
            Database lobDB = null;
            string strRetCode, strRetErrorDesc;
            strRetCode = strRetErrorDesc = "";
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch external resources such as DTDs or
                // external entities that the message text refers to.
                doc.XmlResolver = null;
                // Malformed text makes LoadXml throw an XmlException, which the catch at the end
                // of this method logs.
                doc.LoadXml(strMqMessage);              // Convert String message to XML doc
                NLXMLRoot = doc.DocumentElement;        //Reference to Root Element

                // The root name is trimmed and upper-cased, so roots named mxml or MxML also pass.
                // A wrong root, or fewer than two child nodes, is logged only as information, and
                // nothing is written to the database.
                if (NLXMLRoot.LocalName.ToUpper().Trim() == "MXML" && ((NLXMLRoot.ChildNodes).Count >= 2))         // shd have 2 childs otherwise XML is wrong
                {
                    // On false the parser has already logged the cause. Throwing sends control to
                    // the catch below, so no database update is attempted.
                    if (Parse_MurexBasker_ACKNACK_Body(NLXMLRoot, ref NLStruct) != true)
                    {
                        throw (new System.Exception("MxML Response message body parsing failed"));
                    }

                    lobDB = new Database(oLogger);
                    // dealno is not declared in this class, so it is a static member brought in by
                    // the using static directive and is shared beyond this call. It is set before
                    // the status is checked, so it changes even when the status is not handled,
                    // and it becomes null when no ID element had a value.
                    dealno = NLStruct[0].id;
                    // The comparison ignores case, so "ok" takes the OK branch. If STATUS was
                    // missing or empty, status is null and this line throws, which the catch logs.
                    // Any status other than OK or ERROR falls through with no database call and no
                    // log entry.
                    switch (NLStruct[0].status.ToString().ToUpper().Trim())
                    {
                        case "OK": // Update MurexBasketSave: ACK
                            // Both branches make the same call with the same array and differ only
                            // in what they log afterwards. If the call returns false nothing is
                            // logged here. If it returns true, return code "0" counts as success,
                            // and any other code is logged together with its description.
                            if (lobDB.DB_MurexBasket_ACK_NACK(NLStruct, ref strRetCode, ref strRetErrorDesc) == true)
                            {
                                if (strRetCode == "0")
                                {
                                    oLogger.LogDebugMessage("Success : ACK : id : " + NLStruct[0].id + " Option murexNb : " + NLStruct[0].murexNb);
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("DB_MurexBasket_ACK_NACK : Failed : Error No : " + strRetCode + ": Error Desc : " + strRetErrorDesc);
                                }
                            }
                            break;

                        case "ERROR": // Update MurexBasketSave: NAK
                            if (lobDB.DB_MurexBasket_ACK_NACK(NLStruct, ref strRetCode, ref strRetErrorDesc) == true)
                            {
                                if (strRetCode == "0")
                                {
                                    // On success the log keeps the error detail carried in the
                                    // message, because that detail is the only reason the message
                                    // gives for the rejection.
                                    oLogger.LogDebugMessage("Failure : NACK : id : " + NLStruct[0].id + " errorDetail : " + NLStruct[0].errorDetail);
                                }
                                else
                                {
                                    oLogger.LogErrorMessage("DB_MurexBasket_ACK_NACK : Failed : Error No : " + strRetCode + ": Error Desc : " + strRetErrorDesc);
                                }
                            }
                            break;
                    }
                }
                else
                {
                    oLogger.LogInformationMessage("XML File not in Correct Format:  Node MXML missing.");
                }

            }
            catch (System.Exception e)
            {
                // Load, parse and database errors all end here and are only logged. The message is
                // neither retried nor rethrown.
                oLogger.LogErrorMessage("Exception during XML_ParseMessage: " + e.ToString());
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// This methods will parse XML file
        /// and store it in MurexBasket_Acknowledgement structure
        /// </summary>
        /// <param name="XMLNL">XML Linked List</param>
        /// <returns>Success/Failure</returns>
        private bool Parse_MurexBasker_ACKNACK_Body(System.Xml.XmlElement XMLNL, ref MurexBasket_Acknowledgement[] arrStruct)
        {
            XmlNode XMLTag = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // A new one-element array replaces whatever the caller passed, and every value
                // goes into index 0. If an element appears twice, the later non-empty value
                // overwrites the earlier one, while an empty repeat keeps the earlier value.
                arrStruct = new MurexBasket_Acknowledgement[1];

                // The walk starts with FirstChild and moves by NextSibling. The child count bounds
                // the loop, so the walk stops at the last child and never steps past it.
                for (int i = 0; i <= XMLNL.ChildNodes.Count - 1; i++)
                {
                    if (i == 0)
                    {
                        XMLTag = XMLNL.FirstChild;

                    }
                    else
                    {
                        //Moving to Next Node
                        XMLTag = XMLTag.NextSibling;
                    }
                    // Name includes any namespace prefix, so a prefixed element such as x:ID
                    // matches no case. Comment nodes are named #comment, and they also fall to the
                    // default case and reject the message.
                    switch (XMLTag.Name.ToString().ToUpper())
                    {
                        case "ORIGIN":
                            // An empty element is logged as information and its field is left
                            // null. Every tag below follows the same rule.
                            if (XMLTag.InnerText == "")
                            {
                                oLogger.LogInformationMessage("ORIGIN tag do not have value in given XML Message.");
                            }
                            else
                            {
                                arrStruct[0].origin = XMLTag.InnerText.ToString();
                            }
                            break;

                        case "PRODUCT":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("PRODUCT tag do not have value in given XML Message.");

                            }
                            else
                            {

                                arrStruct[0].product = XMLTag.InnerText.ToString();
                            }
                            break;

                        case "OPERATIONTYPE":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("OPERATIONTYPE tag do not have value in given XML Message.");

                            }
                            else
                            {

                                arrStruct[0].operationType = XMLTag.InnerText.ToString();
                            }
                            break;

                        case "ID":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("ID tag do not have value in given XML Message.");

                            }
                            else
                            {

                                arrStruct[0].id = XMLTag.InnerText.ToString();
                            }
                            break;

                        case "TIMESTAMP":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("TIMESTAMP tag do not have value in given XML Message.");


                            }
                            else
                            {
                                arrStruct[0].timestamp = XMLTag.InnerText.ToString();

                            }
                            break;

                        case "STRATEGY":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("STRATEGY tag do not have value in given XML Message.");

                            }
                            else
                            {

                                arrStruct[0].strategy = XMLTag.InnerText.ToString();
                            }
                            break;

                        case "STATUS":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("STATUS tag do not have value in given XML Message.");

                            }
                            else
                            {
                                // This value alone chooses the database branch in
                                // MurexBasketParseResponse, so a message whose STATUS element is
                                // absent or empty cannot be recorded.
                                arrStruct[0].status = XMLTag.InnerText.ToString();
                            }
                            break;

                        case "CODE":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("CODE tag do not have value in given XML Message.");

                            }
                            else
                            {

                                arrStruct[0].code = XMLTag.InnerText.ToString();
                            }
                            break;

                        case "MUREXNB":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("MUREXNB tag do not have value in given XML Message.");

                            }
                            else
                            {
                                arrStruct[0].murexNb = XMLTag.InnerText.ToString();
                            }
                            break;

                        case "ERRORDETAIL":
                            if (XMLTag.InnerText.ToString() == "")
                            {
                                oLogger.LogInformationMessage("ERRORDETAIL tag do not have value in given XML Message.");

                            }
                            else
                            {

                                arrStruct[0].errorDetail = XMLTag.InnerText.ToString();
                            }
                            break;

                        default:
                            // Any unrecognised child fails the whole message: the throw lands in
                            // the catch below, which logs the tag name and returns false.
                            throw (new System.Exception("XML File not in Correct Format:  New tag found: " + XMLTag.Name.ToString()));
                    }
                }
                // True means only that every child was a known tag. It does not mean every field
                // was filled, so the caller can still find id or status null.
                return (true);
            }
            catch (System.Exception e)
            {
                oLogger.LogErrorMessage("Exception during Parse_MurexBasker_ACKNACK_Body : " + e.ToString());
                // By this point arrStruct already points to the new, partly filled array, but the
                // caller throws on false and does not read it.
                return (false);
            }
            finally
            {
                XMLTag = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
