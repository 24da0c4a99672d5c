/*
 * Receives option booking responses for the MUREX interface, audits the raw text, validates it and
 * records the outcome in the database. MurexResponseAudit stores the message under the "MUREX" tag
 * and then calls ParseAndAuditResponse. That method checks the OPTIONBOOKINGRESPONSE root and
 * fills one acknowledgement through Parse_MUREX_ACKNACK_Body. It then looks up the internal deal
 * number for the SOURCEID and validates the fields with IsValid_ACK_NACK_Data. Finally it calls
 * the ACK or the NACK database method. Errors at any step are thrown inside the processing method,
 * logged there and not passed on to the caller. ResponseParameters is a separate serialisable type
 * holding a queue depth.
 */
using System;
using System.Xml;
using System.Web;
using System.IO;
using System.IO.IsolatedStorage;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization;

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.MQService.DataContracts;
using PelroRio.Services.InterfaceImport.DatabaseHelper;

namespace PelroRio.Services.InterfaceImport
{
    #region Murex

    #region Murex helper classes
    /// <summary>
    /// Data contract with a single member; Order = 1 fixes its position when DataContractSerializer
    /// writes it.
    /// </summary>
    [DataContract]
    public class ResponseParameters
    {
        [DataMember(Order = 1)]
        public int CurrentQueueDepth
        {
            get;
            set;
        }
    }
    #endregion

    #region Murex Audit cut accept reject

    /// <summary>
    /// Holds only the logger; each call creates its own Database helper.
    /// </summary>
    internal class MUREX
    {
        private Logger oLogger { get; set; }

        internal MUREX(Logger oLogger)
        {
            this.oLogger = oLogger;
        }

