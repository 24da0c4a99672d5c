/*
 * Turns a product JSON document into the XML that SaveUCP consumes, and loads UDF default values
 * for a template by running its load-time functions. GetUDFDefaultValues resolves a template code,
 * loads metadata, and splits the function definitions into Load and Unload sets. It builds the
 * function assembly, runs the Load functions through InvokeFunctioninQENMode, and returns the
 * application-table data as a DataTable. ConvertJSONToXML finds the schedule aliases present in
 * the JSON and hands each one to GenerateScheduleXML. It then merges the schedules with the
 * flattened JSON fields and the underlying rows into one DocumentElement. The methods share
 * instance state such as LogExecution, dtFunctionDefinition, dtFunctionUnload and
 * dtTransitiveFunctionDefinition.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Math;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCP;
using PelroRio.Services.UCP.DB_Provider.UCP_Tabs;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.Services.UCPCTL.DB_Provider;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using Microsoft.CSharp.RuntimeBinder;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DataTable = System.Data.DataTable;
using JSONObject = Newtonsoft.Json.Linq.JObject;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// Passes all five arguments unchanged to the data layer and returns its amendment status
        /// string.
        /// </summary>
        public string CheckAmendStatus(long iNoteMasterId,string Type,long TokenId,DateTime TranchOpenTime,Int64 iQueueID)
        {
            try
            {
                // Any failure from the amendment status lookup reaches the caller wrapped in a
                // PelroRioServiceException.
                return this.oDB.DB_CheckAmendStatus(iNoteMasterId,Type,TokenId,TranchOpenTime,iQueueID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Returns the application-table data produced after the template's Load functions have
        /// run, or an empty DataTable when no application-table data exists.
        /// </summary>
        public DataTable GetUDFDefaultValues(long TemplateId,long iEntityId,string sUCPMode,long iNoteMasterId,string sUserID)
        {
            string sTemplateCode = string.Empty;
            string iTemplateNo=string.Empty;
            DataTable dtStaticData= new DataTable();
            DataTable dtPartyDetails = new DataTable();
            try
            {
                // Outside UCPQEN mode the template comes from the note's stored static data, and
                // only its first row is read; in UCPQEN mode it is looked up from TemplateId, so
                // iTemplateNo stays empty.
                if (sUCPMode != "UCPQEN")
                {
                    dtStaticData = this.oDB.DB_GetStaticData(iNoteMasterId);
                    if(dtStaticData.Rows.Count >0)
                    {
                        iTemplateNo = dtStaticData.Rows[0]["Template_Sr_No"].ToString();
                        sTemplateCode = dtStaticData.Rows[0]["Template_Code"].ToString();
                    }
                }
                else
                {
                    sTemplateCode = this.oDB.DB_GetTemplateCodeFromID(Convert.ToString(TemplateId));
                }
                
                getMetadataDetails(iTemplateNo, sTemplateCode, Convert.ToString(TemplateId), "-1", Convert.ToInt32(iEntityId), "", sUserID, sUCPMode, "SYSTEM");                
                if (GetFunctionDetails(Convert.ToInt32(TemplateId)) != null)
                {
                    // Unload-cycle rows are set aside in dtFunctionUnload, which is an empty table
                    // when none exist; dtFunctionDefinition is then narrowed to the Load-cycle
                    // rows.
                    dtFunctionDefinition=GetFunctionDetails(Convert.ToInt32(TemplateId)).ToDataTable();
                    var dtunload = dtFunctionDefinition.Select().AsEnumerable().Where(rows => rows["PageCycle"].ToString() == "Unload");
                    if(dtunload.Count() >0)
                    {
                        dtFunctionUnload = dtunload.CopyToDataTable();
                    }
                    else
                    {
                        dtFunctionUnload = new DataTable();
                    }
                    // A blank PageCycle counts as Load. When no row matches, the table keeps its
                    // columns but has no rows.
                    var dtload = dtFunctionDefinition.Select().AsEnumerable().Where(rows => rows["PageCycle"].ToString() == "Load" || rows["PageCycle"].ToString().Trim()=="");
                    dtFunctionDefinition = dtload.Count() > 0 ? dtload.CopyToDataTable() : dtFunctionDefinition.Clone();

                    // The CallingIndex column is added only when missing, so the Load table always
                    // carries it before functions run.
                    if (!dtFunctionDefinition.Columns.Contains("CallingIndex"))
                    {
                        dtFunctionDefinition.Columns.Add("CallingIndex");
                    }
                    LogExecution.debugMessage("GenerateFunctionAssembly started.");
                    // The function assembly must be generated before InvokeFunctioninQENMode
                    // executes anything from it.
                    GenerateFunctionAssembly(this.logobj, sTemplateCode, false, false);
                    LogExecution.debugMessage("GenerateFunctionAssembly ended.");
                    LogExecution.debugMessage("InvokeFunctioninQENModestarted.");
                    // An empty calling type, row index -1 and non-transitive mode make every
                    // qualifying Load function run directly, in Priority order.
                    InvokeFunctioninQENMode("", "", -1, this.logobj, false);
                    LogExecution.debugMessage("InvokeFunctioninQENMode ended.");
                }
                else
                {
                    this.LogFunction.infoMessage("No Functions found for template ID: " + TemplateId.ToString() + Environment.NewLine);
                }
                LogExecution.debugMessage("CreateDataContractAppTable started.");
                // The returned table is built from oUCPAppTablesData after this call, so the app
                // tables must be created before the conversion below.
                this.CreateDataContractAppTable(sTemplateCode, Convert.ToString(TemplateId), false);
                LogExecution.debugMessage("CreateDataContractAppTable ended.");
                if (this.oUCPAppTablesData != null)
                {
                    dtPartyDetails = this.oUCPAppTablesData.ToDataTable();
                }
                return dtPartyDetails;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        
       

        /// <summary>
        /// Builds the SaveUCP XML as DocumentElement, holding a DUMMY element (Template_Code,
        /// flattened JSON fields, underlying rows) followed by a ProductScheduleInfo element of
        /// schedules; an exception is rethrown and the log buffer is closed either way.
        /// </summary>
        public string ConvertJSONToXML(string inputJSONStr, string templateCode, string loginId)
        {            
            string sAliasArray = "";
            string[] aliasList= new string[0],aliasList1 = new string[0];
            string finalXML = "";
            string jsonXML = "";
            string MGRConfig = "";
            string s1 = "";
            DataTable dtaliasname = new DataTable(); DataRow[] drkolist = null;
            DataTable dtScheduleCode = new DataTable();
            string JsonString = "";
            string strJsonvalue = "";
            try
            {
                // The logger is created lazily and shared with GenerateScheduleXML; the finally
                // block closes its buffer.
                if (LogExecution == null)
                {
                    MGRConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog",iEntityId, "");
                    MGRConfig = ValidateConfig("UCPMGREnableDebugLog", MGRConfig);
                    LogExecution = new New_Log("MGRExecutionJSON",loginId, MGRConfig,iEntityId);
                }
                DataTable basketPartyData = new DataTable();
                LogExecution.debugMessage("ConvertJSONToXMLstarted.");
                JSONObject j1 = JSONObject.Parse(inputJSONStr);
                // An empty or null templateCode falls back to the JSON's own TemplateCode
                // property.
                if(templateCode == "" || templateCode ==null)
                {
                    templateCode = j1["TemplateCode"].ToString(); 
                }
                // When contingent_coupons contains "memory", that value is copied to a top-level
                // memory property. Only strJsonvalue carries the copy; alias detection below still
                // scans the original inputJSONStr.
                if (j1.ContainsKey("contingent_coupons"))
                {
                    if (j1["contingent_coupons"].ToString().Contains("memory"))
                    {
                        j1["memory"] = ((JValue)j1["contingent_coupons"]["memory"]).Value.ToString();
                        strJsonvalue = JsonConvert.SerializeObject(j1);
                    }
                    else
                    {
                        strJsonvalue = inputJSONStr;
                    }
                }
                else
                {
                    strJsonvalue = inputJSONStr;
                }
                
                // The template ID comes from the first row for the template code and is required
                // for the schedule code and subcode lookups that follow.
                string iTemplateid = oDB.GetTempCodenSchemeAlias("", templateCode).Rows[0]["Template_ID"].ToString();
                dtScheduleCode = oDBMutation.DB_Get_Mutation_Template_ScheduleCodes(Convert.ToInt32(iTemplateid), null);
                DataTable dtsubcode = oDB.DB_GetTemplate_Schedule_SubCodes(Convert.ToInt32(iTemplateid));
                // Every schedule code with a non-empty TSM_Misc3 contributes that value as a JSON
                // alias, each one followed by "~".
                drkolist = dtScheduleCode.Select(" TSM_Misc3 <> '' ");
                if (drkolist != null && drkolist.Length > 0)
                {
                    for (int i = 0; i < drkolist.Length; i++)
                    {
                        sAliasArray = sAliasArray + drkolist[i]["TSM_Misc3"]?.ToString() + "~";
                    }

                }
                if (sAliasArray != null && sAliasArray.Length > 0)
                {
                    aliasList1 = sAliasArray.ToString().Split('~');
                }
                else
                {
                    LogExecution.debugMessage("ConvertJSONToXML: Alias Mapping Not Found. " + Environment.NewLine);
                }

                if (aliasList1 != null && aliasList1.Length > 0)
                {
                    // The trailing "~" leaves an empty last element after Split, which the loop
                    // skips. For example, "coupons~barriers~" splits into three parts, and only
                    // indices 0 and 1 are checked.
                    for (int i = 0; i <= aliasList1.Length - 2; i++)
                    {

                        // An alias is kept when its text appears anywhere in the raw JSON string,
                        // not only as a property name.
                        if (inputJSONStr.Contains(aliasList1[i]))
                        {
                            Array.Resize(ref aliasList, aliasList.Length + 1);
                            aliasList[aliasList.GetUpperBound(0)] = aliasList1[i];
                        }
                    }
                }

                if (aliasList != null && aliasList.Length > 0)
                {
                    for (int i = 0; i <= aliasList.Length - 1; i++)
                    {
                        // Each alias resolves to its schedule code, then to the Alias Mapping
                        // subcode's TSS_UDF_FieldName, which GenerateScheduleXML reads as a
                        // "jsonKey:xmlName" list.
                        string sKOScheduleCode = dtScheduleCode.Select(" TSM_Misc3 = '" + aliasList[i] + "'")[0]["TSM_ScheduleCode"].ToString();
                        string subcode = dtsubcode.Select("TSS_Subcode_Type='Alias Mapping' and TSS_ParentCode = '" + sKOScheduleCode + "'")[0]["TSS_UDF_FieldName"].ToString();
                        
                        jsonXML = jsonXML + GenerateScheduleXML((JSONObject)j1[aliasList[i]], aliasList[i],sKOScheduleCode, subcode);
                    }
                }

                
                // All schedule fragments share one ProductScheduleInfo wrapper, and a single space
                // between adjacent Schedule elements is collapsed.
                s1 = "<ProductScheduleInfo>" + jsonXML + "</ProductScheduleInfo>";
                s1 = s1.Replace("</Schedule> <Schedule>", "</Schedule><Schedule>").Replace("<ProductScheduleInfo />", "");
                
                dynamic expando1 = new ExpandoObject();
                IDictionary<string, object> map1 = (IDictionary<string, object>)expando1;
                map1.Clear();
                // The underlying object must contain an underlyings entry; its element count
                // decides how many CustomTab1 groups are built.
                JObject underlying = (JObject)j1["underlying"];
                if (underlying["underlyings"].Count() > 0)
                {
                    for (int k = 0; k <= underlying["underlyings"].Count() - 1; k++)
                    {
                        dynamic expando2 = new ExpandoObject();
                        IDictionary<string, object> map2 = (IDictionary<string, object>)expando2;
                        foreach (JProperty jp in underlying.Properties())
                        {
                            try
                            {

                                // For each underlying index k, a property whose value type carries
                                // custom attributes yields its k-th element, while other
                                // properties are copied whole. A property that fails to convert is
                                // simply left out of that group.
                                if (jp.Value.GetType().CustomAttributes.Count() > 0)
                                {
                                    map2[jp.Name] = ((JValue)jp.Value[k]).Value;
                                }
                                else
                                {
                                    map2[jp.Name] = (JValue)jp.Value;
                                }

                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        // Keys are CustomTab1 followed by the index, e.g. CustomTab10,
                        // CustomTab11, so dictionary keys stay unique before serialization.
                        map1.Add("CustomTab1" + k.ToString(), map2);
                    }
                }
                else
                {
                    // With no underlyings, a single group CustomTab10 is built from the whole
                    // property values.
                    dynamic expando2 = new ExpandoObject();
                    IDictionary<string, object> map2 = (IDictionary<string, object>)expando2;
                    foreach (JProperty jp in underlying.Properties())
                    {
                        try
                        {
                            map2[jp.Name] = (JValue)jp.Value;
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                    map1.Add("CustomTab1" + 0.ToString(), map2);
                }
                // The regex removes the character after "CustomTab1", so CustomTab10 through
                // CustomTab19 all become CustomTab1 before XML conversion. The temporary Root
                // wrapper is then stripped.
                jsonXML = JsonConvert.DeserializeXNode((Regex.Replace(JsonConvert.SerializeObject(map1), "CustomTab1." , "CustomTab1")), "Root").ToString().Replace("<Root>", "").Replace("</Root>","");

                // The whole JSON, including the lifted memory value, is converted to XML so its
                // remaining properties can become flat fields.
                XElement fixings = XElement.Parse(JsonConvert.DeserializeXNode(strJsonvalue, "DocumentElement").ToString());
                if (aliasList != null && aliasList.Length > 0)
                {
                    for (int k = 0; k <= aliasList.Length - 1; k++)
                    {
                        // Alias sections are removed here because they already appear as
                        // schedules.
                        fixings.Element(aliasList[k]).Remove();
                    }
                }

                // fixings and underlying are removed because underlying is emitted as CustomTab1
                // rows; the input must contain both elements for Remove to succeed.
                fixings.Element("fixings").Remove();
                fixings.Element("underlying").Remove();

                // Removing the wrapper tags of mat_pay, refs and swap lifts their children to the
                // same level as the other fields.
                finalXML = fixings.ToString().Replace("<DocumentElement>", "").Replace("</DocumentElement>", "").Replace("<mat_pay>", "").Replace("</mat_pay>", "").Replace("<refs>", "").Replace("</refs>", "").Replace("<swap>", "").Replace("</swap>", "");
                finalXML = "<DocumentElement><DUMMY><Template_Code>" + templateCode + "</Template_Code>" + finalXML + jsonXML + "</DUMMY>" + s1 + "</DocumentElement>";
                LogExecution.debugMessage("ConvertJSONToXML: Generated Final XML for SaveUCP is: " + finalXML + Environment.NewLine);
                return finalXML;

            }
            catch (Exception ex)
            {              
                throw ex;
            }
            finally
            {
                // Runs on success and failure, so the buffered debug log is always flushed.
                if (LogExecution != null)
                {
                    LogExecution.CloseBufferLogFile();
                }
            }
        }

        /// <summary>
        /// Turns parallel JSON arrays into Schedule XML rows, one row per array index, tagged with
        /// the schedule code. It returns an empty string when two mapped arrays differ in length.
        /// </summary>
        public string GenerateScheduleXML(JSONObject json1,string key,string scheduleCode,string aliasMap)
        {
            string xml = "";
            int scheduleCount = 0; string sJSONTag = "";
            string[] sJSONTagParts;
            string MGRConfig = "";
            try
            {
                if (LogExecution == null)
                {
                    MGRConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");

                    MGRConfig = ValidateConfig("UCPMGREnableDebugLog", MGRConfig);
                    LogExecution = new New_Log("MGRExecutionJSON",globalUserId, MGRConfig,iEntityId);
                }
                dynamic expando1 = new ExpandoObject();

                dynamic expando3 = new ExpandoObject();
                IDictionary<string, object> mapSchedules = (IDictionary<string, object>)expando3;
                LogExecution.debugMessage("GenerateScheduleXML Started for schedule: " + key + Environment.NewLine);
                mapSchedules.Clear();                 
                // aliasMap is a comma-separated list of "jsonKey:xmlName" pairs, e.g.
                // "date:PS_Date,rate:PS_Rate".
                string[] aliasCount = aliasMap.Split(',');                
                if (aliasCount.Length > 0)
                {
                    // Each pair of neighbouring mapped keys must have equal array lengths, which
                    // checks every mapped array against the next. With
                    // "date:PS_Date,rate:PS_Rate", date and rate must match.
                    for (int i = 0; i <= (aliasCount.Length -2); i++)
                    {
                        string[] keyMap = aliasCount[i].Split(':') ;
                        string[] FLcount = aliasCount[i + 1].Split(':');
                                        
                        if (json1[keyMap[0].ToString().Trim()].Count() != json1[FLcount[0].ToString().Trim()].Count())
                        {
                            LogExecution.debugMessage("GenerateScheduleXML function: For schedule '" + key + "', Column count is not matching. Aborting function GenerateScheduleXML for this function." + Environment.NewLine);
                            return "";
                        }
                    }
                }
                if(aliasCount != null && aliasCount.Length > 0)
                {
                     sJSONTagParts = aliasCount[0].ToString().Split(':');
                }
                else
                {
                    sJSONTagParts = null;
                }
                if (sJSONTagParts != null && sJSONTagParts.Length > 0)
                {
                    sJSONTag = sJSONTagParts[0].ToString();
                }
                // The row count comes from the first mapped key's array, or from the last JSON
                // property's value when that key is empty. For example, three dates give Schedule0
                // to Schedule2.
                if(sJSONTag !="")
                {
                    scheduleCount = json1[sJSONTag].Count();
                }
                else
                {
                    scheduleCount = ((JProperty)json1.Last).Value.Count();
                }

                if (scheduleCount > 0)
                {
                    for (int i = 0; i <= scheduleCount - 1; i++)
                    {
                        dynamic expando2 = new ExpandoObject();
                        IDictionary<string, object> map1 = (IDictionary<string, object>)expando2;
                        foreach (JProperty jp in json1.Properties())
                        {
                            try
                            {
                                // Row i takes the i-th element of every property; properties
                                // without such an element are silently skipped for that row.
                                map1[jp.Name] = ((JValue)jp.Value[i]).Value;
                                
                            }
                            catch (Exception ex)
                            {

                            }
                        }
                        // The alias is stored as PS_TSM_Code and later replaced with the real
                        // schedule code.
                        map1.Add("PS_TSM_Code", key);
                        mapSchedules.Add("Schedule" + i.ToString(), map1);
                    }
                }
                // Schedule0, Schedule1 and so on are collapsed to Schedule before conversion to
                // XML. Every occurrence of the alias text is then replaced by scheduleCode.
                xml = JsonConvert.DeserializeXNode((Regex.Replace(JsonConvert.SerializeObject(mapSchedules), "Schedule.[0-9]*", "Schedule" )), "ProductScheduleInfo").ToString().Replace("<ProductScheduleInfo>", "").Replace("</ProductScheduleInfo>", "").Replace(key, scheduleCode) ;

                if (aliasCount.Length > 0)
                {
                    // JSON key names are renamed to their mapped names by plain text replacement,
                    // e.g. every "date" becomes "PS_Date", including inside values.
                    for (int i = 0; i <= (aliasCount.Length -1); i++)
                    {
                        string[] keyMap = aliasCount[i].Split(':');
                        xml = xml.Replace(keyMap[0].ToString().Trim(), keyMap[1].ToString().Trim());
                          
                    }
                }               

                return xml;
            }
            catch (Exception ex)
            {
                throw ex;                
            }         
        }

        /// <summary>
        /// Selects Deal Entry product functions for the Load cycle, either all of them or those
        /// using one UDF. It either executes them now or queues them in
        /// dtTransitiveFunctionDefinition, and does nothing when no function definitions are
        /// loaded.
        /// </summary>
        private void InvokeFunctioninQENMode(string CallingFieldType, string CallingFieldName, int iCallingRowIndex, MyLog objLog, bool isfunctionTransitive)
        {
            DataRow[] drFunctions = null;
            String selectStatement = string.Empty;
            try
            {
                if (dtFunctionDefinition != null && dtFunctionDefinition.Rows.Count > 0 && dtFunctionDefinition.Columns.Count > 0)
                {
                    // Prompt, Hard block, VISIBLE, READONLY and INVISIBLE outputs are excluded,
                    // and the rows are sorted by Priority.
                    selectStatement = "PageCycle ='Load' and ";
                    selectStatement += "Function_Execution like '*Deal Entry*' AND functionMode='Product' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE'";
                    drFunctions = dtFunctionDefinition.Select(selectStatement, "Priority");

                }
                else
                {
                    return;
                }
                // An empty calling type uses the full Load selection, and UDF narrows it to
                // functions listing that field. Any other type does nothing.
                switch (CallingFieldType.ToUpper())
                {
                    case "":
                        if (drFunctions != null && drFunctions.Length > 0)
                        {
                            if (isfunctionTransitive)
                            {
                                // In transitive mode the rows are only queued; an empty queue is
                                // recreated with the schema of dtFunctionDefinition.
                                if (dtTransitiveFunctionDefinition.Rows.Count <= 0)
                                {
                                    dtTransitiveFunctionDefinition = dtFunctionDefinition.Clone();
                                }
                                DataTable dt1 = dtTransitiveFunctionDefinition.Clone();
                                foreach (var dr in drFunctions)
                                {
                                    // A queued row with the same UFD_ID is removed first, so the
                                    // merge leaves one entry per function, holding the newest row.
                                    var datafound = dtTransitiveFunctionDefinition.AsEnumerable().ToList().FindIndex(c => c.Field<long>("UFD_ID").Equals(dr["UFD_ID"]));
                                    if (dtTransitiveFunctionDefinition.Rows.Count > 0 && datafound != -1)
                                    {
                                        dtTransitiveFunctionDefinition.Rows.RemoveAt(datafound);

                                    }
                                    dt1.ImportRow(dr);
                                }
                                dtTransitiveFunctionDefinition.Merge(dt1);
                            }
                            else
                            {
                                // The rows are executed immediately, in Priority order, with the
                                // caller's row index.
                                if (!ExecuteFunctionWithTransitivity(drFunctions, iCallingRowIndex, objLog, false, false))
                                {
                                    return;
                                }
                            }
                        }
                        break;
                    case "UDF":
                        selectStatement = "PageCycle ='Load' and ";
                        // A function qualifies only if its UFD_CSV_INPUT contains the field name
                        // wrapped in tildes, e.g. "~Notional~".
                        selectStatement = selectStatement + "Function_Execution like '*Deal Entry*' AND UFD_CSV_INPUT LIKE '*~" + CallingFieldName + "~*' AND functionMode='Product' AND UFD_Function_Output_Form <> 'Prompt' AND UFD_Function_Output_Form <> 'Hard block' AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE'";

                        drFunctions = dtFunctionDefinition.Select(selectStatement, "Priority");
                        if (drFunctions != null && drFunctions.Length > 0)
                        {
                            if (isfunctionTransitive)
                            {
                                if (dtTransitiveFunctionDefinition.Rows.Count <= 0)
                                {
                                    dtTransitiveFunctionDefinition = dtFunctionDefinition.Clone();
                                }

                                DataTable dt1 = dtTransitiveFunctionDefinition.Clone();
                                foreach (DataRow dr in drFunctions)
                                {
                                    var datafound = dtTransitiveFunctionDefinition.AsEnumerable().ToList().FindIndex(c => c.Field<long>("UFD_ID").Equals(dr["UFD_ID"]));
                                    if (dtTransitiveFunctionDefinition.Rows.Count > 0 && datafound != -1)
                                    {
                                        dtTransitiveFunctionDefinition.Rows.RemoveAt(datafound);

                                    }
                                    dt1.ImportRow(dr);
                                }
                                dtTransitiveFunctionDefinition.Merge(dt1);
                            }
                            else
                            {
                                ExecuteFunctionWithTransitivity(drFunctions, iCallingRowIndex, objLog, false, false);
                            }
                        }
                        break;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
