/*
 * Builds pricer email data for one message row. It reads the row's quote XML, takes the
 * counterparty code from configuration, and fetches the Response mapping for the product. It then
 * builds a dynamic evaluator for each mapped expression and runs it against the quote data,
 * writing the results back into the XML. Evaluators are stored and found by the raw expression
 * text alone. Fields that share an expression therefore share one evaluator, whatever the product
 * or field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Reflection;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.ProductCreationWrapper;
using BeltaBexLtoCS_GMC_Pricing;
using System.Dynamic;
using System.IO;

namespace PelroRio.Services.EmailPreProcessorWrapper.Service
{
    /// <summary>
    /// Holds the database object and logger from the caller, plus configuration access and an XML
    /// buffer that persists across calls.
    /// </summary>
    internal class PricerEmailRequestHelper
    {
        #region "Class Level Varibale Declaration"

        Logger oLogger;


        /// <summary>
        /// BL object of DB_QuoteResponseHelper
        /// </summary> 
        DB_EmailPreProcessorWrapper objDBQuoteResponseHelper;

        PelriVoExecutionHelper objPelriVo;
        /// <summary>
        /// Supplies the counterparty code used for the mapping lookup in place of a value read from
        /// the data rows.
        /// </summary>
        ConfigDefinitions objConfig = new ConfigDefinitions();
        /// <summary>
        /// As an instance field, it keeps growing with each processed row's XML across calls on the
        /// same helper.
        /// </summary>
        string finalXML;

        #endregion
        #region "Class Constructor with Arguments "

        /// <summary>
        /// Parametrized constructor of PricerEmailRequestHelper   
        /// </summary>
        /// <param name="objDB">DB_EmailPreProcessorWrapper object</param>
        /// <param name="dbLogger">Logger object</param>
        public PricerEmailRequestHelper(DB_EmailPreProcessorWrapper objDB, Logger dbLogger)
        {
            objDBQuoteResponseHelper = objDB;
            oLogger = dbLogger;
        }

        #endregion

        /// <summary>  
        /// //This method will convert the given Data Row object data in to ResponseData class Object  
        /// </summary>  
        /// <param name="row"></param>  
        /// <returns></returns>  
        public static PricerEmailData MapDataRowToObjectResponseData(DataRow row)
        {

            // A column missing from the row throws ArgumentException. It is not wrapped here but
            // reaches the catch in PricerXMLConvertorHelper. DBNull values become empty strings.
            return new PricerEmailData()
            {
                QuoteXML = row["QuoteXML"].ToString(),
                RowSequence = row["RowSequence"].ToString(),
                Product = row["Product"].ToString(),
                PP_ID = row["PP_ID"].ToString(),
                EmailData = row["EmailData"].ToString(),
                SolveFor = row["SolveFor"].ToString(),
                OBO = row["OBO"].ToString(),
                RFQ = row["RFQ"].ToString()
            };


        }

        /// <summary>
        /// This method will get the XML string of Request and Convert it to the Email HTML format
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="rowSequence"></param>
        /// <param name="mode"></param>
        public List<PricerEmailData> PricerXMLConvertorHelper(string messageID, string rowSequence, string mode)
        {

            // Replaces the database object given to the constructor with a new one built on the
            // same logger, so this method never uses the caller's object.
            objDBQuoteResponseHelper = new DB_EmailPreProcessorWrapper(oLogger);
            String responseXMLtoEmail = "";
            BeltaBexLtoCS_GMC_Pricing.PelriVo_GMCParser parser = new BeltaBexLtoCS_GMC_Pricing.PelriVo_GMCParser();
            objPelriVo = new PelriVoExecutionHelper();
            EPPHelper eppHelper = new EPPHelper(oLogger);
            DataTable dtResponseDetail = new DataTable();
            DataTable dtResponseMapping = new DataTable();
            List<PricerEmailData> responsedataList = new List<PricerEmailData>();
            Dictionary<string, string> DynamicDLLFieldMapping = new Dictionary<string, string>();
            bool breimErr = false;
            try
            {
                //Get the XML of the Request and Extract the Table  
                objConfig.getHardCodedColumnCSV();
                // Reads the XML stored for the given message, row sequence and mode.
                dtResponseDetail = objDBQuoteResponseHelper.DB_getXMLFromApp(messageID, rowSequence, mode);


                // When no XML is found, the null-conditional below gives a null product, and the
                // flag makes the method return an empty list.
                if (dtResponseDetail == null)
                {
                    breimErr = true;
                    oLogger.LogErrorMessage("No Response XML found for message ID: " + messageID);

                }

                string msEmailProduct = dtResponseDetail?.Rows[0]["Product"].ToString();
                // The counterparty code comes from configuration, so every pricer row uses the
                // same mapping set for its product.
                string msPP_CODE = objConfig.getPricer_PP_ID();
                //Get the Mapping for given Product and Email 3 combination  
                if (!(breimErr))
                {
                    dtResponseMapping = objDBQuoteResponseHelper.DB_fetch_AppTable_Schema(msEmailProduct, MessageDirections.Response.ToString(), MessageType.RFQ.ToString(), msPP_CODE);
                    if (dtResponseMapping == null)
                    {
                        breimErr = true;
                        oLogger.LogErrorMessage("Response mapping not found " + msEmailProduct + " and Counterparty " + msPP_CODE);
                    }
                }
                else
                {
                    return responsedataList;
                }
                // The IS NOT NULL filter keeps the expressions non-null. The null-coalescing
                // guards further down never change a value in practice.
                var resultList = dtResponseMapping.Select("[EH_Function] IS NOT NULL").Select(row => new
                {
                    FieldName = row["Template_Field_Name"].ToString().ToUpper(),
                    PelriVoExpression = row["EH_Function"].ToString()
                }).ToList();
                foreach (var rowResult in resultList)
                {
                    var PelriVoExpression = rowResult.PelriVoExpression ?? "";
                    var getCSExpr = parser.Get_GMC_CS(rowResult.PelriVoExpression);
                    // The evaluator is registered under the expression text itself. For example,
                    // two fields both mapped to "x+1" build and later fetch the same library
                    // entry.
                    objPelriVo.parsedExpressionDynamicDLLCreation(oLogger, getCSExpr, PelriVoExpression, "Response");
                    // Two mapping rows with the same field name make Add throw. The call then
                    // fails through the outer catch.
                    DynamicDLLFieldMapping.Add(rowResult.FieldName.ToUpper(), rowResult.PelriVoExpression);

                }
                foreach (var row in dtResponseDetail.Rows)
                {
                    PricerEmailData responsedata = MapDataRowToObjectResponseData((DataRow)row);

                    DynamicOb pricingout = new DynamicOb();
                    DynamicOb emailout = new DynamicOb();
                    // //Convert XML string into DataTable  
                    string quoteXML = responsedata.QuoteXML;
                    // There is no email header for pricer rows. emailout stays the fresh empty
                    // DynamicOb unless the extractor returns a table for an empty string.
                    string emailXML = "";
                    DataTable dtResponseData = eppHelper.ExtractDataTableFromXmlString(quoteXML, oLogger);
                    DataTable dtResponseHdrData = eppHelper.ExtractDataTableFromXmlString(emailXML, oLogger);
                    if (dtResponseData != null)
                    {
                        pricingout = objPelriVo.CreateEmailRowExpando((dtResponseData.Rows[0].ItemArray).ToList(), dtResponseData.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList());
                    }
                    else
                    {
                        oLogger.LogErrorMessage("No quote data could be extracted for row sequence: " + responsedata.RowSequence);
                        // A row whose quote XML cannot be parsed is left out of the result instead
                        // of being returned with blank XML.
                        continue;
                    }
                    if (dtResponseHdrData != null)
                    {
                        emailout = objPelriVo.CreateEmailRowExpando((dtResponseHdrData.Rows[0].ItemArray).ToList(), dtResponseHdrData.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList());
                    }
                    foreach (DataColumn column in dtResponseData.Columns)
                    {
                        if (DynamicDLLFieldMapping.Keys.Contains(column.ColumnName.ToUpper()))
                        {
                            var fieldName = column.ColumnName.ToUpper();
                            MethodInfo methodinfo;
                            var PelriVoExpression = DynamicDLLFieldMapping[column.ColumnName.ToUpper()] ?? "";
                            // Looks up the evaluator by the same expression text used to build it.
                            // A missing entry only logs, and the column keeps its original value.
                            if (!objPelriVo.IsDynamicDLLPresentInLibrary(PelriVoExpression))
                            {

                                oLogger.LogInformationMessage($"DynamicDLL not found in Library for the key :" + PelriVoExpression);
                            }
                            else
                            {

                                CompilerResults compilerResults = objPelriVo.GetDynamicDLLFromLibrary(PelriVoExpression);
                                oLogger.LogInformationMessage("GetInDynamicDLL from Library for :" + PelriVoExpression);
                                // The compiled assembly must expose
                                // ScriptEvaluation.ScriptEvaluator with an Evaluate method taking
                                // the quote data and the header data.
                                dynamic evaluatorInstance = compilerResults.CompiledAssembly.CreateInstance("ScriptEvaluation.ScriptEvaluator");
                                methodinfo = evaluatorInstance.GetType().GetMethod("Evaluate");
                                if (dtResponseData.Rows.Count > 0)
                                {
                                    // Only the first row of the quote table is rewritten. A null
                                    // result or a reflection error ends the whole call through the
                                    // catch below.
                                    dtResponseData.Rows[0][column.ColumnName] = methodinfo.Invoke(evaluatorInstance, new object[] { pricingout, emailout }).ToString();
                                }
                            }

                        }
                    }
                    using (StringWriter writer = new StringWriter())
                    {
                        // Serializes the updated table to become this row's QuoteXML and adds it
                        // to the instance-wide buffer.
                        dtResponseData.WriteXml(writer);
                        responseXMLtoEmail = writer.ToString();

                    }
                    responsedata.QuoteXML = responseXMLtoEmail;
                    finalXML += responseXMLtoEmail;
                    responsedataList.Add(responsedata);
                }
                return responsedataList;

            }



            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error in converting response XML :" + ex.Message.ToString());
                // Errors are rethrown wrapped and labelled PricerXMLConvertorHelper(), and no
                // partial list is returned.
                throw new PelroRioServiceException(ex, "PricerXMLConvertorHelper()");
            }
        }



    }

}