        /// <summary>
        /// The raw message is audited before parsing, so every received message is recorded even
        /// when later validation fails. Exceptions are logged and swallowed.
        /// </summary>
        internal void MurexResponseAudit(string strMqMessage, string strLoginId, int intEntityId, IIBMQProperties oIIBMQProperties)
        {
            
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("MUREX import process completed successfully");

                Database oDatabaseHelper = new Database(this.oLogger);

                oLogger.LogDebugMessage("Start : AuditResponseMessage ");
                oDatabaseHelper.AuditResponseMessage(strMqMessage, strLoginId, "MUREX");
                oLogger.LogDebugMessage("End   : AuditResponseMessage ");

                oLogger.LogDebugMessage("Start : ParseAndAuditResponse ");
                ParseAndAuditResponse(strMqMessage, strLoginId, intEntityId, oIIBMQProperties);
                oLogger.LogDebugMessage("End   : ParseAndAuditResponse");

                oLogger.LogInformationMessage("MUREX import process completed successfully");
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
        /// Steps run in a fixed order: root check, body parse, empty-trade-id check, deal number
        /// lookup, field validation, then the database write. Each failing step throws into the
        /// catch at the end, so later steps never run after an earlier failure.
        /// </summary>
        private void ParseAndAuditResponse(string strMqMessage, string strLoginId, int intEntityId, IIBMQProperties oIIBMQProperties)
        {

            XmlElement XMLNL = null;

            Body_Acknowledgement[] Body_ACK_NAK_Arr = null;

            Database oDatabaseHelper = null;

            string ErrorNumber = "";
            string ErrorDescription = "";


            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                    //==================Parsing Part of XML Message======================//

                    XmlDocument XMLDocument = new XmlDocument();
                    XMLDocument.LoadXml(strMqMessage);
                    XMLNL = XMLDocument.DocumentElement;

                // The root name match ignores case and outer spaces, and the root must have at
                // least two child nodes.
                if (XMLNL.LocalName.ToUpper().Trim() == "OPTIONBOOKINGRESPONSE" && XMLNL.ChildNodes.Count >= 2)
                {
                        if (Parse_MUREX_ACKNACK_Body(XMLNL, oIIBMQProperties, ref Body_ACK_NAK_Arr))
                        {
                            // An acknowledgement must carry a trade id from TRADEID or MXG2000IDS.
                            // If it has none, an exception with an empty message abandons
                            // processing before any database lookup.
                            if (Body_ACK_NAK_Arr[0].Result.ToUpper() == "ACK" && Body_ACK_NAK_Arr[0].TradeID1 == "")
                            {
                                throw new Exception("");
                            }

                            FXO_Fixing_Structure Fixings = default(FXO_Fixing_Structure);

                            string internaldealno = "";

                            #region DB_Get_Internal_Deal_No
                            oDatabaseHelper = new Database(this.oLogger);
                            // Set from SOURCEID before the lookup, so it holds this message's
                            // reference even if the lookup fails.
                            Import.dealno = Body_ACK_NAK_Arr[0].PELRORIORef.ToString();
                            // Besides internaldealno, the lookup also fills Fixings. A false
                            // return abandons processing through an exception with an empty
                            // message.
                            if (oDatabaseHelper.DB_Get_Internal_Deal_No(Body_ACK_NAK_Arr[0].PELRORIORef.ToString(), ref Fixings, ref internaldealno))
                            {
                                Body_ACK_NAK_Arr[0].Deal_No = internaldealno;
                            }
                            else
                            {
                                throw new Exception("");
                            }
                            #endregion

                            #region Check wheter ACK only Valid data will be passed for DB

                            // Validation runs after the deal number lookup, so the lookup is
                            // already tried with a SOURCEID that may not be numeric.
                            if (IsValid_ACK_NACK_Data(Body_ACK_NAK_Arr[0]))
                            {
                                oLogger.LogDebugMessage("Success : IsValid_ACK_NACK_Data");
                            }
                            else
                            {
                                throw new Exception("Error : IsValid_ACK_NACK_Data");
                            }
                            #endregion

                            #region Process Murex response

                            // Validation has already confirmed that the trimmed, upper-cased
                            // Result is ACK or NACK, so the default branch cannot be reached from
                            // here.
                            switch (Body_ACK_NAK_Arr[0].Result.ToString().ToUpper().Trim())
                            {
                                case "ACK":
                                    // ErrorNumber and ErrorDescription are filled by the database
                                    // call; a false return from the call itself is not logged.
                                    if (oDatabaseHelper.DB_NewTrade_ACK(Body_ACK_NAK_Arr, ref ErrorNumber, ref ErrorDescription))
                                    {
                                        if (ErrorNumber == "0")
                                        {
                                            oLogger.LogDebugMessage("Success : ACK : Deal No : " + Body_ACK_NAK_Arr[0].PELRORIORef + " Option Link No : " + Body_ACK_NAK_Arr[0].TradeID1);
                                        }

                                        else
                                        {
                                            oLogger.LogErrorMessage("DB_NewTrade_ACK : Failed : Error No : " + ErrorNumber + ": Error Desc : " + ErrorDescription);
                                        }
                                    }

                                    break;

                                case "NACK":
                                    // A NACK is written through a separate database method, but
                                    // the log text reused here is the same as on the ACK path.
                                    if (oDatabaseHelper.DB_NewTrade_NACK(Body_ACK_NAK_Arr, ref ErrorNumber, ref ErrorDescription))
                                    {
                                        if (ErrorNumber == "0")
                                        {
                                            oLogger.LogDebugMessage("Success : ACK : Deal No : " + Body_ACK_NAK_Arr[0].PELRORIORef + " Option Link No : " + Body_ACK_NAK_Arr[0].TradeID1);
                                        }
                                        else
                                        {

                                            oLogger.LogErrorMessage("DB_NewTrade_ACK : Failed : Error No : " + ErrorNumber + ": Error Desc : " + ErrorDescription);

                                        }
                                    }

                                    break;
                                default:
                                    break;
                            }

                            #endregion

                        }

                        else
                        {
                            // Thrown only so the catch below logs it.
                            throw new Exception("MUREX Response message body parsing failed");
                        }
                }

                else
                {
                    oLogger.LogInformationMessage("XML File not in Correct Format:  Node KPLUSFEED missing.");
                }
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
        /// Fills one Body_Acknowledgement from the root's direct children. Most tags must be
        /// non-empty or the parse throws. Any throw, including one for an unknown tag, is logged
        /// and returned as false.
        /// </summary>
        private bool Parse_MUREX_ACKNACK_Body(XmlElement XMLNL, IIBMQProperties oIIBMQProperties, ref Body_Acknowledgement[] arrStruct)
        {
            XmlNode xmlnodBody_Attributes = null;

            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                arrStruct = new Body_Acknowledgement[1];


                // The loop count comes from ChildNodes; the nodes are reached by following sibling
                // links from the first child.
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

                    // Names are upper-cased but not trimmed. A repeated tag overwrites the earlier
                    // value.
                    switch (xmlnodBody_Attributes.Name.ToString().ToUpper())
                    {
                        case "SOURCESYSTEM":
                            // SOURCESYSTEM, SOURCEID, RESULT, PROCESSINGTYPE, PROCESSINGMESSAGE,
                            // PROCESSINGDATETIME, OPERATIONTYPE and TRADETYPE must not be empty.
                            // The remaining tags accept empty text.
                            if (xmlnodBody_Attributes.InnerText == "")
                                throw new Exception("SOURCESYSTEM is no passed in XML Message");
                            else
                                arrStruct[0].SourceSystem = xmlnodBody_Attributes.InnerText.ToString();
                            break;

                        case "SOURCEID":
                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                throw new Exception("SOURCEID is no passed in XML Message");
                            else
                                arrStruct[0].PELRORIORef = xmlnodBody_Attributes.InnerText.ToString();

                            break;

                        case "RESULT":
                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                throw new Exception("RESULT is no passed in XML Message");
                            else
                            {
                                arrStruct[0].Result = xmlnodBody_Attributes.InnerText.ToString();
                                // Status is SUCCESSFUL only when the value upper-cases to exactly
                                // "ACK", with no trimming here; any other value, including "NACK",
                                // gives REJECT.
                                if (xmlnodBody_Attributes.InnerText.ToString().ToUpper() == "ACK")
                                    arrStruct[0].Status = "SUCCESSFUL";
                                else
                                    arrStruct[0].Status = "REJECT";
                            }
                            break;

                        // Both tag names fill TradeID1 and reset the other two trade ids and
                        // PackageID to empty.
                        case "TRADEID":
                        case "MXG2000IDS":

                            arrStruct[0].TradeID1 = xmlnodBody_Attributes.InnerText.ToString();
                            arrStruct[0].TradeID2 = "";
                            arrStruct[0].TradeID3 = "";
                            arrStruct[0].PackageID = "";
                            break;

                        case "PROCESSINGTYPE":
                            // New or Cancel

                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                throw new Exception("PROCESSINGTYPE is no passed in XML Message");
                            else
                            {
                                arrStruct[0].LegDealIDSuffix = xmlnodBody_Attributes.InnerText.ToString();
                                // Only the first character counts, compared case-insensitively.
                                // For example, "Cancel" becomes "C" and "new" becomes "N". A value
                                // made only of spaces trims to "", and Mid then throws, so the
                                // parse fails.
                                switch (Mid(arrStruct[0].LegDealIDSuffix.ToString().ToUpper().Trim(), 1, 1))
                                {
                                    case "N":
                                        arrStruct[0].LegDealIDSuffix = "N";
                                        break;

                                    case "C":
                                        arrStruct[0].LegDealIDSuffix = "C";
                                        break;

                                    case "F":
                                        arrStruct[0].LegDealIDSuffix = "F";
                                        break;

                                    default:
                                        // Any other leading letter fails the whole parse.
                                        throw new Exception("Invalid PROCESSINGTYPE in received file.New or Cancel is expected.");
                                }
                            }
                            break;


                        case "PROCESSINGREFERENCE":

                            arrStruct[0].Processingreference = xmlnodBody_Attributes.InnerText.ToString();
                            break;

                        case "PROCESSINGMESSAGE":
                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                throw new Exception("PROCESSINGMESSAGE is no passed in XML Message");
                            else
                                arrStruct[0].ProcessingMessage = Core_String.gFixSQLString(xmlnodBody_Attributes.InnerText.ToString().Trim());
                            break;

                        case "PROCESSINGDATETIME":
                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                throw new Exception("PROCESSINGDATETIME is no passed in XML Message");
                            else
                                arrStruct[0].ProcessingDateTime = xmlnodBody_Attributes.InnerText.ToString();

                            break;

                        case "OPERATIONTYPE":
                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                throw new Exception(" is no passed in XML Message");
                            else
                                arrStruct[0].OperationType = xmlnodBody_Attributes.InnerText.ToString();
                            break;

                        case "TRADETYPE":
                            if (xmlnodBody_Attributes.InnerText.ToString() == "")
                                throw new Exception(" is no passed in XML Message");
                            else
                                arrStruct[0].TradeType = xmlnodBody_Attributes.InnerText.ToString();
                            break;

                        case "OBJECTNATURE":
                            arrStruct[0].ObjectNature = xmlnodBody_Attributes.InnerText.ToString();
                            break;

                        case "COUNTERPARTYCHANGE":
                            arrStruct[0].CounterpartyChange = xmlnodBody_Attributes.InnerText.ToString();
                            break;

                        case "MESSAGE":
                            arrStruct[0].Message = xmlnodBody_Attributes.InnerText.ToString();
                            break;
                        case "GSID":
                            // GSID writes the same Message field as MESSAGE, so whichever of the
                            // two comes later wins.
                            arrStruct[0].Message = xmlnodBody_Attributes.InnerText.ToString();
                            break;


                        default:
                            // Any unlisted child, including non-element nodes such as comments,
                            // makes the parse return false.
                            throw new Exception("XML File not in Correct Format:  New tag found: " + xmlnodBody_Attributes.Name.ToString());
                    }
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
                xmlnodBody_Attributes = null;

                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Takes a 1-based start index. Mid("New", 1, 1) is Substring(0, 1), which gives "N". It
        /// throws when the range runs past the end of the string.
        /// </summary>
        private string Mid(string str, int startIndex, int stringLength)
        {
            return str.Substring(startIndex - 1, stringLength);
        }

        /// <summary>
        /// Reports every failure as an exception whose message names the failing tag and value.
        /// Success returns true; the catch passes the exception on to the caller.
        /// </summary>
        private bool IsValid_ACK_NACK_Data(Body_Acknowledgement I_udt_ACK_NACK)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                string SourceSystem = I_udt_ACK_NACK.SourceSystem;
                // SourceSystem must match one of the three allowed values exactly, with case and
                // spaces significant.
                if (SourceSystem != "PELRORIO" && SourceSystem != "PELRORIO@@PVO" && SourceSystem != "PELRORIO@@BTB")
                    throw new Exception("Tag: SourceSystem : Not Valid: " + I_udt_ACK_NACK.SourceSystem);

                // SOURCEID must parse as an int; a larger number fails this check even if it is
                // all digits.
                if (IsNumeric(I_udt_ACK_NACK.PELRORIORef) == false)
                    throw new Exception("Tag: SourceId : Not Numeric: " + I_udt_ACK_NACK.PELRORIORef);

                // Here Result is trimmed as well as upper-cased, so " ack " passes validation.
                string Result = I_udt_ACK_NACK.Result.ToUpper().Trim();
                if (Result != "ACK" && Result != "NACK")
                    throw new Exception("Tag : Result : Not ACK or NACK : " + I_udt_ACK_NACK.Result);
                return true;
            }
            catch (Exception poException)
            {
                throw poException;
            }
            finally
            {

                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Uses int.TryParse with the current culture, so leading or trailing spaces and a sign are
        /// accepted. For example, "12345" gives true, while "3000000000" gives false because it
        /// exceeds the int maximum of 2147483647. A null value gives false.
        /// </summary>
        public bool IsNumeric(string val)
        {
            int result;
            return int.TryParse(val, out result);
        }
    }
    #endregion

    #endregion

}
