/*
 * Runs the handler configured for an API event. Both public entry points look up a setup row by
 * event code, template, product and entity, then dispatch on its API_Function_Type column.
 * Key/value responses can go to a WCF service as DataContract XML, or to a database function or
 * stored procedure as a table shaped by the UDT_APIResponse schema; the first cell of the result
 * becomes a status string. The JSON path passes the raw string to a WCF service or to a test
 * stored procedure and reports success as a bool. WCF calls work by downloading the service's WSDL
 * at run time, compiling a client proxy in memory and invoking the named operation through
 * reflection.
 */
namespace PelroRio.Services.APIResponseProcess
{
    using PelroRio.NDLib.Core.Com;
    using PelroRio.Services.APIResponseSetup;
    using PelroRio.SVCLib.Core.Com;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Xml;

    /// <summary>
    /// Implements IAPIResponseProcess. Each instance owns one logger and one database helper, both
    /// created in the constructor and shared by every method.
    /// </summary>
    public class APIResponseProcess : IAPIResponseProcess
    {
        private DB_APIReponseProcess oDB;
        private Logger oLogger;

        public APIResponseProcess()
        {
            // The logger is built first because the database helper below is constructed with it.
            this.oLogger = PelroRio.Services.APIResponseSetup.CommonLogger.InitializeClassObject(this.oLogger);
            this.oDB = new DB_APIReponseProcess(this.oLogger);
        }

