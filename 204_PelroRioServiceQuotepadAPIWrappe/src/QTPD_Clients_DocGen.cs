/*
 * Turns a JSON reply of field, alias, currency and value records into rows of a basket table, then
 * saves them through DB_QTPD_Clients_DocGen. SaveClientsDocGeneration groups the records by alias
 * and looks up the note master rows for those aliases under a configured template. For each note
 * master row and currency it writes one row, with the currency in column A and each field in the
 * letter column its mapping row names. The constructor creates the logger first and hands it to
 * the database helper, so both write to the same log. Any failure inside the method is rethrown
 * wrapped as PelroRioServiceException.
 */
using PelroRio.SVCLib.Core.Com;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace PelroRio.Service.QuotepadAPIWrapper
{
    /// <summary>
    /// QTPD_Clients_DocGen called the content json
    /// </summary>
    internal class QTPD_Clients_DocGen : IQTPD_Clients_DocGen
    {
        #region -> Private Members

        /// <summary>
        /// Database helper built in the constructor with this class's logger; it supplies the
        /// mapping table and the note master lookup, and performs the final save.
        /// </summary>
        private DB_QTPD_Clients_DocGen oDB;
        private NDLib.Core.Com.Logger oLogger;

        #endregion -> Private Members

        #region -> Constructor

        /// <summary>
        /// Called when [initialized].
        /// Constructor.
        /// </summary>
        public QTPD_Clients_DocGen()
        {
            // The logger must exist before the helper is created, because the helper receives it
            // as its only argument.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            oDB = new DB_QTPD_Clients_DocGen(oLogger);
        }
        #endregion -> Constructor

        #region - Public Methods -

        /// <summary>
        /// This function parses response data of  QTPDClientsDocGenAPIIntegration API and maintains `BasketArray` app table's row data contents under respective basket(s)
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
        /// <returns>true if save is succesfull else returns false</returns>
        public bool SaveClientsDocGeneration(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            List<QTPD_DocGen_JsonData> lstFiltered = new List<QTPD_DocGen_JsonData>();
            List<string> lstAlias = new List<string>();
            DataTable dtMappingCommonTemplateData, dtNoteMaster;
            string noteMasterId = string.Empty;
            string Basket_Number = string.Empty;
            // Columns are added below; rows are added per alias, note master row and currency, and
            // the whole table goes to the save in a single call.
            DataTable dtBasketArray = new DataTable();
            // Stays false when nothing is saved, so a reply whose aliases match no note master
            // returns false even though no error occurred.
            bool saveStatus = false;

            try
            {
                lstFiltered = new List<QTPD_DocGen_JsonData>();
                // If the reply has no content, the list stays null and the Count below throws.
                // That reaches the caller as PelroRioServiceException, not as false.
                lstFiltered = JsonConvert.DeserializeObject<QTPD_DocGen_Result>(responseJSON).content;
                // An empty config value falls back to ClientSetup; the resulting name scopes the
                // note master lookup below.
                string template_code = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SOLAR_QTPDClientsDocGen_Template", 0, "");
                if (string.Equals(template_code, ""))
                {
                    template_code = "ClientSetup";
                }
                oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: Total records received: " + lstFiltered.Count);
                dtMappingCommonTemplateData = new DataTable();
                // Each mapping row links a reply FIELD (column Misc1) to a letter column name
                // (column Data_Value); with no mapping rows no field could be placed, so the
                // method returns false before touching aliases.
                dtMappingCommonTemplateData = oDB.DB_GetColumnsMappingCommonData("SOLAR_BasketArray");
                if (dtMappingCommonTemplateData == null || dtMappingCommonTemplateData.Rows.Count <= 0)
                {
                    oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: No common data found for 'SOLAR_BasketArray'");
                    oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: Aborting further processing");
                    return false;
                }
                //fetching distinct alias from api data
                lstAlias = lstFiltered.Select(x => x.ALIAS).Distinct().ToList();
                // The alias list below is sent as one quoted, comma-separated string with single
                // quotes doubled, e.g. aliases O'X and Y become 'O''X','Y'; a null alias is sent
                // as an empty string.
                oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: Total Aliases present in received data: " + lstAlias.Count);
                //fetching note masters id for given alias from template 'ClientSetup'
                dtNoteMaster = oDB.DB_GetNoteMastersForAlias(template_code, "'" + string.Join("','", lstAlias.Select(x => (x ?? "").Replace("'", "''"))) + "'");
                oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: Total note master ids available for received aliases: " + dtNoteMaster.Rows.Count);

                //creating new DataTable with data contracts as required
                dtBasketArray.Columns.Add("BAE_NM_ID", typeof(int));
                dtBasketArray.Columns.Add("BAE_Sr_No", typeof(int));
                // Char codes 65 to 90 give the 26 text columns A to Z; A holds the currency and
                // the others receive mapped field values.
                for (int i = 65; i <= 90; i++)
                {
                    dtBasketArray.Columns.Add(((Char)i).ToString(), typeof(string));
                }
                // These four columns get no value in this method, so every row added here leaves
                // them DBNull.
                dtBasketArray.Columns.Add("BAE_Created_At datetime", typeof(string));
                dtBasketArray.Columns.Add("BAE_Created_By nvarchar", typeof(string));
                dtBasketArray.Columns.Add("BAE_Updated_At datetime", typeof(string));
                dtBasketArray.Columns.Add("BAE_Updated_By nvarchar", typeof(string));
                //start processing for every received alias
                foreach (var alias in lstAlias)
                {
                    noteMasterId = "";
                    // Doubling single quotes keeps an alias containing a quote from breaking the
                    // DataTable.Select filter expression.
                    DataRow[] drNoteMaster = dtNoteMaster.Select("ALIAS = '" + (alias ?? "").Replace("'", "''") + "'");
                    if (drNoteMaster != null && drNoteMaster.Length > 0)
                    {
                        oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: Number of Note master id/ids present for '" + alias + "' alias is/are " + drNoteMaster.Length);
                        // An alias with several note master rows gets a full set of currency rows
                        // for each, e.g. 2 note master rows and 3 currencies give 6 rows.
                        foreach (DataRow dr in drNoteMaster)
                        {
                            noteMasterId = dr["Note_Master_Id"].ToString();
                            // The alias filter and currency split below are recomputed for each
                            // note master row and yield the same records each time.
                            Basket_Number = dr["Sr_No"].ToString();

                            //filter data contracts for alias
                            List<QTPD_DocGen_JsonData> lstFilteredForAlias = lstFiltered.Where(x => x.ALIAS == alias).ToList();
                            oLogger.LogDebugMessage("QTPD_ClientsDocGen :::: Records received for '" + alias + "' alias are " + lstFilteredForAlias.Count);

                            //fetch types of currency for alias
                            List<string> lstDistinctCurr = lstFilteredForAlias.Select(x => x.CCY).Distinct().ToList();
                            oLogger.LogDebugMessage("QTPD_ClientsDocGen :::: Data for " + lstDistinctCurr.Count + " currencies received for " + lstFilteredForAlias.Count + " records of '" + alias + "' alias");
                            //start processing for every currency of alias
                            foreach (string cur in lstDistinctCurr)
                            {
                                oLogger.LogDebugMessage("QTPD_ClientsDocGen :::: Creating data contract for records with '" + cur + "' currency");

                                Dictionary<string, string> dKVP = new Dictionary<string, string>();
                                // ToDictionary throws if one FIELD appears twice for the same
                                // alias and currency, or if FIELD is null; that exception ends the
                                // whole method through the catch.
                                dKVP = lstFilteredForAlias.Where(x => x.CCY == cur).Select(x => new { x.FIELD, x.VALUE }).ToDictionary(x => x.FIELD, y => y.VALUE);
                                //create new row
                                DataRow row = dtBasketArray.NewRow();
                                // Convert.ToInt32 throws on a non-numeric Note_Master_Id or Sr_No,
                                // which also aborts the whole save rather than skipping the row.
                                row["BAE_NM_ID"] = Convert.ToInt32(noteMasterId);
                                row["BAE_Sr_No"] = Convert.ToInt32(Basket_Number);
                                //assign currency to column A
                                row["A"] = cur;
                                if (dKVP.Count > 0)
                                {
                                    //add rest data in respective columns
                                    oLogger.LogDebugMessage("QTPD_ClientsDocGen :::: Types of data recieved for '" + cur + "' currency: " + dKVP.Count);
                                    foreach (var field in dKVP.Keys)
                                    {
                                        // First throws when a FIELD has no mapping row, so a
                                        // single unmapped field fails the entire reply; the mapped
                                        // Data_Value must also name an existing column, or the
                                        // assignment below throws.
                                        string col = dtMappingCommonTemplateData.AsEnumerable().Where(x => x["Misc1"].ToString() == field).First()["Data_Value"].ToString();
                                        row[col] = dKVP[field];
                                    }
                                }
                                dtBasketArray.Rows.Add(row);
                            }
                        }
                    }
                    else
                    {
                        // Records for such an alias are only logged and produce no rows.
                        oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: No note master ids present for '" + alias + "' alias");
                    }
                }
                //Start saving data in BasketArray app table
                oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: Number of records being saved: " + dtBasketArray.Rows.Count);
                // An empty table skips the database call entirely and the method returns the
                // initial false.
                if (dtBasketArray.Rows.Count < 1)
                {
                    oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: No records to be saved");
                }
                else
                {
                    // All collected rows are written in one call, and its result becomes the
                    // method's return value.
                    saveStatus = oDB.DB_SaveBasketArrayData(dtBasketArray);
                    if (saveStatus)
                    {
                        oLogger.LogInformationMessage("QTPD_ClientsDocGen :::: Clients doc generation data saved successfully.");
                    }
                    else
                    {
                        oLogger.LogErrorMessage("QTPD_ClientsDocGen :::: Error while saving clients doc generation data");
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers therefore see parsing, lookup and save exceptions only as
                // PelroRioServiceException; a plain false means no mapping rows, no rows built, or
                // a failed save.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            return saveStatus;
        }
        #endregion

        #region -Private Classes-

        /// <summary>
        /// Data contract class for response contents
        /// </summary>
        internal class QTPD_DocGen_JsonData
        {
            /// <summary>
            /// Matched against the mapping table's Misc1 column and used as the dictionary key per
            /// alias and currency.
            /// </summary>
            public string FIELD { get; set; }
            /// <summary>
            /// Grouping key; compared with the ALIAS column of the note master rows.
            /// </summary>
            public string ALIAS { get; set; }
            /// <summary>
            /// Becomes column A; each distinct value within an alias yields its own row.
            /// </summary>
            public string CCY { get; set; }
            public string VALUE { get; set; }
        }

        /// <summary>
        /// Outer Data Contract class for response contents
        /// </summary>
        internal class QTPD_DocGen_Result
        {
            /// <summary>
            /// Null when the reply lacks a content property, which leads to the exception described
            /// before deserialization.
            /// </summary>
            public List<QTPD_DocGen_JsonData> content { get; set; }
        }
        #endregion
    }



}
