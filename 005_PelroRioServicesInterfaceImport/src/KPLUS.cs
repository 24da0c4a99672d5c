/*
 * Handles a KPLUS response message in the same way as the other response handlers: the raw text is
 * audited first, then parsed and written to the database. KPlusResponseAudit calls
 * ParseAndAuditResponse. That method requires a KPLUSFEED root and gets a one-element
 * acknowledgement array from Parse_KPLUS_ACKNACK_Body. It then passes the array to
 * Database.UpdateACKNACK. The parse derives a reference and a leg suffix from the HEADER element's
 * PRIMARY attribute and reads up to three child tags for the result. Every failure is caught and
 * logged rather than returned.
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
         #region KPLUS

    /// <summary>
    /// Holds only the logger; each call creates its own Database helper.
    /// </summary>
    internal class KPLUS
    {
        private Logger oLogger { get; set; }

        #region KPlus Audit

        internal KPLUS(Logger oLogger)
        {
            this.oLogger = oLogger;
        }

        /// <summary>
        /// The raw message is audited under the "KPLUS" tag before any parsing, so malformed
        /// messages are still recorded. Exceptions are logged and swallowed here.
        /// </summary>
        internal void KPlusResponseAudit(string strMqMessage, string strLoginId, int intEntityId, IIBMQProperties oIIBMQProperties)
        {
            
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("KPLUS import process completed successfully");

                Database oDatabaseHelper = new Database(this.oLogger);

                oLogger.LogDebugMessage("Start : AuditResponseMessage ");
                oDatabaseHelper.AuditResponseMessage(strMqMessage, strLoginId, "KPLUS");
                oLogger.LogDebugMessage("End   : AuditResponseMessage ");

                oLogger.LogDebugMessage("Start : ParseAndAuditResponse ");
                ParseAndAuditResponse(strMqMessage, strLoginId, intEntityId, oIIBMQProperties);
                oLogger.LogDebugMessage("End   : ParseAndAuditResponse");

                oLogger.LogInformationMessage("KPLUS import process completed successfully");
            }

            catch (Exception poException)
            {
                oLogger.LogErrorMessage("Error while ImportMsgAndIUDataBase_KPLUS : " + poException.ToString());
    
            }
            finally
            {

                this.oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// oIIBMQProperties is passed through to the body parser, and login and entity go to the
        /// database update.
        /// </summary>
        private void ParseAndAuditResponse(string strMqMessage, string strLoginId, int intEntityId, IIBMQProperties oIIBMQProperties)
        {
            XmlElement XMLNL = null;

            Body_Acknowledgement[] KPLUS_Body_ACK_NAK_Arr = null;

            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                    //==================Parsing Part of XML Message======================//

                    XmlDocument XMLDocument = new XmlDocument();
                    XMLDocument.LoadXml(strMqMessage);
                    XMLNL = XMLDocument.DocumentElement;

                // Unlike the other handlers, the root name check here is case-sensitive and
                // untrimmed, and the root must have exactly one child node.
                if (XMLNL.LocalName == "KPLUSFEED" && XMLNL.ChildNodes.Count == 1)
                {
                    if (Parse_KPLUS_ACKNACK_Body(XMLNL,oIIBMQProperties, ref KPLUS_Body_ACK_NAK_Arr))
                    {
                        Database oDatabaseHelper = new Database(this.oLogger);

                        // A false result is logged at information level only; nothing is retried.
                        if (oDatabaseHelper.UpdateACKNACK(KPLUS_Body_ACK_NAK_Arr, "KPLUS", strLoginId, intEntityId))
                        {
                            oLogger.LogInformationMessage("KPLUS resopnse update successfull");
                        }
                        else
                        {
                            oLogger.LogInformationMessage("KPLUS resopnse update failed");
                        }
                    }
                    else
                    {
                        // Thrown only so the catch below logs it.
                        throw new Exception("KPPLUS Response message body parsing failed");
                    }
                }

                else
                {
                    oLogger.LogInformationMessage("XML File not in Correct Format:  Node KPLUSFEED missing.");
                }

                Body_Acknowledgement Body_ACK_NAK = KPLUS_Body_ACK_NAK_Arr[0];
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
        /// Produces one Body_Acknowledgement that starts as an ACK with empty detail fields. It
        /// becomes a NACK if any ERROR tag appears under HEADER. It returns false for an unknown
        /// child tag, for more than one HEADER, or for any exception.
        /// </summary>
        private bool Parse_KPLUS_ACKNACK_Body(XmlElement XMLNL, IIBMQProperties oIIBMQProperties, ref Body_Acknowledgement[] arrStruct)
        {
            XmlNodeList oXmlNodeList = null;
            XmlNode xmlnodBody_Attributes = null;

            string strdownloadkey = string.Empty;
            string strLegprefix = string.Empty;
            // Caps how many HEADER children are read; any children after the third are ignored.
            int m_intNACK_LEN = 3;

            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                arrStruct = new Body_Acknowledgement[1];
                // GetElementsByTagName searches all descendants, not just direct children, and the
                // tag name match is case-sensitive.
                oXmlNodeList = XMLNL.GetElementsByTagName("HEADER");
                // Element 0 is read before the count check below. With no HEADER at all, this line
                // throws and the catch returns false, so the "Header missing" branch is reached
                // only when more than one HEADER exists.
                arrStruct[0].DownloadKey = oXmlNodeList[0].Attributes["PRIMARY"].Value;
                strdownloadkey = oXmlNodeList[0].Attributes["PRIMARY"].Value;
                strdownloadkey = strdownloadkey.Trim();
                // Everything after the first space is taken as the leg prefix. Without a space,
                // the prefix is empty.
                int Pos = strdownloadkey.IndexOf(new String(' ', 1)) + 1;
                if (Pos == 0) { Pos = strdownloadkey.Length; }
                // For example, a trimmed key "12345_B1 A" has its first space at index 8, so Pos
                // is 9 and the prefix is "A". For "12345_B1" with no space, Pos becomes the length
                // and the prefix is "".
                strLegprefix = strdownloadkey.Substring(Pos, strdownloadkey.Length - Pos);
                // Replace removes every occurrence of the prefix anywhere in the key, not only the
                // trailing one.
                if (strLegprefix.Length > 0) { strdownloadkey = strdownloadkey.Replace(strLegprefix, ""); }
                strdownloadkey = strdownloadkey.Replace(new String(' ', 1), "");

                // new AUDCAD swap _B1
                strdownloadkey = strdownloadkey.Replace("_B1", "").Replace("_S1", "");

                // Longer markers are removed before their shorter forms: "_B1" before "_B", "_PFA"
                // before "_FA", and "_CF" before "_C" and "_F". Removing the short form first
                // would leave stray characters such as "1" or "F" in the reference.
                strdownloadkey = strdownloadkey.Replace("_B", "").Replace("_S", "").Replace("_D", "").Replace("_L", "");
                strdownloadkey = strdownloadkey.Replace("_UF", "").Replace("_UW", "").Replace("_PFA", "");
                //Any products that end in _FA that are not _PFA or _UFA should only have their _FA removed wherever they exist in the downloadkey
                strdownloadkey = strdownloadkey.Replace("_FA", "");

                //Any products that end in _CF that are not _UNCF have the _CF removed
                strdownloadkey = strdownloadkey.Replace("_CF", "");

                strdownloadkey = strdownloadkey.Replace("_N", "").Replace("_C", "").Replace("_F", "");

                // PELRORIORef is the key with all product and leg markers removed.
                arrStruct[0].PELRORIORef = strdownloadkey;
                strdownloadkey = oXmlNodeList[0].Attributes["PRIMARY"].Value;
                // The suffix is recomputed from the untrimmed attribute. For "12345_B1 A",
                // removing "12345" and "A" and then all spaces leaves "_B1". With no prefix, the
                // ternary removes spaces, which the last Replace also does.
                arrStruct[0].LegDealIDSuffix = strdownloadkey.Replace(arrStruct[0].PELRORIORef, "").Replace(strLegprefix.Length > 0 ? strLegprefix : new String(' ', 1), "").Replace(new String(' ', 1), "");
                arrStruct[0].Operation = oXmlNodeList[0].Attributes["OPERATION"].Value;
                // These defaults describe a plain acknowledgement; the tag loop below only
                // overwrites the fields that its tags carry.
                arrStruct[0].MessageSuccessful = "ACK";
                arrStruct[0].ProcessingMessage = "";
                arrStruct[0].ProcessingReference = "";
                arrStruct[0].TradeID1 = "";
                arrStruct[0].TradeID2 = "";
                arrStruct[0].TradeID3 = "";
                arrStruct[0].ErrorClass = "";
                arrStruct[0].ErrorType = "";

                // Parsing

                if (oXmlNodeList.Count == 1)
                {
                    for (int i = 0; (i <= (m_intNACK_LEN - 1)); i++)
                    {
                        if ((i == 0))
                        {
                            // The first child comes from the HEADER element; later iterations
                            // follow sibling links.
                            xmlnodBody_Attributes = oXmlNodeList.Item(i).FirstChild;
                        }
                        else
                        {
                            xmlnodBody_Attributes = xmlnodBody_Attributes.NextSibling;
                        }

                        // Stops early when HEADER has fewer than three children.
                        if (xmlnodBody_Attributes == null) { break; }
                        switch (xmlnodBody_Attributes.Name.ToString().ToUpper().Trim())
                        {
                            case "KONDORTABLEID":
                                arrStruct[0].TradeID1 = xmlnodBody_Attributes.InnerText.ToString();
                                break;
                            case "WARNINGMESSAGE":
                                // WARNINGMESSAGE and ERRORMESSAGE both write ProcessingMessage, so
                                // whichever comes later in the header wins.
                                arrStruct[0].ProcessingMessage = xmlnodBody_Attributes.InnerText.ToString();
                                break;
                            case "ERRORCLASS":
                                // Any one of the three ERROR tags is enough to turn the result
                                // into NACK.
                                arrStruct[0].MessageSuccessful = "NACK";
                                arrStruct[0].ErrorClass = xmlnodBody_Attributes.InnerText.ToString();
                                break;
                            case "ERRORTYPE":
                                arrStruct[0].MessageSuccessful = "NACK";
                                arrStruct[0].ErrorType = xmlnodBody_Attributes.InnerText.ToString();
                                break;
                            case "ERRORMESSAGE":
                                arrStruct[0].MessageSuccessful = "NACK";
                                arrStruct[0].ProcessingMessage = xmlnodBody_Attributes.InnerText.ToString();
                                break;
                            default:
                                oLogger.LogInformationMessage("XML File not in Correct Format:  New tag found: " + xmlnodBody_Attributes.Name.ToString());
                                // An unknown tag returns false directly instead of throwing, so
                                // the message is logged at information level rather than as an
                                // error.
                                return false;
                        }
                    }
                }

                else
                {
                    oLogger.LogInformationMessage("XML File not in Correct Format:  Node Header missing.");
                    return false;
                }
                return true;
            }
            catch (Exception poException)
            {
                oLogger.LogErrorMessage("Exception during Parse_ACK_Body: " + poException.ToString());
                return false;
            }
            finally
            {
                // Clearing locals in finally has no effect outside this method; the method end
                // marker is written whether or not parsing succeeded.
                oXmlNodeList = null;
                xmlnodBody_Attributes = null;
                strdownloadkey = string.Empty;
                strLegprefix = string.Empty;

                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

    }

    #endregion

}
