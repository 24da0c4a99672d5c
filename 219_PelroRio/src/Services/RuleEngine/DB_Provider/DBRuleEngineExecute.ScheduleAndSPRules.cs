/*
 * Evaluates business rules against the database and calls out to external services.
 * InvokeWCFService downloads a service's metadata, compiles a client proxy in memory and calls one
 * operation by name through reflection, converting the result according to the operation's return
 * type name. ProcessSPRules builds a CASE query from a rule's conditions to choose a
 * procedure-call text, selects the values named inside its parentheses, and runs the procedure
 * with numbered parameters made by AddSPParameter. CheckActiveSchedule and ProcessScheduleRules
 * read and set a schedule row's status, and Deactivate_Rules_History sets template-level and
 * deal-level history rows inactive over a date range. The SQL methods share the strSQL builder
 * field, replacing it when they start and nulling it in finally, so overlapping calls on one
 * instance would share one builder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Security.Cryptography;
using System.Linq;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.ServiceModel.Channels;

using PelroRio.DataContracts.RuleEngine;

using PelroRio.SVCLib.Core.DB;

using System.Globalization;
using System.Data.SqlClient;

using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;



namespace PelroRio.Services.RuleEngine.DB_Provider
{
    /// <summary>
    /// The DataBase Access Class that implements the Business Rules
    /// </summary>
    internal partial class DBRuleEngineExecute
    {
        #region "-- Structures --"
        /// <summary>
        /// This Structure Encapsulates data required for reflection
        /// </summary>
        public struct UdtReflection
        {
            /// <summary>
            /// Holds the name of the Assembly
            /// </summary>
            public string strAssemblyName;
            /// <summary>
            /// Holds the Name of the Class
            /// </summary>
            public string strClassName;
            /// <summary>
            /// Holds the name of the Function to be executed
            /// </summary>
            public string strFunctionName;
            /// <summary>
            /// holds all the parameters in a comma separated String, to be passed to the Function
            /// </summary>
            public string strParam;
        }
        #endregion "-- Structures --"

       

        /// <summary>
        /// This Method Invokes the WCF Service Method 
        /// </summary>
        /// <param name="wcfServiceUrl">The WCF service URL</param>
        /// <param name="contractName">The Contract name</param>
        /// <param name="operationName">The operation to be called</param>
        /// <param name="operationParameters">The parameters passed to the operation</param>
        /// <remarks></remarks>
        public object InvokeWCFService(string wcfServiceUrl, string contractName, string operationName, object[] operationParameters)
        {
            // Every working object is declared up front and filled in the try below; ClientMode's
            // starting value is replaced there before it is used.
            Uri Url = null;
            System.ServiceModel.Description.MetadataExchangeClientMode ClientMode = System.ServiceModel.Description.MetadataExchangeClientMode.MetadataExchange;
            Collection<System.ServiceModel.Description.ContractDescription> Contracts = null;
            System.ServiceModel.Description.ServiceEndpointCollection Endpoints = null;
            System.ServiceModel.Description.ServiceContractGenerator ContractGenerator = null;
            System.Type ContractType = null;
            System.ServiceModel.Description.ServiceEndpoint Endpoint = null;
            System.Reflection.MethodInfo MethodInfo = null;
            /*
             * Step 1: Verify service url, create objects
             */
            try
            {
                // A malformed URL throws UriFormatException here, which leaves the method through
                // the catch at the bottom.
                Url = new Uri(wcfServiceUrl);
                // Metadata is fetched by a plain HTTP GET on the given address rather than a
                // WS-MetadataExchange request, so the URL must return the service's WSDL over GET.
                ClientMode = System.ServiceModel.Description.MetadataExchangeClientMode.HttpGet;
                // This binding only carries the metadata download, not the later operation call,
                // which uses the binding imported from the service's own endpoint.
                System.ServiceModel.BasicHttpBinding MexHttpBinding = new System.ServiceModel.BasicHttpBinding();
                {
                    MexHttpBinding.Name = "IMetadataExchange";
                    // Raised from the BasicHttpBinding default of 65536 bytes so that large WSDL
                    // and schema documents fit in one reply.
                    MexHttpBinding.MaxReceivedMessageSize = 6000000L;
                }

                // ResolveMetadataReferences makes the client follow imported WSDL and XSD
                // documents, up to 200000 of them, so the metadata set is complete before import.
                System.ServiceModel.Description.MetadataExchangeClient MexClient = new System.ServiceModel.Description.MetadataExchangeClient(MexHttpBinding)
                {
                    ResolveMetadataReferences = true,
                    MaximumResolvedReferences = 200000
                };
                // This is a blocking network call; a timeout or HTTP error surfaces as an
                // exception from here.
                MetadataSet MetaData = MexClient.GetMetadata(Url, ClientMode);
                // import meta data being exposed by the service
                System.ServiceModel.Description.WsdlImporter WsdlImporter = new System.ServiceModel.Description.WsdlImporter(MetaData);
                // Contracts and endpoints are imported from the same metadata set, so each
                // endpoint's Contract.Name can be matched to a contract below.
                Contracts = WsdlImporter.ImportAllContracts();
                Endpoints = WsdlImporter.ImportAllEndpoints();
                /*
                 * Step : Now generate the proxy code from Metadata
                 */
                ContractGenerator = new ServiceContractGenerator();
                // Maps each contract name to the endpoints that expose it; contractName is looked
                // up here later to pick the address and binding for the proxy.
                Dictionary<String, IEnumerable<ServiceEndpoint>> code = new Dictionary<String, IEnumerable<ServiceEndpoint>>();
                // A service that exposes no contracts stops the call before any code is generated.
                if (Contracts.Count > 0)
                {
                    foreach (System.ServiceModel.Description.ContractDescription contract in Contracts)
                    {
                        ContractGenerator.GenerateServiceContractType(contract);
                        // The indexer overwrites, so if two contracts share a name only the last
                        // one's endpoints are kept; ToList fixes the filtered list at this point.
                        code[contract.Name] = Endpoints.Where(se => se.Contract.Name == contract.Name).ToList();
                    }
                }
                else
                {
                    throw new Exception("No contract found for given URI.");
                }
                /*
                 * Step: if there are any errors during code gen, then dont proceed
                 */
                if ((ContractGenerator.Errors.Count != 0))
                {
                    foreach (MetadataConversionError error in ContractGenerator.Errors)
                    {
                    }
                    // Any entry in the generator's Errors collection, warnings included, stops the
                    // call.
                    throw new Exception("There were errors during code compilation.");
                }

                // generate code in vb.net
                CodeGeneratorOptions Options = new CodeGeneratorOptions();
                Options.BracingStyle = "C";

                // The CodeDOM graph built by ServiceContractGenerator is language-neutral, so it
                // can be compiled with the VB provider.
                CodeDomProvider codeDom = CodeDomProvider.CreateProvider("VB");


                // These three assemblies hold the types the generated contract and client classes
                // depend on; GenerateInMemory makes the result reachable through CompiledAssembly
                // without loading a file path.
                CompilerParameters parameters = new CompilerParameters(new string[] { "System.dll", "System.ServiceModel.dll", "System.Runtime.Serialization.dll" });
                parameters.GenerateInMemory = true;
                CompilerResults results = codeDom.CompileAssemblyFromDom(parameters, ContractGenerator.TargetCompileUnit);

                // Compiler warnings also count in Errors, so any diagnostic at all stops the call.
                if (results.Errors.Count > 0)
                {
                    foreach (CompilerError result in results.Errors)
                    {
                    }
                    throw new Exception("There were errors during generated code compilation");
                }
                // Picks the generated client class: the first class implementing an interface with
                // the simple name contractName and also ICommunicationObject, which leaves out the
                // contract interface itself; First throws InvalidOperationException if there is
                // none.
                ContractType = results.CompiledAssembly.GetTypes().First(t => t.IsClass && t.GetInterface(contractName) != null && t.GetInterface(typeof(ICommunicationObject).Name) != null);
                // Throws KeyNotFoundException if contractName is not one of the imported contract
                // names, and InvalidOperationException if that contract has no endpoint; only the
                // first endpoint is used.
                Endpoint = code[contractName].First();

                /*
                * Step : Done with the Proxy , now try to invoke the method it may be bale to find
                */
                object dynamicProxy = results.CompiledAssembly.CreateInstance(ContractType.Name, false, System.Reflection.BindingFlags.CreateInstance, null, new object[] { Endpoint.Binding, Endpoint.Address }, System.Globalization.CultureInfo.CurrentCulture, null);
                /*
                * Step : Find the method in the proxy
                */
                MethodInfo = dynamicProxy.GetType().GetMethod(operationName);

                /* Get Return type */
                switch (MethodInfo.ReturnType.Name.Trim().ToUpper())
                {
                    // GetMethod returns null for an unknown operationName, which makes this line
                    // throw, and throws AmbiguousMatchException if the proxy has overloads of that
                    // name; the CLR type name is upper-cased, so System.String gives "STRING" and
                    // System.Int32 gives "INT32".
                    case "STRING":
                        // A null reply from the operation throws NullReferenceException on
                        // ToString here.
                        return MethodInfo.Invoke(dynamicProxy, operationParameters).ToString();
                    case "INT32":
                    case "INTEGER":
                        return Convert.ToInt32(MethodInfo.Invoke(dynamicProxy, operationParameters));
                    case "BOOLEAN":
                        return Convert.ToBoolean(MethodInfo.Invoke(dynamicProxy, operationParameters));
                    case "DATATABLE":
                        return (DataTable)MethodInfo.Invoke(dynamicProxy, operationParameters);
                    // A reply of this type is handed back as its ToString text rather than as the
                    // object.
                    case "DATABASE_TRANSACTION_RESPONSE":
                        return MethodInfo.Invoke(dynamicProxy, operationParameters).ToString();
                    case "DATE":
                    case "DATETIME":
                        return Convert.ToDateTime(MethodInfo.Invoke(dynamicProxy, operationParameters));
                    // For any other return type, void included, the operation is not invoked at
                    // all and null is returned.
                    default:
                        // depend on the return type
                        return null;
                }
            }
            catch (Exception ex)
            {
                // Sends every failure from the steps above on to the caller.
                throw ex;
            }
        }

        

        /// <summary>
        /// This Method Executes all the Schedule based rules
        /// </summary>
        /// <param name="Request">The Object that encapsulates all the parameters required for the rule execution.</param>
        /// <param name="Rule">Contains Rule Details.</param>
        /// <param name="RuleDetailSet">Contains Rule Detail Set.</param>
        /// <remarks></remarks>
        private bool ProcessScheduleRules(ExecuteRulesRequest Request, RuleMaster Rule, RuleDetails[] RuleDetailSet, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> oParameters = null;
            try
            {
                // strSQL is a field shared by every method below, so each one starts with a fresh
                // builder.
                strSQL = null;
                strSQL = new System.Text.StringBuilder();

                oParameters = null;
                oParameters = new List<IDbDataParameter>();

                // The update is given a row-lock hint, and it reaches the schedule table through
                // the common database name.
                strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule With(ROWLOCK) ");
                // The comparison is exact and case-sensitive: only "PREVIEW" marks the schedule V,
                // and any other mode marks it P; CheckActiveSchedule treats both statuses as not
                // active, so either way the schedule will not be picked up again.
                if (Request.Mode == "PREVIEW")
                {
                    strSQL.Append(" SET RS_Status = 'V' ");
                }
                else
                {
                    strSQL.Append(" SET RS_Status = 'P' ");
                }
                strSQL.Append(" WHERE RS_ID = @Schedule_ID ");

                // The numeric schedule ID is sent as a string parameter and left to SQL Server to
                // convert.
                oParameters.Add(oCon.GetINParameter("@Schedule_ID", Rule.RS_ID.ToString(), DbType.String));

                try
                {
                    // A failed update is only logged; the method still returns true and does not
                    // flag the rule.
                    oCon.ExecuteSQL(strSQL.ToString(), oParameters.ToArray());
                }
                catch (Exception Ex)
                {
                    oLogger.LogInformationMessage("Rule With Note Master ID" + Rule.Note_Master_ID.ToString() + " failed for schedule update." + Ex.GetBaseException().ToString());
                    oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                }

                // True is returned whenever the update step is reached; only errors outside the
                // inner try, such as a null Request or Rule, reach the caller.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Clearing the shared builder in finally means no later method can reuse this
                // query text by mistake.
                strSQL = null;
                oParameters = null;
            }
        }

        /// <summary>
        /// Returns true when the rule's schedule row exists, is flagged active and has status
        /// neither P nor V, or when RS_ID is 0; the query runs first in both cases, so with RS_ID 0
        /// it simply finds no row and the second test decides.
        /// </summary>
        private bool CheckActiveSchedule(RuleMaster Rule, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> oParameters = null;
            try
            {
                strSQL = null;
                strSQL = new System.Text.StringBuilder();

                oParameters = null;
                oParameters = new List<IDbDataParameter>();

                // The read uses NOLOCK, so it can see a status written by an update that has not
                // yet committed.
                strSQL.Append(" Select RS_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Schedule With(NOLOCK) ");
                strSQL.Append(" WHERE RS_ID = @Schedule_ID ");
                strSQL.Append(" And RS_Status <> 'P'  ");
                strSQL.Append(" And RS_Status <> 'V'  ");
                strSQL.Append(" And RS_Active_YN = 'Y' ");

                oParameters.Add(oCon.GetINParameter("@Schedule_ID", Rule.RS_ID.ToString(), DbType.String));

                try
                {
                    // Example: RS_ID 15 with status 'A' and RS_Active_YN 'Y' returns one row and
                    // so true; with status 'P' there are no rows, and since 15 is not 0 the result
                    // is false.
                    if (oCon.GetDataTable(strSQL.ToString(), oParameters.ToArray()).Rows.Count > 0 || Rule.RS_ID == 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch (Exception Ex)
                {
                    oLogger.LogInformationMessage("Rule With Note Master ID" + Rule.Note_Master_ID.ToString() + " failed for schedule update." + Ex.GetBaseException().ToString());
                    oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                    // A failing query counts as not active, even for a rule with RS_ID 0.
                    return false;
                }

               

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oParameters = null;
            }
        }


        /// <summary>
        /// This Method Executes all the Stored Proecudure
        /// </summary>
        /// <param name="Request">The Object that encapsulates all the parameters required for the rule execution.</param>
        /// <param name="Rule">Contains Rule Details.</param>
        /// <param name="RuleDetailSet">Contains Rule Detail Set.</param>
        /// <remarks></remarks>
        private bool ProcessSPRules(ExecuteRulesRequest Request, RuleMaster Rule, RuleDetails[] RuleDetailSet, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> oParameters = null;
            System.Text.StringBuilder StrCols = null;
            DataTable dtEval = null;
            string strSPName = string.Empty;
            string[] strSPParams;
            string strParamName = string.Empty;
            string strSPParam = string.Empty;
            List<IDbDataParameter> oSPParameters = new List<IDbDataParameter>();


            try
            {
                strSQL = new System.Text.StringBuilder();
                oParameters = new List<IDbDataParameter>();
                // The CASE opens with a branch that can never match so every following branch can
                // be written the same way starting with WHEN; two details give "CASE WHEN 1=2 THEN
                // 'Not Possible' WHEN c1 THEN 'r1' WHEN c2 THEN 'r2' END".
                strSQL.AppendLine(" Select ");
                strSQL.Append("  Case  WHEN 1=2 THEN 'Not Possible'");
                if (RuleDetailSet != null)
                {
                    foreach (RuleDetails oRuleDetails in RuleDetailSet)
                    {
                        // Each condition is inserted as a SQL expression over the NM, UDF and RM
                        // aliases joined below, and its result text is quoted as a literal; result
                        // texts have the form name(col1, col2) that the later steps take apart.
                        strSQL.Append(" WHEN ").Append(oRuleDetails.RD_Condition_Text).Append(" THEN '").Append(oRuleDetails.RD_Result_Text).AppendLine("'");
                    }
                }
                // The otherwise text becomes one more WHEN branch when RM_Insert_Condition is set
                // and the ELSE branch when it is not; with no matching branch and no ELSE the CASE
                // yields NULL.
                if (!string.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                {
                    if (!string.IsNullOrEmpty(Rule.RM_Insert_Condition))
                    {
                        strSQL.Append("   WHEN ").Append(Rule.RM_Insert_Condition).Append(" THEN '").Append(Rule.RM_Otherwise_Text).AppendLine("'");
                    }
                    else
                    {
                        strSQL.Append("   ELSE '").Append(Rule.RM_Otherwise_Text).AppendLine("'");
                    }
                }
                strSQL.AppendLine(" END  [SPName]");
                strSQL.AppendLine(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM with(Nolock)");
                // The template's data table is reached as CommonDBName.RM_AppUser.Template_Code
                // and tied to the note by template ID and serial number.
                strSQL.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF with(Nolock) on UDF.Template_Id=NM.Template_Id and UDF.Sr_No=NM.Template_Sr_No ");
                strSQL.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master RM with(Nolock) on RM.RM_Note_Master_Id=NM.Note_Master_Id and RM.RM_Id=@RM_Id ");
                strSQL.AppendLine(" Where NM.Note_Master_Id=@Note_Master_Id");
                // Both IDs are sent as string parameters, as elsewhere in this file.
                oParameters.Add(oCon.GetINParameter("@RM_Id", Rule.RM_ID.ToString(), DbType.String));
                oParameters.Add(oCon.GetINParameter("@Note_Master_Id", Rule.Note_Master_ID.ToString(), DbType.String));

                try
                {

                    dtEval = oCon.GetDataTable(strSQL.ToString(), oParameters.ToArray());
                    // Only the first row is read; no rows, or a NULL CASE result whose DBNull text
                    // is empty, leaves strSPName empty and nothing is run.
                    if (dtEval.Rows.Count > 0)
                    {
                        strSPName = dtEval.Rows[0][0].ToString();
                    }
                }
                catch (Exception Ex)
                {
                    oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                    oLogger.LogInformationMessage(Ex.GetBaseException().ToString());
                    oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                    // A failed evaluation is logged and flagged on the rule instead of thrown, and
                    // strSPName stays empty so the steps below are skipped.
                    Rule.RM_Fail_Status = true;
                }

                //Load the SP Params.
                if (strSPName != "")
                {
                    strSQL = new System.Text.StringBuilder();
                    StrCols = new System.Text.StringBuilder();
                    oParameters = new List<IDbDataParameter>();
                    // Keeps only the text between the first "(" and the end with every ")"
                    // removed: "usp_X(UDF.Amount, NoteMasterId)" gives "UDF.Amount, NoteMasterId";
                    // with no "(" IndexOf returns -1, so nothing is removed and the whole text is
                    // used.
                    StrCols.AppendLine(strSPName.Remove(0, strSPName.IndexOf("(") + 1).Replace(")", ""));
                    // The argument list is selected as columns over the same joins, so each named
                    // column yields its value for this note in the first row.
                    strSQL.AppendLine(" Select ").Append(StrCols);
                    strSQL.AppendLine(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM with(Nolock)");

                    strSQL.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF with(Nolock) on UDF.Template_Id=NM.Template_Id and UDF.Sr_No=NM.Template_Sr_No ");


                    strSQL.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master RM with(Nolock) on RM.RM_Note_Master_Id=NM.Note_Master_Id and RM.RM_Id=@RM_Id ");
                    strSQL.AppendLine(" Where NM.Note_Master_Id=@Note_Master_Id");
                    oParameters.Add(oCon.GetINParameter("@RM_Id", Rule.RM_ID.ToString(), DbType.String));
                    oParameters.Add(oCon.GetINParameter("@Note_Master_Id", Rule.Note_Master_ID.ToString(), DbType.String));

                    try
                    {
                        dtEval = oCon.GetDataTable(strSQL.ToString(), oParameters.ToArray());
                        if (dtEval.Rows.Count > 0)
                        {
                            // The column list is split on commas; AppendLine left a line break on
                            // the last item, which the Trim below removes.
                            strSPParams = StrCols.ToString().Split(System.Convert.ToChar(","));
                            for (int iCnt = 0; iCnt <= strSPParams.Length - 1; iCnt++)
                            {
                                // Alias prefixes are stripped to get the bare column name under
                                // which the select returns each value: " UDF.Amount\r\n" becomes
                                // "Amount".
                                strParamName = strSPParams[iCnt].ToString().Replace("UDF.", "").Replace("NM.", "").Replace("RM.", "").Replace("ND.", "").Trim();
                                if (!string.IsNullOrEmpty(strParamName))
                                {
                                    // These five names, matched in any case, take their value from
                                    // the rule or request rather than the selected row; parameters
                                    // are numbered in list order, so position in the call is kept.
                                    switch (strParamName.ToUpper())
                                    {
                                        case "NOTEMASTERID":
                                            strSPParam += AddSPParameter(oSPParameters, oCon, Rule.Note_Master_ID.ToString());
                                            break;
                                        case "TEMPLATEID":
                                            strSPParam += AddSPParameter(oSPParameters, oCon, Rule.UA_Template_ID.ToString());
                                            break;
                                        case "ENTITYID":
                                            strSPParam += AddSPParameter(oSPParameters, oCon, Request.EntityID.ToString());
                                            break;
                                        case "LOGINNAME":
                                            strSPParam += AddSPParameter(oSPParameters, oCon, Request.LoginID);
                                            break;
                                        case "TEMPLATESRNO":
                                            strSPParam += AddSPParameter(oSPParameters, oCon, Rule.Template_Sr_No.ToString());
                                            break;
                                        default:
                                            // Values containing a dot, such as "12.50", are sent
                                            // as they are and never tried as dates; a missing
                                            // column throws ArgumentException, which the catch
                                            // below logs and flags on the rule.
                                            if (dtEval.Rows[0][strParamName].ToString().Contains("."))
                                            {
                                                strSPParam += AddSPParameter(oSPParameters, oCon, dtEval.Rows[0][strParamName].ToString());
                                            }
                                            else
                                            {
                                                DateTime Dt = default(DateTime);
                                                // Other values that DateTime.TryParse accepts under
                                                // the current culture are reformatted through
                                                // Core_Date.PelroRioDate; a NULL column gives an
                                                // empty string, which fails the parse and is sent
                                                // unchanged.
                                                if (DateTime.TryParse(dtEval.Rows[0][strParamName].ToString(), out Dt))
                                                {
                                                    strSPParam += AddSPParameter(oSPParameters, oCon, Core_Date.PelroRioDate(dtEval.Rows[0][strParamName].ToString()));
                                                }
                                                else
                                                {
                                                    strSPParam += AddSPParameter(oSPParameters, oCon, dtEval.Rows[0][strParamName].ToString());
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception Ex)
                    {
                        oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                        oLogger.LogInformationMessage(Ex.GetBaseException().ToString());
                        oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                        Rule.RM_Fail_Status = true;
                    }

                    //Execute the SP/Function
                    if (strSPName != "")
                    {

                        // Keeps the text before the first "(" as the procedure name:
                        // "usp_X(UDF.Amount)" gives "usp_X"; a name without "(" makes Remove(-1)
                        // throw ArgumentOutOfRangeException, which is rethrown to the caller.
                        strSPName = strSPName.Remove(strSPName.IndexOf("(")).Replace("(", "");
                        if (!string.IsNullOrEmpty(strSPParam))
                        {
                            // Drops the trailing comma that AddSPParameter adds after every name:
                            // "@SP_Param0,@SP_Param1," becomes "@SP_Param0,@SP_Param1".
                            strSPParam = strSPParam.Remove(strSPParam.Length - 1, 1);
                        }
                        strSQL = null;
                        strSQL = new System.Text.StringBuilder();

                        oParameters = null;
                        // The SP parameters are copied so the exec command receives exactly the
                        // values gathered above, in the same order as their names.
                        oParameters = new List<IDbDataParameter>(oSPParameters);
                        // The procedure runs in the same batch with ARITHABORT ON, which SQL
                        // Server requires for work on indexed views or indexed computed columns,
                        // and the setting is turned back off afterwards.
                        strSQL.AppendLine("SET ArithAbort ON");
                        // Arguments are passed by position, and the procedure is called in the dbo
                        // schema of the connection's current database.
                        strSQL.AppendLine("exec dbo." + strSPName + " " + strSPParam);
                        strSQL.AppendLine("SET ArithAbort OFF");

                        try
                        {
                            // A failed execution is logged and flagged on the rule; the method
                            // still returns true.
                            oCon.ExecuteSQL(strSQL.ToString(), oParameters.ToArray());
                        }
                        catch (Exception Ex)
                        {
                            oLogger.LogInformationMessage("Rule With Note Master ID" + Rule.Note_Master_ID.ToString() + " failed for schedule update." + Ex.GetBaseException().ToString());
                            oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                            Rule.RM_Fail_Status = true;
                        }
                    }
                }

                // Failures inside the three steps are reported through RM_Fail_Status rather than
                // the return value, so callers must check that flag.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oParameters = null;
            }
        }

        private static string AddSPParameter(List<IDbDataParameter> oSPParameters, IFINIQDBAccess oCon, string strValue)
        {
            string strName = "@SP_Param" + oSPParameters.Count.ToString();
            oSPParameters.Add(oCon.GetINParameter(strName, strValue, DbType.String));
            return strName + ",";
        }

        /// <summary>
        /// Runs two independent updates that set live history rows inactive for the request's date
        /// range, first at template level and then at deal level, and returns true unless an error
        /// arises outside the two inner trys.
        /// </summary>
        private bool Deactivate_Rules_History(ExecuteRulesRequest Request, RuleMaster Rule, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> oParameters = null;
            try
            {
                strSQL = null;
                strSQL = new System.Text.StringBuilder();

                oParameters = null;
                oParameters = new List<IDbDataParameter>();
                //Updating RUH_Active_YN to N in case of Template Rules for all Live schedules
                strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_UDF_History  With(Rowlock)");
                // Each row that is set inactive also records who changed it and when.
                strSQL.AppendLine(" SET RUH_Active_YN = 'N', Updated_By = @LoginID, Updated_At = GETDATE()");
                // Upper makes the level test case-insensitive whatever the column's collation.
                strSQL.AppendLine(" WHERE Upper(RUH_Rule_Level) = 'TEMPLATE' AND RUH_Active_YN = 'Y'");
                strSQL.AppendLine(" AND RUH_Link_No = @TemplateID");
                strSQL.AppendLine(" AND RUH_UDF_Sr_No = @TemplateSrNo");
                // History rows whose schedule already has status P are left untouched.
                strSQL.AppendLine(" AND RUH_Schedule_Id not in (select RS_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Schedule with(nolock) where RS_Status='P')");
                // CONVERT to DATE drops the time, so rows dated on any part of FromDate through
                // ToDate, both days included, are matched.
                strSQL.AppendLine(" AND CONVERT(DATE, RUH_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");
                // Dates are sent as strings reformatted by Core_Date.PelroRioDate and converted
                // back to dates in SQL.
                oParameters.Add(oCon.GetINParameter("@FromDate", Core_Date.PelroRioDate(Request.FromDate.ToString()), DbType.String));
                oParameters.Add(oCon.GetINParameter("@ToDate", Core_Date.PelroRioDate(Request.ToDate.ToString()), DbType.String));
                oParameters.Add(oCon.GetINParameter("@LoginID", Request.LoginID, DbType.String));
                oParameters.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                oParameters.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));

                try
                {
                    // A failure of the template update is only logged, not flagged, and the deal
                    // update still runs.
                    oCon.ExecuteSQL(strSQL.ToString(), oParameters.ToArray());
                }
                catch (Exception Ex)
                {
                    oLogger.LogInformationMessage("Rule With Note Master ID" + Rule.Note_Master_ID.ToString() + " failed for schedule update." + Ex.GetBaseException().ToString());
                    oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                }

                //Updating RUH_Active_YN to N in case of Deal Rules for all Live schedules
                strSQL = new System.Text.StringBuilder();
                oParameters = new List<IDbDataParameter>();
                // Deal-level rows are linked by deal ID, so the subquery below collects the active
                // deals of the rule's note master.
                strSQL.AppendLine("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Output_History with(rowlock) ");
                strSQL.AppendLine(" SET RH_Active_YN = 'N', Updated_By = @LoginID, Updated_At = GETDATE()");
                strSQL.AppendLine(" WHERE Upper(RH_Rule_Level) = 'DEAL' AND RH_Active_YN = 'Y'");
                strSQL.AppendLine(" AND RH_UDF_Sr_No = @TemplateSrNo");
                strSQL.AppendLine(" AND RH_Link_No in (SELECT Note_Deal_ID ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals ND with(nolock), ");
                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM  with(nolock)");
                strSQL.Append(" WHERE ND.Note_Master_ID = NM.Note_Master_ID");
                strSQL.Append(" AND NM.Note_Master_Id = @NoteMasterID");
                // This schedule filter sits inside the deal subquery, whose parenthesis closes on
                // the next line, and refers to the outer history row's RH_Schedule_Id.
                strSQL.AppendLine(" AND RH_Schedule_Id not in (select RS_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Schedule with(nolock) where RS_Status='P')");
                strSQL.Append(" AND NM.Active_YN_Flag = 'Y' AND ND.Active_YNFlag = 'Y')");
                strSQL.AppendLine(" AND CONVERT(DATE, RH_Schedule_Date) BETWEEN CONVERT(DATE,@FromDate) AND CONVERT(DATE,@ToDate)");
                oParameters.Add(oCon.GetINParameter("@FromDate", Core_Date.PelroRioDate(Request.FromDate.ToString()), DbType.String));
                oParameters.Add(oCon.GetINParameter("@ToDate", Core_Date.PelroRioDate(Request.ToDate.ToString()), DbType.String));
                oParameters.Add(oCon.GetINParameter("@LoginID", Request.LoginID, DbType.String));
                oParameters.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                oParameters.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                try
                {
                    // Unlike the template update, a failure here is also flagged on the rule
                    // through RM_Fail_Status.
                    oCon.ExecuteSQL(strSQL.ToString(), oParameters.ToArray());
                }
                catch (Exception Ex)
                {
                    oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                    oLogger.LogInformationMessage(Ex.GetBaseException().ToString());
                    oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                    Rule.RM_Fail_Status = true;
                }


                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                strSQL = null;
                oParameters = null;
            }
        }

        
    }

}
