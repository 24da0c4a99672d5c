/*
 * Records each raw acknowledgement message from the deal manager, then parses it and writes its
 * outcome to the database. DealManagerResponseAudit is the only entry point: it audits the raw
 * text first, then hands it to DealManagerParseResponse. That method checks the root element and
 * fills a one-element array through Parse_DealManager_ACKNACK_Body. It then passes the array to
 * Database.DB_DealManager_ACK_NACK according to the STATUS value. Every failure ends in a log
 * entry and nothing reaches the caller. The parsed id is also stored in Import.dealno before the
 * database call.
 */
using System;
using System.Xml;
using System.Web;
using System.IO;
using System.IO.IsolatedStorage;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.MQService.DataContracts;
using PelroRio.Services.InterfaceImport.DatabaseHelper;

namespace PelroRio.Services.InterfaceImport
{
    #region DealManager Messages

    /// <summary>
    /// Holds only the logger; each processing call builds its own Database helper from that logger.
    /// </summary>
    internal class DealManager
    {
        /// <summary>
        /// Shared by every method here for begin/end debug markers and for error logging.
        /// </summary>
        private Logger oLogger { get; set; }

        #region DealManager Audit cut accept reject
        internal DealManager(Logger oLogger)
        {
            this.oLogger = oLogger;
        }

        /// <summary>
        /// The raw message is audited before parsing, so it is recorded even when the XML is
        /// malformed or the body is rejected. Any exception from the audit or the parse is logged
        /// below and not rethrown, so the caller cannot tell success from failure.
        /// </summary>
        internal void DealManagerResponseAudit(string strMqMessage, string strLoginId, int intEntityId)
        {
            
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                oLogger.LogInformationMessage("Start : DealManagerResponseAudit");

                Database oDatabaseHelper = new Database(this.oLogger);

                oLogger.LogDebugMessage("Start : AuditDealManagerResponseMessage ");
                // The "DealManager" string tags the audit row with its source; the KPLUS and MUREX
                // handlers pass their own tags to the same method.
                oDatabaseHelper.AuditResponseMessage(strMqMessage, strLoginId, "DealManager");
                oLogger.LogDebugMessage("End   : AuditDealManagerResponseMessage ");

                oLogger.LogDebugMessage("Start : DealManagerParseResponse ");
                DealManagerParseResponse(strMqMessage, strLoginId, intEntityId);
                oLogger.LogDebugMessage("End   : DealManagerParseResponse");

                oLogger.LogInformationMessage("End : DealManagerResponseAudit");
            }

