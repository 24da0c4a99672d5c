/*
 * Turns one group-holding rule into corporate-action transaction rows and carries the results into
 * history tables, using the caller's accessor oCon for the main chain. ProcessGroupHoldingRules
 * first checks whether active holding snapshots fall exactly on the note's value date. It then
 * inserts transaction rows whose amounts come from CASE expressions built from the rule's detail
 * conditions, copies the note's active transaction rows into Rule_Output_History, and rounds the
 * amounts by currency. When the rule names a UDF column, it writes the amount into the template's
 * UDF row and records that in Rule_UDF_History. Each write stage runs only after the previous one
 * reports success, and strSQL is a class field that is reset between stages and cleared on exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.DataContracts.RuleEngine;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.RuleEngine.DB_Provider
{
    internal partial class DBRuleEngineExecute
    {
        /// <summary>
        /// Runs the stored procedure Get_Corp_Action_Minus_Qty with the record date and share, and
        /// returns whatever success flag ExecuteStoredProc reports. Exceptions are rethrown
        /// unchanged; a null Record_Date or Share throws at its ToString call.
        /// </summary>
        private bool PelroRio_Get_Corp_Action_Minus_Qty(string Record_Date, string Share, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> lstParams = null;
            try
            {
                strSQL = new StringBuilder();
                lstParams = new List<IDbDataParameter>();
                // The procedure runs on a separate accessor for the common database, while the two
                // parameters below are created through the caller's oCon.
                var oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                lstParams.Add(oCon.GetINParameter("@Record_Date", Record_Date.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@Share", Share.ToString(), DbType.String));

                if (oConn.ExecuteStoredProc("Get_Corp_Action_Minus_Qty", lstParams.ToArray()))
                    return true;
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // strSQL is a shared field set above, so it is cleared here even though this
                // method never appends to it.
                strSQL = null;
                lstParams = null;
            }
        }

        /// <summary>
        /// Always returns true unless building the SQL throws, for example on a null Template_Code
        /// or a null rule property passed to ToString. Failures in the database stages are caught,
        /// logged, and recorded only in Rule.RM_Fail_Status. A stage whose ExecuteSQL returns false
        /// without throwing silently skips every later stage and leaves the flag untouched.
        /// </summary>
        private bool ProcessGroupHoldingRules(ExecuteRulesRequest Request, RuleMaster Rule, RuleDetails[] RuleDetailSet, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> lstParams = null;
            try
            {
                StringBuilder RH_Payment_Type, RH_Asset, RH_Formula, RH_FormulaActual;
                strSQL = new StringBuilder();
                lstParams = new List<IDbDataParameter>();

                // Picks the date test for the main insert further down. It is true only when the
                // probe query below finds at least one matching row.
                bool ValueDate = false;

                strSQL = null;
                lstParams = null;
                strSQL = new StringBuilder();
                lstParams = new List<IDbDataParameter>();
                strSQL.Append(" SELECT  HLD.*,NM.* ");
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master NM WITH (NOLOCK)");
                // Comparison is case-insensitive but not trimmed, so "Merger" takes this branch
                // and " MERGER" does not. The same test is repeated below.
                if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                {
                    // Joins the template's UDF table, addressed as
                    // CommonDB.RM_AppUser.Template_Code, to the note's template ID and serial
                    // number. Only notes with a UDF row therefore count as matches.
                    strSQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID");
                    strSQL.Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                }
                // The probe looks only for snapshots whose record date, with the time dropped,
                // equals the note's value date, not earlier ones.
                strSQL.Append("  WHERE Convert(Date, HLD.CEHDS_record_Date) = nm.Value_Date ");
                strSQL.Append(" AND NM.note_master_ID = @NoteMasterID");
                strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");

                if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                {
                    // RM_Asset is appended as SQL text rather than bound, so its contents must
                    // already form a valid SQL operand at this position.
                    strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = ").Append(Rule.RM_Asset.ToString());
                }
                else
                {
                    strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                }
                lstParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                // A failed probe is logged and flags the rule, but processing continues with
                // ValueDate still false.
                try
                {
                    if (oCon.GetDataTable(strSQL.ToString(), lstParams.ToArray()).Rows.Count > 0)
                    {
                        ValueDate = true;
                    }
                    else
                    {
                        ValueDate = false;
                    }
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    Rule.RM_Fail_Status = true;
                }

                strSQL = null;
                lstParams = null;
                // Every builder is recreated here, so the IsNullOrEmpty checks below always find
                // them empty and always seed them.
                strSQL = new StringBuilder();
                RH_Payment_Type = new StringBuilder();
                RH_Asset = new StringBuilder();
                RH_Formula = new StringBuilder();
                RH_FormulaActual = new StringBuilder();
                lstParams = new List<IDbDataParameter>();
                // The INSERT lists 23 target columns and the SELECT below supplies 23 values in
                // the same order. Aliases on the values are ignored, so RH_Formula fills
                // CTM_Proposed_Pay_Amt, RH_FormulaActual fills CTM_Misc5, RH_Asset fills
                // CTM_Currency, and a.Open_Date fills Payment_Date. Keep both lists in step when
                // adding a column.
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

                // Values come from the joined row a. The note's Value_Date becomes the record
                // date, while the snapshot ID and customer are NULL because amounts are per stock,
                // not per customer.
                strSQL.Append(" select a.Template_ID,@NoteMasterID,a.template_Sr_No,NULL, a.CEHDS_CEHD_Stock_Code as Stock, NULL as Customerid, a.Value_Date as ValueDate");


                // Each CASE starts with a WHEN 1=2 branch that can never match. This keeps the
                // CASE valid even when RuleDetailSet is null or empty and no real WHEN is added.
                if (string.IsNullOrEmpty(RH_Payment_Type.ToString()))
                {
                    RH_Payment_Type.AppendLine("RH_Payment_Type = Case");
                    RH_Payment_Type.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                }

                if (string.IsNullOrEmpty(RH_Asset.ToString()))
                {
                    RH_Asset.AppendLine("RH_Asset = Case");
                    RH_Asset.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                }

                if (string.IsNullOrEmpty(RH_Formula.ToString()))
                {
                    RH_Formula.AppendLine("RH_Formula = Case");
                    RH_Formula.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                }

                if (string.IsNullOrEmpty(RH_FormulaActual.ToString()))
                {
                    RH_FormulaActual.AppendLine("RH_Formula = Case");
                    RH_FormulaActual.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                }

                // Each rule detail adds one WHEN branch to every builder, in array order, and SQL
                // takes the first condition that matches. Condition and formula text are spliced
                // in as SQL, so they can refer to any column of the joined row a or of the UDF
                // table.
                if (RuleDetailSet != null)
                {
                    foreach (RuleDetails RuleDetails in RuleDetailSet)
                    {
                        RH_Payment_Type.Append(" WHEN ").Append(RuleDetails.RD_Condition_Text).Append(" THEN ").AppendLine(RuleDetails.RD_Payment_Type);
                        RH_Asset.Append(" WHEN ").Append(RuleDetails.RD_Condition_Text).Append(" THEN ").AppendLine(RuleDetails.RD_Asset);
                        // STR(x,500,6) formats the number right-aligned to 500 characters with 6
                        // decimals. LTRIM drops the padding and nvarchar(50) keeps the first 50
                        // characters. For example, 12.5 becomes '12.500000'.
                        RH_Formula.Append(" WHEN ").Append(RuleDetails.RD_Condition_Text).Append(" THEN convert(nvarchar(50),LTRIM(STR(").Append(RuleDetails.RD_Formula).AppendLine(",500,6)))");
                        RH_FormulaActual.Append(" WHEN ").Append(RuleDetails.RD_Condition_Text).Append(" THEN ").Append(RuleDetails.RD_Formula);
                    }
                }

                // An ELSE branch is added only when RM_Otherwise_Text is non-empty. Without it, a
                // row that matches no condition gets NULL from every CASE.
                if (!string.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                {
                    RH_Payment_Type.Append(" ELSE ").AppendLine(Rule.RM_Payment_Type);

                    RH_Asset.Append(" ELSE ").AppendLine(Rule.RM_Asset);

                    RH_Formula.Append(" ELSE convert(nvarchar(50),LTRIM(STR(").AppendLine(Rule.RM_Formula).Append(",500,6)))");

                    RH_FormulaActual.Append(" ELSE ").AppendLine(Rule.RM_Formula);
                }
                // Each CASE is closed. With two details C1/F1 and C2/F2 and no otherwise text,
                // RH_Formula reads roughly "RH_Formula = Case WHEN 1=2 THEN 'Not Possible' WHEN C1
                // THEN convert(…STR(F1,500,6)…) WHEN C2 THEN convert(…STR(F2,500,6)…) END".
                RH_Payment_Type.AppendLine(" END ");
                RH_Asset.AppendLine(" END ");
                RH_Formula.AppendLine(" END ");
                RH_FormulaActual.AppendLine(" END ");

                // The "RH_Formula = Case …" form is the name = expression alias syntax, so it is
                // valid inside the SELECT list.
                strSQL.Append(" ,").Append(RH_Formula.ToString());

                // The unformatted formula is stored in CTM_Misc5. Any STR( or ,500,6) text in it
                // is stripped, and any quoted 'NA' becomes '0' before it is appended.
                strSQL.Append(", ").Append(RH_FormulaActual.ToString().Replace("STR(", "").Replace(",500,6)", "").Replace("'NA'", "'0'"));
                strSQL.Append(", ").Append(RH_Asset.ToString());
                strSQL.Append(",@TransactionCode  ");//transactioncode
                strSQL.Append(",@Rounding  ");//round
                strSQL.Append(",a.Open_Date ");
                strSQL.Append(",@RuleLevel ");
                // After the literal 'Y' for CTM_Active_YN, the remaining values fill
                // CTM_Created_By through CTM_User_Facing_YN in order.
                strSQL.Append(" ,'Y',@UserID  Created_By, getDate() Created_At,@ScheduleID,@ActionClass,@Description,@PaymentType ,@GLAmountCode,@UserFacingYN ");

                strSQL.Append("  FROM (");
                //first query
                strSQL.Append(" SELECT * ");
                // Inner query b sums available quantity per stock, spot bid quote and template.
                // For example, three active snapshots of one stock with 100, 50 and 25 units give
                // one row with 175.
                strSQL.Append(" FROM ( SELECT SUM(HLD.CEHDS_CEHD_Available_Qty) as CEHDS_CEHD_Available_Qty,HLD.CEHDS_CEHD_Stock_Code,RB.SpotBidQuote,nm.Template_ID as TemplateID,nm.Template_Sr_No as SrNo FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD WITH (NOLOCK) ");
                strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..ratesspotbidask RB WITH (NOLOCK) ");
                strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM WITH (NOLOCK) ");

                // When the probe found snapshots on the value date, only that day is summed.
                // Otherwise every snapshot on or before the value date is added in.
                if (ValueDate)
                {
                    strSQL.Append("  WHERE Convert(Date, HLD.CEHDS_record_Date) = NM.Value_Date ");
                }
                else
                {
                    strSQL.Append("  WHERE Convert(Date, HLD.CEHDS_record_Date) <= NM.Value_Date");
                }
                strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = AD.code ");
                // A holding is counted only if its asset has a spot rate row whose PairCode is the
                // asset code, " - ", and its quoted-against code. Assets without such a rate drop
                // out.
                strSQL.Append(" AND RB.PairCode = AD.Code + ' - ' + AD.QuotedAgainst ");
                strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y' ");

                strSQL.Append(" AND AD.SettlementMode = NM.Exchange ");
                strSQL.Append(" AND NM.Note_Master_Id = @NoteMasterID");
                strSQL.Append("  group by HLD.CEHDS_CEHD_Stock_Code,RB.SpotBidQuote,nm.Template_ID,nm.Template_Sr_No ");
                strSQL.Append("  ) b ");

                // Each summed stock is joined to every note whose Asset is that stock and whose
                // Reference_Number is 0. Columns of that note, such as Template_ID, Value_Date and
                // Open_Date, then feed the insert.
                strSQL.Append(" join " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK) on b.CEHDS_CEHD_Stock_Code = NM.Asset and nm.Reference_Number = 0 ");

                strSQL.Append(" ) a");
                //join
                strSQL.Append(" join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF With(NoLock)");
                strSQL.Append(" ON UDF.Template_ID = a.TemplateID ");
                strSQL.Append(" AND UDF.Sr_No = a.SrNo ");

                lstParams.Add(oCon.GetINParameter("@TransactionCode", Rule.Transaction_Code.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@Rounding", Rule.RM_Default_Rounding.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@MessageFormat", Rule.RM_Message_Format.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@Description", Rule.RM_Description.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@RuleLevel", Rule.RM_Rule_Level.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@UserFacingYN", Rule.User_Facing_Event.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@GLAmountCode", Rule.RM_Misc1.ToString(), DbType.String));
                lstParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                // Single quotes are stripped from the payment type, so a stored value of 'X' is
                // bound as X.
                lstParams.Add(oCon.GetINParameter("@PaymentType", Rule.RM_Payment_Type.Replace("'", "").ToString(), DbType.String));

                try
                {
                    // The following stages are nested, so each runs only if the one before returns
                    // true. An exception in any of them is logged, flags the rule, and ends the
                    // chain at that point.
                    if (oCon.ExecuteSQL(strSQL.ToString(), lstParams.ToArray()))
                    {

                        strSQL = null;
                        lstParams = null;
                        strSQL = new StringBuilder();
                        lstParams = new List<IDbDataParameter>();

                        // Copies transaction rows into Rule_Output_History column by column in
                        // order. CTM_Currency fills RH_Asset, CTM_Proposed_Pay_Amt fills
                        // RH_Formula, CTM_Record_date and Payment_Date fill the schedule and value
                        // dates, and CTM_Misc5 fills RH_Formula_Actual.
                        strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Output_History (");
                        strSQL.Append(" RH_Rule_Level, RH_Link_No, RH_UDF_Sr_No,");
                        strSQL.Append(" RH_Schedule_ID, RH_Target_Field, RH_Rule_Result,");
                        strSQL.Append(" RH_Payment_YN, RH_Active_YN,");
                        strSQL.Append(" RH_GL_Amount_Code,RH_Misc1, RH_Misc2, RH_Misc3,");
                        strSQL.Append(" Created_By, Created_At, Updated_By, Updated_At,");
                        strSQL.Append(" RH_Action_Class");
                        strSQL.Append(", RH_Payment_Type, RH_Asset, RH_Formula, ");//RH_Payment_Type RH_Asset RH_Formula
                        strSQL.Append(" RH_Schedule_Date, RH_Value_Date, RH_Status1, RH_Status2, RH_Status3");
                        strSQL.Append(" ,RH_Formula_Actual");
                        strSQL.Append(")");
                        strSQL.Append(" SELECT @RuleLevel RH_Rule_Level, ");
                        strSQL.Append(" CTM_Holding_Snapshot_ID RH_Link_No, ");
                        strSQL.Append(" CTM_Template_ID RH_UDF_Sr_No,");
                        strSQL.Append(" CTM_RS_ID RH_Schedule_ID,");
                        strSQL.Append(" CTM_Note_MAster_Id RH_Target_Field, ");
                        // The result string has the form C:<currency>:<actual pay amount>, built
                        // from CTM_Actual_Pay_Amt, not from the proposed amount inserted above.
                        strSQL.Append(" 'C:'+CTM_Currency+':'+convert(nvarchar,CTM_Actual_Pay_Amt) RH_Rule_Result ,");
                        strSQL.Append(" 'PAYMENT' RH_Payment_YN, ");
                        strSQL.Append(" 'Y' RH_Active_YN,");
                        strSQL.Append(" CTM_GL_Amount_Code GL_Amount_Code,  ");
                        strSQL.Append(" '' RH_Misc1,");
                        strSQL.Append(" CTM_Stock_Code as 'RH_Misc2',");
                        strSQL.Append(" CTM_Transaction_Code RH_Misc3,");
                        strSQL.Append(" @UserID  Created_By, Getdate() Created_At, NULL Updated_By, NULL Updated_At,");
                        strSQL.Append(" CTM_Action_Class RH_Action_Class ");
                        strSQL.Append(", CTM_Payment_Type");
                        strSQL.Append(", CTM_Currency");
                        strSQL.Append(", CTM_Proposed_Pay_Amt");
                        strSQL.Append(", CTM_Record_date, Payment_Date");
                        strSQL.Append(", NULL, NULL, NULL"); //statues
                        strSQL.Append(",CTM_Misc5 ");
                        // The filter is schedule plus note, so every active transaction row for
                        // that pair is copied, not only the rows inserted just before.
                        strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..crpact_transaction_master with(Nolock)");
                        strSQL.Append(" where CTM_Active_YN='Y'");
                        strSQL.Append(" and CTM_RS_Id = @ScheduleID");
                        strSQL.Append(" and CTM_Note_Master_ID=@NoteMasterID  ");

                        lstParams.Add(oCon.GetINParameter("@RuleLevel", Rule.RM_Rule_Level.ToString(), DbType.String));
                        lstParams.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                        lstParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                        lstParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                        try
                        {
                            // History is written before the rounding step below, so RH_Formula
                            // keeps the unrounded proposed amount.
                            if (oCon.ExecuteSQL(strSQL.ToString(), lstParams.ToArray()))
                            {

                                strSQL = null;
                                lstParams = null;
                                strSQL = new StringBuilder();
                                lstParams = new List<IDbDataParameter>();

                                strSQL.Append(" Update ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..crpact_transaction_master  with(Rowlock)");
                                // Rounds each proposed amount to the DecimalAmount of the asset
                                // whose Code equals the row's currency. Rows whose currency has no
                                // AssetDef entry are left as they are.
                                strSQL.Append(" Set CTM_Proposed_Pay_Amt=ROUND(CTM_Proposed_Pay_Amt,AD.DecimalAmount)");
                                strSQL.Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..crpact_transaction_master CTM");
                                strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD With(Nolock)");
                                strSQL.Append(" where CTM.CTM_Active_YN='Y'");
                                strSQL.Append(" and CTM.CTM_Currency=AD.Code ");
                                strSQL.Append(" and CTM.CTM_RS_Id = @ScheduleID");
                                strSQL.Append(" and CTM_Note_Master_ID=@NoteMasterID");
                                lstParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                lstParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                                try
                                {
                                    // The UDF write-back runs only when rounding succeeds and the
                                    // rule names a target column. A null UDF_Intersection_Field
                                    // throws here, which is caught below and flags the rule.
                                    if (oCon.ExecuteSQL(strSQL.ToString(), lstParams.ToArray()) && Rule.UDF_Intersection_Field.ToString() != "")
                                    {

                                        strSQL = null;
                                        lstParams = null;
                                        strSQL = new StringBuilder();
                                        lstParams = new List<IDbDataParameter>();

                                        strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" With(RowLock)");
                                        // The column name is spliced in as text because an
                                        // identifier cannot be bound as a parameter. The subquery
                                        // must return at most one value: two active rows for the
                                        // schedule and note make SQL Server raise an error, and
                                        // none sets the column to NULL.
                                        strSQL.Append(" SET ").Append(Rule.UDF_Intersection_Field.ToString()).Append(" = (select CTM_Proposed_Pay_Amt  ");


                                        strSQL.Append(" from ");
                                        strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..crpact_transaction_master CTM with(Nolock)");
                                        strSQL.Append(" where CTM.CTM_Active_YN='Y'");
                                        strSQL.Append(" and CTM.CTM_RS_Id = @ScheduleID");
                                        strSQL.Append(" and CTM_Note_Master_ID=@NoteMasterID )");

                                        // Targets the template row given by UA_Template_ID and
                                        // Template_Sr_No, not the template IDs taken from the note
                                        // join above.
                                        strSQL.Append(" WHERE Template_ID = @TemplateID");
                                        strSQL.Append(" AND Sr_No = @TemplateSrNo");

                                        lstParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                        lstParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                                        lstParams.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                                        lstParams.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));

                                        try
                                        {
                                            if (oCon.ExecuteSQL(strSQL.ToString(), lstParams.ToArray()))
                                            {

                                                strSQL = null;
                                                lstParams = null;
                                                strSQL = new StringBuilder();
                                                lstParams = new List<IDbDataParameter>();

                                                // Records the written value in Rule_UDF_History by
                                                // reading back the UDF row just updated. The 22
                                                // values match the 22 columns in order, and the RH_
                                                // aliases are ignored.
                                                strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_UDF_History ");
                                                strSQL.Append(" (RUH_Rule_Level, RUH_Link_No, RUH_UDF_Sr_No, RUH_Schedule_ID, RUH_Target_Field, RUH_Rule_Result, RUH_Payment_YN, RUH_Active_YN, ");
                                                strSQL.Append(" RUH_Misc1, RUH_Misc2, RUH_Misc3,");
                                                strSQL.Append(" Created_By , Created_At, RUH_Action_Class, ");//Action_Class
                                                strSQL.Append(" RUH_Payment_Type, RUH_Asset, RUH_Formula, ");//RUH_Payment_Type, RUH_Asset, RUH_Formula, 
                                                strSQL.Append(" RUH_Schedule_Date, RUH_Value_Date, RUH_Status1, RUH_Status2, RUH_Status3)");
                                                strSQL.Append(" SELECT ");
                                                strSQL.Append(" 'TEMPLATE' RH_Rule_Level,");//RH_Rule_Level
                                                strSQL.Append(" Template_ID RH_Link_No,");//RH_Link_No
                                                strSQL.Append(" Sr_No RH_UDF_Sr_No, ");//RH_UDF_Sr_No
                                                strSQL.Append(" @ScheduleID  RH_Schedule_ID, ");//RH_Schedule_ID
                                                strSQL.Append(" @UDFInsertionField  RH_Target_Field, ");//RH_Target_Field
                                                // The rule result is the current content of the UDF
                                                // column. The target field is bound below as the
                                                // column's name.
                                                strSQL.Append(" ").Append(Rule.UDF_Intersection_Field.ToString()).Append(" RH_Rule_Result, ");//RH_Rule_Result
                                                strSQL.Append(" @PaymentYN  RH_Payment_YN, ");//RH_Payment_YN
                                                strSQL.Append(" 'Y' RH_Active_YN, ");//RH_Active_YN
                                                strSQL.Append(" '' RH_Misc1, '' RH_Misc2, '' RH_Misc3,");//RH_Misc1, RH_Misc2, RH_Misc3,
                                                strSQL.Append("@UserID Created_By, getDate() Created_At");//Created_By, Created_At
                                                strSQL.Append(",@ActionClass");//Action_Class
                                                strSQL.Append(", '', '', '' ");//RUH_Payment_Type, RUH_Asset, RUH_Formula, 
                                                strSQL.Append(",@ScheduleDate, @SchedulePreDate ");//Schedule_Date, Value_Date
                                                strSQL.Append(", NULL, NULL, NULL");//statues
                                                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" With(NoLock)");
                                                strSQL.Append(" WHERE Template_ID = @TemplateID ");
                                                strSQL.Append(" AND Sr_No = @TemplateSrNo ");


                                                lstParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                                lstParams.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                                                lstParams.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                                                lstParams.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                                                lstParams.Add(oCon.GetINParameter("@UDFInsertionField", Rule.UDF_Intersection_Field.ToString(), DbType.String));
                                                lstParams.Add(oCon.GetINParameter("@PaymentYN", Rule.RM_Payment_YN.ToString(), DbType.String));
                                                lstParams.Add(oCon.GetINParameter("@ScheduleDate", Rule.RS_Schedule_Date.ToString(), DbType.String));
                                                lstParams.Add(oCon.GetINParameter("@SchedulePreDate", Rule.RS_Schedule_PreDate.ToString(), DbType.String));
                                                lstParams.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class.ToString(), DbType.String));

                                                try
                                                {
                                                    // This is the last stage; success just clears
                                                    // strSQL.
                                                    if (oCon.ExecuteSQL(strSQL.ToString(), lstParams.ToArray()))
                                                    {
                                                        strSQL = null;
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                                    Rule.RM_Fail_Status = true;
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                            Rule.RM_Fail_Status = true;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                    Rule.RM_Fail_Status = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            Rule.RM_Fail_Status = true;
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A failed main insert lands here. It is logged and flagged, and none of the
                    // later stages run.
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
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
                // strSQL is a field shared with the other parts of this class, so it is cleared on
                // every exit, whether the method returns or throws.
                strSQL = null;
                lstParams = null;
            }
        }
    }
}
