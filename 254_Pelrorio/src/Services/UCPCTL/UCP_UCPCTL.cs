/*
 * Builds the schedule rows for a template's rules by merging rows the caller has edited with rows
 * created from application field values and rule master settings. GetRuleSchedule loads the rules
 * and the currency tables. Outside UCPQEN mode it also loads stored schedule data. It then walks
 * the rules in order and appends rows to one DataTable that begins as the edited rows. Each rule
 * keeps its edited rows, copies dates from its parent rule's edited rows, or builds dates from its
 * frequency. TRADE and ATMATURITY give one row each; SCHEDULE and named frequencies give one row
 * per row from the schedule generator. Message text is filled by the XML or CSV replacement
 * helpers according to the rule's action class.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.UCPCTL.Common;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.DataContract.ScheduleGeneration;


namespace PelroRio.Services.UCPCTL
{
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {

        #region GetRuleSchedule

        /// <summary>
        /// Builds one RuleScheduleDetails row set per rule of the template and returns them with
        /// the rows in oEditedSchedule. Rules that already have edited rows are skipped, so edited
        /// rows are never regenerated. Returns null when the template has no rules. Any failure is
        /// logged and rethrown as PelroRioServiceException.
        /// </summary>
        public RuleScheduleDetails[] GetRuleSchedule(long iTemplateId, string sActionType, DataTable dtAppTableData, bool IsUserFacing, RuleScheduleDetails[] oEditedSchedule, bool IsPackagedSchedule, string sSchedulePackagedCSV, long iEntityId, string sUCPMode, long iNoteMasterId, string sUserID)
        {
            // Starts with no columns. It only takes the caller's rows and schema when
            // oEditedSchedule is given; otherwise the fixed schema further down is added before
            // any row is written.
            DataTable dt_EditedSchedule = new DataTable();
            DataTable dtRuleMaster = new DataTable();
            // Reused across rules. The SCHEDULE branch stores the mapped field value here and the
            // named-frequency branch stores the CSV it builds, so each branch sets it before
            // reading it.
            string sScheduleCSV = string.Empty;
            // Start and end dates of the current rule, formatted dd-MMM-yyyy. They are shared
            // across loop passes and are reassigned by every dated branch before use.
            string sCurEffectiveDate = string.Empty;
            string sNxtEffectiveDate = string.Empty;
            // Holds the rule's RM_Frequency text or, for User Defined Frequency, the value of the
            // mapped application field. It fills two slots of the generator CSV.
            string sPaymentFrequency = string.Empty;
            // The three currencies are resolved per rule from a literal or a UDF-prefixed field.
            // They fall back to the BankBaseCurrency entity config when empty.
            string sFloatFixingCurrency = string.Empty;
            string sFloatSettlementCurrency = string.Empty;
            string sFloatIntermediateCurrency = string.Empty;
            // Reset lag and payment lag come from RM_ResetLag and RM_Pre_Days.
            // UCPSettlementOffsetDays is the fallback when either is empty.
            string sResetLag = string.Empty;
            string sPaymentLag = string.Empty;
            string sScheduleConfig = string.Empty;
            string sDayBasis = string.Empty;
            // Split results of UCPSettlementOffsetDays. Index 0 feeds the reset-lag fallback and
            // index 1 the payment-lag fallback.
            string[] strSettlementOffset = null;
            string[] strSettlementOffset1 = null;
            string strSettlementOffsetConfig = string.Empty;
            string sDefaultBaseCurrency = string.Empty;
            string sDefaultScheduleConfig = string.Empty;
            string sDefaultScheduleDayBasis = string.Empty;
            int intRMCnt;
            // Value written to RS_RM_ID on new rows. It is the rule's RM_Id unless stored schedule
            // data maps this rule to a different RS_RM_Id.
            string sRuleId;
            // Stays null in UCPQEN mode, which turns off the stored rule id lookup for every rule.
            DataTable dtOAS = null;
            new MyLog(sUserID);
            // Holds the parent's RM_Seq_No for the copy log message. When several parent rows are
            // copied it keeps the last one's value.
            string OtherLeg = string.Empty;
            DataTable dtCurrency = new DataTable();
            DataTable dtCurrencyPair = new DataTable();
            // Parent rule's RM_Message_Format, passed to the XML helper for copied child rows. It
            // is only reassigned when a parent rule row is found, so otherwise it keeps the value
            // from an earlier rule in the loop.
            string config = "";
            string enableConfig = "";

            try
            {
                // Only filled when empty, so a user id already set on this instance wins over
                // sUserID.
                if (string.IsNullOrEmpty(globalUserId))
                {
                    globalUserId = sUserID;
                }
                // The execution log is created once per instance. Its debug switch is the
                // UCPMGREnableDebugLog entity config, passed through ValidateConfig.
                if (LogExecution == null)
                {
                    enableConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPMGREnableDebugLog", iEntityId);
                    enableConfig = ValidateConfig("UCPMGREnableDebugLog", enableConfig);
                    LogExecution = new New_Log("MGRExecution", globalUserId, enableConfig, Convert.ToInt32(iEntityId));
                }
                
                LogExecution.debugMessage(" * ***********GetRuleSchedule started.* ***************");
                // The rule, currency and currency-pair queries all run before the empty-rule
                // check, so they run even when the call returns null.
                dtRuleMaster = oDB.DB_GetRuleMasterDetails(iTemplateId, sActionType, IsUserFacing, IsPackagedSchedule, sSchedulePackagedCSV);
                dtCurrency = oDB.DB_GetCurrency();
                dtCurrencyPair = oDB.DB_GetCurrencyPair();

                // In UCPQEN mode stored schedule data is not loaded, so generated rows always
                // carry the template RM_Id as RS_RM_ID.
                if(sUCPMode != "UCPQEN")
                {
                    dtOAS = oDB.DB_GetScheduleData(iNoteMasterId, false);
                }
                               
                if (dtRuleMaster.Rows.Count == 0)
                {
                    LogExecution.debugMessage(" * ***********GetRuleSchedule ended.* ***************");
                    return null;
                }

                // The edited objects become the starting rows of the table, so they are returned
                // along with whatever is added below.
                if (oEditedSchedule != null)
                {
                    dt_EditedSchedule = oEditedSchedule.ToDataTable<RuleScheduleDetails>();
                }

                // Without edited input the table has no columns, so the fixed schema is added
                // here. It covers every column the row-building code below writes; dropping one
                // would make those assignments throw.
                if (dt_EditedSchedule.Columns.Count <= 0)
                {
                    dt_EditedSchedule.Columns.Add("RS_Schedule_Date", typeof(DateTime));
                    dt_EditedSchedule.Columns.Add("RS_Schedule_PreDate", typeof(DateTime));
                    dt_EditedSchedule.Columns.Add("RM_Description", typeof(string));
                    dt_EditedSchedule.Columns.Add("RS_RM_ID", typeof(string));
                    dt_EditedSchedule.Columns.Add("Sr_No", typeof(int));
                    dt_EditedSchedule.Columns.Add("RM_Frequency", typeof(string));
                    dt_EditedSchedule.Columns.Add("RS_Accrual_StartDate", typeof(DateTime));
                    dt_EditedSchedule.Columns.Add("RS_Accrual_EndDate", typeof(DateTime));
                    dt_EditedSchedule.Columns.Add("RM_Misc2", typeof(string));
                    dt_EditedSchedule.Columns.Add("RS_Message_Format", typeof(string));
                    dt_EditedSchedule.Columns.Add("RM_Action_Class", typeof(string));
                    dt_EditedSchedule.Columns.Add("RS_Active_YN", typeof(string));
                    dt_EditedSchedule.Columns.Add("RM_Seq_No", typeof(int));
                    dt_EditedSchedule.Columns.Add("RM_RMDSRC_ID", typeof(int));
                    dt_EditedSchedule.Columns.Add("ID", typeof(int));

                }
                else
                {
                    // Edited input may arrive without an ID column. It is added because new rows
                    // always write ID and the helpers read it back.
                    if (dt_EditedSchedule.Columns.IndexOf("ID")==-1)
                        dt_EditedSchedule.Columns.Add("ID", typeof(int));

                }

                // Rules are handled in the order DB_GetRuleMasterDetails returns them, and rows
                // are appended in that order, which also decides each row's Sr_No.
                for (intRMCnt = 0; intRMCnt <= dtRuleMaster.Rows.Count - 1; intRMCnt++)

                {
                    sRuleId = dtRuleMaster.Rows[intRMCnt]["RM_Id"].ToString();

                    // When stored rows reference this rule through RM_RMDSRC_ID, the first match's
                    // RS_RM_Id replaces sRuleId. RM_RMDSRC_ID on new rows keeps the template
                    // RM_Id, so each row links both ids.
                    if(sUCPMode != "UCPQEN" && dtOAS != null && dtOAS.Rows.Count > 0)
                    {
                        var arr_Schedule = dtOAS.Select("RM_RMDSRC_ID='" + dtRuleMaster.Rows[intRMCnt]["RM_Id"].ToString() + "'");
                        if (arr_Schedule.Count() > 0)
                        {
                            sRuleId = arr_Schedule[0]["RS_RM_Id"].ToString();
                        }
                    }


                    DataRow[] arrEditedSchedule = null;
                    // Edited rows are matched to the rule by RM_Seq_No, and each match gets the
                    // template RM_Id as RM_RMDSRC_ID. AcceptChanges then marks the table as
                    // unchanged.
                    arrEditedSchedule = dt_EditedSchedule.Select("RM_Seq_No='" + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + "'");

                    foreach (DataRow val in arrEditedSchedule)
                    {
                        val["RM_RMDSRC_ID"] = Int32.Parse(dtRuleMaster.Rows[intRMCnt]["RM_Id"].ToString());
                    }
                    dt_EditedSchedule.AcceptChanges();
                    // Without edited input this whole block is bypassed and every rule goes
                    // straight to generation.
                    if (oEditedSchedule != null)

                    {  
                        // Matching edited objects get the template RM_Id as RS_RM_ID, which
                        // changes elements of the caller's array. cnt counts the matches and
                        // decides the path below.
                        var CheckEditedSchedule = oEditedSchedule.Where(a => a.RM_Seq_No == Int32.Parse(dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString()));
                        int cnt = 0;
                        foreach (RuleScheduleDetails val in CheckEditedSchedule)
                        {
                            cnt += 1;
                            //data not copied from parent rule
                            val.RS_RM_ID = Int32.Parse(dtRuleMaster.Rows[intRMCnt]["RM_Id"].ToString());
                        }
                        //data copied from parent rule
                        if (cnt == 0)
                        {
                            // RM_Misc2 holds the user-facing sequence, normalised so it always has
                            // a dot. For example, 3 becomes 3.0, an empty value becomes 0.0, and
                            // 3.2 stays 3.2.
                            string sUserFacingSeq = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"].ToString();
                            if (!string.IsNullOrEmpty(sUserFacingSeq))
                            {
                                if (!sUserFacingSeq.Contains("."))
                                {
                                    sUserFacingSeq = sUserFacingSeq + ".0";
                                }
                            }
                            else
                            {
                                sUserFacingSeq = "0.0";
                            }

                            // Only sequences without .0 count as children. For 3.2 the parent is
                            // 3.0, found by cutting at the first dot and appending .0. Sequences
                            // such as 3.0 skip copying and generate their own rows.
                            if (!sUserFacingSeq.Contains(".0"))
                            {
                                var checkParentRule = oEditedSchedule.Where(a => a.RM_Misc2 == sUserFacingSeq.Substring(0, sUserFacingSeq.IndexOf(".")) + ".0");

								// config takes the parent rule's RM_Message_Format from the rule
								// master, matched on the same RM_Misc2 value used to find the
								// parent's edited rows.
								DataRow[] dr_parent_rule = dtRuleMaster.Select("RM_Misc2 = '" + sUserFacingSeq.Substring(0, sUserFacingSeq.IndexOf(".")) + ".0'");
								if (dr_parent_rule.Length > 0)
                                {
                                    config = dr_parent_rule[0]["RM_Message_Format"].ToString();
                                }

								// Each edited row of the parent becomes a new row for this child.
								// Dates come from the parent row, while ids, description,
								// frequency, action class and sequence come from the child rule.
								foreach (RuleScheduleDetails val in checkParentRule)
                                {
                                    cnt += 1;
                                    dt_EditedSchedule.Rows.Add();
                                    // Sr_No is the row count right after the add, which is the new
                                    // row's 1-based position. For example, it is 5 when four rows
                                    // were already present.
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["Sr_No"] = dt_EditedSchedule.Rows.Count;
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_RM_ID"] = sRuleId;
                                    // RM_RMDSRC_ID always records the template rule, while
                                    // RS_RM_ID above may hold the stored rule id.
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"] = val.RS_Schedule_Date;
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"] = val.RS_Schedule_PreDate;
                                    // Accrual dates mirror the parent's schedule dates: accrual
                                    // end is the schedule date and accrual start is the pre-date.
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_EndDate"] = val.RS_Schedule_Date;
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_StartDate"] = val.RS_Schedule_PreDate;
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Active_YN"] = "Y";
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                                    // Copied rows get ID 0. For INPUT XML the helper is given
                                    // Sr_No as its row number instead of ID.
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"] = 0;
                                    // The parent's message is kept as the starting text. For
                                    // action classes other than INPUT XML and INPUT CSV it stays
                                    // the final message.
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = val.RS_Message_Format;
									int parentseqNo = val.RM_Seq_No;
									OtherLeg = parentseqNo.ToString();
									DataTable dtInputCSVDataFromUD = new DataTable();
                                    // INPUT XML rebuilds the message from the child's template
                                    // with the FromInputCSV variant, which also gets the whole
                                    // table, the template id, the parent's message and the parent
                                    // config. INPUT CSV uses the child template with ID 0 and an
                                    // empty table.
                                    switch (dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"].ToString().ToUpper())
                                    {
                                        case "INPUT XML":
                                            //scheduleCSV
                                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceXMLDataOfRuleScheduleFromInputCSV(

                                                        dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"].ToString(),
                                                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"].ToString(),
                                                dtAppTableData,
                                                Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["Sr_No"].ToString()),
                                                dt_EditedSchedule,
                                                dtCurrency,
                                                dtCurrencyPair,
                                                null,
                                                iTemplateId.ToString(),val.RS_Message_Format, config
                                                );




                                            break;
                                        case "INPUT CSV":
                                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceINPUTCSVDataOfRuleSchedule(

                                                        dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                                dtAppTableData, Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()), dtInputCSVDataFromUD);



                                            break;
                                    }

                                }

								// If any parent row was copied, the rule is finished. If no parent
								// rows exist, cnt is still 0 and the rule falls through to normal
								// generation.
								if (cnt != 0)
								{
									LogExecution.debugMessage("Schedule copied from parent rule : " + Environment.NewLine +
										"Child Rule Priority: " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + Environment.NewLine +
										"Parent Rule Priority:" + OtherLeg + Environment.NewLine +
										"User Facing Sequence: " + dtRuleMaster.Rows[intRMCnt]["RM_Misc2"].ToString() + Environment.NewLine +
										"Parent User facing sequence:" + sUserFacingSeq.Substring(0, sUserFacingSeq.IndexOf(".")) + ".0" + Environment.NewLine);
									continue;
								}
							}
                        }
                        else
                        {
                            // cnt is non-zero here: the edited rows matched by RM_Seq_No stand as
                            // this rule's whole schedule.
                            continue;
                        }
                    }

                    // arr_dRow carries the field lookup from the switch into the branches below.
                    // TRADE and ATMATURITY read their start date from it directly.
                    DataRow[] arr_dRow = null;
                    DateTime dtTime;
                    // Timing start points for the TRADE and ATMATURITY log lines. They stay
                    // MinValue for the other frequencies.
                    DateTime dtFrequencyStartTime = DateTime.MinValue;
                    DateTime dtATMFrequencyStartTime = DateTime.MinValue;
                    // Each frequency needs its source field mapped in dtAppTableData, or the rule
                    // fails with an exception naming its RM_Seq_No. SCHEDULE checks
                    // RM_Frequency_Source and the rest check Override_StartDate.
                    switch (dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString().ToUpper())
                    {
                        case "TRADE":
                            //get Override Start Date
                            dtFrequencyStartTime = DateTime.Now;

                            arr_dRow = null;
                            sCurEffectiveDate = "";
                            arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + "'");
                            if (arr_dRow.Length == 0)
                            {
                                throw new Exception("Override Start Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                            }
                            break;
                        case "ATMATURITY":
                            dtATMFrequencyStartTime = DateTime.Now;
                            arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + "'");
                            if (arr_dRow.Length == 0)
                            {
                                throw new Exception("Override Start Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                            }
                            break;
                        case "SCHEDULE":
                            arr_dRow = null;
                            arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_Frequency_Source"].ToString() + "'");
                            if (arr_dRow.Length == 0)
                            {
                                throw new Exception("RM Frequency Source column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                            }
                            break;
                        default:
                            //if frequency type is Telerate Product ...get Override Start Date
                            arr_dRow = null;
                            arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + "'");
                            if (arr_dRow.Length == 0)
                            {
                                throw new Exception("Override Start Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                            }
                            break;
                    }
                    // TRADE produces exactly one row spanning the override start and end dates.
                    if (dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString().ToUpper() == "TRADE")
                    {
                        // An empty or NULLVALUE field means no override, so the entity's business
                        // date is used. Either way the date is reformatted as dd-MMM-yyyy.
                        if (arr_dRow[0]["Field_Value"].ToString() == "" || arr_dRow[0]["Field_Value"].ToString() == "NULLVALUE")
                        {
                            PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sCurEffectiveDate);
                            // Convert.ToDateTime parses with the current culture. A value that
                            // does not parse throws and is wrapped by the outer handler.
                            dtTime = Convert.ToDateTime(sCurEffectiveDate);
                            sCurEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        else
                        {
                            dtTime = Convert.ToDateTime(arr_dRow[0]["Field_Value"].ToString());
                            sCurEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }

                        //get Override End Date
                        arr_dRow = null;
                        sNxtEffectiveDate = "";
                        // End date lookup uses the Override_EndDate field name. A missing mapping
                        // throws even though the start date was found.
                        arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_EndDate"].ToString() + "'");
                        if (arr_dRow.Length == 0)
                        {
                            throw new Exception("Override End Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                        }
                        // Same fallback as the start date. When both fields are empty, start and
                        // end are the same business date.
                        if (arr_dRow[0]["Field_Value"].ToString() == "" || arr_dRow[0]["Field_Value"].ToString() == "NULLVALUE")
                        {
                            sNxtEffectiveDate = "";
                            PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sNxtEffectiveDate);

                            dtTime = Convert.ToDateTime(sNxtEffectiveDate);
                            sNxtEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        else
                        {
                            dtTime = Convert.ToDateTime(arr_dRow[0]["Field_Value"].ToString());
                            sNxtEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        // The TRADE row puts the start date in the schedule date and accrual
                        // start, and the end date in the pre-date and accrual end, with ID 0.
                        dt_EditedSchedule.Rows.Add();
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["Sr_No"] = dt_EditedSchedule.Rows.Count;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_RM_ID"] = sRuleId;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"] = sCurEffectiveDate;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"] = sNxtEffectiveDate;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_EndDate"] = sNxtEffectiveDate;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_StartDate"] = sCurEffectiveDate;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Active_YN"] = "Y";
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"] = 0;
                        // TRADE rows have no generated schedule, so the helpers get an empty
                        // table.
                        DataTable dtInputCSVDataFromUD = new DataTable();
                        // INPUT XML and INPUT CSV fill the template from the application data. Any
                        // other action class takes RM_Message_Format unchanged.
                        switch (dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"].ToString().ToUpper())
                        {
                            case "INPUT XML":
                                //scheduleCSV
                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceXMLDataOfRuleSchedule(
                                                dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"].ToString(),
                                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"].ToString(),
                                        dtAppTableData,
                                        Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()),
                                        dtInputCSVDataFromUD,
                                        dtCurrency,
                                        dtCurrencyPair
                                        )
                                        ;
                                break;
                            case "INPUT CSV":
                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceINPUTCSVDataOfRuleSchedule(

                                                dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                        dtAppTableData, Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()), dtInputCSVDataFromUD);



                                break;
                            default:
                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString();


                                break;
                        }
                        // Elapsed time runs from the frequency switch to the end of row building,
                        // and is logged with the field names and resolved dates.
                        dtTime = DateTime.Now;
                        double dblTime = dtTime.Subtract(dtFrequencyStartTime).TotalMilliseconds;
                        LogExecution.debugMessage("Schedule Generated for Rule:" + Environment.NewLine +
                            "Priority: " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + Environment.NewLine +
                            "Frequency:" + dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString() + Environment.NewLine +
                            "Start Date: " + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + " - " + sCurEffectiveDate + Environment.NewLine +
                            "End Date: " + dtRuleMaster.Rows[intRMCnt]["Override_EndDate"].ToString() + " - " + sNxtEffectiveDate + Environment.NewLine +
                            "Schedule Execution Time: " + dblTime + " ms" + Environment.NewLine
                        );
                        // Skips the SCHEDULE and named-frequency branches for this rule.
                        continue;
                    }
                    else if (dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString().ToUpper() == "ATMATURITY")
                    {
                        // ATMATURITY follows the same steps as TRADE: one row built from the
                        // override dates, with the business-date fallback for empty values.
                        if (arr_dRow[0]["Field_Value"].ToString() == "" || arr_dRow[0]["Field_Value"].ToString() == "NULLVALUE")
                        {
                            sCurEffectiveDate = "";
                            PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sCurEffectiveDate);
                            dtTime = Convert.ToDateTime(sCurEffectiveDate);
                            sCurEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        else
                        {
                            dtTime = Convert.ToDateTime(arr_dRow[0]["Field_Value"].ToString());
                            sCurEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }

                        //get Override End Date
                        arr_dRow = null;
                        sNxtEffectiveDate = "";
                        // The end date must be mapped; an unmapped Override_EndDate aborts the
                        // whole call.
                        arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_EndDate"].ToString() + "'");
                        if (arr_dRow.Length == 0)
                        {
                            throw new Exception("Override end Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                        }
                        if (arr_dRow[0]["Field_Value"].ToString() == "" || arr_dRow[0]["Field_Value"].ToString() == "NULLVALUE")
                        {
                            sNxtEffectiveDate = "";
                            PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sNxtEffectiveDate);

                            dtTime = Convert.ToDateTime(sNxtEffectiveDate);
                            sNxtEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        else
                        {
                            dtTime = Convert.ToDateTime(arr_dRow[0]["Field_Value"].ToString());
                            sNxtEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        // Row layout matches the TRADE row: start date in schedule date and
                        // accrual start, end date in pre-date and accrual end, ID 0.
                        dt_EditedSchedule.Rows.Add();
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["Sr_No"] = dt_EditedSchedule.Rows.Count;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_RM_ID"] = sRuleId;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"] = sCurEffectiveDate;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"] = sNxtEffectiveDate;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_EndDate"] = sNxtEffectiveDate;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_StartDate"] = sCurEffectiveDate;
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Active_YN"] = "Y";
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"] = 0;
                        DataTable dtInputCSVDataFromUD = new DataTable();
                        // Same message rule as TRADE: the two input classes go through the
                        // helpers, and any other class copies RM_Message_Format.
                        switch (dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"].ToString().ToUpper())
                        {
                            case "INPUT XML":
                                //scheduleCSV
                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceXMLDataOfRuleSchedule(
                                                dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"].ToString(),
                                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"].ToString(),
                                        dtAppTableData,
                                        Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()),
                                        dtInputCSVDataFromUD,
                                        dtCurrency,
                                        dtCurrencyPair
                                        )
                                        ;
                                break;
                            case "INPUT CSV":
                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceINPUTCSVDataOfRuleSchedule(

                                                dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                        dtAppTableData, Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()), dtInputCSVDataFromUD);



                                break;
                            default:
                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString();


                                break;
                        }
                        dtTime = DateTime.Now;
                        // Elapsed time is measured from the ATMATURITY start point set in the
                        // switch.
                        double dblATMFrequencyTime = dtTime.Subtract(dtATMFrequencyStartTime).TotalMilliseconds;
                        LogExecution.debugMessage("Schedule Generated for Rule:" + Environment.NewLine +
                            "Priority: " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + Environment.NewLine +
                            "Frequency:" + dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString() + Environment.NewLine +
                            "Start Date: " + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + " - " + sCurEffectiveDate + Environment.NewLine +
                            "End Date: " + dtRuleMaster.Rows[intRMCnt]["Override_EndDate"].ToString() + " - " + sNxtEffectiveDate + Environment.NewLine +
                            "Schedule Execution Time: " + dblATMFrequencyTime + " ms" + Environment.NewLine
                        );
                        continue;
                    }
                    else if (dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString().ToUpper() == "SCHEDULE")
                    {
                        // For SCHEDULE the mapped field holds a complete schedule CSV. An empty
                        // value gives this rule no rows and raises no error.
                        sScheduleCSV = arr_dRow[0]["Field_Value"].ToString();
                        if (string.IsNullOrEmpty(sScheduleCSV))
                        {
                            continue;
                        }

                        DataTable dtGeneratedSchedule = null;
                        ScheduleText[] oSchedule1;
                        // Generator failures are logged with the CSV and wrapped. The outer catch
                        // then logs and wraps that exception once more.
                        try
                        {
                            System.DateTime csvStartTime = DateTime.Now;
                            LogExecution.debugMessage("Schedule CSV:" + sScheduleCSV);
                            oSchedule1 = oSchedule.GenerateScheduleFromCSV(sScheduleCSV);
                            System.DateTime csvEndTime = DateTime.Now;
                            double dblCSVTime = csvEndTime.Subtract(csvStartTime).TotalMilliseconds;
                            LogExecution.debugMessage("Schedule Generated for Rule:" + Environment.NewLine +
                            "Priority: " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + Environment.NewLine +
                            "Frequency:" + dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString() + Environment.NewLine +
                            "Frequency Source: " + dtRuleMaster.Rows[intRMCnt]["RM_Frequency_Source"].ToString() + Environment.NewLine +
                            "ScheduleCSV Value: " + sScheduleCSV + Environment.NewLine +
                            "Schedule Execution Time: " + dblCSVTime + " ms"
                        );
                        }
                        catch (Exception e)
                        {



                            LogExecution.debugMessage("Error occurred in GetProductSchedule: Please refer schedule CSV - " + sScheduleCSV + e.ToString());

                            throw new PelroRioServiceException(e);
                        }

                        // A null generator result is logged with the source field name, and the
                        // rule then gets no rows.
                        if (oSchedule1 != null)
                        {
                            dtGeneratedSchedule = oSchedule1.ToDataTable<ScheduleText>(); LogExecution.debugMessage("Number of rows generated:- " + dtGeneratedSchedule.Rows.Count.ToString() + Environment.NewLine);
                        }
                        else
                        {
                            LogExecution.debugMessage("No rows generated for given ScheduleCSV: " + arr_dRow[0]["Field_Name"].ToString() + Environment.NewLine +
                                            " ScheduleCSV value: " + sScheduleCSV + Environment.NewLine);
                        }


                        if (dtGeneratedSchedule == null)
                        {
                            continue;
                        }

                        // One output row per generated row. FixingDate becomes the schedule date
                        // and accrual end, SettlementDate the pre-date, and StartDate the accrual
                        // start.
                        for (int intScheduleCnt = 0; intScheduleCnt <= dtGeneratedSchedule.Rows.Count - 1; intScheduleCnt++)

                        {
                            dt_EditedSchedule.Rows.Add();
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["Sr_No"] = dt_EditedSchedule.Rows.Count;
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_RM_ID"] = sRuleId;
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                            // Schedule date and pre-date are reformatted as dd-MMM-yyyy. The
                            // accrual dates are stored as the generated values' plain ToString
                            // text.
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"] = Convert.ToDateTime(dtGeneratedSchedule.Rows[intScheduleCnt]["FixingDate"]).ToString("dd-MMM-yyyy");
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"] = Convert.ToDateTime(dtGeneratedSchedule.Rows[intScheduleCnt]["SettlementDate"]).ToString("dd-MMM-yyyy");
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_EndDate"] = dtGeneratedSchedule.Rows[intScheduleCnt]["FixingDate"].ToString();
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_StartDate"] = dtGeneratedSchedule.Rows[intScheduleCnt]["StartDate"].ToString();
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Active_YN"] = "Y";
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                            // The generator's row ID is kept and passed to the helpers together
                            // with dtGeneratedSchedule.
                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"] = Convert.ToInt32(dtGeneratedSchedule.Rows[intScheduleCnt]["ID"]).ToString();
                            // Action classes other than INPUT XML and INPUT CSV leave
                            // RS_Message_Format unset on these rows, unlike the TRADE and
                            // ATMATURITY rows, which copy RM_Message_Format.
                            switch (dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"].ToString().ToUpper())
                            {
                                case "INPUT XML":
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceXMLDataOfRuleSchedule(

                                                dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"].ToString(),
                                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"].ToString(),
                                        dtAppTableData,
                                        Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()),
                                        dtGeneratedSchedule,
                                        dtCurrency,
                                        dtCurrencyPair
                                        )
                                        ;
                                    break;
                                case "INPUT CSV":
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceINPUTCSVDataOfRuleSchedule(

                                                dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                        dtAppTableData, Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()), dtGeneratedSchedule);
                                    break;
                            }
                        }
                        continue;
                    }
                    else
                    {
                        // Any other RM_Frequency is a named payment frequency or User Defined
                        // Frequency. Its dates and terms are put into a CSV for the same generator
                        // SCHEDULE uses.
                        arr_dRow = null;
                        sCurEffectiveDate = "";
                        //get Override Start Date
                        arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_StartDate"].ToString() + "'");
                        if (arr_dRow.Length == 0)
                        {
                            throw new Exception("Override End Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                        }
                        // Start date falls back to the entity business date when the field is
                        // empty or NULLVALUE.
                        if (arr_dRow[0]["Field_Value"].ToString() == "" || arr_dRow[0]["Field_Value"].ToString() == "NULLVALUE")
                        {
                            sCurEffectiveDate = "";
                            PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sCurEffectiveDate);
                            dtTime = Convert.ToDateTime(sCurEffectiveDate);
                            sCurEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        else
                        {
                            dtTime = Convert.ToDateTime(arr_dRow[0]["Field_Value"].ToString());
                            sCurEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        //get Override End Date
                        arr_dRow = null;
                        sNxtEffectiveDate = "";
                        arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["Override_EndDate"].ToString() + "'");
                        if (arr_dRow.Length == 0)
                        {
                            throw new Exception("Override End Date column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                        }
                        // End date uses the same fallback, so an empty end field with an empty
                        // start field gives a zero-length span.
                        if (arr_dRow[0]["Field_Value"].ToString() == "" || arr_dRow[0]["Field_Value"].ToString() == "NULLVALUE")
                        {
                            sNxtEffectiveDate = "";
                            PelroRioBusinessDate.GetBusinessDate(iEntityId, ref sNxtEffectiveDate);

                            dtTime = Convert.ToDateTime(sNxtEffectiveDate);
                            sNxtEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        else
                        {
                            dtTime = Convert.ToDateTime(arr_dRow[0]["Field_Value"].ToString());
                            sNxtEffectiveDate = dtTime.ToString("dd-MMM-yyyy");
                        }
                        sPaymentFrequency = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                        // The comparison is case-sensitive, unlike the upper-cased switch. The
                        // real frequency text comes from the RM_Frequency_Source field, which must
                        // exist and be non-empty.
                        if (sPaymentFrequency == "User Defined Frequency")
                        {
                            arr_dRow = null;
                            arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_Frequency_Source"].ToString() + "'");
                            if (arr_dRow.Length == 0 || arr_dRow[0]["Field_Value"].ToString() == "" || arr_dRow[0]["Field_Value"].ToString() == "NULLVALUE")
                            {
                                throw new Exception("RM Frequency Source column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                            }
                            sPaymentFrequency = arr_dRow[0]["Field_Value"].ToString();
                        }
                        //get RM_FixingCurrency
                        arr_dRow = null;
                        // A UDF prefix means the currency is read from the application field named
                        // after the prefix. For example, UDF.CCY reads field CCY, and a missing
                        // field gives an empty value that the base currency replaces below.
                        if (dtRuleMaster.Rows[intRMCnt]["RM_FixingCurrency"].ToString().StartsWith("UDF"))
                        {
                            arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_FixingCurrency"].ToString().Replace("UDF.", "") + "'");
                            if (arr_dRow.Length == 0)
                            {
                                sFloatFixingCurrency = "";
                            }
                            else
                            {
                                sFloatFixingCurrency = arr_dRow[0]["Field_Value"].ToString();
                            }

                        }
                        else
                        {
                            sFloatFixingCurrency = dtRuleMaster.Rows[intRMCnt]["RM_FixingCurrency"].ToString();
                        }
                        //get RM_SettlementCurrency
                        arr_dRow = null;
                        // Settlement currency is resolved the same way as the fixing currency.
                        if (dtRuleMaster.Rows[intRMCnt]["RM_SettlementCurrency"].ToString().StartsWith("UDF"))
                        {
                            arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_SettlementCurrency"].ToString().Replace("UDF.", "") + "'");
                            if (arr_dRow.Length == 0)
                            {
                                sFloatSettlementCurrency = "";
                            }
                            else
                            {
                                sFloatSettlementCurrency = arr_dRow[0]["Field_Value"].ToString();
                            }
                        }
                        else
                        {
                            sFloatSettlementCurrency = dtRuleMaster.Rows[intRMCnt]["RM_SettlementCurrency"].ToString();
                        }
                        //get RM_IntermediateCurrency
                        arr_dRow = null;
                        // Intermediate currency is resolved the same way as the fixing currency.
                        if (dtRuleMaster.Rows[intRMCnt]["RM_IntermediateCurrency"].ToString().StartsWith("UDF"))
                        {
                            arr_dRow = dtAppTableData.Select("Field_Name='" + dtRuleMaster.Rows[intRMCnt]["RM_IntermediateCurrency"].ToString().Replace("UDF.", "") + "'");
                            if (arr_dRow.Length == 0)
                            {
                                sFloatIntermediateCurrency = "";
                            }
                            else
                            {
                                sFloatIntermediateCurrency = arr_dRow[0]["Field_Value"].ToString();
                            }
                        }
                        else
                        {
                            sFloatIntermediateCurrency = dtRuleMaster.Rows[intRMCnt]["RM_IntermediateCurrency"].ToString();
                        }
                        //get RM_ResetLag
                        sResetLag = dtRuleMaster.Rows[intRMCnt]["RM_ResetLag"].ToString();
                        //get RM_Pre_Days (Payment Lag)
                        sPaymentLag = dtRuleMaster.Rows[intRMCnt]["RM_Pre_Days"].ToString();
                        //get schedule config
                        sScheduleConfig = dtRuleMaster.Rows[intRMCnt]["RM_ScheduleConfig"].ToString();
                        //get business day basis
                        sDayBasis = dtRuleMaster.Rows[intRMCnt]["RM_DayBasis"].ToString();

                        //config values
                        sDefaultBaseCurrency = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", iEntityId);

                        // Each empty currency falls back to the base currency. For example, fixing
                        // EUR with empty settlement and intermediate gives EUR plus the base
                        // currency twice.
                        if (sFloatIntermediateCurrency == "")
                        {
                            sFloatIntermediateCurrency = sDefaultBaseCurrency;
                        }

                        if (sFloatSettlementCurrency == "")
                        {
                            sFloatSettlementCurrency = sDefaultBaseCurrency;
                        }

                        if (sFloatFixingCurrency == "")
                        {
                            sFloatFixingCurrency = sDefaultBaseCurrency;
                        }

                        // An empty rule value takes UCPScheduleConfig. If that is empty too, the
                        // rule fails with an exception.
                        if (sScheduleConfig == "")
                        {
                            sDefaultScheduleConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScheduleConfig", iEntityId);
                            if (sDefaultScheduleConfig == "")
                            {
                                throw new Exception("Schedule Config column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                            }
                            else
                            {
                                sScheduleConfig = sDefaultScheduleConfig;
                            }
                        }
                        // An empty rule value takes UCPScheduleDayBasis. If that is empty too, the
                        // rule fails with an exception.
                        if (sDayBasis == "")
                        {
                            sDefaultScheduleDayBasis = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPScheduleDayBasis", iEntityId);
                            if (sDefaultScheduleDayBasis == "")
                            {
                                throw new Exception("Schedule DayBasis column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                            }
                            else
                            {
                                sDayBasis = sDefaultScheduleDayBasis;
                            }
                        }

                        // UCPSettlementOffsetDays is read as reset lag and payment lag separated
                        // by a comma. For example, 2,1 gives reset lag 2 and payment lag 1 when
                        // the rule leaves both empty.
                        strSettlementOffsetConfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UCPSettlementOffsetDays", iEntityId);
                        // If the config is empty too, the reset lag stays empty and its CSV slot
                        // is blank. A config with an empty first entry, such as ,1, throws.
                        if (sResetLag == "" && strSettlementOffsetConfig != "")
                        {
                            strSettlementOffset = strSettlementOffsetConfig.Split(',');
                            if (strSettlementOffset[0] != null)
                            {
                                sResetLag = strSettlementOffset[0].ToString();
                                if (sResetLag == "")
                                {
                                    throw new Exception("Reset Lag column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                                }
                            }

                        }
                        // The payment lag fallback reads index 1 only when the config has one.
                        // An empty config or one with no comma leaves the payment lag empty.
                        if (sPaymentLag == "")
                        {
                            strSettlementOffset1 = strSettlementOffsetConfig.Split(',');
                            if (strSettlementOffset1.Length > 1 && strSettlementOffset1[1] != null)
                            {
                                sPaymentLag = strSettlementOffset1[1].ToString();
                                if (sPaymentLag == "")
                                {
                                    throw new Exception("Payment Lag column mapping missing for rule no. " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + ".");
                                }
                            }
                        }

                        // The generator input has 16 fields separated by semicolons: start, end,
                        // end again, two empty fields, frequency, 0, frequency, 0, then
                        // settlement, fixing and intermediate currency, reset lag, payment lag,
                        // schedule config and day basis. For example:
                        // START;END;END;;;F;0;F;0;S;X;I;2;1;C;B.
                        sScheduleCSV = sCurEffectiveDate + ";" +
                                            sNxtEffectiveDate + ";" +
                                     sNxtEffectiveDate + ";" +
                                     ";" +
                                     ";" +
                                     sPaymentFrequency + ";" +
                                     "0;" + sPaymentFrequency + ";0;" +
                                             sFloatSettlementCurrency + ";" +
                                     sFloatFixingCurrency + ";" +
                                     sFloatIntermediateCurrency + ";" +
                                     sResetLag + ";" +
                                     sPaymentLag + ";" +
                                     sScheduleConfig + ";" +
                                     sDayBasis;

                        //scheduleCSV not null
                        if (!string.IsNullOrEmpty(sScheduleCSV))
                        {
                            DataTable dtGeneratedSchedule = null;
                            ScheduleText[] oGeneratedSchedule;
                            try
                            {
                                DateTime dtCSVStartTime = DateTime.Now;
                                // The generator is handed the CSV built above; timing and the CSV
                                // are logged for each rule.
                                oGeneratedSchedule = oSchedule.GenerateScheduleFromCSV(sScheduleCSV);
                                System.DateTime csvEndTime = DateTime.Now;
                                double dblCSVTime = csvEndTime.Subtract(dtCSVStartTime).TotalMilliseconds;

                                LogExecution.debugMessage("Schedule Generated for Rule:" + Environment.NewLine +
                            "Priority: " + dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString() + Environment.NewLine +
                            "Frequency:" + dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString() + Environment.NewLine +
                            "Frequency Source: " + dtRuleMaster.Rows[intRMCnt]["RM_Frequency_Source"].ToString() + Environment.NewLine +
                            "ScheduleCSV Value: " + sScheduleCSV + Environment.NewLine +
                            "Schedule Execution Time: " + dblCSVTime + " ms");
                            }
                            catch (Exception e)
                            {
                                // Failures are logged with the CSV and wrapped, then wrapped again
                                // by the outer handler.
                                LogExecution.debugMessage("Error occurred in GetProductSchedule: Please refer schedule CSV - " + sScheduleCSV + e.ToString());

                                throw new PelroRioServiceException(e);
                            }

                            // A null result leaves dtGeneratedSchedule null and the rule without
                            // rows. Unlike the SCHEDULE branch, nothing is logged for it.
                            if (oGeneratedSchedule != null)
                            {
                                dtGeneratedSchedule = oGeneratedSchedule.ToDataTable<ScheduleText>();
                                LogExecution.debugMessage("Number of rows generated:- " + dtGeneratedSchedule.Rows.Count.ToString()+ Environment.NewLine);
                            }
                            if (dtGeneratedSchedule != null)
                            {
                                // Rows are mapped exactly as in the SCHEDULE branch: fixing date
                                // to schedule date and accrual end, settlement date to pre-date,
                                // start date to accrual start, and the generator ID kept.
                                for (int intScheduleCnt = 0; intScheduleCnt <= dtGeneratedSchedule.Rows.Count - 1; intScheduleCnt++)

                                {
                                    dt_EditedSchedule.Rows.Add();
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["Sr_No"] = dt_EditedSchedule.Rows.Count;
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_RM_ID"] = sRuleId;
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_RMDSRC_ID"] = dtRuleMaster.Rows[intRMCnt]["RM_Id"];
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"] = Convert.ToDateTime(dtGeneratedSchedule.Rows[intScheduleCnt]["FixingDate"]).ToString("dd-MMM-yyyy");
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"] = Convert.ToDateTime(dtGeneratedSchedule.Rows[intScheduleCnt]["SettlementDate"]).ToString("dd-MMM-yyyy");
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_EndDate"] = dtGeneratedSchedule.Rows[intScheduleCnt]["FixingDate"].ToString();
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Accrual_StartDate"] = dtGeneratedSchedule.Rows[intScheduleCnt]["StartDate"].ToString();
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Description"] = dtRuleMaster.Rows[intRMCnt]["RM_Description"];
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Misc2"] = dtRuleMaster.Rows[intRMCnt]["RM_Misc2"];
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Active_YN"] = "Y";
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Frequency"] = dtRuleMaster.Rows[intRMCnt]["RM_Frequency"].ToString();
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"] = dtRuleMaster.Rows[intRMCnt]["RM_Action_Class"].ToString();
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Seq_No"] = dtRuleMaster.Rows[intRMCnt]["RM_Seq_No"].ToString();
                                    dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"] = Convert.ToInt32(dtGeneratedSchedule.Rows[intScheduleCnt]["ID"]).ToString();
                                    // As in the SCHEDULE branch, only the two input action classes
                                    // set RS_Message_Format here.
                                    switch (dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RM_Action_Class"].ToString().ToUpper())
                                    {
                                        case "INPUT XML":
                                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceXMLDataOfRuleSchedule(

                                                        dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                                dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_Date"].ToString(),
                                                        dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Schedule_PreDate"].ToString(),
                                                dtAppTableData,
                                                Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()),
                                                dtGeneratedSchedule,
                                                dtCurrency,
                                                dtCurrencyPair
                                                )
                                                ;
                                            break;
                                        case "INPUT CSV":
                                            dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["RS_Message_Format"] = ReplaceINPUTCSVDataOfRuleSchedule(

                         dtRuleMaster.Rows[intRMCnt]["RM_Message_Format"].ToString(),
                                        dtAppTableData, Convert.ToInt32(dt_EditedSchedule.Rows[dt_EditedSchedule.Rows.Count - 1]["ID"].ToString()), dtGeneratedSchedule);
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                // Reached after every rule has been handled without an exception.
                LogExecution.debugMessage("***************GetRuleSchedule ended.*******************");
                // The result is the whole table: the caller's edited rows first, then copied and
                // generated rows in rule order.
                return dt_EditedSchedule.ToList<RuleScheduleDetails>().ToArray();
            }
            catch (Exception e)
            {
                // The mapping and config exceptions raised above end the whole call here, so one
                // failing rule discards rows already built for other rules.
                LogExecution.debugMessage("Error occurred in GetRuleSchedule: " + e.ToString());
                throw new PelroRioServiceException(e);
            }
        }

        #endregion

    }
}