            catch (Exception poException)
            {
                oLogger.LogErrorMessage("Error while DealManagerResponseAudit : " + poException.ToString());
    
            }
            finally
            {

                this.oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Returns nothing; the outcome is visible only through the database writes and the log.
        /// intEntityId and strLoginId are accepted but not used by this method's own code.
        /// </summary>
        private void DealManagerParseResponse(string strMqMessage, string strLoginId, int intEntityId)
        {
            XmlElement XMLNL = null;

            DealManagerBody_Acknowledgement[] DM_Body_ACK_NAK_Arr = null;

            Database oDatabaseHelper = null;
            // Filled by the database call; "0" is read as success, and any other value is logged
            // as a database failure.
            string ErrorNumber = "";
            string ErrorDescription = "";

            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                    //==================Parsing Part of XML Message======================//

                    XmlDocument XMLDocument = new XmlDocument();
                // LoadXml throws on malformed text; that exception lands in the catch below and is
                // logged as a parse exception.
                XMLDocument.LoadXml(strMqMessage);
                XMLNL = XMLDocument.DocumentElement;

  

                // The root name is compared case-insensitively after trimming, so "mxml" also
                // passes. At least two child nodes are required; otherwise only an informational
                // line is logged and nothing is written.
                if (XMLNL.LocalName.ToUpper().Trim() == "MXML" && XMLNL.ChildNodes.Count >= 2)
                {
                        if (Parse_DealManager_ACKNACK_Body(XMLNL, ref DM_Body_ACK_NAK_Arr))
                        {
                            oDatabaseHelper = new Database(this.oLogger);
                            // Set before the status switch, so it holds this message's id even
                            // when the status matches neither case and no database write follows.
                            Import.dealno = DM_Body_ACK_NAK_Arr[0].id;
                            #region Process deal manager response

                            // Matching ignores case and outer spaces. For example, " ok " becomes
                            // "OK" and takes the acknowledgement path.
                            switch (DM_Body_ACK_NAK_Arr[0].status.ToString().ToUpper().Trim())
                            {
                                case "OK":
                                    // Both OK and ERROR call the same database method with the
                                    // whole array; only the success log text differs, showing
                                    // murexNb for OK and errorDetail for ERROR.
                                    if (oDatabaseHelper.DB_DealManager_ACK_NACK(DM_Body_ACK_NAK_Arr, ref ErrorNumber, ref ErrorDescription))
                                    {
                                        // When the database method itself returns false, neither
                                        // branch logs anything.
                                        if (ErrorNumber == "0")
                                        {
                                            oLogger.LogDebugMessage("Success : ACK : id : " + DM_Body_ACK_NAK_Arr[0].id + " Option murexNb : " + DM_Body_ACK_NAK_Arr[0].murexNb);
                                        }
                                        else
                                        {
                                            oLogger.LogErrorMessage("DB_DealManager_ACK_NACK : Failed : Error No : " + ErrorNumber + ": Error Desc : " + ErrorDescription);
                                        }
                                    }

                                    break;

                                case "ERROR":
                                    if (oDatabaseHelper.DB_DealManager_ACK_NACK(DM_Body_ACK_NAK_Arr, ref ErrorNumber, ref ErrorDescription))
                                    {
                                        if (ErrorNumber == "0")
                                        {
                                            oLogger.LogDebugMessage("Failure : NACK : id : " + DM_Body_ACK_NAK_Arr[0].id + " errorDetail : " + DM_Body_ACK_NAK_Arr[0].errorDetail);
                                        }
                                        else
                                        {

                                            oLogger.LogErrorMessage("DB_DealManager_ACK_NACK : Failed : Error No : " + ErrorNumber + ": Error Desc : " + ErrorDescription);

                                        }
                                    }

                                    break;
                                // Any other status value produces no database write and no log
                                // entry.
                                default:
                                    break;
                            }

                            #endregion
                        }
                        else
                        {
                            // Thrown only so the catch below logs it; the method still returns
                            // normally.
                            throw new Exception("MxML Response message body parsing failed");
                        }
                }

                else
                    oLogger.LogInformationMessage("XML File not in Correct Format:  Node MXML missing.");
            }
            catch (Exception poException)
            {
                oLogger.LogErrorMessage("Exception during XML_ParseMessage: " + poException.ToString());
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns true only when every child of the root has a recognised name. Required tags are
        /// not checked, so a body with just one known tag still returns true. Any failure,
        /// including an unknown tag, is logged and turned into false.
        /// </summary>
        private bool Parse_DealManager_ACKNACK_Body(XmlElement XMLNL, ref DealManagerBody_Acknowledgement[] arrStruct)
        {
            XmlNode xmlnodBody_Attributes = null;

            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                // A fresh one-element array on every call; only index 0 is ever filled.
                arrStruct = new DealManagerBody_Acknowledgement[1];

                // The loop count comes from ChildNodes, but the nodes are reached by following
                // sibling links from the first child.
                for (int i = 0; (i <= (XMLNL.ChildNodes.Count - 1)); i++)
                {
                    if ((i == 0))
                    {
                        xmlnodBody_Attributes = XMLNL.FirstChild;
                    }
                    else
                    {
                        xmlnodBody_Attributes = xmlnodBody_Attributes.NextSibling;
                    }

                    // Tag names are matched after upper-casing but are not trimmed. If a tag
                    // appears twice, the later value overwrites the earlier one.
                    switch (xmlnodBody_Attributes.Name.ToString().ToUpper())
                    {
                        case "ORIGIN":

                            // An empty value is only logged; the field is left unassigned and
                            // parsing continues with the next tag.
                            if (xmlnodBody_Attributes.InnerText == "")
                                oLogger.LogInformationMessage("ORIGIN tag do not have value in given XML Message.");
                            else
                                arrStruct[0].origin = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "PRODUCT":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("PRODUCT tag do not have value in given XML Message.");
                            else
                                arrStruct[0].product = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "OPERATIONTYPE":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("OPERATIONTYPE tag do not have value in given XML Message.");
                            else
                                arrStruct[0].operationType = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "ID":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("ID tag do not have value in given XML Message.");
                            else
                                arrStruct[0].id = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "TIMESTAMP":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("TIMESTAMP tag do not have value in given XML Message.");
                            else
                                arrStruct[0].timestamp = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "STRATEGY":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("STRATEGY tag do not have value in given XML Message.");
                            else
                                arrStruct[0].strategy = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "STATUS":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("STATUS tag do not have value in given XML Message.");
                            else
                                arrStruct[0].status = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "CODE":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("CODE tag do not have value in given XML Message.");
                            else
                                arrStruct[0].code = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "MUREXNB":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("MUREXNB tag do not have value in given XML Message.");
                            else
                                arrStruct[0].murexNb = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        case "ERRORDETAIL":

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                oLogger.LogInformationMessage("ERRORDETAIL tag do not have value in given XML Message.");
                            else
                                arrStruct[0].errorDetail = xmlnodBody_Attributes.InnerText.ToString();

                            break;
                        default:
                            // Any other child fails the whole parse, including non-element nodes
                            // such as comments, whose name is "#comment". Valid tags already read
                            // do not change this.
                            throw new Exception("XML File not in Correct Format:  New tag found: " + xmlnodBody_Attributes.Name.ToString());
                    }
                }
                // Reached only after every child matched one of the listed tags.
                return true;
            }
            catch (Exception poException)
            {
                oLogger.LogErrorMessage("Exception during Parse_DealManager_ACKNACK_Body : " + poException.ToString());
                return false;
            }
            finally
            {
                xmlnodBody_Attributes = null;

                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }
      
        #endregion

    }

    #endregion

}
