/*
 * Turns one corporate-action rule into per-customer payment rows, then writes audit history and
 * rounds the amounts. It first reads the note's value date, asset and curve name, and checks
 * whether holding snapshots exist exactly on the value date. That check decides whether later
 * joins match the value date exactly or take each customer's latest snapshot on or before it. The
 * curve name picks the driving table: customer responses for VOLU/CHOS, otherwise the holdings
 * themselves. A chain of SQL statements then runs in fixed order: insert into
 * crpact_transaction_master, copy to Rule_Output_History, round amounts by currency, and
 * optionally write the UDF template column and Rule_UDF_History. Each step after the first insert
 * runs only when the step before it reported success, and each uses the shared strSQL builder
 * field.
 */
#region Using directives

using PelroRio;
using PelroRio.DataContracts.RuleEngine;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel.Description;
using System.Text;

#endregion

namespace PelroRio.Services.RuleEngine.DB_Provider
{
    internal partial class DBRuleEngineExecute
    {
        /// <summary>
        /// Builds and runs a sequence of SQL statements for one rule and one note. Failures inside
        /// the guarded steps are logged through oLogger and flagged on Rule.RM_Fail_Status instead
        /// of being thrown, so the method returns true whenever it reaches the end. Exceptions
        /// raised outside those inner try blocks, such as while building parameters, go to the
        /// outer catch and are rethrown.
        /// </summary>
        private bool ProcessHoldingRules(ExecuteRulesRequest Request, RuleMaster Rule, RuleDetails[] RuleDetailSet, IFINIQDBAccess oCon)
        {
            // Declared outside the try so the finally block can clear it on every exit path.
            List<IDbDataParameter> oParameterList = null;
            try
            {
                StringBuilder sbPaymentType = null;
                StringBuilder sbAsset = null;
                StringBuilder sbFormula = null;
                StringBuilder sbFormula_Actual = null;
                string strCurveName = "";
                strSQL = new StringBuilder();
                oParameterList = new List<IDbDataParameter>();
                int intGAPCount = 1;
                bool bToday = false;
                if (intGAPCount > 0)
                {
                    strSQL = null;
                    oParameterList = null;
                    strSQL = new StringBuilder();

                    oParameterList = new List<IDbDataParameter>();

                    // Reads the note's value date (aliased Maturity_Date), asset and curve name.
                    // These drive the corporate-action call and the branch choice further down.
                    strSQL.AppendLine(" Select Value_Date as Maturity_Date,Asset,curve_name from ").Append(PELRORIO_DBN.Instance().CommonDBName + @"..note_master NM WITH (NOLOCK)")
                        .Append(" where Note_Master_Id=@NoteMasterID");
                    oParameterList.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                    DataTable dtCRPACTSetup = null;
                    try
                    {
                        // Only the first row is used. If the note is missing, strCurveName stays
                        // empty, so the non-VOLU/CHOS branch is taken later.
                        dtCRPACTSetup = oCon.GetDataTable(strSQL.ToString(), oParameterList.ToArray());
                        if (dtCRPACTSetup.Rows.Count > 0)
                        {
                            // Runs with the first row's value date, converted by
                            // Core_Date.PelroRioDate, and the note's asset before any insert text
                            // is built.
                            PelroRio_Get_Corp_Action_Minus_Qty(Core_Date.PelroRioDate(dtCRPACTSetup.Rows[0]["Maturity_Date"].ToString()), dtCRPACTSetup.Rows[0]["Asset"].ToString(), oCon);
                            // A failure in this block leaves strCurveName as it was and sets the
                            // fail flag, but processing continues.
                            strCurveName = dtCRPACTSetup.Rows[0]["curve_name"].ToString();
                        }
                    }
                    catch (Exception ex)
                    { oLogger.LogInformationMessage(ex.GetBaseException().ToString()); Rule.RM_Fail_Status = true; }

                    strSQL = null;
                    oParameterList = null;
                    strSQL = new StringBuilder();

                    oParameterList = new List<IDbDataParameter>();
                    // Probe query. It only counts rows, to learn whether active snapshots for this
                    // note's asset exist dated exactly on the note's value date.
                    strSQL.Append(" SELECT  HLD.*,NM.* ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                    strSQL.Append(" , " + PELRORIO_DBN.Instance().CommonDBName + @"..note_master NM WITH (NOLOCK)");
                    // For MERGER or MRGR- templates, the inner join to the template's own table
                    // restricts rows to notes that have a matching Template_ID/Sr_No row there.
                    // Table names cannot be bound as parameters, so owner and table are spliced in
                    // as text.
                    if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                    {
                        strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "." + Rule.RM_AppUser + "." + Rule.Template_Code + " UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID")
                              .Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                    }
                    // Convert(Date, ...) drops the time part, so any snapshot taken during the
                    // value date counts as a match.
                    strSQL.Append("  WHERE Convert(Date, HLD.CEHDS_record_Date) = nm.Value_Date ");
                    strSQL.Append(" AND NM.note_master_ID = @NoteMasterID");
                    strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                    if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                    {
                        // Merger templates match holdings on the rule's asset, spliced in as
                        // literal SQL text, instead of the note's own asset.
                        strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = " + Rule.RM_Asset.ToString());
                    }
                    else
                    {
                        strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                    }
                    // A fresh parameter list is needed because the previous one was discarded
                    // along with the earlier statement.
                    oParameterList.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                    try
                    {
                        // bToday true means exact-date snapshots exist. False makes the insert
                        // fall back to each customer's latest snapshot on or before the value
                        // date.
                        if (oCon.GetDataTable(strSQL.ToString(), oParameterList.ToArray()).Rows.Count > 0)
                        {
                            bToday = true;
                        }
                        else
                        {
                            bToday = false;
                        }

                        // When the login's previous-value-date setting is off, the exact-date
                        // match is forced even if no snapshot exists on that date. In that case
                        // the insert may find no holdings.
                        if (!GlobalInternalMethods.GetHoldingsBasedOnPreviousValueDate(Request.LoginID))
                        { bToday = true; }
                    }
                    catch (Exception ex)
                    { oLogger.LogInformationMessage(ex.GetBaseException().ToString()); Rule.RM_Fail_Status = true; }
                }

                strSQL = null;
                oParameterList = null;
                strSQL = new StringBuilder();
                // These four builders collect the CASE expressions that turn rule conditions into
                // per-row values. They start empty on every call.
                sbPaymentType = new StringBuilder();
                sbAsset = new StringBuilder();
                sbFormula = new StringBuilder();
                sbFormula_Actual = new StringBuilder();
                oParameterList = new List<IDbDataParameter>();
                // VOLU or CHOS curve names drive the insert from customer responses, so customers
                // appear even without a matching holding (holdings are left-joined). Any other
                // curve name drives from the holdings.
                if (strCurveName.ToUpper() == "VOLU" || strCurveName.ToUpper() == "CHOS")
                {
                    // When this login setting is off, no insert text is built in this branch.
                    if (GlobalInternalMethods.GetHoldingsBasedOnCurveName(Request.LoginID))
                    {
                        // Column order here must line up position by position with the SELECT list
                        // below. This branch has 24 columns, including CTM_Misc4 for the
                        // customer's expected quantity.
                        strSQL.Append("Insert into crpact_transaction_master");
                        strSQL.Append(" (");
                        strSQL.Append(" CTM_Template_ID,");
                        strSQL.Append(" CTM_Note_Master_ID,");
                        strSQL.Append(" CTM_Template_Sr_No,");
                        strSQL.Append(" CTM_Holding_Snapshot_ID,");
                        strSQL.Append(" CTM_Stock_Code,");
                        strSQL.Append(" CTM_Customer_ID,");
                        strSQL.Append(" CTM_Record_Date,");
                        strSQL.Append(" CTM_Proposed_Pay_Amt,");
                        strSQL.Append(" CTM_Misc5,");
                        strSQL.Append(" CTM_Currency,");
                        strSQL.Append(" CTM_Transaction_Code,");
                        strSQL.Append(" CTM_Default_Rounding,");
                        strSQL.Append(" Payment_Date,");
                        strSQL.Append(" CTM_Rule_Level,");
                        strSQL.Append(" CTM_Active_YN,");
                        strSQL.Append(" CTM_Created_By,");
                        strSQL.Append(" CTM_Created_At,");
                        strSQL.Append(" CTM_Misc4,");
                        strSQL.Append(" CTM_RS_ID,CTM_Action_Class,CTM_Description,CTM_Payment_Type,CTM_GL_Amount_Code,CTM_User_Facing_YN");
                        strSQL.Append(" )");
                        // The first seven values come straight from the note, the holding snapshot
                        // and the customer record. HLD columns are NULL for customers with no
                        // matching snapshot.
                        strSQL.Append(" select NM.Template_ID,NM.Note_Master_ID,NM.template_Sr_No,HLD.CEHDS_Id, HLD.CEHDS_CEHD_Stock_Code as Stock, CD.customerid as Customerid, NM.Value_Date as ValueDate");
                        // Each CASE is seeded with a WHEN 1=2 arm that never matches, so the
                        // expression stays valid even when RuleDetailSet is null or empty. The
                        // "alias = expression" form names the column in T-SQL without affecting
                        // the positional insert.
                        if (string.IsNullOrEmpty(sbPaymentType.ToString()))
                        {
                            sbPaymentType.AppendLine("RH_Payment_Type = Case")
                                         .AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                        }
                        if (string.IsNullOrEmpty(sbAsset.ToString()))
                        {
                            sbAsset.AppendLine("RH_Asset = Case")
                                   .AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                        }
                        if (string.IsNullOrEmpty(sbFormula.ToString()))
                        {
                            sbFormula.AppendLine("RH_Formula = Case")
                                     .AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                        }
                        if (string.IsNullOrEmpty(sbFormula_Actual.ToString()))
                        {
                            sbFormula_Actual.AppendLine("RH_Formula = Case")
                                     .AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                        }
                        // Each rule detail adds one WHEN arm per expression, in array order. SQL
                        // CASE returns the first matching arm, so earlier details win when
                        // conditions overlap.
                        if (RuleDetailSet != null)
                        {
                            foreach (RuleDetails rDetail in RuleDetailSet)
                            {
                                // Condition and result texts are raw SQL fragments from the rule
                                // definition, evaluated against the joined row, so they may
                                // reference NM, HLD, CCI, UDF or CD columns.
                                sbPaymentType.Append(" WHEN ").Append(rDetail.RD_Condition_Text).Append(" THEN ").AppendLine(rDetail.RD_Payment_Type);
                                sbAsset.Append(" WHEN ").Append(rDetail.RD_Condition_Text).Append(" THEN ").AppendLine(rDetail.RD_Asset);
                                // STR(value,500,6) renders the formula result as text with six
                                // decimals, padded to 500 characters; LTRIM strips the padding.
                                // For example, 2.5 becomes '2.500000' stored as nvarchar(50).
                                sbFormula.Append(" WHEN ").Append(rDetail.RD_Condition_Text).Append(" THEN convert(nvarchar(50),LTRIM(STR(").Append(rDetail.RD_Formula).AppendLine(",500,6)))");
                                // Unlike the other builders, WHEN arms here are appended without
                                // line breaks. The raw formula is kept so the unformatted result
                                // can be stored separately.
                                sbFormula_Actual.Append(" WHEN ").Append(rDetail.RD_Condition_Text).Append(" THEN ").Append(rDetail.RD_Formula);
                            }
                        }
                        // The ELSE arm is added only when otherwise text exists. Without it, rows
                        // matching no condition get NULL in all four expressions.
                        if (!string.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                        {
                            sbPaymentType.Append(" ELSE ").AppendLine(Rule.RM_Payment_Type);
                            sbAsset.Append(" ELSE ").AppendLine(Rule.RM_Asset);
                            sbFormula.Append(" ELSE convert(nvarchar(50),LTRIM(STR(").AppendLine(Rule.RM_Formula).Append(",500,6)))");
                            sbFormula_Actual.Append(" ELSE ").AppendLine(Rule.RM_Formula);
                        }
                        // Every CASE is closed here, whether or not any detail or ELSE arm was
                        // added.
                        sbPaymentType.AppendLine(" END ");
                        sbAsset.AppendLine(" END ");
                        sbFormula.AppendLine(" END ");
                        sbFormula_Actual.AppendLine(" END ");
                        // The formatted formula fills CTM_Proposed_Pay_Amt.
                        strSQL.Append(" ,").Append(sbFormula.ToString());
                        // The raw formula fills CTM_Misc5. Any STR( and ,500,6) fragments are
                        // stripped, and a literal 'NA' becomes '0'. For example, THEN 'NA' turns
                        // into THEN '0'.
                        strSQL.Append(", ").Append(sbFormula_Actual.ToString().Replace("STR(", "").Replace(",500,6)", "").Replace("'NA'", "'0'"));
                        // The asset CASE result lands in CTM_Currency because of its position in
                        // the column list.
                        strSQL.Append(", ").Append(sbAsset.ToString());
                        strSQL.Append(",@TransactionCode  ");
                        strSQL.Append(",@Rounding  ");
                        strSQL.Append(",NM.Open_Date ");
                        strSQL.Append(",@RuleLevel ");
                        // Constant values and bound parameters fill the remaining columns.
                        // CRBP_Customer_Expected_Quantity maps to CTM_Misc4.
                        strSQL.Append(" ,'Y',@UserID  Created_By, getDate() Created_At,CCI.CRBP_Customer_Expected_Quantity,@ScheduleID,@ActionClass,@Description,@PaymentType ,@GLAmountCode,@UserFacingYN ");
                        // Customer responses are the driving table in this branch. Only active
                        // responses for this note survive the inner join to note_master.
                        strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..Customer_CRPACT_Response_By_Product CCI WITH (NOLOCK)");
                        strSQL.Append(" join " + PELRORIO_DBN.Instance().CommonDBName + @"..note_master NM WITH (NOLOCK)");
                        strSQL.Append(" ON CCI.CRBP_Note_Master_ID  = NM.note_master_ID AND NM.note_master_ID = @NoteMasterID and CCI.CRBP_Active_YN = 'Y'");
                        // The holding join keeps customers with no snapshot. Its date rule depends
                        // on bToday: an exact value date, or anything up to it.
                        strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + @"..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK) ON CCI.CRBP_Customer_ID = HLD.CEHDS_CEHD_Customer_ID");
                        if (bToday)
                        {
                            strSQL.Append("  AND (Convert(Date, HLD.CEHDS_record_Date) = NM.Value_Date)");
                        }
                        else
                        {
                            strSQL.Append("  AND (Convert(Date, HLD.CEHDS_record_Date) <= NM.Value_Date)");
                        }
                        strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                        strSQL.Append(" AND HLD.CEHDS_Custodian=NM.NM_Custodian ");
                        if (Rule.Template_Code.ToUpper() == "MERGER" && Rule.Template_Code.ToUpper() == "MRGR-")
                        {
                            strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = " + Rule.RM_Asset.ToString());
                        }
                        else
                        {
                            strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                        }
                        // When falling back to earlier snapshots, keep only each customer's latest
                        // one.
                        if (!bToday)
                        {
                            // The record date and customer id are concatenated into one text key
                            // and compared with the key built from each customer's maximum date.
                            // For example, a customer with snapshots on days 3 and 5 before the
                            // value date keeps only the day-5 rows.
                            strSQL.Append(" AND convert(nvarchar, HLD.CEHDS_record_Date)+ convert(nvarchar,CEHDS_CEHD_Customer_Id) in");
                            strSQL.Append(" (SELECT  convert(nvarchar,max(HLD.CEHDS_record_Date))+ convert(nvarchar,CEHDS_CEHD_Customer_Id) ");
                            strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                            strSQL.Append(" , " + PELRORIO_DBN.Instance().CommonDBName + @"..note_master NM WITH (NOLOCK)");
                            if (Rule.Template_Code.ToUpper() == "MERGER" && Rule.Template_Code.ToUpper() == "MRGR-")
                            {
                                strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "." + Rule.RM_AppUser + "." + Rule.Template_Code + " UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID")
                                      .Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                            }
                            strSQL.Append("  WHERE(Convert(Date, HLD.CEHDS_record_Date) <= nm.Value_Date)");
                            strSQL.Append(" AND NM.note_master_ID = @NoteMasterID");
                            strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                            if (Rule.Template_Code.ToUpper() == "MERGER" && Rule.Template_Code.ToUpper() == "MRGR-")
                            {
                                strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = " + Rule.RM_Asset.ToString());
                            }
                            else
                            {
                                strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                            }
                            strSQL.Append(" group by CEHDS_CEHD_Customer_Id)");
                        }
                        // A left join, so notes without a template row still produce rows.
                        // Template columns are then NULL for any condition text that uses them.
                        strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "." + Rule.RM_AppUser + "." + Rule.Template_Code + " UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID")
                              .Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                        // The customer table lives in a separate database named by CustomerDbName.
                        // Its customerid feeds CTM_Customer_ID.
                        strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails cd WITH(NOLOCK) ON cd.customerid = CCI.CRBP_Customer_ID");
                        strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + @"..Corp_Action_Minus_Qty CAMQ WITH (NOLOCK)");
                        strSQL.Append(" On CAMQ.CAMQ_Customer_ID = CCI.CRBP_Customer_ID");
                        strSQL.Append(" AND CAMQ.CAMQ_Asset_Code=NM.Asset");
                        strSQL.Append(" AND CAMQ.CAMQ_Misc1 = 'Y'");
                    }
                }
                else
                {
                    // Same target table as the curve-name branch, minus CTM_Misc4: 23 columns
                    // matched by position to the SELECT below.
                    strSQL.Append("Insert into crpact_transaction_master");
                    strSQL.Append(" (");
                    strSQL.Append(" CTM_Template_ID,");
                    strSQL.Append(" CTM_Note_Master_ID,");
                    strSQL.Append(" CTM_Template_Sr_No,");
                    strSQL.Append(" CTM_Holding_Snapshot_ID,");
                    strSQL.Append(" CTM_Stock_Code,");
                    strSQL.Append(" CTM_Customer_ID,");
                    strSQL.Append(" CTM_Record_Date,");
                    strSQL.Append(" CTM_Proposed_Pay_Amt,");
                    strSQL.Append(" CTM_Misc5,");
                    strSQL.Append(" CTM_Currency,");
                    strSQL.Append(" CTM_Transaction_Code,");
                    strSQL.Append(" CTM_Default_Rounding,");
                    strSQL.Append(" Payment_Date,");
                    strSQL.Append(" CTM_Rule_Level,");
                    strSQL.Append(" CTM_Active_YN,");
                    strSQL.Append(" CTM_Created_By,");
                    strSQL.Append(" CTM_Created_At,");
                    strSQL.Append(" CTM_RS_ID,CTM_Action_Class,CTM_Description,CTM_Payment_Type,CTM_GL_Amount_Code,CTM_User_Facing_YN");
                    strSQL.Append(" )");

                    // Values come from the derived table a, which holds one row per qualifying
                    // holding snapshot joined to the note.
                    strSQL.Append(" select a.Template_ID,a.Note_Master_ID,a.template_Sr_No,a.CEHDS_Id, a.CEHDS_CEHD_Stock_Code as Stock, CD.customerid as Customerid, a.Value_Date as ValueDate");
                    if (string.IsNullOrEmpty(sbPaymentType.ToString()))
                    {
                        sbPaymentType.AppendLine("RH_Payment_Type = Case")
                                     .AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                    }
                    if (string.IsNullOrEmpty(sbAsset.ToString()))
                    {
                        sbAsset.AppendLine("RH_Asset = Case")
                               .AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                    }
                    if (string.IsNullOrEmpty(sbFormula.ToString()))
                    {
                        sbFormula.AppendLine("RH_Formula = Case")
                                 .AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                    }
                    if (string.IsNullOrEmpty(sbFormula_Actual.ToString()))
                    {
                        sbFormula_Actual.AppendLine("RH_Formula = Case")
                                 .AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                    }
                    if (RuleDetailSet != null)
                    {
                        foreach (RuleDetails rDetail in RuleDetailSet)
                        {
                            sbPaymentType.Append(" WHEN ").Append(rDetail.RD_Condition_Text).Append(" THEN ").AppendLine(rDetail.RD_Payment_Type);
                            sbAsset.Append(" WHEN ").Append(rDetail.RD_Condition_Text).Append(" THEN ").AppendLine(rDetail.RD_Asset);
                            sbFormula.Append(" WHEN ").Append(rDetail.RD_Condition_Text).Append(" THEN convert(nvarchar(50),LTRIM(STR(").Append(rDetail.RD_Formula).AppendLine(",500,6)))");
                            sbFormula_Actual.Append(" WHEN ").Append(rDetail.RD_Condition_Text).Append(" THEN ").Append(rDetail.RD_Formula);
                        }
                    }
                    // The same ELSE rule as the other branch applies: no otherwise text means
                    // unmatched rows get NULL.
                    if (!string.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                    {
                        sbPaymentType.Append(" ELSE ").AppendLine(Rule.RM_Payment_Type);
                        sbAsset.Append(" ELSE ").AppendLine(Rule.RM_Asset);
                        sbFormula.Append(" ELSE convert(nvarchar(50),LTRIM(STR(").AppendLine(Rule.RM_Formula).Append(",500,6)))");
                        sbFormula_Actual.Append(" ELSE ").AppendLine(Rule.RM_Formula);
                    }
                    sbPaymentType.AppendLine(" END ");
                    sbAsset.AppendLine(" END ");
                    sbFormula.AppendLine(" END ");
                    sbFormula_Actual.AppendLine(" END ");
                    strSQL.Append(" ,").Append(sbFormula.ToString());
                    strSQL.Append(", ").Append(sbFormula_Actual.ToString().Replace("STR(", "").Replace(",500,6)", "").Replace("'NA'", "'0'"));
                    strSQL.Append(", ").Append(sbAsset.ToString());
                    strSQL.Append(",@TransactionCode  ");
                    strSQL.Append(",@Rounding  ");
                    // The note's Open_Date fills Payment_Date in both branches.
                    strSQL.Append(",a.Open_Date ");
                    strSQL.Append(",@RuleLevel ");
                    strSQL.Append(" ,'Y',@UserID  Created_By, getDate() Created_At,@ScheduleID,@ActionClass,@Description,@PaymentType ,@GLAmountCode,@UserFacingYN ");
                    // The derived table a combines the filtered snapshots with the note's columns.
                    // Rows are produced per holding, so customers with no snapshot are absent in
                    // this branch.
                    strSQL.Append("  FROM (");
                    strSQL.Append(" SELECT  HLD.*,NM.* ");
                    strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                    strSQL.Append(" , " + PELRORIO_DBN.Instance().CommonDBName + @"..note_master NM WITH (NOLOCK)");
                    if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                    {
                        strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "." + Rule.RM_AppUser + "." + Rule.Template_Code + " UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID")
                              .Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                    }
                    if (bToday)
                    {
                        strSQL.Append("  WHERE(Convert(Date, HLD.CEHDS_record_Date) = nm.Value_Date)");
                    }
                    else
                    {
                        strSQL.Append("  WHERE(Convert(Date, HLD.CEHDS_record_Date) <= nm.Value_Date)");
                    }
                    strSQL.Append(" AND NM.note_master_ID = @NoteMasterID");
                    strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                    strSQL.Append(" AND HLD.CEHDS_Custodian=NM.NM_Custodian ");
                    if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                    {
                        strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = " + Rule.RM_Asset.ToString());
                    }
                    else
                    {
                        strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                    }
                    // With bToday false, only rows from each customer's latest snapshot dated on
                    // or before the value date are kept, using the same concatenated key as the
                    // other branch.
                    if (!bToday)
                    {
                        strSQL.Append(" AND convert(nvarchar, HLD.CEHDS_record_Date)+ convert(nvarchar,CEHDS_CEHD_Customer_Id) in");
                        strSQL.Append(" (SELECT  convert(nvarchar,max(HLD.CEHDS_record_Date))+ convert(nvarchar,CEHDS_CEHD_Customer_Id) ");
                        strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                        strSQL.Append(" , " + PELRORIO_DBN.Instance().CommonDBName + @"..note_master NM WITH (NOLOCK)");
                        if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                        {
                            strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "." + Rule.RM_AppUser + "." + Rule.Template_Code + " UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID")
                                  .Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                        }
                        strSQL.Append("  WHERE(Convert(Date, HLD.CEHDS_record_Date) <= nm.Value_Date)");
                        strSQL.Append(" AND NM.note_master_ID = @NoteMasterID");
                        strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                        if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                        {
                            strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = " + Rule.RM_Asset.ToString());
                        }
                        else
                        {
                            strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                        }
                        strSQL.Append(" group by CEHDS_CEHD_Customer_Id)");
                    }
                    // Columns of a come from HLD.* and NM.*, so later joins and the condition
                    // texts refer to them through the alias a.
                    strSQL.Append(" ) a");
                    // Customer responses are optional here. A holder who never responded still
                    // gets a row, with CCI columns NULL.
                    strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + @"..Customer_CRPACT_Response_By_Product CCI WITH (NOLOCK) ON CCI.CRBP_Customer_ID = a.CEHDS_CEHD_Customer_ID");
                    strSQL.Append(" AND CCI.CRBP_Note_Master_ID = @NoteMasterID");
                    strSQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "." + Rule.RM_AppUser + "." + Rule.Template_Code + " UDF  with(NOLOCK) ON UDF.Template_ID = a.Template_ID")
                          .Append(" AND UDF.Sr_No = a.Template_Sr_No");
                    // Customer details and Corp_Action_Minus_Qty are matched on the holding's
                    // customer id and stock code rather than on the response.
                    strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails cd WITH(NOLOCK) ON cd.customerid = a.CEHDS_CEHD_Customer_ID");
                    strSQL.Append(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + @"..Corp_Action_Minus_Qty CAMQ WITH (NOLOCK)");
                    strSQL.Append(" On CAMQ.CAMQ_Customer_ID = a.CEHDS_CEHD_Customer_ID");
                    strSQL.Append(" AND CAMQ.CAMQ_Asset_Code=a.CEHDS_CEHD_Stock_Code");
                    strSQL.Append(" AND CAMQ.CAMQ_Misc1 = 'Y'");
                }

                // The parameters are shared by both branches. Every value is bound as a string,
                // including numeric ids.
                oParameterList.Add(oCon.GetINParameter("@TransactionCode", Rule.Transaction_Code.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@Rounding", Rule.RM_Default_Rounding.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@MessageFormat", Rule.RM_Message_Format.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@Description", Rule.RM_Description.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@RuleLevel", Rule.RM_Rule_Level.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@UserFacingYN", Rule.User_Facing_Event.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@GLAmountCode", Rule.RM_Misc1.ToString(), DbType.String));
                oParameterList.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                // Quotes are stripped because the payment type is stored as a SQL literal for use
                // in CASE text. For example, 'CASH' with quotes binds as CASH.
                oParameterList.Add(oCon.GetINParameter("@PaymentType", Rule.RM_Payment_Type.Replace("'", "").ToString(), DbType.String));

                try
                {
                    // Each following statement runs only if this insert reports success. A false
                    // result skips all history, rounding and template updates without setting the
                    // fail flag.
                    if (oCon.ExecuteSQL(strSQL.ToString(), oParameterList.ToArray()))
                    {
                        strSQL = null;
                        oParameterList = null;
                        strSQL = new StringBuilder();

                        oParameterList = new List<IDbDataParameter>();
                        // Copies the transaction rows into the output history table. This runs
                        // before rounding, so the history keeps the unrounded proposed amounts.
                        strSQL.Append("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + @"..Rule_Output_History (");

                        strSQL.Append(" RH_Rule_Level, RH_Link_No, RH_UDF_Sr_No,");
                        strSQL.Append(" RH_Schedule_ID, RH_Target_Field, RH_Rule_Result,");
                        strSQL.Append(" RH_Payment_YN, RH_Active_YN,");
                        strSQL.Append(" RH_GL_Amount_Code,RH_Misc1, RH_Misc2, RH_Misc3,");
                        strSQL.Append(" Created_By, Created_At, Updated_By, Updated_At,");
                        strSQL.Append(" RH_Action_Class");
                        strSQL.Append(", RH_Payment_Type, RH_Asset, RH_Formula, ");
                        strSQL.Append(" RH_Schedule_Date, RH_Value_Date, RH_Status1, RH_Status2, RH_Status3");
                        strSQL.Append(" ,RH_Formula_Actual");
                        strSQL.Append(")");

                        // The selection covers every active row for this schedule and note,
                        // including rows written by earlier runs that are still active.
                        strSQL.Append(" SELECT @RuleLevel RH_Rule_Level, CTM_Holding_Snapshot_ID RH_Link_No, CTM_Template_ID RH_UDF_Sr_No,");
                        strSQL.Append(" CTM_RS_ID RH_Schedule_ID,CTM_Note_MAster_Id RH_Target_Field, ");
                        // Builds a result tag such as 'C:EUR:12.5' from the currency and
                        // CTM_Actual_Pay_Amt. If either part is NULL, the whole tag is NULL under
                        // default concatenation.
                        strSQL.Append(" 'C:'+CTM_Currency+':'+convert(nvarchar,CTM_Actual_Pay_Amt) RH_Rule_Result ,");
                        strSQL.Append(" 'PAYMENT' RH_Payment_YN, 'Y' RH_Active_YN,");
                        strSQL.Append(" CTM_GL_Amount_Code GL_Amount_Code, '' RH_Misc1, CTM_Customer_ID as 'RH_Misc2', CTM_Transaction_Code RH_Misc3,");
                        strSQL.Append(" @UserID  Created_By, Getdate() Created_At, NULL Updated_By, NULL Updated_At,");
                        strSQL.Append(" CTM_Action_Class RH_Action_Class ");
                        strSQL.Append(", CTM_Payment_Type");
                        strSQL.Append(", CTM_Currency");
                        strSQL.Append(", CTM_Proposed_Pay_Amt");
                        strSQL.Append(", CTM_Record_date, Payment_Date");
                        strSQL.Append(", NULL, NULL, NULL");
                        strSQL.Append(",CTM_Misc5 ");
                        // Columns from the transaction rows map to history columns by position.
                        // For example, CTM_Proposed_Pay_Amt goes to RH_Formula and CTM_Misc5 to
                        // RH_Formula_Actual.
                        strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..crpact_transaction_master with(Nolock)");
                        strSQL.Append(" where CTM_Active_YN='Y'");
                        strSQL.Append(" and CTM_RS_Id = @ScheduleID");
                        strSQL.Append(" and CTM_Note_Master_ID=@NoteMasterID  ");

                        oParameterList.Add(oCon.GetINParameter("@RuleLevel", Rule.RM_Rule_Level.ToString(), DbType.String));
                        oParameterList.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                        oParameterList.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                        oParameterList.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                        try
                        {
                            // Rounding runs only after the history copy succeeds.
                            if (oCon.ExecuteSQL(strSQL.ToString(), oParameterList.ToArray()))
                            {
                                strSQL = null;
                                oParameterList = null;
                                strSQL = new StringBuilder();

                                oParameterList = new List<IDbDataParameter>();
                                // Rounds each active nonzero amount to the decimal places defined
                                // for its currency in AssetDef. Rows whose currency has no
                                // AssetDef entry are left unchanged.
                                strSQL.Append(" Update " + PELRORIO_DBN.Instance().CommonDBName + @"..crpact_transaction_master  with(Rowlock)");
                                // For example, 12.3456 in a currency with DecimalAmount 2 becomes
                                // 12.35.
                                strSQL.Append(" Set CTM_Proposed_Pay_Amt=ROUND(CTM_Proposed_Pay_Amt,AD.DecimalAmount)");
                                strSQL.Append(" From " + PELRORIO_DBN.Instance().CommonDBName + @"..crpact_transaction_master CTM");
                                strSQL.Append(" ," + PELRORIO_DBN.Instance().DefinitionDBName + @"..AssetDef AD With(Nolock)");
                                strSQL.Append(" where CTM.CTM_Active_YN='Y'");
                                strSQL.Append(" and CTM_Proposed_Pay_Amt<>'0.00'");
                                strSQL.Append(" and CTM.CTM_Currency=AD.Code ");
                                strSQL.Append(" and CTM.CTM_RS_Id = @ScheduleID");
                                strSQL.Append(" and CTM_Note_Master_ID=@NoteMasterID");
                                oParameterList.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                oParameterList.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                                try
                                {
                                    // The template write-back runs only when the rounding
                                    // succeeded and the rule names a target column.
                                    if (oCon.ExecuteSQL(strSQL.ToString(), oParameterList.ToArray()) && Rule.UDF_Intersection_Field.ToString() != "")
                                    {
                                        strSQL = null;
                                        oParameterList = null;
                                        strSQL = new StringBuilder();

                                        oParameterList = new List<IDbDataParameter>();
                                        // Writes the rounded amount into the named column of the
                                        // template's own table. Table and column names are spliced
                                        // in as text because identifiers cannot be parameters.
                                        strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "." + Rule.RM_AppUser + "." + Rule.Template_Code + " With(RowLock)");
                                        // A scalar subquery: if more than one active transaction
                                        // row exists for this schedule and note, SQL Server raises
                                        // an error, which the catch logs as a failure.
                                        strSQL.Append(" SET " + Rule.UDF_Intersection_Field.ToString() + " = (select CTM_Proposed_Pay_Amt  ");
                                        strSQL.Append(" from ");
                                        strSQL.Append(" " + PELRORIO_DBN.Instance().CommonDBName + @"..crpact_transaction_master CTM with(Nolock)");
                                        strSQL.Append(" where CTM.CTM_Active_YN='Y'");
                                        strSQL.Append(" and CTM.CTM_RS_Id = @ScheduleID");
                                        strSQL.Append(" and CTM_Note_Master_ID=@NoteMasterID )");
                                        strSQL.Append(" WHERE Template_ID = @TemplateID");
                                        strSQL.Append(" AND Sr_No = @TemplateSrNo");
                                        oParameterList.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                        oParameterList.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                                        oParameterList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                                        oParameterList.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                                        try
                                        {
                                            // History for the template change is written only
                                            // after the update succeeds.
                                            if (oCon.ExecuteSQL(strSQL.ToString(), oParameterList.ToArray()))
                                            {
                                                strSQL = null;
                                                oParameterList = null;
                                                strSQL = new StringBuilder();

                                                oParameterList = new List<IDbDataParameter>();
                                                // Records the value now held in the template column,
                                                // tagged with rule level 'TEMPLATE', for the row
                                                // identified by template id and serial number.
                                                strSQL.Append("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + @"..Rule_UDF_History ");
                                                strSQL.Append(" (RUH_Rule_Level, RUH_Link_No, RUH_UDF_Sr_No, RUH_Schedule_ID, RUH_Target_Field, RUH_Rule_Result, RUH_Payment_YN, RUH_Active_YN, ");
                                                strSQL.Append(" RUH_Misc1, RUH_Misc2, RUH_Misc3,");
                                                strSQL.Append(" Created_By , Created_At, RUH_Action_Class, ");
                                                strSQL.Append(" RUH_Payment_Type, RUH_Asset, RUH_Formula, ");
                                                strSQL.Append(" RUH_Schedule_Date, RUH_Value_Date, RUH_Status1, RUH_Status2, RUH_Status3)");
                                                strSQL.Append(" SELECT ");
                                                strSQL.Append(" 'TEMPLATE' RH_Rule_Level,");
                                                strSQL.Append(" Template_ID RH_Link_No, Sr_No RH_UDF_Sr_No, @ScheduleID  RH_Schedule_ID, ");
                                                strSQL.Append(" @UDFInsertionField  RH_Target_Field, ");
                                                // Reads the just-updated column directly, so the
                                                // history stores the rounded amount.
                                                strSQL.Append(" " + Rule.UDF_Intersection_Field.ToString() + " RH_Rule_Result, ");
                                                strSQL.Append(" @PaymentYN  RH_Payment_YN, 'Y' RH_Active_YN, ");
                                                strSQL.Append(" '' RH_Misc1, '' RH_Misc2, '' RH_Misc3,");
                                                strSQL.Append("@UserID Created_By, getDate() Created_At");
                                                strSQL.Append(",@ActionClass");
                                                strSQL.Append(", '', '', '' ");
                                                strSQL.Append(",@ScheduleDate, @SchedulePreDate ");
                                                strSQL.Append(", NULL, NULL, NULL");
                                                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "." + Rule.RM_AppUser + "." + Rule.Template_Code + " With(NoLock)");
                                                strSQL.Append(" WHERE Template_ID = @TemplateID ");
                                                strSQL.Append(" AND Sr_No = @TemplateSrNo ");

                                                oParameterList.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                                oParameterList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                                                oParameterList.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                                                oParameterList.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                                                oParameterList.Add(oCon.GetINParameter("@UDFInsertionField", Rule.UDF_Intersection_Field.ToString(), DbType.String));
                                                oParameterList.Add(oCon.GetINParameter("@PaymentYN", Rule.RM_Payment_YN.ToString(), DbType.String));
                                                oParameterList.Add(oCon.GetINParameter("@ScheduleDate", Rule.RS_Schedule_Date.ToString(), DbType.String));
                                                oParameterList.Add(oCon.GetINParameter("@SchedulePreDate", Rule.RS_Schedule_PreDate.ToString(), DbType.String));
                                                oParameterList.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class.ToString(), DbType.String));

                                                try
                                                {
                                                    // This is the last step. Clearing strSQL here has no
                                                    // effect on the result.
                                                    if (oCon.ExecuteSQL(strSQL.ToString(), oParameterList.ToArray()))
                                                    {
                                                        strSQL = null;
                                                    }
                                                }
                                                catch (Exception ex)
                                                { oLogger.LogInformationMessage(ex.GetBaseException().ToString()); Rule.RM_Fail_Status = true; }
                                            }
                                        }
                                        catch (Exception ex)
                                        { oLogger.LogInformationMessage(ex.GetBaseException().ToString()); Rule.RM_Fail_Status = true; }
                                    }
                                }
                                catch (Exception ex)
                                { oLogger.LogInformationMessage(ex.GetBaseException().ToString()); Rule.RM_Fail_Status = true; }
                            }
                        }
                        catch (Exception ex)
                        { oLogger.LogInformationMessage(ex.GetBaseException().ToString()); Rule.RM_Fail_Status = true; }
                    }

                }
                catch (Exception ex)
                { oLogger.LogInformationMessage(ex.GetBaseException().ToString()); Rule.RM_Fail_Status = true; }

                // Reaching this point yields true even if an inner step failed. Callers must check
                // Rule.RM_Fail_Status to detect such failures.
                return true;
            }
            catch (Exception) { throw; }
            finally
            {
                // strSQL is a field shared across the partial class, so it is released on every
                // exit, including the rethrow path.
                strSQL = null;
                oParameterList = null;
            }

        }
    }
}
