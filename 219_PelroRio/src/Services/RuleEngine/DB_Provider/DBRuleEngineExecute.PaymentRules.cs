/*
 * Turns one payment rule into rows of crpact_transaction_master through a chain of database
 * lookups that ends in an INSERT ... SELECT built as SQL text. ProcessPaymentRules reads the
 * rule's UDF_Attributes field name and its 'Rule Engine' function definition. That definition says
 * which input values to fetch from Note_Master, and optionally from Rule_Master and the template's
 * own table, and names a scalar database function that returns a serial number. The serial number
 * drives a Docgen remark lookup, two holding checks and the choice between two INSERT texts, whose
 * CASE columns come from the rule's detail conditions. A successful insert can be followed by
 * rounding the new amounts and writing a Rule_UDF_History row, while most failures are logged and
 * recorded on Rule.RM_Fail_Status instead of being thrown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using PelroRio.DataContracts;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.RuleEngine;
using PelroRio.SVCLib.Core;


namespace PelroRio.Services.RuleEngine.DB_Provider
{
    internal partial class DBRuleEngineExecute
    {
        /// <summary>
        /// Returns false in three cases only: the UDF_Attributes lookup throws; the serial-number
        /// function yields 0 or empty for a rule whose description lacks TOTAL; or the
        /// Product/Docgen definition lookup throws. Every other path returns true, including paths
        /// that logged an error and set Rule.RM_Fail_Status, so a caller has to read that flag as
        /// well as the return value. Request is used only for its LoginID. RuleDetailSet may be
        /// null, in which case the CASE columns keep only their placeholder arm and an optional
        /// ELSE. Every statement runs through oCon.
        /// </summary>
        private bool ProcessPaymentRules(ExecuteRulesRequest Request, RuleMaster Rule,
            RuleDetails[] RuleDetailSet, IFINIQDBAccess oCon)
        {
            List<IDbDataParameter> oParams = null;
            // Taken from UFD_Template_ID of the single matching Rule Engine definition. It stays 0
            // when no single definition matches, but in that case no later step that reads it
            // runs. It later selects the Product/Docgen definition and feeds the
            // CTM_UDF_Note_Master_Id subquery.
            long FeesTemplateId = 0;
            // Declared outside the per-row loop, so its value carries across rows. When a row's
            // Docgen definition lookup or its input-row lookup finds nothing, the remark set for
            // an earlier row is written again. It is reset to empty only when the stored procedure
            // runs and returns no rows or an empty remark.
            string DocgenRemark = string.Empty;
            // These four builders hold the SELECT-list CASE expressions for payment type, asset,
            // formatted formula and raw amount. They are recreated for each input row.
            StringBuilder sbPaymentCase = null;
            StringBuilder sbAssetCase = null;
            StringBuilder sbFormulaCase = null;
            StringBuilder sbAmountCase = null;

            // Lives across rows like DocgenRemark. If a row's holding query returns nothing or
            // throws, the curve name from an earlier row, or the empty string on the first row,
            // decides which INSERT form is built.
            string curve_name = "";
            // Holds text that is placed verbatim inside RM.RM_Description IN (...) in the ROH1
            // subquery, so it must be a valid SQL list. It becomes '' (two single quotes) whenever
            // there is no single non-empty attribute value, so the IN list is never empty.
            string functionName = null;
            // cInput and cReference are parallel arrays split from the definition's
            // tilde-separated lists. Entry i of cReference says which table alias entry i of
            // cInput is read from.
            string[] cInput = null;
            string[] cReference = null;
            string strFunctionName = string.Empty;

            try
            {
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();

                strSQL = null;
                oParams = null;

                // strSQL is not declared in this method, so it is a member of the class. Each
                // statement below starts with a new builder and parameter list, so no text or
                // parameter from the previous query reaches the next one.
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();
                // Fetches the UDF_Attributes row linked to both this note and this rule id. Its
                // UA_Field_Name value is later spliced directly into an IN list, so the stored
                // text must already be in SQL list form.
                strSQL.Append("select UA_Field_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UDF_Attributes UA with(Nolock) where UA_Note_Master_ID = @NoteMasterID and UA_link_id = @Rule_Id");

                oParams.Add(oCon.GetINParameter("@Rule_Id", Rule.RM_ID.ToString(), DbType.String));
                oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                try
                {
                    DataTable oTableField = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                    // Exactly one row is required. Zero rows or several rows both fall back to ''.
                    // For example, two matching attribute rows give functionName = '', so the ROH1
                    // subquery reads IN ('') and matches only rules whose description is the empty
                    // string.
                    if (oTableField.Rows.Count == 1)
                    {
                        functionName = oTableField.Rows[0]["UA_Field_Name"].ToString();
                        if (functionName == "")
                        {
                            functionName = "''";
                        }
                    }
                    else
                    {
                        functionName = "''";
                    }
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    Rule.RM_Fail_Status = true;
                    return false;
                }
                strSQL = null;
                oParams = null;
                strSQL = new StringBuilder();
                oParams = new List<IDbDataParameter>();


                // Looks up the active definition whose mode is 'Rule Engine' for the template
                // whose Template_Code equals the rule's action class. Upper is applied to both
                // sides of the mode test, so the match ignores case. The Template_ID subquery must
                // return at most one value; otherwise the statement fails and the outer catch of
                // this block logs the error and flags the rule.
                strSQL.Append("SELECT UFD_Function_Name,UFD_CSV_Input,UFD_Reference_Object_CSV,UFD_Template_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Function_Definition  WITH(NOLOCK)");
                strSQL.Append(" WHERE UFD_Template_ID = (SELECT Template_ID FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master WITH(NOLOCK) WHERE Template_Code = @TemplateCode)");
                strSQL.AppendLine(" and Upper(UFD_Mode)=Upper('Rule Engine')");
                strSQL.AppendLine(" and UFD_Active_YN='Y'");


                oParams.Add(oCon.GetINParameter("@TemplateCode", Rule.RM_Action_Class.ToString(), DbType.String));
                try
                {
                    DataTable oTable = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                    // Only one matching definition is accepted. With none or several, the else
                    // branch logs a message and the method still returns true without flagging the
                    // rule.
                    if (oTable.Rows.Count == 1)
                    {
                        FeesTemplateId = Convert.ToInt64(oTable.Rows[0]["UFD_Template_ID"]);
                        strFunctionName = oTable.Rows[0]["UFD_Function_Name"].ToString();
                        // Both lists are split on '~'. For example, an input list '~A~B~' with a
                        // reference list '~DEFAULT~NM~' gives four entries each, and the first and
                        // last entries are empty strings.
                        cInput = oTable.Rows[0]["UFD_CSV_Input"].ToString().Split(Convert.ToChar("~"));
                        cReference = oTable.Rows[0]["UFD_Reference_Object_CSV"].ToString().Split(Convert.ToChar("~"));

                        string strTestQry = null;
                        // Lists of unequal length throw. The catch at the end of this block logs
                        // the error and flags the rule, and nothing is written for the rule.
                        if (cInput.Length != cReference.Length)
                        {
                            throw new Exception("CSV input and CSV reference object do not match.");
                        }
                        bool boolContainUDF = false;
                        bool boolContainRuleMaster = false;
                        // Reads only the inner entries, i from 1 to Length-2, which suits lists
                        // that start and end with '~'. Continuing the example, i=1 with DEFAULT
                        // appends 'UDF.A' and a comma, and i=2 with NM appends 'NM.B'. The result
                        // is strTestQry 'UDF.A,NM.B', with boolContainUDF true and
                        // boolContainRuleMaster false. DEFAULT maps to the UDF alias, NM to NM, ND
                        // to ND and RULE to RM.
                        for (int i = 1; i < cInput.Length - 1; i++)
                        {
                            if (cReference[i].ToUpper() == "DEFAULT")
                            {
                                strTestQry = strTestQry + "UDF." + cInput[i];
                                boolContainUDF = true;
                            }
                            else if (cReference[i].ToUpper() == "NM")
                            {
                                strTestQry = strTestQry + "NM." + cInput[i];
                            }
                            else if (cReference[i].ToUpper() == "ND")
                            {
                                strTestQry = strTestQry + "ND." + cInput[i];
                            }
                            else if (cReference[i].ToUpper() == "RULE")
                            {
                                strTestQry = strTestQry + "RM." + cInput[i];
                                boolContainRuleMaster = true;
                            }

                            // The comma goes after each inner entry except the last one at index
                            // Length-2, so the column list has no trailing comma.
                            if (i < cInput.Length - 2)
                            {
                                strTestQry += ",";
                            }
                        }

                        strSQL = null;
                        oParams = null;
                        strSQL = new StringBuilder();
                        oParams = new List<IDbDataParameter>();

                        // Reads the column list from Note_Master aliased NM. Rule_Master (RM) and
                        // the template's own table (UDF) are added as comma joins only when some
                        // entry referenced them. The UDF table name is the three-part name formed
                        // from CommonDBName, RM_AppUser as the schema and Template_Code as the
                        // table.
                        strSQL.Append("select  " + strTestQry + "  from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Note_Master NM with(Nolock) ");
                        if (boolContainRuleMaster)
                        {
                            strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Rule_Master RM with(Nolock) ");
                        }
                        if (boolContainUDF)
                        {
                            strSQL.Append(" ,").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF with(Nolock) ");
                        }
                        // Filters the comma joins. Note_Master is limited to this note.
                        // Rule_Master must belong to the note and carry this rule id. The UDF row
                        // must match the note's Template_Id and Template_Sr_No against its
                        // Template_Id and SR_No.
                        strSQL.Append(" where NM.Note_master_Id= @NoteMasterID");
                        if (boolContainRuleMaster)
                        {
                            strSQL.Append(" AND NM.Note_master_Id=RM.RM_Note_master_Id ");
                            strSQL.Append(" AND RM.RM_Id = @Rule_Id");
                        }
                        if (boolContainUDF)
                        {
                            strSQL.Append(" AND NM.Template_Id=UDF.Template_Id ");
                            strSQL.Append(" AND NM.Template_Sr_No=UDF.SR_No ");
                        }
                        oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                        oParams.Add(oCon.GetINParameter("@Rule_Id", Rule.RM_ID.ToString(), DbType.String));
                        try
                        {
                            DataTable oDT = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                            // Each returned row runs the whole pipeline below on its own:
                            // serial-number function, Docgen remark, holding checks, insert and
                            // the optional follow-ups. If no row is returned, nothing is written
                            // and the method returns true.
                            if (oDT.Rows.Count > 0)
                            {
                                #region Run General Function
                                for (int i = 0; i <= oDT.Rows.Count - 1; i++)
                                {
                                    // New builders for every row, so the CASE text of the previous
                                    // row is not extended.
                                    sbPaymentCase = new StringBuilder();

                                    sbAssetCase = new StringBuilder();

                                    sbFormulaCase = new StringBuilder();
                                    sbAmountCase = new StringBuilder();

                                    // Removes the alias prefixes so that the list names result
                                    // columns of oDT. For example, 'UDF.A,NM.B' becomes 'A,B', and
                                    // its pieces index the current row.
                                    strTestQry = strTestQry.ToString().Replace("ND.", "").Replace("RM.", "").Replace("UDF.", "").Replace("NM.", "").ToString();
                                    string[] strCsvTest = strTestQry.ToString().Split(Convert.ToChar(","));
                                    string strValTest = "";
                                    List<IDbDataParameter> oFuncParams = new List<IDbDataParameter>();
                                    // Each column value of the current row becomes a string
                                    // parameter @Val0, @Val1 and so on, in list order, and
                                    // strValTest collects the matching placeholders. For example,
                                    // columns 'A,B' give '@Val0,@Val1', with @Val0 holding the
                                    // row's A value. Convert.ToString turns a DBNull value into an
                                    // empty string.
                                    for (int k = 0; k <= strCsvTest.Length - 1; k++)
                                    {
                                        strValTest = strValTest + "@Val" + k;
                                        oFuncParams.Add(oCon.GetINParameter("@Val" + k, Convert.ToString(oDT.Rows[i][strCsvTest[k]]), DbType.String));
                                        if (k < strCsvTest.Length - 1)
                                        {
                                            strValTest += ",";
                                        }
                                    }

                                    strSQL = null;
                                    strSQL = new StringBuilder();
                                    // Calls the definition's scalar function in the dbo schema,
                                    // for example 'select dbo.F(@Val0,@Val1) As SrNo'. The single
                                    // value it returns is the serial number used by every later
                                    // step for this row.
                                    strSQL.Append("select dbo." + strFunctionName + "(" + strValTest + ") As SrNo");
                                    try
                                    {
                                        DataTable oDTSrCaseInput = oCon.GetDataTable(strSQL.ToString(), oFuncParams.ToArray());
                                        // A result of '0' or empty means there is no serial
                                        // number. A rule whose description contains TOTAL, in any
                                        // case, carries on without one. Any other rule is flagged
                                        // and the method returns false at once, so the remaining
                                        // rows are not processed. If the function query returns no
                                        // rows, Rows[0] throws and the catch for this row logs the
                                        // error and flags the rule.
                                        if (oDTSrCaseInput.Rows[0]["SrNo"].ToString() == "0" || oDTSrCaseInput.Rows[0]["SrNo"].ToString() == "")
                                        {
                                            if (!Rule.RM_Description.ToUpper().Contains("TOTAL"))
                                            {
                                                oLogger.LogInformationMessage("No Sr No found to process for rule number-" + Rule.RM_ID.ToString());
                                                Rule.RM_Fail_Status = true;
                                                return false;
                                            }
                                        }

                                        if (oDTSrCaseInput.Rows.Count > 0)
                                        {
                                            strSQL = null;
                                            oParams = null;
                                            strSQL = new StringBuilder();
                                            oParams = new List<IDbDataParameter>();
                                            // Finds an active definition for the same template
                                            // with mode 'Product' and execution 'Docgen', compared
                                            // without regard to case. Its function supplies the
                                            // remark stored with each inserted transaction. If
                                            // several definitions match, only the first row is
                                            // used. If none match, DocgenRemark keeps its current
                                            // value.
                                            strSQL.Append(" select UFD_Function_Name,UFD_CSV_Input from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..UCP_Function_Definition with(Nolock)");
                                            strSQL.Append("  where UFD_Template_ID = @FeesTemplateID");
                                            strSQL.Append(" and Upper(UFD_Mode)=Upper('Product') and Upper(UFD_Execution)=Upper('Docgen')");
                                            strSQL.Append(" and UFD_Active_YN='Y'");


                                            oParams.Add(oCon.GetINParameter("@FeesTemplateID", FeesTemplateId.ToString(), DbType.String));
                                            try
                                            {
                                                DataTable oDTUcpFunc = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                                                if (oDTUcpFunc.Rows.Count > 0)
                                                {
                                                    string strFunctionName_1 = oDTUcpFunc.Rows[0]["UFD_Function_Name"].ToString();
                                                    // Turns the tilde list into a column list by
                                                    // replacing '~' with ',' and dropping the first and
                                                    // last characters, then renames two tokens. For
                                                    // example, '~TemplateID~TemplateSrNo~' (25
                                                    // characters) becomes ',TemplateID,TemplateSrNo,'.
                                                    // Substring(1, 23) gives 'TemplateID,TemplateSrNo',
                                                    // and the renames give 'Template_id,Sr_No'.
                                                    string strCSVInput_1 = oDTUcpFunc.Rows[0]["UFD_CSV_Input"].ToString().Replace("~", ",").Substring(1, oDTUcpFunc.Rows[0]["UFD_CSV_Input"].ToString().Length - 2);
                                                    strCSVInput_1 = strCSVInput_1.Replace("TemplateSrNo", "Sr_No");
                                                    strCSVInput_1 = strCSVInput_1.Replace("TemplateID", "Template_id");

                                                    strSQL = null;
                                                    oParams = null;
                                                    strSQL = new StringBuilder();
                                                    oParams = new List<IDbDataParameter>();
                                                    // Reads those input columns from the template's own
                                                    // table for the row whose Sr_No equals the serial
                                                    // number returned by the scalar function.
                                                    strSQL.AppendLine("select  " + strCSVInput_1 + "  from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" with(Nolock) where Sr_No= @SrNo");
                                                    oParams.Add(oCon.GetINParameter("@SrNo", oDTSrCaseInput.Rows[0]["SrNo"].ToString(), DbType.String));

                                                    try
                                                    {
                                                        DataTable oDTCASEInput = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());

                                                        if (oDTCASEInput.Rows.Count > 0)
                                                        {
                                                            string strVal = "";

                                                            // Row k of the returned table names the procedure
                                                            // parameter for the k-th input column in its Name
                                                            // column. The table therefore needs at least as many
                                                            // rows as there are values; otherwise Rows[k] throws
                                                            // and the catch below logs the error and flags the
                                                            // rule.
                                                            DataTable oDTFieldName = Get_FunctionName_ProtoType(strFunctionName_1, "PelroRio_Common");
                                                            if (oDTFieldName.Rows.Count > 0)
                                                            {
                                                                string[] strFunctionParamaters = strCSVInput_1.ToString().Split(Convert.ToChar(","));

                                                                for (int k = 0; k < strFunctionParamaters.Length; k++)
                                                                {
                                                                    // Joins the row's values with commas and then splits
                                                                    // them again into strValS. A DBNull value adds
                                                                    // nothing, so that position becomes an empty string.
                                                                    strVal = strVal + oDTCASEInput.Rows[0][strFunctionParamaters[k]];

                                                                    if (k < strFunctionParamaters.Length - 1)
                                                                    {
                                                                        strVal += ",";
                                                                    }
                                                                }
                                                                string[] strValS = strVal.ToString().Split(Convert.ToChar(","));

                                                                if (strValS.Length > 0)
                                                                {
                                                                    string strFieldName = null;
                                                                    oParams = null;
                                                                    oParams = new List<IDbDataParameter>();
                                                                    for (int k = 0; k < strValS.Length; k++)
                                                                    {
                                                                        strFieldName = oDTFieldName.Rows[k]["Name"].ToString();
                                                                        oParams.Add(oCon.GetINParameter(strFieldName, strValS[k].ToString(), DbType.String));
                                                                    }
                                                                    DataTable oDTCaseOutput;
                                                                    // Runs strFunctionName_1 as a stored procedure with
                                                                    // the named string parameters. Only the
                                                                    // DocGen_Remark column of the first result row is
                                                                    // kept. A result with no rows, or an empty remark,
                                                                    // sets the remark to empty.
                                                                    oDTCaseOutput = oCon.GetDataTableFromStProc(strFunctionName_1, oParams.ToArray());
                                                                    if (oDTCaseOutput.Rows.Count > 0)
                                                                    {
                                                                        if (!string.IsNullOrEmpty(oDTCaseOutput.Rows[0]["DocGen_Remark"].ToString()))
                                                                        {
                                                                            DocgenRemark = oDTCaseOutput.Rows[0]["DocGen_Remark"].ToString();
                                                                        }
                                                                        else
                                                                        {
                                                                            DocgenRemark = "";
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        DocgenRemark = "";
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
                                            }
                                            catch (Exception ex)
                                            {
                                                oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                                Rule.RM_Fail_Status = true;
                                                return false;
                                            }

                                            strSQL = null;
                                            oParams = null;
                                            strSQL = new StringBuilder();
                                            oParams = new List<IDbDataParameter>();
                                            bool boolHoldings = false;
                                            // Counts the note's active HOLDING-level rules whose
                                            // payment type contains CASH. boolHoldings becomes
                                            // true only when there is more than one such rule: one
                                            // rule gives false and two give true. When it is true,
                                            // both INSERT forms accept only Rule_Output_History
                                            // rows whose payment type is exactly 'CASH'. If the
                                            // query throws, the flag stays false and the rule is
                                            // flagged.
                                            strSQL.Append(" SELECT  RM_Payment_Type ");
                                            strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master WITH (NOLOCK)");
                                            strSQL.Append(" WHERE RM_note_master_ID =@NoteMasterID");
                                            strSQL.Append(" AND  rm_active_YN= 'Y'");
                                            strSQL.Append(" AND  RM_Rule_level='HOLDING' AND RM_Payment_Type like '%CASH%'");

                                            oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                                            try
                                            {
                                                if (oCon.GetDataTable(strSQL.ToString(), oParams.ToArray()).Rows.Count > 1)
                                                {
                                                    boolHoldings = true;
                                                }
                                                else
                                                {
                                                    boolHoldings = false;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                                Rule.RM_Fail_Status = true;
                                            }

                                            strSQL = null;
                                            oParams = null;
                                            strSQL = new StringBuilder();
                                            oParams = new List<IDbDataParameter>();
                                            bool boolHoldingsForValueDate = false;
                                            // Checks for active holding snapshots whose record
                                            // date equals the note's value date. The stock code
                                            // must be the note's asset, or the rule's RM_Asset
                                            // text when the template code is MERGER or MRGR- in
                                            // any case. For those two codes the template's UDF
                                            // table is also inner-joined on Template_ID and Sr_No,
                                            // so a note with no matching UDF row yields no
                                            // snapshot.
                                            strSQL.Append(" SELECT  HLD.*,NM.* ");
                                            strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                                            strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master NM WITH (NOLOCK)");
                                            if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                                            {
                                                strSQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID");
                                                strSQL.Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                                            }

                                            // Convert(Date, ...) drops the time part, so a
                                            // snapshot recorded at any time on the value date
                                            // matches.
                                            strSQL.Append("  WHERE Convert(Date, HLD.CEHDS_record_Date) = nm.Value_Date ");
                                            strSQL.Append(" AND NM.note_master_ID = @NoteMasterID");
                                            strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                                            if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                                            {
                                                strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = ").Append(Rule.RM_Asset.ToString());
                                            }
                                            else
                                            {
                                                strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                                            }
                                            oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                                            try
                                            {
                                                // The first row's curve_name column sets curve_name.
                                                // The SELECT returns HLD.* plus NM.*, so the column
                                                // must exist on one of those two tables or the
                                                // lookup throws into the catch below.
                                                DataTable CurveName = oCon.GetDataTable(strSQL.ToString(), oParams.ToArray());
                                                if (CurveName.Rows.Count > 0)
                                                {
                                                    boolHoldingsForValueDate = true;
                                                    curve_name = CurveName.Rows[0]["curve_name"].ToString();
                                                }
                                                else
                                                {
                                                    boolHoldingsForValueDate = false;
                                                }

                                                // When GetHoldingsBasedOnPreviousValueDate returns
                                                // false for this login, an exact value-date match is
                                                // forced whatever the query found. The non-curve
                                                // INSERT can fall back to the latest snapshot on or
                                                // before the value date only when that setting is
                                                // true and no same-day snapshot exists.
                                                if (!GlobalInternalMethods.GetHoldingsBasedOnPreviousValueDate(Request.LoginID))
                                                {
                                                    boolHoldingsForValueDate = true;
                                                }


                                            }
                                            catch (Exception ex)
                                            {
                                                oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                                                Rule.RM_Fail_Status = true;
                                            }


                                            strSQL = null;
                                            oParams = null;
                                            strSQL = new StringBuilder();
                                            oParams = new List<IDbDataParameter>();


                                            // The curve name chooses the INSERT form. VOLU or
                                            // CHOS, in any case, builds the first form when
                                            // GetHoldingsBasedOnCurveName is true for the login.
                                            // Any other curve name builds the second form, which
                                            // takes holdings directly from snapshots.
                                            if (curve_name.ToUpper() == "VOLU" || curve_name.ToUpper() == "CHOS")
                                            {
                                                if (GlobalInternalMethods.GetHoldingsBasedOnCurveName(Request.LoginID))
                                                {
                                                    // The INSERT column list and the SELECT list below
                                                    // are matched by position, not by name: 28 columns
                                                    // here, with CTM_Misc4 placed after CTM_Created_At.
                                                    // A column that is added, removed or moved must
                                                    // change in both lists at the same place.
                                                    strSQL.Append("Insert into crpact_transaction_master");
                                                    strSQL.Append(" (");
                                                    strSQL.Append(" CTM_Template_ID,");
                                                    strSQL.Append(" CTM_Note_Master_ID,");
                                                    strSQL.Append(" CTM_Template_Sr_No,");
                                                    strSQL.Append(" CTM_Holding_Snapshot_ID,");
                                                    strSQL.Append(" CTM_Stock_Code,");
                                                    strSQL.Append(" CTM_Customer_ID,");
                                                    strSQL.Append(" CTM_Record_Date,");
                                                    strSQL.Append(" CTM_Proposed_Pay_Amt,CTM_Actual_Pay_Amt,");
                                                    strSQL.Append(" CTM_Misc5,");
                                                    strSQL.Append(" CTM_Currency,");
                                                    strSQL.Append(" CTM_Transaction_Code,");
                                                    strSQL.Append(" CTM_SubTransaction_Code,");
                                                    strSQL.Append(" Payment_Date,");
                                                    strSQL.Append(" CTM_Rule_Level,");
                                                    strSQL.Append(" CTM_Docgen_Remark,");
                                                    strSQL.Append(" CTM_Active_YN,");
                                                    strSQL.Append(" CTM_Created_By,");
                                                    strSQL.Append(" CTM_Created_At,");
                                                    strSQL.Append(" CTM_Misc4,");
                                                    strSQL.Append(" CTM_RS_ID,CTM_Action_Class,CTM_Description,CTM_Payment_Type,CTM_GL_Amount_Code,CTM_User_Facing_YN,CTM_UDF_SR_No,CTM_UDF_Note_Master_Id");
                                                    strSQL.Append(" )");
                                                    // The first seven values come from derived table a:
                                                    // template id, note id, template serial, the
                                                    // Rule_Output_History id stored as
                                                    // CTM_Holding_Snapshot_ID, the asset as stock code,
                                                    // RH_Misc2 as customer id, and the value date as
                                                    // record date.
                                                    strSQL.Append(" select a.Template_ID,a.Note_Master_ID,a.template_Sr_No,a.RH_Id, a.Asset as Stock, a.RH_Misc2 as Customerid, a.Value_Date as ValueDate");


                                                    // Each CASE starts with a 'name = Case' header,
                                                    // which is T-SQL column-alias syntax, and an arm
                                                    // that can never be true. Rule-detail arms can then
                                                    // be appended the same way, and the CASE still has
                                                    // the WHEN arm that SQL requires when RuleDetailSet
                                                    // is null or empty.
                                                    if (string.IsNullOrEmpty(sbPaymentCase.ToString()))
                                                    {
                                                        sbPaymentCase.AppendLine("RH_Payment_Type = Case");//case insert
                                                        sbPaymentCase.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                    }
                                                    if (string.IsNullOrEmpty(sbAssetCase.ToString()))
                                                    {
                                                        sbAssetCase.AppendLine("RH_Asset = Case");//case insert
                                                        sbAssetCase.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                    }
                                                    if (string.IsNullOrEmpty(sbFormulaCase.ToString()))
                                                    {
                                                        sbFormulaCase.AppendLine("RH_Formula = Case");//case insert
                                                        sbFormulaCase.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                    }
                                                    if (string.IsNullOrEmpty(sbAmountCase.ToString()))
                                                    {
                                                        sbAmountCase.AppendLine("RH_Formula = Case");//case insert
                                                        sbAmountCase.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                    }
                                                    // Each rule detail adds one WHEN arm to every
                                                    // builder, in array order, so the first true
                                                    // condition decides the value. Conditions and
                                                    // formulas are spliced as SQL text and must be valid
                                                    // expressions over the columns available in the
                                                    // SELECT. The formatted-formula arm wraps the
                                                    // formula in STR(...,500,6), LTRIM and a cast to
                                                    // nvarchar(50). For example, a formula of 12.5
                                                    // yields '12.500000'.
                                                    if (RuleDetailSet != null)
                                                    {
                                                        foreach (RuleDetails rd in RuleDetailSet)
                                                        {
                                                            sbPaymentCase.Append(" WHEN ").Append(rd.RD_Condition_Text).Append(" THEN ").AppendLine(rd.RD_Payment_Type);
                                                            sbAssetCase.Append(" WHEN ").Append(rd.RD_Condition_Text).Append(" THEN ").AppendLine(rd.RD_Asset);
                                                            sbFormulaCase.Append(" WHEN ").Append(rd.RD_Condition_Text).Append(" THEN convert(nvarchar(50),LTRIM(STR(").Append(rd.RD_Formula).AppendLine(",500,6)))");
                                                            sbAmountCase.Append(" WHEN ").Append(rd.RD_Condition_Text).Append(" THEN ").Append(rd.RD_Formula);
                                                        }
                                                    }
                                                    // The ELSE arm is added only when RM_Otherwise_Text
                                                    // is non-empty, and it uses the rule's own payment
                                                    // type, asset and formula. Without it, a row that
                                                    // matches no condition gets NULL in these columns.
                                                    if (!string.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                                                    {
                                                        sbPaymentCase.Append(" ELSE ").AppendLine(Rule.RM_Payment_Type);
                                                        sbPaymentCase.AppendLine(" END ");
                                                        sbAssetCase.Append(" ELSE ").AppendLine(Rule.RM_Asset);
                                                        sbAssetCase.AppendLine(" END ");
                                                        sbFormulaCase.Append(" ELSE convert(nvarchar(50),LTRIM(STR(").AppendLine(Rule.RM_Formula).Append(",500,6)))");
                                                        sbFormulaCase.AppendLine(" END ");
                                                        sbAmountCase.Append(" ELSE ").AppendLine(Rule.RM_Formula);
                                                        sbAmountCase.AppendLine(" END ");
                                                    }
                                                    else
                                                    {
                                                        sbPaymentCase.AppendLine(" END ");
                                                        sbAssetCase.AppendLine(" END ");
                                                        sbFormulaCase.AppendLine(" END ");
                                                        sbAmountCase.AppendLine(" END ");
                                                    }
                                                    // The proposed and actual pay amounts both take the
                                                    // formatted-formula CASE. CTM_Misc5 takes the raw
                                                    // amount CASE, and CTM_Currency takes the asset
                                                    // CASE.
                                                    strSQL.Append(" ,").Append(sbFormulaCase.ToString());
                                                    strSQL.Append(" ,").Append(sbFormulaCase.ToString());
                                                    // Copies the amount CASE with any 'STR(' and
                                                    // ',500,6)' text removed and the literal 'NA'
                                                    // changed to '0'. A detail whose formula is the
                                                    // quoted 'NA' therefore puts '0' into CTM_Misc5.
                                                    strSQL.Append(", ").Append(sbAmountCase.ToString().Replace("STR(", "").Replace(",500,6)", "").Replace("'NA'", "'0'"));
                                                    strSQL.Append(", ").Append(sbAssetCase.ToString());
                                                    strSQL.Append(",@TransactionCode  ");
                                                    strSQL.Append(",@SubTransactionCode  ");
                                                    strSQL.Append(",a.Open_Date ");
                                                    strSQL.Append(",@RuleLevel ");
                                                    // Within this insert CTM_Active_YN is the constant
                                                    // 'Y', CTM_Created_By is the login id, and
                                                    // CTM_Created_At is the database server's current
                                                    // time from getDate().
                                                    strSQL.Append(", @DocgenRemark" + ",'Y',@UserID  Created_By, getDate() Created_At");
                                                    // CTM_Misc4 receives the customer's expected
                                                    // quantity from the
                                                    // Customer_CRPACT_Response_By_Product row, a column
                                                    // that only this form fills. CTM_UDF_SR_No receives
                                                    // the serial number. CTM_UDF_Note_Master_Id comes
                                                    // from the Note_master row that has FeesTemplateId
                                                    // and that serial number, and that subquery must
                                                    // return at most one note.
                                                    strSQL.Append(",a.CRBP_Customer_Expected_Quantity,@ScheduleID,@ActionClass,@Description,@PaymentType ,@GLAmountCode,@UserFacingYN,@SrNo ");
                                                    strSQL.Append(" ,(select Note_Master_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_master WITH(NOLOCK) where Template_Id=@FeesTemplateId  and Template_SR_No=@SrNo)");

                                                    strSQL.Append("  FROM (");
                                                    // Derived table a pairs each active HOLDING-level
                                                    // PAYMENT row in Rule_Output_History for this note
                                                    // with the note itself. The schedule date must equal
                                                    // the value date, the action class must equal the
                                                    // rule's insert condition, and RH_Misc3 must equal
                                                    // the note's curve code. The formula must also be
                                                    // non-zero, with 'NA' read as 0, so a formula of
                                                    // 'NA' is excluded.
                                                    strSQL.Append(" select NM.Template_ID,NM.Note_Master_ID,NM.template_Sr_No,RH.RH_Id, NM.Asset , RH.RH_Misc2 , NM.Value_Date ,NM.Curve_Code ,NM.Open_Date,CRBP.*,HLD.* from ");
                                                    strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Output_History RH WITH (NOLOCK)");
                                                    strSQL.Append(" Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM WITH (NOLOCK)");
                                                    strSQL.Append("  on RH.RH_Target_Field = NM.Note_Master_Id ");
                                                    strSQL.Append(" AND NM.note_master_ID =  @NoteMasterID");
                                                    strSQL.Append(" AND RH.RH_Rule_Level = 'HOLDING'");
                                                    strSQL.Append(" AND RH.RH_Active_YN = 'Y'");
                                                    strSQL.Append(" AND RH.RH_Payment_YN = 'PAYMENT'");
                                                    strSQL.Append(" AND RH.RH_Schedule_Date = NM.Value_Date");
                                                    strSQL.Append(" AND RH.RH_Action_Class = @InsertCondition");
                                                    strSQL.Append(" AND RH.RH_Misc3 = NM.Curve_Code");
                                                    strSQL.Append(" AND convert(FLOAT, replace(RH.RH_Formula, 'NA', 0)) <> 0");

                                                    if (boolHoldings)
                                                    {
                                                        strSQL.Append(" AND RH.RH_Payment_Type='CASH' ");
                                                    }
                                                    // Inner join: a customer without an active
                                                    // Customer_CRPACT_Response_By_Product row for this
                                                    // note gets no transaction in this form.
                                                    strSQL.Append(" join  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_CRPACT_Response_By_Product CRBP with(nolock) on NM.Note_Master_Id = CRBP.CRBP_Note_Master_ID");
                                                    strSQL.Append(" AND CRBP.CRBP_Active_YN = 'Y'");
                                                    strSQL.Append(" AND CRBP.CRBP_Customer_ID = RH.RH_Misc2");

                                                    // Left join: a customer with no active same-day
                                                    // snapshot for the note's asset still yields a row,
                                                    // with NULL holding columns.
                                                    strSQL.Append(" left join  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..EQCash_Holding_Details_Snapshot HLD WITH(NOLOCK)");
                                                    strSQL.Append(" on(Convert(DATE, HLD.CEHDS_record_Date) = nm.Value_Date)");
                                                    strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                                                    strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                                                    strSQL.Append(" AND NM.Note_Master_Id = @NoteMasterID");
                                                    strSQL.Append(" AND RH.RH_Misc2 = HLD.CEHDS_CEHD_Customer_ID");

                                                    strSQL.Append(" ) a");
                                                    // The outer query joins Rule_Output_History again as
                                                    // ROH on the same id. It then left-joins the
                                                    // customer's details from the customer database,
                                                    // Corp_Action_Minus_Qty rows flagged 'Y' for the
                                                    // customer and asset, the ROH1 totals and the
                                                    // template's UDF row.
                                                    strSQL.Append(" JOIN  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Output_History ROH WITH(NOLOCK) ON ROH.RH_ID = a.RH_ID");
                                                    strSQL.Append(" LEFT JOIN  ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD WITH(NOLOCK) ON convert(BIGINT, ROH.RH_Misc2) = CD.CustomerId");
                                                    strSQL.Append(" LEFT OUTER JOIN  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Corp_Action_Minus_Qty CAMQ WITH(NOLOCK) ON CAMQ.CAMQ_Customer_ID = a.RH_Misc2");
                                                    strSQL.Append(" AND CAMQ.CAMQ_Asset_Code = a.Asset");
                                                    strSQL.Append(" AND CAMQ.CAMQ_Misc1 = 'Y'");
                                                    strSQL.Append(" LEFT OUTER JOIN(");
                                                    // ROH1 totals the proposed pay amounts already
                                                    // written for this note by PAYMENT-level rules whose
                                                    // description is in functionName, counting 'NA' as
                                                    // 0. The totals are grouped by
                                                    // CTM_Holding_Snapshot_ID and joined back to the
                                                    // output row they were written against.
                                                    strSQL.Append(" SELECT sum(convert(FLOAT, replace(CTM.CTM_Proposed_Pay_Amt, 'NA', 0))) AS Rule_Result");
                                                    strSQL.Append(" , CTM.CTM_Holding_Snapshot_ID");
                                                    strSQL.Append(" FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..crpact_transaction_master CTM WITH(NOLOCK)");
                                                    strSQL.Append(" ,  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master RM WITH(NOLOCK)");
                                                    strSQL.Append(" ,  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Schedule RS WITH(NOLOCK)");
                                                    strSQL.Append(" WHERE RM.RM_Description IN (").Append(functionName).Append(")");
                                                    strSQL.Append(" AND CTM.CTM_RS_ID = RS.RS_Id");
                                                    strSQL.Append(" AND RS.RS_RM_Id = RM.RM_Id");
                                                    strSQL.Append(" AND RM.RM_Rule_Level = 'PAYMENT'");
                                                    strSQL.Append(" AND CTM.CTM_Active_YN = 'Y'");
                                                    strSQL.Append(" AND CTM_Note_Master_ID =  @NoteMasterID");
                                                    strSQL.Append(" GROUP BY CTM.CTM_Holding_Snapshot_ID");
                                                    strSQL.Append(" ) ROH1 ON ROH.RH_ID = ROH1.CTM_Holding_Snapshot_ID");
                                                    strSQL.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF  with(NOLOCK) ON UDF.Template_ID = a.Template_ID");
                                                    strSQL.Append(" AND UDF.Sr_No = a.Template_Sr_No");

                                                    // When a serial number exists, the table named by
                                                    // the rule's action class is added as a comma join
                                                    // and filtered to that serial; this WHERE is the
                                                    // only one on the outer query. When the value is '0'
                                                    // or empty, which can happen only for TOTAL rules,
                                                    // the clause is omitted.
                                                    if (oDTSrCaseInput.Rows[0]["SrNo"].ToString() != "0" && oDTSrCaseInput.Rows[0]["SrNo"].ToString() != "")
                                                    {
                                                        strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.RM_Action_Class).AppendLine(" UDF1 with(Nolock)");
                                                        strSQL.Append(" where UDF1.Sr_No = @SrNo");
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Same layout as the first form but without
                                                // CTM_Misc4, so there are 27 columns here and 27
                                                // values below. The two lists must stay aligned by
                                                // position.
                                                strSQL.Append("Insert into crpact_transaction_master");
                                                strSQL.Append(" (");
                                                strSQL.Append(" CTM_Template_ID,");
                                                strSQL.Append(" CTM_Note_Master_ID,");
                                                strSQL.Append(" CTM_Template_Sr_No,");
                                                strSQL.Append(" CTM_Holding_Snapshot_ID,");
                                                strSQL.Append(" CTM_Stock_Code,");
                                                strSQL.Append(" CTM_Customer_ID,");
                                                strSQL.Append(" CTM_Record_Date,");
                                                strSQL.Append(" CTM_Proposed_Pay_Amt,CTM_Actual_Pay_Amt,");
                                                strSQL.Append(" CTM_Misc5,");
                                                strSQL.Append(" CTM_Currency,");
                                                strSQL.Append(" CTM_Transaction_Code,");
                                                strSQL.Append(" CTM_SubTransaction_Code,");
                                                strSQL.Append(" Payment_Date,");
                                                strSQL.Append(" CTM_Rule_Level,");
                                                strSQL.Append(" CTM_Docgen_Remark,");
                                                strSQL.Append(" CTM_Active_YN,");
                                                strSQL.Append(" CTM_Created_By,");
                                                strSQL.Append(" CTM_Created_At,");
                                                strSQL.Append(" CTM_RS_ID,CTM_Action_Class,CTM_Description,CTM_Payment_Type,CTM_GL_Amount_Code,CTM_User_Facing_YN,CTM_UDF_SR_No,CTM_UDF_Note_Master_Id");
                                                strSQL.Append(" )");
                                                strSQL.Append(" select a.Template_ID,a.Note_Master_ID,a.template_Sr_No,a.RH_Id, a.Asset as Stock, a.RH_Misc2 as Customerid, a.Value_Date as ValueDate");


                                                if (string.IsNullOrEmpty(sbPaymentCase.ToString()))
                                                {
                                                    sbPaymentCase.AppendLine("RH_Payment_Type = Case");
                                                    sbPaymentCase.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                }
                                                if (string.IsNullOrEmpty(sbAssetCase.ToString()))
                                                {
                                                    sbAssetCase.AppendLine("RH_Asset = Case");
                                                    sbAssetCase.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                }
                                                if (string.IsNullOrEmpty(sbFormulaCase.ToString()))
                                                {
                                                    sbFormulaCase.AppendLine("RH_Formula = Case");
                                                    sbFormulaCase.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                }
                                                if (string.IsNullOrEmpty(sbAmountCase.ToString()))
                                                {
                                                    sbAmountCase.AppendLine("RH_Formula = Case");
                                                    sbAmountCase.AppendLine(" WHEN 1=2 THEN 'Not Possible'");
                                                }
                                                if (RuleDetailSet != null)
                                                {
                                                    foreach (RuleDetails rd in RuleDetailSet)
                                                    {
                                                        sbPaymentCase.Append(" WHEN ").Append(rd.RD_Condition_Text).Append(" THEN ").AppendLine(rd.RD_Payment_Type);
                                                        sbAssetCase.Append(" WHEN ").Append(rd.RD_Condition_Text).Append(" THEN ").AppendLine(rd.RD_Asset);
                                                        sbFormulaCase.Append(" WHEN ").Append(rd.RD_Condition_Text).Append(" THEN convert(nvarchar(50),LTRIM(STR(").Append(rd.RD_Formula).AppendLine(",500,6)))");
                                                        sbAmountCase.Append(" WHEN ").Append(rd.RD_Condition_Text).Append(" THEN ").Append(rd.RD_Formula);
                                                    }
                                                }
                                                if (!string.IsNullOrEmpty(Rule.RM_Otherwise_Text))
                                                {
                                                    sbPaymentCase.Append(" ELSE ").AppendLine(Rule.RM_Payment_Type);
                                                    sbPaymentCase.AppendLine(" END ");
                                                    sbAssetCase.Append(" ELSE ").AppendLine(Rule.RM_Asset);
                                                    sbAssetCase.AppendLine(" END ");
                                                    sbFormulaCase.Append(" ELSE convert(nvarchar(50),LTRIM(STR(").AppendLine(Rule.RM_Formula).Append(",500,6)))");
                                                    sbFormulaCase.AppendLine(" END ");
                                                    sbAmountCase.Append(" ELSE ").AppendLine(Rule.RM_Formula);
                                                    sbAmountCase.AppendLine(" END ");
                                                }
                                                else
                                                {
                                                    sbPaymentCase.AppendLine(" END ");
                                                    sbAssetCase.AppendLine(" END ");
                                                    sbFormulaCase.AppendLine(" END ");
                                                    sbAmountCase.AppendLine(" END ");
                                                }
                                                strSQL.Append(" ,").Append(sbFormulaCase.ToString());
                                                strSQL.Append(" ,").Append(sbFormulaCase.ToString());
                                                strSQL.Append(", ").Append(sbAmountCase.ToString().Replace("STR(", "").Replace(",500,6)", "").Replace("'NA'", "'0'"));
                                                strSQL.Append(", ").Append(sbAssetCase.ToString());
                                                strSQL.Append(",@TransactionCode  ");
                                                strSQL.Append(",@SubTransactionCode  ");
                                                strSQL.Append(",a.Open_Date ");
                                                strSQL.Append(",@RuleLevel ");
                                                strSQL.Append(", @DocgenRemark" + ",'Y',@UserID  Created_By, getDate() Created_At");
                                                strSQL.Append(",@ScheduleID,@ActionClass,@Description,@PaymentType ,@GLAmountCode,@UserFacingYN,@SrNo ");
                                                strSQL.Append(" ,(select Note_Master_Id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_master WITH(NOLOCK) where Template_Id=@FeesTemplateId  and Template_SR_No=@SrNo)");
                                                strSQL.Append("  FROM (");

                                                // In this form the snapshot is an inner comma join,
                                                // so only customers with an active snapshot for the
                                                // asset produce rows. There is no requirement for a
                                                // response row inside a;
                                                // Customer_CRPACT_Response_By_Product is left-joined
                                                // later as CCI.
                                                strSQL.Append(" select NM.Template_ID,NM.Note_Master_ID,NM.template_Sr_No,RH.RH_Id, NM.Asset , RH.RH_Misc2 , NM.Value_Date ,NM.Curve_Code ,NM.Open_Date,HLD.* from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Output_History RH WITH (NOLOCK),");
                                                strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                                                strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM WITH (NOLOCK)");
                                                if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                                                {
                                                    strSQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID");
                                                    strSQL.Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                                                }
                                                // When boolHoldingsForValueDate is true, the
                                                // snapshot must fall on the value date. Otherwise
                                                // any snapshot on or before the value date is
                                                // allowed, and the IN filter below keeps only the
                                                // latest one for each customer.
                                                if (boolHoldingsForValueDate)
                                                {
                                                    strSQL.Append("  WHERE(Convert(Date, HLD.CEHDS_record_Date) = nm.Value_Date)");
                                                }
                                                else
                                                {
                                                    strSQL.Append("  WHERE(Convert(Date, HLD.CEHDS_record_Date) <= nm.Value_Date)");
                                                }
                                                strSQL.Append(" AND NM.note_master_ID = @NoteMasterID");
                                                strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                                                if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                                                {
                                                    strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = ").Append(Rule.RM_Asset.ToString());
                                                }
                                                else
                                                {
                                                    strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                                                }
                                                if (!boolHoldingsForValueDate)
                                                {
                                                    // Matches each snapshot's record date and customer
                                                    // id, each converted to nvarchar and concatenated,
                                                    // against the latest record date per customer on or
                                                    // before the value date. For example, a customer
                                                    // with snapshots on two days before the value date
                                                    // keeps only the rows from the later day.
                                                    strSQL.Append(" AND convert(nvarchar, HLD.CEHDS_record_Date)+ convert(nvarchar,CEHDS_CEHD_Customer_Id) in");
                                                    strSQL.Append(" (SELECT  convert(nvarchar,max(HLD.CEHDS_record_Date))+ convert(nvarchar,CEHDS_CEHD_Customer_Id) ");
                                                    strSQL.Append(" FROM ");
                                                    strSQL.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..EQCash_Holding_Details_Snapshot HLD WITH (NOLOCK)");
                                                    strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_master NM WITH (NOLOCK)");

                                                    if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                                                    {
                                                        strSQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF  with(NOLOCK) ON UDF.Template_ID = NM.Template_ID");
                                                        strSQL.Append(" AND UDF.Sr_No = NM.Template_Sr_No");
                                                    }
                                                    strSQL.Append("  WHERE(Convert(Date, HLD.CEHDS_record_Date) <= nm.Value_Date)");
                                                    strSQL.Append(" AND NM.note_master_ID = @NoteMasterID");
                                                    strSQL.Append(" AND HLD.CEHDS_CEHD_Active_YN_Flag = 'Y'");
                                                    if (Rule.Template_Code.ToUpper() == "MERGER" || Rule.Template_Code.ToUpper() == "MRGR-")
                                                    {
                                                        strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = ").Append(Rule.RM_Asset.ToString());
                                                    }
                                                    else
                                                    {
                                                        strSQL.Append(" AND HLD.CEHDS_CEHD_Stock_Code = NM.Asset");
                                                    }
                                                    strSQL.Append(" group by CEHDS_CEHD_Customer_Id)");
                                                }
                                                // The Rule_Output_History filters match those of the
                                                // first form's derived table. Here the output row's
                                                // customer must also equal the snapshot's customer
                                                // id.
                                                strSQL.Append(" AND RH.RH_Rule_Level='HOLDING'");
                                                strSQL.Append(" and RH.RH_Active_YN='Y'");
                                                strSQL.Append(" AND RH.RH_Target_Field=NM.Note_Master_Id");
                                                strSQL.Append(" AND RH.RH_Payment_YN='PAYMENT'");
                                                strSQL.Append(" AND RH.RH_Schedule_Date=NM.Value_Date");
                                                strSQL.Append(" AND RH.RH_Action_Class=@InsertCondition");
                                                strSQL.Append(" AND NM.Note_Master_Id=@NoteMasterID  AND RH.RH_Misc2 = HLD.CEHDS_CEHD_Customer_ID");
                                                strSQL.Append(" AND RH.RH_Misc3=NM.Curve_Code");
                                                strSQL.Append(" AND convert(float,replace(RH.RH_Formula,'NA',0)) <> 0 ");

                                                if (boolHoldings)
                                                {
                                                    strSQL.Append(" AND RH.RH_Payment_Type='CASH' ");
                                                }
                                                strSQL.Append(" ) a");
                                                strSQL.Append(" JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Output_History ROH  with(NOLOCK) ON ROH.RH_ID = a.RH_ID");
                                                // Left join on customer id and the output row's
                                                // target note, so a customer with no response row is
                                                // kept, with NULL CCI columns.
                                                strSQL.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_CRPACT_Response_By_Product CCI WITH (NOLOCK) ON CCI.CRBP_Customer_ID = convert(bigint,a.RH_Misc2) and CCI.CRBP_Note_Master_ID=ROH.RH_Target_Field");
                                                strSQL.Append(" left Join ").Append(PELRORIO_DBN.Instance().CustomerDbName).Append("..CustomerDetails CD  WITH (NOLOCK) on convert(bigint,ROH.RH_Misc2)=CD.CustomerId");
                                                strSQL.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Corp_Action_Minus_Qty CAMQ WITH (NOLOCK)");
                                                strSQL.Append(" On CAMQ.CAMQ_Customer_ID = a.RH_Misc2");
                                                strSQL.Append(" AND CAMQ.CAMQ_Asset_Code=a.Asset");
                                                strSQL.Append(" AND CAMQ.CAMQ_Misc1 = 'Y'");

                                                strSQL.Append(" Left outer join (select sum(convert(float,replace(CTM.CTM_Proposed_Pay_Amt,'NA',0))) as Rule_Result,CTM.CTM_Holding_Snapshot_ID ");
                                                strSQL.Append(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..crpact_transaction_master CTM with(Nolock),");
                                                strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master RM with(Nolock),");
                                                strSQL.Append(" ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Schedule RS with(Nolock)");
                                                strSQL.Append(" where RM.RM_Description in (").Append(functionName).Append(")");
                                                strSQL.Append(" and CTM.CTM_RS_ID=RS.RS_Id");
                                                strSQL.Append(" and RS.RS_RM_Id=RM.RM_Id and RM.RM_Rule_Level='PAYMENT'");
                                                strSQL.Append(" and CTM.CTM_Active_YN='Y'");
                                                strSQL.Append(" and CTM_Note_Master_ID=@NoteMasterID  group by CTM.CTM_Holding_Snapshot_ID )ROH1 ON ROH.RH_ID = ROH1.CTM_Holding_Snapshot_ID");

                                                strSQL.Append(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF  with(NOLOCK) ON UDF.Template_ID = a.Template_ID");
                                                strSQL.Append(" AND UDF.Sr_No = a.Template_Sr_No");
                                                
                                                // Same serial-number filter as in the first form:
                                                // added only when a non-zero, non-empty serial
                                                // number exists.
                                                if (oDTSrCaseInput.Rows[0]["SrNo"].ToString() != "0" && oDTSrCaseInput.Rows[0]["SrNo"].ToString() != "")
                                                {
                                                    strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.RM_Action_Class).AppendLine(" UDF1 with(Nolock)");
                                                    strSQL.Append(" where UDF1.Sr_No = @SrNo");
                                                }
                                            }
                                            // Parameters are added once, after either text is
                                            // built, so one list covers the placeholders of both
                                            // forms. Every value is bound as a string.
                                            oParams.Add(oCon.GetINParameter("@SubTransactionCode", Rule.Sub_Transaction_Code.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@InsertCondition", Rule.RM_Insert_Condition.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@FeesTemplateId", FeesTemplateId.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@SrNo", oDTSrCaseInput.Rows[0]["SrNo"].ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@Rounding", Rule.RM_Default_Rounding.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@MessageFormat", Rule.RM_Message_Format.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@Description", Rule.RM_Description.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@TokenInsertYN", Rule.Token_InsertYN.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@ActionClass", Rule.RM_Action_Class.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@RuleLevel", Rule.RM_Rule_Level.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@DocgenRemark", DocgenRemark.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@UserFacingYN", Rule.User_Facing_Event.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@SeqNo", Rule.RM_Seq_No.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@UDFInsertionField", Rule.UDF_Intersection_Field.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@GLAmountCode", Rule.RM_Misc1.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@TransactionCode", Rule.Transaction_Code.ToString(), DbType.String));
                                            oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));
                                            // Single quotes are removed from the payment type
                                            // before binding. For example, a stored value of
                                            // 'CASH' with its quotes is bound as CASH.
                                            oParams.Add(oCon.GetINParameter("@PaymentType", Rule.RM_Payment_Type.Replace("'", "").ToString(), DbType.String));
                                            try
                                            {
                                                // The follow-up steps run only when ExecuteSQL
                                                // reports success and UDF_Intersection_Field is
                                                // non-empty. A false result skips them without
                                                // logging.
                                                if (oCon.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                                                {
                                                    if (Rule.UDF_Intersection_Field.ToString() != "")
                                                    {
                                                        strSQL = null;
                                                        oParams = null;
                                                        strSQL = new StringBuilder();
                                                        oParams = new List<IDbDataParameter>();
                                                        // Rounds both pay amounts to the DecimalAmount of
                                                        // the AssetDef entry whose Code equals the
                                                        // transaction currency. It applies to every active
                                                        // transaction of this schedule and note, not only to
                                                        // the rows just inserted. Rows whose proposed amount
                                                        // is '0.00', or whose currency has no AssetDef
                                                        // entry, are left unchanged. For example, 12.345678
                                                        // with DecimalAmount 2 becomes 12.35.
                                                        strSQL.Append(" Update  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..crpact_transaction_master  with(Rowlock)");
                                                        strSQL.Append(" Set CTM_Proposed_Pay_Amt=ROUND(CTM_Proposed_Pay_Amt,AD.DecimalAmount)");
                                                        strSQL.Append(" , CTM_Actual_Pay_Amt=ROUND(CTM_Actual_Pay_Amt,AD.DecimalAmount)");
                                                        strSQL.Append(" From  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..crpact_transaction_master CTM");
                                                        strSQL.Append(" , ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef AD With(Nolock)");
                                                        strSQL.Append(" where CTM.CTM_Active_YN='Y'");
                                                        strSQL.Append(" and CTM_Proposed_Pay_Amt<>'0.00'");
                                                        strSQL.Append(" and CTM.CTM_Currency=AD.Code ");
                                                        strSQL.Append(" and CTM.CTM_RS_Id =@ScheduleID");
                                                        strSQL.Append(" and CTM_Note_Master_ID=@NoteMasterID ");


                                                        oParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                                        oParams.Add(oCon.GetINParameter("@NoteMasterID", Rule.Note_Master_ID.ToString(), DbType.String));

                                                        try
                                                        {
                                                            if (oCon.ExecuteSQL(strSQL.ToString(), oParams.ToArray()))
                                                            {
                                                                strSQL = null;
                                                                oParams = null;
                                                                strSQL = new StringBuilder();
                                                                oParams = new List<IDbDataParameter>();
                                                                // Writes one TEMPLATE-level history row for each
                                                                // template-table row with the given Template_ID and
                                                                // Sr_No. UDF_Intersection_Field is used twice: it is
                                                                // bound as @UDFInsertionField for the target-field
                                                                // label, and it is spliced into the SELECT as the
                                                                // expression whose value becomes RUH_Rule_Result. It
                                                                // must therefore name a column or expression that is
                                                                // valid on that table.
                                                                strSQL.Append("INSERT INTO ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_UDF_History ");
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
                                                                strSQL.Append(",@ActionClass");//RH_Action_Class
                                                                strSQL.Append(", '', '', '' ");// Payment_Type, Asset, Formula
                                                                // The schedule date and schedule pre-date fill
                                                                // RUH_Schedule_Date and RUH_Value_Date, and the
                                                                // three status columns are NULL.
                                                                strSQL.Append(",@ScheduleDate, @SchedulePreDate ");
                                                                strSQL.Append(", NULL, NULL, NULL");
                                                                strSQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" With(NoLock)");
                                                                strSQL.Append(" WHERE Template_ID = @TemplateID ");
                                                                strSQL.Append(" AND Sr_No = @TemplateSrNo ");

                                                                oParams.Add(oCon.GetINParameter("@ScheduleID", Rule.RS_ID.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@UserID", Request.LoginID.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@UDFInsertionField", Rule.UDF_Intersection_Field.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@PaymentYN", Rule.RM_Payment_YN.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@ScheduleDate", Rule.RS_Schedule_Date.ToString(), DbType.String));
                                                                oParams.Add(oCon.GetINParameter("@SchedulePreDate", Rule.RS_Schedule_PreDate.ToString(), DbType.String));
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
                                #endregion
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure of the input-value query ends work on the rule with the
                            // flag set, but the method still returns true.
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            Rule.RM_Fail_Status = true;
                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage("Fees Rule Template ID not found for action class: " + Rule.RM_Action_Class.ToString());
                    }
                }
                catch (Exception ex)
                {
                    oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                    Rule.RM_Fail_Status = true;
                }
                // Also reached after any handled failure, so only the three early returns report
                // false.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs on every exit, including the early returns, so no statement text or
                // parameter list from this rule remains in the member builder for the next caller.
                strSQL = null;
                oParams = null;
            }

        }
    }
}
