/*
 * Processes a SIBS response pulled from MQ. It records the raw message, parses its XML into an
 * XmlResponseDetails, checks that a matching request exists, and saves the response with up to
 * three tries. SibsResonseAudit drives these steps through Database, and ReadXmlNodes does the
 * parsing and also decides the acknowledgement mode that the save uses. Parsing reads children by
 * position, not by name, so the message layout must match or the parse throws.
 */
using System;
using System.Xml;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.InterfaceImport.DatabaseHelper;

namespace PelroRio.Services.InterfaceImport
{
    class SIBS
    {
        /// <summary>
        /// Set once by the constructor and used for all logging in both methods.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger { get; set; }

        #region Constructor
        /// <summary>
        /// 
        /// </summary>
        /// <param name="oLogger"></param>
        internal SIBS(PelroRio.NDLib.Core.Com.Logger oLogger)
        {
            this.oLogger = oLogger;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// 
        /// </summary>
        /// <param name="strMqMessage"></param>
        /// <param name="templateAckMode"></param>
        /// <param name="strLoginId"></param>
        internal void SibsResonseAudit(string strMqMessage, string templateAckMode,string strLoginId)
        {

            XmlResponseDetails stResponseDetails = null;
            int iMaxLoop = 3;
            Database oIFDatabase = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // A new Database per call, built with this class's logger, performs the audit, the
                // existence check and the save.
                oIFDatabase = new Database(oLogger);

                //Audit Response message to Table 
                oLogger.LogDebugMessage("Start : AuditResponseMessage ");
                oIFDatabase.AuditResponseMessage(strMqMessage, strLoginId, "SIBS");
                oLogger.LogDebugMessage("End   : AuditResponseMessage ");

                oLogger.LogDebugMessage("Start : Parse Xml node ");
                stResponseDetails = ReadXmlNodes(strMqMessage, ref templateAckMode);
                oLogger.LogDebugMessage("End   : Parse Xml node");

                //Check a request record is available for the returned deal no. 
                if (!oIFDatabase.CheckRecordPresenteForRequestedDeal(stResponseDetails))
                {
                    throw new Exception("Request not set for deal no :-" + stResponseDetails.strIFX_RqUID);
                }

                // The loop runs i = 1..3. If all three tries return false, an exception is thrown
                // so the caller can tell a failed save from a successful one.
                for (int i = 1; i <= iMaxLoop; i++)
                {
                    //Save the Response and update the trades accordingly
                    if (oIFDatabase.SaveEarmarkResponse(stResponseDetails, strLoginId, templateAckMode, iMaxLoop))
                    {
                        oLogger.LogInformationMessage("Response save successfully for :-" + stResponseDetails.strIFX_RqUID);
                        break;
                    }
                    oLogger.LogErrorMessage("Update Count:- " + i.ToString());
                    oLogger.LogErrorMessage("Error while saving response for deal no :- " + stResponseDetails.strIFX_RqUID);
                    if (i == iMaxLoop)
                    {
                        throw new Exception("Error while saving response for deal no :- " + stResponseDetails.strIFX_RqUID);
                    }
                }
            }
            catch (Exception E)
            {
                throw E;
            }
            finally
            {
                // Runs on both outcomes, so the method end marker is logged even when an exception
                // leaves the method.
                stResponseDetails = null;
                iMaxLoop = 0;
                oIFDatabase = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// 
        /// </summary>
        /// <param name="strRespMsg"></param>
        /// <param name="templateAckMode"></param>
        /// <returns></returns>
        private XmlResponseDetails ReadXmlNodes(string strRespMsg, ref string templateAckMode)
        {
            XmlDocument oXmlDoc = null;
            XmlNodeList oXmlNodeList = null;
            XmlResponseDetails stResponseDetails = null;
            try
            {
                #region Settting Response Details
                stResponseDetails = new XmlResponseDetails();
                #endregion

                #region Initialize Xml Document
                oXmlDoc = new XmlDocument();
                // ChildNodes is a live list, so taking it before LoadXml still yields the loaded
                // nodes when the loop runs.
                oXmlNodeList = oXmlDoc.ChildNodes;
                #endregion
              
                
                // Every ampersand is escaped before parsing, including ones already written as
                // entities. For example "&amp;" becomes "&amp;amp;", which then loads back as the
                // literal text "&amp;".
                oLogger.LogDebugMessage("Replacing & with &amp in response Message : " + strRespMsg);
                strRespMsg = strRespMsg.Replace("&", "&amp;");
                oLogger.LogDebugMessage("Replaced & with &amp in response Message : " + strRespMsg);
                oXmlDoc.LoadXml(strRespMsg);

                #region Foreach
                // A document has one root element, so the body runs once; top-level declarations,
                // comments and processing instructions are skipped.
                foreach (XmlNode oXNode in oXmlNodeList)
                {
                    if (oXNode.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }

                    #region Getting RqUID
                    // A blank request UID is stored as an empty string rather than failing; the
                    // existence check in SibsResonseAudit then decides whether it matches a
                    // request.
                    if (oXNode.ChildNodes.Item(0).ChildNodes[0].InnerXml.Trim() != "")
                    {
                        stResponseDetails.strIFX_RqUID = oXNode.ChildNodes.Item(0).ChildNodes[0].InnerXml.Trim();
                    }
                    else
                    {
                        stResponseDetails.strIFX_RqUID = "";
                    }
                    #endregion

                    #region Getting AsyncRqUID
                    if (oXNode.ChildNodes.Item(0).ChildNodes[1].InnerXml.Trim() != "")
                    {
                        stResponseDetails.strAsyncRqUID = oXNode.ChildNodes.Item(0).ChildNodes[1].InnerXml.Trim();
                    }
                    else
                    {
                        stResponseDetails.strAsyncRqUID = "";
                    }
                    #endregion

                    #region Getting IFX Status
                    // An empty status code or severity becomes #MOD#. An empty code then falls to
                    // the default case below and is described as Error.
                    if (oXNode.ChildNodes.Item(0).ChildNodes[2].ChildNodes[0].InnerText.Trim() != "")
                    {
                        stResponseDetails.strIFXStatusCode = oXNode.ChildNodes.Item(0).ChildNodes[2].ChildNodes[0].InnerText.Trim();
                    }
                    else
                    {
                        stResponseDetails.strIFXStatusCode = "#MOD#";
                    }

                    if (oXNode.ChildNodes.Item(0).ChildNodes[2].ChildNodes[1].InnerText.Trim() != "")
                    {
                        stResponseDetails.strSeverity = oXNode.ChildNodes.Item(0).ChildNodes[2].ChildNodes[1].InnerText.Trim();
                    }
                    else
                    {
                        stResponseDetails.strSeverity = "#MOD#";
                    }
                    #endregion

                    //The template type or mode is the second '_' separated part of AsyncRqUID
                    templateAckMode = stResponseDetails.strAsyncRqUID.Split('_')[1].ToString().Trim().ToUpper();

                    switch (templateAckMode)
                    {
                        case "EM":
                            //Earmark (EM)
                            templateAckMode = "EM_ACK";
                            break;
                        case "EMD":
                            //Earmark Drawdown (EMD)
                            templateAckMode = "EMD_ACK";
                            break;
                        case "DA":
                            //Position inquiry (DA)
                            templateAckMode = "DA_ACK";
                            break;
                        case "AC":
                            //Account inquiry (AC)
                            templateAckMode = "AC_ACK";
                            break;
                        case "TC":
                            //Account Search inquiry (TC)
                            templateAckMode = "TC_ACK";
                            break;
                        case "TG":
                            //Settles (TG)
                            templateAckMode = "TG_ACK";
                            break;
                        case "TP":
                            //Transfer deal (TP)
                            templateAckMode = "TP_ACK";
                            break;
                        // Any other mode stops processing; the message is still in the audit table
                        // because SibsResonseAudit saved it first.
                        default:
                            //error
                            throw new Exception("High Alert : Invalid response : '" + stResponseDetails.strAsyncRqUID + "'");
                    }

                    // Codes are compared as text, so, for example, '00' does not match '0' and is
                    // described as Error.
                    switch (stResponseDetails.strIFXStatusCode.Trim())
                    {
                        case "0":
                            stResponseDetails.strIFXStatusDesc = "Success";
                            break; 
                        case "100":
                            stResponseDetails.strIFXStatusDesc = "Variable based ERROR";
                            break;
                        case "200":
                            stResponseDetails.strIFXStatusDesc = "Host Error or Transaction Rejected";
                            break;
                        case "222":
                            stResponseDetails.strIFXStatusDesc = "Supervisor override required";
                            break;
                        case "300":
                            stResponseDetails.strIFXStatusDesc = "Host Timeout";
                            break;
                        default:
                            stResponseDetails.strIFXStatusDesc = "Error";
                            break;
                    }

                    // GetElementsByTagName searches the whole document, and each match overwrites
                    // the same fields, so the last AdditionalStatus element decides the stored
                    // values. If there is none, the additional status fields stay null and the TG
                    // block below does not run.
                    foreach (XmlNode additionalStatusNode in oXmlDoc.GetElementsByTagName("AdditionalStatus"))
                    {
                        #region Getting AdditionalStatus
                        // Child 0 must exist, or this throws.
                        stResponseDetails.strAdditionalStatusCode = additionalStatusNode.ChildNodes.Item(0).InnerText.Trim();

                        switch (stResponseDetails.strAdditionalStatusCode)
                        {
                            case "0":
                                stResponseDetails.strAdditionalStatusDesc = "Success";
                                break;
                            case "100":
                                stResponseDetails.strAdditionalStatusDesc = "Variable based ERROR";
                                break;
                            case "200":
                                stResponseDetails.strAdditionalStatusDesc = "Host Error or Transaction Rejected";
                                break;
                            case "222":
                                stResponseDetails.strAdditionalStatusDesc = "Supervisor override required";
                                break;
                            case "300":
                                stResponseDetails.strAdditionalStatusDesc = "Host Timeout";
                                break;
                            default:
                                stResponseDetails.strAdditionalStatusDesc = "Error";
                                break;
                        }

                        // Child positions 2 and 3 are optional. Position 3 is used only when its
                        // element name matches RENNOTIA_HostStatusDesc, ignoring case. Otherwise
                        // the earlier value stays as it was.
                        if (additionalStatusNode.ChildNodes.Item(2) != null)
                        {
                            // Stored untrimmed, unlike most fields read here.
                            stResponseDetails.strRENNOTIA_TransactionCode = additionalStatusNode.ChildNodes.Item(2).InnerText;
                        }
                        else
                        {
                            stResponseDetails.strRENNOTIA_TransactionCode = "";
                        }

                        //Description in Response MSG
                        if (additionalStatusNode.ChildNodes.Item(3) != null && additionalStatusNode.ChildNodes.Item(3).Name.Trim().ToUpper() == "RENNOTIA_HOSTSTATUSDESC")
                        {
                            stResponseDetails.strRENNOTIA_HostStatusDesc1 = additionalStatusNode.ChildNodes.Item(3).InnerText.Trim();
                        }
                        #endregion

                        oLogger.LogInformationMessage("Status Code :-" + stResponseDetails.strAdditionalStatusCode);
                        oLogger.LogInformationMessage("Status Description :-" + stResponseDetails.strAdditionalStatusDesc);

                        #region If Settlement Response TG
                        // Nested inside the AdditionalStatus loop, so settlement details are read
                        // only when an AdditionalStatus element exists, and they are reread once
                        // for each such element.
                        if (templateAckMode == "TG_ACK")
                        {
                            //get all nodes which contain RENNOTIA_Variant
                            foreach (XmlNode reversalIndNode in oXmlDoc.SelectNodes("/IFX/RENNOTIA_Variant"))
                            {
                                #region Getting RENNOTIA_ReversalInd
                                // The check trims but the stored value does not, so ' Y ' is kept
                                // with its spaces. Child 0 must exist, or this throws.
                                if (reversalIndNode.ChildNodes.Item(0).InnerText.Trim() != "")
                                {
                                    stResponseDetails.strRENNOTIA_ReversalInd = reversalIndNode.ChildNodes.Item(0).InnerText;
                                }
                                else
                                {
                                    stResponseDetails.strRENNOTIA_ReversalInd = "";
                                }
                                #endregion

                                #region Getting RENNOTIA_AcctType
                                // A RENNOTIA_Variant needs at least three children, or Item(2) is
                                // null and throws.
                                if(reversalIndNode.ChildNodes.Item(2).InnerText.Trim() != "")
                                {
                                    stResponseDetails.RENNOTIA_AcctType = reversalIndNode.ChildNodes.Item(2).InnerText;
                                }
                                else
                                {
                                    stResponseDetails.RENNOTIA_AcctType = "";
                                }
                                #endregion
                            }

                            // AcctAddRs is read after RENNOTIA_Variant, so when both are present
                            // its reversal indicator wins.
                            foreach (XmlNode reversalIndNode in oXmlDoc.SelectNodes("/IFX/AcctAddRs"))
                            {
                                #region Getting RENNOTIA_ReversalInd
                                if (reversalIndNode.ChildNodes.Item(0).InnerText.Trim() != "")
                                {
                                    stResponseDetails.strRENNOTIA_ReversalInd = reversalIndNode.ChildNodes.Item(0).InnerText;
                                }
                                else
                                {
                                    stResponseDetails.strRENNOTIA_ReversalInd = "";
                                }
                                #endregion
                            }
                        }
                        #endregion
                    }
                }
                #endregion

                return stResponseDetails;
            }
            catch (Exception E)
            {
                throw new Exception("Error while parsing XML :" + E.Message);
            }

        }
        #endregion
    }

}
