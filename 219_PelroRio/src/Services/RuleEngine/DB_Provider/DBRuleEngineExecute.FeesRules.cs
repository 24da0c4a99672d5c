/*
 * Generates fee transactions for one fee rule on a note master by building and running a chain of
 * SQL statements through the supplied IFINIQDBAccess connection. ProcessFeesRules first
 * deactivates the active Fee_Transaction_Master rows for the rule's schedule and note master. It
 * then looks up the rule's UDF link field and the single Rule Engine function definition for the
 * action class. For each note deal row whose customer type fits the rule, it calls that function
 * to get a serial number, may check a terminal-queue token, fetches a docgen remark and inserts a
 * fee row whose amounts come from CASE expressions built from the rule details. The inserted
 * amounts are then rounded and may be written back to a UDF column and logged in Rule_UDF_History.
 * Most failures are logged and recorded in Rule.RM_Fail_Status while processing goes on, and
 * strSQL is class-level state that each step replaces and the finally block clears.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections;

using PelroRio.SVCLib.Core.DB;

using PelroRio.DataContracts.Common;
using PelroRio.DataContracts.RuleEngine;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts;

namespace PelroRio.Services.RuleEngine.DB_Provider
{
    internal partial class DBRuleEngineExecute
    {
        #region ExecuteFeesRules
        /// <summary>
        /// Method to process the Fees Rules
        /// </summary>
        /// <returns>Bool Value Indicating Success / Failure</returns>
        private bool ProcessFeesRules(ExecuteRulesRequest Request, RuleMaster Rule, RuleDetails[] RuleDetailSet, IFINIQDBAccess oCon)
        {

            // oParams is rebuilt for every statement because the same parameter names, such as
            // @NoteMasterID and @ScheduleID, are reused across queries; each step starts a fresh
            // list instead of adding to the previous one.
            List<IDbDataParameter> oParams = null;
            // Holds UFD_Template_ID from the Rule Engine function definition; it stays 0 unless
            // exactly one definition row is found, and it later feeds the token check, the docgen
            // lookup and the FTM_UDF_Note_Master_Id subquery.
            long l_Fee_Template_ID = 0;
            // Declared outside the deal loop and written into FTM_Docgen_Remark of each inserted
            // fee row; it stays empty when no docgen function or remark is found.
            string strFTM_Docgen_Remark = string.Empty;

            // These four builders hold the CASE expressions for payment type, asset, the formula
            // formatted as text, and the raw formula; they are recreated for each matching deal
            // row so the branches of one deal never carry into the next.
            StringBuilder strVarPaymentType = new StringBuilder();
            StringBuilder strVarAsset = new StringBuilder();
            StringBuilder strVarFormula = new StringBuilder();
            StringBuilder strVarFormula1 = new StringBuilder();

            try
            {
                // strSQL is not declared in this method, so it is class-level state of the partial
                // class; every step assigns a new builder to it and the finally block sets it to
                // null.
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                string strALLDescription = null;

                //To clear the fee transaction master , so that new fee records can be entered.
                //Existing fee transactions are inactivated.
                strSQL.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Fee_Transaction_Master  WITH(ROWLOCK)");
                // Rows are deactivated instead of deleted, and only rows already active for this
                // schedule and note master are touched, so rerunning the rule replaces the live
                // set while the old rows stay in the table.
                strSQL.Append(" SET FTM_Active_YN = 'N'");
                strSQL.Append(" WHERE  FTM_Active_YN = 'Y'");
                strSQL.Append(" AND FTM_RS_ID = @ScheduleID");
                strSQL.Append(" AND FTM_Note_Master_ID = @NoteMasterID");

                oParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                // A failure here is logged and marks the rule as failed, but processing goes on,
                // so new fee rows can still be inserted while the older active rows for the same
                // schedule remain active.
                try
                {
                    oCon.ExecuteSQL(strSQL.ToString(), oParams.ToArray());
                }
                catch (Exception ex)
                {
                    // The message names the note master, the rule id and the description; the SQL
                    // text itself goes only to the debug log.
                    oLogger.LogInformationMessage("Fee Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    oLogger.LogDebugMessage("SQL: " + strSQL.ToString());
                    Rule.RM_Fail_Status = true;
                }

                strSQL = null;
                oParams = null;


                //query to get the fee rule level udf fields
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                // Reads the UDF field name linked to this rule; the value later sits inside an IN
                // (...) list that chooses which rules' fee amounts are summed into
                // ND1.Rule_Result.
                strSQL.Append("select UA_Field_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Attributes UA with(Nolock) where UA_Note_Master_ID = @NoteMasterID and UA_link_id = @Rule_Id");

                // In this query @Rule_Id carries the schedule id RS_ID and is compared with
                // UA_link_id.
                oParams.Add(oCon.GetINParameter("@Rule_Id", Rule.RS_ID.ToString(), DbType.String));
                oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                try
                {
                    DataTable dtFeeGetSetting = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                    // Exactly one row is required; with zero or several matches the list falls
                    // back to the SQL literal '' so that IN ('') stays valid and matches only
                    // rules whose description is empty.
                    if (dtFeeGetSetting.Rows.Count == 1)
                    {
                        // The field value is placed verbatim into the IN clause, so it must
                        // already be SQL list text, for example 'Fee A','Fee B'.
                        strALLDescription = dtFeeGetSetting.Rows[0]["UA_Field_Name"].ToString();
                    }
                    else
                    {
                        strALLDescription = "''";
                    }
                }
                catch (Exception ex)
                {
                    // Unlike the deactivation step, a failure here ends the method with false
                    // before any fee row is inserted.
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    Rule.RM_Fail_Status = true;
                    return false;
                }

                strSQL = null;
                oParams = null;

                //Get the Fee Template ID based on the action class from rule
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                //Query to get from UFD_TAble based on Template Code i.e Action class
                strSQL.AppendLine("SELECT UFD_Function_Name,UFD_CSV_Input,UFD_Reference_Object_CSV,UFD_Template_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Function_Definition  WITH(NOLOCK)");
                strSQL.AppendLine(" WHERE UFD_Template_ID = (SELECT Template_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master WITH(NOLOCK) WHERE Template_Code = @TemplateCode)");
                // Only active definitions in 'Rule Engine' mode are used, and the mode is compared
                // without regard to case.
                strSQL.AppendLine(" and Upper(UFD_Mode)=Upper('Rule Engine')");
                strSQL.AppendLine(" and UFD_Active_YN='Y'");

                // The action class is the template code whose definition supplies the
                // serial-number function.
                oParams.Add(oCon.GetINParameter("@TemplateCode", Rule.RM_Action_Class.ToString(), DbType.String));
                try
                {
                    DataTable dtTemplateIDFromActionClassTable = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                    // Exactly one definition must match; otherwise nothing is inserted, the miss
                    // is logged in the else branch and the method still returns true without
                    // setting RM_Fail_Status.
                    if (dtTemplateIDFromActionClassTable.Rows.Count == 1)
                    {
                        l_Fee_Template_ID = Convert.ToInt64(dtTemplateIDFromActionClassTable.Rows[0]["UFD_Template_ID"]);

                        //Get the funtion name of action class from UFD Table
                        string sFunctionName = dtTemplateIDFromActionClassTable.Rows[0]["UFD_Function_Name"].ToString();
                        // UFD_CSV_Input lists input column names and UFD_Reference_Object_CSV
                        // lists their source kinds, both separated by '~'; the two lists are read
                        // position by position, so their lengths must agree.
                        string[] inputParamName = dtTemplateIDFromActionClassTable.Rows[0]["UFD_CSV_Input"].ToString().Split(Convert.ToChar("~"));
                        string[] inputParamType = dtTemplateIDFromActionClassTable.Rows[0]["UFD_Reference_Object_CSV"].ToString().Split(Convert.ToChar("~"));

                        string paramColumnName = null;
                        if (inputParamName.Length != inputParamType.Length)
                        {
                            // This exception is caught by the handler of the surrounding try,
                            // which logs it, flags the rule and lets the method return true.
                            throw new Exception("CSV input and CSV reference object do not match.");
                        }
                        // These flags decide which tables the next query lists and joins; the
                        // DEFAULT kind also sets the Note_Master flag because the UDF join
                        // condition uses NM.Template_Id and NM.Template_Sr_No.
                        bool isUDFFieldExists = false;
                        bool isNoteMasterFieldExists = false;
                        bool isRuleMasterFieldExists = false;
                        // The loop skips the first and last pieces, which are the empty strings
                        // around a value that starts and ends with '~'. Example: '~Amt~Ccy~'
                        // splits into '', 'Amt', 'Ccy', ''; with kinds DEFAULT and ND this builds
                        // 'UDF.Amt,ND.Ccy'.
                        for (int c = 1; c < inputParamName.Length - 1; c++)
                        {
                            if (inputParamType[c].ToUpper() == "DEFAULT") //if the input columnn in UFD table is DEFAULT then use UDF column and make sure that the udf table is joined. Use default only where 1:1 relationship from nd to udf with srno will come.
                            {
                                paramColumnName = paramColumnName + "UDF." + inputParamName[c];
                                isUDFFieldExists = true;
                                isNoteMasterFieldExists = true;
                            }
                            else if (inputParamType[c].ToUpper() == "NM") //if the input columnn in UFD table is NM then use NM column and make sure that the NM table is joined. Use NM where 1:many relationship from nd to nm with nmid will come.
                            {
                                paramColumnName = paramColumnName + "NM." + inputParamName[c];
                                // NM columns need Note_Master joined but not the UDF table.
                                isNoteMasterFieldExists = true;
                            }
                            else if (inputParamType[c].ToUpper() == "ND") //if the input columnn in UFD table is ND then use ND column and make sure that the ND table is joined. Use ND where field is coming from ND udf.
                            {
                                paramColumnName = paramColumnName + "ND." + inputParamName[c];
                            }
                            else if (inputParamType[c].ToUpper() == "RULE") //if the input columnn in UFD table is RULE then use RM column and make sure that the RM table is joined. Use Rule where 1:many relationship from nd to rm with rmid i.e schedule id 
                            {
                                // RULE columns need Rule_Master joined, which the next query
                                // narrows to this rule's id.
                                paramColumnName = paramColumnName + "RM." + inputParamName[c];
                                isRuleMasterFieldExists = true;
                            }

                            // The comma is added after each kept piece except the last kept one at
                            // index Length - 2, so the column list has no trailing separator.
                            if (c < inputParamName.Length - 2)
                            {
                                paramColumnName = paramColumnName + ",";
                            }

                        }

                        strSQL = null;
                        oParams = null;


                        //Get the note_Deal_ID,NM srno and UDF params from tables to get the sr no which needs to be passed into function to get the final sr no to process
                        strSQL = new StringBuilder();
                        oParams = new List<IDbDataParameter>();

                        // Note_Deal_Id and Deal_Customer_Type are selected next to the function
                        // inputs; the deal id keys each fee row and the customer type is checked
                        // against the rule's deal type.
                        strSQL.Append("select Note_Deal_Id,ND.Deal_Customer_Type, " + paramColumnName + "  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Deals ND with(Nolock) ");
                        if (isNoteMasterFieldExists)
                        {
                            // Tables are listed with commas and joined through WHERE conditions
                            // added below, each only when its flag is set.
                            strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM with(Nolock) ");
                        }
                        if (isRuleMasterFieldExists)
                        {
                            strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM with(Nolock) ");
                        }
                        if (isUDFFieldExists)
                        {
                            // The UDF table name is built from the common database, the rule's
                            // RM_AppUser as schema and its Template_Code as table.
                            strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF with(Nolock) ");
                        }
                        strSQL.Append(" where ND.Note_master_Id= @NoteMasterID");

                        if (isNoteMasterFieldExists)
                        {
                            strSQL.Append(" AND ND.Note_master_Id=NM.Note_master_Id ");
                        }

                        if (isRuleMasterFieldExists)
                        {
                            // Rule_Master is matched on the note master and narrowed to one rule
                            // by @Rule_Id.
                            strSQL.Append(" AND ND.Note_master_Id=RM.RM_Note_master_Id ");
                            strSQL.Append(" AND RM.RM_Id = @Rule_Id");
                        }

                        if (isUDFFieldExists)
                        {
                            // The UDF row is located through the note master's template id and
                            // template serial number.
                            strSQL.Append(" AND NM.Template_Id=UDF.Template_Id ");
                            strSQL.Append(" AND NM.Template_Sr_No=UDF.SR_No ");
                        }

                        oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                        // Here @Rule_Id is bound to RM_ID to match RM.RM_Id, whereas the earlier
                        // UDF_Attributes query bound the same name to RS_ID.
                        oParams.Add(oCon.GetINParameter("@Rule_Id", Rule.RM_ID.ToString(), DbType.String));
                        try
                        {

                            DataTable dtNMUDFRsult = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                            // Each returned row is one note deal of the note master; when no rows
                            // come back nothing is inserted and the method returns true.
                            if (dtNMUDFRsult.Rows.Count > 0)
                            {
                                for (int i3 = 0; i3 <= dtNMUDFRsult.Rows.Count - 1; i3++)
                                {
                                    // A row is processed when the rule's deal type equals the
                                    // row's Deal_Customer_Type ignoring case, or when the rule's
                                    // deal type is empty. Example: rule 'Buy' with row 'BUY'
                                    // passes and with row 'SELL' is skipped; an empty rule deal
                                    // type lets every row pass, including rows whose type is
                                    // empty.
                                    if ((Rule.RM_Deal_Type.ToString() == "" && !(Rule.RM_Deal_Type.ToUpper().ToString() == dtNMUDFRsult.Rows[i3]["Deal_Customer_Type"].ToString().ToUpper().ToString())) || Rule.RM_Deal_Type.ToUpper().ToString() == dtNMUDFRsult.Rows[i3]["Deal_Customer_Type"].ToString().ToUpper().ToString())
                                    {
                                        strVarPaymentType = new StringBuilder();
                                        strVarAsset = new StringBuilder();
                                        strVarFormula = new StringBuilder();
                                        strVarFormula1 = new StringBuilder();


                                        // The alias prefixes are removed so the names match the
                                        // columns of the result table; repeating this on later
                                        // rows changes nothing because the prefixes are already
                                        // gone.
                                        paramColumnName = paramColumnName.ToString().Replace("ND.", "").Replace("RM.", "").Replace("UDF.", "").Replace("NM.", "").ToString();

                                        //store column in one array and pass to the function
                                        string[] param = paramColumnName.ToString().Split(Convert.ToChar(","));
                                        string strParam = "";
                                        for (int i5 = 0; i5 <= param.Length - 1; i5++)
                                        {
                                            // Each value is sent as a quoted SQL literal with
                                            // embedded quotes doubled, so it's becomes 'it''s'; a
                                            // DBNull value becomes ''.
                                            strParam = strParam + "'" + Convert.ToString(dtNMUDFRsult.Rows[i3][param[i5]]).Replace("'", "''") + "'";
                                            if (i5 < param.Length - 1)
                                            {
                                                strParam = strParam + ",";
                                            }
                                        }

                                        strSQL = null;

                                        strSQL = new StringBuilder();
                                        // The function from the definition row is called as a
                                        // scalar in the dbo schema with the literal list built
                                        // above; its result column SrNo is the UDF serial number
                                        // used for this deal's fee row.
                                        strSQL.Append("select dbo." + sFunctionName + "(" + strParam + ") As SrNo");

                                        try
                                        {
                                            DataTable dtGetSrNo = oCon.GetDataTable(strSQL.ToString());
                                            // When fee-level token verification is on for the
                                            // login, the serial number is kept only if a token
                                            // linked to the matching note master sits in the
                                            // terminal queue of the Maintenance workflow.
                                            if (GlobalInternalMethods.Use_Fee_Level_Token_Verification(Request.LoginID))
                                            {
                                                strSQL = null;
                                                oParams = null;

                                                strSQL = new StringBuilder();
                                                oParams = new List<IDbDataParameter>();

                                                strSQL.Append(" Select T.TI_Id");
                                                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Workflow_Type_Master W WITH (NOLOCK)");
                                                strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..QueueMaster Q WITH (NOLOCK) ");
                                                strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..TokenInstance T WITH (NOLOCK) ");
                                                strSQL.Append(" WHERE 1 = 1 ");
                                                strSQL.Append(" AND WTM_ID = QM_Workflow_Type_ID");
                                                strSQL.Append(" AND CONVERT(INT, QI_ID_Current) = Q.QM_ID");
                                                strSQL.Append(" AND WTM_Code = 'Maintenance'");
                                                strSQL.Append(" AND QM_Queue_Status = 'Terminal Queue'");
                                                // The linked note master is the one whose template
                                                // is the fee template and whose template serial
                                                // number is the one just returned.
                                                strSQL.Append(" AND T.TI_Linked_Trade_ID = (select Note_Master_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_master WITH (NOLOCK) where Template_Id=@FeesTemplateID and Template_SR_No=@SrNo)");

                                                oParams.Add(oCon.GetINParameter("@FeesTemplateID", l_Fee_Template_ID.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@SrNo", dtGetSrNo.Rows[0]["SrNo"].ToString(), DbType.String));
                                                try
                                                {
                                                    // Zero rows reset SrNo to '0' in the result table
                                                    // itself, so the check below treats it as not found.
                                                    if (oCon.GetDataTable(strSQL.ToString(), oParams.ToArray()).Rows.Count == 0)
                                                    {
                                                        dtGetSrNo.Rows[0]["SrNo"] = "0";
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A failed token query is logged and flags the rule,
                                                    // but the serial number is left as returned and
                                                    // processing goes on.
                                                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                                    Rule.RM_Fail_Status = true;
                                                }
                                            }

                                            // A zero or empty serial number ends the whole method
                                            // with false, so later deal rows are skipped while fee
                                            // rows already inserted for earlier deals stay in
                                            // place.
                                            if (dtGetSrNo.Rows[0]["SrNo"].ToString() == "0" || dtGetSrNo.Rows[0]["SrNo"].ToString() == "")
                                            {
                                                oLogger.LogInformationMessage("No Sr No found to process for rule number-" + Rule.RM_ID.ToString());
                                                Rule.RM_Fail_Status = true;
                                                return false;
                                            }


                                            //Get docgen remarks now
                                            if (dtGetSrNo.Rows.Count > 0)
                                            {
                                                //get the docgen related function name and pass all the parameters forward to the function
                                                
                                                #region Update Docgen Remark
                                                strSQL = null;
                                                oParams = null;
                                                strSQL = new StringBuilder();
                                                oParams = new List<IDbDataParameter>();

                                                // The docgen function is the active definition of
                                                // the fee template with 'Product' mode and 'Docgen'
                                                // execution; only the first matching row is used.
                                                strSQL.Append(" select UFD_Function_Name,UFD_CSV_Input from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Function_Definition with(Nolock)");
                                                strSQL.Append("  where UFD_Template_ID = @FeesTemplateID");
                                                strSQL.Append(" and Upper(UFD_Mode)=Upper('Product') and Upper(UFD_Execution)=Upper('Docgen')");
                                                strSQL.Append(" and UFD_Active_YN='Y'");

                                                oParams.Add(oCon.GetINParameter("@FeesTemplateID", l_Fee_Template_ID.ToString(), DbType.String));
                                                try
                                                {
                                                    DataTable dtfiFeesData = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                                                    if (dtfiFeesData.Rows.Count > 0)
                                                    {
                                                        string sFunction = dtfiFeesData.Rows[0]["UFD_Function_Name"].ToString();
                                                        // The '~' separators become commas and the outer
                                                        // characters are dropped, then the generic names are
                                                        // mapped to the UDF table's columns. Example:
                                                        // '~TemplateID~TemplateSrNo~' becomes
                                                        // ',TemplateID,TemplateSrNo,', then
                                                        // 'TemplateID,TemplateSrNo', then
                                                        // 'Template_id,Sr_No'.
                                                        string saCSVInput = dtfiFeesData.Rows[0]["UFD_CSV_Input"].ToString().Replace("~", ",").Substring(1, dtfiFeesData.Rows[0]["UFD_CSV_Input"].ToString().Length - 2);
                                                        saCSVInput = saCSVInput.Replace("TemplateSrNo", "Sr_No");
                                                        saCSVInput = saCSVInput.Replace("TemplateID", "Template_id");

                                                        strSQL = null;
                                                        oParams = null;

                                                        strSQL = new StringBuilder();
                                                        oParams = new List<IDbDataParameter>();

                                                        //get the parameters which we need to pass to docgen function
                                                        strSQL.AppendLine("select  " + saCSVInput + "  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" with(Nolock) where Sr_No= @SrNo");

                                                        oParams.Add(oCon.GetINParameter("@SrNo", dtGetSrNo.Rows[0]["SrNo"].ToString(), DbType.String));

                                                        try
                                                        {
                                                            // The docgen input columns are read from the rule's
                                                            // template UDF table at the returned serial number,
                                                            // using the column list built above; only the first
                                                            // row is used.
                                                            DataTable dtfeeDocgenRemark = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                                                            if (dtfeeDocgenRemark.Rows.Count > 0)
                                                            {
                                                                string dParam = "";

                                                                //get the function argument names
                                                                DataTable dtArgumentName = Get_FunctionName_ProtoType(sFunction, "PelroRio_Common");
                                                                // Argument names are taken from the Name column of
                                                                // this table by position, so the c-th input value is
                                                                // bound to the c-th row's name and UFD_CSV_Input
                                                                // must follow the procedure's argument order.
                                                                if (dtArgumentName.Rows.Count > 0) // if atleast one argument found then pass the parametr to calling function
                                                                {

                                                                    string[] inputParam1 = saCSVInput.ToString().Split(Convert.ToChar(","));

                                                                    for (int c = 0; c < inputParam1.Length; c++)
                                                                    {
                                                                        // Values are joined with commas and split again
                                                                        // below, so each value becomes one argument; for
                                                                        // example Template_id 12 and Sr_No 7 give '12,7' and
                                                                        // then the arguments 12 and 7.
                                                                        dParam = dParam + dtfeeDocgenRemark.Rows[0][inputParam1[c]];
                                                                        if (c < inputParam1.Length - 1)
                                                                        {
                                                                            dParam = dParam + ",";
                                                                        }
                                                                    }

                                                                    string[] docParam = dParam.ToString().Split(Convert.ToChar(","));

                                                                    if (docParam.Length > 0)
                                                                    {
                                                                        string paramName = null;
                                                                        oParams = null;
                                                                        oParams = new List<IDbDataParameter>();

                                                                        // Each value is bound as a string parameter under
                                                                        // the matching argument name, and the function name
                                                                        // is then run as a stored procedure.
                                                                        for (int c = 0; c < docParam.Length; c++)
                                                                        {
                                                                            paramName = dtArgumentName.Rows[c]["Name"].ToString();

                                                                            oParams.Add(oCon.GetINParameter(paramName, docParam[c].ToString(), DbType.String));
                                                                        }
                                                                        DataTable dtGetDocRemark = oCon.GetDataTableFromStProc(sFunction, oParams.ToArray());
                                                                        // The remark comes from the DocGen_Remark column of
                                                                        // the procedure's first result row; no rows or an
                                                                        // empty value give an empty remark.
                                                                        if (dtGetDocRemark.Rows.Count > 0)
                                                                        {
                                                                            if (!string.IsNullOrEmpty(dtGetDocRemark.Rows[0]["DocGen_Remark"].ToString()))
                                                                            {
                                                                                strFTM_Docgen_Remark = dtGetDocRemark.Rows[0]["DocGen_Remark"].ToString();
                                                                            }
                                                                            else
                                                                            {
                                                                                strFTM_Docgen_Remark = "";
                                                                            }

                                                                        }
                                                                        else
                                                                        {
                                                                            strFTM_Docgen_Remark = "";
                                                                        }

                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            // Docgen failures are logged and flag the rule, but
                                                            // the fee row below is still inserted with whatever
                                                            // remark strFTM_Docgen_Remark holds.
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
                                                #endregion
                                                strSQL = null;
                                                oParams = null;

                                                strSQL = new StringBuilder();
                                                oParams = new List<IDbDataParameter>();

                                                //fee transaction entry runtime query
                                                strSQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Fee_Transaction_Master (");
                                                // The SELECT below must follow this column order
                                                // exactly: deal direction takes Deal_Customer_Type,
                                                // currency takes the asset CASE, transaction code
                                                // takes NM.Curve_Code, linked UDF field takes
                                                // @MessageFormat, dynamic fee flag takes
                                                // @TokenInsertYN, rule priority takes @SeqNo and
                                                // Misc2 takes ND.Customer_Id.
                                                strSQL.Append(" FTM_Template_ID");
                                                strSQL.Append(" ,FTM_Note_Master_ID");
                                                strSQL.Append(" ,FTM_Template_Sr_No");
                                                strSQL.Append(" ,FTM_Note_Deal_ID");
                                                strSQL.Append(" ,FTM_Deal_Direction");
                                                strSQL.Append(" ,FTM_Fee_Scheme_Alias");
                                                strSQL.Append(" ,FTM_Fee_Template_ID");
                                                strSQL.Append(" ,FTM_Fee_Template_Sr_No");
                                                strSQL.Append(" ,FTM_Proposed_Fee_Amt");
                                                strSQL.Append(" ,FTM_Actual_Fee_Amt");
                                                strSQL.Append(" ,FTM_Fee_Amt");
                                                strSQL.Append(" ,FTM_Currency");
                                                strSQL.Append(" ,FTM_Active_YN");
                                                strSQL.Append(" ,FTM_Transaction_Code");
                                                strSQL.Append(" ,FTM_SubTransaction_Code");
                                                strSQL.Append(" ,FTM_UDF_Note_Master_Id");
                                                strSQL.Append(" ,FTM_Default_Rounding");
                                                strSQL.Append(" ,FTM_Linked_UDF_Field");
                                                strSQL.Append(" ,FTM_Rule_Description,FTM_Dynamic_Fee_YN,FTM_Action_Class");
                                                strSQL.Append(" ,FTM_Rule_Level");
                                                strSQL.Append(" ,FTM_Docgen_Remark");
                                                strSQL.Append(" ,FTM_Created_By");
                                                strSQL.Append(" ,FTM_Created_At,FTM_RS_Id,FTM_User_Facing_YN,FTM_Rule_Priority,FTM_Intersection_Field,FTM_GL_Amount_Code,FTM_Misc2)");
                                                strSQL.Append(" Select NM.Template_ID");
                                                strSQL.Append(" ,NM.Note_Master_ID");
                                                strSQL.Append(" ,NM.Template_Sr_No");
                                                strSQL.Append(" ,ND.Note_Deal_ID");
                                                strSQL.Append(" ,ND.Deal_Customer_Type");
                                                // The scheme alias comes from a Scheme_Template row
                                                // of the template whose code is the action class;
                                                // with no match the column is NULL.
                                                strSQL.Append(", (Select Scheme_Alias from  ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes WITH(NOLOCK) where  Scheme_Code =  (Select Top 1 ST_Scheme_Code from  ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Template WITH(NOLOCK) where ST_Template_ID = (Select TEmplate_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH(NOLOCK) where Template_Code = @ActionClass )))");

                                                // Fee template id and serial number come from the
                                                // action class template with a NULL serial number
                                                // when SrNo is '0', and otherwise from the UDF1 row
                                                // picked by the serial number.
                                                if (dtGetSrNo.Rows[0]["SrNo"].ToString() == "0")
                                                {
                                                    strSQL.Append(",(Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master  WITH(NOLOCK) where Template_Code=@ActionClass),NULL");
                                                }
                                                else
                                                {
                                                    strSQL.Append(",UDF1.Template_ID,UDF1.Sr_No");
                                                }

                                                //payment type field
                                                if (strVarPaymentType != null)
                                                {
                                                    // Each CASE opens with a never-true WHEN 1=2 branch
                                                    // so every rule detail can be appended uniformly as
                                                    // another WHEN, and the expression stays valid when
                                                    // RuleDetailSet is null or empty; the 'name = Case'
                                                    // form names the column in T-SQL.
                                                    strVarPaymentType.AppendLine("RH_Payment_Type = Case");
                                                    strVarPaymentType.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                }

                                                //asset field
                                                if (strVarAsset != null)
                                                {
                                                    strVarAsset.AppendLine("RH_Asset = Case");
                                                    strVarAsset.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                }

                                                //formula field
                                                if (strVarFormula != null)
                                                {
                                                    strVarFormula.AppendLine("RH_Formula = Case");
                                                    strVarFormula.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                }

                                                //fee amount field
                                                if (strVarFormula1 != null)
                                                {
                                                    strVarFormula1.AppendLine("RH_Formula = Case");
                                                    strVarFormula1.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                }

                                                if (RuleDetailSet != null)
                                                {
                                                        //get the rule details associated with the note master id and schedule id
                                                        foreach (RuleDetails RMCrumb in RuleDetailSet)
                                                    {
                                                        // Each rule detail adds one branch per builder with
                                                        // the same condition text, inserted verbatim as SQL;
                                                        // since CASE stops at the first true WHEN, the first
                                                        // detail whose condition holds decides all four
                                                        // values.
                                                        strVarPaymentType.Append(" WHEN ").Append(RMCrumb.RD_Condition_Text).Append(" THEN ").AppendLine(RMCrumb.RD_Payment_Type);
                                                        strVarAsset.Append(" WHEN ").Append(RMCrumb.RD_Condition_Text).Append(" THEN ").AppendLine(RMCrumb.RD_Asset);
                                                        // STR(x,500,6) renders the formula with six
                                                        // decimals, LTRIM drops the padding and the result
                                                        // is cast to nvarchar(50); for example 12.5 becomes
                                                        // '12.500000'.
                                                        strVarFormula.Append(" WHEN ").Append(RMCrumb.RD_Condition_Text).Append(" THEN convert(nvarchar(50),LTRIM(STR(").Append(RMCrumb.RD_Formula).AppendLine(",500,6)))");
                                                        strVarFormula1.Append(" WHEN ").Append(RMCrumb.RD_Condition_Text).Append(" THEN ").Append(RMCrumb.RD_Formula);
                                                    }
                                                }

                                                // With RM_Otherwise_Text set, rows matching no
                                                // detail fall back to the rule's own payment type,
                                                // asset and formula; without it the CASE has no ELSE
                                                // and yields NULL for such rows.
                                                if (Rule.RM_Otherwise_Text != null)
                                                {
                                                    strVarPaymentType.Append(" ELSE ").AppendLine(Rule.RM_Payment_Type);
                                                    strVarPaymentType.AppendLine(" END ");

                                                    strVarAsset.Append(" ELSE ").AppendLine(Rule.RM_Asset);
                                                    strVarAsset.AppendLine(" END ");

                                                    strVarFormula.Append(" ELSE convert(nvarchar(50),LTRIM(STR(").AppendLine(Rule.RM_Formula).Append(",500,6)))");
                                                    strVarFormula.AppendLine(" END ");

                                                    strVarFormula1.Append(" ELSE ").AppendLine(Rule.RM_Formula);
                                                    strVarFormula1.AppendLine(" END ");
                                                }
                                                else
                                                {
                                                    strVarPaymentType.AppendLine(" END ");
                                                    strVarAsset.AppendLine(" END ");
                                                    strVarFormula.AppendLine(" END ");
                                                    strVarFormula1.AppendLine(" END ");
                                                }

                                                // The text-formatted formula fills both the proposed
                                                // and the actual fee amount.
                                                strSQL.Append(" ,").Append(strVarFormula.ToString());
                                                strSQL.Append(" ,").Append(strVarFormula.ToString());
                                                // The raw-formula CASE fills FTM_Fee_Amt after
                                                // removing any STR wrappers and turning the literal
                                                // 'NA' into '0'.
                                                strSQL.Append(", ").Append(strVarFormula1.ToString().Replace("STR(", "").Replace(",500,6)", "").Replace("'NA'", "'0'"));
                                                // The asset CASE fills FTM_Currency, which the
                                                // rounding step later matches against AssetDef
                                                // codes.
                                                strSQL.Append(", ").Append(strVarAsset.ToString());
                                                strSQL.Append(" ,'Y'");
                                                strSQL.Append(" ,NM.Curve_Code");
                                                strSQL.Append(" ,@SubTransactionCode");
                                                // FTM_UDF_Note_Master_Id is the note master of the
                                                // fee template at the chosen serial number.
                                                strSQL.Append(" ,(select Note_Master_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_master WITH(NOLOCK) where Template_Id=@FeeTemplateId  and Template_SR_No=@SrNo)");
                                                strSQL.Append(" ,@Rounding ");
                                                strSQL.Append(" ,@MessageFormat");
                                                strSQL.Append(" ,@Description ,@TokenInsertYN,@ActionClass");
                                                strSQL.Append(" ,@RuleLevel");
                                                strSQL.Append(" ,@DocgenRemark");
                                                strSQL.Append(" ,@UserID  Created_By, getDate() Created_At,@ScheduleID,@UserFacingYN,@SeqNo,@UDFInsertionField,@GLAmountCode,ND.Customer_Id");
                                                // Source rows come from the template UDF table,
                                                // Note_Master, UDF1 when a serial number exists, and
                                                // Note_Deals; the WHERE clause narrows them to this
                                                // note master and the current deal.
                                                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF with(Nolock), ");
                                                strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM with(Nolock) ");
                                                if (dtGetSrNo.Rows[0]["SrNo"].ToString() != "0" && dtGetSrNo.Rows[0]["SrNo"].ToString() != "")
                                                {
                                                    strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.RM_Action_Class).AppendLine(" UDF1 with(Nolock)");
                                                }
                                                strSQL.Append("  ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Deals ND with(Nolock)");
                                                // Spot rates are left-joined on a pair code made of
                                                // the deal's asset code and note currency, for
                                                // example 'XAU - USD', so rule text can use RSBA
                                                // columns; a deal with no rate still produces a row.
                                                strSQL.Append(" Left outer join ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSpotBidAsk RSBA with(Nolock)");
                                                strSQL.Append(" On ND.Asset_Code + ' - ' + ND.Note_Ccy=RSBA.PairCode ");//condition to get the rate for same currency fees amount conversion
                                                // ND1.Rule_Result sums the active actual fee amounts
                                                // already recorded for this deal under FEES-level
                                                // rules whose descriptions are in the UDF list,
                                                // counting 'NA' as 0, so rule formulas can build on
                                                // earlier fees.
                                                strSQL.Append(" Left outer join (select sum(convert(float,replace(FTM.FTM_Actual_Fee_Amt,'NA',0))) as Rule_Result,FTM.FTM_Note_Deal_ID ");
                                                strSQL.Append(" from ");
                                                strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Fee_Transaction_Master FTM with(Nolock),");
                                                strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master RM with(Nolock),");
                                                strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Schedule RS with(Nolock)");
                                                strSQL.Append(" where RM.RM_Description in (").Append(strALLDescription).Append(")");
                                                strSQL.Append(" and FTM.FTM_RS_ID=RS.RS_Id");
                                                strSQL.Append(" and RS.RS_RM_Id=RM.RM_Id and RM.RM_Rule_Level='FEES'");
                                                strSQL.Append(" and FTM.FTM_Active_YN='Y'");
                                                strSQL.Append(" and FTM_Note_Deal_ID=@NoteDealID group by FTM.FTM_Note_Deal_ID )ND1 ON ND.Note_Deal_ID = ND1.FTM_Note_Deal_ID");
                                                strSQL.Append(" WHERE ND.Note_Master_ID = NM.Note_Master_ID");
                                                strSQL.Append(" AND NM.Template_ID = UDF.Template_ID");
                                                strSQL.Append(" AND NM.Template_Sr_No = UDF.Sr_No");
                                                strSQL.Append(" AND NM.Note_Master_Id = @NoteMasterID");
                                                if (dtGetSrNo.Rows[0]["SrNo"].ToString() != "0" && dtGetSrNo.Rows[0]["SrNo"].ToString() != "")
                                                {
                                                    strSQL.Append(" AND UDF1.Sr_No = @SrNo");
                                                }
                                                strSQL.Append(" AND ND.Note_Deal_ID = @NoteDealID");
                                                // Only active note masters and deals are used, so an
                                                // inactive deal gets no fee row even though it
                                                // passed the deal type check.
                                                strSQL.Append(" AND NM.Active_YN_Flag = 'Y' AND ND.Active_YNFlag = 'Y'");

                                                // Every parameter, including ids, flags and the
                                                // serial number, is bound as DbType.String.
                                                oParams.Add(oCon.GetINParameter("@SubTransactionCode", Rule.Sub_Transaction_Code.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@FeeTemplateId", l_Fee_Template_ID.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@SrNo", dtGetSrNo.Rows[0]["SrNo"].ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@Rounding", Rule.RM_Default_Rounding.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@MessageFormat", Rule.RM_Message_Format.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@Description", Rule.RM_Description.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@TokenInsertYN", Rule.Token_InsertYN.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@RuleLevel", Rule.RM_Rule_Level.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@DocgenRemark", strFTM_Docgen_Remark.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@UserFacingYN", Rule.User_Facing_Event.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@SeqNo", Rule.RM_Seq_No.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@UDFInsertionField", Rule.UDF_Intersection_Field.ToString(), DbType.String));
                                                // The GL amount code is taken from RM_Misc1.
                                                oParams.Add(oCon.GetINParameter("@GLAmountCode", Rule.RM_Misc1.ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@NoteDealID", dtNMUDFRsult.Rows[i3]["Note_Deal_Id"].ToString(), DbType.String));
                                                oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                                                try
                                                {
                                                    // Rounding and the later UDF write-back run only
                                                    // when ExecuteSQL reports success for the insert.
                                                    if (oCon.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                                                    {
                                                        strSQL = null;
                                                        oParams = null;
                                                        strSQL = new StringBuilder();
                                                        oParams = new List<IDbDataParameter>();

                                                        strSQL.Append(" Update FTM with(Rowlock)");
                                                        // Amounts are rounded to the DecimalAmount of the
                                                        // AssetDef row whose Code equals the fee currency;
                                                        // rows with no such currency or a '0.00' amount keep
                                                        // their value. Example: DecimalAmount 2 rounds
                                                        // 12.345678 to 12.35.
                                                        strSQL.Append(" Set FTM_Proposed_Fee_Amt=ROUND(FTM_Proposed_Fee_Amt,AD.DecimalAmount)");
                                                        strSQL.Append("  ,FTM_Actual_Fee_Amt=ROUND(FTM_Actual_Fee_Amt,AD.DecimalAmount)");
                                                        strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Fee_Transaction_Master FTM ");
                                                        strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD With(NoLock)");
                                                        strSQL.Append(" where FTM_Proposed_Fee_Amt <>'0.00' ");
                                                        strSQL.Append(" AND FTM_Actual_Fee_Amt <>'0.00'");
                                                        strSQL.Append(" AND FTM.FTM_Currency=AD.Code");
                                                        strSQL.Append(" AND FTM.FTM_Active_YN='Y' ");
                                                        strSQL.Append(" AND FTM.FTM_RS_Id = @ScheduleID");
                                                        strSQL.Append(" AND FTM_Note_Deal_ID=@NoteDealID");

                                                        // Rounding is limited to active rows of this
                                                        // schedule and the current deal.
                                                        oParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                                        oParams.Add(oCon.GetINParameter("@NoteDealID", dtNMUDFRsult.Rows[i3]["Note_Deal_Id"].ToString(), DbType.String));
                                                        try
                                                        {
                                                            // The write-back happens only when the rounding
                                                            // statement succeeded and the rule names a UDF
                                                            // intersection field.
                                                            if (oCon.ExecuteSQL(strSQL.ToString(), oParams.ToArray()) && Rule.UDF_Intersection_Field.ToString() != "")
                                                            {
                                                                strSQL = null;
                                                                oParams = null;

                                                                strSQL = new StringBuilder();
                                                                oParams = new List<IDbDataParameter>();

                                                                //update the UDF with proposed fee amnt back to UDF table 
                                                                strSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" With(RowLock)");
                                                                // The proposed fee of this schedule and deal is
                                                                // copied into the named column of the rule's
                                                                // template UDF row; the subquery must return at most
                                                                // one row, or SQL Server raises an error that is
                                                                // logged below.
                                                                strSQL.Append(" SET ").Append(Rule.UDF_Intersection_Field.ToString()).Append(" = (select FTM_Proposed_Fee_Amt  ");
                                                                strSQL.Append(" from ");
                                                                strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Fee_Transaction_Master FTM with(Nolock)");
                                                                strSQL.Append(" where FTM.FTM_Active_YN='Y' and FTM.FTM_Proposed_Fee_Amt <> '0.00' ");
                                                                strSQL.Append(" and FTM.FTM_RS_Id = @ScheduleID");
                                                                strSQL.Append(" and FTM_Note_Deal_ID=@NoteDealID)");

                                                                strSQL.Append(" WHERE Template_ID = @TemplateID ");
                                                                strSQL.Append(" AND Sr_No = @TemplateSrNo");

                                                                oParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@NoteDealID", dtNMUDFRsult.Rows[i3]["Note_Deal_Id"].ToString(), DbType.String));
                                                                // The target UDF row is identified by UA_Template_ID
                                                                // and Template_Sr_No from the rule, not by the
                                                                // serial number returned by the function.
                                                                oParams.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                                                                try
                                                                {
                                                                    // The history row is written only after the
                                                                    // write-back succeeds.
                                                                    if (oCon.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                                                                    {
                                                                        strSQL = null;
                                                                        oParams = null;
                                                                        strSQL = new StringBuilder();
                                                                        oParams = new List<IDbDataParameter>();

                                                                        //insert the rule result in the rule UDF history table
                                                                        strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_UDF_History ");
                                                                        // The history row records the value now in the
                                                                        // intersection field of the same UDF row, with level
                                                                        // 'TEMPLATE', the schedule, payment flag, action
                                                                        // class and schedule dates; payment type, asset and
                                                                        // formula are left empty.
                                                                        strSQL.Append(" (RUH_Rule_Level, RUH_Link_No, RUH_UDF_Sr_No, RUH_Schedule_ID, RUH_Target_Field, RUH_Rule_Result, RUH_Payment_YN, RUH_Active_YN, ");
                                                                        strSQL.Append(" RUH_Misc1, RUH_Misc2, RUH_Misc3,");
                                                                        strSQL.Append(" Created_By , Created_At, RUH_Action_Class, ");
                                                                        strSQL.Append(" RUH_Payment_Type, RUH_Asset, RUH_Formula, ");
                                                                        strSQL.Append(" RUH_Schedule_Date, RUH_Value_Date, RUH_Status1, RUH_Status2, RUH_Status3)");

                                                                        strSQL.Append(" SELECT ");
                                                                        strSQL.Append(" 'TEMPLATE' RH_Rule_Level,");
                                                                        strSQL.Append(" Template_ID RH_Link_No, Sr_No RH_UDF_Sr_No, @ScheduleID  RH_Schedule_ID, ");
                                                                        strSQL.Append(" @UDFInsertionField  RH_Target_Field, ");
                                                                        strSQL.Append(" ").Append(Rule.UDF_Intersection_Field.ToString()).Append(" RH_Rule_Result, ");
                                                                        strSQL.Append(" @PaymentYN  RH_Payment_YN, 'Y' RH_Active_YN, ");
                                                                        strSQL.Append(" '' RH_Misc1, '' RH_Misc2, '' RH_Misc3,");
                                                                        strSQL.Append("@UserID Created_By, getDate() Created_At");
                                                                        strSQL.Append(",@ActionClass");//Action Class
                                                                        strSQL.Append(", '', '', '' ");//RUH_Payment_Type,RUH_Asset,RUH_Formula
                                                                        strSQL.Append(",@ScheduleDate, @SchedulePreDate ");//Schedule Date & Time , Pre Date & Time
                                                                        strSQL.Append(", NULL, NULL, NULL");//Status1,Status2,Status3
                                                                        strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" With(NoLock)");
                                                                        strSQL.Append(" WHERE Template_ID = @TemplateID ");
                                                                        strSQL.Append(" AND Sr_No = @TemplateSrNo ");

                                                                        oParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                                                        oParams.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                                                                        oParams.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                                                                        oParams.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                                                                        oParams.Add(oCon.GetINParameter("@UDFInsertionField", Rule.UDF_Intersection_Field.ToString(), DbType.String));
                                                                        oParams.Add(oCon.GetINParameter("@PaymentYN", Rule.RM_Payment_YN.ToString(), DbType.String));
                                                                        // Schedule dates are formatted through
                                                                        // Core_Date.PelroRioDate and passed as strings.
                                                                        oParams.Add(oCon.GetINParameter("@ScheduleDate", Core_Date.PelroRioDate(Rule.RS_Schedule_Date).ToString(), DbType.String));
                                                                        oParams.Add(oCon.GetINParameter("@SchedulePreDate", Core_Date.PelroRioDate(Rule.RS_Schedule_PreDate).ToString(), DbType.String));
                                                                        oParams.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class.ToString(), DbType.String));
                                                                        try
                                                                        {
                                                                            if (oCon.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                                                                            {
                                                                                strSQL = null;
                                                                            }
                                                                        }
                                                                        catch (Exception ex)
                                                                        {
                                                                            // Failures in these later steps are logged and flag
                                                                            // the rule, but the loop goes on with the next deal
                                                                            // row.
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
                                            // Any failure while handling one deal, including the
                                            // serial-number function call, is logged and flags the
                                            // rule before the next deal row is tried.
                                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                            Rule.RM_Fail_Status = true;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            Rule.RM_Fail_Status = true;
                        }

                    }
                    else
                    {
                        // A missing or ambiguous definition is only logged; RM_Fail_Status is not
                        // set on this path.
                        oLogger.LogInformationMessage("Fees Rule Template ID not found for action class: " + Rule.RM_Action_Class.ToString());
                    }
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    Rule.RM_Fail_Status = true;
                }

                // Reaching here returns true even when steps set RM_Fail_Status, so that flag, not
                // the return value, reports partial failures; false comes only from the
                // UDF_Attributes failure or a missing serial number.
                return true;
            }
            catch (Exception)
            {
                // The outer handler only rethrows, so errors raised outside the inner handlers,
                // such as a null rule field used while binding a parameter, reach the caller
                // unchanged.
                throw;
            }
            finally
            {
                // Clearing the shared strSQL here leaves it null after every call, whether the
                // method returned or threw.
                strSQL = null;
                oParams = null;
            }
        }
        #endregion

    }
}
