/*
 * Turns an XML message template into a finished message, either a delimiter-joined tag=value
 * string or XML/JSON, by filling bracketed placeholders with database rows and compiled
 * expressions. GenerateFIXMessage validates and normalises the request, and
 * GenerateMessageInternal prunes optional nodes, records one row per nested element, swaps each
 * nested group in its parent's text for a GROUP placeholder and builds a tag table per group.
 * ProcessMessage fills the root's tags and, through EvaluateGroupTag, expands each group once per
 * data row, while XML tags re-enter GenerateMessageInternal. All private methods log through the
 * oLogger field, which GenerateFIXMessage sets and then clears.
 */
namespace PelroRio.Services.ConfigurableFixMessageGen
{
    using PelroRio.NDLib.Core.Com;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Linq;
    using PelroRio.SVCLib.Core.LSS;
    using PelroRio.Services.ConfigurableFixMessageGen.DataContracts;
    using PelroRio.Services.ConfigurableFixMessageGen.DatabaseProviders;
    using Newtonsoft.Json;

    /// <summary>
    /// FIXMessageGeneration generates the FIX messages.
    /// </summary>
    public sealed class FIXMessageGeneration
    {
        /// <summary>
        /// Shared by every private method below and by nested GenerateMessageInternal calls. It is
        /// assigned only in GenerateFIXMessage and set back to null in that method's finally block,
        /// so the private methods expect to run inside that call.
        /// </summary>
        private Logger oLogger;

        /// <summary>
        /// Generates the FIX message.
        /// </summary>
        /// <param name="oRequest">The o request.</param>
        /// <returns></returns>
        internal MessageGenResponse GenerateFIXMessage(MessageGenRequest oRequest)
        {
            try
            {
                // Checked before any logger is set up; the catch below logs only when oLogger is
                // not null.
                if (oRequest == null)
                {
                    throw new Exception("Request is invalid");
                }

                MessageGenRequestInternal oRequestIn = new MessageGenRequestInternal();

                // The logger comes from the internal request when it already carries one.
                // Otherwise a new one is opened for the login user and transaction number, using
                // empty strings when either is null. Every later step, including nested calls,
                // logs through this field.
                if (oRequestIn.MsgLogger == null)
                {
                    oLogger = StaticMember.InitializeLogger("CfgFix_MsgGen", oRequest.LoginUser ?? "" , oRequest.TransactionNumber ?? "");
                }
                else
                {
                    oLogger = oRequestIn.MsgLogger;
                }

                oLogger.WriteMethodBeginDebugSymbol();

                oLogger.LogDebugMessage("START : ValidateRequestParamters");

                // Validation reads the caller's request before normalisation and may write
                // ResponseFormat back onto it. Any failure propagates as an exception rather than
                // as an error response.
                ValidateRequestParamters(oRequest);

                oLogger.LogDebugMessage("END : ValidateRequestParamters");


                oLogger.LogDebugMessage("START : Assigning request paramters to local paramters");

                // Builds the working request. Spaces are stripped from the comma lists
                // FunctionNames and AppTableNames, so "fnA, fnB" becomes "fnA,fnB". Null strings
                // become empty, and ResponseFormat is upper-cased and trimmed.
                // DiscFunctionDetails, DtAttributeList and ConfigurableFixExcutionClass start
                // null, so GenerateMessageInternal loads the data, attributes and compiled class
                // itself; nested calls from EvaluateXsdListTags supply them instead.
                oRequestIn = new MessageGenRequestInternal()
                {
                    FunctionNames = (oRequest.FunctionNames == null) ? "" : oRequest.FunctionNames.Trim().Replace(" ", ""),
                    LoginEntityId = oRequest.LoginEntityId,
                    LoginEntityName = oRequest.LoginEntityName ?? "",
                    LoginUser = oRequest.LoginUser ?? "",
                    MessageForParsing = oRequest.MessageForParsing ?? "",
                    ResponseFormat = (oRequest.ResponseFormat ?? "TEXT").ToUpper().Trim(),
                    TransactionNumber = oRequest.TransactionNumber ?? "",
                    AppTableNames = (oRequest.AppTableNames == null) ? "" : oRequest.AppTableNames.Trim().Replace(" ", ""),
                    NoteMasterID = oRequest.NoteMasterID ?? "",
                    DiscFunctionDetails = null,
                    DtAttributeList = null,
                    ConfigurableFixExcutionClass = null,
                    MsgLogger = oLogger,
                    FIXSessionId = oRequest.FIXSessionId
                };

                oLogger.LogDebugMessage("END   : Assigning request paramters to local paramters");

                oLogger.LogDebugMessage("START : GenerateMessageInternal");

                // Pipeline failures do not throw out of GenerateMessageInternal. They come back as
                // a response whose Error carries code 1000, with a MessageResponse that is null
                // when the failure came before the output was built, so callers must inspect
                // Error.
                MessageGenResponse response = GenerateMessageInternal(oRequestIn);

                oLogger.LogDebugMessage("END : GenerateMessageInternal");

                oLogger.LogDebugMessage(" Reply message : " + response.MessageResponse);

                return response;

            }
            catch (Exception ex)
            {
                // Only failures from the null check, validation, logger setup or the logging here
                // reach this handler; they are logged when possible and rethrown.
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while invoking function : GenerateFIXMessage : " + ex.Message + Environment.NewLine + "Stack Trace : " + ex.StackTrace);
                }
                throw ex;
            }
            finally
            {
                if (oLogger != null)
                {
                    oLogger.WriteMethodEndDebugSymbol();
                }
                // Ends the logger's use for this call, so the next call creates or receives a
                // fresh one.
                oLogger = null;
            }
        }