        /// <summary>
        /// Processes the API response.
        /// </summary>
        /// <param name="EventCode">The event code.</param>
        /// <param name="TemplateID">The template identifier.</param>
        /// <param name="ProductID">The product identifier.</param>
        /// <param name="EntityID">The entity identifier.</param>
        /// <param name="objGenericAPIResponse">The key/value pairs of the response.</param>
        /// <param name="TransactionID">The transaction identifier.</param>
        /// <returns></returns>
        public string ProcessAPIResponse(string EventCode, int TemplateID, int ProductID, int EntityID, DC_GenericAPIResponse[] objGenericAPIResponse, string TransactionID)
        {
            try
            {
                // Begin and end debug markers bracket each call, and the finally block writes the
                // end marker on success and on failure alike.
                this.oLogger.WriteMethodBeginDebugSymbol();

                var output = "";
                // Only the first returned setup row is used. With a null table or no rows, the
                // method returns an empty string without calling any handler.
                DataTable dtblAPIDetails = this.oDB.DB_Get_APIResponseFromEventCode(EventCode, TemplateID, ProductID, EntityID);

                if (dtblAPIDetails != null && dtblAPIDetails.Rows.Count > 0)
                {
                    output = this.InvokeAPIResponseFunctions(dtblAPIDetails.Rows[0], objGenericAPIResponse);
                }

                return output;

            }
            catch (Exception oEx)
            {
                // Only an inner exception is logged here. The exception is then wrapped in
                // PelroRioServiceException, so callers see that type whatever the original failure
                // was.
                if (oEx.InnerException != null) { oLogger.LogErrorMessage("Error in function 'ProcessAPIResponse' " + oEx.InnerException.ToString()); };
                throw new PelroRioServiceException(oEx);
            }
            finally { this.oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Dispatches on API_Function_Type, which is compared case-insensitively through ToUpper.
        /// An unrecognised type leaves returnStatus empty, so an empty string is returned.
        /// </summary>
        private string InvokeAPIResponseFunctions(DataRow drAPIResponseSetup, DC_GenericAPIResponse[] objGenericAPIResponse)
        {
            DataTable dtOperationValue = null;
            string returnStatus = string.Empty;
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                DataTable dtResult = null;

                switch (drAPIResponseSetup["API_Function_Type"].ToString().ToUpper())
                {
                    case "WCF SERVICE":
                        // For a WCF service, the response array is serialized to DataContract XML
                        // and sent as the single operation argument. API_DB_Name holds the service
                        // URL and API_Class_Name holds the contract name.
                        string strXML = this.ToXml(objGenericAPIResponse);
                        string[] args = new string[] { strXML };
                        object returnValue = this.InvokeWCFService(drAPIResponseSetup["API_DB_Name"].ToString(), drAPIResponseSetup["API_Class_Name"].ToString(), drAPIResponseSetup["API_Function_Name"].ToString(), args);

                        // Results that are not tables are wrapped in a one-cell table, so both
                        // shapes read the status from cell [0][0]. For example, an Int32 result of
                        // 5 becomes "5", while a null result stores DBNull, whose ToString gives
                        // an empty status.
                        if (returnValue == null || returnValue.GetType() != typeof(DataTable))
                        {
                            dtOperationValue = new DataTable();
                            dtOperationValue.Rows.Add();
                            dtOperationValue.Columns.Add();
                            dtOperationValue.Rows[0][0] = returnValue ?? DBNull.Value;
                        }
                        else if (returnValue.GetType() == typeof(DataTable))
                        {
                            // A returned DataTable must have at least one row and one column,
                            // otherwise reading cell [0][0] throws.
                            dtOperationValue = (DataTable)returnValue;
                        }

                        returnStatus = dtOperationValue.Rows[0][0].ToString();
                        break;

                    case "FUNCTION":
                        // The function and stored procedure types build the same input table. Here
                        // API_Function_Name names the routine and API_DB_Name names the database.
                        dtResult = this.GetDataTableFromDataContract(objGenericAPIResponse);
                        returnStatus = this.ExecuteFunction(drAPIResponseSetup["API_Function_Name"].ToString(), drAPIResponseSetup["API_DB_Name"].ToString(), dtResult);
                        dtResult = null;

                        break;

                    case "STORED PROCEDURE":
                        dtResult = this.GetDataTableFromDataContract(objGenericAPIResponse);
                        returnStatus = this.ExecuteStoredProc(drAPIResponseSetup["API_Function_Name"].ToString(), drAPIResponseSetup["API_DB_Name"].ToString(), dtResult);
                        dtResult = null;

                        break;
                }

                return returnStatus;
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null) { oLogger.LogErrorMessage("Error in function 'InvokeAPIResponseFunctions' " + oEx.InnerException.ToString()); };
                throw new PelroRioServiceException(oEx);
            }
            finally { this.oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Invokes the WCF service.
        /// </summary>
        /// <param name="wcfServiceUrl">The WCF service URL.</param>
        /// <param name="oConntractName">Name of the o conntract.</param>
        /// <param name="operationName">Name of the operation.</param>
        /// <param name="operationParameters">The operation parameters.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">No oConntract found for given URI.</exception>
        public object InvokeWCFService(string wcfServiceUrl, string oConntractName, string operationName, object[] operationParameters)
        {
            Uri uriWsdl = null;
            MetadataExchangeClientMode metadataExchangeMode = MetadataExchangeClientMode.MetadataExchange;
            System.Collections.ObjectModel.Collection<ContractDescription> contracts = null;
            ServiceEndpointCollection serviceEndpoints = null;
            ServiceContractGenerator serviceContractGenerator = null;
            Type oConntractType = null;
            ServiceEndpoint selectedEndpoint = null;

            MethodInfo oOperation = null;
            try
            {
                // Builds a client on every call: it fetches the WSDL, imports contracts and
                // endpoints, generates proxy code, compiles it, instantiates the client for
                // oConntractName on that contract's first endpoint, and calls operationName via
                // reflection. Exceptions leave this method unwrapped; the callers in this class
                // wrap them.
                uriWsdl = new Uri(wcfServiceUrl);

                // HttpGet replaces the initial MetadataExchange mode, so the metadata is fetched
                // as WSDL through a plain HTTP GET on the URL.
                metadataExchangeMode = MetadataExchangeClientMode.HttpGet;

                // The metadata binding is unsecured basic HTTP and accepts messages of up to
                // 6,000,000 bytes. Referenced documents are resolved so that imported schemas are
                // included.
                MetadataExchangeClient mexClient = new MetadataExchangeClient(new BasicHttpBinding() { Name = "IMetadataExchangeHttp", MaxReceivedMessageSize = 6000000, Security = { Mode = BasicHttpSecurityMode.None } });
                mexClient.ResolveMetadataReferences = true;
                WsdlImporter wsdlImporter = new WsdlImporter(mexClient.GetMetadata(uriWsdl, metadataExchangeMode));
                contracts = wsdlImporter.ImportAllContracts();
                serviceEndpoints = wsdlImporter.ImportAllEndpoints();
                serviceContractGenerator = new ServiceContractGenerator();


                // Endpoints are grouped by contract name so that the client's binding and address
                // can be found from oConntractName after compilation. A name missing from the WSDL
                // makes the later lookup throw KeyNotFoundException.
                var endpointsForContracts = new Dictionary<string, IEnumerable<ServiceEndpoint>>();

                if (contracts.Count > 0)
                {
                    foreach (var oConntract in contracts)
                    {
                        serviceContractGenerator.GenerateServiceContractType(oConntract);
                        endpointsForContracts[oConntract.Name] = serviceEndpoints.Where(se => se.Contract.Name == oConntract.Name).ToList();
                    }
                }
                else
                {
                    throw new Exception("No oConntract found for given URI.");
                }

                // Generator errors and compile errors both abort with a plain Exception before any
                // type is loaded.
                if (serviceContractGenerator.Errors.Count != 0)
                {
                    throw new System.Exception("There were errors during code compilation.");
                }

                // Generate the code for the oConntracts as a code DOM tree and compile it into a managed assembly.
                CodeGeneratorOptions ccOptions = new CodeGeneratorOptions();
                ccOptions.BracingStyle = "C";

                // The generated code tree is compiled as Visual Basic against the three listed
                // framework assemblies, into an assembly held in memory only.
                CodeDomProvider codeProvider = CodeDomProvider.CreateProvider("VB");

                CompilerParameters cp = new CompilerParameters(new string[]
                    {
                        "System.dll",
                        "System.ServiceModel.dll",
                        "System.Runtime.Serialization.dll"
                    });
                cp.GenerateInMemory = true;
                CompilerResults cr = codeProvider.CompileAssemblyFromDom(cp, new CodeCompileUnit[] { serviceContractGenerator.TargetCompileUnit });

                if (cr.Errors.Count > 0)
                {
                    throw new System.Exception(@"There were errors during generated code compilation");
                }

                // The client type is the first class that implements both the named contract
                // interface and ICommunicationObject, which separates the generated client from
                // the plain interface and channel types. First throws if no class matches.
                oConntractType = cr.CompiledAssembly.GetTypes().First(
                    t => t.IsClass && t.GetInterface(oConntractName) != null && t.GetInterface(typeof(ICommunicationObject).Name) != null);

                // First throws when the contract has no imported endpoint.
                selectedEndpoint = endpointsForContracts[oConntractName].First();

                // Send and receive timeouts are set to ten minutes on the endpoint's binding
                // before it is handed to the client constructor.
                selectedEndpoint.Binding.SendTimeout = new TimeSpan(0, 10, 0);
                selectedEndpoint.Binding.ReceiveTimeout = new TimeSpan(0, 10, 0);

                //activate instance
                object instance =
                 cr.CompiledAssembly.CreateInstance(oConntractType.Name, false, BindingFlags.CreateInstance,
                 null, new object[] { selectedEndpoint.Binding, selectedEndpoint.Address }, System.Globalization.CultureInfo.CurrentCulture, null);

                // The instance comes from the generated client's (Binding, EndpointAddress)
                // constructor. GetMethod returns null for an unknown operation name, and reading
                // ReturnType then throws NullReferenceException.
                oOperation = instance.GetType().GetMethod(operationName);

                // The result is converted according to the upper-cased simple name of the declared
                // return type; for example, Int32 goes through Convert.ToInt32. Any other return
                // type, void included, reaches default, so the operation is never invoked and null
                // is returned.
                switch (oOperation.ReturnType.Name.Trim().ToUpper())
                {
                    case "STRING":
                        return oOperation.Invoke(instance, operationParameters).ToString();

                    case "INT32":
                    case "INTEGER":
                        return Convert.ToInt32(oOperation.Invoke(instance, operationParameters));

                    case "BOOLEAN":
                    case "BOOL":
                        return Convert.ToBoolean(oOperation.Invoke(instance, operationParameters));

                    case "DATATABLE":
                        DataTable dtOperationValue = new DataTable();
                        dtOperationValue = (DataTable)oOperation.Invoke(instance, operationParameters);

                        return dtOperationValue;

                    // A generated return type with this name is returned as its ToString text.
                    case "DATABASE_TRANSACTION_RESPONSE":
                        return oOperation.Invoke(instance, operationParameters).ToString();

                    case "DATE":
                    case "DATETIME":
                        return Convert.ToDateTime(oOperation.Invoke(instance, operationParameters));


                    default:
                        return null;
                }
            }
            catch (Exception oEx) { throw oEx; }
        }

        /// <summary>
        /// Calls function in database for the given function name and parameters.
        /// </summary>
        /// <param name="strFunctionName">Name of the string function.</param>
        /// <param name="strDBName">Name of the string database.</param>
        /// <param name="dtGenericAPIResponse">The key/value pairs of the response.</param>
        /// <returns></returns>
        /// <exception cref="PelroRioServiceException"></exception>
        public string ExecuteFunction(string strFunctionName, string strDBName, DataTable dtGenericAPIResponse)
        {
            string strFunctionResult = string.Empty;

            try
            {
                DataTable dtFunctionResult = new DataTable();

                // The database helper runs the named function on the key/value table. A null
                // result or an empty table yields an empty string; otherwise the method returns
                // the first row's Column1 value as text.
                dtFunctionResult = this.oDB.DB_ExecuteFunction(strFunctionName, strDBName, dtGenericAPIResponse);

                if (dtFunctionResult != null)
                {
                    if (dtFunctionResult.Rows.Count > 0)
                    {
                        return dtFunctionResult.Rows[0]["Column1"].ToString();
                    }
                }
                else
                {
                    return "";
                }

                return "";
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null) { oLogger.LogErrorMessage("Error in function 'ExecuteFunction' " + oEx.InnerException.ToString()); };
                throw new PelroRioServiceException(oEx);
            }
            finally { this.oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Copies the response pairs into a table whose columns come from the UDT_APIResponse
        /// schema, so it matches the table the database routines receive. The schema must supply
        /// Key and Value columns.
        /// </summary>
        private DataTable GetDataTableFromDataContract(DC_GenericAPIResponse[] oDC_GenericAPIResponse)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                DataTable dtDataTable = new DataTable();

                // The schema is loaded by reference into the empty table. Row indices line up with
                // array indices only while loading the schema adds no rows; for example, element 2
                // fills Rows[2].
                this.oDB.DB_GetUDTSchema("UDT_APIResponse", ref dtDataTable);

                for (int index = 0; index < oDC_GenericAPIResponse.Length; index++)
                {
                    dtDataTable.Rows.Add();
                    dtDataTable.Rows[index]["Key"] = oDC_GenericAPIResponse[index].Key;
                    dtDataTable.Rows[index]["Value"] = oDC_GenericAPIResponse[index].Value;
                }

                return dtDataTable;
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null) { oLogger.LogErrorMessage("Error in function 'GetPackageLegsDataTable' " + oEx.InnerException.ToString()); }
                // Failures are rethrown as a plain Exception that carries only the message, unlike
                // the other methods here.
                throw new Exception(oEx.Message);
            }
            finally { this.oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// EBAPP_8567
        /// Function to execute Stored procedure configured in API Response setup table
        /// </summary>
        /// <param name="strFunctionName"></param>
        /// <param name="strDBName"></param>
        /// <param name="dtGenericAPIResponse"></param>
        /// <returns></returns>
        public string ExecuteStoredProc(string strFunctionName, string strDBName, DataTable dtGenericAPIResponse)
        {
            string strResult = string.Empty;

            try
            {
                DataTable dtFunctionResult = new DataTable();

                // Same result handling as ExecuteFunction: null or no rows gives an empty string,
                // otherwise the first row's Column1 is returned.
                dtFunctionResult = this.oDB.DB_ExecuteStoredProc(strFunctionName, strDBName, dtGenericAPIResponse);

                if (dtFunctionResult != null)
                {
                    if (dtFunctionResult.Rows.Count > 0)
                    {
                        return dtFunctionResult.Rows[0]["Column1"].ToString();
                    }
                }
                else
                {
                    return "";
                }

                return "";
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null) { oLogger.LogErrorMessage("Error in function 'ExecuteStoredProc' " + oEx.InnerException.ToString()); };
                throw new PelroRioServiceException(oEx);
            }
            finally { this.oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Converts to XML.
        /// </summary>
        /// <param name="objGenericAPIResponse">The input object.</param>
        /// <returns></returns>
        public string ToXml(DC_GenericAPIResponse[] objGenericAPIResponse)
        {
            // The serializer is built for the array type, so the XML is a DataContract array of
            // DC_GenericAPIResponse items. The indented output is collected in a StringWriter and
            // returned as one string.
            var serializer = new System.Runtime.Serialization.DataContractSerializer(objGenericAPIResponse.GetType());

            using (var stringWriter = new System.IO.StringWriter())
            using (var objXmlTextWriter = new XmlTextWriter(stringWriter))
            {
                objXmlTextWriter.Formatting = Formatting.Indented;
                serializer.WriteObject(objXmlTextWriter, objGenericAPIResponse);
                return stringWriter.GetStringBuilder().ToString();
            }
        }

        public bool ProcessAPIResponsewithJSON(string EventCode, int TemplateID, int ProductID, int EntityID, string JSON_Input, string TransactionID)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                bool Output = false;
                // Uses the same setup lookup as ProcessAPIResponse, but returns false when no
                // setup row exists.
                DataTable dtblAPIDetails = this.oDB.DB_Get_APIResponseFromEventCode(EventCode, TemplateID, ProductID, EntityID);

                if (dtblAPIDetails != null && dtblAPIDetails.Rows.Count > 0)
                {
                    Output = this.TestAPIResponseFunctions(dtblAPIDetails.Rows[0], JSON_Input);
                }

                return Output;
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null) { oLogger.LogErrorMessage("Error in function 'TestAPIResponse' " + oEx.InnerException.ToString()); };
                throw new PelroRioServiceException(oEx);
            }
            finally { this.oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// EBAPP-9270
        /// </summary>
        /// <param name="drAPIResponseSetup"></param>
        /// <param name="JSON_Input"></param>
        /// <returns></returns>
        private bool TestAPIResponseFunctions(DataRow drAPIResponseSetup, string JSON_Input)
        {
            DataTable dtOperationValue = null;
            bool bStatus = false;

            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                // Only WCF SERVICE and STORED PROCEDURE are handled; FUNCTION and unknown types
                // leave the result false.
                switch (drAPIResponseSetup["API_Function_Type"].ToString().ToUpper())
                {
                    case "WCF SERVICE":
                        // The raw JSON string is sent as the only argument, with no XML
                        // conversion.
                        string[] args = new string[] { JSON_Input };
                        object returnValue = this.InvokeWCFService(drAPIResponseSetup["API_DB_Name"].ToString(), drAPIResponseSetup["API_Class_Name"].ToString(), drAPIResponseSetup["API_Function_Name"].ToString(), args);

                        if (returnValue == null || returnValue.GetType() != typeof(DataTable))
                        {
                            dtOperationValue = new DataTable();
                            dtOperationValue.Rows.Add();
                            dtOperationValue.Columns.Add();
                            dtOperationValue.Rows[0][0] = returnValue ?? DBNull.Value;
                        }
                        else if (returnValue.GetType() == typeof(DataTable))
                        {
                            dtOperationValue = (DataTable)returnValue;
                        }

                        // Success means the first cell is not empty text. A null result, stored as
                        // DBNull, counts as failure, and so does an empty string.
                        if ((dtOperationValue.Rows[0][0].ToString() == ""))
                        {
                            bStatus = false;
                        }
                        else
                        {
                            bStatus = true;
                        }

                        break;

                    case "STORED PROCEDURE":
                        // As in the key/value path, API_Function_Name names the procedure and
                        // API_DB_Name names the database.
                        bStatus = this.TestExecuteStoredProc(drAPIResponseSetup["API_Function_Name"].ToString(), drAPIResponseSetup["API_DB_Name"].ToString(), JSON_Input);
                        break;
                }

                return bStatus;
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null) { oLogger.LogErrorMessage("Error in function 'TestAPIResponseFunctions' " + oEx.InnerException.ToString()); };
                throw new PelroRioServiceException(oEx);
            }
            finally { this.oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// EBAPP-9270
        /// Function to execute Test Stored procedure configured in API Response setup table
        /// </summary>
        /// <param name="strFunctionName"></param>
        /// <param name="strDBName"></param>
        /// <param name="JSON_Input"></param>
        /// <returns></returns>
        public bool TestExecuteStoredProc(string strFunctionName, string strDBName, string JSON_Input)
        {
            bool strResult = false;
            try
            {
                DataTable dtFunctionResult = new DataTable();
                // The database helper's bool is returned unchanged.
                strResult = this.oDB.TestDB_ExecuteStoredProc(strFunctionName, strDBName, JSON_Input);
                return strResult;
            }
            catch (Exception oEx)
            {
                if (oEx.InnerException != null) { oLogger.LogErrorMessage("Error in function 'TestExecuteStoredProc' " + oEx.InnerException.ToString()); };
                throw new PelroRioServiceException(oEx);
            }
            finally { this.oLogger.WriteMethodEndDebugSymbol(); }
        }
    }
}
