/*
 * Rebuilds tag values for a client termsheet by comparing it with a source template.
 * ProcessRequestedTermseet normalizes both texts in place (ReadFileData, RemoveHtmlFormatting),
 * gets tag values through ParserAndMerger in TagValuePair, passes them to TagOperations and
 * returns the parsed table as XML with diff counts and an HTML log message. In SINGLE mode it also
 * stores the details, sends a one-row XML to SaveUCP and, for the first returned product with a
 * positive note master id, imports a schedule and requests a document. The logger and config
 * fields are set during that call; the logger is cleared at its end, the config list is not.
 */
#region Using Directives

using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCPCTL;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

#endregion

namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
    /// <summary>
    /// ReverseDocument Generation Service
    /// </summary>
    public class ReverseDocGen : IReverseDocGen
    {
        #region Local Variables

        /// <summary>
        /// Per-request logger built by InitializeLogger at the start of ProcessRequestedTermseet
        /// and set back to null in its finally block. The private helpers call it without null
        /// checks, so they depend on it being set, which holds only while a request is being
        /// processed.
        /// </summary>
        private Logger logger
        {
            get;
            set;
        }

        /// <summary>
        /// Config list returned by ReadAllConfigs for the request's entity; its TempDirectory is
        /// the folder for merged and temporary files. It is not reset after a request, so the
        /// lookup methods that pass it to Database see whatever the last processed request loaded,
        /// or null before any request.
        /// </summary>
        private ConfigDataList configDataList
        {
            get;
            set;
        }

        /// <summary>
        /// Initialize logger
        /// </summary>
        /// <param name="requestParameter">Request Parameter</param>
        /// <param name="userId">User Id</param>
        /// <param name="entityName">Entity Name</param>
        private void InitializeLogger(RequestParameter requestParameter, string userId, string entityName)
        {
            string logFileName = string.Empty;

            try
            {
                // Loops until the logger points at a file that does not exist yet. The name is
                // "HP_" + mode + termsheet name without extension + time to ten-thousandths of a
                // second + GUID + a random number below 99999 + current ticks, so mode SINGLE and
                // "Deal.docx" give "HP_SINGLE_Deal_<time>_<guid><random><ticks>".
                while (true)
                {
                    //Generate Log File Name - HP_mode_clientTermsheetName_time_guid_randomnumber_timeticks
                    Random rnd = new Random();
                    logFileName = Path.GetFileNameWithoutExtension(requestParameter.ClientTermsheetName);
                    logFileName = "HP_" + requestParameter.Mode + "_" + logFileName + "_" + System.DateTime.Now.ToString("HHmmssffff") + "_" + System.Guid.NewGuid().ToString() + Convert.ToString(rnd.Next(99999)) + Convert.ToString(System.DateTime.Now.Ticks);
                    // InitializeLoggerObject builds a logger only when the field is null, which is
                    // why the else branch below nulls it before the next pass.
                    InitializeLoggerObject(logFileName, userId, entityName);
                    if (!File.Exists(logger.LogFileName))
                    {
                        break;
                    }
                    else
                    {
                        // A clash with an existing log file discards this logger; the next pass
                        // draws a new GUID, random number and tick count, so the name differs.
                        logFileName = string.Empty;
                        logger = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including from the INI reader or a Logger constructor on the
                // fallback path, reaches the caller wrapped in the service exception type;
                // ProcessRequestedTermseet's catch may then see a null logger.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                logFileName = string.Empty;
            }
        }

        /// <summary>
        /// Initialize logger object
        /// </summary>
        /// <param name="logFileName">Log File Name</param>
        /// <param name="userId">User Id</param>
        /// <param name="entityName">Entity Name</param>
        private void InitializeLoggerObject(string logFileName, string userId, string entityName)
        {
            // Does nothing when a logger already exists. Otherwise it first builds one with the
            // level and file format read from the LOG section of the INI file; if that throws, it
            // builds one with "DEBUG" and "INTERNAL" instead. The loop repeats only when the
            // fallback logger's file already exists.
            while (true)
            {
                if (logger == null)
                {
                    try
                    {
                        // The directory part of the configured ServiceLogPath becomes the log
                        // folder; the file name comes from the caller.
                        logger = new Logger(userId, logFileName, entityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                        // Turns log size control on with a limit argument of 2 * 1024 = 2048; the
                        // fallback path uses the same values.
                        logger.SetLogSizeControlParams(true, 2 * 1024);
                    }
                    catch (Exception)
                    {
                        logger = new Logger(userId, logFileName, entityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                        logger.SetLogSizeControlParams(true, 2 * 1024);
                        // Only the fallback path checks for an existing file here; the normal path
                        // leaves that check to InitializeLogger.
                        if (File.Exists(logger.LogFileName))
                        {
                            logger = null;
                            continue;
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Generate Alpha Numeric Random Characters
        /// </summary>
        /// <returns>Alpha Numeric Random Characters</returns>
        protected string GenerateRandomAlfaNumeric()
        {
            StringBuilder builder = null;

            try
            {
                builder = new StringBuilder();

                // Builds a pool of 62 one-character strings (codes 65 to 90 give A-Z, 97 to 122
                // give a-z, then the digits 0-9), shuffles it by sorting on a fresh GUID per
                // element and takes the first 12. The result is always 12 characters with no
                // character repeated, for example "q7LzA0mBx3Td".
                Enumerable
                    .Range(65, 26)
                        .Select(e => ((char)e).ToString())
                    .Concat(Enumerable.Range(97, 26).Select(e => ((char)e).ToString()))
                    .Concat(Enumerable.Range(0, 10).Select(e => e.ToString()))
                    .OrderBy(e => Guid.NewGuid())
                    .Take(12)
                    .ToList().ForEach(e => builder.Append(e));

                return builder.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Interface Implementations

        /// <summary>
        /// Gets Entity Details
        /// </summary>
        /// <returns>Entity Details List</returns>
        EntityMaster[] IReverseDocGen.GetEntityDetails()
        {
            try
            {
                // Builds a Database on whatever logger and config list the instance currently
                // holds; outside a running request the logger is null. The returned sequence is
                // copied into an array, so callers get a fixed snapshot.
                Database objDatabase = new Database(logger, configDataList);
                return objDatabase.GetEntityDetails().ToList<EntityMaster>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Gets Template Details
        /// </summary>
        /// <returns>Template Details List</returns>
        TemplateMaster[] IReverseDocGen.GetTemplateDetails()
        {
            try
            {
                // Same pattern as GetEntityDetails: a Database on the current logger and config
                // fields, result materialized into a new array.
                Database objDatabase = new Database(logger, configDataList);
                return objDatabase.GetTemplateDetails().ToList<TemplateMaster>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Gets Product Details
        /// </summary>
        /// <returns>Product Details List</returns>
        ProductClass[] IReverseDocGen.GetProductDetails()
        {
            try
            {
                // Same pattern again; any exception from the lookup is rethrown unchanged to the
                // caller.
                Database objDatabase = new Database(logger, configDataList);
                return objDatabase.GetProductDetails().ToList<ProductClass>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Gets Event Details
        /// </summary>
        /// <returns>Event Details List</returns>
        EventMaster[] IReverseDocGen.GetEventDetails()
        {
            try
            {
                // Same pattern; event rows are returned as a new array built from the lookup
                // result.
                Database objDatabase = new Database(logger, configDataList);
                return objDatabase.GetEventDetails().ToList<EventMaster>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Process the requested Termseet
        /// </summary>
        /// <param name="requestParameter">Request Paramter</param>
        /// <returns>Response Paramter</returns>
        ResponseParameter IReverseDocGen.ProcessRequestedTermseet(RequestParameter requestParameter)
        {
            // Locals are declared before the try so the catch and finally blocks can still read
            // the diff counters, the log message and the merged file path after a failure part-way
            // through.
            ResponseParameter responseParameter = null;
            ConfigData objConfigData = null;
            Dictionary<string, string> dictTagList;
            string logMessage = "";
            int iDiffCount = 0;
            int iSolveTagCount = 0;
            string meregedFilePath = "";
            DataTable dtParsedResult = null;
            Database objDatabase;
            Dictionary<string, string> dictFinalValues = null;
            string strNoteDealMasterId = "";
            string strNoteMasterId = "";


            try
            {
                //Initialize Logger
                InitializeLogger(requestParameter, requestParameter.UserId, requestParameter.EntityName);

                // IsParsingSuccessfull starts false and is set true only after tag operations
                // succeed; on any exception this object is replaced by a new one in the catch.
                responseParameter = new ResponseParameter();
                responseParameter.IsParsingSuccessfull = false;

                // Write Debug Symbol
                logger.WriteMethodBeginDebugSymbol();

                //Print parameter
                logger.LogDebugMessage("Client Termsheet : " + requestParameter.ClientTermsheetName);
                logger.LogDebugMessage("Template : " + requestParameter.SourceTemplateName);

                //Read Configs
                logger.LogDebugMessage("Start : Read configs");
                objConfigData = new ConfigData(logger);
                configDataList = new ConfigDataList();
                // The empty list created on the previous line is immediately replaced by the one
                // ReadAllConfigs returns for the request's entity.
                configDataList = objConfigData.ReadAllConfigs(requestParameter.EntityId);
                //Take temp directory value from request param if the configured one does not exist
                if ((!String.IsNullOrEmpty(configDataList.TempDirectory)) && (!String.IsNullOrWhiteSpace(configDataList.TempDirectory)) && (!Directory.Exists(configDataList.TempDirectory)))
                {
                    configDataList.TempDirectory = requestParameter.TempDirectory;
                }

                logger.LogDebugMessage("End  : Read configs");

                //Read File data
                logger.LogDebugMessage("Start : Read file data");
                // ReadFileData rewrites SourceTemplateData and ClientTermsheetData on the request
                // object itself, so the next call receives the normalized text, not the original
                // input.
                ReadFileData(requestParameter);
                logger.LogDebugMessage("End   : Read file data");

                //Tag Value pairs
                logger.LogDebugMessage("Start : Read Tag value pairs");
                // Returns the tag-to-value dictionary; by reference it sets the merged file path
                // (only in SINGLE mode), appends to the HTML log message and sets the total diff
                // count used in the response and in the final log lines.
                dictTagList = TagValuePair(requestParameter, requestParameter.SourceTemplateData, requestParameter.ClientTermsheetData, ref meregedFilePath, ref logMessage, ref iDiffCount);
                logger.LogDebugMessage("End   : Read Tag value pairs");

                logger.LogDebugMessage("Start : PerformOperationOnTag");
                TagOperations objTagOperation = new TagOperations(logger, configDataList);
                // Turns the tag values into the parsed result table; iSolveTagCount becomes the
                // tag diff count reported alongside iDiffCount.
                dtParsedResult = objTagOperation.PerformOperationOnTag(dictTagList, requestParameter, meregedFilePath, ref logMessage, ref iSolveTagCount);
                logger.LogDebugMessage("End   : PerformOperationOnTag");

                logger.LogDebugMessage("Start : Assiging parsed result to Response paramter");
                // Success flags are set before the SINGLE-mode database and service work; if that
                // work throws, the catch replaces the whole response, so these values never reach
                // the caller in that case.
                responseParameter.SuccessFial = true;
                responseParameter.IsParsingSuccessfull = true;
                responseParameter.TotalDiffCount = iDiffCount;
                responseParameter.TagDiffCount = iSolveTagCount;
                // ConvertDatatableToXML renames dtParsedResult to TestResult in place; the same
                // table object is later passed to InsertTermsheetDetails and ScheduleImport.
                responseParameter.ParsedResultXML = ConvertDatatableToXML(dtParsedResult);
                responseParameter.mergedFilePath = meregedFilePath;
                logger.LogDebugMessage("End   : Assiging parsed result to Response paramter");


                // This comparison is case-sensitive, whereas TagValuePair upper-cases the mode
                // before writing the merged file; only the exact value "SINGLE" runs the storage,
                // SaveUCP, schedule and document steps below.
                if (requestParameter.Mode == "SINGLE")
                {
                    //Database object
                    objDatabase = new Database(logger, configDataList);

                    //Get Template Details
                    logger.LogDebugMessage("Start : GetTemplateCode");
                    DataTable dtTemplate = objDatabase.GetTemplateCode(requestParameter.SourceTemplateName);
                    // With no template row both codes become empty strings, and GetProductCode is
                    // still called with the empty template code.
                    if (dtTemplate.Rows.Count > 0)
                    {
                        requestParameter.TemplateCode = dtTemplate.Rows[0]["Template_Code"].ToString();
                        requestParameter.InjectionEventCode = dtTemplate.Rows[0]["UDPT_Event_code"].ToString();
                    }
                    else
                    {
                        requestParameter.TemplateCode = "";
                        requestParameter.InjectionEventCode = "";
                    }
                    logger.LogDebugMessage("End   : GetTemplateCode");

                    logger.LogDebugMessage("Start : GetProductCode");
                    requestParameter.ProductCode = objDatabase.GetProductCode(requestParameter.TemplateCode);
                    logger.LogDebugMessage("End   : GetProductCode");


                    logger.LogDebugMessage("Start : InsertTermsheetDetails");
                    // Stores the parsed result and returns the final name/value pairs that become
                    // XML columns below; the deal master id it sets by reference is needed later
                    // by UpdateRevDocGenTable.
                    dictFinalValues = objDatabase.InsertTermsheetDetails(dtParsedResult, requestParameter, meregedFilePath, ref strNoteDealMasterId);
                    logger.LogDebugMessage("End   : InsertTermsheetDetails");


                    logger.LogDebugMessage("Start : XML Preparation");
                    // The name given here does not survive: ConvertDatatableToXML renames every
                    // table it serializes to TestResult.
                    DataTable dtXMLData = new DataTable("UcpInsert");
                    dtXMLData.Columns.Add("Product_Name");
                    dtXMLData.Columns.Add("Hedging_Type");
                    dtXMLData.Columns.Add("Deal_Customer_Type");
                    foreach (KeyValuePair<string, string> item in dictFinalValues)
                    {
                        // One column per final value follows the three fixed columns; a key equal
                        // to a fixed column name or to one already added makes Columns.Add throw,
                        // which lands in the catch and fails the request.
                        dtXMLData.Columns.Add(item.Key.Trim().TrimStart().TrimEnd());
                    }
                    DataRow dr = dtXMLData.NewRow();
                    // The fixed columns carry the product code from GetProductCode and constant
                    // hedging and customer types.
                    dr["Product_Name"] = requestParameter.ProductCode;
                    dr["Hedging_Type"] = "PRODUCT";
                    dr["Deal_Customer_Type"] = "Customer";
                    foreach (KeyValuePair<string, string> item in dictFinalValues)
                    {
                        dr[item.Key] = item.Value;
                    }

                    dtXMLData.Rows.Add(dr);
                    int iNoteMasterId = 0;
                    // The single row becomes one TestResult element; iNoteMasterId stays 0 unless
                    // a returned product carries a positive note master id.
                    string strXML = ConvertDatatableToXML(dtXMLData);
                    logger.LogDebugMessage("End  : XML Preparation");

                    logger.LogDebugMessage("XML Passed  :" + strXML);
                    logger.LogDebugMessage("User Id  :" + requestParameter.UserId);
                    logger.LogDebugMessage("Template Code  :" + requestParameter.TemplateCode);
                    logger.LogDebugMessage("Mode  :  INSERT");
                    logger.LogDebugMessage("Calling ucp service");
                    UCP_UCPCTL objUCPCTL = new UCP_UCPCTL();

                    // getting note masterid
                    strNoteMasterId = objDatabase.DB_getNMID_fromNoteDeal(requestParameter.NoteDealId);
                    logger.LogDebugMessage("NoteDealID: " + requestParameter.NoteDealId);
                    logger.LogDebugMessage("Notemaster_ID received from NoteDealID: " + strNoteMasterId);


                    // The note master id comes from the note deal id via DB_getNMID_fromNoteDeal;
                    // SaveUCP is called in UPDATE mode with that id, and its result array drives
                    // every step that follows.
                    PelroRio.DataContracts.UCPCTL.ProductDetailsResponse[] productDetailsResponse = objUCPCTL.SaveUCP(strXML, requestParameter.UserId, requestParameter.TemplateCode, "UPDATE", strNoteMasterId, "DOCGEN", "");
                    logger.LogDebugMessage("End Calling ucp service");

                    // isValid latches on the first product with NoteMasterID above zero, so
                    // schedule import, table update and document generation run once, for that
                    // product, while every product's fields and warnings are still logged. For ids
                    // 0, 41, 57 only 41 is used.
                    bool isValid = false;
                    // An empty response array skips the loop and leaves isValid false.
                    if (productDetailsResponse.Length > 0)
                    {
                        foreach (var productDetail in productDetailsResponse)
                        {
                            if (productDetail.NoteMasterID > 0 && isValid == false)
                            {
                                isValid = true;
                                iNoteMasterId = productDetail.NoteMasterID;
                                logger.LogDebugMessage("Start : Schedule insertion from excel");
                                // ScheduleImport logs its own failures instead of throwing, so the
                                // table update and document steps still run when schedule import
                                // fails.
                                ScheduleImport(requestParameter, iNoteMasterId, dtParsedResult, requestParameter.InjectionEventCode);
                                logger.LogDebugMessage("End : Schedule insertion from excel");

                                logger.LogDebugMessage("Start : Update RevDocGen and NoteMaster table");
                                // A false result from the update is only logged; it does not
                                // change SuccessFial.
                                if (objDatabase.UpdateRevDocGenTable(strNoteDealMasterId, Convert.ToString(iNoteMasterId), requestParameter.NoteDealId))
                                {
                                    logger.LogDebugMessage("Rev DocGen & Note Master Table Updated successfully");
                                }
                                else
                                {
                                    logger.LogDebugMessage("Rev DocGen & Note Master Table Update Failed");

                                }
                                logger.LogDebugMessage("End : Update RevDocGen and NoteMaster table");

                                logger.LogDebugMessage("Start : Generate Document");
                                // GenerateDocument also catches and logs its errors, so a failure
                                // there leaves the response marked successful.
                                GenerateDocument(requestParameter, iNoteMasterId);
                                logger.LogDebugMessage("End : Generate Document");
                            }
                            logger.LogDebugMessage("DealNo :" + productDetail.DealNo);
                            logger.LogDebugMessage("NoteMasterID :" + productDetail.NoteMasterID);
                            logger.LogDebugMessage("OrderNo :" + productDetail.OrderNo);
                            logger.LogDebugMessage("ProductName :" + productDetail.ProductName);
                            logger.LogDebugMessage("RowNumber :" + productDetail.RowNumber);
                            logger.LogDebugMessage("SavingMessage :" + productDetail.SavingMessage);
                            logger.LogDebugMessage("TemplateSrNo :" + productDetail.TemplateSrNo);
                            logger.LogDebugMessage("WarningMessage :" + productDetail.WarningMessage);

                            // Warning arrays may be null or empty; for each warning the exception
                            // message, field name and field value are logged.
                            if (productDetail.WarningMessageArray != null && productDetail.WarningMessageArray.Length > 0)
                            {

                                foreach (var warningMsg in productDetail.WarningMessageArray)
                                {

                                    logger.LogDebugMessage("ExceptionMessage : " + warningMsg.ExceptionMessage);
                                    logger.LogDebugMessage("Field_Name : " + warningMsg.Field_Name);
                                    logger.LogDebugMessage("Field_Value : " + warningMsg.Field_Value);
                                }

                            }
                        }
                    }
                    // The product array is returned either way; SuccessFial is false when no
                    // product had a positive note master id.
                    if (isValid && iNoteMasterId > 0)
                    {
                        responseParameter.productDetailsResponse = productDetailsResponse;
                        responseParameter.SuccessFial = true;
                    }
                    else
                    {
                        responseParameter.productDetailsResponse = productDetailsResponse;
                        responseParameter.SuccessFial = false;
                    }
                }
                return responseParameter;
            }
            catch (Exception ex)
            {
                // The logger may still be null if InitializeLogger itself failed, hence the check;
                // only the stack trace is logged here, while the message goes into the response.
                if (logger != null)
                    logger.LogErrorMessage("ProcessRequestedTermseet : " + ex.StackTrace);

                // A fresh response replaces any partly filled one, keeping the counters reached so
                // far; the parsed XML is that of an empty TestResult table.
                responseParameter = new ResponseParameter();
                responseParameter.ISError = true;
                responseParameter.ErrorMessage = ex.Message;
                responseParameter.SuccessFial = false;
                responseParameter.TotalDiffCount = iDiffCount;
                responseParameter.TagDiffCount = iSolveTagCount;
                dtParsedResult = new DataTable();
                responseParameter.ParsedResultXML = ConvertDatatableToXML(dtParsedResult);
                return responseParameter;
            }
            finally
            {
                // Runs after either return. The returned response is the same object, so these log
                // fields and logFilePath still reach the caller. The total adds both counters:
                // iDiffCount 5 and iSolveTagCount 3 give "Tag Diff Count : 3" and "Total Diff
                // Count : 8".
                logMessage = logMessage + "<P>Tag Diff Count : " + Convert.ToString(iSolveTagCount) + "</p>";
                logMessage = logMessage + "<P>Total Diff Count : " + Convert.ToString(iDiffCount + iSolveTagCount) + "</p>";

                responseParameter.LogMessage = logMessage;
                // Builds TempDirectory + "\Log_" + termsheet name + "_" + template name, each with
                // the listed extensions removed by case-sensitive replaces: "Deal.html" and
                // "Tpl.htm" give "<temp>\Log_Deal_Tpl". A null config list leaves only the leading
                // backslash.
                responseParameter.LogMessageFileName = (configDataList != null ? configDataList.TempDirectory : "") + @"\" + "Log_" + requestParameter.ClientTermsheetName.Replace(".HTML", "").Replace(".html", "").Replace(".HTM", "").Replace(".htm", "").Replace(".TXT", "").Replace(".txt", "").Replace(".XML", "").Replace("xml", "") + "_" + requestParameter.SourceTemplateName.Replace(".HTML", "").Replace(".html", "").Replace(".HTM", "").Replace(".htm", "").Replace(".TXT", "").Replace(".txt", "").Replace(".XML", "").Replace("xml", "");

                objConfigData = null;
                dictTagList = null;
                meregedFilePath = "";

                // Write Debug Symbol
                if (logger != null)
                    logger.WriteMethodEndDebugSymbol();

                if (logger != null)
                    responseParameter.logFilePath = logger.LogFileName;
                // Clearing the logger makes the next request build a new log file; interface
                // lookups made after this pass a null logger to Database.
                logger = null;
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Normalize the template and termsheet data
        /// </summary>
        /// <param name="requestParameter">Request Parameter</param>
        private void ReadFileData(RequestParameter requestParameter)
        {
            string tempFilePath = string.Empty;
            string tempFilePath1 = string.Empty;

            try
            {
                logger.WriteMethodBeginDebugSymbol();

                logger.LogDebugMessage("1. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Both texts first go through RemoveHtmlFormatting, which strips formatting tags
                // and non-ASCII characters and inserts line breaks; the numbered steps below then
                // rework both texts the same way, except step 16, which touches only the
                // termsheet.
                requestParameter.SourceTemplateData = RemoveHtmlFormatting(requestParameter.SourceTemplateData);
                logger.LogDebugMessage("1. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("2. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.ClientTermsheetData = RemoveHtmlFormatting(requestParameter.ClientTermsheetData);
                logger.LogDebugMessage("2. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("3. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Collapses every whitespace run, including the line breaks RemoveHtmlFormatting
                // added, to one space; the row and table breaks are rebuilt in steps 20 to 22.
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"\s+", " ", RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"\s+", " ", RegexOptions.Multiline);
                logger.LogDebugMessage("3. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("4. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // SUP tags are dropped in three passes: empty pairs, then remaining opening tags,
                // then closing tags, leaving their text in place. Only bare tags match; a tag with
                // attributes does not.
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"<SUP></SUP>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"<SUP></SUP>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("4. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("5. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"<SUP>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"<SUP>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("5. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("6. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"</SUP>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"</SUP>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("6. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("7. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Curly quote entities become straight double quotes, in any case; literal curly
                // quote characters were already removed as non-ASCII.
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"&ldquo;", "\"", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"&ldquo;", "\"", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("7. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("8. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"&rdquo;", "\"", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"&rdquo;", "\"", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("8. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("9. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Empty paragraphs and empty cells disappear; a cell holding only spaces counts as
                // empty. Dropping an empty cell shifts the later cells of that row one position
                // left.
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"<p>\s*</p>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"<p>\s*</p>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("9. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("10. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"<td>\s*</td>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"<td>\s*</td>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("10. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("11. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Whitespace between consecutive tables is removed, so "</table> <table>" becomes
                // "</table><table>".
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"</table>\s*<table>", "</table><table>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"</table>\s*<table>", "</table><table>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("11. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("13. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Plain string replaces, so only the all-upper and all-lower spellings are
                // unified; later regex steps match row, cell and table tags in any case anyway.
                requestParameter.SourceTemplateData = requestParameter.SourceTemplateData.Replace("<TR>", "<tr>").Replace("</TR>", "</tr>");
                requestParameter.ClientTermsheetData = requestParameter.ClientTermsheetData.Replace("<TR>", "<tr>").Replace("</TR>", "</tr>");
                logger.LogDebugMessage("13. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("14. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.SourceTemplateData = requestParameter.SourceTemplateData.Replace("<TD>", "<td>").Replace("</TD>", "</td>");
                requestParameter.ClientTermsheetData = requestParameter.ClientTermsheetData.Replace("<TD>", "<td>").Replace("</TD>", "</td>");
                logger.LogDebugMessage("14. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("15. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.SourceTemplateData = requestParameter.SourceTemplateData.Replace("<TABLE>", "<table>").Replace("</TABLE>", "</table>");
                requestParameter.ClientTermsheetData = requestParameter.ClientTermsheetData.Replace("<TABLE>", "<table>").Replace("</TABLE>", "</table>");
                logger.LogDebugMessage("15. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("16. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Only the termsheet's square brackets become placeholder tokens, so after this
                // step brackets appear only in the template; TagValuePair turns the tokens in
                // extracted values back into brackets.
                requestParameter.ClientTermsheetData = requestParameter.ClientTermsheetData.Replace("[", "-FINIQOSB-");
                requestParameter.ClientTermsheetData = requestParameter.ClientTermsheetData.Replace("]", "-FINIQCSB-");
                logger.LogDebugMessage("16. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("17. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Steps 17 to 19 mark the grid: a marker cell after every closing cell tag, a
                // row-end cell before every closing row tag, then a marker cell after every
                // opening row tag. "<tr><td>A</td></tr>" becomes
                // "<tr><td>M</td><td>A</td><td>M</td><td>E</td></tr>", M being the cell marker and
                // E the row-end marker.
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"</TD>", "</td><td>*PELRORIO*</td>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"</TD>", "</td><td>*PELRORIO*</td>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("17. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("18. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Must run after step 17: replacement text is not rescanned, so the row-end cell
                // added here gets no marker after it; in the reverse order step 17 would append
                // one.
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"</tr>", "<td>*QINIF*</td></tr>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"</tr>", "<td>*QINIF*</td></tr>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("18. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("19. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Also after step 17 for the same reason: the marker cell opened here would
                // otherwise be followed by a second marker cell.
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"<tr>", "<tr><td>*PELRORIO*</td>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"<tr>", "<tr><td>*PELRORIO*</td>", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("19. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("20. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Steps 20 to 22 put a line break after each table start, table end and row end,
                // giving one row per line.
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"<table>", "<table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"<table>", "<table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("20. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("21. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"</table>", "</table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"</table>", "</table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("21. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("22. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                requestParameter.SourceTemplateData = Regex.Replace(requestParameter.SourceTemplateData, @"</tr>", "</tr>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                requestParameter.ClientTermsheetData = Regex.Replace(requestParameter.ClientTermsheetData, @"</tr>", "</tr>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                logger.LogDebugMessage("22. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

                logger.LogDebugMessage("24. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
                // Trim drops the leading and trailing breaks and spaces left by the steps above.
                requestParameter.SourceTemplateData = requestParameter.SourceTemplateData.Trim();
                requestParameter.ClientTermsheetData = requestParameter.ClientTermsheetData.Trim();
                logger.LogDebugMessage("24. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the method name prefixed to the message and the
                // original kept as inner exception.
                throw new Exception("ReadFileData : " + ex.Message, ex);
            }
            finally
            {
                if (File.Exists(tempFilePath1))
                    File.Delete(tempFilePath1);

                if (File.Exists(tempFilePath))
                    File.Delete(tempFilePath);
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// To Remove Specified String from value
        /// </summary>
        /// <param name="value">value that contain any string to be removed</param>
        /// <returns>value</returns>

        string RemoveAttributes(string value)
        {
            // Removes each run of whitespace, name, "=" and quoted value: <td class="x" width='5'>
            // becomes <td>. GetTermsheetHtmlContex uses it on template lines before searching for
            // them in the termsheet.
            string expression = @"\s.+?=[""'].+?[""']";

            return Regex.Replace(value, expression, string.Empty);
        }

        /// <summary>
        /// To Remove HTML Tags
        /// </summary>
        /// <param name="input">value that contain html tags</param>
        /// <returns>Html Tag removed value</returns>
        private string RemoveHtmlFormatting(string input)
        {
            // Deletes every character above code 127, so accented letters or typographic quotes
            // are dropped rather than translated. Entity spellings such as &nbsp; are plain ASCII
            // and survive until the steps below.
            input = Regex.Replace(input, @"[^\u0000-\u007F]", string.Empty, RegexOptions.IgnoreCase);

            // Three or more consecutive line-break tags, with any whitespace between them, are
            // removed entirely; one or two in a row stay. "<br><br/><br>" vanishes, "<br><br>" is
            // kept.
            input = Regex.Replace(input, @"(?:\s*<br[/\s]*>\s*){3,}", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);

            # region NoSpace

            logger.LogDebugMessage("B.1 START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // The three spellings of a non-breaking space entity become ordinary spaces.
            input = Regex.Replace(input, @"&nbsp;", " ", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("B.1 END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("B.2 START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, @"&#xa0;", " ", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("B.2 END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("B.3 START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, @"&#160;", " ", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("B.3 END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            #region NoWrap

            logger.LogDebugMessage("C. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Removes the word NOWRAP in any case wherever it appears, including visible text.
            input = Regex.Replace(input, @"NOWRAP", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("C. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            #region </p> </font>

            logger.LogDebugMessage("D.1. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Because the tag name may be followed by any characters, this removes every tag
            // starting with p, such as <pre>, not only paragraphs; the enclosed text stays.
            input = Regex.Replace(input, @"</?(p)[^>]*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("D.1. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("D.2. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Font tags of either kind are removed, keeping their text.
            input = Regex.Replace(input, @"</?(font)[^>]*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("D.2. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            #region Bold, Italic, Underline, Strike Tags

            logger.LogDebugMessage("E. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Only exact bold tags match; a bold tag with attributes, or <br>, is left alone.
            input = Regex.Replace(input, @"(<B>)|(</B>)", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("E. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("F. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Like the p rule, this removes any tag whose name starts with i, such as <img> or
            // <input>, along with italics; the next rule likewise removes <u> and any tag starting
            // with u, such as <ul>.
            input = Regex.Replace(input, @"</?(I)[^>]*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("F. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("G. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, @"</?(U)[^>]*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("G. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("H. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, @"</?(strike)[^>]*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("H. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            #region Empty Paragraph

            logger.LogDebugMessage("I. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Removes empty paragraphs and paragraphs holding only a question mark.
            input = Regex.Replace(input, @"(<p>\s*</p>|<p>\s*\?</p>)", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("I. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            #region <p><p> <p></p>

            logger.LogDebugMessage("J.1. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // The slashes at both ends are literal characters in this pattern, so it matches only
            // an empty paragraph pair with a "/" directly before and after it.
            input = Regex.Replace(input, @"/<p[^>]*><\/p[^>]*>/", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("J.1. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("J.3. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Reduces a tag whose last attribute has a double-quoted value right before ">" to its
            // bare name: <td width="5" class="c"> becomes <td>. A single-quoted or unquoted last
            // attribute does not match.
            String pattern = @"<(\w+)(.*?)=""[^""]*"">";
            String replacement = @"<$1>";
            RegexOptions regexOptions = RegexOptions.IgnoreCase | RegexOptions.Multiline;
            Regex rgx = new Regex(pattern, regexOptions);
            input = rgx.Replace(input, replacement);
            logger.LogDebugMessage("J.3. END :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            #region [\s][>]

            logger.LogDebugMessage("K. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Removes whitespace before any ">", in tags and text alike, so "<td >" becomes "<td>"
            // and "a > b" becomes "a> b".
            input = Regex.Replace(input, @"[\s]*[>]", ">", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("K. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion
            #region No NewLines

            logger.LogDebugMessage("M. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Carriage returns and line feeds become spaces; with the collapse below the text
            // becomes a single line.
            input = input.Replace("\n", " ").Replace("\r", " ");
            input = input.Replace("<P ></P>", string.Empty);
            logger.LogDebugMessage("M. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("O. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, "\n", " ", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("O. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("P. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Whitespace runs shrink to one space before breaks are inserted again.
            input = Regex.Replace(input, @"\s+", " ", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("P. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            #region NewLines

            logger.LogDebugMessage("R. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Breaks after rows and tables added here are removed again by step AB, since they sit
            // between tags; steps Y to AA restore them.
            input = Regex.Replace(input, @"</tr>", "</tr>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("R. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("S. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, @"</table>", "</table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("S. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("U. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Cuts out page field blocks framed by the two comment markers; see
            // RemoveTextFromBody.
            input = RemoveTextFromBody(input, "<!-- Field: Page;", "<!-- Field: /Page -->");
            logger.LogDebugMessage("U. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));


            #endregion

            #region Extra space removal

            logger.LogDebugMessage("AB. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Deletes whitespace between adjacent tags, which also removes the line breaks from
            // steps R and S, hence steps Y to AA.
            input = Regex.Replace(input, @">\s*<", "><", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("AB. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            #region New Line formation in document

            logger.LogDebugMessage("Y. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // After steps Y to AA each table start, row end and table end is followed by a line
            // break; ReadFileData collapses these and adds its own.
            input = Regex.Replace(input, @"<table>", "<table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("Y. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("Z. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, @"</tr>", "</tr>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("Z. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("AA. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, @"</table>", "</table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("AA. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("AC. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            input = Regex.Replace(input, @"</p>", "</p>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("AC. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            logger.LogDebugMessage("AD. START :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));
            // Every comment closer "-->" is replaced by a line break, so the closer text itself is
            // gone; GetTemplateHtmlContex instead keeps it and adds a break after it.
            input = Regex.Replace(input, @"-->", "\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            logger.LogDebugMessage("AD. END   :" + DateTime.Now.ToString("dd -MMM-yyyy HH:mm:ss.fff"));

            #endregion

            return input;
        }

        /// <summary>
        /// Get Tag value pair from template and termsheet data
        /// </summary>
        /// <param name="requestParameter">Request Parameter</param>
        /// <param name="sourceTemplateData">Template data</param>
        /// <param name="clientTermsheetData">Termsheet data</param>
        /// <param name="meregedFilePath">Merged file path</param>
        /// <param name="logMessage">Log message</param>
        /// <param name="iDiffCount">Difference count</param>
        /// <returns>Dictionary of tag value pair</returns>
        private Dictionary<string, string> TagValuePair(RequestParameter requestParameter, string sourceTemplateData, string clientTermsheetData, ref string meregedFilePath, ref string logMessage, ref int iDiffCount)
        {
            Dictionary<string, string> md5Tags;
            Dictionary<string, string> dictTermsheetTagValuePair;
            ParserAndMerger objParserAndMerger;
            string strRetVal = "";
            bool blnComporessFiles = false;
            bool blnIsFoound = false;
            string blockWords;
            string wordSimilarity;

            try
            {
                logger.WriteMethodBeginDebugSymbol();


                // These start values go to ParseMerge by reference, together with the two flags
                // declared above.
                blockWords = "[BEGIN]";
                wordSimilarity = "[END]";

                md5Tags = new Dictionary<string, string>();
                dictTermsheetTagValuePair = new Dictionary<string, string>();

                // The parser works on the texts passed in, which ProcessRequestedTermseet takes
                // from the already normalized request.
                objParserAndMerger = new ParserAndMerger(sourceTemplateData, clientTermsheetData, logger);
                // Registers a pattern for dates written as an optional month name, a one- or
                // two-digit day, optional spaces, a comma, a space and a four-digit year; because
                // the month group ends in "*", a bare " 7, <year>" also matches.
                objParserAndMerger.AddBlockExpression(new Regex(@"(January|February|March|April|May|June|July|August|September|October|November|December)*[\s][\d]{1,2}[\s]*\,[\s][\d]{4}", RegexOptions.IgnoreCase));
                // Registers a pattern for a square-bracketed pair separated by a colon, such as
                // "[ab:12]"; either side may be empty, and since the classes also contain "(", ")"
                // and "|", those characters are accepted too.
                objParserAndMerger.AddBlockExpression(new Regex(@"[\[]([(a-z|A-Z|0-9)])*[:]([(a-z|A-Z|0-9)])*[\]]", RegexOptions.IgnoreCase));

                logger.LogDebugMessage("Start: Read tags from templates");

                // Finds each lazy bracket group in the normalized template: "[RDG_Rate] and [X]"
                // yields "[RDG_Rate]" and "[X]". Only groups starting with [RDG_ or
                // [DBSV_BOOKMARK_, checked upper-cased, are kept, keyed by their original text
                // with an empty value.
                string pattern = @"\[(.*?)\]";
                foreach (System.Text.RegularExpressions.Match m in Regex.Matches(requestParameter.SourceTemplateData, pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase))
                {
                    if ((!String.IsNullOrEmpty(m.Value)) && (!String.IsNullOrWhiteSpace(m.Value)))
                    {
                        if ((m.Value.ToString().ToUpper().StartsWith("[RDG_")) || (m.Value.ToString().ToUpper().StartsWith("[DBSV_BOOKMARK_")))
                        {
                            // The duplicate check compares the original text case-sensitively, so
                            // "[RDG_Rate]" and "[rdg_rate]" become two keys.
                            if (!md5Tags.ContainsKey(m.Value))
                            {
                                string strKey = m.Value.ToString().ToUpper();
                                if ((strKey != "[BEGIN]") && (strKey != "[END]"))
                                {
                                    md5Tags.Add(m.Value, "");
                                }
                            }
                        }
                    }
                }

                logger.LogDebugMessage("End: Read tags from templates");

                logger.LogDebugMessage("Start: Parse & Merge");
                // ParseMerge fills the values of md5Tags by reference, adds to the log message and
                // diff count, and returns the merged text written out below.
                strRetVal = objParserAndMerger.ParseMerge(requestParameter, ref md5Tags, ref logMessage, ref iDiffCount, ref blockWords, ref wordSimilarity, ref blnIsFoound, ref blnComporessFiles);
                logger.LogDebugMessage("End  : Parse & Merge");

                // Mode is upper-cased here, so any casing of SINGLE writes the merged file, unlike
                // the exact check in ProcessRequestedTermseet.
                if (requestParameter.Mode.ToUpper() == "SINGLE")
                {
                    // Name: temp directory + "\merged_" + time stamp + GUID + termsheet file name
                    // lower-cased with docx, pdf and doc replaced by html. "Deal.DOCX" gives
                    // "deal.html"; replacing docx before doc avoids "deal.htmlx". A "doc" or "pdf"
                    // elsewhere in the name is replaced too.
                    meregedFilePath = configDataList.TempDirectory + @"\merged_" + DateTime.Now.ToString("HHMMssfff") + "_" + System.Guid.NewGuid().ToString() + "_" + Path.GetFileName(requestParameter.ClientTermsheetName).ToLower().Replace("docx", "html").Replace("pdf", "html").Replace("doc", "html");
                    using (StreamWriter outputFile = new StreamWriter(meregedFilePath))
                    {
                        outputFile.Write(strRetVal);
                    }
                }

                logger.LogDebugMessage("Copying Tag values from one dictionary to another.");
                // Each template tag is copied under a cleaned key with a cleaned value; the
                // ParseMerge values are strings, so ToString only copies them.
                foreach (string strKey in md5Tags.Keys)
                {
                    string value = "";
                    string key = "";
                    key = strKey;

                    value = md5Tags[strKey].ToString();

                    // Removes the cell markers added by ReadFileData steps 17 to 19 before
                    // trimming.
                    key = key.Replace("*PELRORIO*", "").Trim().TrimEnd().TrimStart();
                    value = value.Replace("*PELRORIO*", "").Trim().TrimEnd().TrimStart();

                    // The opening-bracket token in the key becomes "[" again.
                    key = key.Replace("-FINIQOSB-", "[").Trim().TrimEnd().TrimStart();
                    key = key.Replace("-FINICQSB-", "]").Trim().TrimEnd().TrimStart();
                    // Both bracket tokens in the value are turned back into "[" and "]".
                    value = value.Replace("-FINIQOSB-", "[").Trim().TrimEnd().TrimStart();
                    value = value.Replace("-FINIQCSB-", "]").Trim().TrimEnd().TrimStart();

                    logger.LogDebugMessage(" Key : " + key + " = Value : " + value);

                    // Keys no longer wrapped in brackets after cleaning are dropped. Add is used,
                    // so two keys that clean to the same text throw, and the exception is
                    // rewrapped with the method name.
                    if (key.StartsWith("[") && key.EndsWith("]"))
                    {
                        // Values for keys containing ISINCode] are cut to 12 characters and for
                        // CUSIPCode] to 9: "XX1234567890 extra" becomes "XX1234567890", while
                        // shorter values pass through unchanged.
                        if (key.Contains("ISINCode]"))
                        {
                            if (value.Length > 12)
                                dictTermsheetTagValuePair.Add(key, value.Substring(0, 12));
                            else
                                dictTermsheetTagValuePair.Add(key, value);
                        }
                        else if (key.Contains("CUSIPCode]"))
                        {
                            if (value.Length > 9)
                                dictTermsheetTagValuePair.Add(key, value.Substring(0, 9));
                            else
                                dictTermsheetTagValuePair.Add(key, value);
                        }
                        else
                        {
                            dictTermsheetTagValuePair.Add(key, value);
                        }
                    }
                }
                logger.LogDebugMessage("Copied Tag values from one dictionary to another.");

                return dictTermsheetTagValuePair;
            }
            catch (Exception ex)
            {
                throw new Exception("TagValuePair :" + ex.Message, ex);
            }
            finally
            {

                // Nulling the locals does not affect the dictionary the return statement already
                // handed back.
                md5Tags = null;
                dictTermsheetTagValuePair = null;
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// To Remove Content From Body
        /// </summary>
        /// <param name="body">Html String/Body</param>
        /// <param name="start">Start Position</param>
        /// <param name="end">End Position</param>
        /// <returns></returns>
        private string RemoveTextFromBody(string body, string start, string end)
        {
            // Collects, left to right, each block that begins with start, then deletes the
            // collected snippets from the original body. The search is case-sensitive, and Replace
            // removes every occurrence of a snippet, so identical blocks elsewhere go too.
            List<string> removeQueue = new List<string>();
            int indexOfStart = 0;
            int indexOfEnd = 0;
            string result = string.Empty;
            bool exitFlag = false;
            try
            {
                result = body;

                while (!exitFlag)
                {
                    indexOfStart = body.IndexOf(start);

                    if (indexOfStart != -1)
                    {
                        // IndexOf on the remainder gives the end marker's offset from the start
                        // marker; adding indexOfStart turns it into a position in body.
                        indexOfEnd = indexOfStart + body.Substring(indexOfStart).IndexOf(end);
                        // The snippet starts at the start marker; its length is derived from the
                        // distance to the end marker, both marker lengths and a fixed 9, so
                        // changing either marker changes how much is cut.
                        removeQueue.Add(body.Substring(indexOfStart, (indexOfEnd - indexOfStart - start.Length + end.Length + 9)));
                        // body is cut after the end marker, so the next search starts after the
                        // block just queued.
                        body = body.Substring(indexOfEnd + end.Length);
                    }
                    else
                    {
                        exitFlag = true;
                    }
                }

                foreach (string str in removeQueue)
                {
                    result = result.Replace(str, string.Empty);
                }

                return result;
            }
            finally
            {
                removeQueue = null;
            }
        }


        /// <summary>
        /// To Get Content From Body
        /// </summary>
        /// <param name="body">Html String/Body</param>
        /// <param name="start">Start Position</param>
        /// <param name="end">End Position</param>
        /// <returns></returns>
        private string GetTextFromBody(string body, string start, string end)
        {
            // Like RemoveTextFromBody, but matches markers regardless of case and returns the
            // collected blocks joined by line breaks instead of removing them; with no start
            // marker the result is an empty string.
            List<string> removeQueue = new List<string>();
            int indexOfStart = 0;
            int indexOfEnd = 0;
            string result = string.Empty;
            bool exitFlag = false;
            try
            {
                result = body;

                while (!exitFlag)
                {
                    indexOfStart = body.ToUpper().IndexOf(start.ToUpper());

                    if (indexOfStart != -1)
                    {
                        indexOfEnd = indexOfStart + body.ToUpper().Substring(indexOfStart).IndexOf(end.ToUpper());
                        // Same length arithmetic with a fixed 8; offsets come from the upper-cased
                        // copy, but the substring is cut from the original-case body.
                        removeQueue.Add(body.Substring(indexOfStart, (indexOfEnd - indexOfStart - start.Length + end.Length + 8)));
                        body = body.Substring(indexOfEnd + end.Length);
                    }
                    else
                    {
                        exitFlag = true;
                    }
                }

                result = "";
                foreach (string str in removeQueue)
                {
                    // The first block is added without a leading break and later ones after "\n":
                    // blocks "a" and "b" give "a\nb". Each block is trimmed.
                    if (string.IsNullOrEmpty(result) && string.IsNullOrWhiteSpace(result))
                    {
                        result = result + str.Trim().TrimStart().TrimEnd();
                    }
                    else
                    {
                        result = result + "\n" + str.Trim().TrimStart().TrimEnd();
                    }
                }
                return result;
            }
            finally
            {
                removeQueue = null;
            }
        }

        /// <summary>
        /// Prepare HTML Template Contex
        /// </summary>
        /// <param name="strInput">Html Template(string)</param>
        /// <returns>Html Template Contex(string)</returns>
        private string GetTemplateHtmlContex(string strInput)
        {

            //Get the Text from body [BEGIN] [END]
            strInput = GetTextFromBody(strInput, "[BEGIN]", "[END]");

            //Remove HTML Tags
            strInput = RemoveHtmlFormatting(strInput);

            //Remove Page Numbers
            strInput = RemoveTextFromBody(strInput, "<!-- Field: Page;", "<!-- Field: /Page -->");

            //Removing Exra Spaces
            strInput = Regex.Replace(strInput, @"\s+", " ", RegexOptions.Multiline);

            // Line feeds turned into spaces are collapsed again, so only single spaces remain
            // before breaks are added.
            strInput = Regex.Replace(strInput, "\n", " ", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            strInput = Regex.Replace(strInput, @"\s+", " ", RegexOptions.Multiline);

            //TR End New Line
            strInput = Regex.Replace(strInput, @"</tr>", "</tr>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);

            //Table End New Line
            strInput = Regex.Replace(strInput, @"</table>", "</table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);

            //Paragraph End New Line
            strInput = Regex.Replace(strInput, @"</p>", "</p>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            // Unlike RemoveHtmlFormatting, comment closers are kept, with a break added after
            // each.
            strInput = Regex.Replace(strInput, @"-->", "-->\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);

            return strInput.Trim();
        }

        /// <summary>
        /// Get Final Html Contex
        /// </summary>
        /// <param name="strInput">Current Html Contex(string)</param>
        /// <returns>Final Html Contex(string)</returns>
        private string GetFinalHtmlContex(string strInput)
        {
            //Get Table inside  Table Start and Table End Tag
            MatchCollection matches = Regex.Matches(strInput, "<table[^>]*>(.*?)</table>", RegexOptions.Multiline | RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // Keeps only the table blocks, concatenated; Singleline lets a block span lines, and
            // the lazy match ends each block at the first closing table tag. Text outside tables
            // is dropped, and input without tables yields "".
            strInput = "";
            foreach (System.Text.RegularExpressions.Match match in matches)
            {
                strInput += match.Value;
            }

            // Line breaks are collapsed and then rebuilt after each row end and table end.
            strInput = Regex.Replace(strInput, "\n", " ", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            strInput = Regex.Replace(strInput, @"\s+", " ", RegexOptions.Multiline);

            //TR End New Line
            strInput = Regex.Replace(strInput, @"</tr>", "</tr>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);

            //Table End New Line
            strInput = Regex.Replace(strInput, @"</table>", "</table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);

            return strInput;
        }

        /// <summary>
        /// Get Client Termsheet Html Contex 
        /// </summary>
        /// <param name="strTemplate">Template Html Conetx</param>
        /// <param name="strTermsheet">Termsheet Html Contex</param>
        /// <returns>Termsheet Html Contex</returns>
        private string GetTermsheetHtmlContex(string strTemplate, string strTermsheet)
        {
            string tempFileSrc = "";

            try
            {
                //Before Removing Html Tags, Format Template and Termsheet
                strTemplate = Regex.Replace(strTemplate, @">\s*<", "><", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                // Gaps between tags are removed and breaks added, so each table start, row end and
                // table end closes a line before the template is written out.
                strTermsheet = Regex.Replace(strTermsheet, @">\s*<", "><", RegexOptions.IgnoreCase | RegexOptions.Multiline);

                //Add new line for table tags
                strTemplate = Regex.Replace(strTemplate, @"<table>", "<table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                strTermsheet = Regex.Replace(strTermsheet, @"<table>", "<table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);

                //Add new line for table ends
                strTemplate = Regex.Replace(strTemplate, @"</table>", "</table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                strTermsheet = Regex.Replace(strTermsheet, @"</table>", "</table>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);

                //Add new line for tr ends
                strTemplate = Regex.Replace(strTemplate, @"</tr>", "</tr>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                strTermsheet = Regex.Replace(strTermsheet, @"</tr>", "</tr>\n", RegexOptions.IgnoreCase | RegexOptions.Multiline);

                //Save the template in temp location
                tempFileSrc = configDataList.TempDirectory + @"\" + "tempClientTermsheet_" + DateTime.Now.ToString("HHmmssffff") + GenerateRandomAlfaNumeric() + System.Guid.NewGuid().ToString() + DateTime.Now.Ticks.ToString() + ".txt";
                // The template goes to a uniquely named temp file (time, 12 random characters,
                // GUID, ticks) and is read back as lines. For "<table><tr><td>A</td></tr></table>"
                // the lines are "<table>", "<tr><td>A</td></tr>", "</table>", so temp[1] is the
                // first row and the last element the closing tag; fewer than two lines makes
                // temp[1] fail.
                using (StreamWriter outputFile = new StreamWriter(tempFileSrc))
                {
                    outputFile.Write(strTemplate);
                }

                //Get the first and las line
                string[] temp = File.ReadAllLines(tempFileSrc);

                //Remove HTML Formatting from server termsheet
                strTermsheet = RemoveHtmlFormatting(strTermsheet);

                //Remove Page Numbers
                strTermsheet = RemoveTextFromBody(strTermsheet, "<!-- Field: Page;", "<!-- Field: /Page -->");


                //Get the Actual Termsheet View
                strTermsheet = GetTextFromBody(strTermsheet, RemoveAttributes(temp[1]), RemoveAttributes(temp[temp.Length - 1]));

                //Removing Exra Spaces
                strTermsheet = Regex.Replace(strTermsheet, @"\s+", " ", RegexOptions.Multiline);

                // The termsheet section between the attribute-free first template row and last
                // template line is extracted case-insensitively, then reduced to its tables by
                // GetFinalHtmlContex.
                return GetFinalHtmlContex(strTermsheet);

            }
            finally
            {
                // The temp file is deleted whether extraction succeeds or throws.
                if (File.Exists(tempFileSrc))
                {
                    File.Delete(tempFileSrc);
                }
            }
        }


        /// <summary>
        /// Imports the schedule
        /// </summary>
        /// <param name="requestParameter">Request parameters</param>
        /// <param name="NoteMasterId">Note Master Id for the note</param>
        private void ScheduleImport(RequestParameter requestParameter, int NoteMasterId, DataTable dtDictionaryValues, string InjectionEventCode)
        {
            // Looks up a stored schedule attachment by entity, note deal id and event code. With a
            // row, its bytes are written to a temp file and read by ScheduleImportFromExcel;
            // without one, the schedule is read from the request's own file: Word tables for doc
            // or docx, PDF tables for pdf, with or without a leading dot. Any other extension
            // imports nothing.
            DataTable dtScheduleDetails = null;
            string tempFilePath = "";
            Stream fileStream = null;
            try
            {
                logger.WriteMethodBeginDebugSymbol();
                logger.LogDebugMessage("Start : GetScheduleExcelDetails");
                dtScheduleDetails = new DataTable();
                dtScheduleDetails = new Database(logger, configDataList).GetScheduleExcelDetails(requestParameter.EntityId, requestParameter.NoteDealId, requestParameter.EventCode);
                logger.LogDebugMessage("End : GetScheduleExcelDetails");

                if (dtScheduleDetails.Rows.Count > 0)
                {
                    try
                    {
                        logger.LogDebugMessage(" Creating file on local drive");
                        // File name: request temp directory + "\Excel_" + event code + note deal
                        // id + time stamp, with the DOC_TYPE column as extension; only the first
                        // returned row is used.
                        tempFilePath = requestParameter.TempDirectory + "\\Excel_" + requestParameter.EventCode + "_" + requestParameter.NoteDealId + "_" + DateTime.Now.ToString("ddMMMyyyyHHmmssfff") + "." + dtScheduleDetails.Rows[0]["DOC_TYPE"].ToString();
                        File.WriteAllBytes(tempFilePath, (byte[])dtScheduleDetails.Rows[0]["DGI_Image"]);
                        logger.LogDebugMessage(" Created file on local drive");
                        logger.LogDebugMessage("Start : Reading file stream from excel file");
                        fileStream = new FileStream(tempFilePath, FileMode.Open, FileAccess.Read);
                        logger.LogDebugMessage("Reading file stream from excel file");
                        logger.LogDebugMessage("Start : ImportSchedule");
                        // The stream goes to ScheduleImportFromExcel, which copies it into its own
                        // .xlsx file; the inner finally closes this stream and deletes this temp
                        // file.
                        ScheduleImportFromExcel(requestParameter, fileStream, Convert.ToString(NoteMasterId));
                        logger.LogDebugMessage("End : ImportSchedule");
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        fileStream.Close();
                        if (File.Exists(tempFilePath))
                        {
                            File.Delete(tempFilePath);
                        }
                    }
                }
                else
                {
                    logger.LogDebugMessage("No Schedule attachment found.");

                    if ((requestParameter.FileExtension.ToUpper().Trim() == "DOC") || (requestParameter.FileExtension.ToUpper().Trim() == "DOCX") ||
                        (requestParameter.FileExtension.ToUpper().Trim() == ".DOC") || (requestParameter.FileExtension.ToUpper().Trim() == ".DOCX"))
                    {
                        logger.LogDebugMessage("Start : Doc/Docx : Trying to read schedule from product termsheet.");
                        ScheduleImportFromWord(requestParameter, Convert.ToString(NoteMasterId));
                        logger.LogDebugMessage("End : Doc/Docx : Trying to read schedule from product termsheet.");
                    }
                    else if ((requestParameter.FileExtension.ToUpper().Trim() == "PDF") || (requestParameter.FileExtension.ToUpper().Trim() == ".PDF"))
                    {
                        logger.LogDebugMessage("Start : Pdf : Trying to read schedule from product termsheet.");
                        ScheduleImportFromPdf(requestParameter, Convert.ToString(NoteMasterId), dtDictionaryValues, InjectionEventCode);
                        logger.LogDebugMessage("End : Pdf : Trying to read schedule from product termsheet.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so the caller's table update and document steps
                // continue.
                logger.LogErrorMessage("Error occured while schedule import. " + ex.ToString());
            }
            finally
            {
                dtScheduleDetails.Dispose();
                tempFilePath = "";
                fileStream = null;
                logger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Asks the document generation service for a CONFIRMATION document of transaction type
        /// PRODUCT, using the note master id as the bulk transaction number, the request's user and
        /// home entity, and SPLIT saving mode. Errors are logged and swallowed.
        /// </summary>
        private void GenerateDocument(RequestParameter requestParameter, int noteMasterId)
        {
            try
            {
                PelroRio.Services.DocumentGeneration.DocGenRequest objDocGenRequest = new PelroRio.Services.DocumentGeneration.DocGenRequest()
                {
                    BulkTransactionNumber = Convert.ToString(noteMasterId),
                    LoginId = requestParameter.UserId,
                    TransactionEventCode = "CONFIRMATION",
                    TransactionType = "PRODUCT",
                    AttchedFileDetails = null,
                    AttchedFilePath = "",
                    DocGenMode = "",
                    DocumentGenerationCallingFrom = "RevDocGen",
                    DocumentSavingMode = "SPLIT",
                    HomeEntityCode = requestParameter.HomeEntityCode,
                    HomeEntityId = requestParameter.HomeEntityId,
                    HomeEntityName = requestParameter.HomeEntityName,
                    DocumentGenerationSourceSystem = "",
                    OutputDirectory = "",
                    Misc1 = "",
                    Misc2 = "",
                    Misc3 = "",
                    Misc4 = "",
                    Misc5 = ""
                };

                PelroRio.Services.DocumentGeneration.DocumentGeneration objDocumentGeneration = new PelroRio.Services.DocumentGeneration.DocumentGeneration();
                objDocumentGeneration.GenerateDocument(objDocGenRequest);
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("GenerateDocument : " + ex.ToString());
            }
        }

        /// <summary>
        /// Parses HTML tables with regexes, but builds a new DataTable for each match, so only the
        /// last table is returned; with no tables it returns null. Columns come from header cells
        /// or the first row's cell count, each distinct cell text is added as a further column, and
        /// empty columns are removed at the end.
        /// </summary>
        private DataTable ConvertHTMLTablesToDataTable(string HTML)
        {
            // Declarations    
            DataTable dt = null;
            DataRow dr = null;
            int cellCount = 0;
            int rowCount = 0;

            string TABLE = "<table[^>]*>(.*?)</table>";
            // Built from character classes rather than literal text, so for example "[<!--]*"
            // matches any run of "<", "!" and "-"; its matches are deleted from the whole input,
            // case-sensitively, before tables are searched.
            string TABLE1 = "[<!--]*[\\s][Field]*[:]*[\\s][Page;]*(.*?)[<!--]*[\\s][Field]*[:]*[\\s][\\/]*[Page]*[\\s][--]*[>]*";
            string TH = "<th[^>]*>(.*?)</th>";
            string TR = "<tr[^>]*>(.*?)</tr>";
            string TD = "<td[^>]*>(.*?)</td>";
            bool isTh = false;

            HTML = Regex.Replace(HTML, TABLE1, "");

            MatchCollection Matches = Regex.Matches(HTML, TABLE, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline);

            if (Matches.Count == 0)
            {
                return null;
            }

            foreach (System.Text.RegularExpressions.Match Match in Matches)
            {
                // Reset
                rowCount = 0;
                isTh = false;

                // New Table
                dt = new DataTable();

                // Found table header
                if (Match.Value.Contains("<th"))
                {
                    isTh = true;
                    foreach (System.Text.RegularExpressions.Match MatchData in Regex.Matches(Match.Value, TH, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline))
                    {
                        // Add to header
                        dt.Columns.Add(MatchData.Groups[1].ToString());
                    }
                }
                else
                {
                    // Add columns to table
                    for (int j = 1; j <= Regex.Matches(Regex.Matches(Regex.Matches(Match.Value, TABLE, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline)[0].ToString(), TR, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline)[0].ToString(), TD, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline).Count; j++)
                    {
                        // Without headers, columns are named "Column 1" to "Column n", n being the
                        // cell count of the first row: three cells give "Column 1", "Column 2",
                        // "Column 3".
                        dt.Columns.Add("Column " + j.ToString());
                    }
                }



                // Select Rows
                foreach (System.Text.RegularExpressions.Match RowData in Regex.Matches(Match.Value, TR, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline))
                {
                    // Skips only row 0, and only when the table had headers; "&" evaluates both
                    // sides, which makes no difference here.
                    if (!(rowCount == 0 & isTh))                     // If header found, skip.
                    {
                        // New row
                        dr = dt.NewRow();
                        cellCount = 0;

                        // Select Cells
                        foreach (System.Text.RegularExpressions.Match MatchData in Regex.Matches(RowData.Value, TD, RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Multiline))
                        {
                            // Add to row
                            if (!dt.Columns.Contains(SupressHtmlTags(MatchData.Groups[1].ToString()).Replace(":", "")))
                            {
                                // Each cell's text, with tags, entities and colons removed, is
                                // also added as a column name when not yet present, so a row
                                // "<td>Rate:</td><td>5%</td>" adds columns "Rate" and "5%"; the
                                // value itself goes to position cellCount.
                                dt.Columns.Add(SupressHtmlTags(MatchData.Groups[1].ToString()).Replace(":", ""));
                            }

                            dr[cellCount] = SupressHtmlTags(MatchData.Groups[1].ToString()).Replace(":", "");
                            cellCount++;
                        }

                        // Add to table
                        dt.Rows.Add(dr);

                    }
                    // Increment row count
                    rowCount++;
                }

            }

            // Iterates over a copied array so columns can be removed inside the loop; a column
            // goes when every row holds DBNull, and with zero rows every column goes.
            DataColumn[] colArray = dt.Columns.Cast<DataColumn>().ToArray();

            for (int i = 0; i < colArray.Length; i++)
            {
                DataColumn col = colArray[i];

                if (dt.AsEnumerable().All(drr => drr.IsNull(col)))
                {
                    dt.Columns.Remove(col);
                }
            }

            // A second pass also drops columns whose values are all empty strings.
            return removeNullDataTableColumns(dt);
        }

        /// <summary>
        /// Function To remove Html Tags
        /// </summary>
        /// <param name="source">Source</param>
        /// <returns></returns>
        private string SupressHtmlTags(string source)
        {
            // Lazy patterns remove each tag and each entity: "<b>A&amp;B</b>" becomes "AB".
            return Regex.Replace(source, @"<.*?>|&.*?;", string.Empty);
        }


        /// <summary>
        /// Remove DataTable Null Columns
        /// </summary>
        /// <param name="myTable"></param>
        /// <returns></returns>
        private DataTable removeNullDataTableColumns(DataTable myTable)
        {
            // The column array is a snapshot, so removing inside the loop is allowed; a column
            // goes when each row's value converts to an empty string, and a table with no rows
            // loses every column. The same table object is returned.
            DataColumn[] columns = myTable.Columns.Cast<DataColumn>().ToArray();
            StringBuilder sRemovedColumns = new StringBuilder();

            foreach (DataColumn col in columns)
            {
                if (myTable.AsEnumerable().All(dr => string.IsNullOrEmpty(dr[col.Ordinal].ToString())))
                {
                    myTable.Columns.Remove(col);
                    sRemovedColumns.AppendLine(col.ColumnName);
                }
            }
            return myTable;
        }

        /// <summary>
        /// To Convert Data Table To XML
        /// </summary>
        /// <param name="dt">Data Table</param>
        /// <returns>XML</returns>
        private string ConvertDatatableToXML(DataTable dt)
        {
            // Renames the caller's table to TestResult and accepts pending changes, both in place,
            // then writes it as XML with the hierarchy flag set and reads the stream back from the
            // start.
            dt.TableName = "TestResult";
            dt.AcceptChanges();
            MemoryStream ms = new MemoryStream();
            dt.WriteXml(ms, true);
            ms.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(ms);
            // XML element names encode "[" and "]" as _x005B_ and _x005D_; removing them turns a
            // column "[RDG_Rate]" into the element RDG_Rate.
            return sr.ReadToEnd().Replace("_x005B_", string.Empty).Replace("_x005D_", string.Empty);
        }

        /// <summary>
        /// Gets Template Data
        /// </summary>
        /// <returns>Template Data List</returns>
        DisplayData[] IReverseDocGen.GetTemplateData(int Template_Id)
        {
            try
            {
                // Same pattern as the other lookups: a Database on the current logger and config
                // fields, result copied into an array.
                Database objDatabase = new Database(logger, configDataList);
                return objDatabase.GetTemplateData(Template_Id).ToList<DisplayData>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Unlike the other lookups, passes null for both logger and config, so it does not depend
        /// on a request having run.
        /// </summary>
        TermsheetDetails[] IReverseDocGen.GetTermsheetDetails(int HomeEntityId, string NoteRefId, string EventCode)
        {
            try
            {
                Database objDatabase = new Database(null, null);
                return objDatabase.GetTermsheetDetails(HomeEntityId, NoteRefId, EventCode).ToList<TermsheetDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Copies the stream to a temporary .xlsx file, reads its first worksheet with
        /// Aspose.Cells, turns one row into column names and sends the rest to
        /// InsertIntoProductSchedule under dealno. All errors are logged, not thrown, and the temp
        /// file is deleted afterwards.
        /// </summary>
        public void ScheduleImportFromExcel(RequestParameter requestParameter, Stream excelStream, string dealno)
        {
            // Read from Excel
            string Excelpath = "";
            try
            {
                // The temp directory is created when missing, before the file is written.
                DirectoryInfo dir = new DirectoryInfo(requestParameter.TempDirectory);
                if (!dir.Exists)
                {
                    dir.Create();
                }

                logger.LogDebugMessage("Start : Creating tempary excel file from stream.");
                Excelpath = Path.Combine(requestParameter.TempDirectory, dealno + "_" + requestParameter.UserId + DateTime.Now.ToString("C_DDMMMYYYY_DATE_Format") + ".xlsx");
                using (var fileStream = new FileStream(Excelpath, FileMode.Create))
                {
                    excelStream.CopyTo(fileStream);
                }
                logger.LogDebugMessage("End : Creating tempary excel file from stream.");

                if ((!string.IsNullOrEmpty(Excelpath)) && (!string.IsNullOrWhiteSpace(Excelpath)))
                {

                    DataTable dtExcelData = new DataTable("DATA");

                    // The licence is applied twice: first from the path, then from the file's
                    // bytes.
                    string strAsposeLicenseFilePath = PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", "");
                    Aspose.Cells.License objLicense = new Aspose.Cells.License();
                    objLicense.SetLicense(strAsposeLicenseFilePath);
                    MemoryStream memStream = new MemoryStream(File.ReadAllBytes(strAsposeLicenseFilePath));
                    objLicense.SetLicense(memStream);

                    //Open a workbook.
                    Aspose.Cells.Workbook workbook = new Aspose.Cells.Workbook(Excelpath);
                    // Export starts at zero-based row 2 and column 1, that is the third row and
                    // second column, spanning MaxDataRow + 1 rows and MaxDataColumn + 1 columns.
                    // Rows where every field is DBNull or blank are then dropped; if none remain,
                    // CopyToDataTable throws and the error is logged.
                    DataTable dt1 = new DataTable();
                    //Convert a worksheet to a DataTable
                    dt1 = workbook.Worksheets[0].Cells.ExportDataTable(2, 1, workbook.Worksheets[0].Cells.MaxDataRow + 1, workbook.Worksheets[0].Cells.MaxDataColumn + 1);
                    //Drop the rows in which every field is empty
                    dt1 = dt1.Rows.Cast<DataRow>().Where(row => !row.ItemArray.All(field => field is System.DBNull || string.IsNullOrWhiteSpace(field as string))).CopyToDataTable();

                    // Columns that are DBNull in every row are removed, iterating over an array
                    // copy so removal in the loop is allowed.
                    DataColumn[] columns = dt1.Columns.Cast<DataColumn>().ToArray();

                    foreach (DataColumn column in columns)
                    {
                        if (dt1.AsEnumerable().All(dr => dr.IsNull(column)))
                        {
                            dt1.Columns.Remove(column);
                        }
                    }

                    // The first remaining row supplies the column names with "#" removed, then is
                    // deleted. It must name PS_TSM_Id, PS_Fixing_Date, PS_Settlement_Date,
                    // PS_Accrual_StartDate, PS_Accrual_EndDate and PS_TSM_Code, which
                    // InsertIntoProductSchedule reads.
                    foreach (DataColumn dc in dt1.Columns)
                    {
                        Console.WriteLine(dc.ColumnName);
                        dc.ColumnName = dt1.Rows[0][dc.ColumnName].ToString().Replace("#", "");
                    }
                    dt1.Rows.RemoveAt(0);
                    dt1.AcceptChanges();

                    logger.LogDebugMessage("Start : InsertIntoProductSchedule");
                    InsertIntoProductSchedule(dt1, requestParameter.UserId, dealno);
                    logger.LogDebugMessage("End : InsertIntoProductSchedule");
                }
            }
            catch (Exception ex)
            {
                logger.LogErrorMessage("ImportSchedule : " + ex.ToString());
            }
            finally
            {
                if (File.Exists(Excelpath))
                {
                    File.Delete(Excelpath);
                }
            }
        }

        /// <summary>
        /// Reads tables from the first section of the request's Word file. Each cell containing
        /// "Monthly Observation Period" triggers a full pass over its table: the first row's texts
        /// become columns, later rows become data rows by position. All matching tables feed one
        /// DataTable, inserted only if it ends up with rows.
        /// </summary>
        private void ScheduleImportFromWord(RequestParameter requestParameter, string NoteMasterId)
        {
            MemoryStream memStream = null;
            string strLicenseFile = "";
            DataTable dtNew = null;
            try
            {

                strLicenseFile = PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", "");
                Aspose.Words.License objLicense = new Aspose.Words.License();
                objLicense.SetLicense(strLicenseFile);
                memStream = new MemoryStream(File.ReadAllBytes(strLicenseFile));
                objLicense.SetLicense(memStream);

                Aspose.Words.Tables.TableCollection objTables = (new Aspose.Words.Document(new MemoryStream(requestParameter.FileDetails))).FirstSection.Body.Tables;

                dtNew = new DataTable();
                foreach (Aspose.Words.Tables.Table objTable in objTables)
                {
                    if (objTable.Rows.Count > 0)
                    {
                        foreach (Aspose.Words.Tables.Row objRows in objTable.Rows)
                        {
                            if (objRows.Cells.Count > 0)
                            {
                                foreach (Aspose.Words.Tables.Cell objCells in objRows.Cells)
                                // Process all columns in the table row.
                                {

                                    if (objCells.Range.Text.Contains("Monthly Observation Period"))
                                    {
                                        bool objPopulate = false;
                                        DataRow dr;
                                        int i = 0;
                                        foreach (Aspose.Words.Tables.Row objInnerRows in objTable.Rows)
                                        {
                                            i = 0;
                                            dr = dtNew.NewRow();

                                            if (objPopulate)
                                            {
                                                dr = dtNew.NewRow();
                                            }

                                            foreach (Aspose.Words.Tables.Cell objInnerCells in objInnerRows.Cells)
                                            {
                                                if (!objPopulate)
                                                {
                                                    if (!dtNew.Columns.Contains(objInnerCells.Range.Text.Replace("\u0007", "").Replace("\r", "").Replace("*","").Replace("#", "")))
                                                    {
                                                        dtNew.Columns.Add(objInnerCells.Range.Text.Replace("\u0007", "").Replace("\r", "").Replace("*", "").Replace("#", ""));
                                                    }
                                                }
                                                else
                                                {
                                                    // Values fill columns by position, so a row with
                                                    // more cells than the table has columns throws.
                                                    dr[i] = objInnerCells.Range.Text.Replace("\u0007", "").Replace("\r", "").Replace("*", "").Replace("#", "");
                                                    i++;
                                                }
                                            }

                                            // The first row of each pass is the header; every
                                            // later row is added as data.
                                            if (!objPopulate)
                                            {
                                                objPopulate = true;
                                            }
                                            else
                                            {
                                                dtNew.Rows.Add(dr);
                                            }
                                            dtNew.AcceptChanges();
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // Nothing is inserted when no matching table was found.
                if (dtNew != null && dtNew.Rows.Count > 0)
                {
                    logger.LogDebugMessage("Start : InsertIntoProductSchedule");
                    InsertIntoProductSchedule(dtNew, requestParameter.UserId, NoteMasterId);
                    logger.LogDebugMessage("End : InsertIntoProductSchedule");
                }

            }
            catch (Exception)
            {
                // Errors propagate to ScheduleImport, which logs them.
                throw;
            }
            finally
            {
            }

        }

        /// <summary>
        /// Reads tables from each PDF page; a table counts once a cell's trimmed text equals
        /// MONTHLY OBSERVATION PERIOD in any case. Only the first counted table is inserted. If
        /// none counts, one row is built from the Sch_FixingDate and Sch_SettlementDate entries of
        /// the parsed result plus a TSM id looked up for the injection event code.
        /// </summary>
        private void ScheduleImportFromPdf(RequestParameter requestParameter, string NoteMasterId, DataTable dtDictionaryValues, string InjectionEventCode)
        {
            MemoryStream memStream = null;
            string strLicenseFile = "";
            DataTable dtNew = null;
            DataRow dr = null;
            bool populate = false;
            try
            {
                strLicenseFile = PELRORIO_INI_READER.Instance().Read("DocGen", "AsposeLicenseFilePath", "");
                Aspose.Pdf.License objLicense = new Aspose.Pdf.License();
                objLicense.SetLicense(strLicenseFile);
                memStream = new MemoryStream(File.ReadAllBytes(strLicenseFile));
                objLicense.SetLicense(memStream);

                Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(new MemoryStream(requestParameter.FileDetails));

                int columnNumber = 0;
                DataSet dsTables = new DataSet();
                foreach (Aspose.Pdf.Page pdfPage in pdfDocument.Pages)
                {
                    Aspose.Pdf.Text.TableAbsorber absorber = new Aspose.Pdf.Text.TableAbsorber();
                    absorber.Visit(pdfPage);
                    foreach (Aspose.Pdf.Text.AbsorbedTable table in absorber.TableList)
                    {
                        dtNew = new DataTable();
                        populate = false;

                        bool valid = false;
                        foreach (Aspose.Pdf.Text.AbsorbedRow row in table.RowList)
                        {
                            // populate turns true on the first row after columns exist, so the
                            // header row never becomes data.
                            if (dtNew.Columns.Count > 0)
                            {
                                populate = true;
                            }

                            if (populate)
                            {
                                dr = dtNew.NewRow();
                                columnNumber = 0;
                            }

                            foreach (Aspose.Pdf.Text.AbsorbedCell cell in row.CellList)
                            {
                                Aspose.Pdf.Text.TextFragment fragment = new Aspose.Pdf.Text.TextFragment();

                                Aspose.Pdf.Text.TextFragmentCollection actualFragment = cell.TextFragments;
                                string strDisplayText = "";
                                // Cell text joins every segment of every fragment with a leading
                                // space each, then is trimmed: segments "Monthly" and "Observation
                                // Period" give "Monthly Observation Period".
                                foreach (Aspose.Pdf.Text.TextFragment actualSegment in actualFragment)
                                {
                                    foreach (Aspose.Pdf.Text.TextSegment cellContent in actualSegment.Segments)
                                    {
                                        strDisplayText = strDisplayText + " " + cellContent.Text.Trim();
                                    }
                                }

                                Console.WriteLine(strDisplayText.Trim());

                                if (strDisplayText.Trim().ToUpper() == "MONTHLY OBSERVATION PERIOD")
                                {
                                    valid = true;
                                }

                                // In the header row cells before the matching one are skipped;
                                // once valid is set, every later cell of the table is kept.
                                if (valid)
                                {
                                    if (!populate)
                                    {
                                        dtNew.Columns.Add(strDisplayText.Trim());
                                    }
                                    else
                                    {
                                        dr[columnNumber] = strDisplayText.Trim();
                                        columnNumber++;
                                    }
                                }

                            }

                            if (populate)
                            {
                                dtNew.Rows.Add(dr);
                            }
                        }

                        if (valid)
                        {
                            dsTables.Tables.Add(dtNew);
                        }
                    }
                }

                if (dsTables.Tables.Count == 0)
                {
                    dtNew = new DataTable();
                    dtNew.Columns.Add("PS_Fixing_Date");
                    dtNew.Columns.Add("PS_Settlement_Date");
                    dtNew.Columns.Add("PS_Accrual_StartDate");
                    dtNew.Columns.Add("PS_Accrual_EndDate");
                    dtNew.Columns.Add("PS_TSM_Id");
                    dtNew.Columns.Add("PS_TSM_Code");

                    dr = dtNew.NewRow();

                    // Each lookup takes the first row whose DbColumn equals the given name; a
                    // missing row makes CopyToDataTable throw, which ScheduleImport logs.
                    dr["PS_Fixing_Date"] = dtDictionaryValues.Select("DbColumn='Sch_FixingDate'").CopyToDataTable().Rows[0]["FormattedValue"].ToString();
                    dr["PS_Settlement_Date"] = dtDictionaryValues.Select("DbColumn='Sch_SettlementDate'").CopyToDataTable().Rows[0]["FormattedValue"].ToString();
                    dr["PS_Accrual_StartDate"] = "";
                    dr["PS_Accrual_EndDate"] = "";
                    dr["PS_TSM_Code"] = InjectionEventCode;
                    dr["PS_TSM_Id"] = new Database(logger, configDataList).DB_GetPS_TSM_ID(InjectionEventCode, NoteMasterId);

                    dtNew.Rows.Add(dr);

                    dsTables.Tables.Add(dtNew);
                }

                if (dsTables.Tables.Count > 0)
                {
                    // Only the first qualifying table is inserted; later ones are ignored.
                    dtNew = dsTables.Tables[0];
                    if (dtNew != null && dtNew.Rows.Count > 0)
                    {
                        logger.LogDebugMessage("Start : InsertIntoProductSchedule");
                        InsertIntoProductSchedule(dtNew, requestParameter.UserId, NoteMasterId);
                        logger.LogDebugMessage("End : InsertIntoProductSchedule");
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Maps each input row to the 19-column schedule table: PS_NM_Id gets dealNo, the four
        /// dates are normalized by the date helper below, TSM id and code are copied, PS_Active_YN
        /// is "Y", the creator is login and the rest are empty strings. The input must have the six
        /// columns read here, else the indexer throws.
        /// </summary>
        private void InsertIntoProductSchedule(DataTable dataTable, string login, string dealNo)
        {
            try
            {
                logger.LogDebugMessage("Start : Preparing schedule udt");
                DataTable dtProductSchedule = new DataTable();
                dtProductSchedule.Columns.Add("PS_TSM_Id");
                dtProductSchedule.Columns.Add("PS_NM_Id");
                dtProductSchedule.Columns.Add("PS_Fixing_Date");
                dtProductSchedule.Columns.Add("PS_Settlement_Date");
                dtProductSchedule.Columns.Add("PS_Status");
                dtProductSchedule.Columns.Add("PS_Active_YN");
                dtProductSchedule.Columns.Add("PS_Accrual_StartDate");
                dtProductSchedule.Columns.Add("PS_Accrual_EndDate");
                dtProductSchedule.Columns.Add("PS_Message_Format");
                dtProductSchedule.Columns.Add("PS_Created_AT");
                dtProductSchedule.Columns.Add("PS_Created_By");
                dtProductSchedule.Columns.Add("PS_Updated_AT");
                dtProductSchedule.Columns.Add("PS_Updated_By");
                dtProductSchedule.Columns.Add("PS_Remark");
                dtProductSchedule.Columns.Add("PS_Misc1");
                dtProductSchedule.Columns.Add("PS_Misc2");
                dtProductSchedule.Columns.Add("PS_Misc3");
                dtProductSchedule.Columns.Add("PS_TSM_Code");
                dtProductSchedule.Columns.Add("PS_ID");

                DataRow dr;
                foreach (System.Data.DataRow drItem in dataTable.Rows)
                {
                    dr = dtProductSchedule.NewRow();
                    dr["PS_TSM_Id"] = drItem["PS_TSM_Id"].ToString();
                    dr["PS_NM_Id"] = dealNo;
                    // Dates that do not parse become empty strings instead of failing.
                    dr["PS_Fixing_Date"] = toPelroRioDate(drItem["PS_Fixing_Date"].ToString());
                    dr["PS_Settlement_Date"] = toPelroRioDate(drItem["PS_Settlement_Date"].ToString());
                    dr["PS_Status"] = "";
                    dr["PS_Active_YN"] = "Y";
                    dr["PS_Accrual_StartDate"] = toPelroRioDate(drItem["PS_Accrual_StartDate"].ToString());
                    dr["PS_Accrual_EndDate"] = toPelroRioDate(drItem["PS_Accrual_EndDate"].ToString());
                    dr["PS_Message_Format"] = "";
                    dr["PS_Created_AT"] = "";
                    dr["PS_Created_By"] = login;
                    dr["PS_Updated_AT"] = "";
                    dr["PS_Updated_By"] = "";
                    dr["PS_Remark"] = "";
                    dr["PS_Misc1"] = "";
                    dr["PS_Misc2"] = "";
                    dr["PS_Misc3"] = "";
                    dr["PS_TSM_Code"] = drItem["PS_TSM_Code"].ToString();
                    dr["PS_ID"] = "";
                    dtProductSchedule.Rows.Add(dr);
                    dtProductSchedule.AcceptChanges();
                }

                logger.LogDebugMessage("End : Prepared Schedule UDT");

                logger.LogDebugMessage("Start : DB_ImportProductSchedule");
                // DB_ImportProductSchedule receives the whole table at once; a false result is
                // only logged.
                if (new Database(logger, configDataList).DB_ImportProductSchedule(dtProductSchedule, login, dealNo))
                {
                    logger.LogDebugMessage("Schedule imported sucessfully to package schedule table");
                }
                else
                {
                    logger.LogDebugMessage("Schedule import failed to package schedule table");
                }
                logger.LogDebugMessage("End : DB_ImportProductSchedule");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parses with the current culture and rewrites as two-digit day, abbreviated month name
        /// and four-digit year joined by hyphens; unparseable or empty input gives "". The month
        /// abbreviation also follows the current culture.
        /// </summary>
        public string toPelroRioDate(string I_Date)
        {
            DateTime dt;
            if (DateTime.TryParse(I_Date, out dt))
            {
                return dt.ToString("dd-MMM-yyyy");
            }
            return "";
        }

        /// <summary>
        /// Builds every combination of day form (d, dd), month form (M, MM, MMM), year form (yy,
        /// yyyy) and separator ("-", "/", the culture's date separator), each bare and with four
        /// time suffixes, then tests the value against all of them with TryParseExact. value must
        /// not be null.
        /// </summary>
        private bool IsDate(object value, DateTimeFormatInfo formatInfo)
        {
            List<string> formats;
            DateTime result;

            // Build a collection of all possible date formats given the locale for the current datetimeformatinfo.
            {
                // The capacity is only a size hint; the loops add 2 × 3 × 2 × 3 × 5 = 180 entries
                // before duplicates are removed.
                formats = new List<string>(6 * 3 * 2 * 4 * 5);   // "dMMMyyHmmss" 180
                foreach (var dateSep in new[] { "d", "dd" })
                    foreach (var monthSep in new[] { "M", "MM", "MMM" })     // Ignore MMMM as it is too unusual to use.
                        foreach (var yearSep in new[] { "yy", "yyyy" })  // Ignore y and yyy as it is too unusual to use
                            foreach (var dateSeparator in new[] { "-", "/", formatInfo.DateSeparator })
                            {
                                // For a culture with "/" and ":" separators, the third separator
                                // repeats "/" and the last two suffixes repeat " HH:mm" and "
                                // HH:mm:ss", so Distinct leaves 24 bases × 3 forms = 72 formats.
                                string format = dateSep + dateSeparator + monthSep + dateSeparator + yearSep;
                                formats.Add(format);
                                formats.Add(format + " HH:mm");       // Time order based on local.
                                formats.Add(format + " HH:mm:ss");
                                formats.Add(format + " HH" + formatInfo.TimeSeparator + "mm");       // Time order based on local.
                                formats.Add(format + " HH" + formatInfo.TimeSeparator + "mm" + formatInfo.TimeSeparator + "ss");
                            }
                // Now remove duplicates, since some formats are generated twice
                formats = formats.Distinct().ToList();
            }

            // AllowWhiteSpaces lets leading, inner and trailing extra spaces through; the parsed
            // value is discarded and only success is returned.
            return DateTime.TryParseExact(value.ToString(), formats.ToArray(), formatInfo, DateTimeStyles.AllowWhiteSpaces, out result);
        }
        #endregion
    }
}