        /// <summary>
        /// Validates the request paramters.
        /// </summary>
        /// <param name="oRequest">The o request.</param>
        private void ValidateRequestParamters(MessageGenRequest oRequest)
        {
            try
            {
                // Each of these paired checks rejects only null or empty text. Whitespace-only
                // strings pass because both IsNullOrEmpty and IsNullOrWhiteSpace must be true.
                if (string.IsNullOrEmpty(oRequest.MessageForParsing) && string.IsNullOrWhiteSpace(oRequest.MessageForParsing))
                {
                    throw new Exception("Modified dictionary not provided in request.");
                }

                // Writes back onto the caller's request object, so a null ResponseFormat is left
                // as an empty string even though it then fails the check below.
                oRequest.ResponseFormat = oRequest.ResponseFormat ?? "";

                string sResponseFormat = oRequest.ResponseFormat.ToUpper().Trim();

                // Callers may ask only for TEXT or XML, compared case-insensitively after
                // trimming. JSON output is reached only by the nested requests that
                // EvaluateXsdListTags builds, because those requests skip this validation.
                if (sResponseFormat != "TEXT" && sResponseFormat != "XML")
                {
                    throw new Exception("Response format is not valid in request.");
                }

                // At least one data source must be named: function names, which are read per
                // transaction, or app table names, which are read per NoteMasterID.
                if (string.IsNullOrEmpty(oRequest.AppTableNames) && string.IsNullOrWhiteSpace(oRequest.AppTableNames) &&
                    string.IsNullOrEmpty(oRequest.FunctionNames) && string.IsNullOrWhiteSpace(oRequest.FunctionNames)
                   )
                {
                    throw new Exception("Valid AppTableNames and sql FunctionNames(View/Function) name missing in request.");
                }

                if (string.IsNullOrEmpty(oRequest.MessageForParsing) && string.IsNullOrWhiteSpace(oRequest.MessageForParsing))
                {
                    throw new Exception("MessageForParsing is missing in request.");
                }

                // Function data is looked up by TransactionNumber, so naming functions requires
                // one.
                if (!string.IsNullOrEmpty(oRequest.FunctionNames) && !string.IsNullOrWhiteSpace(oRequest.FunctionNames)
                   && string.IsNullOrEmpty(oRequest.TransactionNumber) && string.IsNullOrWhiteSpace(oRequest.TransactionNumber))
                {
                    throw new Exception("TransactionNumber is missing in request.");
                }

                // App table data is looked up by NoteMasterID, so naming tables requires one.
                if (!string.IsNullOrEmpty(oRequest.AppTableNames) && !string.IsNullOrWhiteSpace(oRequest.AppTableNames)
                    && string.IsNullOrEmpty(oRequest.NoteMasterID) && string.IsNullOrWhiteSpace(oRequest.NoteMasterID))
                {
                    throw new Exception("NoteMasterID is missing in request.");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Generates the message internal.
        /// </summary>
        /// <param name="oRequest">The o request.</param>
        /// <returns></returns>
        private MessageGenResponse GenerateMessageInternal(MessageGenRequestInternal oRequest)
        {
            MessageGenResponse oResponse = null;
            DataTable dtTags;
            XElement xml;
            DataSet dataSet;
            string strXmlMessage, configurableFIXDelimiter;
            ExecutionRequestClass oConfigurableFixExcutionClass;
            DataTable dtAttributeList = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                oConfigurableFixExcutionClass = null;

                oLogger.LogDebugMessage("Original XML : " + oRequest.MessageForParsing);

                // Prunes the template before anything else. Groups and fields marked required="N"
                // are emptied. In MAIN mode, elements that have no attributes and whose value is
                // empty or only the delimiter are dropped, but attributeList is kept.
                oRequest.MessageForParsing = RemoveNotRequiredNodes(oRequest.MessageForParsing, "MAIN");

                oLogger.LogInformationMessage("Message parsing started");

                // Reparsing and reserialising stores the cleaned template in XElement form.
                // EvaluateXsdListTags later reloads this text from the request to find xsdList
                // entries.
                xml = XElement.Parse(oRequest.MessageForParsing);
                oRequest.MessageForParsing = xml.ToString();

                oLogger.LogDebugMessage("===================================================================================");
                oLogger.LogDebugMessage("Message generation request parameter's.");
                oLogger.LogDebugMessage("LoginEntityId : " + Convert.ToString(oRequest.LoginEntityId));
                oLogger.LogDebugMessage("LoginEntityName : " + oRequest.LoginEntityName);
                oLogger.LogDebugMessage("LoginUser : " + oRequest.LoginUser);
                oLogger.LogDebugMessage("TransactionNumber : " + oRequest.TransactionNumber);
                oLogger.LogDebugMessage("FunctionNames : " + oRequest.FunctionNames);
                oLogger.LogDebugMessage("NoteMasterID : " + oRequest.NoteMasterID);
                oLogger.LogDebugMessage("AppTableNames : " + oRequest.AppTableNames);
                oLogger.LogDebugMessage("ResponeFormat : " + oRequest.ResponseFormat);
                oLogger.LogDebugMessage("MessageForParsing : " + oRequest.MessageForParsing);
                oLogger.LogDebugMessage("===================================================================================");

                oLogger.LogDebugMessage("START : CreateTagTableAndAddFirstRowToTable");

                // Starts the group table with one row for the root element. That row becomes the
                // PARENT level processed below.
                dtTags = CreateTagTableAndAddFirstRowToTable(xml);

                oLogger.LogDebugMessage("END   : CreateTagTableAndAddFirstRowToTable");

                oLogger.LogDebugMessage("START : Read all groups from xml");

                // Adds a row for each nested element that has child elements or a group, message,
                // fix, header or trailer name, in document order. Each row is linked to its parent
                // by ParentTagName.
                ReadAllGroups(xml, ref dtTags);

                oLogger.LogDebugMessage("END   : Read all groups from xml");

                oLogger.LogDebugMessage("START : Get group-wise Xml Nodes");

                // Rewrites each parent's GroupTagReplacedText so every nested element appears only
                // as a <field name="GROUP:x"> placeholder carrying the tag [GROUP:x]. Each group's
                // own tags can then be read without picking up its children's.
                GetGroupXmlNodes(ref dtTags);

                oLogger.LogDebugMessage("END   : Get group-wise Xml Nodes");

                oLogger.LogDebugMessage("START : Read all tags from group-wise Xml Nodes");

                // Produces one tag table per row of dtTags, named after the group, holding that
                // group's distinct bracketed tags and attribute markers.
                dataSet = GetGroupXmlNodeTags(dtTags);

                oLogger.LogDebugMessage("Total node count in xml is : " + Convert.ToString(dataSet.Tables.Count));

                oLogger.LogDebugMessage("END   : Read all tags from group-wise Xml Nodes");

                // The root's text, with every nested element reduced to a placeholder, is the
                // string the substitutions below rewrite.
                strXmlMessage = dtTags.Rows[0]["GroupTagReplacedText"].ToString();

                // The delimiter separates tag=value pairs inside field text. It is read for the
                // login entity and falls back to $$ when the setting is null or empty.
                configurableFIXDelimiter = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ConfigurableFIXDelimiter", oRequest.LoginEntityId, "");

                if (string.IsNullOrEmpty(configurableFIXDelimiter) && string.IsNullOrWhiteSpace(configurableFIXDelimiter))
                {
                    configurableFIXDelimiter = "$$";
                }

                oLogger.LogDebugMessage("ConfigurableFIXDelimiter = " + configurableFIXDelimiter);

                oLogger.LogDebugMessage("START : ProcessMessage XML Message ");

                oLogger.LogDebugMessage("GroupTagReplacedText : " + strXmlMessage);

                List<string> lstFunctionNames = null;
                List<string> lstAppTableNames = null;

                // The split lists keep the order given in the request. They drive both the
                // compiled class's name list and the data load below.
                if (!string.IsNullOrEmpty(oRequest.FunctionNames))
                {
                    lstFunctionNames = oRequest.FunctionNames.Split(',').ToList();
                }

                if (!string.IsNullOrEmpty(oRequest.AppTableNames))
                {
                    lstAppTableNames = oRequest.AppTableNames.Split(',').ToList();
                }

                oLogger.LogDebugMessage("START : Generate dll using expressionList ");

                // Nested calls reuse the caller's compiled expression class. Otherwise a class
                // cached under FIXSessionId is used. Only when none exists is one compiled from
                // the expressionList group's text and stored under that session id.
                if (oRequest.ConfigurableFixExcutionClass != null)
                {
                    oConfigurableFixExcutionClass = oRequest.ConfigurableFixExcutionClass;
                }
                else
                {
                    DynamicDllLibraryCache oDynamicDLLCache = new DynamicDllLibraryCache(oLogger);

                    if (oDynamicDLLCache.IsDynamicDLLPresentInLibrary(oRequest.FIXSessionId))
                    {
                        oConfigurableFixExcutionClass = (ExecutionRequestClass)oDynamicDLLCache.GetDynamicDLLFromLibrary(oRequest.FIXSessionId);
                    }

                    if (oConfigurableFixExcutionClass == null)
                    {
                        // Compilation needs the template's group rows. If the template has no
                        // expressionList group, no class is built and the variable stays null.
                        if (dtTags == null || dtTags.Rows.Count == 0)
                        {
                            throw new Exception("Tags not present in Modified dictionary");
                        }

                        DataRow[] drExpressionList = dtTags.Select("GroupTagName='expressionList'");

                        if (drExpressionList != null && drExpressionList.Length > 0)
                        {
                            // Joins the function names and then the app table names into one comma
                            // list, trimming each and skipping blanks. For example, functions
                            // "fnA,fnB" and table "tbl1" give "fnA,fnB,tbl1". With no names at
                            // all, the Split below yields one empty string.
                            StringBuilder sbFunctions = new StringBuilder();

                            if (lstFunctionNames != null)
                            {
                                foreach (string sFunctionNames in lstFunctionNames)
                                {
                                    if (sbFunctions.Length == 0)
                                    {
                                        if (!string.IsNullOrEmpty(sFunctionNames) && !string.IsNullOrWhiteSpace(sFunctionNames))
                                        {
                                            sbFunctions.Append(sFunctionNames.Trim());
                                        }

                                    }
                                    else if (!string.IsNullOrEmpty(sFunctionNames) && !string.IsNullOrWhiteSpace(sFunctionNames))
                                    {
                                        sbFunctions.Append(",").Append(sFunctionNames.Trim());
                                    }
                                }
                            }

                            if (lstAppTableNames != null)
                            {
                                foreach (string sAppTableNames in lstAppTableNames)
                                {
                                    if (sbFunctions.Length == 0)
                                    {
                                        if (!string.IsNullOrEmpty(sAppTableNames) && !string.IsNullOrWhiteSpace(sAppTableNames))
                                        {
                                            sbFunctions.Append(sAppTableNames.Trim());
                                        }

                                    }
                                    else if (!string.IsNullOrEmpty(sAppTableNames) && !string.IsNullOrWhiteSpace(sAppTableNames))
                                    {
                                        sbFunctions.Append(",").Append(sAppTableNames.Trim());
                                    }
                                }
                            }

                            // GenerateDLL receives the expressionList group's raw XML text and the
                            // name list. The returned object is the one later asked to run E:
                            // expressions through InvokeFunction.
                            oConfigurableFixExcutionClass = new ExecutionRequestClass(oLogger).GenerateDLL(drExpressionList[0]["GroupTagText"].ToString(), sbFunctions.ToString().Split(','));

                            // Adds the class only when the session id has no entry yet, so an
                            // existing cached class is not replaced.
                            if (!oDynamicDLLCache.IsDynamicDLLPresentInLibrary(oRequest.FIXSessionId))
                            {
                                oDynamicDLLCache.AddInDynamicDLLToLibrary(oRequest.FIXSessionId, oConfigurableFixExcutionClass);
                            }
                        }
                    }
                }

                oLogger.LogDebugMessage("END   : Generate dll using expressionList");

                // Maps each function or app table name to its loaded table and row count. Every
                // DBTAG lookup, IF condition and expression below reads from this map, and nested
                // XML requests receive the same instance.
                Dictionary<string, Tuple<DataTable, int>> discFunctionDetails = new Dictionary<string, Tuple<DataTable, int>>();

                if (oRequest.DiscFunctionDetails != null)
                {
                    discFunctionDetails = oRequest.DiscFunctionDetails;
                }
                else
                {
                    if (lstFunctionNames != null && lstFunctionNames.Count > 0)
                    {
                        foreach (string sFunctionName in lstFunctionNames)
                        {
                            // Each function is read once for the transaction. Dictionary.Add
                            // throws on a repeated key, so a name listed twice, or used both as a
                            // function and as a table, fails the request.
                            DataTable dt = new DatabaseProviders.Database(oLogger).GetFunctionData(sFunctionName, oRequest.TransactionNumber);
                            discFunctionDetails.Add(sFunctionName, new Tuple<DataTable, int>(dt, dt.Rows.Count));

                            if (dt != null)
                                dt.Dispose();
                        }
                    }

                    if (lstAppTableNames != null && lstAppTableNames.Count > 0)
                    {
                        foreach (string sAppTableNames in lstAppTableNames)
                        {
                            // App tables are read by NoteMasterID and stored under their own names
                            // in the same map.
                            DataTable dt = new DatabaseProviders.Database(oLogger).GetAppTableData(sAppTableNames, oRequest.NoteMasterID);
                            discFunctionDetails.Add(sAppTableNames, new Tuple<DataTable, int>(dt, dt.Rows.Count));

                            if (dt != null)
                                dt.Dispose();
                        }
                    }
                }

                // Nested calls reuse the caller's evaluated attribute table. Otherwise the
                // attributeList group's tag table, when the template has one, is evaluated in
                // place.
                if (oRequest.DtAttributeList != null)
                {
                    dtAttributeList = oRequest.DtAttributeList;
                }
                else
                {
                    if (dataSet.Tables.Contains("attributeList"))
                    {
                        dtAttributeList = dataSet.Tables["attributeList"];
                        EvaluateAttributeList(discFunctionDetails, oConfigurableFixExcutionClass, ref dtAttributeList);
                    }
                }

                oLogger.LogDebugMessage("START : ProcessMessage() ");

                // Starts substitution at the root. The root group's tag table, found by its name
                // in the DataSet, is applied to strXmlMessage with repeat count 0, and GROUP tags
                // recurse from there.
                ProcessMessage(oRequest, ref strXmlMessage, "PARENT", 0, dataSet.Tables[dtTags.Rows[0]["GroupTagName"].ToString()], dataSet, ref dtTags
                    , discFunctionDetails, configurableFIXDelimiter, oConfigurableFixExcutionClass, dtAttributeList);

                oLogger.LogDebugMessage("END   : ProcessMessage() ");


                // For XML and JSON output, every attribute="name" marker is swapped for attribute
                // text built from the evaluated attribute rows. For example, a row named ns with
                // TAG_ATRRIBUTE_NAME xmlns and value urn:x turns attribute="ns" into
                // xmlns="urn:x". Comma-separated names are looked up one by one, and their pieces
                // are joined with nothing between them.
                if (string.Compare(oRequest.ResponseFormat, "XML", true) == 0 || string.Compare(oRequest.ResponseFormat, "JSON", true) == 0)
                {
                    if (dtAttributeList != null)
                    {
                        oLogger.LogDebugMessage("START : ");

                        foreach (DataRow drAttribute in dtAttributeList.Rows)
                        {
                            string sAttribut = drAttribute["TAG_NAME"].ToString();
                            string sSearchPoints = "attribute=\"" + sAttribut + "\"";

                            string[] attList = drAttribute["TAG_NAME"].ToString().Split(',');
                            string attrValue = "";

                            foreach (string att in attList)
                            {
                                DataRow[] row1 = dtAttributeList.Select("TAG_NAME='" + att + "'");
                                if (row1.Length != 0)
                                {
                                    string sResult = row1[0]["TAG_ATRRIBUTE_NAME"].ToString() + "=\"" + row1[0]["TAG_VALUE"].ToString() + "\"";
                                    attrValue = attrValue + sResult;
                                }
                            }

                            strXmlMessage = strXmlMessage.Replace(sSearchPoints, attrValue);

                        }
                        oLogger.LogDebugMessage("END : ");
                    }
                }

                oLogger.LogDebugMessage("END   : ProcessMessage XML Message ");

                oLogger.LogDebugMessage("START : GenerateFinalFixMessage");

                // TEXT output flattens the header, messages and trailer text into one delimited
                // string. Any &lt; and &gt; escapes left in that string are turned back into < and
                // >.
                if (oRequest.ResponseFormat == "TEXT")
                {
                    oResponse = new MessageGenResponse()
                    {
                        Error = new PelroRioErrorMessage(),
                        MessageResponse = GenerateFinalFixMessage(strXmlMessage, configurableFIXDelimiter).Replace("&lt;", "<").Replace("&gt;", ">")
                    };
                }
                else
                {
                    // XML and JSON output are first built as cleaned, indented XML by
                    // GetXmlMessage.
                    oResponse = new MessageGenResponse()
                    {
                        Error = new PelroRioErrorMessage(),
                        MessageResponse = GetXmlMessage(strXmlMessage, configurableFIXDelimiter, dtAttributeList, oRequest.ResponseFormat)
                    };

                    // For JSON, the XML declaration is stripped and the document is converted with
                    // Json.NET's SerializeXmlNode. The root object is omitted, so the JSON starts
                    // at the root element's content.
                    if (string.Compare(oRequest.ResponseFormat, "JSON", true) == 0)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(oResponse.MessageResponse.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""));

                        string sMessageResponse = Newtonsoft.Json.JsonConvert.SerializeXmlNode(doc, Newtonsoft.Json.Formatting.None, true);
                        oResponse.MessageResponse = sMessageResponse;
                    }
                }

                // Runs for every format after all XML parsing in this method is done. It replaces
                // the text XmlNamespace anywhere in the output with xmlns.
                oResponse.MessageResponse = oResponse.MessageResponse.Replace("XmlNamespace", "xmlns");

                oLogger.LogInformationMessage("Response message to be sent : " + oResponse.MessageResponse);

                oLogger.LogDebugMessage("END   : GenerateFinalFixMessage");

                return oResponse;
            }
            catch (Exception ex)
            {
                if (oLogger != null)
                {
                    oLogger.LogErrorMessage("Error while invoking function : GenerateMessage : " + ex.Message + Environment.NewLine + "Stack Trace : " + ex.StackTrace);
                }

                // When the failure came before a response existed, a fresh one is created to carry
                // the error. A response that already holds output keeps that output alongside the
                // error.
                if (oResponse == null)
                {
                    oResponse = new MessageGenResponse()
                    {
                        Error = new PelroRioErrorMessage()
                    };
                }

                oResponse.Error.Code = "1000";
                oResponse.Error.Message = ex.Message;
                oResponse.Error.DetailError = ex.ToString();

                return oResponse;
            }
            finally
            {
                // Unlike GenerateFIXMessage, this method leaves oLogger set, because nested calls
                // from EvaluateXsdListTags return into a caller that still logs through it.
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Message parsing completed.");
                    oLogger.WriteMethodEndDebugSymbol();
                }
            }
        }

        /// <summary>
        /// Evaluates the attribute list.
        /// </summary>
        /// <param name="discFunctionDetails">The local disc function details.</param>
        /// <param name="oConfigurableFixExcutionClass">The o configurable fix excution class.</param>
        /// <param name="dtAttributeList">The dt attribute list.</param>
        private void EvaluateAttributeList(Dictionary<string, Tuple<DataTable, int>> discFunctionDetails, ExecutionRequestClass oConfigurableFixExcutionClass, ref DataTable dtAttributeList)
        {
            try
            {
                oLogger.WriteMethodEndDebugSymbol();

                DataTable[] dtArray;
                DataTable dtMain;
                string attributeTag, tag_without_brackets, tag;

                // Fills TAG_VALUE on each attribute row in place, so the later attribute="..."
                // substitutions can read it. A DBTAG row takes its column from the first row of
                // the named function or table. A missing map key throws KeyNotFoundException, a
                // table with no rows gives an empty string and a missing column gives "Tag not
                // found". Rows of other types keep whatever TAG_VALUE they had.
                foreach (DataRow drAttribute in dtAttributeList.Rows)
                {
                    attributeTag = drAttribute["TAG_COLUMN"].ToString();
                    tag_without_brackets = drAttribute["TAG_WITHOUT_BRACKETS"].ToString();
                    tag = drAttribute["TAG"].ToString();

                    string sDataType = drAttribute["TAG_DATATYPE"].ToString().ToUpper().Trim();

                    switch (sDataType)
                    {
                        case "DBTAG":
                            dtMain = discFunctionDetails[drAttribute["TAG_FUNCTION"].ToString()].Item1;
                            int iRowCount = discFunctionDetails[drAttribute["TAG_FUNCTION"].ToString()].Item2;

                            if (dtMain.Columns.Contains(attributeTag))
                            {
                                drAttribute["TAG_VALUE"] = dtMain.Rows.Count > 0 ? dtMain.Rows[0][attributeTag].ToString() : "";
                            }
                            else
                            {
                                drAttribute["TAG_VALUE"] = "Tag not found";
                            }
                            break;

                        case "EXPRESSION":
                            // Each expression gets one single-row table per map entry, named after
                            // the entry's key. The table is a clone of the source schema holding a
                            // copy of its first row, or an empty row when the source has none. For
                            // example, fnA with 3 rows and fnB with none give a table fnA holding
                            // fnA's row 0 and a table fnB holding one blank row.
                            dtArray = new DataTable[discFunctionDetails.Count];
                            int i = 0;
                            DataTable dt = null;
                            foreach (KeyValuePair<string, Tuple<DataTable, int>> drCur in discFunctionDetails)
                            {
                                dt = drCur.Value.Item1.Clone();
                                dt.TableName = drCur.Key;
                                DataRow nr = dt.NewRow();
                                if (drCur.Value.Item1.Rows.Count > 0)
                                {
                                    nr.ItemArray = drCur.Value.Item1.Rows[0].ItemArray;
                                }
                                dt.Rows.Add(nr);
                                dtArray[i] = dt;
                                i++;
                                dt = null;
                            }

                            drAttribute["TAG_VALUE"] = EvaluateExpressionTag(drAttribute["TAG_WITHOUT_BRACKETS"].ToString(), dtArray, oConfigurableFixExcutionClass);
                            break;

                        default:
                            break;
                    }

                    drAttribute.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Gets the XML message.
        /// </summary>
        /// <param name="xml">The XML.</param>
        /// <param name="configurableFIXDelimiter">The configurable fix delimiter.</param>
        /// <param name="dtAttributeList">The dt attribute list.</param>
        /// <param name="responseFormat">The response format.</param>
        /// <returns></returns>
        private string GetXmlMessage(string xml, string configurableFIXDelimiter, DataTable dtAttributeList, string responseFormat)
        {
            string sFinalMsg = string.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                XDocument xDocument;

                if (dtAttributeList != null)
                {
                    DataRow[] drAttributList = dtAttributeList.Select("TAG_NAME='xmlnamespace'");
                    if (drAttributList != null && drAttributList.Length > 0)
                    {
                        string sValue = drAttributList[0]["TAG_VALUE"].ToString();

                    }
                }


                //remove not required nodes
                oLogger.LogDebugMessage("START : XML : RemoveNotRequiredNodes ");

                // Empties required="N" groups and fields, clears the expressionList, attributeList
                // and xsdList sections, and drops every element whose text is empty or only the
                // delimiter. Only filled content reaches the output.
                xml = RemoveOtherNodes(RemoveNotRequiredNodes(xml, ""));

                oLogger.LogDebugMessage("After removing unwanted nodes : " + xml);

                oLogger.LogDebugMessage("END : XML : RemoveNotRequiredNodes");

                // When nothing survives the pruning, the text is returned as it is and not parsed.
                if (string.IsNullOrEmpty(xml) && string.IsNullOrWhiteSpace(xml))
                {
                    return xml;
                }

                xDocument = XDocument.Parse(xml);

                // Turns template bookkeeping into plain XML. An element with a name attribute is
                // renamed to that value, unless the value contains a colon as the GROUP:x
                // placeholders do, and the template control attributes are removed. For example,
                // <field name="Price" required="Y">100$$</field> becomes <Price>100$$</Price>. A
                // name value that is not a valid XML name makes the rename throw.
                foreach (XElement xe in xDocument.Descendants())
                {
                    if (xe.HasAttributes)
                    {
                        XAttribute xAttributeName = xe.Attribute("name");
                        if (xAttributeName != null && !xAttributeName.Value.Contains(":"))
                        {
                            xe.Name = xAttributeName.Value;
                        }

                        if (xe.Attribute("name") != null)
                        {
                            xe.Attribute("name").Remove();
                        }

                        if (xe.Attribute("required") != null)
                        {
                            xe.Attribute("required").Remove();
                        }

                        if (xe.Attribute("ValueType") != null)
                        {
                            xe.Attribute("ValueType").Remove();
                        }

                        if (xe.Attribute("Expression") != null)
                        {
                            xe.Attribute("Expression").Remove();
                        }

                        if (xe.Attribute("attribute") != null)
                        {
                            xe.Attribute("attribute").Remove();
                        }

                        if (xe.Attribute("repeatYN") != null)
                        {
                            xe.Attribute("repeatYN").Remove();
                        }

                        if (xe.Attribute("ViewName") != null)
                        {
                            xe.Attribute("ViewName").Remove();
                        }

                        if (xe.Attribute("ViewType") != null)
                        {
                            xe.Attribute("ViewType").Remove();
                        }

                        if (xe.Attribute("count") != null)
                        {
                            xe.Attribute("count").Remove();
                        }

                        if (xe.Attribute("FormaType") != null)
                        {
                            xe.Attribute("FormaType").Remove();
                        }

                        if (string.Compare(responseFormat, "JSON", true) == 0)
                        {
                            if (xe.Attribute("FormaType") != null)
                            {
                                xe.Attribute("xmlns").Remove();
                            }
                        }
                    }
                }

                // Unwraps every element still named field by moving its child nodes to just after
                // it and deleting it. The query runs again on each pass because every removal
                // changes the tree, so nested field wrappers are also reached. This dissolves the
                // GROUP:x placeholders around expanded groups.
                while (xDocument.Descendants("field").Count() > 0)
                {
                    XElement firstLink = xDocument.Descendants("field").First();
                    firstLink.AddAfterSelf(firstLink.Nodes());
                    firstLink.Remove();
                }


                // After renaming, empty elements and those holding only the delimiter are dropped.
                // Every remaining delimiter occurrence is then deleted from the text, so 100$$
                // ends as 100 before PrettyXmlFormatter reformats the document.
                oLogger.LogDebugMessage("START : XML : Removing empty nodes and preparing final message");
                // remove empty nodes
                xDocument.Descendants().Where(e => string.IsNullOrEmpty(e.Value) || e.Value.ToString().Trim() == configurableFIXDelimiter).Remove();

                XmlDocument doc1 = new XmlDocument();
                doc1.LoadXml(xDocument.ToString().Replace(configurableFIXDelimiter, ""));
                sFinalMsg = PrettyXmlFormatter.GetPrettyXml(doc1);

                oLogger.LogDebugMessage("XML : " + sFinalMsg);

                oLogger.LogDebugMessage("END : XML : Removing empty nodes and preparing final message");

                return sFinalMsg;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while preparing final xml message", ex);
            }
            finally
            {
                sFinalMsg = string.Empty;

                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Gets the XML node tags.
        /// </summary>
        /// <param name="dtTags">The dt tags.</param>
        /// <returns></returns>
        private void GetGroupXmlNodes(ref DataTable dtTags)
        {
            try
            {
                // Walks the rows in the order ReadAllGroups added them, which lists a parent
                // before its descendants. The root has ParentTagName "" and no row of that name,
                // so it is skipped. For example, <fix><header>…</header></fix> leaves the fix
                // row's text as <fix><field name="GROUP:header"
                // required="Y">[GROUP:header]</field></fix>.
                for (int i = 0; i < dtTags.Rows.Count; i++)
                {
                    // Rows are matched by name, so every row sharing this group name is replaced
                    // in the first parent row found. The replacement is a plain string search and
                    // finds a child only where its original text appears verbatim in the parent's
                    // current text.
                    DataRow[] drCurrentGroup = dtTags.Select("GroupTagName='" + dtTags.Rows[i]["GroupTagName"] + "' ");
                    DataRow[] drParentGroup = dtTags.Select("GroupTagName='" + dtTags.Rows[i]["ParentTagName"] + "' ");

                    if (drParentGroup != null && drParentGroup.Length > 0 && drCurrentGroup != null && drCurrentGroup.Length > 0)
                    {

                        string strParentGroupText = drParentGroup[0]["GroupTagReplacedText"].ToString();
                        string strCurrentGroupText;

                        foreach (DataRow drGroup in drCurrentGroup)
                        {
                            strCurrentGroupText = drGroup["GroupTagText"].ToString();
                            strParentGroupText = strParentGroupText.Replace(strCurrentGroupText, "<field name=\"GROUP:" + drGroup["GroupTagName"] + "\" required=\"Y\">[GROUP:" + drGroup["GroupTagName"] + "]</field>");
                            // Processed is only marked here; later steps read the rewritten text,
                            // not this flag.
                            drGroup["Processed"] = "Done";

                            oLogger.LogDebugMessage("xml : " + strParentGroupText);

                            drGroup.AcceptChanges();
                        }

                        drParentGroup[0]["GroupTagReplacedText"] = strParentGroupText;
                        drParentGroup[0].AcceptChanges();

                        strParentGroupText = string.Empty;
                        strCurrentGroupText = string.Empty;
                    }

                    drCurrentGroup = null;
                    drParentGroup = null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetGroupXmlNodes : Error :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the group XML node tags.
        /// </summary>
        /// <param name="dtTags">The dt tags.</param>
        /// <returns></returns>
        private DataSet GetGroupXmlNodeTags(DataTable dtTags)
        {
            DataSet dsTagLibrary;
            DataTable dtTempTagInfo = null;

            try
            {
                dsTagLibrary = new DataSet();

                // Each group's table is built from its placeholder-reduced text, so a nested group
                // contributes only its [GROUP:x] tag to its parent.
                foreach (DataRow drTags in dtTags.Rows)
                {
                    oLogger.LogDebugMessage("START : Create TempTagInfoTable for Group : " + drTags["GroupTagName"].ToString());

                    dtTempTagInfo = CreateTempTagInfoTable(drTags["GroupTagName"].ToString());

                    oLogger.LogDebugMessage("END   : Create TempTagInfoTable for Group : " + drTags["GroupTagName"].ToString());

                    oLogger.LogDebugMessage("START : Get list of tags and insert that tag into TempTagInfoTable for Group : " + drTags["GroupTagName"].ToString());

                    InsertTagsIntoTemplateTagDataTable(GetListOfXmlTags(drTags["GroupTagReplacedText"].ToString()), ref dtTempTagInfo);

                    oLogger.LogDebugMessage("END   : Get list of tags and insert that tag into TempTagInfoTable for Group : " + drTags["GroupTagName"].ToString());


                    oLogger.LogDebugMessage("START : Remove duplicate tags from TempTagInfoTable for Group : " + drTags["GroupTagName"].ToString());

                    // The distinct copy removes rows that repeat in every column, such as the same
                    // tag used in two fields with the same name, required flag and attribute name.
                    // One row is enough because ProcessMessage uses string Replace, which fills
                    // every occurrence at once.
                    dtTempTagInfo = dtTempTagInfo.DefaultView.ToTable(true);

                    oLogger.LogDebugMessage("END   : Remove duplicate tags from TempTagInfoTable for Group : " + drTags["GroupTagName"].ToString());

                    oLogger.LogDebugMessage("START : Adding dtTempTagInfo to Dataset ");

                    // DataSet.Tables.Add throws DuplicateNameException when a table of that name
                    // already exists, so group names must be unique within the template. The root
                    // lookup and EvaluateGroupTag find these tables by group name.
                    dsTagLibrary.Tables.Add(dtTempTagInfo);
                    dtTempTagInfo = null;

                    oLogger.LogDebugMessage("END   : Adding dtTempTagInfo to Dataset ");
                }

                return dsTagLibrary;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetGroupXmlNodeTags : Error : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the other nodes.
        /// </summary>
        /// <param name="mainXmlMessage">The main XML message.</param>
        /// <returns></returns>
        private string RemoveOtherNodes(string mainXmlMessage)
        {
            string configurableFIXDelimiter = string.Empty;

            try
            {
                // The delimiter is read with entity id 0, independent of the request's entity, and
                // $$ is used when the setting is null or empty.
                configurableFIXDelimiter = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ConfigurableFIXDelimiter", 0, "");

                if (string.IsNullOrEmpty(configurableFIXDelimiter) && string.IsNullOrWhiteSpace(configurableFIXDelimiter))
                {
                    configurableFIXDelimiter = "$$";
                }

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(mainXmlMessage);

                oLogger.LogDebugMessage("Message before tag removing not required tags and expression list  : " + doc.InnerXml);

                oLogger.LogDebugMessage("Removing expression list");


                // Only the first expressionList element is emptied. RemoveAll clears its children
                // and attributes, leaving an empty element that the pass below deletes. The same
                // applies to attributeList and xsdList.
                foreach (XmlNode item in doc.GetElementsByTagName("expressionList"))
                {
                    item.RemoveAll();
                    break;
                }

                oLogger.LogDebugMessage("Removed expression list");

                oLogger.LogDebugMessage("Removing attribute list");

                foreach (XmlNode item in doc.GetElementsByTagName("attributeList"))
                {
                    item.RemoveAll();
                    break;
                }

                oLogger.LogDebugMessage("Removed attribute list");

                oLogger.LogDebugMessage("Removing expression Xsdlist");

                foreach (XmlNode item in doc.GetElementsByTagName("xsdList"))
                {
                    item.RemoveAll();
                    break;
                }

                oLogger.LogDebugMessage("Removed expression Xsdlist");

                oLogger.LogDebugMessage("Message after tag removing not required tags and expression list : " + doc.InnerXml);

                XDocument xDocument = XDocument.Parse(doc.InnerXml);

                // Deletes every element whose text is empty or, after trimming, equals the
                // delimiter, including the sections just emptied.
                xDocument.Descendants()
                    .Where(e => string.IsNullOrEmpty(e.Value) || e.Value.ToString().Trim() == configurableFIXDelimiter)
                    .Remove();

                return xDocument.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("Error while RemoveNotRequiredNodes : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the not required nodes.
        /// </summary>
        /// <param name="mainXmlMessage">The main XML message.</param>
        /// <returns></returns>
        private string RemoveNotRequiredNodes(string mainXmlMessage, string callFrom = "")
        {
            string configurableFIXDelimiter = string.Empty;

            try
            {
                configurableFIXDelimiter = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ConfigurableFIXDelimiter", 0, "");

                if (string.IsNullOrEmpty(configurableFIXDelimiter) && string.IsNullOrWhiteSpace(configurableFIXDelimiter))
                {
                    configurableFIXDelimiter = "$$";
                }

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(mainXmlMessage);

                oLogger.LogDebugMessage("Message before tag removing not required tags : " + doc.InnerXml);

                oLogger.LogDebugMessage("Removing not required group tags");

                bool groupRemoved;

                // Empties the first element whose name starts with lowercase "group" and that
                // carries required="N", then restarts the scan, because the live node list from
                // GetElementsByTagName changes when the document does. RemoveAll also strips the
                // attributes, so an emptied group never matches again, and the loop ends once none
                // remain.
                do
                {
                    groupRemoved = false;

                    foreach (XmlNode item in doc.GetElementsByTagName("*"))
                    {
                        if (item.Name.StartsWith("group"))
                        {
                            foreach (XmlAttribute att in item.Attributes)
                            {
                                if (att.Name == "required" && att.Value == "N")
                                {
                                    item.RemoveAll();
                                    groupRemoved = true;
                                    break;
                                }
                            }
                        }

                        if (groupRemoved)
                        {
                            break;
                        }
                    }
                }
                while (groupRemoved);

                oLogger.LogDebugMessage("Removed not required group tags");

                oLogger.LogDebugMessage("Removing not required field tags");

                // Fields marked required="N" are emptied unless their direct parent is
                // attributeList. The break is needed because RemoveAll changes the attribute
                // collection being enumerated.
                foreach (XmlNode item in doc.GetElementsByTagName("field"))
                {
                    foreach (XmlAttribute att in item.Attributes)
                    {
                        if (item.ParentNode.Name.ToUpper().ToString() != "ATTRIBUTELIST" && att.Name == "required" && att.Value == "N")
                        {
                            item.RemoveAll();
                            break;
                        }
                    }
                }

                oLogger.LogDebugMessage("Removed not required field tags");

                XDocument xDocument = XDocument.Parse(doc.InnerXml);

                // MAIN mode, used on the incoming template, keeps attributeList and any element
                // that still has attributes, even when it is empty. Other callers remove every
                // element whose text is empty or only the delimiter. Emptied groups and fields
                // have no attributes left, so both modes drop them.
                if (callFrom == "MAIN")
                {
                    xDocument.Descendants()
                    .Where(e => e.Name.ToString().ToUpper().Trim() != "ATTRIBUTELIST" && e.HasAttributes == false && (string.IsNullOrEmpty(e.Value) || e.Value.ToString().Trim() == configurableFIXDelimiter))
                    .Remove();
                }
                else
                {
                    xDocument.Descendants()
                    .Where(e => string.IsNullOrEmpty(e.Value) || e.Value.ToString().Trim() == configurableFIXDelimiter)
                    .Remove();
                }



                return xDocument.ToString();

            }
            catch (Exception ex)
            {
                throw new Exception("Error while RemoveNotRequiredNodes : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the header node tags.
        /// </summary>
        /// <param name="mainXmlMessage">The main XML message.</param>
        /// <returns></returns>
        private string GetHeaderNodeTags(string mainXmlMessage)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(mainXmlMessage);


                // Returns the concatenated text of the first header element and all its
                // descendants, or an empty string when there is none. The trailer and messages
                // readers below follow the same pattern.
                XmlNodeList xmlNodeList = doc.GetElementsByTagName("header");
                if (xmlNodeList.Count > 0)
                {
                    return xmlNodeList[0].InnerText;
                }
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception("Error while RemoveNotRequiredNodes : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the trailer node tags.
        /// </summary>
        /// <param name="mainXmlMessage">The main XML message.</param>
        /// <returns></returns>
        private string GetTrailerNodeTags(string mainXmlMessage)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(mainXmlMessage);

                XmlNodeList xmlNodeList = doc.GetElementsByTagName("trailer");
                if (xmlNodeList.Count > 0)
                {
                    return xmlNodeList[0].InnerText;
                }
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception("Error while RemoveNotRequiredNodes : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the messages node tags.
        /// </summary>
        /// <param name="mainXmlMessage">The main XML message.</param>
        /// <returns></returns>
        private string GetMessagesNodeTags(string mainXmlMessage)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(mainXmlMessage);


                XmlNodeList xmlNodeList = doc.GetElementsByTagName("messages");
                if (xmlNodeList.Count > 0)
                {
                    return xmlNodeList[0].InnerText;
                }
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception("Error while RemoveNotRequiredNodes : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Processes the message.
        /// </summary>
        /// <param name="strMainXmlMessage">The string main XML message.</param>
        /// <param name="tagType">Type of the tag.</param>
        /// <param name="iGroupRecordRepeatCount">The i group record repeat count.</param>
        /// <param name="dtTags">The dt tags.</param>
        /// <param name="dsTagLibrary">The ds tag library.</param>
        /// <param name="dtMainTags">The dt main tags.</param>
        /// <param name="discFunctionDetails">The disc function details.</param>
        /// <param name="configurableFIXDelimiter">The configurable fix delimiter.</param>
        /// <param name="oConfigurableFixExcutionClass">The o configurable fix excution class.</param>
        /// <param name="dtAttributeList">The dt attribute list.</param>
        private void ProcessMessage(MessageGenRequestInternal oRequest, ref string strMainXmlMessage, string tagType, int iGroupRecordRepeatCount, DataTable dtTags, DataSet dsTagLibrary, ref DataTable dtMainTags
            , Dictionary<string, Tuple<DataTable, int>> discFunctionDetails, string configurableFIXDelimiter, ExecutionRequestClass oConfigurableFixExcutionClass, DataTable dtAttributeList)
        {
            // Caches generated xsdList output by name for this call only. An XML tag and an
            // XMLLENGTH tag for the same entry therefore share one generation, and in a CHILD call
            // every repetition reuses it.
            Dictionary<string, string> discXsdListTags = null;

            try
            {
                // Keeps the unfilled template. A CHILD pass copies it afresh for each repetition.
                string originalXmlMessage = strMainXmlMessage;
                string openigTm = string.Empty;
                string closingTm = string.Empty;
                string recordCountElementTm = string.Empty;

                string strIFtagValue, strExpresionTagValue;
                DataTable[] dtArray;
                DataTable dtMain;
                int iRowCount;

                switch (tagType)
                {
                    // PARENT fills one instance of the text. DBTAG values come from the first row
                    // of their function's table, IF and expression tags use row 0, and GROUP tags
                    // are expanded recursively.
                    case "PARENT":

                        foreach (DataRow drTag in dtTags.Rows)
                        {
                            if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "DBTAG")
                            {
                                // A DBTAG whose function is not in the map is left untouched.
                                // Otherwise every occurrence of the full bracket text, format
                                // suffix included, is replaced. The replacement is the first row's
                                // column value, an empty string when the table has no rows, or the
                                // tag followed by " Tag not found in parent" when the column is
                                // missing.
                                if (discFunctionDetails.ContainsKey(drTag["TAG_FUNCTION"].ToString()))
                                {
                                    dtMain = discFunctionDetails[drTag["TAG_FUNCTION"].ToString()].Item1;
                                    iRowCount = discFunctionDetails[drTag["TAG_FUNCTION"].ToString()].Item2;

                                    string tag_Column = drTag["TAG_COLUMN"].ToString();
                                    string tag_without_brackets = drTag["TAG_WITHOUT_BRACKETS"].ToString();
                                    string tag = drTag["TAG"].ToString();

                                    if (dtMain.Columns.Contains(tag_Column))
                                    {
                                        strMainXmlMessage = strMainXmlMessage.Replace(drTag["TAG"].ToString(), dtMain.Rows.Count > 0 ? dtMain.Rows[0][tag_Column].ToString() : "");
                                    }
                                    else
                                    {
                                        strMainXmlMessage = strMainXmlMessage.Replace(drTag["TAG"].ToString(), drTag["TAG"].ToString() + " Tag not found in parent");
                                    }
                                }
                            }
                            else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "IF")
                            {
                                // Called with row index 0 and repeat count 0, so conditions read
                                // row 0 of the first table that has the named column.
                                strIFtagValue = EvaluateIfTag(drTag["TAG_WITHOUT_BRACKETS"].ToString(), "", iGroupRecordRepeatCount, 0, discFunctionDetails);

                                strMainXmlMessage = strMainXmlMessage.Replace(drTag["TAG"].ToString(), strIFtagValue);
                            }
                            else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "EXPRESSION")
                            {
                                strExpresionTagValue = "";

                                dtArray = new DataTable[discFunctionDetails.Count];

                                // PARENT is always entered with count 0. Each expression therefore
                                // sees single-row tables built from row 0 of every map entry, or a
                                // blank row for an empty entry.
                                if (iGroupRecordRepeatCount == 0)
                                {
                                    DataTable dt = null;
                                    int i = 0;
                                    foreach (KeyValuePair<string, Tuple<DataTable, int>> drCur in discFunctionDetails)
                                    {
                                        dt = drCur.Value.Item1.Clone();
                                        dt.TableName = drCur.Key;
                                        DataRow nr = dt.NewRow();
                                        if (drCur.Value.Item1.Rows.Count > 0)
                                        {
                                            nr.ItemArray = drCur.Value.Item1.Rows[0].ItemArray;
                                        }
                                        dt.Rows.Add(nr);
                                        dtArray[i] = dt;
                                        i++;
                                        dt = null;
                                    }
                                }

                                strExpresionTagValue = EvaluateExpressionTag(drTag["TAG_WITHOUT_BRACKETS"].ToString(), dtArray, oConfigurableFixExcutionClass);

                                strMainXmlMessage = strMainXmlMessage.Replace(drTag["TAG"].ToString(), strExpresionTagValue);
                            }
                            else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "GROUP")
                            {
                                // Expands the group into strMainXmlMessage in place of its
                                // [GROUP:x] tag, and that expansion may recurse further.
                                EvaluateGroupTag(oRequest, drTag["TAG"].ToString(), drTag["TAG_WITHOUT_BRACKETS"].ToString(), ref strMainXmlMessage, dsTagLibrary, ref dtMainTags, discFunctionDetails, configurableFIXDelimiter, oConfigurableFixExcutionClass, dtAttributeList);
                            }
                            else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "XMLLENGTH")
                            {
                                // An XMLLENGTH tag is replaced with the length of the generated
                                // nested message; an XML tag is replaced with its escaped text.
                                EvaluateXsdListTags(oRequest, drTag["TAG_WITHOUT_BRACKETS"].ToString(), drTag["TAG"].ToString(), drTag["TAG_DATATYPE"].ToString().ToUpper(), ref discFunctionDetails, ref strMainXmlMessage, ref discXsdListTags, dtAttributeList, oConfigurableFixExcutionClass);
                            }
                            else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "XML")
                            {
                                EvaluateXsdListTags(oRequest, drTag["TAG_WITHOUT_BRACKETS"].ToString(), drTag["TAG"].ToString(), drTag["TAG_DATATYPE"].ToString().ToUpper(), ref discFunctionDetails, ref strMainXmlMessage, ref discXsdListTags, dtAttributeList, oConfigurableFixExcutionClass);
                            }
                            else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "ATTRIBUTE")
                            {
                                // Builds attribute text from the attribute list. The marker's
                                // comma-separated names are looked up by TAG_NAME, and each match
                                // contributes name="value", joined with nothing between. For
                                // example, names a,b whose rows give id with value 1 and v with
                                // value 2 produce id="1"v="2". The result is written into
                                // originalXmlMessage, not into strMainXmlMessage.
                                string tag = drTag["TAG_NAME"].ToString();
                                string searchPoints = "attribute=\"" + tag + "\"";

                                string[] attList = drTag["TAG_NAME"].ToString().Split(',');
                                string attrValue = "";

                                foreach (string att in attList)
                                {
                                    DataRow[] row1 = dtAttributeList.Select("TAG_NAME='" + att + "'");
                                    if (row1.Length != 0)
                                    {
                                        string result = row1[0]["TAG_ATRRIBUTE_NAME"].ToString() + "=\"" + row1[0]["TAG_VALUE"].ToString() + "\"";
                                        attrValue = attrValue + result;
                                    }
                                }
                                originalXmlMessage = originalXmlMessage.Replace(searchPoints, attrValue);

                            }
                        }
                        break;

                    // CHILD writes the group once per record. The opening wrapper and, for TEXT, a
                    // count field come first, then iGroupRecordRepeatCount filled copies of the
                    // group's content, then the closing wrapper. With a count of 0, only the
                    // wrapper and the count field are emitted.
                    case "CHILD":
                        StringBuilder finalXmlMessage = new StringBuilder();

                        originalXmlMessage = UpdateGroupRepeatCountInXml(oRequest, originalXmlMessage, iGroupRecordRepeatCount, ref openigTm, ref closingTm, ref recordCountElementTm, configurableFIXDelimiter);

                        finalXmlMessage.Append(openigTm);
                        finalXmlMessage.Append(recordCountElementTm);

                        // Each pass restarts from the unfilled template, so values filled for
                        // record j never carry into record j+1.
                        for (int j = 0; j < iGroupRecordRepeatCount; j++)
                        {
                            strMainXmlMessage = originalXmlMessage;

                            foreach (DataRow drTag in dtTags.Rows)
                            {
                                if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "DBTAG")
                                {
                                    //get function of particular tag
                                    if (discFunctionDetails.ContainsKey(drTag["TAG_FUNCTION"].ToString()))
                                    {
                                        dtMain = discFunctionDetails[drTag["TAG_FUNCTION"].ToString()].Item1;
                                        iRowCount = discFunctionDetails[drTag["TAG_FUNCTION"].ToString()].Item2;

                                        string tag_Column = drTag["TAG_COLUMN"].ToString();
                                        string tag_without_brackets = drTag["TAG_WITHOUT_BRACKETS"].ToString();
                                        string tag = drTag["TAG"].ToString();

                                        // A table with no rows leaves the tag in place. Otherwise
                                        // record j takes row j when the table has more than j
                                        // rows, and row 0 if not. For example, a group over 3 view
                                        // rows that reads a one-row function repeats that
                                        // function's row 0 three times.
                                        if (dtMain.Rows.Count > 0)
                                        {
                                            if (dtMain.Columns.Contains(tag_Column))
                                            {
                                                strMainXmlMessage = strMainXmlMessage.Replace(drTag["TAG"].ToString(), dtMain.Rows[dtMain.Rows.Count > j ? j : 0][tag_Column].ToString());
                                            }
                                            else
                                            {
                                                strMainXmlMessage = strMainXmlMessage.Replace(drTag["TAG"].ToString(), drTag["TAG"].ToString() + " Tag not found in parent");
                                            }
                                        }
                                    }
                                }
                                else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "IF")
                                {
                                    strIFtagValue = "";

                                    // Inside the loop the count is at least 1, so the second
                                    // branch runs with j as the row index. Conditions read row j
                                    // of the first table with the named column, or keep the name
                                    // as a literal when that row does not exist.
                                    if (iGroupRecordRepeatCount == 0)
                                    {
                                        strIFtagValue = EvaluateIfTag(drTag["TAG_WITHOUT_BRACKETS"].ToString(), "", iGroupRecordRepeatCount, 0, discFunctionDetails);
                                    }
                                    else
                                    {
                                        strIFtagValue = EvaluateIfTag(drTag["TAG_WITHOUT_BRACKETS"].ToString(), "", j, iGroupRecordRepeatCount, discFunctionDetails);
                                    }

                                    strMainXmlMessage = strMainXmlMessage.Replace(drTag["TAG"].ToString(), strIFtagValue);
                                }
                                else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "EXPRESSION")
                                {
                                    string tag = drTag["TAG"].ToString();
                                    string tag_without_brackets = drTag["TAG_WITHOUT_BRACKETS"].ToString();

                                    strExpresionTagValue = "";

                                    dtArray = new DataTable[discFunctionDetails.Count];
                                    DataTable dt = null;

                                    // With the count at least 1 inside the loop, the second branch
                                    // builds each single-row table from row j where it exists,
                                    // otherwise from row 0, or as a blank row when the table is
                                    // empty.
                                    if (iGroupRecordRepeatCount == 0)
                                    {
                                        int i = 0;
                                        foreach (KeyValuePair<string, Tuple<DataTable, int>> drCur in discFunctionDetails)
                                        {
                                            dt = drCur.Value.Item1.Clone();
                                            dt.TableName = drCur.Key;
                                            DataRow nr = dt.NewRow();
                                            nr.ItemArray = drCur.Value.Item1.Rows[0].ItemArray;
                                            dt.Rows.Add(nr);
                                            dtArray[i] = dt;
                                            i++;
                                            dt = null;
                                        }
                                    }
                                    else
                                    {
                                        int i = 0;
                                        foreach (KeyValuePair<string, Tuple<DataTable, int>> drCur in discFunctionDetails)
                                        {
                                            dt = drCur.Value.Item1.Clone();
                                            dt.TableName = drCur.Key;
                                            DataRow nr = dt.NewRow();
                                            if (drCur.Value.Item1.Rows.Count > 0)
                                            {
                                                if (drCur.Value.Item1.Rows.Count > j)
                                                {
                                                    nr.ItemArray = drCur.Value.Item1.Rows[j].ItemArray;
                                                }
                                                else
                                                {
                                                    nr.ItemArray = drCur.Value.Item1.Rows[0].ItemArray;
                                                }
                                            }
                                            dt.Rows.Add(nr);
                                            dtArray[i] = dt;
                                            i++;
                                            dt = null;
                                        }
                                    }

                                    strExpresionTagValue = EvaluateExpressionTag(drTag["TAG_WITHOUT_BRACKETS"].ToString(), dtArray, oConfigurableFixExcutionClass);

                                    strMainXmlMessage = strMainXmlMessage.Replace(drTag["TAG"].ToString(), strExpresionTagValue);
                                }
                                else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "GROUP")
                                {
                                    // A nested group is expanded in full for every outer record.
                                    // Its repeat count comes from its own view and not from j, so
                                    // each outer record receives the same nested rows.
                                    EvaluateGroupTag(oRequest, drTag["TAG"].ToString(), drTag["TAG_WITHOUT_BRACKETS"].ToString(), ref strMainXmlMessage, dsTagLibrary, ref dtMainTags, discFunctionDetails, configurableFIXDelimiter, oConfigurableFixExcutionClass, dtAttributeList);
                                }
                                else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "XMLLENGTH")
                                {
                                    EvaluateXsdListTags(oRequest, drTag["TAG_WITHOUT_BRACKETS"].ToString(), drTag["TAG"].ToString(), drTag["TAG_DATATYPE"].ToString().ToUpper(), ref discFunctionDetails, ref strMainXmlMessage, ref discXsdListTags, dtAttributeList, oConfigurableFixExcutionClass);
                                }
                                else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "XML")
                                {
                                    EvaluateXsdListTags(oRequest, drTag["TAG_WITHOUT_BRACKETS"].ToString(), drTag["TAG"].ToString(), drTag["TAG_DATATYPE"].ToString().ToUpper(), ref discFunctionDetails, ref strMainXmlMessage, ref discXsdListTags, dtAttributeList, oConfigurableFixExcutionClass);
                                }
                                else if (drTag["TAG_DATATYPE"].ToString().ToUpper() == "ATTRIBUTE")
                                {
                                    string tag = drTag["TAG_NAME"].ToString();
                                    string searchPoints = "attribute=\"" + tag + "\"";

                                    string[] attList = drTag["TAG_NAME"].ToString().Split(',');
                                    string attrValue = "";

                                    foreach (string att in attList)
                                    {
                                        DataRow[] row1 = dtAttributeList.Select("TAG_NAME='" + att + "'");
                                        if (row1.Length != 0)
                                        {
                                            string result = row1[0]["TAG_ATRRIBUTE_NAME"].ToString() + "=\"" + row1[0]["TAG_VALUE"].ToString() + "\"";
                                            attrValue = attrValue + result;
                                        }
                                    }
                                    originalXmlMessage = originalXmlMessage.Replace(searchPoints, attrValue);

                                }

                            }

                            // Each filled copy is appended in record order between the wrappers.
                            finalXmlMessage.Append(strMainXmlMessage);
                        }


                        finalXmlMessage.Append(closingTm);

                        strMainXmlMessage = finalXmlMessage.ToString();

                        break;
                }
            }
            catch (Exception ex)
            {
                // Every failure is wrapped again at each level, so a deeply nested error message
                // gathers one prefix per ProcessMessage call on the way up.
                throw new Exception("Error while process message : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Evaluates the group tag.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="tagWithoutBrackets">The tag without brackets.</param>
        /// <param name="xmlMessage">The XML message.</param>
        /// <param name="dsTagLibrary">The ds tag library.</param>
        /// <param name="dtMainTags">The dt main tags.</param>
        /// <param name="discFunctionDetails">The disc function details.</param>
        /// <param name="configurableFIXDelimiter">The configurable fix delimiter.</param>
        /// <param name="oConfigurableFixExcutionClass">The o configurable fix excution class.</param>
        /// <param name="dtAttributeList">The dt attribute list.</param>
        private void EvaluateGroupTag(MessageGenRequestInternal oRequest, string tag, string tagWithoutBrackets, ref string xmlMessage, DataSet dsTagLibrary, ref DataTable dtMainTags
            , Dictionary<string, Tuple<DataTable, int>> discFunctionDetails, string configurableFIXDelimiter, ExecutionRequestClass oConfigurableFixExcutionClass, DataTable dtAttributeList)
        {
            try
            {
                // The group name is the second colon-separated part of the tag, so GROUP:legs
                // gives legs. A tag without a colon throws IndexOutOfRangeException, which is
                // wrapped below.
                string strGroupNameToMap = tagWithoutBrackets.Split(new char[] { ':' })[1].ToString();

                // Finds the group's row by name. Only the first match is used, and no match makes
                // foundrow[0] throw.
                DataRow[] foundrow = dtMainTags.Select("GroupTagName='" + strGroupNameToMap + "'");

                string strGroupTagReplacedText = foundrow[0]["GroupTagReplacedText"].ToString();

                // The group repeats once per row of the table named by its ViewName only when
                // repeatYN is Y and that name was loaded into the map; otherwise it is written
                // once. For example, repeatYN="Y" with ViewName="fnLegs" and 3 rows in fnLegs
                // gives 3 copies.
                if (discFunctionDetails.ContainsKey(foundrow[0]["GroupRepeactCountViewName"].ToString()) && foundrow[0]["GroupRepeatYN"].ToString().ToUpper().Trim() == "Y")
                {
                    foundrow[0]["GroupRepeatCount"] = discFunctionDetails[foundrow[0]["GroupRepeactCountViewName"].ToString()].Item1.Rows.Count;
                }
                else
                {
                    foundrow[0]["GroupRepeatCount"] = 1;
                }

                dtMainTags.AcceptChanges();

                if (discFunctionDetails.ContainsKey(foundrow[0]["GroupRepeactCountViewName"].ToString()) && foundrow[0]["GroupRepeatYN"].ToString().ToUpper().Trim() == "Y")
                {
                    // Takes the group's own tag table from the DataSet by name and fills the
                    // group's placeholder-reduced text in CHILD mode. The result then replaces
                    // every occurrence of the [GROUP:x] tag in the caller's text.
                    ProcessMessage(oRequest, ref strGroupTagReplacedText, "CHILD", discFunctionDetails[foundrow[0]["GroupRepeactCountViewName"].ToString()].Item1.Rows.Count, dsTagLibrary.Tables[strGroupNameToMap], dsTagLibrary, ref dtMainTags, discFunctionDetails, configurableFIXDelimiter, oConfigurableFixExcutionClass, dtAttributeList);
                }
                else
                {
                    ProcessMessage(oRequest, ref strGroupTagReplacedText, "CHILD", 1, dsTagLibrary.Tables[strGroupNameToMap], dsTagLibrary, ref dtMainTags, discFunctionDetails, configurableFIXDelimiter, oConfigurableFixExcutionClass, dtAttributeList);
                }

                xmlMessage = xmlMessage.Replace(tag, strGroupTagReplacedText);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while EvaluateGroupTag : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Evaluates the expression tag.
        /// </summary>
        /// <param name="tagWithoutBrackets">The tag without brackets.</param>
        /// <param name="dtArray">The dt array.</param>
        /// <param name="oConfigurableFixExcutionClass">The o configurable fix excution class.</param>
        /// <returns></returns>
        private string EvaluateExpressionTag(string tagWithoutBrackets, DataTable[] dtArray, ExecutionRequestClass oConfigurableFixExcutionClass)
        {
            try
            {
                // The function name is the second colon-separated part, so E:CalcFee gives
                // CalcFee, and any further parts are ignored. InvokeFunction on the compiled class
                // receives the single-row tables the caller prepared, and its string result
                // becomes the tag's value. When no class was compiled, the call fails and the
                // failure is wrapped.
                string[] sArray = tagWithoutBrackets.Split(new char[] { ':' });

                return oConfigurableFixExcutionClass.InvokeFunction(sArray[1], dtArray);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while EvaluateExpressionTag : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Evaluates the xsd list tags.
        /// </summary>
        /// <param name="tagWithoutBrackets">The tag without brackets.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="typeOfReplacement">The type of replacement.</param>
        /// <param name="localDiscFunctionDetails">The local disc function details.</param>
        /// <param name="strMainXmlMessage">The string main XML message.</param>
        /// <param name="discXsdListTags">The disc XSD list tags.</param>
        /// <param name="dtAttributes">The dt attributes.</param>
        /// <exception cref="System.Exception">Error while EvaluateXsdListTags</exception>
        private void EvaluateXsdListTags(MessageGenRequestInternal oRequest, string tagWithoutBrackets, string tag, string typeOfReplacement, ref Dictionary<string, Tuple<DataTable, int>> localDiscFunctionDetails, ref string strMainXmlMessage, ref Dictionary<string, string> discXsdListTags, DataTable dtAttributes, ExecutionRequestClass oConfigurableFixExcutionClass)
        {
            try
            {
                // The cache belongs to the calling ProcessMessage and is created on first use.
                if (discXsdListTags == null)
                {
                    discXsdListTags = new Dictionary<string, string>();
                }

                string[] sArray = tagWithoutBrackets.ToString().Split(new char[] { ':' });

                // Only tags with exactly two colon-separated parts, such as XML:Payload, are
                // handled; anything else throws.
                if (sArray.Length == 2)
                {
                    XmlDocument doc = new XmlDocument();
                    // Reads the cleaned template held in the request, isolates the first xsdList
                    // element and searches its field elements for one whose name matches the tag's
                    // second part, ignoring case and surrounding spaces. A template without an
                    // xsdList element fails at xmlNodeList[0].
                    doc.LoadXml(oRequest.MessageForParsing);

                    XmlNodeList xmlNodeList = doc.GetElementsByTagName("xsdList");

                    doc.LoadXml(xmlNodeList[0].OuterXml);

                    xmlNodeList = doc.GetElementsByTagName("field");

                    string sResponseFormat;

                    foreach (XmlNode node in xmlNodeList)
                    {
                        if (node.Attributes["name"].Value.ToUpper().Trim() == sArray[1].ToUpper().Trim())
                        {
                            if (!discXsdListTags.ContainsKey(sArray[1]))
                            {
                                // The entry's FormatType attribute chooses TEXT, XML or JSON for
                                // the nested message, and XML is used when the attribute is
                                // absent.
                                if (node.Attributes["FormatType"] != null && node.Attributes["FormatType"].Value != null)
                                {
                                    oLogger.LogDebugMessage("Response format :" + node.Attributes["FormatType"].Value);
                                    sResponseFormat = node.Attributes["FormatType"].Value ?? "";
                                }
                                else
                                {
                                    sResponseFormat = "XML";
                                }

                                MessageGenRequestInternal oRequestIn = null;

                                // The nested request reuses the caller's loaded data map,
                                // evaluated attributes and compiled class, so it neither queries
                                // the database nor compiles again. Its template is the entry's
                                // inner XML with &lt; and &gt; unescaped, so escaped markup
                                // becomes real elements.
                                oRequestIn = new MessageGenRequestInternal()
                                {
                                    LoginEntityId = oRequest.LoginEntityId,
                                    LoginEntityName = oRequest.LoginEntityName,
                                    LoginUser = oRequest.LoginUser,
                                    MessageForParsing = node.InnerXml.Replace("&gt;", ">").Replace("&lt;", "<"),
                                    ResponseFormat = sResponseFormat.ToUpper().Trim(),
                                    TransactionNumber = oRequest.TransactionNumber,
                                    FunctionNames = oRequest.FunctionNames,
                                    DiscFunctionDetails = localDiscFunctionDetails,
                                    MsgLogger = oLogger,
                                    DtAttributeList = dtAttributes,
                                    ConfigurableFixExcutionClass = oConfigurableFixExcutionClass,
                                    FIXSessionId = oRequest.FIXSessionId
                                };

                                // GenerateMessageInternal reports failures through Error instead
                                // of throwing, so a null MessageResponse is turned back into an
                                // exception carrying the detailed error.
                                MessageGenResponse oResponse = GenerateMessageInternal(oRequestIn);

                                if (oResponse.MessageResponse == null)
                                {
                                    throw new Exception(oResponse.Error.DetailError);
                                }

                                // Cached under the name exactly as written in the tag, so the same
                                // entry written with different letter case is generated again.
                                discXsdListTags.Add(sArray[1], oResponse.MessageResponse);
                            }

                            // typeOfReplacement arrives upper-cased as XML or XMLLENGTH. For XML,
                            // the nested output is escaped so it sits in the outer document as
                            // text.
                            if (string.Compare(typeOfReplacement, "XML", true) == 0 || string.Compare(typeOfReplacement, "JSON", true) == 0)
                            {
                                strMainXmlMessage = strMainXmlMessage.Replace(tag.ToString(), discXsdListTags[sArray[1]].Replace(">", "&gt;").Replace("<", "&lt;"));
                            }
                            else
                            {
                                // For XMLLENGTH, the tag becomes the character count after &amp;
                                // is turned back into &. For example, <a>x&amp;y</a> is counted as
                                // <a>x&y</a>, which gives 10.
                                string s = discXsdListTags[sArray[1]];
                                if (s.Contains("&amp;"))
                                {
                                    s = s.Replace("&amp;", "&");
                                }
                                strMainXmlMessage = strMainXmlMessage.Replace(tag.ToString(), s.Length.ToString());
                            }
                        }
                    }

                    return;
                }
                throw new Exception("Error while EvaluateXsdListTags: " + tag + " is invalid ");
            }
            catch (Exception exception)
            {
                throw new Exception("Error while EvaluateXsdListTags : " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Updates the group repeat count in XML.
        /// </summary>
        /// <param name="strMainXmlMessage">The string main XML message.</param>
        /// <param name="repeatCount">The revise count.</param>
        /// <param name="openigTag">The openig tag.</param>
        /// <param name="closingTag">The closing tag.</param>
        /// <param name="recordCountElement">The record count element.</param>
        /// <returns></returns>
        private string UpdateGroupRepeatCountInXml(MessageGenRequestInternal oRequest, string strMainXmlMessage, int repeatCount, ref string openigTag, ref string closingTag, ref string recordCountElement, string configurableFIXDelimiter)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(strMainXmlMessage);

                XElement xml1 = XElement.Parse(doc.InnerXml);

                // Only a group element in TEXT output gets wrappers. For XML and JSON, and for
                // non-group elements, the wrappers are empty and the whole text is returned, so
                // each repeated copy keeps its own outer element.
                if (xml1.Name.ToString().ToUpper().StartsWith("GROUP"))
                {
                    if (oRequest.ResponseFormat == "TEXT")
                    {
                        // Builds the count field from the group's name, required and TagNo
                        // attributes, all of which must be present. For example, TagNo="453" with
                        // count 2 and delimiter $$ gives a field whose text is 453=2$$.
                        recordCountElement = "<field name=\"" + xml1.Attribute("name").Value + "\" required=\"" + xml1.Attribute("required").Value + "\">" + Convert.ToString(xml1.Attribute("TagNo").Value) + "=" + Convert.ToString(repeatCount) + configurableFIXDelimiter + "</field>";

                        // With its children removed, the element serialises as a self-closing tag
                        // such as <group1 name="Legs" required="Y" TagNo="453" />. Replacing />
                        // with > turns that into the opening tag, and the closing tag is built
                        // from the element name. The group's inner XML is returned as the template
                        // for one record.
                        xml1.Nodes().Remove();
                        openigTag = xml1.ToString().Replace("/>", ">");
                        closingTag = "</" + xml1.Name.ToString() + ">";
                        return doc.FirstChild.InnerXml;
                    }
                    else
                    {
                        recordCountElement = "";
                        openigTag = "";
                        closingTag = "";
                        return doc.InnerXml;
                    }
                }
                else
                {
                    recordCountElement = "";
                    openigTag = "";
                    closingTag = "";
                    return doc.InnerXml;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while UpdateRecordCountInXml : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Generates the final fix message.
        /// </summary>
        /// <param name="mainXmlMessage">The main XML message.</param>
        /// <param name="configurableFIXDelimiter">The configurable fix delimiter.</param>
        /// <returns></returns>
        private string GenerateFinalFixMessage(string mainXmlMessage, string configurableFIXDelimiter)
        {
            try
            {
                oLogger.LogDebugMessage("START : RemoveNotRequiredNodes &  Expresion List ");
                // Uses the non-MAIN pruning, so every element with empty or delimiter-only text is
                // removed, along with required="N" content and the expression, attribute and
                // xsdList sections.
                mainXmlMessage = RemoveOtherNodes(RemoveNotRequiredNodes(mainXmlMessage));


                oLogger.LogDebugMessage("END   : RemoveNotRequiredNodes & Expresion List ");

                StringBuilder messagesNode;
                StringBuilder finalMessage;
                string[] tags;
                string[] singleTag;

                // Header and trailer text are used exactly as found; only the messages text is
                // filtered.
                string headerNodeTags = GetHeaderNodeTags(mainXmlMessage);
                string messagesNodeTags = GetMessagesNodeTags(mainXmlMessage);
                string trailerNodeTags = GetTrailerNodeTags(mainXmlMessage);

                oLogger.LogDebugMessage("START : Create final message ");

                messagesNode = new StringBuilder();
                tags = null;

                // Keeps only the delimiter-separated segments whose part after the first = is not
                // blank. With $$, the text 1=A$$2=$$3=C$$ splits into 1=A, 2=, 3=C and an empty
                // tail, and is rebuilt as 1=A$$3=C$$. One trailing delimiter is added when
                // anything was kept.
                tags = messagesNodeTags.Split(new[] { configurableFIXDelimiter }, StringSplitOptions.None);

                for (int i = 0; i < tags.Length; i++)
                {
                    singleTag = tags[i].Split(new char[] { '=' });
                    if (singleTag.Length >= 2 && !string.IsNullOrEmpty(singleTag[1]) && !string.IsNullOrWhiteSpace(singleTag[1]))
                    {
                        if (messagesNode.Length == 0)
                        {
                            messagesNode.Append(tags[i]);
                        }
                        else
                        {
                            messagesNode.Append(configurableFIXDelimiter).Append(tags[i]);
                        }
                    }
                }

                if (messagesNode.Length > 0)
                {
                    messagesNode.Append(configurableFIXDelimiter);
                }

                finalMessage = new StringBuilder();
                // Header text comes first, then the filtered message text, then the trailer text,
                // with no delimiter added between them. Any delimiter between sections must
                // therefore come from the sections' own text.
                finalMessage.Append(headerNodeTags);
                finalMessage.Append(messagesNode.ToString());
                finalMessage.Append(trailerNodeTags);

                oLogger.LogDebugMessage("END   : Create final message ");

                if (finalMessage != null)
                {
                    oLogger.LogDebugMessage("Final FIX Message : " + finalMessage.ToString());
                }


                return finalMessage.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GenerateFinalFixMessage # Error : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Evaluates if tag.
        /// </summary>
        /// <param name="tag">The tag.</param>
        /// <param name="iGroupRecordRepeatCount">The i group record repeat count.</param>
        /// <param name="iRowIndex">Index of the row.</param>
        /// <param name="function">The function.</param>
        /// <param name="discFunctionDetails">The disc function details.</param>
        /// <returns></returns>
        private string EvaluateIfTag(string tag, string function, int iRowIndex, int iGroupRecordRepeatCount, Dictionary<string, Tuple<DataTable, int>> discFunctionDetails)
        {
            try
            {
                string ConditionTrueValue;
                string ConditionFalseValue;
                // Expects at least six colon-separated parts:
                // IF:left:operator:right:trueValue:falseValue. Extra parts are accepted and
                // ignored. Both conditions are resolved and upper-cased, so the comparison ignores
                // case, while the chosen result keeps its case. For example, IF:Status:E:OPEN:Y:N
                // with Status "open" in row 0 compares OPEN with OPEN and returns Y.
                string[] ViewArray = tag.Split(new char[] { ':' });
                if (ViewArray.Length >= 6)
                {
                    // This method takes the row index before the repeat count, while
                    // GetsplitTagValue takes them the other way round. The calls in both
                    // directions swap the two arguments to match.
                    string LeftCondition = GetsplitTagValue(ViewArray[1].Trim(), function, iGroupRecordRepeatCount, iRowIndex, discFunctionDetails).ToUpper();
                    // The operator is taken literally from the third part, upper-cased, and is not
                    // resolved as a column.
                    string ComparisionOperator = ViewArray[2].Trim().ToUpper();
                    string RightCondition = GetsplitTagValue(ViewArray[3].Trim(), function, iGroupRecordRepeatCount, iRowIndex, discFunctionDetails).ToUpper();
                    ConditionTrueValue = GetsplitTagValue(ViewArray[4].Trim(), function, iGroupRecordRepeatCount, iRowIndex, discFunctionDetails);
                    ConditionFalseValue = GetsplitTagValue(ViewArray[5].Trim(), function, iGroupRecordRepeatCount, iRowIndex, discFunctionDetails);

                    return GetCompareValue(ComparisionOperator, LeftCondition, RightCondition, ConditionTrueValue, ConditionFalseValue);
                }
                throw new Exception("IF Tag [" + tag + "] is not valid. IF Tag format should be  " + "IF:CONDITION:E:CONDITION_RESULT:TRUE_VALE:FALSE_VALUE:TRUE_VALE_FORMAT(optinal):FALSE_VALE_FORMAT(optinal):DataType(Optinal)");
            }
            catch (Exception exception)
            {
                throw new Exception("Error while evaluating : EvaluateIfTag : " + exception.Message, exception);
            }
        }

        /// <summary>
        /// Gets the splitTagValue.
        /// </summary>
        /// <param name="Tag">The tag.</param>
        /// <param name="iGroupRecordRepeatCount">The i group record repeat count.</param>
        /// <param name="function">The function.</param>
        /// <param name="iRowIndex">Index of the row.</param>
        /// <param name="discFunctionDetails">The disc function details.</param>
        /// <returns></returns>
        private string GetsplitTagValue(string Tag, string function, int iGroupRecordRepeatCount, int iRowIndex, Dictionary<string, Tuple<DataTable, int>> discFunctionDetails)
        {
            try
            {
                // A part that starts with IF followed by one of ~ ! @ # $ % ^ is a nested IF
                // written with that character instead of the colon, so the outer split on ':'
                // keeps it whole. Every occurrence of that character becomes a colon before the
                // recursive evaluation. For example, IF~Qty~E~0~IF!Side!E!B!1!2~3 becomes
                // IF:Qty:E:0:IF!Side!E!B!1!2:3, whose true value is itself a nested IF.
                if ((Tag.ToUpper()).Trim().StartsWith("IF~"))
                {
                    return EvaluateIfTag(ReplaceInSentence(Tag, "~", ":"), function, iRowIndex, iGroupRecordRepeatCount, discFunctionDetails);
                }
                else if ((Tag.ToUpper()).Trim().StartsWith("IF!"))
                {
                    return EvaluateIfTag(ReplaceInSentence(Tag, "!", ":"), function, iRowIndex, iGroupRecordRepeatCount, discFunctionDetails);
                }
                else if ((Tag.ToUpper()).Trim().StartsWith("IF@"))
                {
                    return EvaluateIfTag(ReplaceInSentence(Tag, "@", ":"), function, iRowIndex, iGroupRecordRepeatCount, discFunctionDetails);
                }
                else if ((Tag.ToUpper()).Trim().StartsWith("IF#"))
                {
                    return EvaluateIfTag(ReplaceInSentence(Tag, "#", ":"), function, iRowIndex, iGroupRecordRepeatCount, discFunctionDetails);
                }
                else if ((Tag.ToUpper()).Trim().StartsWith("IF$"))
                {
                    return EvaluateIfTag(ReplaceInSentence(Tag, "$", ":"), function, iRowIndex, iGroupRecordRepeatCount, discFunctionDetails);
                }
                else if ((Tag.ToUpper()).Trim().StartsWith("IF%"))
                {
                    return EvaluateIfTag(ReplaceInSentence(Tag, "%", ":"), function, iRowIndex, iGroupRecordRepeatCount, discFunctionDetails);
                }
                else if ((Tag.ToUpper()).Trim().StartsWith("IF^"))
                {
                    return EvaluateIfTag(ReplaceInSentence(Tag, "^", ":"), function, iRowIndex, iGroupRecordRepeatCount, discFunctionDetails);
                }

                // Any other part is a literal, an operator word or a column name, and
                // GetConditionTagValue resolves it.
                return GetConditionTagValue(Tag, function, iGroupRecordRepeatCount, iRowIndex, discFunctionDetails);
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetsplitTagValue : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Replaces in sentence.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <returns></returns>
        internal string ReplaceInSentence(string str, string from, string to)
        {
            try
            {
                str = str.Replace(from, to);
                return str;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while ReplaceInSentence : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Determines whether the specified value is numeric.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if the specified value is numeric; otherwise, <c>false</c>.
        /// </returns>
        internal bool IsNumeric(string value)
        {
            double retNum;
            // Parses with the current thread culture's number format, so what counts as numeric,
            // such as which decimal separator is accepted, depends on that culture.
            bool isNum = Double.TryParse(value, out retNum);
            return isNum;
        }

        /// <summary>
        /// Gets the compare value.
        /// </summary>
        /// <param name="ComparisionOperator">The comparision operator.</param>
        /// <param name="LeftCondition">The left condition.</param>
        /// <param name="RightCondition">The right condition.</param>
        /// <param name="ConditionTrueValue">The condition true value.</param>
        /// <param name="ConditionFalseValue">The condition false value.</param>
        /// <returns></returns>
        private string GetCompareValue(string ComparisionOperator, string LeftCondition, string RightCondition, string ConditionTrueValue, string ConditionFalseValue)
        {
            try
            {
                // When both sides parse as numbers, they are rewritten through double, so 007 and
                // 7.0 both become 7 and compare equal as text.
                if (IsNumeric(LeftCondition) && IsNumeric(RightCondition))
                {
                    LeftCondition = Convert.ToString(Convert.ToDouble(LeftCondition));
                    RightCondition = Convert.ToString(Convert.ToDouble(RightCondition));
                }

                // Only the operator E, for equality, is evaluated; any other operator yields an
                // empty string.
                if (ComparisionOperator.ToUpper() == "E")
                {
                    if (LeftCondition == RightCondition)
                    {
                        return ConditionTrueValue;
                    }
                    return ConditionFalseValue;
                }

                return "";
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetCompareValue : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the condition tag value.
        /// </summary>
        /// <param name="Tag">The tag.</param>
        /// <param name="function">The function.</param>
        /// <param name="iGroupRecordRepeatCount">The i group record repeat count.</param>
        /// <param name="iRowIndex">Index of the row.</param>
        /// <param name="discFunctionDetails">The disc function details.</param>
        /// <returns></returns>
        private string GetConditionTagValue(string Tag, string function, int iGroupRecordRepeatCount, int iRowIndex, Dictionary<string, Tuple<DataTable, int>> discFunctionDetails)
        {
            try
            {
                // The table is the map entry named by function when there is one. Otherwise it is
                // the first table, in dictionary enumeration order, that has a column named
                // exactly Tag, or an empty table. The callers in this file always pass an empty
                // function name, so the column search normally decides.
                DataTable DTConditionalTag = discFunctionDetails.ContainsKey(function) ? discFunctionDetails[function].Item1 : (discFunctionDetails.Values.Select(v => v.Item1).FirstOrDefault(t => t.Columns.Contains(Tag)) ?? new DataTable());

                // Numbers and the arithmetic symbols come back unchanged. The words &GT, &LT,
                // &GTE, &LTE, &E and &NE, matched in any case, become their comparison operators.
                if (IsNumeric(Tag.ToString()))
                {
                    return Tag;
                }
                else if (Tag.ToUpper() == "+" || Tag.ToUpper() == "-" || Tag.ToUpper() == "*"
                    || Tag.ToUpper() == "/" || Tag.ToUpper() == "%")
                {
                    return Tag.ToUpper();
                }
                else if (Tag.ToUpper() == "&GT")
                {
                    return ">";
                }
                else if (Tag.ToUpper() == "&LT")
                {
                    return "<";
                }
                else if (Tag.ToUpper() == "&GTE")
                {
                    return ">=";
                }
                else if (Tag.ToUpper() == "&LTE")
                {
                    return "<=";
                }
                else if (Tag.ToUpper() == "&E")
                {
                    return "=";
                }
                else if (Tag.ToUpper() == "&NE")
                {
                    return "<>";
                }
                else
                {
                    // A column name resolves to row 0 when the repeat count is 0, and to row
                    // iRowIndex otherwise. When the column or the row is missing, the name itself
                    // is returned, so any unmatched word acts as a literal. For example, with
                    // count 2 and row index 1, Side reads row 1 of the first table that has a Side
                    // column.
                    if (iGroupRecordRepeatCount == 0)
                    {
                        if (DTConditionalTag.Columns.Contains(Tag) && DTConditionalTag.Rows.Count > 0)
                            return DTConditionalTag.Rows[0][Tag].ToString();
                        else
                            return Tag;
                    }
                    else
                    {
                        if (DTConditionalTag.Columns.Contains(Tag) && iRowIndex >= 0 && DTConditionalTag.Rows.Count > iRowIndex)
                            return DTConditionalTag.Rows[iRowIndex][Tag].ToString();
                        else
                            return Tag;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetCompareValue : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Creates the temporary tag information table.
        /// </summary>
        /// <param name="GroupNameAsTableName">Name of the group name as table.</param>
        /// <returns></returns>
        private DataTable CreateTempTagInfoTable(string GroupNameAsTableName)
        {
            DataTable dtDataLibrary = null;

            try
            {
                // The table is named after the group so it can be found in the DataSet by that
                // name. Every column is a string. TAG must stay first because
                // InsertTagsIntoTemplateTagDataTable fills each new row by position with the tag
                // text alone.
                dtDataLibrary = new DataTable(GroupNameAsTableName);
                dtDataLibrary.Columns.Add("TAG");
                dtDataLibrary.Columns.Add("TAG_WITHOUT_BRACKETS");
                dtDataLibrary.Columns.Add("TAG_TYPE");
                dtDataLibrary.Columns.Add("TAG_DATATYPE");
                dtDataLibrary.Columns.Add("TAG_VALUE");
                dtDataLibrary.Columns.Add("TAG_FORMATTING_VALUE");
                dtDataLibrary.Columns.Add("TAG_NAME");
                dtDataLibrary.Columns.Add("TAG_FUNCTION");
                dtDataLibrary.Columns.Add("TAG_COLUMN");
                dtDataLibrary.Columns.Add("TAG_REQUIRED_YN");
                dtDataLibrary.Columns.Add("TAG_DBFIELD");
                dtDataLibrary.Columns.Add("TAG_ATRRIBUTE_NAME");
                return dtDataLibrary;
            }
            catch (Exception exception)
            {
                throw new Exception("Function : CreateTempTagInfoTable : Error while creating Temparary Tag info table", exception);
            }
            finally
            {
                dtDataLibrary.Dispose();
            }
        }

        /// <summary>
        /// Gets the list of XML tags.
        /// </summary>
        /// <param name="xmlTemplateContents">The XML template contents.</param>
        /// <returns></returns>
        private List<Tuple<string, string, string, string>> GetListOfXmlTags(string xmlTemplateContents)
        {
            string Name = "";
            string Required = "";
            string attribute = "";
            string attributeName = "";

            try
            {
                // Scans only the direct children of the group's text. Nested elements were already
                // reduced to placeholders, so their tags belong to their own group tables.
                XElement xElement = XElement.Parse(xmlTemplateContents);
                List<Tuple<string, string, string, string>> List_of_Tags = new List<Tuple<string, string, string, string>>();

                Tuple<string, string, string, string> TagInformation;
                foreach (XElement item in xElement.Elements().ToList())
                {
                    // Name, required flag, attribute marker and AttributeName are read only from
                    // elements that have attributes. An element without attributes keeps the
                    // values read from the previous sibling.
                    if (item.HasAttributes)
                    {
                        if (item.Attribute("name") != null)
                        {
                            Name = item.Attribute("name").Value;
                        }
                        else
                        {
                            Name = "";
                        }

                        if (item.Attribute("required") != null)
                        {
                            Required = item.Attribute("required").Value;
                        }
                        else
                        {
                            Required = "";
                        }

                        if (item.Attribute("attribute") != null)
                        {
                            attribute = item.Attribute("attribute").Value;
                        }
                        else
                        {
                            attribute = "";
                        }

                        if (item.Attribute("AttributeName") != null)
                        {
                            attributeName = item.Attribute("AttributeName").Value;
                        }
                        else
                        {
                            attributeName = "";
                        }

                        if (string.Compare(item.Name.LocalName, "field", true) == 0)
                        {
                            if (!(item.HasElements))
                            {
                                string s = item.ToString();
                            }
                        }
                    }

                    // An attribute marker produces a tag ATTRIBUTE:value whose name is the marker
                    // value itself. For example, attribute="a,b" gives ATTRIBUTE:a,b with name
                    // a,b.
                    if (!string.IsNullOrEmpty(attribute) && !string.IsNullOrWhiteSpace(attribute))
                    {
                        TagInformation = new Tuple<string, string, string, string>("ATTRIBUTE:" + attribute, attribute, Required, attributeName);
                        List_of_Tags.Add(TagInformation);
                        TagInformation = null;
                    }

                    // Every bracketed span with no closing bracket inside, found anywhere in the
                    // element's text including its descendants, becomes one tag carrying the
                    // element's name, required flag and AttributeName. For example, <field
                    // name="Qty" required="Y">10=[fnA.Qty]$$</field> yields [fnA.Qty] with name
                    // Qty.
                    foreach (Match m1 in Regex.Matches(item.Value, "\\[[^\\]]*\\]"))
                    {
                        foreach (Capture c in m1.Captures)
                        {
                            TagInformation = new Tuple<string, string, string, string>(c.Value, Name, Required, attributeName);
                            List_of_Tags.Add(TagInformation);
                            TagInformation = null;
                        }
                    }
                }

                return List_of_Tags;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetListOfXmlTags : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the tags into template tag data table.
        /// </summary>
        /// <param name="List_of_Tags">The list of tags.</param>
        /// <param name="dataTableTempTagInfo">The data table temporary tag information.</param>
        private void InsertTagsIntoTemplateTagDataTable(List<Tuple<string, string, string, string>> List_of_Tags, ref DataTable dataTableTempTagInfo)
        {
            try
            {
                string finalTag;
                Tuple<string, string, string, string> tagInformation;
                // Row i is taken to be the row just added, so the table must start empty, as
                // CreateTempTagInfoTable returns it.
                for (int i = 0; i <= List_of_Tags.Count - 1; i++)
                {
                    tagInformation = List_of_Tags[i];

                    dataTableTempTagInfo.Rows.Add(new object[]
                 {
                    tagInformation.Item1
                 });

                    // The working form drops the brackets and everything from the first $, so
                    // [fnA.Price$N2] is stored as fnA.Price while TAG keeps the full text for
                    // replacement.
                    finalTag = CheckifSameTagwithDiffFormat(tagInformation.Item1.ToString().Trim().Replace("[", "").Replace("]", "").Trim());
                    dataTableTempTagInfo.Rows[i]["TAG_WITHOUT_BRACKETS"] = finalTag;
                    // The type comes from the part before the first colon, and is DBTAG when that
                    // part is not a known prefix.
                    dataTableTempTagInfo.Rows[i]["TAG_DATATYPE"] = GetUserDefinedTagDataType(finalTag);
                    dataTableTempTagInfo.Rows[i]["TAG_NAME"] = tagInformation.Item2;
                    dataTableTempTagInfo.Rows[i]["TAG_REQUIRED_YN"] = tagInformation.Item3;
                    dataTableTempTagInfo.Rows[i]["TAG_ATRRIBUTE_NAME"] = tagInformation.Item4;

                    // Plain tags are split on dots into function and column, so fnA.Price gives
                    // function fnA and column Price. Parts after the second dot are dropped, and a
                    // tag without a dot leaves both columns unset.
                    if (!finalTag.StartsWith("ATTRIBUTE:") && !finalTag.StartsWith("E:") && !finalTag.StartsWith("IF:") && !finalTag.StartsWith("E:") && !finalTag.StartsWith("GROUP:"))
                    {
                        string[] tagSplit = finalTag.Split('.');
                        if (tagSplit.Length >= 2)
                        {
                            dataTableTempTagInfo.Rows[i]["TAG_FUNCTION"] = tagSplit[0];
                            dataTableTempTagInfo.Rows[i]["TAG_COLUMN"] = tagSplit[1];
                        }
                    }

                    dataTableTempTagInfo.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while InsertTagsIntoTemplateTagDataTable : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Checks if same tagwith difference format.
        /// </summary>
        /// <param name="tagValue">The tag value.</param>
        /// <returns></returns>
        private string CheckifSameTagwithDiffFormat(string tagValue)
        {
            try
            {
                // Split always returns at least one element, so the result is the text before the
                // first $, or the whole text when it has no $.
                string[] sTagValue = tagValue.Split('$');
                if (sTagValue.Length > 0)
                {
                    return sTagValue[0];
                }

                return tagValue;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while CheckifSameTagwithDiffFormat :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Creates the tag table and add first row to table.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <returns></returns>
        private DataTable CreateTagTableAndAddFirstRowToTable(XElement xElement)
        {
            try
            {
                // Round-trips the element through XmlDocument so the stored texts use its OuterXml
                // form. This is the same form ReadAllGroups stores for nested elements, and
                // GetGroupXmlNodes compares the two as plain strings.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xElement.ToString());

                DataTable dtTags = new DataTable();
                dtTags.Columns.Add("SrNo", typeof(int));
                dtTags.Columns.Add("GroupTagName", typeof(string));
                dtTags.Columns.Add("ParentTagName", typeof(string));
                dtTags.Columns.Add("GroupTagText", typeof(string));
                dtTags.Columns.Add("GroupTagReplacedText", typeof(string));
                dtTags.Columns.Add("GroupReplacedTags", typeof(string));
                dtTags.Columns.Add("Processed", typeof(string));
                dtTags.Columns.Add("GroupRepeatYN", typeof(string));
                dtTags.Columns.Add("GroupRepeatCount", typeof(int));
                dtTags.Columns.Add("GroupRepeactCountViewName", typeof(string));
                dtTags.AcceptChanges();

                // The root row has SrNo 1 and an empty ParentTagName, which lets GetGroupXmlNodes
                // skip it. Its repeat columns stay unset.
                DataRow dr = dtTags.NewRow();
                dr["SrNo"] = dtTags.Rows.Count + 1;
                dr["GroupTagName"] = doc.DocumentElement.Name;
                dr["GroupTagText"] = doc.DocumentElement.OuterXml;
                dr["ParentTagName"] = "";
                dr["GroupTagReplacedText"] = doc.DocumentElement.OuterXml;
                dr["GroupReplacedTags"] = "";
                dtTags.Rows.Add(dr);
                dtTags.AcceptChanges();

                return dtTags;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while CreateTagTableAndAddFirstRowToTable : " + ex.Message);
            }
        }

        /// <summary>
        /// Reads all groups.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <param name="dtTags">The dt tags.</param>
        /// <exception cref="System.Exception"></exception>
        private void ReadAllGroups(XElement xElement, ref DataTable dtTags)
        {
            try
            {
                // Visits the direct children depth-first and appends a row before recursing, so
                // parents precede their descendants. Elements that have no child elements and no
                // recognised name, such as ordinary fields, get no row.
                foreach (var item in xElement.Elements())
                {
                    // Names starting with GROUP, in any case, are repeatable groups. repeatYN
                    // defaults to N, and ViewName, the table whose row count sets the number of
                    // repetitions, defaults to empty.
                    if (item.Name.LocalName.ToString().ToUpper().StartsWith("GROUP"))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(item.ToString());

                        DataRow dr = dtTags.NewRow();
                        dr["SrNo"] = dtTags.Rows.Count + 1;
                        dr["GroupTagName"] = doc.DocumentElement.Name;
                        dr["ParentTagName"] = item.Parent.Name.LocalName;
                        dr["GroupTagText"] = doc.DocumentElement.OuterXml;
                        dr["GroupTagReplacedText"] = doc.DocumentElement.OuterXml;

                        if (doc.FirstChild.Attributes["repeatYN"] == null)
                        {
                            dr["GroupRepeatYN"] = "N";
                        }
                        else
                        {
                            dr["GroupRepeatYN"] = doc.FirstChild.Attributes["repeatYN"].Value.ToString();
                        }

                        if (doc.FirstChild.Attributes["ViewName"] != null)
                        {
                            dr["GroupRepeactCountViewName"] = doc.FirstChild.Attributes["ViewName"].Value.ToString();
                        }
                        else
                        {
                            dr["GroupRepeactCountViewName"] = "";
                        }
                        dtTags.Rows.Add(dr);
                        dtTags.AcceptChanges();

                        ReadAllGroups(item, ref dtTags);
                        doc = null;
                    }
                    else if (item.Name.LocalName.ToString().ToUpper().StartsWith("MESSAGE") ||
                             item.Name.LocalName.ToString().ToUpper().StartsWith("FIX") ||
                             item.Name.LocalName.ToString().ToUpper().StartsWith("HEADER") ||
                             item.Name.LocalName.ToString().ToUpper().StartsWith("TRAILER")
                            )
                    {
                        // The MESSAGE, FIX, HEADER and TRAILER prefixes match any case and also
                        // longer names such as messages. These containers never repeat.
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(item.ToString());
                        DataRow dr = dtTags.NewRow();

                        dr["SrNo"] = dtTags.Rows.Count + 1;
                        dr["GroupTagName"] = doc.DocumentElement.Name;
                        dr["GroupTagText"] = doc.DocumentElement.OuterXml;
                        dr["ParentTagName"] = item.Parent.Name.LocalName;
                        dr["GroupTagReplacedText"] = doc.DocumentElement.OuterXml;
                        dr["GroupRepeatYN"] = "";
                        dr["GroupRepeactCountViewName"] = "";
                        dtTags.Rows.Add(dr);
                        dtTags.AcceptChanges();
                        ReadAllGroups(item, ref dtTags);
                        doc = null;
                    }
                    else if (item.HasElements)
                    {
                        // Any other element with child elements also becomes its own non-repeating
                        // group, so its text is replaced by a placeholder in its parent.
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(item.ToString());
                        DataRow dr = dtTags.NewRow();

                        dr["SrNo"] = dtTags.Rows.Count + 1;
                        dr["GroupTagName"] = doc.DocumentElement.Name;
                        dr["GroupTagText"] = doc.DocumentElement.OuterXml;
                        dr["ParentTagName"] = item.Parent.Name.LocalName;
                        dr["GroupTagReplacedText"] = doc.DocumentElement.OuterXml;
                        dr["GroupRepeatYN"] = "";
                        dtTags.Rows.Add(dr);
                        dtTags.AcceptChanges();

                        ReadAllGroups(item, ref dtTags);
                        doc = null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while ReadAllGroups :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Gets the type of the user defined tag data.
        /// </summary>
        /// <param name="templateTag">The template tag.</param>
        /// <returns></returns>
        private string GetUserDefinedTagDataType(string templateTag)
        {
            try
            {
                // Classifies a tag by the upper-cased text before its first colon. For example,
                // E:CalcFee gives EXPRESSION, IF:... gives IF and XMLLENGTH:Payload gives
                // XMLLENGTH, while fnA.Price has no known prefix and becomes DBTAG.
                switch (templateTag.Split(new char[] { ':' })[0].Trim().ToUpper())
                {
                    case "IF":
                        return "IF";
                    case "E":
                        return "EXPRESSION";
                    case "SP":
                        return "SP";
                    case "VIEW":
                        return "VIEW";
                    case "FORMULA":
                        return "FORMULA";
                    case "FUNCTION":
                        return "FUNCTION";
                    case "SYSTEM_DATE":
                        return "SYSTEM_DATE";
                    case "CLIENT_DATE":
                        return "CLIENT_DATE";
                    case "GROUP":
                        return "GROUP";
                    case "GROUP_REPEAT":
                        return "GROUP_REPEAT";
                    case "XMLLENGTH":
                        return "XMLLENGTH";
                    case "XML":
                        return "XML";
                    case "ATTRIBUTE":
                        return "ATTRIBUTE";
                }

                return "DBTAG";
            }
            catch (Exception ex)
            {
                throw new Exception("Error while GetUserDefinedTagDataType :" + ex.Message, ex);
            }
        }
    }
}
