using PelroRio.SVCLib.Core.Com;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace PelroRio.Service.QuotepadAPIWrapper
{
    /// <summary>
    /// QTPD_Max_Size called the content json
    /// </summary>
    public class QTPD_Max_Size : IQTPD_Max_Size
    {
        #region -> Private Members

        private DB_QTPD_Max_Size oDB;
        private NDLib.Core.Com.Logger oLogger;

        #endregion -> Private Members

        #region -> Constructor

        /// <summary>
        /// Called when [initialized].
        /// Constructor.
        /// </summary>
        public QTPD_Max_Size()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_QTPD_Max_Size(oLogger);
        }
        #endregion -> Constructor

        #region - Public Methods -

        /// <summary>
        /// This function parses the response data of QTPD_Max_Size of QTPDMaxNotionalAPIIntegration API and maintains  `UnderlyingRulesNew` app table's row data contents
        /// </summary>
        /// <param name="responseJSON"></param>
        /// <param name="DealRef"></param>
        /// <param name="Product_Code"></param>
        /// <param name="Template_Code"></param>
        /// <param name="Event_Code"></param>
        /// <param name="UCP_Template_Id"></param>
        /// <param name="App_UID"></param>
        /// <param name="Entity_Id"></param>
        /// <param name="UCPTokenId"></param>
        /// <param name="UCPButtonId"></param>
        /// <param name="responseTemplateContent"></param>
        /// <returns>true on successful save, false on save error</returns>
        public bool SaveUCPForQTPDMaxSize(String responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            List<string> tenors;
            DataTable dtApp = new DataTable();
            bool Status = false;
            List<QTPD_Max_Data> lstFiltered = new List<QTPD_Max_Data>();
            StringWriter writer;
            DataTable dtresponseinfo = new DataTable();
            string murexCode;
            string underlyingTemplateId = "";
            DataTable dtApptableUnderlyingRules = new DataTable();
            string data = "";
            DataTable dtInsert = new DataTable();
            DataTable dtUpdate = new DataTable();
            string input = "";
            int insertedRecords = 0;
            int responseError = 0;
            int updateError = 0;
            QTPD_Result jsonObject;
            List<string> lstUnderlyings;

            try
            {
                lstFiltered = new List<QTPD_Max_Data>();
                //deserialize response
                jsonObject = JsonConvert.DeserializeObject<QTPD_Result>(responseJSON);
                //check if template code contains a value given at user config else use 'UnderlyingRulesNew'
                string templateCode = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SOLAR_QTPDMaxNotional_Template", 0, "");
                // An empty setting falls back to the UnderlyingRulesNew template.
                if (string.Equals(templateCode, ""))
                {
                    templateCode = "UnderlyingRulesNew";
                }
                //get underlying template id
                underlyingTemplateId = oDB.DB_GetTemplateIDFromCode(templateCode);
                // A result of -1 from the lookup marks an unknown template, and the call stops
                // with false before any data is read.
                if (underlyingTemplateId == "-1")
                {
                    oLogger.LogErrorMessage("QTPD_MaxSize :::: Invalid template code " + templateCode);
                    return false;
                }
                //filter content list from response
                lstFiltered = jsonObject.content;
                // If the reply has no content, the list stays null and this Count throws, which
                // surfaces as PelroRioServiceException.
                oLogger.LogInformationMessage("QTPD_MaxSize :::: Total recrds received: " + lstFiltered.Count);
                //fetch distinct underlyings from api data
                lstUnderlyings = lstFiltered.Select(x => x.underlying).Distinct().ToList();
                oLogger.LogDebugMessage("QTPD_MaxSize :::: Underlyings from API: " + string.Join(",", lstUnderlyings));

                //retrieve existing murex codes from api data
                dtresponseinfo = oDB.DB_GetExistingMurexCodes(string.Join(",", lstUnderlyings));
                oLogger.LogInformationMessage("QTPD_MaxSize :::: Existing MurexCodes count: " + dtresponseinfo.Rows.Count);
                oLogger.LogDebugMessage("QTPD_MaxSize :::: Matching murex codes: " + string.Join(",", dtresponseinfo.AsEnumerable().Select(x => x.Field<string>("MurexCode")).ToArray()));

                //fetch existing app table data of underlying rules
                dtApptableUnderlyingRules = oDB.DB_GetUnderlyingRulesData(templateCode);
                // The MurexCode key lets Rows.Contains and Rows.Find below look rows up. Setting
                // it throws if the stored rules hold a duplicate or null MurexCode.
                dtApptableUnderlyingRules.PrimaryKey = new DataColumn[] { dtApptableUnderlyingRules.Columns["MurexCode"] };
                //form dtApp = structure of existing underlying rules 
                dtApp = dtApptableUnderlyingRules.Clone();

                //set default values of columns in DataTable
                SetDefaultValuesForAppTable(ref dtApp);
                //start looping through underlyings received from api
                foreach (string und in lstUnderlyings)
                {
                    murexCode = "";
                    // Single quotes are doubled for the filter expression, and a null underlying
                    // is searched as empty text.
                    DataRow[] drInfo = dtresponseinfo.Select("MurexCode = '" + (und ?? "").Replace("'", "''") + "'");
                    oLogger.LogDebugMessage("QTPD_MaxSize :::: START Underlying : " + und);
                    //check if the data table contains rows for given underlying
                    // if preferred data is found proceed
                    if (drInfo != null && drInfo.Length > 0)
                    {
                        //set murex code
                        if (drInfo[0]["MurexCode"] != null)
                        {
                            // The code is taken from the stored row, so each row carries the
                            // database's MurexCode value.
                            murexCode = drInfo[0]["MurexCode"].ToString();
                        }
                        oLogger.LogDebugMessage("QTPD_MaxSize :::: Murex code : " + murexCode);
                        //filter records from response for underlyings exisitng in DataBase
                        List<QTPD_Max_Data> lstPair = lstFiltered.Where(x => x.underlying == und).Distinct().ToList();
                        tenors = new List<string>();
                        //filter tenors for given underlying 
                        tenors = lstPair.Select(x => x.tenor).Distinct().ToList();
                        DataRow dr = dtApp.NewRow();
                        //loop through tenors till tenor count
                        for (int i = 0; i < tenors.Count; i++)
                        {
                            dr["MurexCode"] = murexCode;
                            //check if app table contains the tenor 
                            if (dtApp.Columns.Cast<DataColumn>().Where(x => x.ColumnName.Equals("Tenor_" + tenors[i])).Count() == 1)//check app column names are present with tenors
                            {
                                //assign col name for given app table tenor
                                string col = dtApp.Columns.Cast<DataColumn>().Where(x => x.ColumnName.Equals("Tenor_" + tenors[i])).First().ColumnName;
                                //assign max notional for given app col name
                                dr[col] = lstPair.Where(x => x.tenor == tenors[i]).Select(x => x.max_notional).First();
                            }
                            else
                            {
                                oLogger.LogInformationMessage("QTPD_MaxSize :::: The column " + tenors[i] + " does not belong to app table, skipping the tenor.");
                            }
                        }
                        //add row to existing data table 
                        dtApp.Rows.Add(dr);
                    }
                    oLogger.LogDebugMessage("QTPD_MaxSize :::: END Underlying : " + und);
                }
                dtApp.AcceptChanges();
                oLogger.LogInformationMessage("QTPD_MaxSize :::: Matching MurexCodes data count: " + dtApp.Rows.Count);
                oLogger.LogInformationMessage("QTPD_MaxSize :::: Data will be inserted or updated for following MurexCodes: " + string.Join(", ", dtApp.AsEnumerable().Select(x => x["MurexCode"]).ToList().Distinct()));
                dtInsert = dtApptableUnderlyingRules.Clone();
                dtUpdate = dtApptableUnderlyingRules.Clone();
                foreach (DataRow dr in dtApp.Rows)
                {
                    //check if underlying list contains given existing murex code from app table - this record should be UPDATED
                    if (dtApptableUnderlyingRules.Rows.Count > 0 && dtApptableUnderlyingRules.Rows.Contains(new object[] { dr["MurexCode"] }))
                    {
                        //capture the row to check if the data already exists
                        DataRow dataRow = dtApptableUnderlyingRules.Rows.Find(new object[] { dr["MurexCode"] });
                        // Only MurexCode and the eleven tenor columns are compared, and the tenors
                        // as decimals. So 1000 and 1000.00 count as equal, and other columns never
                        // cause an update.
                        if (CompareUnderlyingRules(dataRow, dr))
                        {
                            //data is  same, do not update
                            insertedRecords++;
                            oLogger.LogDebugMessage("QTPD_MaxSize :::: No change for data: " + dataRow["MurexCode"]);
                        }
                        else
                        {
                            //data is not same, update
                            dr["Sr_No"] = Convert.ToInt16(dataRow["Sr_No"]);
                            // ItemArray copies values by position. This works because dtUpdate and
                            // dtApp are both clones of the same table.
                            dtUpdate.Rows.Add(dr.ItemArray);
                        }
                    }
                    else
                    {
                        dtInsert.Rows.Add(dr.ItemArray);
                    }
                }

                oLogger.LogInformationMessage("QTPD_MaxSize :::: No change in data for " + insertedRecords + " records.");
                oLogger.LogInformationMessage("QTPD_MaxSize :::: Data change for " + dtUpdate.Rows.Count + " records.");
                oLogger.LogInformationMessage("QTPD_MaxSize :::: New data insertion for " + dtInsert.Rows.Count + " records.");
                if (dtInsert.Rows.Count == 0 && dtUpdate.Rows.Count == 0)
                {
                    oLogger.LogInformationMessage("QTPD_MaxSize :::: No data to be inserted/updated.");
                }
                if (dtInsert.Rows.Count > 0)
                {
                    writer = new StringWriter();
                    // The DataSet name becomes the XML root, giving DocumentElement with one child
                    // element per row, named after the table.
                    DataSet ds = new DataSet("DocumentElement");
                    ds.Tables.Add(dtInsert);
                    ds.WriteXml(writer);
                    data = writer.ToString();

                    //save data for app table 
                    var saveResponse = new PelroRio.Services.UCPCTL.UCP_UCPCTL().SaveUCP(data, "SYSTEM", templateCode, "INSERT", "-1", "UDFMET", "");
                    if (saveResponse == null)
                    {
                        Status = false;
                    }
                    else if (saveResponse.Length < 1)
                    {
                        Status = false;
                    }
                    // Each reply element with NoteMasterID 0 counts as a failed insert, so with 5
                    // rows and one zero, 4 are logged as inserted. Status is true only when every
                    // insert succeeded.
                    else
                    {
                        foreach (var pdr in saveResponse)
                        {
                            if (pdr.NoteMasterID == 0)
                            {
                                responseError++;
                            }
                        }
                        Status = responseError == 0;
                    }

                    oLogger.LogInformationMessage("QTPD_MaxSize :::: New data inserted successfully in " + templateCode + " app table for " + ((dtInsert.Rows.Count) - responseError) + " records.");
                    if (responseError > 0)
                    {
                        oLogger.LogErrorMessage("QTPD_MaxSize :::: Error while inserting new data in " + templateCode + " app table for " + responseError + " records.");
                    }
                }
                if (dtUpdate.Rows.Count > 0)
                {
                    // Sr_No values are joined bare, for example "3,7", so the note master ids for
                    // all updates come from one query.
                    string srNoList = string.Join(",", dtUpdate.AsEnumerable().Select(x => x["Sr_No"]));
                    DataTable dtNoteMasterIdsforSrNo = oDB.DB_GetNoteMasterIdsforSrNo(underlyingTemplateId, srNoList);
                    foreach (DataRow dr in dtUpdate.Rows)
                    {
                        // Each update is sent alone in a one-row DataSet because each SaveUCP call
                        // takes a single note master id.
                        DataSet ds = new DataSet("DocumentElement");
                        ds.Tables.Add(dtUpdate.Clone());
                        ds.Tables[0].Rows.Add(dr.ItemArray);
                        writer = new StringWriter();
                        ds.WriteXml(writer);
                        input = writer.ToString();
                        // If no note master row matches this Sr_No, [0] throws. Updates saved
                        // before it stay saved, and the rest are not sent.
                        string nmId = dtNoteMasterIdsforSrNo.Select("Template_Sr_No = " + dr["Sr_No"])[0]["Note_Master_Id"].ToString();
                        var save_response = new PelroRio.Services.UCPCTL.UCP_UCPCTL().SaveUCP(input, "SYSTEM", templateCode, "UPDATE", nmId, "UDFMET", "");
                        if (save_response == null)
                        {
                            Status = false;
                        }
                        else if (save_response.Length < 1)
                        {
                            Status = false;
                        }
                        //if save success , status = true
                        else
                        {
                            Status = save_response[0].NoteMasterID != 0;
                        }
                        if (Status)
                        {
                            oLogger.LogDebugMessage("QTPD_MaxSize :::: Record with Sr_No " + dr["Sr_No"] + " updated successfully in " + templateCode + " app table!");
                        }
                        else
                        {
                            updateError++;
                            oLogger.LogErrorMessage("QTPD_MaxSize :::: Error while updating record with " + dr["Sr_No"] + " in " + templateCode + " app table");
                        }
                    }
                    oLogger.LogInformationMessage("QTPD_MaxSize :::: Data updated successfully in " + templateCode + " app table for " + (dtUpdate.Rows.Count - updateError) + " records.");
                    if (updateError > 0)
                    {
                        oLogger.LogErrorMessage("QTPD_MaxSize :::: Error while updating data in " + templateCode + " app table for " + updateError + " records.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers receive every failure as this exception, so false only reflects save
                // outcomes or an unknown template.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return Status;
        }
        #endregion

        #region -Private Methods-

        /// <summary>
        /// This fucntion compares new and existing records in UnderlyingRules app table
        /// </summary>
        /// <param name="existingRow"></param>
        /// <param name="dr"></param>
        /// <returns>True/False depending on matched values.</returns>
        private bool CompareUnderlyingRules(DataRow existingRow, DataRow dr)
        {
            // Both rows must hold a value in every listed tenor column, because Convert.ToDecimal
            // throws on DBNull.
            if (existingRow["MurexCode"].ToString() == dr["MurexCode"].ToString() &&
                Convert.ToDecimal(existingRow["Tenor_0M"]) == Convert.ToDecimal(dr["Tenor_0M"]) &&
                Convert.ToDecimal(existingRow["Tenor_12M"]) == Convert.ToDecimal(dr["Tenor_12M"]) &&
                Convert.ToDecimal(existingRow["Tenor_18M"]) == Convert.ToDecimal(dr["Tenor_18M"]) &&
                Convert.ToDecimal(existingRow["Tenor_24M"]) == Convert.ToDecimal(dr["Tenor_24M"]) &&
                Convert.ToDecimal(existingRow["Tenor_36M"]) == Convert.ToDecimal(dr["Tenor_36M"]) &&
                Convert.ToDecimal(existingRow["Tenor_48M"]) == Convert.ToDecimal(dr["Tenor_48M"]) &&
                Convert.ToDecimal(existingRow["Tenor_60M"]) == Convert.ToDecimal(dr["Tenor_60M"]) &&
                Convert.ToDecimal(existingRow["Tenor_6M"]) == Convert.ToDecimal(dr["Tenor_6M"]) &&
                Convert.ToDecimal(existingRow["Tenor_72M"]) == Convert.ToDecimal(dr["Tenor_72M"]) &&
                Convert.ToDecimal(existingRow["Tenor_84M"]) == Convert.ToDecimal(dr["Tenor_84M"]) &&
                Convert.ToDecimal(existingRow["Tenor_96M"]) == Convert.ToDecimal(dr["Tenor_96M"])
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This function sets the default values for UnderlyingRulesApp table
        /// </summary>
        /// <param name="xmlData"></param>
        private void SetDefaultValuesForAppTable(ref DataTable xmlData)
        {
            // Every listed column must exist. A missing one makes Columns[...] return null, the
            // assignment then throws, and the error is wrapped below.
            try
            {
                xmlData.Columns["MurexCode"].DefaultValue = "";
                xmlData.Columns["Tenor_0M"].DefaultValue = 0;
                xmlData.Columns["Tenor_12M"].DefaultValue = 0;
                xmlData.Columns["Tenor_18M"].DefaultValue = 0;
                xmlData.Columns["Tenor_24M"].DefaultValue = 0;
                xmlData.Columns["Tenor_36M"].DefaultValue = 0;
                xmlData.Columns["Tenor_48M"].DefaultValue = 0;
                xmlData.Columns["Tenor_60M"].DefaultValue = 0;
                xmlData.Columns["Tenor_6M"].DefaultValue = 0;
                xmlData.Columns["Tenor_72M"].DefaultValue = 0;
                xmlData.Columns["Tenor_84M"].DefaultValue = 0;
                xmlData.Columns["Tenor_96M"].DefaultValue = 0;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        #endregion
        #region -Private Classes-

        /// <summary>
        /// Data contract class for response contents
        /// </summary>
        internal class QTPD_Max_Data : IEquatable<QTPD_Max_Data>
        {
            public string underlying { get; set; }
            public string tenor { get; set; }
            public string max_notional { get; set; }

            /// <summary>
            /// Equality ignores max_notional, which lets Distinct collapse repeated pairs of
            /// underlying and tenor.
            /// </summary>
            public bool Equals(QTPD_Max_Data other)
            {
                if (this.underlying == other.underlying && this.tenor == other.tenor)
                    return true;
                else
                    return false;
            }
            public override int GetHashCode()
            {
                // Null fields hash to 0, matching == treating two nulls as equal. The XOR keeps
                // equal pairs on equal hashes.
                int hashUnderlyingRules = underlying == null ? 0 : underlying.GetHashCode();
                int hashTenor = tenor == null ? 0 : tenor.GetHashCode();
                return hashUnderlyingRules ^ hashTenor;
            }
        }

        /// <summary>
        /// Outer Data Contract class for response contents
        /// </summary>
        internal class QTPD_Result
        {
            public List<QTPD_Max_Data> content { get; set; }
        }
        #endregion
    }
}
