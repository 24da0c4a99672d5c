/*
 * Turns an incoming e-mail RFQ, delivered as XML that DataSet reads into a table, into a product
 * name and a UCP XML document whose columns come from database mappings.
 * HeaderCodeXMLProductIdentification picks the product in one of two ways: it runs a compiled
 * provider script on the first e-mail row, or it matches configured header codes against the
 * e-mail columns. It also creates the database wrapper and script helper that ConvertIntoUCPXML
 * and its helpers read, so it must run first on the same instance. ConvertIntoUCPXML builds the
 * output columns, compiles mapped field expressions, fills one output row per e-mail row, and
 * settles each row's solve-for value from header mappings or a template script. Compiled scripts
 * are looked up by string keys and invoked through reflection as
 * ScriptEvaluation.ScriptEvaluator.Evaluate on a DynamicOb, while the list-based helpers at the
 * end work on parallel header and value lists instead of DataRows.
 */
using PelroRio.SVCLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.NDLib.Core;
using System.Text.RegularExpressions;
using System.IO;
using System.Net;
using PelroRio.NDLib.Core.Com;
using System.Reflection;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Linq;
using System.Dynamic;
using System.Text;
using BeltaBexLtoCS_GMC_Pricing;
using System.Xml;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    /// <summary>
    /// The database wrapper and script helper fields start null and are assigned in
    /// HeaderCodeXMLProductIdentification, which ConvertIntoUCPXML relies on having run earlier on
    /// the same object.
    /// </summary>
    internal class EPPHelper
    {
        /// <summary>
        /// Logger used by every method here; the constructor stores whatever is passed and all
        /// methods dereference it.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Script compile and evaluate helper, replaced by a fresh instance in
        /// HeaderCodeXMLProductIdentification and in GenerateUCPHeaderDataDT; ConvertIntoUCPXML
        /// only reads it.
        /// </summary>
        private PelriVoExecutionHelper objPelriVo;
        /// <summary>
        /// Database access wrapper, created with the shared logger on each call to
        /// HeaderCodeXMLProductIdentification and read by ConvertIntoUCPXML and the solve-for
        /// helpers.
        /// </summary>
        DB_EmailPreProcessorWrapper objDB_EmailPreProcessorWrapper;
        /// <summary>
        /// Configuration source for the solve-for identifier list, the hard-coded column CSV and
        /// the dual solve-for delimiter, created once per EPPHelper.
        /// </summary>
        ConfigDefinitions objConfig = new ConfigDefinitions();
        /// <summary>
        /// Only the logger is set here, so the other two helpers stay null until product
        /// identification runs.
        /// </summary>
        public EPPHelper(Logger dbLogger)
        {
            oLogger = dbLogger;
        }

        /// <summary>
        /// Returns the product name for an e-mail, or an empty string when nothing is identified or
        /// any step throws; errors are logged and not rethrown. The price provider's config row
        /// supplies three values by position: column 0 the script text, column 1 a Y/N switch for
        /// script-based identification, column 2 a comma-separated list of header codes. With no
        /// config row all three stay empty, so the header-code path runs with a single empty header
        /// code.
        /// </summary>
        public string HeaderCodeXMLProductIdentification(string strEmailXML, string priceProvider)
        {

            // strProduct stays empty unless a path assigns it, and that same value is returned
            // from the catch block.
            string strProduct = "";
            // Both shared helpers are replaced on every call, which is what makes them available
            // to ConvertIntoUCPXML afterwards.
            objDB_EmailPreProcessorWrapper = new DB_EmailPreProcessorWrapper(oLogger);
            objPelriVo = new PelriVoExecutionHelper();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DataSet dsEmailData = new DataSet();
                string strFinPSLScript = "";
                string strCustHeaderIdentification = "";
                string strHeaderCodeCSV = "";
                StringReader myxml = new StringReader(strEmailXML);
                // DTD processing is ignored and no resolver is set, so the reader fetches no
                // external resources; the DataSet infers its tables from the XML and the first one
                // holds the e-mail rows.
                dsEmailData.ReadXml(XmlReader.Create(myxml, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
                CompilerResults objCompResults;
                System.Reflection.MethodInfo Methodexecute;
                // Collects the first e-mail row's fields, keyed by upper-cased column name, as the
                // single argument for the provider script.
                DynamicOb oo = new DynamicOb();
                DataTable dtPriceProviderConfig = new DataTable();
                dtPriceProviderConfig = objDB_EmailPreProcessorWrapper.DB_Get_PelriVo_ProductPriceProvider_Data(priceProvider);
                if (dtPriceProviderConfig != null && dtPriceProviderConfig.Rows.Count > 0)
                {
                    strFinPSLScript = dtPriceProviderConfig.Rows[0][0].ToString();
                    strCustHeaderIdentification = dtPriceProviderConfig.Rows[0][1].ToString();
                    strHeaderCodeCSV = dtPriceProviderConfig.Rows[0][2].ToString();
                }
                // Upper-cased once so comparisons against upper-cased column names line up; for
                // example "product,prod" becomes ["PRODUCT","PROD"]. Spaces are not trimmed, so "
                // PROD" stays distinct from "PROD".
                string[] headerCodeArray = strHeaderCodeCSV.ToUpper().Split(',');
                oLogger.LogInformationMessage("CustomProductIdentificationYN-" + strCustHeaderIdentification);
                //uses PELRIVO if config value found
                if (strCustHeaderIdentification.ToUpper().Equals("Y"))
                {
                    oLogger.LogInformationMessage("Starting Product Identification using PelriVo");
                    oLogger.LogInformationMessage("strPelriVoScript-" + strFinPSLScript);
                    // The cache key combines provider and the full script text, so changing the
                    // script in the database gives a new key and a fresh compile; provider "P1"
                    // with script "S" gives "P1_S".
                    string strProductDllKey = priceProvider + "_" + strFinPSLScript;
                    if (!objPelriVo.IsDynamicDLLPresentInLibrary(strProductDllKey))
                    {
                        oLogger.LogInformationMessage("PelriVo read common data start for template " + priceProvider);
                        // Any compiler errors are gathered into one message and thrown, which the
                        // outer catch turns into an empty product; only a clean compile is stored
                        // under the key.
                        objCompResults = objPelriVo.GenerateRulePureDynamic("", strFinPSLScript, "");
                        StringBuilder sbErrors = new StringBuilder();
                        if (objCompResults.Errors.HasErrors)
                        {
                            foreach (CompilerError err in objCompResults.Errors)
                            {
                                sbErrors.AppendLine("Script Line : " + err.Line + err.ErrorText);
                            }
                            throw new Exception(sbErrors.ToString());
                        }
                        objPelriVo.AddInDynamicDLLToLibrary(strProductDllKey, objCompResults);
                        oLogger.LogInformationMessage("Add In DynamicDLL To Library for " + priceProvider);

                    }
                    else
                    {
                        objCompResults = objPelriVo.GetDynamicDLLFromLibrary(strProductDllKey);
                        oLogger.LogInformationMessage("GetInDynamicDLL from Library for " + strProductDllKey);
                    }
                    // The compiled script must expose a type named
                    // ScriptEvaluation.ScriptEvaluator with an Evaluate method taking one
                    // argument; if the type is missing, CreateInstance returns null and the next
                    // line throws into the outer catch.
                    object instance = objCompResults.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                    Methodexecute = instance.GetType().GetMethod("Evaluate");

                    // Only the first e-mail row feeds the script; Tables[0] throws when the XML
                    // produced no table, which also ends in the outer catch.
                    if (dsEmailData.Tables[0].Rows.Count > 0)
                    {
                        object[] args = new object[1];
                        // Every column except EmailData is copied under its upper-cased name, so
                        // scripts address the e-mail fields in upper case.
                        for (int i = 0; i < dsEmailData.Tables[0].Columns.Count; i++)
                        {
                            string columnName = dsEmailData.Tables[0].Columns[i].ColumnName.ToUpper();
                            if (columnName.ToUpper() != "EmailData".ToUpper()) //excluding the column
                            {
                                oo.Add(columnName, dsEmailData.Tables[0].Rows[0][i].ToString());
                            }
                        }
                        // If 'PRODUCT' is not present, we look for it with the CSV headers.
                        if (!oo.Contains("PRODUCT"))
                        {
                            // Each configured header code present in the object is tried in order
                            // as a source for PRODUCT, and the loop does not stop at the first
                            // hit.
                            foreach (string header in headerCodeArray)
                            {
                                if (oo.Contains(header.ToUpper()))
                                {
                                    oo.Add("PRODUCT", oo.Get(header.ToUpper()));
                                }
                            }

                        }
                        try
                        {
                            args[0] = oo;
                            // Evaluate's result is converted with ToString; a script exception or
                            // a null result lands in the catch below and yields an empty product
                            // while the method still returns normally.
                            strProduct = strProduct + Methodexecute.Invoke(instance, args).ToString();
                        }
                        catch (Exception ex)
                        {
                            strProduct = "";
                            oLogger.LogErrorMessage("Error occured while executing the dynamic function mapped to the price provider : " + priceProvider + " .Error Details :" + ex.Message.ToString());
                        }
                    }

                }
                //uses Non-PELRIVO logic based on HeaderCodes defined
                else
                {
                    oLogger.LogInformationMessage("Starting Product Identification from HTML");
                    string productColumn = null;

                    // Check for each header in the headerCodeArray and stop once found
                    foreach (string productHeader in headerCodeArray)
                    {
                        oLogger.LogDebugMessage("Product header being matched: " + productHeader);
                        // Header codes are tried in list order and the first one that matches an
                        // e-mail column wins; the LINQ lookup recovers the column's actual name by
                        // comparing upper-cased names.
                        if (dsEmailData.Tables[0].Columns.Contains(productHeader))
                        {
                            // Break the loop once we find the first column with our product name

                            productColumn = dsEmailData.Tables[0].Columns.Cast<DataColumn>().FirstOrDefault(column => column.ColumnName.ToUpper() == productHeader).ToString();
                            oLogger.LogDebugMessage("Product matching Column Name from the email:"+ productColumn);
                            // If a matching column is found, use its value and break out of the loop
                            if (productColumn != null)
                            {
                                // The value is read from the first row only; Rows[0] throws when
                                // the table is empty, and the outer catch then returns the
                                // still-empty strProduct.
                                strProduct = dsEmailData.Tables[0].Rows[0][productColumn].ToString();
                                break;  // Stop searching once a column for product is found
                            }
                            oLogger.LogDebugMessage("Product matching Column Name from the dt :" + strProduct);

                        }
                        else
                        {
                            oLogger.LogDebugMessage(productHeader + " not found in the email headers");
                        }
                    }
                }
                oLogger.LogInformationMessage("Identified Product from the email:"+ strProduct);
                return strProduct;
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so an error and an unidentified product
                // both reach the caller as an empty string.
                oLogger.LogErrorMessage("Error in XML Product Identification:" + ex.Message.ToString());
                return strProduct;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Lists the distinct property names a script reads through Email.&lt;name&gt;, in
        /// first-seen order. For example "Email.Rate * 2 + Email.Tenor - Email.Rate" gives
        /// ["Rate","Tenor"]. Matching is case-sensitive, so Email.rate and Email.Rate are both
        /// kept. A null script makes Regex.Matches throw, which is logged and yields an empty list.
        /// </summary>
        public List<string> FindAccessedVariables(string pelrivoScript)
        {
            oLogger.WriteMethodBeginDebugSymbol(); 
            List<string> listaccessedvariables = new List<string>();
            try
            {
                string pattern = @"Email\.(\w+)";
                MatchCollection matches = Regex.Matches(pelrivoScript, pattern);
                foreach (Match match in matches)
                {
                    string propertyName = match.Groups[1].Value;
                    if (!listaccessedvariables.Contains(propertyName))
                    {
                        listaccessedvariables.Add(propertyName);
                    }
                }
                return listaccessedvariables;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in FindAccessedVariables in PelriVoScript:" + ex.Message.ToString());
                return listaccessedvariables;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds UCP XML from the e-mail rows in emailRfqdata.XMLString for the given product and
        /// provider. It returns the XML with the template code, the product as sub-template code,
        /// and the last row's solve-for value. A missing mapping or missing e-mail data returns
        /// early with errorFlag set and no XML. A failed solve-for script sets errorFlag but still
        /// produces XML, and any exception is logged and rethrown wrapped in
        /// PelroRioServiceException.
        /// </summary>
        internal UCPXMLConvertData ConvertIntoUCPXML(string product, EmailRFQReqestData emailRfqdata)
        {
            DataTable dtConfig = new DataTable();
            DataTable dtUCPXML = new DataTable() { TableName = "NoteMasterDetails" };
            DataTable dtTemp = new DataTable();
            List<string> headerCodeData = new List<string>();
            PelriVo_GMCParser objGMC = new PelriVo_GMCParser();
            UCPXMLConvertData objUCPReturn = new UCPXMLConvertData();
            string errorMessage = "";
            bool errorFlag = false;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                //2. generate UCP XML
                string[] SolveforIdentifier = objConfig.getSolveForIdentifier().Split(',');
                // Mapping rows for this product, the RFQ request direction and the provider; only
                // the first row's Template value is read as the template code.
                dtConfig = objDB_EmailPreProcessorWrapper.DB_fetch_AppTable_Schema(product, MessageDirections.Request.ToString(), MessageType.RFQ.ToString(), emailRfqdata.PriceProviders);
                var template = dtConfig != null && dtConfig.Rows.Count > 0 ? dtConfig.Rows[0]["Template"] : null;
                // A DBNull or empty Template is treated the same as having no mapping at all.
                string templateCode = template != null && template != DBNull.Value ? template.ToString() : null;
                if (dtConfig == null || string.IsNullOrEmpty(templateCode))
                {
                    errorMessage += "Product " + product + " is currently not supported.";
                    errorFlag = true;
                    oLogger.LogErrorMessage("No Mapping found for the combination :- Product Name:" + product + " Message Type:" + MessageType.RFQ.ToString() + " Message Direction:" + MessageDirections.Request.ToString() + " Price Provider:" + emailRfqdata.PriceProviders);

                }
                else
                {
                    oLogger.LogDebugMessage("Mapping found for the combination :- Product Name:" + product + " Message Type:" + MessageType.RFQ.ToString() + " Message Direction:" + MessageDirections.Request.ToString() + " Price Provider:" + emailRfqdata.PriceProviders);
                    oLogger.LogDebugMessage("Template Code for the Email:" + templateCode);
                }
                // The early return leaves UCPXML and TemplateCode unset, and the message carries
                // both the unsupported-product text and the contact text.
                if (errorFlag) 
                {
                    errorMessage += "Your request has not been processed correctly. Please contact your sales manager at DORNETEC.";
                    objUCPReturn.errorMessage = errorMessage;
                    objUCPReturn.errorFlag = errorFlag;
                    return objUCPReturn; 
                
                }
                //Adding the Basic columns that are same in all the UCP template
                foreach (DataRow dr2 in objDB_EmailPreProcessorWrapper.DB_getDefaultUCPMetaData(templateCode).Rows)
                {
                    string rowValue2 = dr2["Field_Name"]?.ToString();
                    if (!dtUCPXML.Columns.Contains(rowValue2))
                    {
                        dtUCPXML.Columns.Add(rowValue2);
                    }
                }
                foreach (DataRow dr in dtConfig.Rows)
                {
                    string marketDataField = dr["Template_Field_Name"].ToString();
                    // Rows with an empty Template_Field_Name add no column and compile no
                    // expression.
                    if (!string.IsNullOrEmpty(marketDataField)) //skipping hardcoded columns
                    {
                        if (!dtUCPXML.Columns.Contains(marketDataField))
                        {
                            dtUCPXML.Columns.Add(marketDataField);
                        }
                        string EH_function = dr["EH_Function"].ToString();
                        string pricing_provider = dr["PriceProvider"].ToString();
                        string subTemplate = dr["SubTemplate"].ToString();
                        string messageType = dr["message_type"].ToString();
                        string messageDirection = dr["message_direction"].ToString();
                        // A mapped expression is translated by the GMC parser and compiled under
                        // its upper-cased EH_Function text. The row loop below looks it up under
                        // that same key, so both places must upper-case the identical string. An
                        // empty translation compiles nothing, and the field is later left empty.
                        if (!string.IsNullOrEmpty(EH_function))
                        {
                            string xkey = (EH_function ?? "").ToUpper();
                            string xstrFinPSLScript = objGMC.Get_GMC_CS(EH_function);
                            oLogger.LogDebugMessage("Parsed Expression for  Expression Key:" + xkey + " is => " + xstrFinPSLScript);
                            if (!string.IsNullOrEmpty(xstrFinPSLScript))
                            {
                                objPelriVo.parsedExpressionDynamicDLLCreation(oLogger, xstrFinPSLScript, xkey, "");
                            }
                        }
                    }
                }
                // The writes at the end of each row target OBOClientName, EmailData,
                // ExternalQuoteID, RowSequence, IgnoredFields, InputRFQSource and SolveFor by
                // name. Each must exist by now as a default, mapped or hard-coded column, or the
                // row indexer throws and the whole conversion fails.
                string hardCodedColumnCSV = objConfig.getHardCodedColumnCSV();
                foreach (string hardCodedColumn in hardCodedColumnCSV.Split(','))
                {
                    if (!dtUCPXML.Columns.Contains(hardCodedColumn))
                    {
                        dtUCPXML.Columns.Add(hardCodedColumn);
                    }
                }

                //loop through each header-row pair of emaildata
                dtTemp = ExtractDataTableFromXmlString(emailRfqdata.XMLString, oLogger);
                // Null means either blank XML or XML that produced no table.
                if (dtTemp == null)
                {
                    objUCPReturn.errorMessage = "No email data found in the request.";
                    objUCPReturn.errorFlag = true;
                    return objUCPReturn;
                }
                // Column names of the e-mail table; they are used to find unmapped headers and to
                // guard direct copies from the e-mail row.
                headerCodeData = dtTemp.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToList();

                // Contains here is a substring test on the whole CSV string rather than a per-item
                // match, so any header whose text appears inside the CSV is dropped from the
                // unmapped check.
                var headerCodeDataFiltered = headerCodeData.Where(x => !hardCodedColumnCSV.Contains(x)).ToList();
                var headersFromMapping = dtConfig.AsEnumerable().Select(x => x.Field<string>("HeaderCode")).ToList();

                // Find headers that appear in OtherHeaders but NOT in CommonHeaders
                var headerNotInConfig = headerCodeDataFiltered.Where(x => !headersFromMapping.Contains(x)).ToList();

                // Headers present in the e-mail but absent from every mapping row's HeaderCode are
                // joined with commas into every output row's IgnoredFields; unmapped headers Notes
                // and Ref give "Notes,Ref".
                string ignoredFields = "";
                if (headerNotInConfig != null & headerNotInConfig.Count>0)
                {
                    ignoredFields = string.Join(",", headerNotInConfig);
                    foreach (var h in headerNotInConfig)
                    {
                        if (!dtTemp.Columns.Contains(h))
                        {
                            dtTemp.Columns.Add(h, typeof(string)).Expression = "N/A";
                        }
                        else
                        {
                            oLogger.LogInformationMessage($"Column '{h}' already exists in the DataTable.");
                        }
                    }
                }
                string solveFor = "";
                // One output row per e-mail row, with solveFor reset each pass; after the loop the
                // variable holds the last row's value, which is what the result's SolveFor
                // reports.
                foreach (DataRow dr in dtTemp.Rows)
                {
                    solveFor = "";

                    // The expando pairs each cell with its column name by position, giving scripts
                    // access to the whole e-mail row.
                    DynamicOb objEmailRowExpando = objPelriVo.CreateEmailRowExpando(dr.ItemArray.ToList<object>(), dtTemp.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList<string>());
                    DataRow drUCPXMl = dtUCPXML.NewRow();
                    string solveForIdentifier = "";
                    int headerIndex = -1;
                    List<int> headerIndices = new List<int>();
                    List<string> SolveForHeaders = new List<string>();
                    // Identifiers are tried in configured order; the first one equal to at least
                    // one cell wins, and headerIndices lists every cell position holding it. With
                    // identifiers "SolveFor,?" and cells ["100","?","EUR","?"], the first finds
                    // nothing and "?" gives positions [1,3].
                    for (int i = 0; i < SolveforIdentifier.Length; i++)
                    {
                        headerIndices = dr.ItemArray.Select((b, k) => b.ToString().ToUpper().Trim() == SolveforIdentifier[i].ToUpper().Trim() ? k : -1).Where(k => k != -1).ToList();
                        if (headerIndices.Count() > 0)
                        {
                            solveForIdentifier = SolveforIdentifier[i].Trim();
                            // Here headerIndex only flags found (1) versus not found (-1); the
                            // positions themselves live in headerIndices.
                            headerIndex = 1;
                            break;
                        }
                        else
                        {
                            headerIndex = -1;
                            oLogger.LogInformationMessage("Solve For Header Index: " + headerIndex.ToString() + " :::: Unable to find Solve For Identifier.");
                        }
                    }
                    oLogger.LogInformationMessage("Solve For Identifer:" + solveForIdentifier);
                    oLogger.LogInformationMessage("Solve For Header Index: " + headerIndex.ToString() + " :::: Header Data size: " + dr.ItemArray.Length.ToString());
                    if (headerIndex == -1)
                    {
                        oLogger.LogInformationMessage("Solve For Identifiers " + objConfig.getSolveForIdentifier() + " not found " + product);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Solver Mappings:");
                        // Each marked position's column name becomes a solve-for header, and its
                        // cell is blanked so the identifier text does not reach field scripts; the
                        // expando is rebuilt afterwards to carry the blanked values.
                        foreach (int headerLoc in headerIndices)
                        {
                            string tempVar = dtTemp.Columns[headerLoc].ColumnName;

                            SolveForHeaders.Add(tempVar);
                            dr[tempVar] = "";
                            oLogger.LogInformationMessage(String.Format("Solve for Idx :{0} with Code : {1} and XML Value :{2}", headerLoc, tempVar, dr[tempVar]));
                        }
                        objEmailRowExpando = objPelriVo.CreateEmailRowExpando(dr.ItemArray.ToList<object>(), dtTemp.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList<string>());
                    }
                        //evaluate functions with DynamicOb object
                        foreach (DataRow dr1 in dtConfig.Rows)
                    {
                        // Each mapping row with a field name fills that field. Rows without
                        // EH_Function copy the cell from the e-mail column named by HeaderCode,
                        // but only when the e-mail has that column. Rows with EH_Function run the
                        // compiled script on the row expando. A missing compiled script leaves the
                        // field unset, and a script error stores an empty string.
                        string fieldName = dr1["Template_Field_Name"].ToString();
                        if (!string.IsNullOrEmpty(fieldName)) //skipping hardcoded columns
                        {
                            if (string.IsNullOrEmpty(dr1["EH_Function"].ToString()))
                            {

                                if (headerCodeData.Contains(dr1["HeaderCode"].ToString()))
                                {
                                    drUCPXMl[fieldName] = dr[dr1["HeaderCode"].ToString()];
                                }
                            }
                            else
                            {

                                string key = (dr1["EH_Function"].ToString() ?? "").ToUpper();
                                if (!objPelriVo.IsDynamicDLLPresentInLibrary(key))
                                {
                                    oLogger.LogInformationMessage("DynamicDLL not found in Library for the key :" + key);
                                }
                                else
                                {
                                    string result = "";
                                    try
                                    {
                                        // The script object is created and Evaluate invoked per
                                        // field per row, following the same
                                        // ScriptEvaluation.ScriptEvaluator convention as product
                                        // identification.
                                        CompilerResults objCompResults2 = objPelriVo.GetDynamicDLLFromLibrary(key);
                                        oLogger.LogInformationMessage("GetInDynamicDLL from Library for :" + key);
                                        object instance2 = objCompResults2.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                                        System.Reflection.MethodInfo Methodexecute2 = instance2.GetType().GetMethod("Evaluate");
                                        object[] args2 = new object[1];
                                        args2[0] = objEmailRowExpando;
                                        result = Methodexecute2.Invoke(instance2, args2).ToString();
                                    }
                                    catch (Exception ex)
                                    {
                                        oLogger.LogErrorMessage("Error occured while executing the dyamic function mapped to the field : " + fieldName + " .Error Details :" + ex.Message.ToString());
                                    }
                                    drUCPXMl[fieldName] = result;
                                }
                            }
                        }
                    }
                    //get solveFor
                    var dualSolveForDelimiter = objConfig.getDualSolveForDelimiter();
                    // Each solve-for header is mapped to a field name through the
                    // SolveFor-direction mapping, and the results are joined with the configured
                    // delimiter before the trailing delimiter is cut. With delimiter "|" and
                    // headers mapping to "Strike" and "Premium", the builder holds
                    // "Strike|Premium|", and shortening it by one leaves "Strike|Premium". A
                    // header without a single mapping contributes an empty piece.
                    if (SolveForHeaders != null && SolveForHeaders.Any())
                    {
                        StringBuilder solvedForHeaderBuilder = new StringBuilder();
                        foreach (var solveForHeader in SolveForHeaders)
                        {
                            // GetSolveForByHeaderCode reads the SolveFor mapping from the database
                            // on each call, so this runs one query per solve-for header per row.
                            solvedForHeaderBuilder.Append(GetSolveForByHeaderCode(solveForHeader, product, emailRfqdata)).Append(dualSolveForDelimiter).ToString();

                        }
                        if (solvedForHeaderBuilder.Length > 0)
                        {
                            solvedForHeaderBuilder.Length -= dualSolveForDelimiter.Length;
                            solveFor = solvedForHeaderBuilder.ToString();
                        }
                        else
                        {
                            oLogger.LogWarningMessage(string.Format("Error occured while evaluating Solve For via Email Header Mapping.Mapping not found for Solve for list :{0}", SolveForHeaders));
                        }
                    }
                    // The template script fallback runs only when the row had no solve-for header
                    // at all; if headers existed but mapped to nothing, solveFor stays empty
                    // without an error. It runs after field evaluation because it reads the filled
                    // output row.
                    if (string.IsNullOrEmpty(solveFor) && (SolveForHeaders == null || !SolveForHeaders.Any()))
                    {
                        oLogger.LogInformationMessage("Solve For Header not found for " + product + " in the email Data");
                        solveFor = SolveForIdentificationUsingPelriVo(templateCode, ref drUCPXMl, dtUCPXML.Columns);
                        if (string.IsNullOrEmpty(solveFor))
                        {
                            errorMessage += " PelriVo Solve For evaluation Error.";
                            // The error is recorded and processing continues, so with several
                            // failing rows the message text repeats once per row.
                            errorFlag = true;
                            oLogger.LogWarningMessage("Error occured while evaluating Solve For via PelriVo.");
                        }
                    }

                    // The e-mail table must have RowSequence, EmailData, ExternalQuoteID and
                    // InputRFQSource columns, otherwise these reads throw and the conversion
                    // fails.
                    oLogger.LogDebugMessage("Identified Solve For is " + solveFor + " for the row " + dr["RowSequence"].ToString() + " ");
                    // OBOClientName receives the price provider name, InputRFQSource is
                    // upper-cased, and SolveFor gets this row's value.
                    drUCPXMl["OBOClientName"] = emailRfqdata.PriceProviders;
                    drUCPXMl["EmailData"] = dr["EmailData"];
                    drUCPXMl["ExternalQuoteID"] = dr["ExternalQuoteID"];
                    drUCPXMl["RowSequence"] = dr["RowSequence"];
                    drUCPXMl["IgnoredFields"] = ignoredFields;
                    drUCPXMl["InputRFQSource"] = dr["InputRFQSource"].ToString().ToUpper();
                    drUCPXMl["SolveFor"] = solveFor;
                    dtUCPXML.Rows.Add(drUCPXMl);
                }

                // DataTable.WriteXml leaves out elements for null cells, so every null is replaced
                // with an empty string to give each row its full set of elements.
                foreach (DataRow dr in dtUCPXML.Rows)
                {
                    for (int i = 0; i < dtUCPXML.Columns.Count; i++)
                    {
                        if (dr.IsNull(i))
                        {
                            dr[i] = string.Empty;
                        }
                    }
                }
                //Deserialize objects to UCP XML. 
                string strUCPXMl = "";

                // Each output row is written as a NoteMasterDetails element, with no schema
                // included.
                using (StringWriter sw = new StringWriter())
                {
                    dtUCPXML.WriteXml(sw);
                    strUCPXMl = sw.ToString();
                }
                objUCPReturn.UCPXML = strUCPXMl;
                objUCPReturn.TemplateCode = templateCode;
                objUCPReturn.SubTempalateCode = product;
                objUCPReturn.SolveFor = solveFor;
                objUCPReturn.errorFlag = errorFlag;
                objUCPReturn.errorMessage = errorMessage;
                return objUCPReturn;
            }
            catch (Exception ex)
            {
                // Any exception, including a write to a missing column, is logged and rethrown
                // wrapped with the method name.
                oLogger.LogErrorMessage("Error in UCP XML Creation:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "ConvertIntoUCPXML()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Evaluates the template's solve-for script against an output row and returns its result
        /// as text. Two items are cached under "SOLVEFOR_" plus the upper-cased template name, such
        /// as "SOLVEFOR_ABC" for template "abc". One is a default object holding every metadata
        /// column of the template, and the other is the compiled script. Each call starts from the
        /// cached default object and overlays the row's non-null cells, and failures are logged and
        /// rethrown wrapped.
        /// </summary>
        private string SolveForIdentificationUsingPelriVo(string templateName, ref DataRow UCPRow, DataColumnCollection UCPColumns)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                PelriVoExecutionHelper objExec = new PelriVoExecutionHelper();
                string key = ("SOLVEFOR_" + templateName).ToUpper();
                // The default object is built only when none is stored under the key; its column
                // list is column 0 of the template's metadata rows.
                if (!objExec.IsStaticEmailDictPresentInLibrary(key))
                {
                    oLogger.LogInformationMessage("PelriVo read metatdata columns for template " + templateName + " start.");
                    DataTable dtColumns = new DataTable();
                    dtColumns = objDB_EmailPreProcessorWrapper.DB_Get_InitEXP_Data(templateName);
                    List<string> headerlist = new List<string>();
                    foreach (DataRow dr in dtColumns.Rows)
                    {
                        string columnName = dr[0].ToString();
                        headerlist.Add(columnName);
                    }
                    // Every metadata column starts as "N/A", so three metadata columns give three
                    // "N/A" values and the script can read any template column even when the row
                    // lacks it.
                    List<object> lstvalues = Enumerable.Repeat((object)"N/A", headerlist.Count).ToList<object>();
                    DynamicOb objAccessed = objExec.CreateEmailRowExpando(lstvalues, headerlist);
                    objExec.AddInEmailDictToLibrary(key, objAccessed);
                    oLogger.LogInformationMessage("PelriVo read metatdata columns for template " + templateName + " end.");
                }

                // The script is column 0 of the first row stored for this template under
                // Email_PelriVoScripts_EvaluateSolveFor, and with no row an empty script is
                // compiled. Compiler errors are joined and thrown, so nothing is cached for a
                // script that fails to compile.
                if (!objExec.IsDynamicDLLPresentInLibrary(key))
                {
                    string strFinPSLScript = "";
                    oLogger.LogInformationMessage("PelriVo read common data end for template " + templateName);
                    DataTable dtPelriVo = new DataTable();
                    dtPelriVo = objDB_EmailPreProcessorWrapper.DB_Get_PelriVo_Data(templateName, "Email_PelriVoScripts_EvaluateSolveFor");
                    if (dtPelriVo != null && dtPelriVo.Rows.Count > 0)
                    {
                        strFinPSLScript = dtPelriVo.Rows[0][0].ToString();
                    }
                    oLogger.LogInformationMessage("PelriVo Script for " + templateName + " is strPelriVoScript-" + strFinPSLScript);
                    CompilerResults objCompResults = objExec.GenerateRulePureDynamic("", strFinPSLScript, "");
                    StringBuilder sbErrors = new StringBuilder();
                    if (objCompResults.Errors.HasErrors)
                    {
                        foreach (CompilerError err in objCompResults.Errors)
                        {
                            sbErrors.AppendLine("Script Line : " + err.Line + err.ErrorText);
                        }
                        throw new Exception(sbErrors.ToString());
                    }
                    objExec.AddInDynamicDLLToLibrary(key, objCompResults);
                    oLogger.LogInformationMessage("PelriVo read common data end for template " + templateName);
                }

                CompilerResults objCompResults2 = objExec.GetDynamicDLLFromLibrary(key);
                object instance = objCompResults2.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                System.Reflection.MethodInfo Methodexecute = instance.GetType().GetMethod("Evaluate");
                object[] args = new object[1];
                // Cells that are null in the UCP row are skipped and logged, so for those columns
                // the script sees whatever the cached default object holds.
                DynamicOb objNewAccessed = new DynamicOb(objExec.GetEmailDictFromLibrary(key));
                foreach (DataColumn UCPRowCell in UCPColumns)
                {
                    if (UCPRowCell != null && !UCPRow.IsNull(UCPRowCell.ColumnName))
                    {
                        objNewAccessed.Add(UCPRowCell.ColumnName, UCPRow[UCPRowCell.ColumnName]);
                    }
                    else
                    {
                        oLogger.LogInformationMessage("UCP Row is NULL for the Field :" + UCPRowCell.ColumnName);
                    }
                }
                args[0] = objNewAccessed;
                // A null result from Evaluate throws here and is wrapped like any other failure.
                return Methodexecute.Invoke(instance, args).ToString();
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in SolveFor Identification using PelriVo:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "SolveForIdentificationUsingPelriVo()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }




        /// <summary>
        /// Maps one solve-for header code to a template field name, using the SolveFor-direction
        /// mapping for the product and provider. Exactly one matching row gives its
        /// Template_Field_Name. A missing mapping table, no matching row, or several matching rows
        /// give an empty string and an error log. Database or filter failures are rethrown wrapped.
        /// </summary>
        private string GetSolveForByHeaderCode(string solveForHeaderCode, string product, EmailRFQReqestData emailRfqdata)
        {
            DataTable dtConfig = new DataTable();
            string SolveFor = "";
            try
            {
                dtConfig = objDB_EmailPreProcessorWrapper.DB_fetch_AppTable_Schema(product, MessageDirections.SolveFor.ToString(), MessageType.RFQ.ToString(), emailRfqdata.PriceProviders);
                if (dtConfig == null)
                {
                    oLogger.LogErrorMessage("No Mapping found for the combination :- Product Name:" + product + " Message Type:" + MessageType.RFQ.ToString() + " Message Direction:" + MessageDirections.SolveFor.ToString() + " Price Provider:" + emailRfqdata.PriceProviders);
                    return SolveFor;
                }
                // Single quotes are doubled for DataTable filter syntax, so the code a'b becomes
                // the filter [HeaderCode] = 'a''b'; a null code is treated as empty.
                var filteredRows = dtConfig.Select("[HeaderCode] = '" + (solveForHeaderCode ?? "").Replace("'", "''") + "'");
                if (filteredRows.Length > 1)
                {
                    oLogger.LogErrorMessage("Multiple Solve for mapping found for the header code : " + solveForHeaderCode);
                }
                else if (filteredRows.Length == 1)
                {
                    SolveFor = filteredRows[0]["Template_Field_Name"].ToString();
                }
                else
                {
                    oLogger.LogErrorMessage("No Mapping found for the combination :- Product Name:" + product + " Message Type:" + MessageType.RFQ.ToString() + " Message Direction:" + MessageDirections.SolveFor.ToString() + " Price Provider:" + emailRfqdata.PriceProviders + " Header Code: " + solveForHeaderCode);
                }
                return SolveFor;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Getting SolveFor By HeaderCode:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "GetSolveForByHeaderCode()");
            }

        }

        /// <summary>
        /// Cleans every non-null cell of a row in place and returns the same row. Each value is
        /// HTML-decoded, stripped of literal "&amp;nbsp;" text, trimmed, and cleared of every
        /// character outside printable ASCII (space through tilde), which also drops tabs, line
        /// breaks and accented letters. For example "A&amp;nbsp;B" decodes to A, a non-breaking
        /// space, B, and the regex removes that space to leave "AB". "&amp;amp;nbsp;x" decodes to
        /// "&amp;nbsp;x", and the Replace leaves "x".
        /// </summary>
        private DataRow CleanRow(DataRow row)
        {
            try
            {
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (row[column] != DBNull.Value) // Check for null values
                    {
                        string cellValue = row[column].ToString();
                        string cleanedValue = "";

                        // Decode HTML and remove non-breaking spaces
                        cleanedValue = System.Net.WebUtility.HtmlDecode(cellValue).Replace("&nbsp;", "").Trim();

                        // Remove any special characters
                        cleanedValue = Regex.Replace(cleanedValue, @"[^ -~]", ""); // Removes unwanted non-ASCII characters
                        row[column] = cleanedValue; // Update the DataTable cell with cleaned value
                    }
                }
                return row;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Cleaning Row Data:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "CleanRowData()");
            }
        }

        /// <summary>
        /// Parses XML into a DataSet and returns its first table, or null when the string is null
        /// or empty or the XML yields no table. The full XML is written to the debug log, and parse
        /// errors are logged and rethrown wrapped. The logger parameter, not the field, is used
        /// throughout.
        /// </summary>
        public DataTable ExtractDataTableFromXmlString(string xmlString, Logger oLogger)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (string.IsNullOrEmpty(xmlString))
                {
                    oLogger.LogErrorMessage("Blank XML recieved.");
                    return null;
                }
                oLogger.LogDebugMessage("XML string recieved: " + xmlString);
                StringReader myxml = new StringReader(xmlString);
                DataSet dsEmailData = new DataSet();
                dsEmailData.ReadXml(XmlReader.Create(myxml, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }));
                return dsEmailData.Tables.Count > 0 ? dsEmailData.Tables[0] : null;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Extracting DataTable From XmlString :" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "ExtractDataTableFromXmlString()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }





        /// <summary>
        /// List-based variant of the template solve-for evaluation that writes its result into
        /// rowData instead of returning it, caching the same two items under the same "SOLVEFOR_"
        /// key as the DataRow overload. The script runs once per entry of rowData. Each run uses an
        /// object pairing headerUCP[ii].UCPFieldName with rowData[ii] by position and skipping
        /// EmailData. rowData must hold at least as many items as headerUCP, or the indexing
        /// throws.
        /// </summary>
        private void SolveForIdentificationUsingPelriVo(string templateName, string product, List<UCPMapping> headerUCP, List<string> headerData, List<string> rowData)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                PelriVoExecutionHelper objExec = new PelriVoExecutionHelper();
                string key = ("SOLVEFOR_" + templateName).ToUpper();
                if (!objExec.IsStaticEmailDictPresentInLibrary(key))
                {
                    oLogger.LogInformationMessage("PelriVo read metatdata columns for template " + templateName + " start.");
                    DataTable dtColumns = new DataTable();
                    dtColumns = objDB_EmailPreProcessorWrapper.DB_Get_InitEXP_Data(templateName);
                    List<String> headerlist = new List<string>();
                    foreach (DataRow dr in dtColumns.Rows)
                    {
                        string columnName = dr[0].ToString();
                        headerlist.Add(columnName);
                    }
                    List<Object> lstvalues = Enumerable.Repeat((Object)"N/A", headerlist.Count).ToList<Object>();
                    DynamicOb objAccessed = objExec.CreateEmailRowExpando(lstvalues, headerlist);
                    objExec.AddInEmailDictToLibrary(key, objAccessed);
                    oLogger.LogInformationMessage("PelriVo read metatdata columns for template " + templateName + " end.");
                }

                if (!objExec.IsDynamicDLLPresentInLibrary(key))
                {
                    string strFinPSLScript = "";
                    oLogger.LogInformationMessage("PelriVo read common data end for template " + templateName);
                    DataTable dtPelriVo = new DataTable();
                    dtPelriVo = objDB_EmailPreProcessorWrapper.DB_Get_PelriVo_Data(templateName, "Email_PelriVoScripts_EvaluateSolveFor");
                    if (dtPelriVo != null && dtPelriVo.Rows.Count > 0)
                    {
                        strFinPSLScript = dtPelriVo.Rows[0][0].ToString();
                    }
                    oLogger.LogInformationMessage("PelriVo Script for " + templateName + " is strPelriVoScript-" + strFinPSLScript);
                    CompilerResults objCompResults = objExec.GenerateRulePureDynamic("", strFinPSLScript, "");
                    StringBuilder sbErrors = new StringBuilder();
                    if (objCompResults.Errors.HasErrors)
                    {
                        foreach (CompilerError err in objCompResults.Errors)
                        {
                            sbErrors.AppendLine("Script Line : " + err.Line + err.ErrorText);
                        }
                        throw new Exception(sbErrors.ToString());
                    }
                    objExec.AddInDynamicDLLToLibrary(key, objCompResults);
                    oLogger.LogInformationMessage("PelriVo read common data end for template " + templateName);
                }

                CompilerResults objCompResults2 = objExec.GetDynamicDLLFromLibrary(key);
                object instance = objCompResults2.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                System.Reflection.MethodInfo Methodexecute = instance.GetType().GetMethod("Evaluate");
                string SolveForValue = "";
                if (rowData.Count > 0)
                {
                    object[] args = new object[1];
                    for (int rowIndex = 0; rowIndex < rowData.Count; rowIndex++)
                    {
                        // Each evaluation starts again from the cached default object for the
                        // template.
                        DynamicOb objNewAccessed = new DynamicOb(objExec.GetEmailDictFromLibrary(key));
                        for (int ii = 0; ii < headerUCP.Count; ii++)
                        {
                            string rowValue = (headerUCP[ii].UCPFieldName);
                            if (rowValue.ToUpper() != "EmailData".ToUpper())
                            {
                                objNewAccessed.Add(rowValue, rowData[ii].ToString());
                            }
                        }
                        args[0] = objNewAccessed;
                        if (rowIndex > 0)
                            SolveForValue += ",";
                        SolveForValue += Methodexecute.Invoke(instance, args).ToString();
                    }
                    // Results are joined with commas and only the part before the first comma is
                    // stored at the SolveFor position. Two evaluations returning "Strike" give
                    // "Strike,Strike", so "Strike" is written. A result that itself contains a
                    // comma is cut at that comma, and a missing SolveFor header is only logged.
                    int headerIndex = headerData.IndexOf("SolveFor");
                    if (headerIndex != -1)
                    {
                        rowData[headerIndex] = SolveForValue.Split(',')[0].ToString();
                        oLogger.LogDebugMessage("SolveFor Identified for the row is " + rowData[headerData.IndexOf("SolveFor")]);
                    }
                    else
                    {
                        oLogger.LogErrorMessage("Solve For Header Index not found in the Java XML.");
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in SolveFor Identification using PelriVo:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "SolveForIdentificationUsingPelriVo()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Prepares column naming and expression compilation for list-based rows. For each e-mail
        /// header code it looks up the mapping row with the same HeaderCode and renames dtUCPXML's
        /// column from the code to the mapped Template_Field_Name. It then records a UCPMapping in
        /// headerUCP and compiles any EH_Function, adding the field name to fucntionUCPHeader.
        /// Hard-coded columns keep their names and get a mapping with only UCPFieldName set.
        /// dtUCPXML must already have a column named exactly after each header code, or the rename
        /// throws.
        /// </summary>
        private void GenerateUCPHeaderDataDT(List<string> headerCodeData, List<UCPMapping> headerUCP, List<string> fucntionUCPHeader, DataTable dtEHM, List<string> hardCodedColumnList, DataTable dtUCPXML, Logger oLogger)
        {
            try
            {
                PelriVo_GMCParser objGMC = new PelriVo_GMCParser();
                objPelriVo = new PelriVoExecutionHelper();
                foreach (string x in headerCodeData)
                {
                    string UCPFieldName = x;
                    UCPMapping xObj = new UCPMapping();
                    xObj.UCPFieldName = UCPFieldName;
                    if (!hardCodedColumnList.Contains(x))
                    {
                        // Only the first matching mapping row is used, and quote doubling keeps
                        // the filter syntax valid as in GetSolveForByHeaderCode.
                        DataRow[] resultMessageMaster = dtEHM.Select("HeaderCode = '" + (x ?? "").Replace("'", "''") + "'");
                        if (resultMessageMaster.Length != 0)
                        {
                            UCPFieldName = resultMessageMaster[0]["Template_Field_Name"].ToString();
                            var EH_function = resultMessageMaster[0]["EH_Function"].ToString();
                            var pricing_provider = resultMessageMaster[0]["PriceProvider"].ToString();
                            var subTemplate = resultMessageMaster[0]["SubTemplate"].ToString();
                            var messageType = resultMessageMaster[0]["message_type"].ToString();
                            var messageDirection = resultMessageMaster[0]["message_direction"].ToString();
                            xObj.UCPFieldName = UCPFieldName;
                            xObj.MandatoryYN = resultMessageMaster[0]["MandatoryYN"].ToString();
                            xObj.EH_Function = EH_function;
                            xObj.HeaderCode = x;
                            xObj.isFunctionYN = string.IsNullOrEmpty(EH_function) ? "N" : "Y";
                            //executing for function equations
                            if (!string.IsNullOrEmpty(EH_function))
                            {
                                string strFinPSLScript_New = objGMC.Get_GMC_CS(EH_function);
                                // Provider, message type, direction, sub-template and field name
                                // are joined by underscores and upper-cased; P1, RFQ, Request,
                                // ABC, Strike give "P1_RFQ_REQUEST_ABC_STRIKE".
                                // FunctionExecuationRowDataEvalaution rebuilds the key from the
                                // request's provider, the RFQ and Request names, the product and
                                // the field name. A compiled expression is found there only when
                                // the mapping row holds those same values.
                                var key = (pricing_provider + "_" + messageType + "_" + messageDirection + "_" + subTemplate + "_" + UCPFieldName).ToUpper();
                                oLogger.LogDebugMessage("Parsed Expression for  Expression Key:" + key + " is => " + strFinPSLScript_New);
                                if (!string.IsNullOrEmpty(strFinPSLScript_New))
                                {
                                    objPelriVo.parsedExpressionDynamicDLLCreation(oLogger, strFinPSLScript_New, key, "");
                                    fucntionUCPHeader.Add(UCPFieldName);
                                }
                            }
                            else
                            {
                                oLogger.LogDebugMessage("No function mapping found for the HeaderCode :" + x);
                            }
                        }
                        else
                        {
                            oLogger.LogErrorMessage("No Mapping found for the HeaderCode :" + x);
                        }
                    }
                    //descriptive tag
                    dtUCPXML.Columns[x].ColumnName = UCPFieldName.Trim();
                    headerUCP.Add(xObj);
                }
                // Second pass over mapping rows with no HeaderCode but a non-null EH_Function,
                // which are fields computed purely from expressions. When their column is new, it
                // is added, and the mapping either replaces a headerUCP entry with the same
                // trimmed name or is appended. When the column already exists, headerUCP is left
                // unchanged.
                foreach (DataRow dr1 in dtEHM.Select("ISNULL(HeaderCode,'') = '' AND EH_Function IS NOT NULL"))
                {
                    UCPMapping xObj = new UCPMapping();
                    string UCPFieldName = dr1["Template_Field_Name"].ToString();
                    var EH_function = dr1["EH_Function"].ToString();
                    var pricing_provider = dr1["PriceProvider"].ToString();
                    var subTemplate = dr1["SubTemplate"].ToString();
                    var messageType = dr1["message_type"].ToString();
                    var messageDirection = dr1["message_direction"].ToString();
                    xObj.UCPFieldName = UCPFieldName;
                    xObj.MandatoryYN = dr1["MandatoryYN"].ToString();
                    xObj.EH_Function = EH_function;
                    xObj.HeaderCode = "";
                    xObj.isFunctionYN = string.IsNullOrEmpty(EH_function) ? "N" : "Y";
                    if (!string.IsNullOrEmpty(EH_function))
                    {
                        string strFinPSLScript_New = objGMC.Get_GMC_CS(EH_function);
                        var key = (pricing_provider + "_" + messageType + "_" + messageDirection + "_" + subTemplate + "_" + UCPFieldName).ToUpper();
                        oLogger.LogDebugMessage("Parsed Expression for  Expression Key:" + key + " is => " + strFinPSLScript_New);
                        if (!string.IsNullOrEmpty(strFinPSLScript_New))
                        {
                            objPelriVo.parsedExpressionDynamicDLLCreation(oLogger, strFinPSLScript_New, key, "");
                            fucntionUCPHeader.Add(UCPFieldName);
                        }
                    }
                    else
                    {
                        oLogger.LogDebugMessage("No function mapping found for the UCP Field Name :" + UCPFieldName);
                    }
                    var updatedUCPFieldName = UCPFieldName.Trim();
                    bool foundMatch = false;
                    //descriptive tag
                    if (!dtUCPXML.Columns.Contains(updatedUCPFieldName))
                    {
                        dtUCPXML.Columns.Add(updatedUCPFieldName);
                        for (var ii = 0; ii < headerUCP.Count; ii++)
                        {
                            if (headerUCP[ii].UCPFieldName.Trim() == updatedUCPFieldName)
                            {
                                headerUCP[ii] = xObj;
                                foundMatch = true;
                                break;
                            }
                        }
                        if (!foundMatch) headerUCP.Add(xObj);
                    }

                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in genearting UCP header data:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "generateUCPHeaderdt()");
            }
        }

        /// <summary>
        /// Finds the solve-for column of one list-based row and records the solve-for value into
        /// rowData. The first identifier in array order that equals a cell (trimmed, ignoring case)
        /// sets headerIndex to that cell's position and SolveForHeaderCode to the header at that
        /// position. With a header code, the value comes from GetSolveForByHeaderCode and is also
        /// returned through SolveFor; without one, the template script overload fills rowData.
        /// headerIndex is assigned only on a match, so the caller's starting value, such as -1,
        /// stands when nothing matches.
        /// </summary>
        private void SolveForIdentificationForEachRow(string templateName, string product, EmailRFQReqestData emailRfqdata, List<UCPMapping> headerUCP, List<string> headerData, ref string SolveForHeaderCode, ref string SolveFor, string SolveforIdentifiers, ref int headerIndex, ref string inDataRowSolveForIdentifier, List<string> rowData, List<string> SolveforIdentifierArray)
        {
            int solveforArryIdx;
            PelriVoExecutionHelper objExec;
            try
            {
                //1. Identify SolveForHeaderCode
                objExec = new PelriVoExecutionHelper();
                for (solveforArryIdx = 0; solveforArryIdx < SolveforIdentifierArray.Count; solveforArryIdx++)
                {
                    var solveForHeaderIdx = rowData.FindIndex(s => s.ToUpper().Trim() == SolveforIdentifierArray[solveforArryIdx].ToUpper().Trim());

                    if (solveForHeaderIdx != -1)
                    {
                        inDataRowSolveForIdentifier = SolveforIdentifierArray[solveforArryIdx].Trim();
                        headerIndex = solveForHeaderIdx;
                        break;
                    }
                }

                oLogger.LogInformationMessage("Header Index: " + headerIndex.ToString() + " :::: Header Data size: " + headerData.Count.ToString());
                if (headerIndex == -1)
                {
                    oLogger.LogInformationMessage("Solve For Identifiers " + SolveforIdentifiers + " not found " + product);
                }
                else
                {
                    SolveForHeaderCode = headerData[headerIndex];
                }
                // A non-empty SolveForHeaderCode passed in by the caller takes the header-code
                // branch even when this row has no matching identifier.
                if (string.IsNullOrEmpty(SolveForHeaderCode))
                {
                    oLogger.LogInformationMessage("Solve For Header not found for " + product + " in the email Data");
                    SolveForIdentificationUsingPelriVo(templateName, product, headerUCP, headerData, rowData);
                }
                else
                {
                    SolveFor = GetSolveForByHeaderCode(SolveForHeaderCode, product, emailRfqdata);
                    oLogger.LogDebugMessage("HeaderIndex of SolveFor :" + headerData.IndexOf("SolveFor"));
                    // headerData must contain "SolveFor"; otherwise IndexOf returns -1, the write
                    // throws, and the exception is rethrown wrapped.
                    rowData[headerData.IndexOf("SolveFor")] = SolveFor;
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in Getting SolveFor for each row:" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "solveForIdentificationForEachRow()");
            }
        }

        /// <summary>
        /// Evaluates every function-mapped field of one list-based row and appends the results to
        /// rowValues in headerUCP order. The row object pairs rowData's cells by position with the
        /// non-blank header codes of headerUCP, so the DataRow's columns must follow that same
        /// order. A field whose compiled script is not found under its key adds nothing, and any
        /// evaluation error aborts the whole row with a wrapped exception.
        /// </summary>
        private void FunctionExecuationRowDataEvalaution(string product, EmailRFQReqestData emailRfqdata, List<UCPMapping> headerUCP, List<string> rowValues, DataRow rowData)
        {
            try
            {
                PelriVoExecutionHelper objExec = new PelriVoExecutionHelper();
                List<string> headerLits = headerUCP.Where(x => !string.IsNullOrWhiteSpace(x.HeaderCode)).Select(x => x.HeaderCode).ToList<string>();
                DynamicOb objEmailRowExpando = objExec.CreateEmailRowExpando(rowData.ItemArray.ToList<Object>(), headerLits);
                string key;
                foreach (UCPMapping xObj in headerUCP)
                {
                    if (xObj.isFunctionYN.Contains("Y"))
                    {
                        // The key must match the one GenerateUCPHeaderDataDT compiled under; for
                        // provider P1, product ABC and field Strike, it is P1, the RFQ type name,
                        // the Request direction name, ABC and Strike joined by underscores and
                        // upper-cased.
                        key = (emailRfqdata.PriceProviders + "_" + MessageType.RFQ.ToString() + "_" + MessageDirections.Request.ToString() + "_" + product + "_" + xObj.UCPFieldName).ToUpper();
                        if (!objExec.IsDynamicDLLPresentInLibrary(key))
                        {
                            oLogger.LogInformationMessage("DynamicDLL not found in Library for the key :" + key);
                        }
                        else
                        {
                            CompilerResults objCompResults2 = objExec.GetDynamicDLLFromLibrary(key);
                            oLogger.LogInformationMessage("GetInDynamicDLL from Library for :" + key);
                            object instance2 = objCompResults2.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                            System.Reflection.MethodInfo Methodexecute2 = instance2.GetType().GetMethod("Evaluate");
                            // Evaluation is skipped when the row has no cells, and every field's
                            // script receives the same row object.
                            if (rowData.ItemArray.Length != 0)
                            {
                                object[] args2 = new object[1];
                                args2[0] = objEmailRowExpando;
                                rowValues.Add(Methodexecute2.Invoke(instance2, args2).ToString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in evaluated value for each value in rows :" + ex.Message.ToString());
                throw new PelroRioServiceException(ex, "functionExecuationRowDataEvalaution()");
            }
        }
    }
}
