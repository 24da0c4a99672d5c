/*
 * Turns contract arrays sent by callers into DataTables and hands them to the oDB data layer. The
 * data layer creates products, pushes workflow tokens, stores mutation and rule schedules, and
 * returns static data, token and queue details. InsertALL is the main path: it converts each
 * supplied array, uses the mode, hedging type, template settings and schedule-change flag to
 * decide which rule, product and mutation schedules go along, calls DB_ProductCreation, then calls
 * CallNotifyClient when push-token rows were given. LogExecution is state shared across calls;
 * InsertALL, PushToken and WFLButtonSPAction create it when it is null and close its buffer file
 * in finally. ReplaceXMLDataOfRuleSchedule fills a one-row XML message template, and
 * InsertRuleSchedule runs SynchronizeChildRuleDates before saving. Public methods wrap any
 * exception they let escape in PelroRioServiceException.
 */
using PelroRio.DataContracts.UCPCTL;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.Services.UCPCTL.DB_Provider;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {

        /// <summary>
        /// Fills a one-row XML message template for one schedule entry and returns it serialised.
        /// The template is parsed into a DataSet and its first table is taken. Each cell of row 0
        /// is then replaced in column order according to its prefix: UDF. cells come from
        /// dtAppTableData, RS. cells come from the schedule dates or from the dtdetails row whose
        /// ID equals ID, and cells starting with @ or [ are evaluated as SQL. Results of @ formulas
        /// are written back into dtAppTableData, so a later column can use a value computed by an
        /// earlier one.
        /// </summary>
        private string ReplaceXMLDataOfRuleSchedule(string sRSMessageformat, string sSchedule_Date, string sPre_Date, DataTable dtAppTableData, int ID, DataTable dtdetails, DataTable dtcurrency, DataTable dtcurrencypair)
        {
            // Rebuilt for each formula cell, so every evaluation batch holds only its own Declare
            // lines and select.
            StringBuilder strQuery = new StringBuilder();
         
            string columname;
            DataRow[] drAppTableData;

            DataTable dtRuleScheduleMessageFormat = new DataTable();

            try
            {
                DataSet resultSet = new DataSet("FDS");
                var reader = default(XmlTextReader);
                reader = new XmlTextReader(new System.IO.StringReader(sRSMessageformat.ToString()));
                // With no resolver set, DTD and external entity references in the template are not
                // fetched while reading.
                reader.XmlResolver = null;
                // ReadXml infers the table structure from the XML itself; only the first inferred
                // table is used as the template.
                resultSet.ReadXml(reader);

                // When the XML yields no table, the template stays an empty table with no columns,
                // so the column loop below does nothing.
                if ((resultSet.Tables.Count > 0))
                {
                    dtRuleScheduleMessageFormat = resultSet.Tables[0];
                }

                int rsCount;
                int rsVal;
                int rsFixCount;

                // Only row 0 is read and rewritten, so any other rows are returned unchanged; a
                // template with columns but no rows throws at Rows[0].
                for (int iTmpRMS = 0; iTmpRMS <= dtRuleScheduleMessageFormat.Columns.Count - 1; iTmpRMS++)
                {
                    // The cell text is upper-cased before the prefix test, so the match ignores
                    // case, and the name looked up is the upper-cased remainder: UDF.Notional
                    // becomes NOTIONAL and is searched as Field_Name='NOTIONAL'.
                    if (dtRuleScheduleMessageFormat.Rows[0][iTmpRMS].ToString().ToUpper().StartsWith("UDF"))
                    {
                        columname = dtRuleScheduleMessageFormat.Rows[0][iTmpRMS].ToString().ToUpper().Replace("UDF.", "");
                        drAppTableData = null;
                        drAppTableData = dtAppTableData.Select("Field_Name='" + columname + "'");
                        if (drAppTableData.Length != 0)
                        {
                            // A NULLVALUE marker in Field_Value and a field that is missing both
                            // leave the cell empty.
                            if (drAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = "";
                            }
                            else
                            {
                                dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = drAppTableData[0]["Field_Value"];
                            }
                        }
                        else
                        {
                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = "";
                        }

                    }
                    else if (dtRuleScheduleMessageFormat.Rows[0][iTmpRMS].ToString().ToUpper().StartsWith("RS"))
                    {
                        columname = dtRuleScheduleMessageFormat.Rows[0][iTmpRMS].ToString().ToUpper().Replace("RS.", "");
                        if (columname.ToUpper() == "FIXING_DATE")
                        {
                            // Convert.ToDateTime parses with the current culture, and the output
                            // uses the day, abbreviated month, year pattern; a string that cannot
                            // be parsed throws and ends the whole method through the outer catch.
                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = Convert.ToDateTime(sSchedule_Date).ToString("dd-MMM-yyyy");
                        }
                        else if (columname.ToUpper() == "EFFECTIVE_DATE")
                        {
                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = Convert.ToDateTime(sPre_Date).ToString("dd-MMM-yyyy");
                        }
                        else
                        {
                            // RS.SCHEDULE_ID is skipped and keeps its template text.
                            if (columname.ToUpper() != "SCHEDULE_ID")
                            {
                                if ((dtdetails.Rows.Count > 0))
                                {
                                    // Only the first dtdetails row whose ID matches is used; if no
                                    // row matches, the cell keeps its template text.
                                    for (int a1 = 0; a1 < dtdetails.Rows.Count; a1++)
                                    {
                                        if ((ID == Convert.ToInt32(dtdetails.Rows[a1]["ID"].ToString())))
                                        {
                                            // The remainder of the cell text must be a column name
                                            // of dtdetails, otherwise the DataRow indexer throws.
                                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = dtdetails.Rows[a1][columname];
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        string sCalculationCoumnName = "";
                        string sCalculationformula = "";

                        strQuery = new StringBuilder();
                        columname = "";
                        columname = dtRuleScheduleMessageFormat.Rows[0][iTmpRMS].ToString().ToUpper();
                        // An @ cell is an assignment such as @X = [@A] * [@B]. Brackets and spaces
                        // are removed to give @X=@A*@B; the part before = names the result and the
                        // part after it is the formula.
                        if ((columname.ToUpper()).StartsWith("@"))
                        {
                            rsCount = 0;
                            columname = dtRuleScheduleMessageFormat.Rows[0][iTmpRMS].ToString().Replace("[", "").Replace("]", "").Replace(" ", "");
                            // Without an = sign, strCalculaValues has one element and reading
                            // index 1 throws.
                            string[] strCalculaValues = columname.ToString().Split('=');
                            sCalculationCoumnName = strCalculaValues[0].ToString().Trim();
                            sCalculationformula = strCalculaValues[1].ToString().Trim();
                            // Splitting on + - * / % gives the operand names, so @A*@B yields @A
                            // and @B; Distinct makes an operand that appears twice get declared
                            // once.
                            var resultArray = sCalculationformula.Split(Convert.ToChar("+"), Convert.ToChar("-"), Convert.ToChar("*"), Convert.ToChar("/"), Convert.ToChar("%")).Distinct().ToArray();
                            rsCount = 0;
                            // Row 0's cell serves as a scratch slot: each operand's value is
                            // written into it and then read back into a Declare line. An operand
                            // found in neither source is therefore declared with whatever the cell
                            // held before.
                            for (rsCount = 0; rsCount <= resultArray.Length - 1; rsCount++)
                            {
                                columname = resultArray[rsCount].ToString().ToUpper().Replace("@", "");
                                // RS operands are read from dtdetails rows with the matching ID.
                                // This loop has no break, so when several rows match the last one
                                // wins. RS. is also removed from the formula text, so @RS.Rate is
                                // evaluated as @Rate.
                                if ((columname.ToUpper()).StartsWith("RS"))
                                {
                                    if ((dtdetails.Rows.Count > 0))
                                    {
                                        for (rsVal = 0; rsVal < dtdetails.Rows.Count; rsVal++)
                                        {
                                            if ((ID == Convert.ToInt32(dtdetails.Rows[rsVal]["ID"].ToString())))
                                            {
                                                columname = columname.Replace("RS.", "");
                                                dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = dtdetails.Rows[rsVal][columname];
                                                sCalculationformula = sCalculationformula.Replace("RS.", "");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    drAppTableData = null;
                                    // Other operands are looked up by name in dtAppTableData,
                                    // which includes any results written back by earlier @ cells.
                                    drAppTableData = dtAppTableData.Select("Field_Name='" + columname + "'");
                                    if (drAppTableData.Length != 0)
                                    {
                                        if (drAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                                        {
                                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = "";
                                        }
                                        else
                                        {
                                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = drAppTableData[0]["Field_Value"];
                                        }
                                    }
                                }
                                // Each operand becomes a float variable holding its value as a
                                // quoted string, with single quotes doubled so the value stays one
                                // SQL literal. With A=5 and B=3, the batch is Declare @A float
                                // ='5', Declare @B float ='3', select @A*@B.
                                strQuery = strQuery.AppendLine("Declare @" + columname + " float ='" + dtRuleScheduleMessageFormat.Rows[0][iTmpRMS]?.ToString()?.Replace("'", "''") + "'");
                            }
                            strQuery.AppendLine("select " + sCalculationformula);
                            try
                            {
                                // ExecuteScalarSQL returns the batch result as text, 15 in the
                                // example, and that text replaces the formula cell.
                                string strQueryResult = ExecuteScalarSQL(strQuery.ToString());
                                ExecuteDataTableSQL(strQuery.ToString());

                                dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = strQueryResult;
                                // The result is also stored as the Field_Value of the field named
                                // before the = sign, X in the example, and AcceptChanges commits
                                // it so formula columns placed later can use @X. A result name
                                // with no matching field is not stored.
                                columname = sCalculationCoumnName.Replace("@", "");
                                drAppTableData = null;
                                drAppTableData = dtAppTableData.Select("Field_Name='" + columname + "'");
                                if (drAppTableData.Length != 0)
                                {
                                    drAppTableData[0]["Field_Value"] = strQueryResult;
                                    dtAppTableData.AcceptChanges();
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }                            
                            

                        }

                        else if ((columname.ToUpper()).StartsWith("["))
                        {
                            rsCount = 0;
                            sCalculationformula = dtRuleScheduleMessageFormat.Rows[0][iTmpRMS].ToString().Replace("[", "").Replace("]", "").Replace(" ", "");

                            var resultArray = sCalculationformula.Split(Convert.ToChar("+"), Convert.ToChar("-"), Convert.ToChar("*"), Convert.ToChar("/"), Convert.ToChar("%")).Distinct().ToArray();
                            rsCount = 0;
                            for (rsFixCount = 0; rsFixCount <= resultArray.Length - 1; rsFixCount++)
                            {
                                columname = resultArray[rsFixCount].ToString().ToUpper().Replace("@", "");
                                if ((columname.ToUpper()).StartsWith("RS"))
                                {
                                    if ((dtdetails.Rows.Count > 0))
                                    {
                                        for (int a2 = 0; a2 < dtdetails.Rows.Count; a2++)
                                        {
                                            if ((ID == Convert.ToInt32(dtdetails.Rows[a2]["ID"].ToString())))
                                            {
                                                columname = columname.Replace("RS.", "");
                                                dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = dtdetails.Rows[a2][columname];
                                                sCalculationformula = sCalculationformula.Replace("RS.", "");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    drAppTableData = null;
                                    drAppTableData = dtAppTableData.Select("Field_Name='" + columname + "'");
                                    if (drAppTableData.Length != 0)
                                    {
                                        if (drAppTableData[0]["Field_Value"].ToString() == "NULLVALUE")
                                        {
                                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = "";
                                        }
                                        else
                                        {
                                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = drAppTableData[0]["Field_Value"];
                                        }
                                    }
                                }
                                strQuery = strQuery.AppendLine("Declare @" + columname + " float ='" + dtRuleScheduleMessageFormat.Rows[0][iTmpRMS]?.ToString()?.Replace("'", "''") + "'");
                            }
                            strQuery.AppendLine("select " + sCalculationformula);
                            // The scalar result text replaces the formula cell, as in the @
                            // branch.
                            string sRMSStrQueryResult = ExecuteScalarSQL(strQuery.ToString());
                            ExecuteDataTableSQL(strQuery.ToString());

                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = sRMSStrQueryResult;

                        }



                        else
                        {
                            // Any other cell is literal text and is kept in its string form.
                            dtRuleScheduleMessageFormat.Rows[0][iTmpRMS] = dtRuleScheduleMessageFormat.Rows[0][iTmpRMS].ToString();
                        }
                    }

                }
              

                StringWriter oSW = new StringWriter();
                // WriteSchema places the inline schema before the data, so a reader can rebuild
                // the table and its columns from the returned string.
                dtRuleScheduleMessageFormat.WriteXml(oSW, XmlWriteMode.WriteSchema);

                return oSW.ToString().ToString();


            }
            catch (Exception ex)
            {
                throw ex;

            }


        }

        /// <summary>
        /// Creates or updates a product from the supplied arrays and returns the data layer's
        /// response rows. Each non-null array is converted to a table, and schedules may be rebuilt
        /// from the template. All tables then go to DB_ProductCreation, and push-token data
        /// triggers CallNotifyClient. The method returns null when there is no product data or when
        /// the data layer returns no rows. A failure while building schedules returns one warning
        /// row instead of throwing.
        /// </summary>
        public ProductDetailsResponse[] InsertALL(ProductDetailsRequest[]
                 oProductData, UCPAppTablesData[] oAppTableData, DynamicCustGridData[] odynamicCustGridData,
         LegDetails[] oLegDetails, Pelrorio.DataContract.UCP_Subscription.SubscriptionData[] oSubScription,
         MutatingSchedule[] oMutatingSchedule, RuleScheduleDetails[] oRuleSchedule, PackageSchedule[] oPackageSchedule, string sUCPMode,
         string sInsertUpdate, string isScheduleChanged, string sUserID, ProductScheduleDetails[] oProductSchedule, PushTokenRequest[] oPushTokenRequest, DataTable dtScheduleExcel, string isMutationChanged)
        {
            DataTable dtProductData = null;
            DataTable dtProductResponse = null;
            DataTable dtRuleSchedule = null;
            DataTable dtSubScription = null;
            DataTable dtAppTableData = null;
            DataTable dtdynamicCustGridData = null;
            DataTable dtMutatingSchedule = null;
            DataTable dtPackageSchedule = null;
            DataTable dtLegDetails = null;
            DataTable dtProductSchedule = null;
            DataTable dtPushTokenRequest = null;

            long noteMasterId = 0;
            string sMGRLog = "";

            try
            {

                // LogExecution is created only when it is not yet set, from the validated
                // debug-log config value upper-cased, and later calls reuse it.
                if ((LogExecution == null))
                {

                    sMGRLog = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    sMGRLog = ValidateConfig("UCPMGREnableDebugLog", sMGRLog);
                    LogExecution = new New_Log("MGRExecution", sUserID, sMGRLog.ToUpper(), iEntityId);
                }

                LogExecution.debugMessage("InsertALL started.");

                // Only the first product row is read, for Note_Master_Id, Hedging_Type, Entity_ID
                // and Template_ID, so a non-null oProductData must have at least one element;
                // int.Parse throws if Note_Master_Id is not an integer.
                if ((oProductData != null))
                {
                    dtProductData = oProductData.ToDataTable<ProductDetailsRequest>();
                    noteMasterId = int.Parse(dtProductData.Rows[0]["Note_Master_Id"].ToString());

                }
                if ((oSubScription != null))
                {
                    dtSubScription = oSubScription.ToDataTable<Pelrorio.DataContract.UCP_Subscription.SubscriptionData>();
                }

                if ((oAppTableData != null))
                {
                    dtAppTableData = oAppTableData.ToDataTable<UCPAppTablesData>();
                }
                if ((odynamicCustGridData != null))
                {
                    dtdynamicCustGridData = odynamicCustGridData.ToDataTable<DynamicCustGridData>();
                }
                // Clearing oMutatingSchedule after conversion makes the null test in the NEW
                // schedule branch hold whether or not mutations were passed. A non-empty
                // dtScheduleExcel then replaces dtMutatingSchedule.
                if ((oMutatingSchedule != null))
                {
                    dtMutatingSchedule = oMutatingSchedule.ToDataTable<MutatingSchedule>();
                    oMutatingSchedule = null;
                }
                if ((oPackageSchedule != null))
                {
                    dtPackageSchedule = oPackageSchedule.ToDataTable<PackageSchedule>();
                    oPackageSchedule = null;
                }
                if ((oLegDetails != null))
                {
                    dtLegDetails = oLegDetails.ToDataTable<LegDetails>();
                }
                if ((oPushTokenRequest != null))
                {
                    dtPushTokenRequest = oPushTokenRequest.ToDataTable<PushTokenRequest>();
                }

                // Without product data nothing is created, and the method returns null.
                if ((dtProductData != null))
                {
                    // In UCPUNW mode (compared upper-cased) no schedule is built, and any rule
                    // schedule that was sent is dropped.
                    if (sUCPMode.ToUpper() != "UCPUNW")
                    {
                        string strHedgingTypes = dtProductData.Rows[0]["Hedging_Type"].ToString().ToUpper();
                        // RFQ and PRICE hedging types carry no rule schedule.
                        if (strHedgingTypes == "RFQ" || strHedgingTypes == "PRICE")
                        {
                            oRuleSchedule = null;
                        }
                        else
                        {
                            // Failures while building schedules are not rethrown here; they return
                            // a single warning row, and DB_ProductCreation never runs.
                            try
                            {
                                string CreateProductEnabled_Config = oDB.GetTemplateDetails(oProductData[0].Template_ID);
                                string strScheduleLogicFlag = oDB.GetScheduleLogicFlag(oProductData[0].Template_ID);
                                // Y or YES in any case normalises to Y, and any other value to N;
                                // a null value would throw at ToUpper and end in the warning row.
                                if ((CreateProductEnabled_Config.ToUpper() == "Y" || CreateProductEnabled_Config.ToUpper() == "YES"))
                                {
                                    CreateProductEnabled_Config = "Y";
                                }
                                else
                                {
                                    CreateProductEnabled_Config = "N";
                                }

                                if (CreateProductEnabled_Config.ToUpper() == "Y")
                                {
                                    oRuleSchedule = null;
                                }

                                else if (isScheduleChanged.ToUpper() == "YES")
                                {
                                    if (strScheduleLogicFlag.ToUpper() == "OLD")
                                    {
                                        oRuleSchedule = GetRuleSchedule(oProductData[0].Template_ID, "", dtAppTableData, false, oRuleSchedule, false, "", int.Parse(dtProductData.Rows[0]["Entity_ID"].ToString()), sUCPMode, noteMasterId, sUserID);
                                    }
                                    else if (strScheduleLogicFlag.ToUpper() == "NEW")
                                    {
                                        // A product schedule sent by the caller is used as it is;
                                        // otherwise GetProductSchedule is called with the
                                        // template, the app data and dtScheduleExcel.
                                        if ((oProductSchedule == null))
                                        {
                                            oProductSchedule = GetProductSchedule(oProductData[0].Template_ID, "", dtAppTableData, false, oProductSchedule, false, "", int.Parse(dtProductData.Rows[0]["Entity_ID"].ToString()), sUCPMode, noteMasterId, sUserID, dtScheduleExcel);
                                            if (oProductSchedule != null)
                                            {
                                                dtProductSchedule = oProductSchedule.ToDataTable<ProductScheduleDetails>();
                                            }
                                        }
                                        else
                                        {

                                            dtProductSchedule = oProductSchedule.ToDataTable<ProductScheduleDetails>();

                                        }

                                        if ((oMutatingSchedule == null))
                                        {
                                            // Mutations are built from the schedule sheet only
                                            // when it has rows.
                                            if ((dtScheduleExcel != null) && (dtScheduleExcel.Rows.Count > 0))
                                            {
                                                oMutatingSchedule = CreateMutationScheduleContract(dtScheduleExcel);
                                                if ((oMutatingSchedule != null))
                                                {
                                                    dtMutatingSchedule = oMutatingSchedule.ToDataTable<MutatingSchedule>();
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        oRuleSchedule = GetRuleSchedule(oProductData[0].Template_ID, "", dtAppTableData, false, oRuleSchedule, false, "", int.Parse(dtProductData.Rows[0]["Entity_ID"].ToString()), sUCPMode, noteMasterId, sUserID);

                                        if ((oProductSchedule == null))
                                        {
                                            oProductSchedule = GetProductSchedule(oProductData[0].Template_ID, "", dtAppTableData, false, oProductSchedule, false, "", int.Parse(dtProductData.Rows[0]["Entity_ID"].ToString()), sUCPMode, noteMasterId, sUserID, dtScheduleExcel);
                                            if (oProductSchedule != null)
                                            {
                                                dtProductSchedule = oProductSchedule.ToDataTable<ProductScheduleDetails>();
                                            }
                                        }
                                        else
                                        {

                                            dtProductSchedule = oProductSchedule.ToDataTable<ProductScheduleDetails>();

                                        }
                                    }
                                }
                                else
                                {
                                    oRuleSchedule = null;
                                }

                                // The rule schedule table is built once here, from whichever array
                                // is left after the branches above.
                                if ((oRuleSchedule != null))
                                {
                                    dtRuleSchedule = oRuleSchedule.ToDataTable<RuleScheduleDetails>();
                                }
                            }
                            catch (Exception ex)
                            {
                                // The warning row fills only WarningMessage, with the exception
                                // text; the other columns stay empty, and nothing is logged on
                                // this path.
                                dtProductResponse = new DataTable();
                                dtProductResponse.Columns.Add("RowNumber");
                                dtProductResponse.Columns.Add("NoteMasterID");
                                dtProductResponse.Columns.Add("OrderNo");
                                dtProductResponse.Columns.Add("DealNo");
                                dtProductResponse.Columns.Add("WarningMessage");
                                dtProductResponse.Rows.Add();
                                dtProductResponse.Rows[0]["WarningMessage"] = ex.Message.ToString();

                                return dtProductResponse.ToList<ProductDetailsResponse>().ToArray();
                            }
                        }
                    }
                    else
                    {
                        oRuleSchedule = null;
                    }

                    LogExecution.debugMessage("DB_ProductCreation started.");
                    // Every table goes to DB_ProductCreation in one call, with null for any input
                    // that was not supplied or not built.
                    dtProductResponse = oDB.DB_ProductCreation(dtProductData, dtAppTableData, dtdynamicCustGridData, dtLegDetails, dtRuleSchedule, dtProductSchedule, dtSubScription, dtMutatingSchedule, sUCPMode, sInsertUpdate, dtPackageSchedule, isScheduleChanged, dtPushTokenRequest, isMutationChanged);
                    LogExecution.debugMessage("DB_ProductCreation ended.");

                    // The function and intersection buffer logs are closed only when both exist.
                    if (LogFunction != null && (LogIntersection != null))
                    {
                        LogFunction.CloseBufferLogFile();
                        LogIntersection.CloseBufferLogFile();
                    }

                    // A null or empty response from DB_ProductCreation returns null to the caller
                    // and sends no notification.
                    if ((dtProductResponse != null))
                    {
                        if (dtProductResponse.Rows.Count > 0)
                        {
                            // Notification runs only when push-token data was supplied and the
                            // data layer returned product rows.
                            if ((dtPushTokenRequest != null))
                            {
                                LogExecution.debugMessage("CallNotifyClientstarted.");
                                CallNotifyClient(dtPushTokenRequest, dtProductResponse, sInsertUpdate);
                                LogExecution.debugMessage("CallNotifyClient ended.");
                            }
                            
                            return dtProductResponse.ToList<ProductDetailsResponse>().ToArray();
                        }
                        return null;
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors are logged when a logger exists and are then wrapped in
                // PelroRioServiceException.
                if ((LogExecution != null))
                {
                    LogExecution.errorMessage("Exception in InsertALL: " + ex.Message.ToString());
                }
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // This runs on every exit, including the early null and warning returns.
                LogExecution.debugMessage("InsertALL ended. ");
                if ((LogExecution != null))
                {
                    LogExecution.CloseBufferLogFile();
                }
            }
        }

        /// <summary>
        /// Sends a workflow status alert after an update when the token's queue has changed. Only
        /// UPDATE mode does anything. It reads the first row of the push-token request and of the
        /// product response, and looks up the queue's button details plus the deal number and
        /// package id for the token. It notifies only when WF_StatusAlertEnable is set and the
        /// response queue id is non-zero and differs from the UI queue id: UI queue 4 with response
        /// queue 7 notifies, while a response queue of 0 or 4 does not.
        /// </summary>
        public void CallNotifyClient(DataTable dtPushTokenRequest, DataTable dtProductResponse, string sInsertUpdate)
        {
            DataTable dtPTR = new DataTable();
            string sButtonName = null;
            string sQueueTarget = null;
            string sDealno = null;
            string sTitle = string.Empty;
            string sWFId = null;
            int queueIdFrmui = 0;
            int queueIdFrmProductResponse = 0;
            string packageId;
            DataTable dtWFInfo = new DataTable();
            try
            {
                if (sInsertUpdate.ToUpper() == "UPDATE")
                {
                    // These lookups run for every update, before the config and queue checks, so
                    // the first request row needs QueueId, UserGroup and TokenId even when no
                    // alert is sent.
                    DataTable dtQueButtonDetails = oDB.DB_GetQueueButtonDetails(Convert.ToInt32(dtPushTokenRequest.Rows[0]["QueueId"]),dtPushTokenRequest.Rows[0]["UserGroup"].ToString());
                    DataTable dt = oDB.DB_GetDealNo(Convert.ToInt64(dtPushTokenRequest.Rows[0]["TokenId"].ToString()));
                    // The DB_GetDealNo result is read by position from its first row, which must
                    // exist: the first column is the deal number and the second is the package id.
                    packageId = dt.Rows[0].ItemArray[1].ToString();
                    sDealno = dt.Rows[0].ItemArray[0].ToString();

                    sQueueTarget = dtProductResponse.Rows[0]["QueueName"].ToString();
                    // The button name comes from the first column of the queue button details, and
                    // the title from WTM_Title.
                    sButtonName = dtQueButtonDetails.Rows[0].ItemArray[0].ToString() ;
                    queueIdFrmProductResponse = Convert.ToInt32(dtProductResponse.Rows[0]["QueueId"]);
                    queueIdFrmui = Convert.ToInt32(dtPushTokenRequest.Rows[0]["QueueId"]);
                    sTitle = dtQueButtonDetails.Rows[0]["WTM_Title"].ToString();


                    if (oDB.isConfigTrueOrFalse("WF_StatusAlertEnable", 0))
                    {
                        if (queueIdFrmProductResponse != 0)
                        {
                            if (queueIdFrmui != queueIdFrmProductResponse)
                            {
                                // The request's own ButtonName and TokenId are passed alongside
                                // the looked-up button name, the target queue name, the title, the
                                // package id and the shared LogExecution.
                                WSWFCallBackClientProvider.NotifyClient(sDealno, dtPushTokenRequest.Rows[0]["UserID"].ToString(), sButtonName, sQueueTarget, dtPushTokenRequest.Rows[0]["ButtonName"].ToString(), sTitle, dtPushTokenRequest.Rows[0]["TokenId"].ToString(), packageId, LogExecution);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Returns null, not an empty array, when no static data rows exist for the id.
        /// </summary>
        public StaticData[] GetStaticData(Int64 NotMasterId)
        {
            DataTable dtStaticData = new DataTable();


            try
            {
                dtStaticData = oDB.DB_GetStaticData(NotMasterId);

                if (dtStaticData.Rows.Count > 0)
                {
                    return dtStaticData.ToList<StaticData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Works like GetStaticData but is keyed by template code; it returns null when nothing is
        /// found.
        /// </summary>
        public StaticData[] GetStaticDetailsFromTemplate(string TemplateCode)
        {
            DataTable dtStaticValues = new DataTable();

            try
            {
                dtStaticValues = oDB.DB_GetStaticDetailsFromTemplate(TemplateCode);

                if (dtStaticValues.Rows.Count > 0)
                {
                    return dtStaticValues.ToList<StaticData>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This method and the getters that follow pass straight through to the data layer and only
        /// wrap exceptions.
        /// </summary>
        public string GetLatestTokenId(string NoteMasterID, string UserID)
        {
            try
            {
                return oDB.DB_GetLatestTokenId(NoteMasterID, UserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        
        public string GetLastModifiedBy(string NoteMasterID, string LoginId, string TokenId,string ButtonId)
        {
            try
            {
                return oDB.DB_GetLastModifiedBy(NoteMasterID, LoginId, TokenId,ButtonId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public string GetLastModifiedAt(string TokenId)
        {
            try
            {
                return oDB.DB_GetLastModifiedAt(TokenId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public string GetLatestQueueId(string NoteMasterID, string UserID, string TokenID)
        {
            try
            {
                return oDB.DB_GetLatestQueueId(NoteMasterID, UserID, TokenID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Uses the shared LogExecution, creating it when needed from globalUserId and the
        /// validated config value, which is not upper-cased as it is in InsertALL. Its buffer is
        /// closed in finally whether or not the push succeeds, and the instance stays set for later
        /// calls.
        /// </summary>
        public PushTokenResponse PushToken(PushTokenRequest iPushTokenRequest)
        {
            try
            {
                string sMGRLog = "";
                if ((LogExecution == null))
                {

                    sMGRLog = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    sMGRLog = ValidateConfig("UCPMGREnableDebugLog", sMGRLog);
                    LogExecution = new New_Log("MGRExecution", globalUserId, sMGRLog, iEntityId);
                }
                return oDB.DB_pushToken(iPushTokenRequest, LogExecution);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

            finally
            {
                if ((LogExecution != null))
                {
                    LogExecution.CloseBufferLogFile();
                }
            }
        }

        /// <summary>
        /// Unlike PushToken, this path creates and closes no log.
        /// </summary>
        public PushTokenResponse PushToken_Schedule(PushTokenRequest iPushTokenRequest)
        {
            try
            {
                return oDB.DB_pushToken_Schedule(iPushTokenRequest);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the data layer's result for the request and button id directly.
        /// </summary>
        public bool PushTokenInterface(PushTokenRequest iPushTokenRequest, string iButtonID)
        {
            try
            {
                return oDB.DB_pushTokenInterFace(iPushTokenRequest, iButtonID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Uses the same log setup and close pattern as PushToken, and hands the log to
        /// DB_WFLButtonSPAction.
        /// </summary>
        public PushTokenResponse WFLButtonSPAction(PushTokenRequest iPushTokenRequest)
        {
            try
            {
                string sMGRLog = "";
                if ((LogExecution == null))
                {

                    sMGRLog = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId, "");
                    sMGRLog = ValidateConfig("UCPMGREnableDebugLog", sMGRLog);
                    LogExecution = new New_Log("MGRExecution", globalUserId, sMGRLog, iEntityId);
                }
                return oDB.DB_WFLButtonSPAction(iPushTokenRequest, LogExecution);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if ((LogExecution != null))
                {
                    LogExecution.CloseBufferLogFile();
                }
            }
        }

        /// <summary>
        /// The mutation array is converted to a table and stored through one data-layer call.
        /// </summary>
        public bool InsertMutationSchedule(long iNoteMasterId, MutatingSchedule[] oMutation, string sUserName)
        {
            DataTable dtMutation = null;
            try
            {
                dtMutation = oMutation.ToDataTable<MutatingSchedule>();
                return oDB.DB_InsertMutationSchedule(iNoteMasterId, dtMutation, sUserName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Child rule dates are synchronised against the stored schedule before saving, so the
        /// table written includes the rows SynchronizeChildRuleDates adds; a null result passes a
        /// null table.
        /// </summary>
        public bool InsertRuleSchedule(long iNoteMasterId, RuleScheduleDetails[] oRuleSchedule, string sUserName, string sInsertUpdateMode)
        {
            DataTable dtRuleSchedule = null;

            try
            {
                oRuleSchedule = SynchronizeChildRuleDates(iNoteMasterId, oRuleSchedule);
                if ((oRuleSchedule != null))
                {
                    dtRuleSchedule = oRuleSchedule.ToDataTable<RuleScheduleDetails>();
                }
                return oDB.DB_InsertRuleSchedule(iNoteMasterId, dtRuleSchedule, sUserName, sInsertUpdateMode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This function will replace the dates of sub-coupons of a parent coupon for accruals and event dates by rmmisc2 matching
        /// </summary>
        public RuleScheduleDetails[] SynchronizeChildRuleDates(long iNoteMasterId, RuleScheduleDetails[] oRuleSchedule)
        {
            // Works on four tables: the stored schedule for the note, the incoming rows, and the
            // distinct RM_Misc2 values of each. Stored parent rows that are not user-facing are
            // first imported into the incoming table. Then every stored child group that shares an
            // incoming parent's prefix and is absent from the incoming set gets copies of the
            // parent's rows. The copies carry the parent's dates and status and the child's rule
            // identity.
            DataTable DT_sqlRuleSchedule = null;
            DataTable DT_frRuleSchedule = null;
            DataTable dtUnquieRMMisc2 = new DataTable();
            DataTable dtModifiedRMMisc2 = new DataTable();
            string frRMMisc2 = "";

            try
            {
                #region initialize all data tables
                DT_sqlRuleSchedule = oDB.DB_GetScheduleData(iNoteMasterId, false);
                DT_frRuleSchedule = oRuleSchedule.ToList().ToDataTable();
                // The distinct incoming values are taken before the import below, so imported rows
                // add no groups to the second pass.
                dtUnquieRMMisc2 = DT_frRuleSchedule.DefaultView.ToTable(true, "RM_Misc2");
                dtModifiedRMMisc2 = DT_sqlRuleSchedule.DefaultView.ToTable(true, "RM_Misc2");
                #endregion initialize all data tables

                #region Pay Event to Accrual Start/End

                for (int iCount = 0; iCount <= dtModifiedRMMisc2.Rows.Count - 1; iCount++)
                {
                    frRMMisc2 = dtModifiedRMMisc2.Rows[iCount]["RM_Misc2"].ToString();

                    // Contains(".0") marks a parent group such as 3.0; its stored rows with
                    // User_Facing_event N are copied in so they can serve as event rows in the
                    // second pass.
                    if (frRMMisc2.Contains(".0"))
                    {
                        foreach (DataRow dr in DT_sqlRuleSchedule.Select("RM_Misc2 = '" + frRMMisc2 + "' AND  User_Facing_event ='N'"))
                        {
                            DT_frRuleSchedule.ImportRow(dr);
                        }
                    }
                }

                #endregion Pay Event to Accrual Start/End pay dates

                #region Accrual start/End to Pay Event

                for (int iCount = 0; iCount <= dtUnquieRMMisc2.Rows.Count - 1; iCount++)
                {
                    frRMMisc2 = dtUnquieRMMisc2.Rows[iCount]["RM_Misc2"].ToString();
                    // Incoming values are normalised to parent form: 3 becomes 3.0 and an empty
                    // value becomes 0.0, while 3.1 already has a dot and is then skipped by the .0
                    // test.
                    if (!string.IsNullOrEmpty(frRMMisc2))
                    {
                        if (!frRMMisc2.Contains("."))
                        {
                            frRMMisc2 = frRMMisc2 + ".0";
                        }
                    }
                    else
                    {
                        frRMMisc2 = "0.0";
                    }

                    if (frRMMisc2.Contains(".0"))
                    {
                        // Removing the last character of 3.0 gives the LIKE pattern 3.*, which
                        // finds stored groups such as 3.1 and 3.2; the incoming value itself is
                        // excluded.
                        foreach (DataRow dr in dtModifiedRMMisc2.Select("RM_Misc2 Like '" + frRMMisc2.Remove(frRMMisc2.Length - 1) + "*' and RM_Misc2 <> '" + dtUnquieRMMisc2.Rows[iCount]["RM_Misc2"].ToString() + "'"))
                        {
                            #region Call to set Date Info
                            // A child group already present in the incoming rows is left as sent;
                            // only missing child groups are generated.
                            if (dtUnquieRMMisc2.Select("RM_Misc2='" + dr[0].ToString() + "'").Count() <= 0)
                            {
                                // Both Select calls return arrays taken before any rows are added,
                                // so new rows do not feed back into this loop. _drCouponList has
                                // at least one row because the child value came from the stored
                                // table.
                                DataRow[] _drEventList = DT_frRuleSchedule.Select("RM_Misc2 = '" + frRMMisc2 + "'");
                                DataRow[] _drCouponList = DT_sqlRuleSchedule.Select("RM_Misc2 = '" + dr[0].ToString() + "'");
                                foreach (DataRow _drRule in _drEventList)
                                {
                                    // Each new row takes the schedule dates, accrual dates and
                                    // status from the parent event row. It takes the rule ids,
                                    // description, frequency, action class and sequence from the
                                    // first stored child row, and it is marked active Y.
                                    DT_frRuleSchedule.Rows.Add();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RS_Schedule_Date"] = _drRule["RS_Schedule_Date"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RS_Schedule_PreDate"] = _drRule["RS_Schedule_PreDate"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RS_Accrual_EndDate"] = _drRule["RS_Accrual_EndDate"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RS_Accrual_StartDate"] = _drRule["RS_Accrual_StartDate"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RS_Status"] = _drRule["RS_Status"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RS_ID"] = _drCouponList[0]["RS_ID"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RS_RM_ID"] = _drCouponList[0]["RS_RM_ID"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RM_RMDSRC_ID"] = _drCouponList[0]["RM_RMDSRC_ID"];
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RM_Description"] = _drCouponList[0]["RM_Description"];
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RM_Misc2"] = _drCouponList[0]["RM_Misc2"];
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RS_Active_YN"] = "Y";
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RM_Frequency"] = _drCouponList[0]["RM_Frequency"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RM_Action_Class"] = _drCouponList[0]["RM_Action_Class"].ToString();
                                    DT_frRuleSchedule.Rows[DT_frRuleSchedule.Rows.Count - 1]["RM_Seq_No"] = _drCouponList[0]["RM_Seq_No"].ToString();
                                    DT_frRuleSchedule.AcceptChanges();
                                }
                            }

                            #endregion Call to set Date Info
                        }
                    }
                }

                #endregion Accrual start/End to Pay Event

                // The result holds the incoming rows, the imported parent rows and the generated
                // child rows.
                return DT_frRuleSchedule.ToList<RuleScheduleDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
