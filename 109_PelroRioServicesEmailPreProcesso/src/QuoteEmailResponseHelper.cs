/*
 * Turns the stored RFQ quote rows of one message into email data. It loads the rows and the field
 * mapping for their product, counterparty code and message direction, then turns each mapped
 * EH_Function expression into C# with PelriVo_GMCParser and builds a dynamic evaluator through
 * PelriVoExecutionHelper. In a second pass it runs those evaluators against each row's quote and
 * email-header data and writes the results back into the quote XML. The evaluators are found again
 * by a name built from the same parts in both passes, so the build pass must come first. Errors
 * after the lookups are logged and rethrown as PelroRioServiceException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.ProductCreationWrapper;
using static System.Net.WebRequestMethods;
using File = System.IO.File;
using System.ServiceModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using BeltaBexLtoCS_GMC_Pricing;
using System.Dynamic;
using System.IO;
using System.Data.SqlClient;



namespace PelroRio.Services.EmailPreProcessorWrapper
{
    /// <summary>
    /// Holds the database object and logger handed in by the caller, and keeps one
    /// PelriVoExecutionHelper that each conversion call replaces with a new one.
    /// </summary>
    internal class QuoteEmailResponseHelper
    {
        #region "Class Level Varibale Declaration"

        Logger oLogger;


        /// <summary>
        /// BL object of DB_QuoteResponseHelper
        /// </summary> 
        DB_EmailPreProcessorWrapper objDBQuoteResponseHelper;

        /// <summary>
        /// Replaced with a new instance at the start of each ResponseXMLConvertorHelper call. It is
        /// used both to build the dynamic evaluators and to fetch them again in the same call.
        /// </summary>
        PelriVoExecutionHelper objPelriVo;

        #endregion


        #region "Class Constructor with Arguments "

        /// <summary>
        /// Parametrized constructor of QuoteEmailResponseHelper   
        /// </summary>
        /// <param name="objDB">DB_EmailPreProcessorWrapper object</param>
        /// <param name="dbLogger">Logger object</param>
        public QuoteEmailResponseHelper(DB_EmailPreProcessorWrapper objDB, Logger dbLogger)
        {
            // Kept as given and not replaced here, so every lookup in this class goes through the
            // caller's database object.
            objDBQuoteResponseHelper = objDB;
            oLogger = dbLogger;
        }

        #endregion

        /// <summary>  
        /// //This method will convert the given Data Row object data in to ResponseData class Object  
        /// </summary>  
        /// <param name="row"></param>  
        /// <returns></returns>  
        public static ResponseEmailData MapDataRowToObjectResponseData(DataRow row)
        {
            // A column missing from the row makes the indexer throw ArgumentException, which is
            // wrapped below. A DBNull value does not throw and becomes an empty string through
            // ToString.
            try
            {
                // The row loops below never pass null, so a null result only reaches callers who
                // pass null themselves.
                if (row == null)
                {
                    return null;
                }
                return new ResponseEmailData()
                {
                    QuoteXML = row["QuoteXML"]?.ToString(),
                    EmailXML = row["EmailXML"]?.ToString(),
                    RowSequence = row["RowSequence"]?.ToString(),
                    Product = row["Product"]?.ToString(),
                    PP_CODE = row["PP_CODE"]?.ToString(),
                    EmailData = row["EmailData"]?.ToString(),
                    SolveFor = row["SolveFor"]?.ToString(),
                    Email_CC = row["Email_CC"]?.ToString(),
                    DefaultMapping = row["DefaultMapping"]?.ToString(),
                    TableOrientation = row["TableOrientation"]?.ToString()
                };


            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "MapDataRowToObjectResponseData()");
            }
        }


        /// <summary>
        /// This method will get the XML string of Request and Convert it to the Email HTML format
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="rowSequence"></param>
        /// <param name="mode"></param>
        public List<ResponseEmailData> ResponseXMLConvertorHelper(string messageID, string rowSequence = "", string mode = "")
        {

            // Because the two-parameter-default overload and the one-parameter overload share a
            // name, a call with only messageID binds to the one-parameter version under C#
            // overload rules. This method runs only when rowSequence or mode is passed explicitly.
            // mode must not be null, since it is upper-cased before any check.
            List<ResponseEmailData> responsedataList = new List<ResponseEmailData>();
            objPelriVo = new PelriVoExecutionHelper();
            // Parses the stored XML strings into DataTables. Each row's quote XML and email-header
            // XML go through it separately.
            EPPHelper eppHelper = new EPPHelper(oLogger);
            BeltaBexLtoCS_GMC_Pricing.PelriVo_GMCParser parser = new BeltaBexLtoCS_GMC_Pricing.PelriVo_GMCParser();
            string Sumary = "";
            string quoteXMLtoEmail = "", finalQuoteXML = "";
            bool breimErr = false;
            string msEmailProduct = "", msPP_CODE = "", expressionType = "", dynamicDLLName = "";
            DataTable dtResponseMapping = new DataTable();
            DataTable dtNewResponseDetail = new DataTable();
            // Maps each upper-cased template field name to its expression. The first mapping row
            // for a field wins, and the per-row pass uses only fields found here.
            Dictionary<string, string> DynamicDLLFieldMapping = new Dictionary<string, string>();
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();
                // The ROW test ignores case. For example, mode "row" or "SingleRow" takes the
                // pricer path, reading the XML for messageID and rowSequence from
                // DB_getXMLFromApp. Any other mode reads all response rows of the message.
                if (mode.ToUpper().Contains("ROW"))
                {
                    oLogger.LogInformationMessage($"------------------------------------------------------------------");
                    oLogger.LogInformationMessage("Pricer Email Processing");
                    //Get the XML of the Request and Extract the Table  
                    dtNewResponseDetail = objDBQuoteResponseHelper.DB_getXMLFromApp(messageID, rowSequence, mode);

                }
                else
                {
                    dtNewResponseDetail = objDBQuoteResponseHelper.DB_getRFQ_ResponseDetails_MessageID_Data(messageID);

                }
                if (dtNewResponseDetail == null)
                {
                    Sumary = Sumary + "No Response XML found for message ID: " + messageID;
                    breimErr = true;
                    oLogger.LogErrorMessage("No Response XML found for message ID: " + messageID);
                }
                // Product and counterparty code come from the first row only and are then used for
                // every row in the loop below.
                msEmailProduct = dtNewResponseDetail?.Rows[0]["Product"].ToString();
                msPP_CODE = dtNewResponseDetail?.Rows[0]["PP_CODE"].ToString();
                // The direction chosen here drives both the mapping lookup and the evaluator
                // names. ROW mode uses Request and every other mode uses Response.
                if (!(mode.ToUpper().Contains("ROW")))
                {
                    expressionType = MessageDirections.Response.ToString();
                } else
                {
                    expressionType = MessageDirections.Request.ToString();
                }
                //Get the Mapping for given Product and Email 3 combination  
                if (!(breimErr))
                {
                    // Looks up the mapping by product, direction, the fixed type RFQ and the
                    // counterparty code. With no mapping the caller gets an empty list rather than
                    // an exception.
                    dtResponseMapping = objDBQuoteResponseHelper.DB_fetch_AppTable_Schema(msEmailProduct, expressionType, MessageType.RFQ.ToString(), msPP_CODE);
                    if (dtResponseMapping == null)
                    {
                        Sumary = Sumary + expressionType + " mapping not found " + msEmailProduct + " and Counterparty " + msPP_CODE;
                        breimErr = true;
                        oLogger.LogErrorMessage(expressionType + " mapping not found " + msEmailProduct + " and Counterparty " + msPP_CODE);
                        return responsedataList;
                    }
                } else
                {
                    // Returns here when the detail lookup failed; a missing mapping returns the
                    // empty list above.
                    return responsedataList;
                }
                // The OR filter keeps every row whose EH_Function is not null, including empty
                // strings. The IsNullOrEmpty check in the loop is what actually skips blank
                // expressions and logs them.
                var resultList = dtResponseMapping.Select($"([EH_Function] IS NOT NULL ) OR ([EH_Function] <> '')").Select(row => new
                {
                    FieldName = row["Template_Field_Name"].ToString().ToUpper(),
                    PelriVoExpression = row["EH_Function"].ToString()
                }).ToList();
                foreach (var rowResult in resultList)
                {
                    if (!string.IsNullOrEmpty(rowResult.PelriVoExpression))
                    {
                        dynamicDLLName = (msPP_CODE + "_" + MessageType.RFQ.ToString() + "_" + expressionType + "_" + msEmailProduct + "_" + rowResult.FieldName + "_" + rowResult.PelriVoExpression).ToUpper();
                        var getCSExpr = parser.Get_GMC_CS(rowResult.PelriVoExpression);
                        // The evaluator is built before the duplicate check below. A second
                        // mapping for the same field still gets built under its own name, but the
                        // dictionary keeps the first expression, so only the first one is ever
                        // evaluated.
                        objPelriVo.parsedExpressionDynamicDLLCreation(oLogger, getCSExpr, dynamicDLLName, "Response");
                        if (!DynamicDLLFieldMapping.ContainsKey(rowResult.FieldName.ToUpper()))
                        {
                            DynamicDLLFieldMapping.Add(rowResult.FieldName.ToUpper(), rowResult.PelriVoExpression);
                            oLogger.LogInformationMessage($"DynamicDLL for the key:" + rowResult.FieldName.ToUpper() + " added to the dictionary.");
                        }
                        else
                        {
                            oLogger.LogInformationMessage($"DynamicDLL for the key:" + rowResult.FieldName.ToUpper() + " already added to the dictionary. Please check mapping : " + dynamicDLLName);

                        }
                    }
                    else
                    {
                        oLogger.LogErrorMessage($" Valeu for key:" + rowResult.FieldName.ToUpper() + " is blank.");

                    }

                }
                // Every detail row is converted and added to the result, even when its XML cannot
                // be parsed. In that case its QuoteXML is set to an empty string.
                foreach (var row in dtNewResponseDetail.Rows)
                {
                    ResponseEmailData responsedata = MapDataRowToObjectResponseData((DataRow)row);

                    DynamicOb pricingout = new DynamicOb();
                    DynamicOb emailout = new DynamicOb();
                    // //Convert XML string into DataTable  
                    string quoteXML = responsedata.QuoteXML;
                    string emailXML = responsedata.EmailXML;
                    // Only the first row of each parsed table is used. It feeds the evaluator
                    // inputs and is the row rewritten below.
                    DataTable dtResponseData = eppHelper.ExtractDataTableFromXmlString(quoteXML, oLogger);
                    DataTable dtResponseHdrData = eppHelper.ExtractDataTableFromXmlString(emailXML, oLogger);
                    oLogger.LogInformationMessage("Before CreateEmailRowExpando for row ID:" + responsedata.RowSequence);
                    if (dtResponseData != null)
                    { 
                         // Pairs the first row's values with the column names by position, so
                         // evaluator expressions can read quote fields by name.
                         pricingout = objPelriVo.CreateEmailRowExpando((dtResponseData.Rows[0].ItemArray).ToList(), dtResponseData.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList());
                    } else
                    {
                        oLogger.LogErrorMessage("App table XML is blank");

                    }
                    if (dtResponseHdrData != null)
                    {
                        emailout = objPelriVo.CreateEmailRowExpando((dtResponseHdrData.Rows[0].ItemArray).ToList(), dtResponseHdrData.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList());
                    }
                    else
                    {
                        oLogger.LogErrorMessage("Email header XML is blank");
                    }
                    // If either table is missing, no evaluation runs and the row's QuoteXML is
                    // blanked. Resetting the shared variable here keeps a previous row's XML from
                    // carrying over.
                    if (dtResponseData == null || dtResponseHdrData == null)
                    {
                        oLogger.LogErrorMessage("App table XML or email header XML is blank");
                        quoteXMLtoEmail = "";
                    }
                    else
                    {
                        oLogger.LogInformationMessage("After CreateEmailRowExpando for row ID:" + responsedata.RowSequence);
                        oLogger.LogInformationMessage("App XML column names: " + string.Join(",", dtResponseData.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList()).ToString());
                        // Only columns whose upper-cased name matches a mapped field are
                        // evaluated. Column name case does not matter, for example "Coupon"
                        // matches the key "COUPON".
                        foreach (DataColumn column in dtResponseData.Columns)
                        {
                            if (DynamicDLLFieldMapping.Keys.Contains(column.ColumnName.ToUpper()))
                            {
                                // Rebuilds the evaluator name from the column name and its mapped
                                // expression in the same order and casing as the build step, so
                                // the library lookup hits.
                                dynamicDLLName = (msPP_CODE + "_" + MessageType.RFQ.ToString() + "_" + expressionType + "_" + msEmailProduct + "_" + column.ColumnName.ToUpper() + "_" + DynamicDLLFieldMapping[column.ColumnName.ToUpper()]).ToUpper();
                                if (!objPelriVo.IsDynamicDLLPresentInLibrary(dynamicDLLName))
                                {

                                    oLogger.LogInformationMessage($"DynamicDLL not found in Library for the key :" + dynamicDLLName);
                                } else
                                {

                                    oLogger.LogInformationMessage($"Function Evaluation for AppTable Column:{column}");
                                    try
                                    {
                                        CompilerResults compilerResults = objPelriVo.GetDynamicDLLFromLibrary(dynamicDLLName);
                                        oLogger.LogInformationMessage("GetInDynamicDLL from Library for :" + dynamicDLLName);
                                        // The compiled assembly must contain a type named
                                        // ScriptEvaluation.ScriptEvaluator with an Evaluate
                                        // method. The evaluator receives the quote row first and
                                        // the email header second.
                                        dynamic evaluatorInstance = compilerResults.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                                        var methodinfo = evaluatorInstance.GetType().GetMethod("Evaluate");
                                        if (dtResponseData.Rows.Count > 0)
                                        {
                                            // The evaluator result replaces the column value as a
                                            // string. A null result makes ToString throw, which
                                            // the catch below turns into an empty field.
                                            dtResponseData.Rows[0][column.ColumnName] = methodinfo.Invoke(evaluatorInstance, new object[] { pricingout, emailout }).ToString();

                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed evaluation blanks only this field and the loop
                                        // moves on, so one bad expression does not stop the rest
                                        // of the row or message.
                                        oLogger.LogErrorMessage($"Error occured while executing the dyamic function mapped to the field : {column}" + " .Error Details :" + ex.Message.ToString());
                                        dtResponseData.Rows[0][column.ColumnName] = "";
                                    }
                                }



                            }
                        }
                        // Serializes the first-row-updated table back to XML. This becomes the
                        // row's new QuoteXML.
                        using (StringWriter writer = new StringWriter())
                        {
                            dtResponseData.WriteXml(writer);
                            quoteXMLtoEmail = writer.ToString();
                        }
                    }
                    responsedata.QuoteXML = quoteXMLtoEmail;
                    oLogger.LogInformationMessage("Email Data:" + responsedata.EmailData);
                    oLogger.LogInformationMessage("Modified Quote XML :" + quoteXMLtoEmail);
                    finalQuoteXML += quoteXMLtoEmail;
                    responsedataList.Add(responsedata);
                }
                return responsedataList;
            }


            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error in converting response XML :" + ex.Message.ToString());
                // Errors are rethrown wrapped and labelled ResponseXMLConvertor(). The finally
                // block still writes the method-end debug symbol, as it does on the early returns.
                throw new PelroRioServiceException(ex, "ResponseXMLConvertor()");
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Reached when only messageID is given. It always reads all response rows of the message
        /// and uses the Response direction. Unlike the other overload, it has no per-field error
        /// handling, so any evaluator failure ends the whole call.
        /// </summary>
        public List<ResponseEmailData> ResponseXMLConvertorHelper(string messageID)
        {

            List<ResponseEmailData> responsedataList = new List<ResponseEmailData>();
            objPelriVo = new PelriVoExecutionHelper();
            EPPHelper eppHelper = new EPPHelper(oLogger);
            BeltaBexLtoCS_GMC_Pricing.PelriVo_GMCParser parser = new BeltaBexLtoCS_GMC_Pricing.PelriVo_GMCParser();
            string Sumary = "";
            string quoteXMLtoEmail = "", finalQuoteXML = "";
            bool breimErr = false;
            string msEmailProduct = "", msPP_CODE = "", dynamicDLLName = "";
            DataTable dtResponseMapping = new DataTable();
            DataTable dtNewResponseDetail = new DataTable();
            Dictionary<string, string> DynamicDLLFieldMapping = new Dictionary<string, string>();
            try
            {

                dtNewResponseDetail = objDBQuoteResponseHelper.DB_getRFQ_ResponseDetails_MessageID_Data(messageID);
                if (dtNewResponseDetail == null)
                {
                    Sumary = Sumary + "No Response XML found for message ID: " + messageID;
                    breimErr = true;
                    oLogger.LogErrorMessage("No Response XML found for message ID: " + messageID);
                }
                // As in the other overload, a null detail table yields null product and code here,
                // and the flag check below returns an empty list.
                msEmailProduct = dtNewResponseDetail?.Rows[0]["Product"].ToString();
                msPP_CODE = dtNewResponseDetail?.Rows[0]["PP_CODE"].ToString();
                
                //Get the Mapping for given Product and Email 3 combination  
                if (!(breimErr))
                {
                    dtResponseMapping = objDBQuoteResponseHelper.DB_fetch_AppTable_Schema(msEmailProduct, MessageDirections.Response.ToString(), MessageType.RFQ.ToString(), msPP_CODE);
                    if (dtResponseMapping == null)
                    {
                        Sumary = Sumary + "Response mapping not found " + msEmailProduct + " and Counterparty " + msPP_CODE;
                        breimErr = true;
                        oLogger.LogErrorMessage("Response mapping not found " + msEmailProduct + " and Counterparty " + msPP_CODE);
                        return responsedataList;
                    }
                }
                else
                {
                    // Returns early when the detail lookup failed.
                    return responsedataList;
                }
                // Rows with an empty EH_Function pass this filter, so they are parsed and built
                // like any other expression.
                var resultList = dtResponseMapping.Select($"[EH_Function] IS NOT NULL").Select(row => new
                {
                    FieldName = row["Template_Field_Name"].ToString().ToUpper(),
                    PelriVoExpression = row["EH_Function"].ToString()
                }).ToList();
                foreach (var rowResult in resultList)
                {
                    
                    dynamicDLLName = (msPP_CODE + "_" + MessageType.RFQ.ToString() + "_" + MessageDirections.Response.ToString() + "_" + msEmailProduct + "_" + rowResult.FieldName + "_" + rowResult.PelriVoExpression).ToUpper();
                    var getCSExpr = parser.Get_GMC_CS(rowResult.PelriVoExpression);
                    objPelriVo.parsedExpressionDynamicDLLCreation(oLogger, getCSExpr, dynamicDLLName, "Response");
                    // Add throws ArgumentException when two mapping rows share a field name. That
                    // ends the call through the catch below instead of keeping the first mapping.
                    DynamicDLLFieldMapping.Add(rowResult.FieldName.ToUpper(), rowResult.PelriVoExpression);
                        
                }
                foreach (var row in dtNewResponseDetail.Rows)
                {
                    ResponseEmailData responsedata = MapDataRowToObjectResponseData((DataRow)row);

                    DynamicOb pricingout = new DynamicOb();
                    DynamicOb emailout = new DynamicOb();
                    // //Convert XML string into DataTable  
                    string quoteXML = responsedata.QuoteXML;
                    string emailXML = responsedata.EmailXML;
                    DataTable dtResponseData = eppHelper.ExtractDataTableFromXmlString(quoteXML, oLogger);
                    DataTable dtResponseHdrData = eppHelper.ExtractDataTableFromXmlString(emailXML, oLogger);
                    oLogger.LogInformationMessage("Before CreateEmailRowExpando for row ID:" + responsedata.RowSequence);
                    
                    if (dtResponseData != null)
                    {

                        // Pairs the first quote row's values with the column names by position.
                        // This is the same input the other overload's evaluators receive.
                        pricingout = objPelriVo.CreateEmailRowExpando((dtResponseData.Rows[0].ItemArray).ToList(), dtResponseData.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList());
                    }
                    if (dtResponseHdrData != null)
                    {
                        emailout = objPelriVo.CreateEmailRowExpando((dtResponseHdrData.Rows[0].ItemArray).ToList(), dtResponseHdrData.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList());
                    }
                    oLogger.LogInformationMessage("After CreateEmailRowExpando for row ID:" + responsedata.RowSequence);
                    oLogger.LogInformationMessage("App XML column names: " + string.Join(",", dtResponseData.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList()).ToString());
                    foreach (DataColumn column in dtResponseData.Columns)
                    {
                        if (DynamicDLLFieldMapping.Keys.Contains(column.ColumnName.ToUpper()))
                        {
                            dynamicDLLName = (msPP_CODE + "_" + MessageType.RFQ.ToString() + "_" + MessageDirections.Response.ToString() + "_" + msEmailProduct + "_" + column.ColumnName.ToUpper() + "_" + DynamicDLLFieldMapping[column.ColumnName.ToUpper()]).ToUpper();
                            if (!objPelriVo.IsDynamicDLLPresentInLibrary(dynamicDLLName))
                            {

                                oLogger.LogInformationMessage($"DynamicDLL not found in Library for the key :" + dynamicDLLName);
                            }
                            else
                            {

                                
                                CompilerResults compilerResults = objPelriVo.GetDynamicDLLFromLibrary(dynamicDLLName);
                                oLogger.LogInformationMessage("GetInDynamicDLL from Library for :" + dynamicDLLName);
                                dynamic evaluatorInstance = compilerResults.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                                var methodinfo = evaluatorInstance.GetType().GetMethod("Evaluate");
                                if (dtResponseData.Rows.Count > 0)
                                {
                                    // The result is written into the first row only. A null from
                                    // Evaluate or any reflection error leaves this loop and fails
                                    // the whole message.
                                    dtResponseData.Rows[0][column.ColumnName] = methodinfo.Invoke(evaluatorInstance, new object[] { pricingout, emailout }).ToString();

                                }
                            }

                        }
                    }
                    // Serializes the updated table to become the row's QuoteXML, once per detail
                    // row.
                    using (StringWriter writer = new StringWriter())
                    {
                        dtResponseData.WriteXml(writer);
                        quoteXMLtoEmail = writer.ToString();
                    }

                    responsedata.QuoteXML = quoteXMLtoEmail;
                    finalQuoteXML += quoteXMLtoEmail;
                    responsedataList.Add(responsedata);
                }
                return responsedataList;
                
            }


            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in converting response XML :" + ex.Message.ToString());
                // Wrapped with the same ResponseXMLConvertor() label as the other overload.
                throw new PelroRioServiceException(ex, "ResponseXMLConvertor()");
            }
        }

    }


}
