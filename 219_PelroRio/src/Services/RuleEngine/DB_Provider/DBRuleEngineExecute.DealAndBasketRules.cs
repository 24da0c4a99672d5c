/*
 * For one rule, these methods fill the rule output history from rule SQL, read a user mutation
 * value, and start basket functions. ProcessDealRules runs a single INSERT…SELECT that writes one
 * Rule_Output_History row per active deal of the note, with four CASE columns built from the rule
 * details. When the rule names an intersection field, it copies each stored deal formula into that
 * field on the template row or Note_Master, then records the field's value in Rule_UDF_History.
 * DB_Get_Mutatation_Column_Value returns the active mutation for the rule's field on the schedule
 * date, and can evaluate it as an expression against the template row. ProcessBasketRules loads
 * the basket function definitions, the template row and the note's basket entries, then hands them
 * to ExecuteBasketFunctions. All three methods build SQL in the shared strSQL builder, report
 * failures through oLogger and Rule.RM_Fail_Status, and set strSQL to null again on every exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.DataContracts.RuleEngine;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.RuleEngine.DB_Provider
{
    internal partial class DBRuleEngineExecute
    { 
        /// <summary>
        /// Returns false only when the formula lookup query throws. Every other failed statement is
        /// logged, sets Rule.RM_Fail_Status and lets processing go on, and the outer catch rethrows
        /// anything else.
        /// </summary>
        private Boolean ProcessDealRules(ExecuteRulesRequest Request, RuleMaster Rule, RuleDetails[] RuleDetailSet, IFINIQDBAccess oCon)
        {
            // Each of these builds one extra CASE column: Strsql4 the payment type, Strsql5 the
            // asset and Strsql6 the formula. They use the same conditions as the result CASE in
            // strSQL.
            StringBuilder Strsql4 = null;
            StringBuilder Strsql5 = null;
            StringBuilder Strsql6 = null;
            List<IDbDataParameter> oColParams = null;
            try
            {
                // strSQL is not declared here, so it is state shared with the other methods of the
                // class, and it is rebuilt from scratch before use.
                strSQL = null;
                Strsql4 = null;
                Strsql5 = null;
                Strsql6 = null;
                oColParams = null;

                strSQL = new StringBuilder();
                Strsql4 = new StringBuilder();
                Strsql5 = new StringBuilder();
                Strsql6 = new StringBuilder();
                oColParams = new List<IDbDataParameter>();

                // The insert is positional, so the 25 columns listed here must stay in the same
                // order as the 25 values in the SELECT below.
                strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Output_History ");
                strSQL.AppendLine(" (RH_Rule_Level, RH_Link_No, RH_UDF_Sr_No,");
                strSQL.AppendLine(" RH_Schedule_ID, RH_Target_Field, RH_Rule_Result,");
                strSQL.AppendLine(" RH_Payment_YN, RH_Active_YN,");
                strSQL.AppendLine(" RH_GL_Amount_Code,RH_Misc1, RH_Misc2, RH_Misc3,");
                strSQL.AppendLine(" Created_By, Created_At, Updated_By, Updated_At,");
                strSQL.AppendLine(" RH_Action_Class");
                strSQL.AppendLine(", RH_Payment_Type, RH_Asset, RH_Formula, ");
				strSQL.AppendLine(" RH_Schedule_Date, RH_Value_Date, RH_Status1, RH_Status2, RH_Status3");
                strSQL.AppendLine(")");

                // Note_Deals is joined in, so the SELECT yields one row per matching deal, and
                // each row's link number is that deal's Note_Deal_ID.
                strSQL.AppendLine(" SELECT @RuleLevel As RH_Rule_Level, ND.Note_Deal_ID As RH_Link_No, NM.Template_SR_No As RH_UDF_Sr_No,");
                strSQL.AppendLine(" @ScheduleID As RH_Schedule_ID, @UA_Field_Name As RH_Target_Field, ");
                strSQL.AppendLine(" RH_Rule_Result= Case");
                // The condition 1=2 is never true. It gives the CASE a first branch, so each rule
                // detail can be appended as another WHEN, and a rule with no details still
                // produces valid SQL.
                strSQL.AppendLine(" WHEN 1=2 THEN 'Not Possible'");

                // The builders were created empty just above, so each of these checks passes and
                // every CASE header is written exactly once.
                if (String.IsNullOrEmpty(Strsql4.ToString()))
                {
                    Strsql4.AppendLine("RH_Payment_Type = Case");
                    Strsql4.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                }
                if (String.IsNullOrEmpty(Strsql5.ToString()))
                {
                    Strsql5.AppendLine("RH_Asset = Case");
                    Strsql5.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                }
                if (String.IsNullOrEmpty(Strsql6.ToString()))
                {
                    Strsql6.AppendLine("RH_Formula = Case");
                    Strsql6.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                }
                if (RuleDetailSet != null)
                {
                    foreach (RuleDetails RuleDetail in RuleDetailSet)
                    {
                        // Condition and result texts are placed into the statement as written, not
                        // bound, so they must be valid T-SQL over the UDF, ND and NM aliases. The
                        // same condition drives all four CASE columns, so one detail yields
                        // matching values across them.
                        strSQL.Append(" WHEN ").Append(RuleDetail.RD_Condition_Text).Append(" THEN ").AppendLine(RuleDetail.RD_Result_Text);
                        Strsql4.Append(" WHEN ").Append(RuleDetail.RD_Condition_Text).Append(" THEN ").AppendLine(RuleDetail.RD_Payment_Type);
                        Strsql5.Append(" WHEN ").Append(RuleDetail.RD_Condition_Text).Append(" THEN ").AppendLine(RuleDetail.RD_Asset);
                        // The formula value is formatted with STR at length 500 and 6 decimals,
                        // left-trimmed, then converted to nvarchar(50). For example, a formula
                        // giving 12.5 is stored as '12.500000'.
                        Strsql6.Append(" WHEN ").Append(RuleDetail.RD_Condition_Text).Append(" THEN convert(nvarchar(50),LTRIM(STR(").Append(RuleDetail.RD_Formula).AppendLine(",500,6)))");
                    }
                }
                // The ELSE branches are added only when the otherwise text is set. Without it, a
                // deal that matches no condition gets NULL in all four CASE columns.
                if (!String.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                {
                    strSQL.Append(" ELSE ").AppendLine(Rule.RM_Otherwise_Text);
                    Strsql4.Append(" ELSE ").AppendLine(Rule.RM_Payment_Type);
                    Strsql5.Append(" ELSE ").AppendLine(Rule.RM_Asset);
                    Strsql6.Append(" ELSE convert(nvarchar(50),LTRIM(STR(").AppendLine(Rule.RM_Formula).Append(",500,6)))");
                }
                strSQL.AppendLine(" END ");
                Strsql4.AppendLine(" END ");
                Strsql5.AppendLine(" END ");
                Strsql6.AppendLine(" END ");
                // RH_Active_YN is always 'Y' for new rows, and the deal's Customer_Id and the
                // note's Curve_Code fill RH_Misc2 and RH_Misc3.
                strSQL.AppendLine(", @RM_Payment_YN As RH_Payment_YN, 'Y' RH_Active_YN,");
                strSQL.AppendLine(" @RM_GL_Amount_Code As GL_Amount_Code, @RM_Sub_Transaction_Code As RH_Misc1, ND.Customer_Id as 'RH_Misc2', NM.Curve_Code RH_Misc3,");
                strSQL.AppendLine(" @UserID As Created_By, Getdate() Created_At, NULL Updated_By, NULL Updated_At,");
                strSQL.AppendLine(" @RM_Action_Class As RH_Action_Class ");
                // These three CASE expressions line up with RH_Payment_Type, RH_Asset and
                // RH_Formula in the column list.
                strSQL.Append(", ").AppendLine(Strsql4.ToString());
                strSQL.Append(", ").AppendLine(Strsql5.ToString());
                strSQL.Append(", ").AppendLine(Strsql6.ToString());
				// By position, the schedule date fills RH_Schedule_Date and the previous schedule
				// date fills RH_Value_Date.
				strSQL.AppendLine(",@RM_Schedule_Date , @RM_Schedule_PreDate ");
                strSQL.AppendLine(", NULL, NULL, NULL");
                // The template table name is built from text as CommonDB.RM_AppUser.Template_Code.
                // Object names cannot be bound as parameters.
                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).
                Append(".").
                Append(Rule.RM_AppUser).
                Append(".").
                Append(Rule.Template_Code).
                AppendLine(" UDF WITH(NOLOCK) ");
                strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals ND WITH(NOLOCK)  ");
                strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH(NOLOCK)  ");
                // The joins tie each deal to its note and the note to its template row by
                // Template_ID and serial number, limited to one note and to active deals.
                strSQL.AppendLine(" WHERE ND.Note_Master_ID = NM.Note_Master_ID");
                strSQL.AppendLine(" AND NM.Template_ID = UDF.Template_ID");
                strSQL.AppendLine(" AND NM.Template_Sr_No = UDF.Sr_No");
                strSQL.AppendLine(" AND NM.Note_Master_Id = @RM_Note_Master_ID");
                strSQL.AppendLine(" AND ND.Active_YNFlag = 'Y'");
                // The deal type filter is added only when the rule sets one. The @RM_Deal_Type
                // parameter is still bound below when this clause is absent.
                if (!String.IsNullOrEmpty(Rule.RM_Deal_Type))
                {
                    strSQL.AppendLine(" AND ND.Deal_Customer_Type = @RM_Deal_Type");
                }

                // Every value, numeric IDs included, is bound as a string parameter.
                oColParams.Add(oCon.GetINParameter("@RuleLevel", Rule.RM_Rule_Level, DbType.String));
                oColParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                oColParams.Add(oCon.GetINParameter("@UA_Field_Name", Rule.UA_Field_Name, DbType.String));

                oColParams.Add(oCon.GetINParameter("@RM_Payment_YN", Rule.RM_Payment_YN, DbType.String));
                oColParams.Add(oCon.GetINParameter("@RM_GL_Amount_Code", Rule.RM_Misc1, DbType.String));
                oColParams.Add(oCon.GetINParameter("@RM_Sub_Transaction_Code", Rule.RM_Misc1, DbType.String));
                oColParams.Add(oCon.GetINParameter("@UserID", Request.LoginID, DbType.String));
                oColParams.Add(oCon.GetINParameter("@RM_Action_Class", Rule.RM_Action_Class, DbType.String));
                // Both schedule dates are formatted with Core_Date.PelroRioDate before they are
                // bound.
                oColParams.Add(oCon.GetINParameter("@RM_Schedule_Date", Core_Date.PelroRioDate(Rule.RS_Schedule_Date.ToString()), DbType.String));
                oColParams.Add(oCon.GetINParameter("@RM_Schedule_PreDate", Core_Date.PelroRioDate(Rule.RS_Schedule_PreDate.ToString()), DbType.String));

                oColParams.Add(oCon.GetINParameter("@RM_Note_Master_ID", Rule.Note_Master_ID.ToString(), DbType.String));
                oColParams.Add(oCon.GetINParameter("@RM_Deal_Type", Rule.RM_Deal_Type, DbType.String));
				
                // A failed insert is logged together with the full SQL and flags the rule. The
                // intersection step below still runs.
                try
                {
                    oCon.ExecuteSQL(strSQL.ToString(), oColParams.ToArray());
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    oLogger.LogInformationMessage("SQL: " + strSQL.ToString());
                    Rule.RM_Fail_Status = true;
                }

                //// If UDF_Intersection_Field is not Empty we need to insert into one more table
                //// to make sure it is visible amount rules order
                if (!String.IsNullOrEmpty(Rule.UDF_Intersection_Field))
                {
                    strSQL = null;
                    oColParams = null;
                    strSQL = new StringBuilder();
                    oColParams = new List<IDbDataParameter>();
                    // This reads RH_Formula from every active DEAL-level history row of every deal
                    // under this note for the current schedule ID, so it includes the rows just
                    // inserted.
                    strSQL.Append("select RH_Formula from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_output_history with(NoLOck)");
                    strSQL.Append(" where RH_link_No in");
                    strSQL.Append("(select Note_Deal_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals  with(NoLOck)");
                    strSQL.Append(" where note_master_id=@NoteMasterID) and RH_Rule_Level='DEAL' ");
                    strSQL.Append(" and RH_Active_YN='Y'");
                    strSQL.Append(" and RH_schedule_id =@RS_Id ");

                    oColParams.Add(oCon.GetINParameter("@RS_Id", Rule.RS_ID.ToString(), DbType.String));
                    oColParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                    try
                    {
                        DataTable dtUDFFormulaList = oCon.GetDataTable(strSQL.ToString(), oColParams.ToArray());
                        if (dtUDFFormulaList.Rows.Count > 0)
                        {
                            // Each row runs its own UPDATE on the same target row, so after the
                            // loop the field holds the formula of the last row returned. The query
                            // has no ORDER BY, so which row that is depends on the database.
                            for (int i = 0; i <= dtUDFFormulaList.Rows.Count - 1; i++)
                            {
                                strSQL = null;
                                strSQL = new StringBuilder();

                                oColParams = null;
                                oColParams = new List<IDbDataParameter>();

                                // The prefix decides the target. "UDF." updates the template table
                                // and "NM." updates Note_Master, and the prefix is stripped to
                                // leave the column name. For example, "UDF.Strike" sets column
                                // Strike.
                                if (Rule.UDF_Intersection_Field.Contains("UDF."))
                                {
                                    strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" WITH(ROWLOCK)");
                                    strSQL.Append(" SET ").Append(Rule.UDF_Intersection_Field.Replace("UDF.", "")).Append(" = @Formula");
                                    strSQL.Append(" WHERE Template_ID = @TemplateID");
                                    strSQL.Append(" AND Sr_No = @TemplateSrNo");
                                }
                                else if (Rule.UDF_Intersection_Field.Contains("NM."))
                                {
                                    strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master WITH(ROWLOCK)");
                                    strSQL.Append(" SET ").Append(Rule.UDF_Intersection_Field.Replace("NM.", "")).Append(" = @Formula");
                                    strSQL.Append(" WHERE Template_ID = @TemplateID");
                                    strSQL.Append(" AND Template_Sr_No = @TemplateSrNo");

                                }

                                // Both UPDATE forms select the row by the rule's UA_Template_ID
                                // and Template_Sr_No.
                                oColParams.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                                oColParams.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                                oColParams.Add(oCon.GetINParameter("@Formula", dtUDFFormulaList.Rows[i]["RH_Formula"].ToString(), DbType.String));

                                try
                                {
                                    oCon.ExecuteSQL(strSQL.ToString(), oColParams.ToArray());
                                }
                                catch (Exception ex)
                                {
                                    oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                    oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                                    Rule.RM_Fail_Status = true;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                        Rule.RM_Fail_Status = true;
                        return false;
                    }

                    strSQL = null;
                    strSQL = new StringBuilder();
                    oColParams = null;
                    oColParams = new List<IDbDataParameter>();

                    // This records, at template level, the value the intersection field holds
                    // after the updates above.
                    strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_UDF_History ");
                    strSQL.AppendLine(" (RUH_Rule_Level, RUH_Link_No, RUH_UDF_Sr_No, RUH_Schedule_ID, RUH_Target_Field, RUH_Rule_Result, RUH_Payment_YN, RUH_Active_YN, ");
                    strSQL.AppendLine(" RUH_Misc1, RUH_Misc2, RUH_Misc3,");
                    strSQL.AppendLine(" Created_By , Created_At, RUH_Action_Class, ");
                    strSQL.AppendLine(" RUH_Payment_Type, RUH_Asset, RUH_Formula, ");
                    strSQL.AppendLine(" RUH_Schedule_Date, RUH_Value_Date, RUH_Status1, RUH_Status2, RUH_Status3)");

                    strSQL.AppendLine(" SELECT ");
                    // The rule level is the literal 'TEMPLATE', and the link number is the
                    // template ID rather than a deal ID.
                    strSQL.AppendLine(" 'TEMPLATE' As RH_Rule_Level,UDF.Template_ID As RH_Link_No, Sr_No RH_UDF_Sr_No");
                    strSQL.AppendLine(",@ScheduleID As RH_Schedule_ID ");
                    strSQL.AppendLine(",@TargetField As RH_Target_Field ");
                    // The intersection field is placed into the SELECT as an expression and
                    // converted to DECIMAL(25,8), so it must resolve to a number through the UDF
                    // or NM alias. For example, a value of 101.5 is stored as 101.50000000.
                    strSQL.Append(", Convert(DECIMAL(25,8),").Append(Rule.UDF_Intersection_Field).AppendLine(") As RH_Rule_Result ");
                    strSQL.AppendLine(",@PaymentYN As RH_Payment_YN, 'Y' RH_Active_YN ");
                    strSQL.Append(",").AppendLine(" '' RH_Misc1, '' RH_Misc2, '' RH_Misc3");
                    strSQL.AppendLine(",@UserID As Created_By, GETDATE() As Created_At");
                    strSQL.AppendLine(",@ActionClass As RUH_Action_Class");
                    strSQL.AppendLine(", '' As RUH_Payment_Type, '' As RUH_Asset, '' As RUH_Formula ");
                    strSQL.AppendLine(",@ScheduleDate");
                    strSQL.AppendLine(", @SchedulePreDate");
                    strSQL.AppendLine(", NULL As RUH_Status1, NULL As RUH_Status2, NULL As RUH_Status3 ");
                    strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).
                    Append(".").
                    Append(Rule.RM_AppUser).
                    Append(".").
                    Append(Rule.Template_Code).
                    AppendLine(" UDF WITH(NOLOCK)");
                    strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM WITH(NOLOCK)  ");
                    // Note_Master is joined on the template ID and serial number, and both are
                    // filtered to the rule's template row.
                    strSQL.AppendLine(" WHERE UDF.Template_ID = NM.Template_ID AND UDF.Sr_No = NM.Template_SR_No");
                    strSQL.AppendLine(" AND UDF.Template_ID = @TemplateID");
                    strSQL.AppendLine(" AND UDF.Sr_No = @TemplateSrNo");

                    oColParams.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                    oColParams.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                    oColParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                    // The target field is stored with its prefix, for example "UDF.Strike".
                    oColParams.Add(oCon.GetINParameter("@TargetField", Rule.UDF_Intersection_Field, DbType.String));
                    // Null values are sent as empty strings in this insert.
                    oColParams.Add(oCon.GetINParameter("@PaymentYN", Rule.RM_Payment_YN ?? "", DbType.String));
                    oColParams.Add(oCon.GetINParameter("@UserID", Request.LoginID ?? "", DbType.String));
                    oColParams.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class ?? "", DbType.String));
                    oColParams.Add(oCon.GetINParameter("@ScheduleDate", Core_Date.PelroRioDate(Rule.RS_Schedule_Date.ToString()), DbType.String));
                    oColParams.Add(oCon.GetINParameter("@SchedulePreDate", Core_Date.PelroRioDate(Rule.RS_Schedule_PreDate.ToString()), DbType.String));

                    try
                    {
                        oCon.ExecuteSQL(strSQL.ToString(), oColParams.ToArray());
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                        oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                        oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                        Rule.RM_Fail_Status = true;
                    }
                }

                // True is returned even when an insert or update above failed. That outcome shows
                // only in Rule.RM_Fail_Status.
                return true;
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged. The finally block still clears the shared
                // builder.
                throw;
            }
            finally
            {
                // The shared strSQL is left null on every exit, so any later user must create a
                // new builder first, as each method here does.
                strSQL = null;
                Strsql4 = null;
                Strsql5 = null;
                Strsql6 = null;
                oColParams = null;
            }
        }

        /// <summary>
        /// The result goes out through O_strResult, which is an empty string when no mutation
        /// matches or its value is empty. The method returns false only when a query throws, after
        /// logging it.
        /// </summary>
        private Boolean DB_Get_Mutatation_Column_Value(ExecuteRulesRequest Request, RuleMaster Rule, ref string O_strResult, IFINIQDBAccess oCon)
        {
            //--if user done any mutation defined by user then Rule sheet should pick up those mutation
            List<IDbDataParameter> oColParams = null;
            try
            {
                strSQL = new StringBuilder();
                oColParams = new List<IDbDataParameter>();
                strSQL.Append("Select UML_New_value");
                strSQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Mutuation_Ladder with(Nolock)");
                // Only the date parts are compared, so a mutation's time of day does not affect
                // the match.
                strSQL.AppendLine(" where convert(Date,UML_Mutution_Date)=convert(Date,@Date)");
                strSQL.AppendLine(" and UML_UDF_Field=@Column");
                strSQL.AppendLine(" and UML_Active_YN='Y'");
                strSQL.AppendLine(" and UML_NM_ID=@ProductId");

                // Here PelroRioDate is applied to RS_Schedule_Date directly, and its result is
                // then converted to text.
                oColParams.Add(oCon.GetINParameter("@Date", Core_Date.PelroRioDate(Rule.RS_Schedule_Date).ToString(), DbType.String));
                oColParams.Add(oCon.GetINParameter("@Column", Rule.UA_Field_Name, DbType.String));
                oColParams.Add(oCon.GetINParameter("@ProductId", Rule.Note_Master_ID.ToString(), DbType.String));

                try
                {
                    DataTable dt = oCon.GetDataTable(strSQL.ToString(), oColParams.ToArray());
                    if (dt.Rows.Count > 0)
                    {
                        // When several active mutations match, only the first row returned is
                        // used.
                        if (!String.IsNullOrEmpty(dt.Rows[0]["UML_New_value"].ToString()))
                        {
                            // The value is upper-cased before this test, so any casing of
                            // "formula" marks it as an expression. For example, "Formula A+B"
                            // becomes " A+B" and is evaluated against the template row.
                            if (dt.Rows[0]["UML_New_value"].ToString().ToUpper().Contains("FORMULA"))
                            {
                                string Formula = "";
                                Formula = dt.Rows[0]["UML_New_value"].ToString().ToUpper().Replace("FORMULA", "");
                                dt = null;

                                strSQL = new StringBuilder();
                                // The expression is placed into the SELECT as written, and its
                                // result is read under the alias UML_New_value, so both branches
                                // are read by the same line below.
                                strSQL.Append("Select ").Append(Formula).AppendLine(" as [UML_New_value]");
                                strSQL.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" with(Nolock)");
                                strSQL.AppendLine(" where Sr_No=@SrNo");
                                // @SrNo is added to the list that already holds @Date, @Column and
                                // @ProductId, so those are sent again although this query uses
                                // only @SrNo.
                                oColParams.Add(oCon.GetINParameter("@SrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                                dt = oCon.GetDataTable(strSQL.ToString(), oColParams.ToArray());
                            }
                            // After a formula query, dt holds the new result, and its first row
                            // replaces the raw mutation text.
                            O_strResult = dt.Rows[0]["UML_New_value"].ToString();
                        }
                        else
                        {
                            O_strResult = "";
                        }
                    }
                    else
                    {
                        O_strResult = "";
                    }
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    return false;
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
                oColParams = null;
            }
        }

        /// <summary>
        /// Returns true when there is nothing to run or the basket functions finish. When any query
        /// or the basket call throws, it logs the error, sets Rule.RM_Fail_Status and returns
        /// false.
        /// </summary>
        private Boolean ProcessBasketRules(ExecuteRulesRequest Request, RuleMaster Rule, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> oColParams = null;
            try
            {
                strSQL = null;
                oColParams = null;

                strSQL = new StringBuilder();
                oColParams = new List<IDbDataParameter>();

                // The BAFD columns are aliased to the UFD names that ExecuteBasketFunctions reads.
                // The * keeps BAFD_Target_Field, which that method uses as the column to write
                // back.
                strSQL.AppendLine("select BAFD_DB_Name UFD_DB_Name,BAFD_Function_Type UFD_Function_Type,BAFD_CSV_Input UFD_CSV_Input,BAFD_Class_Name UFD_Class_Name,BAFD_Function_Name UFD_Function_Name,* from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Function_Definition with(Nolock)");
                strSQL.AppendLine(" where BAFD_Template_ID = @TemplateID");
                // Both sides are upper-cased, so the mode text matches in any casing.
                strSQL.AppendLine(" and Upper(BAFD_Mode)=Upper('Rule Engine')");
                strSQL.AppendLine(" and BAFD_Active_YN='Y'");
                oColParams.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));

                //--Get Array Function from Basket_Array_Function_Definition
                try
                {
                    DataTable dt = oCon.GetDataTable(strSQL.ToString(), oColParams.ToArray());
                    // With no active definitions for the template, no more queries run and true is
                    // returned.
                    if (dt.Rows.Count > 0)
                    {
                        strSQL = null;
                        oColParams = null;
                        strSQL = new StringBuilder();
                        oColParams = new List<IDbDataParameter>();

                        // The note's template row is loaded here and passed on as the source of
                        // named function inputs.
                        strSQL.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" with(Nolock)");
                        strSQL.AppendLine(" WHERE Template_ID = @Template_ID");
                        strSQL.AppendLine(" AND Sr_No = @Template_Sr_No");

                        oColParams.Add(oCon.GetINParameter("@Template_ID", Rule.UA_Template_ID.ToString(), DbType.String));
                        oColParams.Add(oCon.GetINParameter("@Template_Sr_No", Rule.Template_Sr_No.ToString(), DbType.String));

                        DataTable dtUDFDetails;

                        try
                        {
                            // A failure to load the template row stops the method before the
                            // basket entries are read.
                            dtUDFDetails = oCon.GetDataTable(strSQL.ToString(), oColParams.ToArray());
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            Rule.RM_Fail_Status = true;
                            return false;
                        }

                        strSQL = null;
                        oColParams = null;
                        strSQL = new StringBuilder();
                        oColParams = new List<IDbDataParameter>();

                        // Every basket entry of the note is loaded with all its columns.
                        // ExecuteBasketFunctions sends this whole table as XML as the first
                        // argument of each function.
                        strSQL.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Basket_Array_Entry with(Nolock)");
                        strSQL.AppendLine(" WHERE BAE_NM_ID=@NoteMasterID");

                        oColParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                        try
                        {
                            DataTable dtNotesBasketDeals = oCon.GetDataTable(strSQL.ToString(), oColParams.ToArray());
                            // A note with no basket entries runs no functions and still returns
                            // true.
                            if (dtNotesBasketDeals.Rows.Count > 0)
                            {
                                // The returned string is not used here. The useful result is the
                                // UPDATE of each function's target field, which
                                // ExecuteBasketFunctions performs itself.
                                ExecuteBasketFunctions(Request, Rule, dt, dtNotesBasketDeals, dtUDFDetails, Rule.Note_Master_ID.ToString(), Rule.UA_Template_ID.ToString(), Rule.Template_Sr_No.ToString());
                            }
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            Rule.RM_Fail_Status = true;
                            return false;
                        }
                    }
                    // Reached both when functions ran and when there was nothing to run.
                    return true;
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    Rule.RM_Fail_Status = true;
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // strSQL is cleared on every exit, as in the other two methods.
                strSQL = null;
                oColParams = null;
            }
        }
    }
}
