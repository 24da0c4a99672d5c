/*
 * Builds WCF client proxies at run time from a service's published metadata, and compiles user
 * formula expressions into VB methods; both are then called through reflection.
 * InvokeWCFServiceMigration gets a contract-to-endpoint map and a compiled proxy assembly from
 * createWCFServiceObject. That method reads them from the clsWCFService store and falls back to
 * _createChildWCFServiceObject, which downloads metadata, generates and compiles the proxy, and
 * stores both. GenerateFunctionAssembly builds VB source for class ns.Class1 from formula rows,
 * using getParamForFormula to turn field references into parameter names, and keeps the result in
 * dcFormulaAssembly with a checksum in dcCheckSum. It also sets the shared formulaAssembly field,
 * which ProcessCommand needs, so it must run first; otherwise ProcessCommand returns an empty
 * string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Xml.XPath;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.DataContracts.UCPCTL;
using System.Linq;
using System.Text;
using System.Data.Common;
using PelroRio.Services.UCPCTL.DB_Provider;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.Service.BasketEntry.DataContracts;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;
using System.Collections.ObjectModel;
using System.ServiceModel.Description;
using System.Reflection;
namespace PelroRio.Services.UCPCTL
{
    /// <summary>
    /// This is the main class that implements the Usability contract. Used for get and set operations
    /// </summary>
    // NOTE: If you change the class name "UCP_UCPCTL" here, you must also update the reference to "UCP_UCPCTL" in Web.config.
    // class to do the operations of Get and Set
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// common wcf call for migrated code, all calls rom migrated code to wcf service functions should pass through this function
        /// </summary>
        /// <param name="wcfServiceUrl"></param>
        /// <param name="contractName"></param>
        /// <param name="operationName"></param>
        /// <param name="operationParameters"></param>
        /// <returns></returns>
        ///
        #region "Utility Functions"
        public object InvokeWCFServiceMigration(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters)
        {
            Type _contractType = null;
            System.ServiceModel.Description.ServiceEndpoint _endPoint = null;
            MethodInfo _methodInfo = null;
            object _wcfObject = null;
            // Holds the function-log switch read from entity config; it is only read when the
            // logger has to be created.
            string sAllowLog = "";
            try
            {
                // Falls back to a fixed user id so the logger created below always gets a
                // non-empty user.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = "Deafault_Dealer";
                }
                // The logger is a field created once and reused on later calls. Its on/off value
                // comes from entity config, goes through ValidateConfig and is uppercased before
                // use.
                if (LogFunction == null)
                {
                    sAllowLog = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGRAllowFunctionExecutionLog", (long)iEntityId, "");
                    sAllowLog = ValidateConfig("UCPMGRAllowFunctionExecutionLog", sAllowLog);
                    LogFunction = new New_Log("MGRFunction", globalUserId, sAllowLog.ToUpper(), iEntityId);
                }
                object[] _wcfObjectParams = null;
                // Slot 0 holds a dictionary from contract name to endpoints, slot 1 the
                // CompilerResults of the generated proxy. If createWCFServiceObject returns null,
                // reading slot 1 throws, and the exception is logged and rethrown by the catch
                // below.
                _wcfObjectParams = createWCFServiceObject(wcfServiceUrl);
                CompilerResults _compilerResults = (CompilerResults)_wcfObjectParams[1];
                // CompilerResults.Errors also holds warnings, so any entry at all, warning or
                // error, aborts the call.
                if (_compilerResults.Errors.Count > 0)
                {
                    throw new Exception("There were errors during generated code compilation: " + _compilerResults.Errors.ToString());
                }
                // Chooses the first compiled class that implements both the named contract
                // interface and ICommunicationObject, which is the generated client class rather
                // than the contract or channel interface. First throws InvalidOperationException
                // when no such class exists.
                _contractType = _compilerResults.CompiledAssembly.GetTypes().First(t => t.IsClass && t.GetInterface(contractName) != null && t.GetInterface(typeof(ICommunicationObject).Name) != null);
                // The map is declared dynamic because the array slot is typed object and must be
                // indexed by contract name; the empty dictionary created here is replaced on the
                // next line.
                dynamic _contractandEndPoints = new System.Collections.Generic.Dictionary<string, IEnumerable<ServiceEndpoint>>();
                _contractandEndPoints = _wcfObjectParams[0];
                // Uses only the first endpoint listed for the contract. A contract name not in the
                // map, or one with no endpoints, throws here.
                _endPoint = _contractandEndPoints[contractName][0];
                // All four binding timeouts are raised to ten minutes before the client is built,
                // so long-running operations do not time out at the binding defaults.
                _endPoint.Binding.SendTimeout = new TimeSpan(0, 10, 0);
                _endPoint.Binding.ReceiveTimeout = new TimeSpan(0, 10, 0);
                _endPoint.Binding.OpenTimeout = new TimeSpan(0, 10, 0);
                _endPoint.Binding.CloseTimeout = new TimeSpan(0, 10, 0);
                // Instantiates the client through its (Binding, EndpointAddress) constructor. The
                // type is looked up by its simple name with ignoreCase false.
                _wcfObject = _compilerResults.CompiledAssembly.CreateInstance(_contractType.Name, false, BindingFlags.CreateInstance, null, new object[] { _endPoint.Binding, _endPoint.Address }, System.Globalization.CultureInfo.CurrentCulture, null);
                // GetMethod returns null when no public method has this name; reading ReturnType
                // then throws inside the try.
                _methodInfo = _wcfObject.GetType().GetMethod(operationName);
                // The result is converted according to the return type's simple name, uppercased.
                // For example, an operation returning Int32 gives "INT32" and is returned through
                // Convert.ToInt32. For any return type not listed, including void, the operation
                // is not invoked and null is returned.
                switch (_methodInfo.ReturnType.Name.Trim().ToUpper())
                {
                    case "STRING":
                        return _methodInfo.Invoke(_wcfObject, operationParameters).ToString();
                    case "INT32":
                    case "INTEGER":
                        return Convert.ToInt32(_methodInfo.Invoke(_wcfObject, operationParameters));
                    case "BOOLEAN":
                        return Convert.ToBoolean(_methodInfo.Invoke(_wcfObject, operationParameters));
                    case "DATATABLE":
                        return (DataTable)_methodInfo.Invoke(_wcfObject, operationParameters);
                    // A DATABASE_TRANSACTION_RESPONSE result is handed back as its ToString text,
                    // just like STRING.
                    case "DATABASE_TRANSACTION_RESPONSE":
                        return _methodInfo.Invoke(_wcfObject, operationParameters).ToString();
                    case "DATE":
                    case "DATETIME":
                        return Convert.ToDateTime(_methodInfo.Invoke(_wcfObject, operationParameters));
                    default:
                        return null;
                }
            }
            catch (Exception _ex)
            {
                LogFunction.errorMessage("Unable to invoke wcf object " + _ex.ToString());
                throw _ex;
            }
            finally
            {
                // Runs on every exit, including the returns inside the switch and rethrown
                // exceptions. Only the buffered log file is closed; LogFunction stays assigned for
                // later calls.
                LogFunction.CloseBufferLogFile();
            }
        }

        /// <summary>
        /// Returns the cached contract/endpoint map and compiled proxy for a URL, building both
        /// when either one is missing from the store.
        /// </summary>
        public object[] createWCFServiceObject(string wcfServiceUrl)
        {
            object[] _wcfObjectParams = new object[2];
            try
            {
                // Lowercasing the URL makes the store lookup ignore the URL's letter case.
                wcfServiceUrl = wcfServiceUrl.ToLower();
                _wcfObjectParams[0] = PelroRio.Services.UCP.Service.clsWCFService.getInstance().GetendpointsForContracts(wcfServiceUrl);
                _wcfObjectParams[1] = PelroRio.Services.UCP.Service.clsWCFService.getInstance().GetCompilerParameters(wcfServiceUrl);
                // Both entries must be present to use the stored pair. If only one is found, the
                // whole pair is rebuilt and replaces it.
                if (_wcfObjectParams[0] == null || _wcfObjectParams[1] == null)
                {
                    _wcfObjectParams = _createChildWCFServiceObject(wcfServiceUrl);
                    if (_wcfObjectParams[0] == null && _wcfObjectParams[1] == null)
                    {
                        LogFunction.infoMessage("Unable to create new wcf objects");
                        return null;
                    }

                }
                else
                {
                    LogFunction.infoMessage("Wcf object from Cache");
                }
                return _wcfObjectParams;
            }
            catch (Exception _ex)
            {
                LogFunction.infoMessage("Unable to create wcf object " + _ex.ToString());
                throw _ex;
            }
        }
        /// <summary>
        /// Builds a proxy from scratch. It fetches metadata over a binding chosen from config,
        /// imports the contracts and endpoints, generates contract types, compiles them in memory
        /// with the VB provider, and stores both results in clsWCFService.
        /// </summary>
        private object[] _createChildWCFServiceObject(string wcfServiceUrl)
        {
            Collection<System.ServiceModel.Description.ContractDescription> _contracts;
            object[] _wcfObjectParams = new object[2];
            Uri mexAddress;
            // HttpGet is the default retrieval mode; only the NETTCP binding switches to the
            // WS-MetadataExchange mode, since plain HTTP GET cannot be used over TCP.
            MetadataExchangeClientMode mode = System.ServiceModel.Description.MetadataExchangeClientMode.HttpGet;
            MetadataExchangeClient _mc = null;
            try
            {

                System.ServiceModel.Description.ServiceEndpointCollection _endPoints;
                System.ServiceModel.Description.ServiceContractGenerator _cg;
                string _strWCFBindingType = "HTTP";
                string strMigrationWCFServicePath = string.Empty;
                // The binding type is "HTTP" when the UCPWCFBindingType app setting is absent.
                _strWCFBindingType = System.Configuration.ConfigurationManager.AppSettings.Get("UCPWCFBindingType") == null ? "HTTP" : System.Configuration.ConfigurationManager.AppSettings.Get("UCPWCFBindingType").ToString();
                strMigrationWCFServicePath = System.Configuration.ConfigurationManager.AppSettings.Get("UCPMigrationWCFServicePath") == null ? "" : System.Configuration.ConfigurationManager.AppSettings.Get("UCPMigrationWCFServicePath").ToString();
                if (strMigrationWCFServicePath != "")
                {
                    wcfServiceUrl = strMigrationWCFServicePath + wcfServiceUrl.Substring(wcfServiceUrl.LastIndexOf("/"), wcfServiceUrl.Length - wcfServiceUrl.LastIndexOf("/"));
                }
                mexAddress = new System.Uri(wcfServiceUrl);
                LogFunction.infoMessage("Create new WCF object START WCF Binding Type :" + _strWCFBindingType + "WCF URL:" + wcfServiceUrl);
                // Picks the metadata client binding. Every branch allows messages up to 6,000,000
                // bytes, and any unknown setting gets the same plain BasicHttpBinding as "HTTP".
                switch (_strWCFBindingType.ToUpper())
                {
                    case "HTTP":
                        _mc = new MetadataExchangeClient(new BasicHttpBinding { Name = "IMetadataExchangeHttp", MaxReceivedMessageSize = 6000000, Security = { Mode = BasicHttpSecurityMode.None } });
                        break;
                    case "HTTPS":
                        _mc = new MetadataExchangeClient(new WSHttpBinding { Name = "IMetadataExchangeHttps", MaxReceivedMessageSize = 6000000, Security = { Mode = SecurityMode.Transport, Message = { ClientCredentialType = MessageCredentialType.None, EstablishSecurityContext = true } } });
                        break;
                    case "BASICHTTPS":
                        _mc = new MetadataExchangeClient(new BasicHttpsBinding { Name = "IMetadataExchangeHttps1", MaxReceivedMessageSize = 6000000, Security = { Mode = BasicHttpsSecurityMode.Transport, Transport = { ClientCredentialType = HttpClientCredentialType.None } } });
                        break;
                    case "NETTCP":
                        _mc = new MetadataExchangeClient(new NetTcpBinding { Name = "IMetadataExchangeNetTcp", MaxReceivedMessageSize = 6000000, Security = { Mode = SecurityMode.Transport }, TransferMode = TransferMode.Buffered });
                        mode = System.ServiceModel.Description.MetadataExchangeClientMode.MetadataExchange;
                        break;
                    default:
                        _mc = new MetadataExchangeClient(new BasicHttpBinding { Name = "IMetadataExchangeHttp", MaxReceivedMessageSize = 6000000, Security = { Mode = BasicHttpSecurityMode.None } });
                        break;
                }

                if (_mc != null)
                {
                    // Makes the client follow the imports and references inside the metadata, so
                    // contracts and schemas spread over several documents are all fetched.
                    _mc.ResolveMetadataReferences = true;
                }

                // When ReferWCFServiceCertificate for entity 4 begins with "Y" (which includes
                // "YES"), the process-wide ServicePointManager.SecurityProtocol is set to TLS 1.0,
                // 1.1 and 1.2 before the download. This setting applies to every later outgoing
                // connection in the AppDomain, not just this one.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ReferWCFServiceCertificate", 4L, "") != null)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ReferWCFServiceCertificate", 4L, "").ToUpper() == "YES"
                        || PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("ReferWCFServiceCertificate", 4L, "").ToString().ToUpper().StartsWith("Y"))
                    {
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                    }

                }
                // GetMetadata performs the network call; the importer then turns the returned
                // documents into contract and endpoint descriptions.
                WsdlImporter _importer = new WsdlImporter(_mc.GetMetadata(mexAddress, mode));
                _contracts = _importer.ImportAllContracts();
                _endPoints = _importer.ImportAllEndpoints();
                _cg = new ServiceContractGenerator();
                var endpointsForContracts = new Dictionary<string, IEnumerable<System.ServiceModel.Description.ServiceEndpoint>>();
                // For each contract, a CodeDOM type is added to the generator's compile unit, and
                // the contract name is mapped to the endpoints whose contract has that name. Two
                // contracts with the same name leave only the later mapping.
                if (_contracts.Count > 0)
                {
                    foreach (System.ServiceModel.Description.ContractDescription contract in _contracts)
                    {
                        _cg.GenerateServiceContractType(contract);
                        endpointsForContracts[contract.Name] = _endPoints.Where(se => se.Contract.Name == contract.Name).ToList();
                    }
                }
                else
                {
                    // Metadata with no contracts is treated as a failure; the exception goes
                    // through the catch below, which logs it and rethrows.
                    _wcfObjectParams = null;
                    _mc = null;
                    mexAddress = null;
                    _endPoints = null;
                    throw new System.Exception("No contract found for given URI.");
                }
                _wcfObjectParams[0] = new object();
                _wcfObjectParams[0] = endpointsForContracts;
                // The endpoint map is stored under the URL as rewritten above, and before
                // generator errors are checked. A generator failure can therefore leave the map
                // stored without a compiled proxy.
                PelroRio.Services.UCP.Service.clsWCFService.getInstance().SetendpointsForContracts(wcfServiceUrl, endpointsForContracts);
                if (_cg.Errors.Count != 0)
                {
                    _wcfObjectParams = null;
                    _mc = null;
                    mexAddress = null;
                    _endPoints = null;
                    throw new System.Exception("There were errors during code compilation.");
                }

                // The generated code is compiled in memory against the three listed framework
                // assemblies. Compiler errors are not checked here; InvokeWCFServiceMigration
                // checks them after reading slot 1.
                System.CodeDom.Compiler.CodeDomProvider _codeDomProvider = System.CodeDom.Compiler.CodeDomProvider.CreateProvider("VB");
                System.CodeDom.Compiler.CompilerParameters _compilerParams = new System.CodeDom.Compiler.CompilerParameters(new string[] { "System.dll", "System.ServiceModel.dll", "System.Runtime.Serialization.dll" });
                _compilerParams.GenerateInMemory = true;
                System.CodeDom.Compiler.CompilerResults _compilerResults = _codeDomProvider.CompileAssemblyFromDom(_compilerParams, _cg.TargetCompileUnit);
                _wcfObjectParams[1] = new object();
                _wcfObjectParams[1] = _compilerResults;
                PelroRio.Services.UCP.Service.clsWCFService.getInstance().SetCompilerParameters(wcfServiceUrl, _compilerResults);
                LogFunction.infoMessage("Create new WCF object END");
                return _wcfObjectParams;
            }
            catch (Exception _ex)
            {
                LogFunction.infoMessage("Unable to create new WCF object" + _ex.ToString());
                throw _ex;
            }
        }

        /// <summary>
        /// to execute each formula method
        /// </summary>
        /// <param name="formulaID"></param>
        /// <param name="dtParameters"></param>
        /// <returns></returns>
        private string ProcessCommand(string formulaID, DataTable dtParameters)
        {
            // Arguments are collected in row order, so the row order of dtParameters must match
            // the parameter order of the generated method.
            List<object> paramArray = new List<object>();
            string output = null;
            try
            {
                // formulaAssembly is null when GenerateFunctionAssembly has not run or returned
                // before assigning it; in that case no formula is evaluated and "" is returned.
                if (formulaAssembly == null)
                    return "";

                // Each Parameter_Value is passed as a double when IsNumeric accepts it, otherwise
                // as its string. For example, "12.5" becomes 12.5 and "ABC" stays "ABC".
                for (int rCount = 0; rCount <= dtParameters.Rows.Count - 1; rCount++)
                {
                    if (IsNumeric(dtParameters.Rows[rCount]["Parameter_Value"].ToString()))
                    {
                        paramArray.Add(Convert.ToDouble(dtParameters.Rows[rCount]["Parameter_Value"].ToString()));
                    }
                    else
                    {
                        paramArray.Add(dtParameters.Rows[rCount]["Parameter_Value"].ToString());
                    }
                }

                // Perform method invocation via reflection.
                var m = formulaAssembly.CompiledAssembly.GetType("ns.Class1").GetMethod("Evaluate_" + formulaID);
                // Invokes only when a method named "Evaluate_" plus the id exists and its
                // parameter count equals the row count; any mismatch yields "". It is invoked with
                // a null target, so the method must be static (Shared in VB).
                if ((m != null) && (m.GetParameters().Length == dtParameters.Rows.Count))
                {
                    output = m.Invoke(null, paramArray.ToArray()).ToString();
                }
                else
                {
                    output = "";
                }
                return output;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Ensures formulaAssembly holds a compiled assembly for the template and mode. It reuses
        /// the cached one when the stored checksum still matches the database; otherwise it
        /// generates VB source from the formula rows and recompiles.
        /// </summary>
        void GenerateFunctionAssembly(MyLog logobj, string strTemplateCode, bool Angular_mode, bool isAmendMode)
        {

            string strFilter = string.Empty;
            DataTable dt = null;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string[] sParameter = null;
            string FieldNames = null;
            Microsoft.VisualBasic.VBCodeProvider provider = new Microsoft.VisualBasic.VBCodeProvider();
            CompilerParameters cp = new CompilerParameters();
            bool isPresent = false;
            string sCheckSum = "";
            string sPrevCheckSum = "";
            bool isCompilationRequired = false;
            try
            {
                // In Angular mode every FORMULA row qualifies. Otherwise Function_Execution must
                // also contain MGRAMD in amend mode, or Interface in normal mode.
                if (isAmendMode)
                {
                    strFilter = Angular_mode ? "UFD_Function_Type like 'FORMULA'" : "UFD_Function_Type like 'FORMULA' AND Function_Execution like '%MGRAMD%'";
                }
                else
                {
                    strFilter = Angular_mode ? "UFD_Function_Type like 'FORMULA'" : "UFD_Function_Type like 'FORMULA' AND Function_Execution like '%Interface%'";
                }
                if (LogFormula == null)
                {
                    LogFormula = new New_Log("MGRFormula", globalUserId, "Y", iEntityId);
                }
                // The cache key is the template code followed by "True" or "False", so amend and
                // normal assemblies are cached apart; template "T1" in amend mode uses "T1True".
                // TryGetValue also sets the shared formulaAssembly field on a hit.
                if (dcFormulaAssembly.TryGetValue(strTemplateCode + isAmendMode.ToString(), out formulaAssembly))
                {
                    isPresent = true;
                    LogExecution.debugMessage("Formula Assembly already present in cache, checksum validation started.");
                }
                else
                {
                    isCompilationRequired = true;
                    LogExecution.debugMessage("Formula Assembly not present in cache, generation started.");
                }
                if (isPresent)
                {

                    // The checksum covers the template's FORMULA definition rows, so an edit to
                    // any formula changes it. Single quotes in the template code are doubled
                    // before being placed in the query text.
                    string sChecksumQuery = "UCP_Function_Definition nolock where UFD_Function_Type ='Formula' and UFD_Template_ID =(select Template_ID from Template_Master with(nolock) where Template_Code='" + (strTemplateCode ?? "").Replace("'", "''") + "')";
                    sCheckSum = oDB.DB_CalculateChecksum(sChecksumQuery);

                    // A matching checksum reuses the cached assembly, and a changed one forces
                    // recompilation. With no stored checksum, the current one is recorded and the
                    // cached assembly is kept without recompiling.
                    if (dcCheckSum.TryGetValue(strTemplateCode + isAmendMode.ToString() + "FORMULACHECKSUM", out sPrevCheckSum))
                    {
                        if (sPrevCheckSum != sCheckSum)
                        {
                            LogExecution.debugMessage("Checksum not matched, Formula Assembly to be updated in dictionary.");
                            isCompilationRequired = true;
                        }
                        else
                        {
                            LogExecution.debugMessage("Checksum  matched, formula Assembly taken from dictionary.");
                            return;
                        }
                    }
                    else
                    {
                        LogExecution.debugMessage("Old Checksum not present, formula Assembly taken from dictionary, Checksum added to dictionary.");
                        dcCheckSum.TryAdd(strTemplateCode + isAmendMode.ToString() + "FORMULACHECKSUM", sCheckSum);
                        return;
                    }
                }

                // Compiled as an in-memory library, because it is only reached through reflection.
                cp.GenerateExecutable = false;
                cp.GenerateInMemory = true;

                // Create the source code to the function and compile it.
                sb.AppendLine("Imports Microsoft.VisualBasic");
                sb.AppendLine("Imports System");
                sb.AppendLine("Namespace ns ");
                sb.AppendLine("class Class1 ");

                // With no function definitions, the method returns before compiling.
                // formulaAssembly keeps whatever the cache lookup gave it, which is null when
                // nothing was cached.
                if (dtFunctionDefinition == null)
                {
                    return;
                }
                if (dtFunctionDefinition.Rows.Count == 0)
                {
                    return;
                }
                // Clone copies only the schema; the qualifying rows are added below.
                dt = dtFunctionDefinition.Clone();

                // The filter here only decides whether the loop runs at all. Each row is then
                // tested again in code, where the type must equal "FORMULA" exactly.
                if (dtFunctionDefinition.Select(strFilter).Length > 0)
                {
                    foreach (DataRow _dr in dtFunctionDefinition.Rows)
                    {
                        if (!(Angular_mode))
                        {
                            if (isAmendMode)
                            {
                                if ((_dr["UFD_Function_Type"].ToString() == "FORMULA") && _dr["Function_Execution"].ToString().Contains("MGRAMD"))
                                {
                                    dt.Rows.Add(_dr.ItemArray);
                                }
                            }
                            else if ((_dr["UFD_Function_Type"].ToString() == "FORMULA") && _dr["Function_Execution"].ToString().Contains("Interface"))
                            {
                                dt.Rows.Add(_dr.ItemArray);
                            }
                        }
                        else
                        {
                            if ((_dr["UFD_Function_Type"].ToString() == "FORMULA"))
                            {
                                dt.Rows.Add(_dr.ItemArray);
                            }
                        }
                    }
                }
                // Deal rows matching the same filter are copied into the collected table with
                // ImportRow, which maps them onto its schema.
                if (dtFunctionDeals != null)
                {
                    if ((dtFunctionDeals.Rows.Count > 0))
                    {
                        if (dtFunctionDeals.Select(strFilter).Length > 0)
                        {
                            if (dt != null)
                            {
                                foreach (DataRow _drDeal in dtFunctionDeals.Select(strFilter))
                                    dt.ImportRow(_drDeal);
                            }
                            else
                            {
                                foreach (DataRow _drDeal in dtFunctionDeals.Select(strFilter))
                                    dt.ImportRow(_drDeal);
                            }
                        }
                    }
                }
                // For each collected row, getParamForFormula rewrites the formula text and fills
                // the parameter list, and generateFormulaMethod adds source built from ufd_id. The
                // list and text are reset after each row because getParamForFormula appends to
                // whatever it receives.
                if ((dt != null))
                {
                    for (int iCount = 0; iCount <= dt.Rows.Count - 1; iCount++)
                    {
                        getParamForFormula(dt.Rows[iCount]["UFD_Function_Name"].ToString(), dt.Rows[iCount]["FunctionMode"].ToString(), ref sParameter, ref FieldNames);
                        sb.AppendLine(generateFormulaMethod(dt.Rows[iCount]["ufd_id"].ToString(), sParameter, FieldNames));
                        sParameter = null;
                        FieldNames = "";
                    }
                }
                // Basketexit
                if (sBasketSize == "N" && oCustomTabDetails != null)
                {
                    DataRow[] drCTBT = null;
                    drCTBT = oCustomTabDetails.ToDataTable<BasketEntryUIColumns>().Select(@"Formulae <> ''");
                    if (drCTBT.Length > 0)
                    {
                        for (int iCount = 0; iCount <= drCTBT.Length - 1; iCount++)
                        {
                            getParamForFormula(drCTBT[iCount]["Formulae"].ToString(), "Custom", ref sParameter, ref FieldNames);
                            sb.AppendLine(generateFormulaMethod(drCTBT[iCount]["ID"].ToString() + drCTBT[iCount]["ColumnName"].ToString(), sParameter, FieldNames));
                            sParameter = null;
                            FieldNames = "";
                        }
                    }

                }
                sb.AppendLine("End Class");
                sb.AppendLine("End Namespace");
                string sText = Convert.ToString(sb);
                // Compile errors are only logged, together with the full generated source and the
                // line of each error. The result is still cached and assigned below.
                CompilerResults compiledFormula = provider.CompileAssemblyFromSource(cp, new string[1] { sText });
                if (compiledFormula.Errors.Count > 0)
                {
                    if (LogFormula != null)
                    {
                        LogFormula.infoMessage("Error in compiling formula." + "Please check formula code" + Environment.NewLine);
                        LogFormula.infoMessage(sb.ToString());
                        for (int iPut = 0; iPut <= compiledFormula.Errors.Count - 1; iPut++)
                        {
                            LogFormula.infoMessage("Error at line " + compiledFormula.Errors[iPut].Line.ToString() + " :- " + compiledFormula.Errors[iPut].ErrorText);
                        }
                    }
                }

                // A second lookup decides between replacing and adding. TryUpdate only replaces an
                // entry that still holds the value just read; the checksum is replaced the same
                // way, against the previous checksum.
                if (dcFormulaAssembly.TryGetValue(strTemplateCode + isAmendMode.ToString(), out formulaAssembly))
                {
                    if (isCompilationRequired)
                    {
                        dcFormulaAssembly.TryUpdate(strTemplateCode + isAmendMode.ToString(), compiledFormula, formulaAssembly);
                        formulaAssembly = compiledFormula;
                        dcCheckSum.TryUpdate(strTemplateCode + isAmendMode.ToString() + "FORMULACHECKSUM", sCheckSum, sPrevCheckSum);
                        LogExecution.debugMessage("Formula Assembly updated in dictionary.");
                    }
                }
                else
                {
                    dcFormulaAssembly.TryAdd(strTemplateCode + isAmendMode.ToString(), compiledFormula);
                    formulaAssembly = compiledFormula;
                    // On first generation the checksum is calculated here, because the checksum
                    // branch above only runs for cached assemblies.
                    string sChecksumQuery = "UCP_Function_Definition nolock where UFD_Function_Type ='Formula' and UFD_Template_ID =(select Template_ID from Template_Master with(nolock) where Template_Code='" + (strTemplateCode ?? "").Replace("'", "''") + "')";
                    sCheckSum = oDB.DB_CalculateChecksum(sChecksumQuery);
                    dcCheckSum.TryAdd(strTemplateCode + isAmendMode.ToString() + "FORMULACHECKSUM", sCheckSum);
                    LogExecution.debugMessage("Formula Assembly generated, added to dictionary.");
                }
                LogFormula.CloseBufferLogFile();
            }
            catch (Exception ex)
            {
                // Logs and closes the formula log before rethrowing, so a failed compile leaves no
                // buffered log open.
                if (LogFormula != null)
                {
                    LogFormula.errorMessage("Exception in Formula compilation: " + ex.Message.ToString());
                    LogFormula.CloseBufferLogFile();
                }
                throw ex;
            }
        }

        /// <summary>
        /// Rewrites a formula text for code generation. Recognised field references lose their CG.,
        /// CT., BA. or UDF. prefix, each such name is added once to strCodeParas, and the rewritten
        /// text is returned through strCode.
        /// </summary>
        void getParamForFormula(string FunctionName, string FunctionMode, ref string[] strCodeParas, ref string strCode)
        {

            try
            {
                string sFunctionId = FunctionName;
                string sFunctionMode = FunctionMode;
                string s = "";

                string strInputField = "";
                string FunctionNameAlter = "";
                int iUDFIdx = -1;
                s = sFunctionId;
                FunctionNameAlter = s;
                // IF, comparison signs, brackets, commas and the listed string methods are blanked
                // out, so only operands remain as tokens. These replacements are case-sensitive.
                string[] strReplaceValue = { "IF", "=", ">", "<", "(", ")", ",", ".split", ".SPLIT", ".Replace", ".REPLACE", ".Mid", ".MID" };
                for (int iCount = 0; iCount <= strReplaceValue.Length - 1; iCount++)
                {
                    FunctionNameAlter = FunctionNameAlter.Replace(strReplaceValue[iCount], " ");
                }
                // Tokens are split on arithmetic operators, spaces, CR, LF and tab, then
                // de-duplicated. For example, "IF(CG.Qty>5,CG.Qty*CG.Price,0)" yields the tokens
                // "CG.Qty", "5", "CG.Price" and "0", plus empty strings that are skipped.
                string[] strArray = FunctionNameAlter.Split(Convert.ToChar("+"), Convert.ToChar("-"), Convert.ToChar("*"), Convert.ToChar("/"),
                    Convert.ToChar("%"), Convert.ToChar(" "),Convert.ToChar(13),Convert.ToChar(10),Convert.ToChar(9)).Distinct().ToArray();
                for (int iField = 0; iField <= strArray.Length - 1; iField++)
                {
                    strInputField = strArray[iField].ToString().Trim();
                    if (!string.IsNullOrEmpty(strInputField.Trim()))
                    {
                        // Prefixed tokens are skipped when the source used to look them up is
                        // null.
                        if (strInputField.ToUpper().StartsWith("CG"))
                        {
                            if (dtCGColumnDetails == null)
                            {
                                continue;
                            }
                        }
                        else if (strInputField.ToUpper().StartsWith("CT"))
                        {
                            if (dtcustom == null)
                            {
                                continue;
                            }
                        }
                        else if (strInputField.ToUpper().StartsWith("UDF."))
                        {
                            if (oFieldDetails == null)
                            {
                                continue;
                            }
                        }

                        //CAPTN 85
                        if (dtCGColumnDetails != null && dtCGColumnDetails.Select("FieldName='" + strInputField.Trim().Replace("CG.", "") + "'").Length > 0 & (sFunctionMode.ToUpper() == "DEAL" | sFunctionMode.ToUpper() == "CLIENT" | sFunctionMode.ToUpper() == "MARKET"))
                        {
                            // A CG token counts only when its bare name is a FieldName in
                            // dtCGColumnDetails and the mode is DEAL, CLIENT or MARKET. A token
                            // without the prefix also matches, because Replace then leaves it
                            // unchanged. In DEAL mode, "CG.Qty*CG.Price" becomes "Qty*Price" with
                            // parameters Qty and Price.
                            FunctionName = FunctionName.Replace(strInputField, strInputField.Trim().Replace("CG.", "").ToString().Replace(",", ""));
                            if (strCodeParas == null)
                            {
                                // Resizing a null array creates a new one-element array for the
                                // first parameter; later names are appended only if not already
                                // present.
                                Array.Resize(ref strCodeParas, 1);
                                strCodeParas[strCodeParas.Length - 1] = strInputField.Trim().Replace("CG.", "").ToString().Replace(",", "");
                            }
                            else if (!strCodeParas.Contains(strInputField.Trim().Replace("CG.", "").ToString().Replace(",", "")))
                            {
                                Array.Resize(ref strCodeParas, strCodeParas.Length + 1);
                                strCodeParas[strCodeParas.Length - 1] = strInputField.Trim().Replace("CG.", "").ToString().Replace(",", "");
                            }
                        }
                        else if (dtcustom != null && dtcustom.Columns.Contains(strInputField.Trim().Replace("CT.", "")) & sFunctionMode.ToUpper() == "CUSTOM")
                        {
                            // A CT token counts in CUSTOM mode when its bare name is a column of
                            // dtcustom. Unprefixed column names also match here.
                            FunctionName = FunctionName.Replace(strInputField, strInputField.Trim().Replace("CT.", "").ToString().Replace(",", ""));
                            if (strCodeParas == null)
                            {
                                Array.Resize(ref strCodeParas, 1);
                                strCodeParas[strCodeParas.Length - 1] = strInputField.Trim().Replace("CT.", "").ToString().Replace(",", "");
                            }
                            else if (!strCodeParas.Contains(strInputField.Trim().Replace("CT.", "").ToString().Replace(",", "")))
                            {
                                Array.Resize(ref strCodeParas, strCodeParas.Length + 1);
                                strCodeParas[strCodeParas.Length - 1] = strInputField.Trim().Replace("CT.", "").ToString().Replace(",", "");
                            }
                        }
                        //  Basketexit
                        else if (dtcustom != null && dtcustom.Columns.Contains(strInputField.Trim().Replace("BA.", "")) & sFunctionMode.ToUpper() == "CUSTOM")
                        {
                            // Only reached when the CT branch did not match. BA tokens are checked
                            // against the same dtcustom columns in CUSTOM mode.
                            FunctionName = FunctionName.Replace(strInputField, strInputField.Trim().Replace("BA.", "").ToString().Replace(",", ""));
                            if (strCodeParas == null)
                            {
                                Array.Resize(ref strCodeParas, 1);
                                strCodeParas[strCodeParas.Length - 1] = strInputField.Trim().Replace("BA.", "").ToString().Replace(",", "");
                            }
                            else if (!strCodeParas.Contains(strInputField.Trim().Replace("BA.", "").ToString().Replace(",", "")))
                            {
                                Array.Resize(ref strCodeParas, strCodeParas.Length + 1);
                                strCodeParas[strCodeParas.Length - 1] = strInputField.Trim().Replace("BA.", "").ToString().Replace(",", "");
                            }
                        }
                        if (strInputField.ToUpper().StartsWith("UDF."))
                        {
                            // UDF tokens are matched against oFieldDetails by FieldName, ignoring
                            // case. This check runs separately from the branches above, and the
                            // stored FieldName, without commas, replaces the token and becomes the
                            // parameter name.
                            iUDFIdx = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToString().ToUpper() == strInputField.Replace("UDF.", "").ToUpper());
                            if (iUDFIdx > -1)
                            {
                                FunctionName = FunctionName.Replace(strInputField, oFieldDetails[iUDFIdx].FieldName.ToString().Replace(",", ""));
                                if (strCodeParas == null)
                                {
                                    Array.Resize(ref strCodeParas, 1);
                                    strCodeParas[strCodeParas.Length - 1] = oFieldDetails[iUDFIdx].FieldName.ToString().Replace(",", "");
                                }
                                else if (!strCodeParas.Contains(oFieldDetails[iUDFIdx].FieldName.ToString().Replace(",", "")))
                                {
                                    Array.Resize(ref strCodeParas, strCodeParas.Length + 1);
                                    strCodeParas[strCodeParas.Length - 1] = oFieldDetails[iUDFIdx].FieldName.ToString().Replace(",", "");
                                }
                            }
                        }
                    }
                }
                // The rewritten text goes back to the caller, which passes it to
                // generateFormulaMethod together with the parameter list.
                strCode = FunctionName;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
