/*
 * Calls an operation on a remote WCF service that is known at run time only by its metadata URL.
 * The method downloads the service's metadata by HTTP GET, imports its contracts and endpoints,
 * and generates client proxy code with ServiceContractGenerator. It compiles that code in memory
 * through CodeDom, picks the proxy class for the requested contract, and builds it on the first
 * endpoint of that contract. It then invokes the named operation by reflection and converts the
 * result according to the operation's return type name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ServiceModel.Description;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Reflection;
using System.ServiceModel;
using System.Data;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Holds no state between calls, so each call repeats the whole metadata download, code
    /// generation and compilation.
    /// </summary>
    class InvokeWcf
    {
        /// <summary>
        /// operationParameters are passed straight to MethodInfo.Invoke, so they must match the
        /// operation's parameters in count, order and type; contractName is compared with the
        /// imported contract's Name, not with a namespace-qualified name.
        /// </summary>
        public object InvokeWCFService(String wcfServiceUrl, String contractName, String operationName, object[] operationParameters)
        {


            Uri httpGetAddress = null;
            MetadataExchangeClientMode mexMode = MetadataExchangeClientMode.MetadataExchange;
            // Create MEX Client
            MetadataExchangeClient mexClient = null;
            MetadataSet metadata = null;
            WsdlImporter importer = null;
            System.Collections.ObjectModel.Collection<ContractDescription> contracts = null;
            ServiceEndpointCollection allEndpoints = null;
            ServiceContractGenerator generator = null;
            System.Type serviceContractType = null;
            ServiceEndpoint selectedServiceEndpoint = default(ServiceEndpoint);
            MethodInfo methodInfoToInvoke = null;
            Dictionary<string, IEnumerable<ServiceEndpoint>> allEndpointsPerContractDictionary = new Dictionary<string, IEnumerable<ServiceEndpoint>>();
            CodeGeneratorOptions options = null;
            CodeDomProvider compiler = null;
            CompilerParameters compilerparams = null;
            CompilerResults results = null;

            object assemblyInstance = null;
            DataTable dt;
            object functionReturnValue = null;

            try
            {

                httpGetAddress = new Uri(wcfServiceUrl);

                // Overrides the MetadataExchange default set above, so wcfServiceUrl is read as a
                // plain HTTP GET address for the WSDL rather than as a MEX endpoint.
                mexMode = MetadataExchangeClientMode.HttpGet;

                mexClient = new MetadataExchangeClient(httpGetAddress, mexMode);

                // Follows imported WSDL and schema references, so contracts spread over several
                // linked documents all end up in the metadata set.
                mexClient.ResolveMetadataReferences = true;

                // Get the metadata file from the service
                metadata = mexClient.GetMetadata();

                // Import the schemas and policies from the metadata file
                importer = new WsdlImporter(metadata);



                // Import the service contract(s)
                contracts = importer.ImportAllContracts();

                allEndpoints = importer.ImportAllEndpoints();

                generator = new ServiceContractGenerator();

                // List to maintain a list of endpoints corresponding to generated service contracts
                allEndpointsPerContractDictionary = new Dictionary<string, IEnumerable<ServiceEndpoint>>();

                // Generate type information for each contract

                if (contracts.Count > 0)
                {
                    foreach (ContractDescription contract in contracts)
                    {
                        // Adds this contract's proxy code to generator.TargetCompileUnit, which is
                        // compiled as a whole below; the dictionary entry keyed by contract.Name
                        // is where contractName is looked up later.
                        generator.GenerateServiceContractType(contract);
                        // we need a list of endpoints for each type of contract that's generated.

                        allEndpointsPerContractDictionary[contract.Name] = allEndpoints.Where(se => se.Contract.Name == contract.Name).ToList();
                    }
                }
                else
                {
                    // With no imported contract there is nothing to build a proxy for, so the call
                    // stops before any code generation.
                    throw new System.Exception("No contract found for given URI.");
                }

                // Check to see if there were any errors during contract generation
                if (!(generator.Errors.Count == 0))
                {
                    // Conversion errors go only to the debug output, and the exception thrown
                    // after the loop carries none of their detail.
                    foreach (MetadataConversionError error in generator.Errors)
                    {
                        System.Diagnostics.Debug.WriteLine("========Compiler error============");
                        System.Diagnostics.Debug.WriteLine(error.Message);
                    }
                    throw new System.Exception("There were errors during code compilation.");
                }

                // Generate code for the contract using CodeDom
                options = new CodeGeneratorOptions();
                options.BracingStyle = "C";

                // The CodeDom tree does not depend on a language, so the provider chosen here only
                // decides how it is compiled; the assembly references on the next line cover the
                // types that the generated proxy uses.
                compiler = CodeDomProvider.CreateProvider("VB");

                compilerparams = new CompilerParameters(new string[] { "System.dll", "System.ServiceModel.dll", "System.Runtime.Serialization.dll" });
                // The compiled assembly exists only in memory and is loaded into the current
                // application domain, so its types are reached through results.CompiledAssembly.
                compilerparams.GenerateInMemory = true;

                results = compiler.CompileAssemblyFromDom(compilerparams, generator.TargetCompileUnit);

                // Check for compilation errors
                if (results.Errors.Count > 0)
                {
                    foreach (CompilerError error in results.Errors)
                    {
                        System.Diagnostics.Debug.WriteLine("========Compiler error============");
                        System.Diagnostics.Debug.WriteLine(error.ToString());
                    }
                    throw new System.Exception("There were errors during generated code compilation");
                }
                else
                {
                    // Picks the generated client class: it must implement both the interface named
                    // contractName and ICommunicationObject; First throws
                    // InvalidOperationException when no type matches.
                    serviceContractType = results.CompiledAssembly.GetTypes().First(t => t.IsClass && t.GetInterface(contractName) != null && t.GetInterface(typeof(ICommunicationObject).Name) != null);

                    // Now we have full knowledge about the service - it's contract and the endpoints it is hosted on, and we now need to 
                    // to create a proxy to it.

                    selectedServiceEndpoint = allEndpointsPerContractDictionary[contractName].First();
                    // Only the first endpoint listed for the contract is used, and a contractName
                    // missing from the dictionary throws KeyNotFoundException on the line above;
                    // the send and receive timeouts of that endpoint's binding are raised to ten
                    // minutes here.
                    selectedServiceEndpoint.Binding.SendTimeout = new TimeSpan(0, 10, 0);
                    selectedServiceEndpoint.Binding.ReceiveTimeout = new TimeSpan(0, 10, 0);

                    // Passes the binding and address as constructor arguments, so the proxy
                    // connects to the endpoint taken from the metadata and not to one from a
                    // configuration file.
                    assemblyInstance = results.CompiledAssembly.CreateInstance(serviceContractType.Name, false, BindingFlags.CreateInstance, null, new object[] { selectedServiceEndpoint.Binding, selectedServiceEndpoint.Address }, System.Globalization.CultureInfo.CurrentCulture, null);

                    // GetMethod returns null when no public method has this name, and the switch
                    // below then throws NullReferenceException; a name with several overloads
                    // throws AmbiguousMatchException.
                    methodInfoToInvoke = assemblyInstance.GetType().GetMethod(operationName);

                    // Dispatches on the upper-cased CLR type name: a System.String return gives
                    // "STRING" and System.Int32 gives "INT32". Any return type not listed,
                    // including void, falls to the default branch, which returns null without
                    // invoking the operation.
                    switch (methodInfoToInvoke.ReturnType.Name.Trim().ToUpper())
                    {
                        case "STRING":
                            // Calling ToString on a null reply throws NullReferenceException, so a
                            // null string result reaches the caller as an exception.
                            functionReturnValue = methodInfoToInvoke.Invoke(assemblyInstance, operationParameters).ToString();
                            break;
                        case "INT32":
                        case "INTEGER":
                            functionReturnValue = Convert.ToInt32(methodInfoToInvoke.Invoke(assemblyInstance, operationParameters));
                            break;
                        case "BOOLEAN":
                            functionReturnValue = Convert.ToBoolean(methodInfoToInvoke.Invoke(assemblyInstance, operationParameters));
                            break;
                        case "DATATABLE":
                            dt = new DataTable();
                            // The empty table created above is replaced by the invocation result,
                            // so a null reply is returned as null.
                            dt = (DataTable)methodInfoToInvoke.Invoke(assemblyInstance, operationParameters);
                            functionReturnValue = dt;
                            break;
                        case "DATABASE_TRANSACTION_RESPONSE":
                            functionReturnValue = methodInfoToInvoke.Invoke(assemblyInstance, operationParameters).ToString();
                            break;
                        case "DATE":
                        case "DATETIME":
                            functionReturnValue = Convert.ToDateTime(methodInfoToInvoke.Invoke(assemblyInstance, operationParameters));
                            break;
                        default:
                            functionReturnValue = null;
                            break;

                    }

                }
                return functionReturnValue;
            }
            catch (Exception exc)
            {
                throw exc;
            }

        }
    }
}
