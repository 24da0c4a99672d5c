/*
 * Turns an API response into a call on a configured handler and reports the outcome.
 * ResponseHandler is built with a logger, the interface mapping settings and the request. Its
 * entry methods pass the response text and deal reference to InvokeAPIResponseFunction. That
 * method picks a path from the configured function type: either a stored procedure run with
 * retries, or a WCF operation. For the WCF path, the client is built at run time from the
 * service's published metadata, compiled in memory and called by reflection. HTTPGetHandler is a
 * message handler that puts a JSON Content-Type header on outgoing requests, and
 * MessageGenRequestInternal only carries values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.DataContracts;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using System.Data;
using System.Linq.Expressions;
using System.Xml.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.CodeDom.Compiler;

namespace PelroRio.Services.Interface
{
    /// <summary>
    /// Plain carrier of login, transaction, message and format values together with a logger; it
    /// has no behaviour of its own.
    /// </summary>
    class MessageGenRequestInternal
    {
        public int LoginEntityId { get; set; }
        public string LoginEntityName { get; set; }
        public string LoginUser { get; set; }
        public string TransactionNumber { get; set; }
        public string MessageForParsing { get; set; }
        public string FunctionNames { get; set; }
        public string ResponseFormat { get; set; }
        internal Logger MsgLogger { get; set; }     
    }

    public class HTTPGetHandler : DelegatingHandler
    {
        /// <summary>
        /// Every request is passed on to the given inner handler after SendAsync has changed its
        /// Content-Type header.
        /// </summary>
        public HTTPGetHandler(HttpMessageHandler innerHandler) : base(innerHandler)
        { }
        /// <summary>
        /// Method Name  : SendAsync
        /// Purpose      : This method is used remove content Type from HTTPGET and add header with JSON Content Type.
        /// CreatedOn    : 03-01-2018
        /// </summary>
        /// <param name="request">HTTPGet Request Message</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns></returns>
        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, System.Threading.CancellationToken cancellationToken)
        {
            // HttpHeaders keeps a non-public set of header names that request headers reject.
            // Content-Type is in that set because it normally belongs to the content headers.
            // Taking it out through reflection lets the lines below add it to a request that may
            // carry no content, such as a GET. The field is looked up by the name
            // "invalidHeaders", so on a runtime whose HttpHeaders has no such field, GetField
            // returns null and the call throws.
            var invalidHeaders = (HashSet<string>)typeof(HttpHeaders)
                .GetField("invalidHeaders", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(request.Headers);
            invalidHeaders.Remove("Content-Type");
            // Any Content-Type value already on the request is dropped, because Add appends
            // values, so exactly one JSON value is sent.
            request.Headers.Remove("Content-Type");

            request.Headers.Add("Content-Type", "application/json");
            return await base.SendAsync(request, cancellationToken);
        }
    }

    #region ResponseHandler
    /// <summary>
    /// Class Name   : ResponseHandler
    /// Purpose      : This class is used to capture API response
    /// CreatedOn    : 09-02-2017
    /// </summary>
    internal class ResponseHandler
    {
        /// <summary>
        /// The three fields are set once by the constructor and read by every method below. The
        /// logger receives begin, end and error messages. The mapping settings supply the function
        /// type, source, name, retry count and response file. The request supplies values forwarded
        /// to the invoked function.
        /// </summary>
        PelroRio.NDLib.Core.Com.Logger oLogger;

        PelroRio.Services.Interface.DataContracts.INTMAP_Settings oINTMAPSetup;

        PelroRio.Services.Interface.DataContracts.InterfaceParams oRequest;

        /// <summary>
        /// Constructure
        /// </summary>
        /// <param name="logger">NLog Object</param>
        /// <Date>08-02-2017</Date>
        public ResponseHandler(NDLib.Core.Com.Logger logger, PelroRio.Services.Interface.DataContracts.INTMAP_Settings intmapSetup, PelroRio.Services.Interface.DataContracts.InterfaceParams request)
        {
            // The body only assigns fields, but any exception is still wrapped in the service
            // exception type.
            try
            {
                oLogger = logger;
                oINTMAPSetup = intmapSetup;
                oRequest = request;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }


        /// <summary>
        ///Method Name   : ProcessAPIResponsewithJSON
        ///Parameter     : string
        ///Return        : bool
        ///Purpose       : This is to process API Response with JSONString and return true or false.
        ///Date          : 13-Feb-2017
        ///</summary> 
        public bool ProcessAPIResponsewithJSON(string ResponseJSON, string DealRef)
        {
            // Returns true only when settings exist and the invoked function yields the boolean
            // true. Without settings it returns false. On a null or non-boolean result the cast
            // throws, and that, like any other exception, is logged and turned into false instead
            // of being thrown.
            bool status = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                if (oINTMAPSetup != null)
                    status = (bool)InvokeAPIResponseFunction(ResponseJSON, DealRef);

                return status;
            }
            catch(Exception ex)
            {
                oLogger.LogErrorMessage("Error while ProcessAPIResponsewithJSON " + ex.ToString());
                return false;
            }
            finally
            {
                // The end marker is written on every exit, including the caught error.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///Method Name   : ProcessAPIResponsewithJSONInternal
        ///Parameter     : string
        ///Return        : object
        ///Purpose       : This is to process API Response with JSONString and return the result of the response function.
        ///Date          : 13-Feb-2017
        ///</summary> 
        internal object ProcessAPIResponsewithJSONInternal(string ResponseJSON, string DealRef)
        {
            // Unlike ProcessAPIResponsewithJSON, this returns the invoked function's raw result (a
            // bool, or whatever the WCF operation returned) and rethrows errors after logging
            // them.
            object status = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // These log lines read PelroRio_HTTPPOST_Settings before the null check below, so
                // a null settings object throws here instead of returning null.
                oLogger.LogInformationMessage("Function Type: " + oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionType);
                oLogger.LogInformationMessage("Function Source: " + oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionSource);
                oLogger.LogInformationMessage("Function Name: " + oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionMethodName);

                if (oINTMAPSetup.PelroRio_HTTPPOST_Settings != null)
                    status = InvokeAPIResponseFunction(ResponseJSON, DealRef);

                return status;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while ProcessAPIResponsewithJSONInternal " + ex.ToString());
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        ///Method Name   : InvokeAPIResponseFunction
        ///Parameter     : string
        ///Return        : object
        ///Purpose       : This is to invoke API Response function associated with ResponseURL.
        ///Date          : 09-Feb-2017
        ///</summary>  
        internal object InvokeAPIResponseFunction(string responseJSON, string DealRef)
        {
            // Chooses the path by the upper-cased FunctionType. "WCF SERVICE" leaves the switch
            // and continues to the metadata-driven call below. "STORED PROCEDURE" returns from
            // inside the switch, and any other type returns false without calling anything. The
            // WCF path returns a bool when the operation gives a DataTable, and the operation's
            // own result otherwise.
            DataTable ResDeclTable = null;

            List<string> lstParam;

            object oResDeclTable = null;

            // checkSetupFlysw holds the DataTable verdict; status is what the stored procedure
            // path and the DataTable case return.
            bool checkSetupFlysw = false, status = false;

            //Variable Created For DB_Common_Function
            PelroRio.Services.Interface.DatabaseClass.DB_Common_Function oDB_Common_Function;

            // Used only to render the settings contract as text for the log.
            PelroRio.Services.Interface.Service.CommonMethod oCommonMethod = new PelroRio.Services.Interface.Service.CommonMethod();
            string responseFilePath = string.Empty;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // Upper-casing makes the match case-insensitive, so "Stored Procedure" and "stored
                // procedure" take the same branch.
                switch (oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionType.ToUpper())
                {
                    // Break, not return: the WCF work follows the switch.
                    case "WCF SERVICE":
                        break;
                    case "STORED PROCEDURE":
                        oDB_Common_Function = new PelroRio.Services.Interface.DatabaseClass.DB_Common_Function(oLogger);

                        // The loop below runs attempts 1 up to the configured count and stops at
                        // the first true result. With a count of 3, where attempt 1 returns false
                        // and attempt 2 returns true, one failure is logged, then the success, and
                        // true is returned. A count of 0 runs no attempt and returns false.
                        oLogger.LogDebugMessage("No Of Retry Attempt Configuration " + oINTMAPSetup.PelroRio_HTTPPOST_Settings.NoOfRetryAttemptToExecuteSP);
                        // Call Function To Sync Api Response

                        for (var index = 1; index <= Convert.ToInt32(oINTMAPSetup.PelroRio_HTTPPOST_Settings.NoOfRetryAttemptToExecuteSP); index++)
                        {
                            // An exception in one attempt is only logged, so a throwing procedure
                            // is retried like a failing one; status stays false unless some
                            // attempt returned true.
                            try
                            {
                                oLogger.LogDebugMessage("Start stored proc execution attempt " + index);
                                status = oDB_Common_Function.DB_ExecuteStoredProc(oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionMethodName,
                                    SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName, responseJSON, DealRef, oRequest);

                                if (status)
                                {
                                    oLogger.LogInformationMessage(string.Format("Object {0} executed successfully for deal ref {1}.", oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionMethodName
                                        , DealRef));
                                    break;
                                }
                                else
                                {
                                    oLogger.LogInformationMessage(string.Format("Object {0} execution failed for deal ref {1} and retry attempt no {2}."
                                        , oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionMethodName, DealRef, index));
                                }
                            }
                            catch (Exception exInternal)
                            {
                                // The innermost exception's message is preferred; when it is
                                // blank, the full exception text is logged instead.
                                if (exInternal.GetBaseException() != null && !string.IsNullOrWhiteSpace(exInternal.GetBaseException().Message))
                                {
                                    oLogger.LogErrorMessage(" Retry attempt " + index + "Error while DB_ExecuteStoredProc " + exInternal.GetBaseException().Message);
                                }
                                else
                                { 
                                    oLogger.LogErrorMessage(" Retry attempt " + index + "Error while DB_ExecuteStoredProc " + exInternal.ToString());
                                }                               
                            }
                        }
                        // Returning here keeps the stored procedure path away from the WCF code
                        // after the switch.
                        return status;

                    default:
                        return status;
                }

                object resultReturn = null;

                // responseFilePath receives the configured file's whole text; it stays empty when
                // no path is set or no file exists there.
                responseFilePath = "";
                //Read the response file content from the configured path
                if (!string.IsNullOrWhiteSpace(oINTMAPSetup.PelroRio_HTTPPOST_Settings.ResponseFilePath)
                    && File.Exists(oINTMAPSetup.PelroRio_HTTPPOST_Settings.ResponseFilePath))
                {
                    responseFilePath = File.ReadAllText(oINTMAPSetup.PelroRio_HTTPPOST_Settings.ResponseFilePath);
                }

                // The operation receives these eleven strings by position, so their order must
                // match its parameter list. The order is: response text, deal reference, product,
                // template and event codes, template id, app user, entity id, token id, button id,
                // then the file text.
                lstParam = new List<string>() { responseJSON, DealRef, oINTMAPSetup.Product_Code, oINTMAPSetup.Template_Code
                    , oINTMAPSetup.Event_Code, oINTMAPSetup.UCP_Template_Id.ToString(), oRequest.App_UID, oINTMAPSetup.Entity_Id.ToString(),
                    oRequest.UCPTokenId, oRequest.UCPButtonId,responseFilePath};

                oLogger.LogInformationMessage(" Contract -> PelroRio_HTTPPOST_Settings : " + oCommonMethod.SoapMessageLog(oINTMAPSetup.PelroRio_HTTPPOST_Settings, typeof(DataContracts.PelroRio_HTTPPOST_Settings)));

                // FunctionSource serves as the metadata URL, and FTDP_Object_Contract_Name selects
                // both the generated client class and the endpoint.
                resultReturn = InvokeWCFService(oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionSource,
                        oINTMAPSetup.PelroRio_HTTPPOST_Settings.FTDP_Object_Contract_Name, oINTMAPSetup.PelroRio_HTTPPOST_Settings.FunctionMethodName,
                        lstParam.ToArray());

                // A DataTable result is reduced to a pass/fail bool from its first cell. "OK"
                // gives true, while an empty cell, "Failed" or "fail" in any case, or a table with
                // no rows gives false.
                if (resultReturn.GetType() == typeof(DataTable))
                {
                    ResDeclTable = (DataTable)resultReturn;
                    if (ResDeclTable != null)
                    {
                        if (ResDeclTable.Rows.Count > 0)
                        {
                            if (ResDeclTable.Rows[0][0].ToString() != "" &&
                               ResDeclTable.Rows[0][0].ToString().ToUpper() != "FAILED" &&
                               ResDeclTable.Rows[0][0].ToString().ToUpper() != "FAIL")
                            {
                                checkSetupFlysw = true;
                            }
                        }
                    }
                }
                else
                {
                    // Any other result type is handed back unchanged.
                    oResDeclTable = resultReturn;
                }
                status = checkSetupFlysw;

                // ResDeclTable is set only in the DataTable case, so it decides between returning
                // the bool verdict and the raw result.
                if (ResDeclTable != null)
                    return status;
                else
                    return oResDeclTable;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while InvokeAPIResponseFunction : " + ex.ToString());
                oLogger.LogErrorMessage("Error while InvokeAPIResponseFunction : " + ex.GetBaseException().Message);
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Builds a client at run time. It downloads the service's metadata, imports its contracts
        /// and endpoints, generates client code and compiles it in memory. It then creates the
        /// class that implements contractName, calls operationName with operationParameters and
        /// converts the result by the operation's return type name. Nothing is cached, so every
        /// call repeats the download and compilation.
        /// </summary>
        internal object InvokeWCFService(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters)
        {
            MetadataExchangeClientMode metadataExchangeMode =
                MetadataExchangeClientMode.MetadataExchange;

            Collection<ContractDescription> contracts = null;
            ServiceEndpointCollection endpoints = null;
            ServiceContractGenerator generator = null;
            Type generatedType = null;
            ServiceEndpoint endpoint = null;
            try
            {
                Uri metadataAddress = new Uri(wcfServiceUrl);

                // The mode is overwritten here, so metadata is fetched with HTTP GET from the
                // given address rather than through a metadata exchange endpoint.
                metadataExchangeMode = MetadataExchangeClientMode.HttpGet;

                MetadataExchangeClient metadataClient =
                    new MetadataExchangeClient(metadataAddress, metadataExchangeMode);

                // Referenced metadata documents are fetched too, so the importer sees the full
                // description.
                metadataClient.ResolveMetadataReferences = true;

                MetadataSet metadataSet = metadataClient.GetMetadata();
                WsdlImporter wsdlImporter = new WsdlImporter(metadataSet);

                contracts = wsdlImporter.ImportAllContracts();
                endpoints = wsdlImporter.ImportAllEndpoints();

                generator = new ServiceContractGenerator();
                var 
                contractEndPointsDictionary = new Dictionary<string, IEnumerable<ServiceEndpoint>>();

                // Each contract gets a generated client type and a dictionary entry, keyed by
                // contract name, listing that contract's endpoints. Metadata with no contracts is
                // rejected before any compilation.
                if (contracts != null && contracts.Count > 0)
                {
                    foreach (ContractDescription contract in contracts)
                    {
                        generator.GenerateServiceContractType(contract);

                        contractEndPointsDictionary[contract.Name] = endpoints.Where(se =>
                          se.Contract.Name == contract.Name).ToList();
                    }
                }
                else
                {
                    throw new System.Exception("No contract found for given URI.");
                }

                // Errors recorded while generating code stop the call before compiling.
                if (generator.Errors.Count != 0)
                {
                    throw new Exception("There were errors during code compilation.");
                }

                // The generated code is compiled as Visual Basic against the three framework
                // assemblies it references, and the assembly exists only in memory.
                var codeDomProvider = System.CodeDom.Compiler.CodeDomProvider.CreateProvider("VB");
                var compilerParameters = new CompilerParameters(new string[] { "System.dll", "System.ServiceModel.dll", "System.Runtime.Serialization.dll" })
                {
                    GenerateInMemory = true
                };
                var results = codeDomProvider.CompileAssemblyFromDom(compilerParameters, generator.TargetCompileUnit);

                if (results.Errors.Count > 0)
                {
                    throw new Exception("There were errors during generated code compilation");
                }
                else
                {
                    // Find type Implements input contract type
                    generatedType = results.CompiledAssembly.GetTypes()
                        .First(t => t.IsClass && t.GetInterface(contractName) != null
                            && t.GetInterface(typeof(ICommunicationObject).Name) != null);

                    // The first imported endpoint for the named contract is used. A contractName
                    // that is not a key here throws KeyNotFoundException, and a contract with no
                    // endpoints makes First throw.
                    endpoint = contractEndPointsDictionary[contractName].First();
                    // Send and receive timeouts are set to ten minutes each.
                    endpoint.Binding.SendTimeout = new TimeSpan(0, 10, 0);
                    endpoint.Binding.ReceiveTimeout = new TimeSpan(0, 10, 0);

                    // Size quotas are lifted to int.MaxValue for the three binding types matched
                    // by class name; other bindings keep their imported limits. WSHttpBinding has
                    // no MaxBufferSize setting, so it gets one line fewer.
                    if (!string.IsNullOrWhiteSpace(endpoint.Binding.GetType().Name))
                    {
                        switch (endpoint.Binding.GetType().Name.ToUpper())
                        {
                            case "BASICHTTPBINDING":
                                ((BasicHttpBinding)endpoint.Binding).MaxReceivedMessageSize = int.MaxValue;
                                ((BasicHttpBinding)endpoint.Binding).MaxBufferPoolSize = int.MaxValue;
                                ((BasicHttpBinding)endpoint.Binding).MaxBufferSize = int.MaxValue;
                                ((BasicHttpBinding)endpoint.Binding).ReaderQuotas.MaxStringContentLength = int.MaxValue;
                                break;
                            case "NETTCPBINDING":
                                ((NetTcpBinding)endpoint.Binding).MaxReceivedMessageSize = int.MaxValue;
                                ((NetTcpBinding)endpoint.Binding).MaxBufferPoolSize = int.MaxValue;
                                ((NetTcpBinding)endpoint.Binding).MaxBufferSize = int.MaxValue;
                                ((NetTcpBinding)endpoint.Binding).ReaderQuotas.MaxStringContentLength = int.MaxValue;
                                break;
                            case "WSHTTPBINDING":
                                ((WSHttpBinding)endpoint.Binding).MaxReceivedMessageSize = int.MaxValue;
                                ((WSHttpBinding)endpoint.Binding).MaxBufferPoolSize = int.MaxValue;
                                ((WSHttpBinding)endpoint.Binding).ReaderQuotas.MaxStringContentLength = int.MaxValue;
                                break;
                        }
                    }


                    // The generated client is created through its constructor that takes a Binding
                    // and an EndpointAddress, so it talks to the imported endpoint with the
                    // adjusted binding.
                    var instance = (ICommunicationObject)results.CompiledAssembly.CreateInstance(
                        generatedType.Name, false, BindingFlags.CreateInstance, null,
                         new object[] { endpoint.Binding, endpoint.Address }, CultureInfo.CurrentCulture, null);
                    try
                    {
                    // The operation is found by name only, so operationParameters must fit its
                    // signature.
                    MethodInfo operation = instance.GetType().GetMethod(operationName);

                    // The result is converted by the CLR name of the return type. For example, an
                    // Int32 return comes back as a boxed int and a DataTable is returned as is.
                    // Any return type not listed gives null even though the operation was
                    // executed.
                    switch (operation.ReturnType.Name.Trim().ToUpper())
                    {
                        case "STRING":
                            return operation.Invoke(instance, operationParameters).ToString();
                        case "INT32":
                        case "INTEGER":
                            return Convert.ToInt32(operation.Invoke(instance, operationParameters));
                        case "BOOLEAN":
                            return Convert.ToBoolean(operation.Invoke(instance, operationParameters));
                        case "DATATABLE":
                            return (DataTable)operation.Invoke(instance, operationParameters);
                        case "DATABASE_TRANSACTION_RESPONSE":
                            return operation.Invoke(instance, operationParameters).ToString();
                        case "DATE":
                        case "DATETIME":
                            return Convert.ToDateTime(operation.Invoke(instance, operationParameters));
                        default:
                            return null;
                    }
                    }
                    finally
                    {
                        // The client is closed on every exit from the call, including when the
                        // operation throws.
                        CloseClient(instance);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Closes the generated client, aborting it when it is faulted or Close fails.
        /// </summary>
        private static void CloseClient(ICommunicationObject client)
        {
            // A null client has nothing to release.
            if (client == null)
                return;
            try
            {
                // Close on a faulted channel throws, so a faulted client is aborted instead; if
                // Close itself fails, the catch still aborts the client.
                if (client.State == CommunicationState.Faulted)
                    client.Abort();
                else
                    client.Close();
            }
            catch (Exception)
            {
                client.Abort();
            }
        }
    }
    #endregion
}
