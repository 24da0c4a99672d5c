/*
 * Evaluates one template-level or corporate-action rule for a single template record, writes the
 * result into the target column, logs it to Rule_UDF_History and copies it to an optional
 * intersection field. When the rule has a schedule, the value comes from one of three places: a
 * Rule_Schedule formula, the configured UCP functions through ExecuteFunctions, or
 * DB_Get_Mutatation_Column_Value. If all three give an empty string, the column is set from the
 * rule's CASE conditions instead. Each SQL statement is built in the shared strSQL builder, which
 * is reset before every step and cleared in the finally block. A failure while deriving the value
 * returns false, while a failed update, history insert or intersection copy only sets
 * Rule.RM_Fail_Status and processing continues.
 */
using PelroRio.DataContracts.RuleEngine;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Claims;
using System.Text;
using PelroRio.NDLib.Core.Com;
namespace PelroRio.Services.RuleEngine.DB_Provider
{
    internal partial class DBRuleEngineExecute
    {
        /// <summary>
        /// Returns false only when the result cannot be derived: a Rule_Schedule read or function
        /// lookup throws. Every later database failure is logged with the note master ID, rule ID
        /// and description, flags Rule.RM_Fail_Status, and still lets the method reach its final
        /// return true. Callers therefore have to read RM_Fail_Status as well as the return value.
        /// Errors outside the inner try blocks, such as the intersection read, are rethrown to the
        /// caller.
        /// </summary>
        private bool ProcessTemplateRules(ExecuteRulesRequest Request, RuleMaster Rule, RuleDetails[] RuleDetailSet, IFINIQDBAccess oCon)
        {
            // Declared outside the try block so the finally block can reach it and clear it.
            List<IDbDataParameter> arList = null;
            try
            {
                // Holds the derived value; an empty string here means "use the rule's CASE
                // conditions" in the update steps below.
                string sResult = "";
                // A non-zero schedule ID is the only case where a value is computed and written to
                // the target column. A rule with RS_ID 0 skips straight to the type check and
                // history insert, which then record the column's current value.
                if (Rule.RS_ID.ToString() != "0" )
                {
                    // A formula that mentions RS. columns is evaluated as a select list against
                    // the rule's own Rule_Schedule row. The check is case-insensitive because the
                    // formula is upper-cased first.
                    if (Rule.RM_Formula.ToUpper().Contains("RS."))
                    {
                        strSQL = null;
                        arList = null;

                        strSQL = new StringBuilder();
                        arList = new List<IDbDataParameter>();

                        // The formula text is placed into the select list as it stands, so it must
                        // be a valid SQL expression over the RS alias. Only the schedule ID is
                        // passed as a parameter.
                        strSQL.AppendLine("select ").Append(Rule.RM_Formula)
                            .Append(" from ").Append(PELRORIO_DBN.Instance().CommonDBName)
                            .Append("..Rule_Schedule RS with(Nolock)");
                        strSQL.AppendLine(" where RS_ID = @RS_ID");
                        arList.Add(oCon.GetINParameter("@RS_ID", Rule.RS_ID.ToString(), DbType.String));
                        try
                        {
                            // Takes the first column of the first row. If the schedule row is
                            // missing, Rows[0] throws, and the catch below marks the rule failed
                            // and stops processing.
                            sResult = oCon.GetDataTable(strSQL.ToString(), arList.ToArray()).Rows[0][0].ToString();
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            Rule.RM_Fail_Status = true;
                            return false;
                        }

                    }
                    else
                    {

                        strSQL = null;
                        arList = null;

                        strSQL = new StringBuilder();
                        arList = new List<IDbDataParameter>();

                        // Looks up the active function definitions registered in 'Rule Engine'
                        // mode for this template and target field. If none are found, sResult
                        // stays empty and the value is derived further down.
                        strSQL.AppendLine("select * from ").Append(PELRORIO_DBN.Instance().CommonDBName)
                        .Append("..UCP_Function_Definition with(Nolock)");
                        strSQL.AppendLine(" where UFD_Template_ID = @TemplateID");
                        strSQL.AppendLine(" and Upper(UFD_Mode)=Upper('Rule Engine')");
                        strSQL.AppendLine(" and UFD_Target_Field=@Target_Field ");
                        strSQL.AppendLine(" and UFD_Active_YN='Y'");
                        arList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                        // The target field is matched without its UDF. prefix. For example,
                        // "UDF.Coupon_Rate" is searched as "Coupon_Rate".
                        arList.Add(oCon.GetINParameter("@Target_Field", Rule.UA_Field_Name.Replace("UDF.", "").ToString(), DbType.String));
                        try
                        {
                            DataTable oFunctions = oCon.GetDataTable(strSQL.ToString(), arList.ToArray());
                            if (oFunctions.Rows.Count > 0)
                            {
                                strSQL = null;
                                arList = null;

                                strSQL = new StringBuilder();
                                arList = new List<IDbDataParameter>();
                                strSQL.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName)
                                    .Append(".")
                                    .Append(Rule.RM_AppUser).Append(".")
                                    .Append(Rule.Template_Code)
                                    .AppendLine(" with(Nolock)");
                                strSQL.AppendLine(" WHERE Template_ID = @Template_ID");
                                strSQL.AppendLine(" AND Sr_No = @Template_Sr_No");
                                arList.Add(oCon.GetINParameter("@Template_ID", Rule.UA_Template_ID.ToString(), DbType.String));
                                arList.Add(oCon.GetINParameter("@Template_Sr_No", Rule.Template_Sr_No.ToString(), DbType.String));
                                try
                                {
                                    DataTable source = null;
                                    // ExecuteFunctions receives the function definition rows
                                    // together with the note master ID, template ID and template
                                    // serial number, and its return value becomes the rule result.
                                    sResult = ExecuteFunctions(Rule, Request, oFunctions, source, Rule.Note_Master_ID.ToString(), Rule.UA_Template_ID.ToString(), Rule.Template_Sr_No.ToString());
                                }
                                catch (Exception ex)
                                {
                                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                    Rule.RM_Fail_Status = true;
                                    return false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            Rule.RM_Fail_Status = true;
                            return false;
                        }
                    }

                    // An empty result from either branch, or a rule whose functions were not
                    // found, gets one more chance from DB_Get_Mutatation_Column_Value, which can
                    // fill sResult through the ref argument.
                    if (sResult.Equals(""))
                    {
                        DB_Get_Mutatation_Column_Value(Request, Rule, ref sResult, oCon);
                    }

                    if (Rule.RM_Rule_Level == "TEMPLATE")
                    {
                        strSQL = null;
                        arList = null;

                        strSQL = new StringBuilder();
                        arList = new List<IDbDataParameter>();

                        // Uses UPDATE with an alias and a FROM clause, so the alias UDF refers to
                        // the template table named in the FROM clause below.
                        strSQL.Append("UPDATE UDF ");
                        if (!sResult.Equals(""))
                        {
                            // With a computed value, the target column is set through the @Result
                            // parameter. UA_Field_Name is written as it stands and normally
                            // carries the UDF. alias.
                            strSQL.Append(" SET ").Append(Rule.UA_Field_Name).Append(" = @Result");
                            arList.Add(oCon.GetINParameter("@Result", sResult, DbType.String));
                        }
                        else
                        {
                            // The never-true first branch lets every detail row be appended
                            // uniformly as " WHEN ... THEN ...". The condition and result texts
                            // are inserted as raw SQL. With no details and no otherwise text, the
                            // expression reduces to CASE WHEN 1=2 THEN 'Not Possible' END, which
                            // sets the column to NULL.
                            strSQL.Append(" SET ").Append(Rule.UA_Field_Name).AppendLine(" = Case  WHEN 1=2 THEN 'Not Possible'");
                            if (RuleDetailSet != null)
                            {
                                foreach (RuleDetails info in RuleDetailSet)
                                {
                                    strSQL.Append(" WHEN ").Append(info.RD_Condition_Text).Append(" THEN ").AppendLine(info.RD_Result_Text);
                                }
                            }

                            if (!string.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                            {
                                strSQL.Append(" ELSE ").AppendLine(Rule.RM_Otherwise_Text);
                            }
                            strSQL.AppendLine(" END ");
                        }

                        // The template table lives in the common database under the rule's
                        // app-user schema. For example, CommonDB.appuser.TemplateCode is aliased
                        // as UDF with a row lock for the update.
                        strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".")
                            .Append(Rule.Template_Code).AppendLine(" UDF WITH(ROWLOCK) ");

                        // When the login's product setting is on, Note_Master is added as a comma
                        // join. The two extra predicates below then restrict the update to
                        // template rows that have a matching note master record; without one,
                        // nothing is updated.
                        if ( GlobalInternalMethods.UseProductInTemplateRules(Request.LoginID))
                        {
                            strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM with(nolock)");
                        }


                        strSQL.Append(" WHERE UDF.Template_ID = @TemplateID");
                        strSQL.Append(" AND UDF.Sr_No = @TemplateSrNo");

                        if (GlobalInternalMethods.UseProductInTemplateRules(Request.LoginID))
                        {
                            strSQL.Append(" AND UDF.Template_ID = NM.Template_ID ");
                            strSQL.Append(" AND UDF.Sr_No = NM.Template_Sr_No ");
                        }


                        arList.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                        arList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));

                        try
                        {
                            // A failure here is logged together with the generated SQL at debug
                            // level and flags the rule. It does not stop the history insert that
                            // follows.
                            oCon.ExecuteSQL(strSQL.ToString(), arList.ToArray());
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                            Rule.RM_Fail_Status = true;
                        }
                    }

                    // Corporate-action rules can target a column in the template table,
                    // Note_Master or Note_Deals. The alias prefix of UA_Field_Name picks the
                    // updated alias; for example, "NM.Status" produces UPDATE NM.
                    if (Rule.RM_Rule_Level == "CORPACTION")
                    {
                        strSQL = null;
                        arList = null;

                        strSQL = new StringBuilder();
                        arList = new List<IDbDataParameter>();

                        if (Rule.UA_Field_Name.ToUpper().Contains("UDF."))
                        {
                            strSQL.Append(" UPDATE UDF ");
                        }
                        else if (Rule.UA_Field_Name.ToUpper().Contains("NM."))
                        {
                            strSQL.Append("UPDATE NM ");
                        }
                        else if (Rule.UA_Field_Name.ToUpper().Contains("ND."))
                        {
                            strSQL.Append("UPDATE ND ");
                        }


                        // The SET clause is built exactly as in the TEMPLATE branch: either the
                        // parameter value or the CASE built from the detail rows and otherwise
                        // text.
                        if (!sResult.Equals(""))
                        {
                            strSQL.Append(" SET ").Append(Rule.UA_Field_Name).Append(" = @Result");
                            arList.Add(oCon.GetINParameter("@Result", sResult, DbType.String));
                        }
                        else
                        {
                            strSQL.Append(" SET ").Append(Rule.UA_Field_Name).AppendLine(" = Case  WHEN 1=2 THEN 'Not Possible'");
                            if (RuleDetailSet != null)
                            {
                                foreach (RuleDetails info in RuleDetailSet)
                                {
                                    strSQL.Append(" WHEN ").Append(info.RD_Condition_Text).Append(" THEN ").AppendLine(info.RD_Result_Text);
                                }
                            }

                            if (!string.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                            {
                                strSQL.Append(" ELSE ").AppendLine(Rule.RM_Otherwise_Text);
                            }
                            strSQL.AppendLine(" END ");
                        }

                        // The table that owns the target column is listed first with ROWLOCK and
                        // the other two are read with NOLOCK. All three are always joined, so the
                        // update touches a row only when template, note master and deal records
                        // all match.
                        if (Rule.UA_Field_Name.ToUpper().Contains("UDF."))
                        {
                            strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF With(Rowlock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM  With(Nolock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND  With(Nolock)");
                        }
                        else if (Rule.UA_Field_Name.ToUpper().Contains("NM."))
                        {
                            strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM  With(Rowlock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF With(Nolock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND  With(Nolock)");
                        }
                        else if (Rule.UA_Field_Name.ToUpper().Contains("ND."))
                        {
                            strSQL.AppendLine(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND  With(Rowlock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF  With(Nolock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM  With(Nolock)");
                        }
                        // The join chain runs template row → Note_Master by template ID and serial
                        // number → Note_Deals by note master ID. A note master with several deal
                        // rows can therefore match the updated row more than once.
                        strSQL.AppendLine(" WHERE UDF.Template_ID =  @TemplateID ");
                        strSQL.AppendLine(" AND UDF.Sr_No = @TemplateSrNo ");
                        strSQL.AppendLine(" AND UDF.Template_ID = NM.Template_ID ");
                        strSQL.AppendLine(" AND UDF.Sr_No = NM.Template_Sr_No ");
                        strSQL.AppendLine(" AND NM.Note_Master_Id=ND.Note_Master_Id ");

                        arList.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                        arList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));

                        try
                        {
                            oCon.ExecuteSQL(strSQL.ToString(), arList.ToArray());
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

                // Only the prefix is tested, case-insensitively. So "nd.Field" also skips the
                // history and intersection steps.
                if (Rule.UA_Field_Name.ToUpper().Contains("ND."))
                {
                    // Note_Deals fields keep the status set by the update above.
                }
                else
                {
                    strSQL = null;
                    arList = null;

                    strSQL = new StringBuilder();
                    arList = new List<IDbDataParameter>();
                    // The flags decide how the history row stores the value: a date is stored as
                    // it stands, a number is converted to decimal, and anything else is stored as
                    // text. The date check wins when both flags could be true.
                    bool bDate = false;
                    bool bNumber = false;
                    strSQL.AppendLine(" SELECT ");
                    // The type check reads the template table without an alias, so the UDF. prefix
                    // is stripped from the field name. ISDATE gives 1 when SQL Server can parse
                    // the value as a date.
                    strSQL.AppendLine("  case when ISDATE(").Append(Rule.UA_Field_Name.Replace("UDF.", "")).AppendLine(")= 1 then 'Y' else 'N' end  [DATECOL]");
                    // Minus signs and commas are removed before ISNUMERIC. For example,
                    // '-1,250.50' becomes '1250.50' and yields NUMCOL 'Y'.
                    strSQL.AppendLine("  ,case when ISNUMERIC(replace(replace(").Append(Rule.UA_Field_Name.Replace("UDF.", "")).AppendLine(",'-',''),',',''))= 1 then 'Y' else 'N' end  [NUMCOL]");
                    strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" WITH(NOLOCK)");
                    strSQL.AppendLine(" WHERE Template_ID = @TemplateID");
                    strSQL.AppendLine(" AND Sr_No = @TemplateSrNo");

                    arList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                    arList.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));

                    try
                    {
                        DataTable oResult = oCon.GetDataTable(strSQL.ToString(), arList.ToArray());

                        // With no matching row, or a failed query, both flags stay false and the
                        // value is recorded as text.
                        if (oResult.Rows.Count > 0)
                        {
                            if (oResult.Rows[0][0].ToString() == "Y")
                            {
                                bDate = true;
                            }
                            else if (oResult.Rows[0][1].ToString() == "Y")
                            {
                                bNumber = true;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                        oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                        oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                        Rule.RM_Fail_Status = true;
                    }

                    strSQL = null;
                    arList = null;

                    strSQL = new StringBuilder();
                    arList = new List<IDbDataParameter>();

                    // The history row is built by INSERT ... SELECT from the same tables the
                    // update used. It therefore records the column value as it is after the
                    // update, not sResult.
                    strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_UDF_History ");
                    strSQL.AppendLine(" (RUH_Rule_Level, RUH_Link_No, RUH_UDF_Sr_No, RUH_Schedule_ID, RUH_Target_Field, RUH_Rule_Result, RUH_Payment_YN, RUH_Active_YN, ");
                    strSQL.AppendLine(" RUH_Misc1, RUH_Misc2, RUH_Misc3,");
                    strSQL.AppendLine(" Created_By , Created_At, RUH_Action_Class, ");
                    strSQL.AppendLine(" RUH_Payment_Type, RUH_Asset, RUH_Formula, ");
                    strSQL.AppendLine(" RUH_Schedule_Date, RUH_Value_Date, RUH_Status1, RUH_Status2, RUH_Status3)");
                    strSQL.AppendLine(" SELECT ");
                    strSQL.AppendLine(" 'TEMPLATE' As RH_Rule_Level,UDF.Template_ID As RH_Link_No, Sr_No RH_UDF_Sr_No");
                    // The schedule ID is written as a quoted literal, so it reaches the history as
                    // text. A rule without a schedule records '0'.
                    strSQL.Append(",'").Append(Rule.RS_ID.ToString()).AppendLine("' As RH_Schedule_ID ");
                    strSQL.Append(", @TargetField").AppendLine(" As RH_Target_Field ");
                    if (bDate == true)
                    {
                        // A date value is copied without conversion or alias.
                        strSQL.Append(",").Append(Rule.UA_Field_Name).Append("");
                    }
                    else if (bNumber == true && !Rule.UA_Field_Name.ToUpper().Contains("STRING") &&  !Rule.UA_Field_Name.ToUpper().Contains("CSV") ) 
                    {
                        // Only commas are stripped before the conversion, so '1,250.50' is stored
                        // as 1250.5000 with four decimal places. A leading minus sign stays in
                        // place and converts normally.
                        strSQL.Append(", Convert(DECIMAL(25,4),replace(").Append(Rule.UA_Field_Name).AppendLine(",',','')) As RH_Rule_Result ");
                    }
                    else
                    {
                        strSQL.Append(", ").Append(Rule.UA_Field_Name).AppendLine("  As RH_Rule_Result ");
                    }

                    // The history entry is marked active only for scheduled rules, matching the
                    // earlier branch that wrote a new value only when RS_ID is non-zero.
                    if (Rule.RS_ID.ToString() != "0")
                    {
                        strSQL.AppendLine(", @PaymentYN As RH_Payment_YN, 'Y' RH_Active_YN ");
                    }
                    else
                    {
                        strSQL.AppendLine(", @PaymentYN As RH_Payment_YN, 'N' RH_Active_YN ");
                    }
                    strSQL.Append(",").Append(" @OldNewFlag RH_Misc1, '' RH_Misc2, '' RH_Misc3");
                    strSQL.AppendLine(", @LoginID As Created_By, GETDATE() As Created_At");
                    strSQL.AppendLine(", @ActionClass As RUH_Action_Class");
                    strSQL.AppendLine(", '' As RUH_Payment_Type, '' As RUH_Asset, '' As RUH_Formula ");
                    strSQL.AppendLine(", @ScheduleDate");
                    strSQL.AppendLine(", @ValueDate");
                    strSQL.AppendLine(", NULL As RUH_Status1, NULL As RUH_Status2, NULL As RUH_Status3 ");
                    // The FROM clause repeats the same table choice as the update step, so the
                    // select reads the row that was just written. TEMPLATE level reads the
                    // template table alone; CORPACTION level joins all three tables.
                    if (Rule.RM_Rule_Level == "TEMPLATE")
                    {
                        strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF WITH(NOLOCK)");
                        strSQL.AppendLine(" WHERE Template_ID = @TemplateID");
                        strSQL.AppendLine(" AND Sr_No = @TemplateSrNo");
                    }
                    else if (Rule.RM_Rule_Level == "CORPACTION")
                    {
                        if (Rule.UA_Field_Name.ToUpper().Contains("UDF."))
                        {
                            strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF With(Rowlock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM  With(Nolock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND  With(Nolock)");
                        }
                        else if (Rule.UA_Field_Name.ToUpper().Contains("NM."))
                        {
                            strSQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM  With(Rowlock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF With(Nolock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND  With(Nolock)");
                        }
                        else if (Rule.UA_Field_Name.ToUpper().Contains("ND."))
                        {
                            strSQL.AppendLine(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND  With(Rowlock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF  With(Nolock)");
                            strSQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM  With(Nolock)");
                        }

                        strSQL.AppendLine(" WHERE UDF.Template_ID =  @TemplateID ");
                        strSQL.AppendLine(" AND UDF.Sr_No = @TemplateSrNo ");
                        strSQL.AppendLine(" AND UDF.Template_ID = NM.Template_ID ");
                        strSQL.AppendLine(" AND UDF.Sr_No = NM.Template_Sr_No ");
                        strSQL.AppendLine(" AND NM.Note_Master_Id=ND.Note_Master_Id ");
                    }

                    arList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                    arList.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                    // The target field is stored with its alias prefix intact, for example
                    // "UDF.Coupon_Rate", while the value column uses the same text as a column
                    // reference.
                    arList.Add(oCon.GetINParameter("@TargetField", Rule.UA_Field_Name, DbType.String));
                    arList.Add(oCon.GetINParameter("@PaymentYN", Rule.RM_Payment_YN, DbType.String));
                    arList.Add(oCon.GetINParameter("@OldNewFlag", Rule.RM_Old_New_Flag, DbType.String));
                    arList.Add(oCon.GetINParameter("@LoginID", Request.LoginID, DbType.String));
                    arList.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class, DbType.String));
                    // Both schedule dates are converted to strings by Core_Date.PelroRioDate and
                    // passed as string parameters. SQL Server converts them when they are inserted
                    // into the date columns.
                    arList.Add(oCon.GetINParameter("@ScheduleDate", Core_Date.PelroRioDate(Rule.RS_Schedule_Date.ToString()), DbType.String));
                    arList.Add(oCon.GetINParameter("@ValueDate", Core_Date.PelroRioDate(Rule.RS_Schedule_PreDate.ToString()), DbType.String));

                    try
                    {
                        oCon.ExecuteSQL(strSQL.ToString(), arList.ToArray());
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                        oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                        oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                        Rule.RM_Fail_Status = true;
                    }

                    // An intersection field receives a copy of the target column's value after the
                    // rule has run. It is skipped when the field is null or empty.
                    if (!string.IsNullOrEmpty(Rule.UDF_Intersection_Field))
                    {
                        strSQL = null;
                        arList = null;

                        strSQL = new StringBuilder();
                        arList = new List<IDbDataParameter>();
                        DataTable oFields = null;

                        // Reads the updated target value back with its UDF alias. This select has
                        // no try block of its own, so a failure here propagates through the outer
                        // catch to the caller.
                        strSQL.Append(" Select ").Append(Rule.UA_Field_Name).Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".")
                            .Append(Rule.Template_Code).AppendLine(" UDF WITH(NOLOCK)");
                        strSQL.Append(" WHERE Template_ID = @TemplateID");
                        strSQL.Append(" AND Sr_No = @TemplateSrNo");

                        arList.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                        arList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));

                        oFields = oCon.GetDataTable(strSQL.ToString(), arList.ToArray());

                        // If no template row exists, nothing is copied.
                        if (oFields.Rows.Count > 0)
                        {
                            strSQL = null;
                            arList = null;

                            strSQL = new StringBuilder();
                            arList = new List<IDbDataParameter>();

                            // The prefix test here is case-sensitive, unlike the earlier checks.
                            // An intersection field with neither "UDF." nor "NM." produces no
                            // UPDATE statement.
                            if (Rule.UDF_Intersection_Field.Contains("UDF."))
                            {
                                // This update addresses the template table directly without an
                                // alias, so the UDF. prefix is removed from the column name.
                                strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".")
                                    .Append(Rule.Template_Code).AppendLine(" WITH(ROWLOCK)");
                                strSQL.Append(" SET ").Append(Rule.UDF_Intersection_Field.Replace("UDF.", "")
                                    ).Append(" = @FieldValue");
                                strSQL.Append(" WHERE Template_ID = @TemplateID");
                                strSQL.Append(" AND Sr_No = @TemplateSrNo");
                            }
                            else if (Rule.UDF_Intersection_Field.Contains("NM."))
                            {
                                // Note_Master rows are matched by their template ID and template
                                // serial number, and the NM. prefix stays because the alias is
                                // declared in the FROM clause.
                                strSQL.Append(" UPDATE NM ");
                                strSQL.Append(" SET ").Append(Rule.UDF_Intersection_Field).Append(" = @FieldValue");
                                strSQL.Append(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM WITH(ROWLOCK)");
                                strSQL.Append(" WHERE NM.Template_ID = @TemplateID");
                                strSQL.Append(" AND NM.Template_Sr_No = @TemplateSrNo");
                            }

                            arList.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                            arList.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                            // The copied value is taken as text from the first row's only column.
                            // A NULL in that column arrives here as an empty string.
                            arList.Add(oCon.GetINParameter("@FieldValue", oFields.Rows[0][0].ToString(), DbType.String));

                            try
                            {
                                oCon.ExecuteSQL(strSQL.ToString(), arList.ToArray());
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

                // Reached even when an update, history insert or intersection copy failed. Those
                // failures show up only in Rule.RM_Fail_Status.
                return true;

            }
            catch (Exception)
            {

                // Rethrows without wrapping, so the original stack trace reaches the caller.
                throw;
            }
            finally
            {
                // strSQL is a member shared across the partial class. Clearing it keeps the text
                // of this rule from carrying over into the next statement built on the same
                // instance.
                strSQL = null;
                arList = null;
            }
        }
    }
}
