/*
 * Reads cell text out of Open XML spreadsheets, lists a workbook's sheet names, invokes a WCF
 * operation by name through a proxy generated and compiled at run time, and forwards most other
 * requests to the class's oDB field. GetValue turns one cell into a display string, choosing the
 * format from the caller's type string or, failing that, from the cell's style index. The
 * data-access wrappers map each returned DataTable onto an array of data contracts with the
 * ToList<T> extension, and most of them wrap failures in PelroRioServiceException. GetPayOfPdf has
 * the database produce a file path, then AddFileIntoTable loads that file's bytes into a one-row
 * table before it is mapped. CreateDataContractOrder replaces the shared oLegDetails array with
 * one filled leg.
 */
#region *** using directives ***
using PelroRio.DataContracts;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using DocumentFormat.OpenXml.Packaging;
using Newtonsoft.Json;
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Web;
#endregion

namespace PelroRio.Services.UCPCTL
{
    #region *** UCP_UCPCTL ***
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {

        #region *** Internal Functions ***


        /// <summary>
        /// Returns the display string for one cell. "Text", "Notional", "DateTime" and "Date" are
        /// matched case-sensitively, while TEXTFLOAT, TIME, INT, FLOAT2 and FLOAT4 are matched
        /// after upper-casing. Any other type falls through to the style-index or data-type
        /// branches at the end. Every exception is swallowed, and the catch returns whatever value
        /// held at that moment. A null sType passes the "Text" test and then throws on ToUpper, so
        /// the result is "".
        /// </summary>
        private string GetValue(SpreadsheetDocument doc, DocumentFormat.OpenXml.Spreadsheet.Cell cell, string sType)
        {
            string value = "";
            try
            {
                // This may be null when the workbook has no shared string table, but it is only
                // dereferenced on the SharedString branches, where a null part throws and the
                // method returns "".
                var stringTablePart = doc.WorkbookPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();
                // Inline-string cells carry no CellValue element, so they land here and come back
                // empty as well.
                if (cell.CellValue == null)
                    value = "";
                else if (sType == "Text")
                {
                    if (cell.DataType != null)
                    {
                        if (cell.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString)
                        {
                            // For a shared-string cell the text is a zero-based index into the
                            // table, so InnerText "3" returns the fourth item's text.
                            value = stringTablePart.SharedStringTable.ElementAt(int.Parse(cell.InnerText)).InnerText;
                        }
                        else
                        {
                            value = cell.CellValue.InnerText;
                            if (value == "")
                            {
                                // If the value element is empty, this falls back to the
                                // concatenated text of the whole cell element.
                                value = cell.InnerText;
                            }
                        }
                    }
                    else
                    {
                        value = cell.CellValue.InnerText;
                        if (value == "")
                        {
                            value = cell.InnerText;
                        }

                    }
                }
                else if (sType.ToUpper() == "TEXTFLOAT")
                {
                    // IsNumeric decides whether the raw text is formatted as a number or resolved
                    // as a string.
                    if (IsNumeric(cell.InnerText))
                    {
                        int digit = 4;
                        // F4 pads or rounds to four decimals, so "1.5" becomes "1.5000" and
                        // "2.123456" becomes "2.1235".
                        value = string.Format("{0:F" + digit + "}", Convert.ToDecimal(cell.InnerText));
                    }
                    else if (cell.DataType != null)
                    {
                        if (cell.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString)
                        {
                            value = stringTablePart.SharedStringTable.ElementAt(int.Parse(cell.InnerText)).InnerText;
                        }
                    }
                    else
                        value = cell.CellValue.InnerText;

                    // A typed cell that is neither numeric nor a shared string leaves value empty,
                    // so the raw cell text is used instead.
                    if (value == "")
                        value = cell.InnerText;
                }
                else if (sType == "Notional")
                {
                    if (IsNumeric(cell.InnerText))
                    {
                        int digit = 2;

                        // N2 adds group separators and two decimals, for example "1234567.891"
                        // becomes "1,234,567.89" under an en-US culture.
                        value = string.Format("{0:N" + digit + "}", Convert.ToDecimal(cell.InnerText));
                    }
                    else
                    {
                        value = cell.CellValue.InnerText;
                    }

                }
                else if (sType == "DateTime")
                {
                    value = cell.CellValue.InnerXml;
                    // The cell holds an OLE Automation serial number: the whole part counts days
                    // and the fraction is the time of day, so a fraction of .75 gives 18:00:00. If
                    // Double.Parse fails, the catch returns the raw InnerXml that is already in
                    // value.
                    value = DateTime.FromOADate(Double.Parse(value)).ToString("dd-MMM-yyyy HH:mm:ss");
                    // The formatted text is parsed back so that its year can be tested. Serials
                    // that land in 1900 are blanked, but serial 0 lands in 1899 and is kept.
                    if (DateTime.Parse(value).Year == 1900)
                    {
                        value = "";
                    }
                }
                else if (sType == "Date")
                {
                    if (cell.DataType != null)
                    {
                        if (cell.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString)
                        {
                            value = stringTablePart.SharedStringTable.ElementAt(int.Parse(cell.InnerText)).InnerText;

                            // Shared-string text that is not a parseable date throws here, and
                            // because value already holds that text, the catch returns it
                            // unchanged.
                            if (DateTime.Parse(value).Year == 1900)
                            {
                                value = "";
                            }
                        }
                        else
                        {
                            value = cell.CellValue.InnerXml;
                            // The same serial conversion as the DateTime branch, but only the date
                            // part is kept.
                            value = DateTime.FromOADate(Double.Parse(value)).ToString("dd-MMM-yyyy");
                            if (DateTime.Parse(value).Year == 1900)
                            {
                                value = "";
                            }
                        }
                    }
                    else
                    {
                        value = cell.CellValue.InnerXml;
                        value = DateTime.FromOADate(Double.Parse(value)).ToString("dd-MMM-yyyy");
                        if (DateTime.Parse(value).Year == 1900)
                        {
                            value = "";
                        }
                    }
                }
                else if (sType.ToUpper() == "TIME")
                {
                    // Only the fraction matters for the printed time: 0.5 gives "12:00:00" and
                    // 1.25 gives "06:00:00".
                    value = DateTime.FromOADate(Double.Parse(cell.InnerText)).ToString("HH:mm:ss");
                }
                else if (sType.ToUpper() == "INT")
                {
                    if (IsNumeric(cell.InnerText))
                    {
                        // Math.Round on a double rounds midpoints to even, so "2.5" yields "2" and
                        // "3.5" yields "4".
                        value = Convert.ToInt32(Math.Round(Convert.ToDouble(cell.InnerText))).ToString();
                    }
                    else
                        value = cell.CellValue.InnerText;
                }
                else if (sType.ToUpper() == "FLOAT2")
                {
                    if (IsNumeric(cell.InnerText))
                    {
                        int digit = 2;
                        // This branch formats a double rather than a decimal, so "3.14159" becomes
                        // "3.14".
                        value = string.Format("{0:F" + digit + "}", Convert.ToDouble(cell.InnerText));
                    }
                    else
                        value = cell.CellValue.InnerText;
                }
                else if (sType.ToUpper() == "FLOAT4")
                {
                    if (IsNumeric(cell.InnerText))
                    {
                        int digit = 4;
                        value = string.Format("{0:F" + digit + "}", Convert.ToDouble(cell.InnerText));
                    }
                    else
                        value = cell.CellValue.InnerText;
                }
                else if (cell.DataType == null)
                {
                    // With no data type the cell is numeric by the SpreadsheetML default. Its
                    // format is then picked from hard-coded cellXfs indices: 5, 1 and 13 give N2;
                    // 12 gives a rounded integer; 11 and 8 give dd-MMM-yy; 10 and 7 add the time;
                    // 4 gives F2; 9 and 6 give F4. Any other index returns the raw text.
                    if (cell.StyleIndex != null)
                    {
                        if (cell.StyleIndex == 5)
                        {
                            if (IsNumeric(cell.InnerText))
                            {
                                int digit = 2;
                                value = string.Format("{0:N" + digit + "}", Convert.ToDecimal(cell.InnerText));
                            }
                            else
                                value = cell.CellValue.InnerText;
                        }
                        else if (cell.StyleIndex == 1)
                        {
                            if (IsNumeric(cell.InnerText))
                            {
                                int digit = 2;
                                value = string.Format("{0:N" + digit + "}", Convert.ToDecimal(cell.InnerText));
                            }
                            else
                                value = cell.CellValue.InnerText;
                        }
                        else if (cell.StyleIndex == 12)
                        {
                            if (IsNumeric(cell.InnerText))
                            {
                                value = Convert.ToInt32(Math.Round(Convert.ToDouble(cell.InnerText))).ToString();
                            }
                            else
                                value = cell.CellValue.InnerText;
                        }
                        else if (cell.StyleIndex == 13)
                        {
                            if (IsNumeric(cell.InnerText))
                            {
                                int digit = 2;
                                value = string.Format("{0:N" + digit + "}", Convert.ToDecimal(cell.InnerText));
                            }
                            else
                                value = cell.CellValue.InnerText;
                        }
                        else if (cell.StyleIndex == 11)
                        {
                            // The yy pattern keeps only the last two digits of the year.
                            value = DateTime.FromOADate(Double.Parse(cell.InnerText)).ToString("dd-MMM-yy");
                        }
                        else if (cell.StyleIndex == 8)
                        {
                            value = DateTime.FromOADate(Double.Parse(cell.InnerText)).ToString("dd-MMM-yy");
                        }
                        else if (cell.StyleIndex == 10)
                        {
                            value = DateTime.FromOADate(Double.Parse(cell.InnerText)).ToString("dd-MMM-yy HH:mm:ss");
                        }
                        else if (cell.StyleIndex == 7)
                        {
                            value = DateTime.FromOADate(Double.Parse(cell.InnerText)).ToString("dd-MMM-yy HH:mm:ss");
                        }
                        else if (cell.StyleIndex == 4)
                        {
                            if (IsNumeric(cell.InnerText))
                            {
                                int digit = 2;
                                value = string.Format("{0:F" + digit + "}", Convert.ToDecimal(cell.InnerText));
                            }
                            else
                                value = cell.CellValue.InnerText;
                        }
                        else if (cell.StyleIndex == 9)
                        {
                            if (IsNumeric(cell.InnerText))
                            {
                                int digit = 4;
                                value = string.Format("{0:F" + digit + "}", Convert.ToDecimal(cell.InnerText));
                            }
                            else
                                value = cell.CellValue.InnerText;
                        }
                        else if (cell.StyleIndex == 6)
                        {
                            if (IsNumeric(cell.InnerText))
                            {
                                int digit = 4;
                                value = string.Format("{0:F" + digit + "}", Convert.ToDecimal(cell.InnerText));
                            }
                            else
                                value = cell.CellValue.InnerText;
                        }
                        else
                        {
                            value = cell.InnerText;
                        }
                    }
                    else
                    {
                        // An unstyled, untyped cell is returned as its raw text.
                        value = cell.InnerText;

                    }
                }
                else
                {
                    // This covers a typed cell whose sType matched none of the branches above.
                    // Shared strings are resolved, and every other type, such as a boolean,
                    // returns the stored value as written.
                    if (cell.DataType.Value == DocumentFormat.OpenXml.Spreadsheet.CellValues.SharedString)
                    {
                        value = stringTablePart.SharedStringTable.ElementAt(int.Parse(cell.InnerText)).InnerText;
                    }
                    else
                    {
                        value = cell.CellValue.InnerText;
                    }
                }

                return value;
            }
            catch (Exception ex)
            {
                // A failure partway through returns the last value assigned, which may be "" or
                // the unconverted source text.
                return value;
            }
        }

        /// <summary>
        /// Opens the file read-only and returns the sheet names in the order the workbook lists
        /// them. Exceptions are rethrown to the caller.
        /// </summary>
        public List<string> GetSheetNames(string ExcelFile)
        {
            DocumentFormat.OpenXml.Spreadsheet.Sheets theSheets = null;

            List<string> sheetNames = null;
            try
            {
                sheetNames = new List<string>();
                using (SpreadsheetDocument spreadSheet = SpreadsheetDocument.Open(ExcelFile, false))
                {
                    theSheets = spreadSheet.WorkbookPart.Workbook.Sheets;
                }

                foreach (DocumentFormat.OpenXml.OpenXmlElement element in theSheets)
                {
                    DocumentFormat.OpenXml.Spreadsheet.Sheet theSheet = (DocumentFormat.OpenXml.Spreadsheet.Sheet)element;
                    // Sheet.Name is a StringValue, and it converts implicitly to the string that
                    // is stored.
                    sheetNames.Add(theSheet.Name);
                }

                return sheetNames;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                theSheets = null;
            }
        }
        #endregion


        /// <summary>
        /// A null table from the database becomes a null result rather than an empty array.
        /// Otherwise each row is mapped to a StaticAccessMatrix, and failures are wrapped in
        /// PelroRioServiceException.
        /// </summary>
        public StaticAccessMatrix[] GetStaticAccessMatrixData(string UserGroup, string LoginID, string EntityID)
        {
            try
            {
                DataTable dt = oDB.DB_GetStaticAccessMatrixData(UserGroup, LoginID, EntityID);
                if (dt == null)
                {
                    return null;
                }
                else
                {
                    return dt.ToList<StaticAccessMatrix>().ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// There is no null check here, so a null table throws inside the try and reaches the
        /// caller as a PelroRioServiceException.
        /// </summary>
        public InterfaceLinkData[] GetInterfaceLinkFieldName(int Template_ID)
        {
            try
            {
                DataTable dtInterfaceLinkData = oDB.GetInterfaceLinkFieldName(Template_ID);
                return dtInterfaceLinkData.ToList<InterfaceLinkData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// This call has no try block, so database exceptions reach the caller unwrapped.
        /// </summary>
        public string GetMaxCountForLegCount(string iNoteMasterId)
        {
            return oDB.DB_GetMaxCountForLegCount(iNoteMasterId);
        }

        /// <summary>
        /// Forwards the field-name and value arrays unchanged, returning the database's long result
        /// and wrapping any failure. The next three methods follow the same pattern.
        /// </summary>
        public long IsMigrationAmendMode(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            try
            {
                return oDB.DB_IsMigrationAmendMode(FieldName, Values, Template_ID, Template_Code, sEntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public long IsMigrationAmendModeinUDF(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            try
            {
                return oDB.DB_IsMigrationAmendModeinUDF(FieldName, Values, Template_ID, Template_Code, sEntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public long GetNMIDforRecipeAmendMode(string UpdateModeCheckSQL, string Template_Code, string TM_AppUserName)
        {
            try
            {
                return oDB.DB_GetNMIDforRecipeAmendMode(UpdateModeCheckSQL, Template_Code, TM_AppUserName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public int GetRecipeMappingForOrderMode(int parentTemplateID)
        {
            try
            {
                return oDB.DB_GetRecipeMappingForOrderMode(parentTemplateID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Builds a client proxy at run time from the service's published metadata and calls one
        /// operation on it. The metadata is imported into contracts and endpoints, turned into
        /// CodeDOM source and compiled in memory. The client class for contractName is then
        /// instantiated on that contract's first endpoint, and the operation named operationName is
        /// invoked with operationParameters.
        /// </summary>
        public object InvokeWCFService(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters)
        {
            MetadataExchangeClientMode clientMode = MetadataExchangeClientMode.MetadataExchange;
            System.Collections.ObjectModel.Collection<ContractDescription> contracts = null;
            ServiceEndpointCollection allEndpoints = null;
            ServiceContractGenerator generator = null;
            Type serviceContract = null;
            ServiceEndpoint sep = null;
            MethodInfo theMethod = null;
            Object theOperationResult = null;
            try
            {
                Uri oMetaDataUri = new Uri(wcfServiceUrl);
                // This overrides the MetadataExchange value set above, so the metadata is fetched
                // with an HTTP GET on wcfServiceUrl.
                clientMode = MetadataExchangeClientMode.HttpGet;

                // ResolveMetadataReferences makes the client follow imported WSDL and schema
                // documents, so that the importer receives a complete set.
                MetadataExchangeClient mexClient = new MetadataExchangeClient(oMetaDataUri, clientMode) { ResolveMetadataReferences = true };
                MetadataSet metaDocuments = mexClient.GetMetadata();

                WsdlImporter wsdlImporter = new WsdlImporter(metaDocuments);
                contracts = wsdlImporter.ImportAllContracts();
                allEndpoints = wsdlImporter.ImportAllEndpoints();

                generator = new ServiceContractGenerator();
                Dictionary<string, IEnumerable<ServiceEndpoint>> endpointsForContracts = new Dictionary<string, IEnumerable<ServiceEndpoint>>();

                #region *** Check if Meta Data contains contracts ***
                if (contracts.Count > 0)
                {
                    foreach (var contract in contracts)
                    {
                        generator.GenerateServiceContractType(contract);
                        // Endpoints are grouped under their contract's name. If two contracts
                        // share a name, the later group overwrites the earlier one.
                        endpointsForContracts[contract.Name] = allEndpoints.Where(se => se.Contract.Name == contract.Name).ToList();
                    }
                }
                else
                {
                    throw new Exception("No contract found for given URI.");
                }
                #endregion

                // Any error from generating the contract types aborts the call before compilation
                // is attempted.
                if (generator.Errors.Count != 0)
                {
                    foreach (MetadataConversionError err in generator.Errors)
                    {
                    }
                    throw new Exception("There were errors during code compilation.");
                }

                CodeGeneratorOptions options = new CodeGeneratorOptions();
                options.BracingStyle = "C";

                // The CodeDOM tree does not depend on a language, so the VB provider can compile
                // it. The three referenced assemblies supply the WCF and serialization types that
                // the generated code uses.
                CodeDomProvider compiler = CodeDomProvider.CreateProvider("VB");
                CompilerParameters compilerParameters = new CompilerParameters(new[] {
                "System.dll",
                "System.ServiceModel.dll",
                "System.Runtime.Serialization.dll"
            });
                // The assembly is held in memory and never written to disk.
                compilerParameters.GenerateInMemory = true;

                CompilerResults results = compiler.CompileAssemblyFromDom(compilerParameters, generator.TargetCompileUnit);
                if (results.Errors.Count > 0)
                {
                    foreach (var item in results.Errors)
                    {
                        var error = (CompilerError)item;
                    }
                    throw new Exception("There were errors during generated code compilation");
                }
                else
                {
                    // The generated client class is the one that implements both the contract
                    // interface, matched by its simple name, and ICommunicationObject. If no type
                    // matches, First throws.
                    serviceContract = results.CompiledAssembly.GetTypes().First(
                        t => t.IsClass && t.GetInterface(contractName) != null
                             && t.GetInterface(typeof(ICommunicationObject).Name) != null);
                    // contractName must equal a contract name found in the metadata, or the lookup
                    // throws KeyNotFoundException. Only the first endpoint for that contract is
                    // used.
                    sep = endpointsForContracts[contractName].First();
                    // All four timeouts are raised to ten minutes before the client is constructed
                    // with this binding.
                    sep.Binding.SendTimeout = new TimeSpan(0, 10, 0);
                    sep.Binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                    sep.Binding.OpenTimeout = new TimeSpan(0, 10, 0);
                    sep.Binding.CloseTimeout = new TimeSpan(0, 10, 0);
                    // Invokes the generated client constructor that takes a Binding and an
                    // EndpointAddress, passing the selected endpoint's values.
                    object instanceWCF = results.CompiledAssembly.CreateInstance(
                            serviceContract.Name,
                            false,
                            BindingFlags.CreateInstance,
                            null,
                            new object[] { sep.Binding, sep.Address },
                            System.Globalization.CultureInfo.CurrentCulture,
                            null
                        );
                    // The operation is looked up by name alone, so an overloaded name throws
                    // AmbiguousMatchException and an unknown name leaves theMethod null.
                    theMethod = instanceWCF.GetType().GetMethod(operationName);
                    // The return type's CLR name, upper-cased, chooses the conversion. For any
                    // other return type, including Void, the operation is not invoked at all and
                    // null is returned.
                    switch (theMethod.ReturnType.Name.Trim().ToUpper())
                    {
                        case "STRING":
                            theOperationResult = theMethod.Invoke(instanceWCF, operationParameters).ToString();
                            return theOperationResult;
                        //Return Value as a STRING
                        case "INT32":
                        case "INTEGER":
                            // Convert.ToInt32 turns a null result into 0, rather than throwing.
                            theOperationResult = Convert.ToInt32(theMethod.Invoke(instanceWCF, operationParameters));
                            return (int)theOperationResult;
                        //Return Value as a INT32 or INTEGER
                        case "BOOLEAN":
                            theOperationResult = Convert.ToBoolean(theMethod.Invoke(instanceWCF, operationParameters));
                            return (bool)theOperationResult;
                        //Return Value as a BOOLEAN
                        case "DATATABLE":
                            DataTable theOperationResultDT = new DataTable();
                            theOperationResultDT = (DataTable)theMethod.Invoke(instanceWCF, operationParameters);
                            return (DataTable)theOperationResultDT;
                        //Return Value as a DATATABLE
                        case "DATABASE_TRANSACTION_RESPONSE":
                            // A return type named DATABASE_TRANSACTION_RESPONSE is passed back as
                            // its ToString text.
                            theOperationResult = theMethod.Invoke(instanceWCF, operationParameters).ToString();
                            return theOperationResult;
                        //Return Value as a STRING
                        case "DATE":
                        case "DATETIME":
                            // Convert.ToDateTime turns a null result into DateTime.MinValue.
                            theOperationResult = Convert.ToDateTime(theMethod.Invoke(instanceWCF, operationParameters));
                            return (DateTime)theOperationResult;
                        //Return Value as a DATETIME
                        default:
                            return null;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Passes all six filters to the database and maps each returned row to a
        /// ProductRecipeInstance. Failures are wrapped in PelroRioServiceException.
        /// </summary>
        public ProductRecipeInstance[] GetChildTemplates(int iTemplateId, string sFieldType, string sROHMode, string sRecipeType, string sDealSavingMode, string sWFButton)
        {
            string sSQL = string.Empty;
            StringWriter sw = new StringWriter();
            try
            {
                DataTable dt = oDB.DB_GetChildTemplates(iTemplateId, sFieldType, sROHMode, sRecipeType, sDealSavingMode, sWFButton);

                return dt.ToList<ProductRecipeInstance>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the database's token id for the note master. fetchLatest is passed through
        /// unchanged.
        /// </summary>
        public Int32 TokenIDForDirectWFL(int noteMasterID, bool fetchLatest)
        {
            try
            {
                return oDB.DB_TokenIDForDirectWFL(noteMasterID, fetchLatest);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Asks the database to produce the file for the template and entity, then returns it as a
        /// single PayOfDataContract holding the file's bytes.
        /// </summary>
        public PayOfDataContract[] GetPayOfPdf(int Template_Id, int iEntityID)
        {
            string sFilePath = string.Empty;
            DataTable GeneratedFilesTable = null;
            try
            {


                sFilePath = oDB.GeneratePayOfFile(Template_Id, iEntityID);

                // The table starts out null, so AddFileIntoTable creates it and adds the one row
                // that the mapping below reads.
                AddFileIntoTable(ref GeneratedFilesTable, sFilePath);

                return GeneratedFilesTable.ToList<PayOfDataContract>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Appends one row holding the file's bytes. The parameter is passed by ref so that a null
        /// table can be created with the three-column schema. TemplateName is left blank and the
        /// extension is always "pdf". A missing or unreadable file throws from ReadAllBytes and is
        /// rethrown.
        /// </summary>
        private void AddFileIntoTable(ref System.Data.DataTable GeneratedFilesTable, string PayOfFile)
        {
            try
            {
                if (GeneratedFilesTable == null)
                {
                    GeneratedFilesTable = new System.Data.DataTable("PayOfFiles");
                    GeneratedFilesTable.Columns.Add("TemplateName", typeof(string));
                    GeneratedFilesTable.Columns.Add("FileData", typeof(byte[]));
                    GeneratedFilesTable.Columns.Add("FileExtension", typeof(string));
                }

                System.Data.DataRow dataRow = GeneratedFilesTable.NewRow();
                dataRow["TemplateName"] = "";
                dataRow["FileData"] = System.IO.File.ReadAllBytes(PayOfFile);
                dataRow["FileExtension"] = "pdf";

                GeneratedFilesTable.Rows.Add(dataRow);
                // AcceptChanges marks the new row as Unchanged, so the table reports no pending
                // edits.
                GeneratedFilesTable.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resizes the shared oLegDetails array to one element, creating it if it is null and
        /// dropping any later legs, and fills that element from the order fields. Customer type and
        /// direction are fixed at "Customer" and "Buy". A null amount or spot-rate string throws,
        /// and the exception is rethrown.
        /// </summary>
        public void CreateDataContractOrder(string txtNominalAmount, string txtCustName, string txtCustID, string strSpotRate, string strDomicileBranch)
        {
            int i = 0;
            try
            {
                Array.Resize(ref oLegDetails, 1);
                oLegDetails[i] = new PelroRio.DataContracts.UCPCTL.LegDetails();
                // A blank or whitespace-only amount becomes 0, while other text must parse as a
                // double in the current culture.
                oLegDetails[i].Nominal_Amount = Convert.ToDouble((string.IsNullOrEmpty(txtNominalAmount.Trim()) ? "0" : txtNominalAmount.Trim()));
                oLegDetails[i].Customer_Name = txtCustName;
                oLegDetails[i].Deal_Customer_Type = "Customer";
                oLegDetails[i].BS_Direction = "Buy";
                oLegDetails[i].Book_Name = strDomicileBranch;
                // Thousands separators are removed before parsing, so "1,234.5" becomes 1234.5 and
                // an empty string becomes 0.
                oLegDetails[i].Spot_Price = Convert.ToDouble(string.IsNullOrEmpty(strSpotRate.Replace(",", "")) ? "0" : strSpotRate.Replace(",", ""));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }


    #endregion
}
