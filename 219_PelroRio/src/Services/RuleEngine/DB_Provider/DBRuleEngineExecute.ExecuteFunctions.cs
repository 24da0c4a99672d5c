/*
 * Evaluates the functions attached to a rule. Each row of the function table names a target
 * database or assembly, a function type and a "~"-separated list of inputs. The code turns those
 * inputs into argument values and then calls a SQL scalar function, a stored procedure, a method
 * loaded by reflection or a service. ExecuteFunctions reads its input values with one query over
 * the note, template data and rule tables. ExecuteBasketFunctions takes them from a template row
 * the caller has already loaded, puts the basket table in front as XML, and writes each result
 * back into a template column. Both fill the shared oStructReflection field before calling
 * Reflection, which reads it, and both bind their SQL arguments through AddFunctionParameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Reflection;
using System.CodeDom.Compiler;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.RuleEngine;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace PelroRio.Services.RuleEngine.DB_Provider
{
    partial class DBRuleEngineExecute
    {
        /// <summary>
        /// Handles the function rows in order. For each row the inputs are collected twice, in the
        /// same order: credit_AccountNumber holds them as quoted, comma-separated text such as
        /// 'N1','12.50', and functionArgs holds the raw values. The text form feeds the EXE and
        /// service branches, and the list feeds the SQL branches. returnValue is never reset
        /// between rows, so the method returns the value set by the last row that produced one. The
        /// dtUDFTargetTable argument is replaced by the input query's result when that query
        /// succeeds.
        /// </summary>
        private string ExecuteFunctions(RuleMaster Rule, ExecuteRulesRequest Request, DataTable dtFunction, DataTable dtUDFTargetTable, string strNoteMasterID, string strTemplateID, string strSerialNumber)
        {
            string credit_AccountNumber = null;
            IFINIQDBAccess creditAccessor = null;
            StringBuilder sqlString = null;
            string csvInput = null;
            string[] csvInputSplit = null;
            string[] refObjectSplit = null;
            DataTable ud_UDF = null;
            string returnValue = string.Empty;
            int iParam = 0;
            bool iParam1;
            List<IDbDataParameter> oParamList;
            List<string> functionArgs = new List<string>();

            try
            {
                foreach (DataRow drfunction in dtFunction.Rows)
                {
                    // Resets the per-row state so that arguments built for one function never
                    // carry into the next.
                    credit_AccountNumber = "";
                    functionArgs = new List<string>();
                    sqlString = new StringBuilder();

                    // The name is compared upper-cased. Any unlisted name, including an empty one,
                    // falls back to the common database. The same column is used further down as
                    // the assembly file name for EXE rows and is passed on to the service calls.
                    switch (drfunction["UFD_DB_Name"].ToString().ToUpper())
                    {
                        case "CUSTOMER":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.CustomerDbName);
                            break;

                        case "DCD":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.DCDDBName);
                            break;

                        case "DEFINITION":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.DefinitionDBName);
                            break;

                        case "PELRORIO COMMON":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.CommonDBName);
                            break;

                        case "RATES":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.RatesDBName);
                            break;

                        default:
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.CommonDBName);
                            break;
                    }

                    // Only these six types collect inputs. Any other type leaves
                    // credit_AccountNumber empty, and the check further down then skips the row.
                    // SCHEDULE collects inputs but has no branch in the dispatch below, so it
                    // yields no result.
                    if (drfunction["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "SCHEDULE" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "EXE" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "WEB SERVICE" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "WCF SERVICE" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "SP")
                    {
                        
                        csvInput = drfunction["UFD_CSV_Input"].ToString().ToUpper();
                        // The input list is expected to start and end with "~". For example,
                        // "~NOTEMASTERID~AMOUNT~" splits into "", "NOTEMASTERID", "AMOUNT", "",
                        // and the first loop reads only the two middle entries.
                        csvInputSplit = csvInput.Split(Convert.ToChar("~"));

                        // Each entry in the reference-object list names the table alias for the
                        // input at the same position: NM, ND, RULE (alias RM) or DEFAULT (the
                        // template table UDF). This list is indexed with the same positions as the
                        // input list, so it needs at least as many entries.
                        refObjectSplit = drfunction["UFD_Reference_Object_CSV"].ToString().ToUpper().Split(Convert.ToChar("~"));
                        // From here on, csvInput is reused to build the select list.
                        csvInput = "";
                        // Skips the first and last split entries, because they are the empty
                        // pieces outside the outer "~" separators.
                        for (iParam = 1; iParam <= csvInputSplit.Length - 2; iParam++)
                        {
                            // iParam1 says whether the token, possibly rewritten, still has to be
                            // appended to the select list. The two tokens bound to request values
                            // append their own expression and clear the flag.
                            iParam1 = true;

                            // Well-known tokens are rewritten to real column names. ENTITYID and
                            // LOGINNAME are not columns, so they are selected as parameter values
                            // aliased to the token name, for example "@EntityID [ENTITYID]".
                            switch (csvInputSplit[iParam].ToString().ToUpper())
                            {
                                case "NOTEMASTERID":
                                    csvInputSplit[iParam] = "NM.Note_Master_Id";
                                    break;

                                case "TEMPLATEID":
                                    csvInputSplit[iParam] = "NM.Template_Id";
                                    break;

                                case "ENTITYID":
                                    csvInput = csvInput + "@EntityID [ENTITYID],";
                                    iParam1 = false;
                                    break;

                                case "LOGINNAME":
                                    csvInput = csvInput + "@LoginName [LOGINNAME],";
                                    iParam1 = false;
                                    break;

                                case "TEMPLATESRNO":
                                    csvInputSplit[iParam] = "UDF.Sr_No";
                                    break;
                            }

                            // Qualifies the token with its table alias. With reference DEFAULT,
                            // token AMOUNT becomes UDF.AMOUNT; with NM it becomes NM.AMOUNT. A
                            // DEFAULT token that already contains a dot is left as written. An
                            // unlisted reference value leaves the token unqualified.
                            switch (refObjectSplit[iParam].ToString().Trim().ToUpper())
                            {
                                case "NM":
                                    csvInputSplit[iParam] = "NM." + csvInputSplit[iParam].ToString();
                                    break;
                                case "ND":
                                    csvInputSplit[iParam] = "ND." + csvInputSplit[iParam].ToString();
                                    break;

                                case "RULE":
                                    csvInputSplit[iParam] = "RM." + csvInputSplit[iParam].ToString();
                                    break;

                                case "DEFAULT":
                                    if (!csvInputSplit[iParam].ToString().Contains("."))
                                    {
                                        csvInputSplit[iParam] = "UDF." + csvInputSplit[iParam].ToString();
                                    }
                                    break;
                            }

                            if (iParam1 == true)
                            {
                                csvInput = csvInput + csvInputSplit[iParam].ToString() + ",";
                            }
                        }

                        // Drops the trailing comma, so "UDF.AMOUNT,NM.X," becomes
                        // "UDF.AMOUNT,NM.X". This removal assumes at least one entry was appended.
                        csvInput = csvInput.Remove(csvInput.Length - 1, 1);
                        sqlString = new StringBuilder();
                        oParamList = new List<IDbDataParameter>();

                        // Selects the built column list from Note_Master, joined to the rule's
                        // template data table on template id and serial number and to Rule_Master
                        // on the note and rule id, for a single note. The two-dot form
                        // "..Note_Master" names the table in the database's default schema.
                        sqlString.AppendLine(" Select ").Append(csvInput);
                        sqlString.AppendLine(" From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Master NM with(Nolock)");
                        // The template data table is addressed as
                        // CommonDBName.RM_AppUser.Template_Code. Because table names cannot be SQL
                        // parameters, these parts are built into the text. With(Nolock) reads
                        // without waiting on writers' locks and may see uncommitted rows.
                        sqlString.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" UDF with(Nolock) on UDF.Template_Id=NM.Template_Id and UDF.Sr_No=NM.Template_Sr_No ");
                        sqlString.AppendLine(" Inner Join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Rule_Master RM with(Nolock) on RM.RM_Note_Master_Id=NM.Note_Master_Id and RM.RM_Id=@RM_Id ");
                        sqlString.AppendLine(" Where NM.Note_Master_Id=@Note_Master_Id");

                        // Both ids are bound as string parameters, whatever their type on the rule
                        // object.
                        oParamList.Add(creditAccessor.GetINParameter("@RM_Id", Rule.RM_ID.ToString(), DbType.String));
                        oParamList.Add(creditAccessor.GetINParameter("@Note_Master_Id", Rule.Note_Master_ID.ToString(), DbType.String));
                        // EntityID and LoginName are bound only when the select list refers to
                        // them, so the command never carries parameters it does not use.
                        if (csvInput.Contains("@EntityID"))
                        {
                            oParamList.Add(creditAccessor.GetINParameter("@EntityID", Request.EntityID.ToString(), DbType.String));
                        }
                        if (csvInput.Contains("@LoginName"))
                        {
                            oParamList.Add(creditAccessor.GetINParameter("@LoginName", Request.LoginID.ToString(), DbType.String));
                        }

                        try
                        {
                            // On success, the query result replaces the table the caller passed
                            // in, and every column value below is read from it.
                            dtUDFTargetTable = creditAccessor.GetDataTable(sqlString.ToString(), oParamList.ToArray());
                        }
                        catch(Exception ex)
                        {
                            // A failed input query is logged with the note id, rule id,
                            // description, error and SQL text, and the rule is marked failed
                            // through RM_Fail_Status. The method does not stop here: the loop
                            // below then reads from the table the caller passed in.
                            oLogger.LogInformationMessage("Rule With Note Master ID: " + Rule.Note_Master_ID.ToString() + " and rule ID: " + Rule.RM_ID.ToString() + " and rule description: " + Rule.RM_Description + "failed.");
                            oLogger.LogInformationMessage(ex.GetBaseException().ToString());
                            oLogger.LogDebugMessage("SQL: " + sqlString.ToString());

                            Rule.RM_Fail_Status = true; 
                        }


                        // The second pass turns each token into an argument value. It runs up to
                        // the last split entry, which is empty in the "~...~" form and is dropped
                        // by the IsNullOrEmpty check. Tokens rewritten above into column names,
                        // such as NM.Note_Master_Id, lose their alias and are read from the query
                        // row by that column name in the default branch.
                        for (iParam = 1; iParam <= csvInputSplit.Length - 1; iParam++)
                        {
                          
                            // Each Replace removes the alias text wherever it occurs in the token,
                            // not only at its start.
                            csvInput = csvInputSplit[iParam].ToString().Replace("UDF.", "").Replace("NM.", "").Replace("RM.", "").Replace("ND.", "").Trim();

                            if (!string.IsNullOrEmpty(csvInput))
                            {
                                switch (csvInput.ToUpper())
                                {
                                    case "NOTEMASTERID":
                                        // Note id, template id and serial number come from the
                                        // caller's strings. Only the login name and column values
                                        // pass through gFixSQLString for the quoted text, while
                                        // functionArgs always receives the unaltered value.
                                        credit_AccountNumber = credit_AccountNumber + "'" + strNoteMasterID + "',";
                                        functionArgs.Add(strNoteMasterID);
                                        break;
                                    case "TEMPLATEID":
                                        credit_AccountNumber = credit_AccountNumber + "'" + strTemplateID + "',";
                                        functionArgs.Add(strTemplateID);
                                        break;

                                    case "ENTITYID":
                                        credit_AccountNumber = credit_AccountNumber + "'" + Request.EntityID.ToString() + "',";
                                        functionArgs.Add(Request.EntityID.ToString());
                                        break;

                                    case "LOGINNAME":
                                        credit_AccountNumber = credit_AccountNumber + "'" + Core_String.gFixSQLString(Request.LoginID.ToString()) + "',";
                                        functionArgs.Add(Request.LoginID.ToString());
                                        break;

                                    case "TEMPLATESRNO":
                                        credit_AccountNumber = credit_AccountNumber + "'" + strSerialNumber + "',";
                                        functionArgs.Add(strSerialNumber);
                                        break;

                                    default:
                                        // Values come from the first row only, so the result needs
                                        // at least one row and a column named like the stripped
                                        // token. A value containing a dot, such as 12.50, is
                                        // passed on as text and never reaches the date check
                                        // below.
                                        if (dtUDFTargetTable.Rows[0][csvInput].ToString().Contains("."))
                                        {
                                            credit_AccountNumber = credit_AccountNumber + "'" + Core_String.gFixSQLString(dtUDFTargetTable.Rows[0][csvInput].ToString()) + "',";
                                            functionArgs.Add(dtUDFTargetTable.Rows[0][csvInput].ToString());
                                        }
                                        else
                                        {
                                            // Other values that parse as a date are passed in the
                                            // Core_Date.PelroRioDate format, not in the form the
                                            // column text had.
                                            if (DateTime.TryParse(dtUDFTargetTable.Rows[0][csvInput].ToString(), out _))
                                            {
                                                credit_AccountNumber = credit_AccountNumber + "'" + Core_Date.PelroRioDate(dtUDFTargetTable.Rows[0][csvInput].ToString()) + "',";
                                                functionArgs.Add(Convert.ToString(Core_Date.PelroRioDate(dtUDFTargetTable.Rows[0][csvInput].ToString())));
                                            }
                                            else
                                            {
                                                // Text that is neither dotted nor a date goes
                                                // through gFixSQLString for the quoted form and
                                                // stays raw in functionArgs.
                                                credit_AccountNumber = credit_AccountNumber + "'" + Core_String.gFixSQLString(dtUDFTargetTable.Rows[0][csvInput].ToString()) + "',";
                                                functionArgs.Add(dtUDFTargetTable.Rows[0][csvInput].ToString());
                                            }
                                        }
                                        break;
                                }
                               
                            }
                        }
                    }
                    // An empty text here means the type collected no inputs or every token was
                    // empty, and the row is skipped. Otherwise the trailing comma is removed, so
                    // "'A','B'," becomes "'A','B'".
                    if (!string.IsNullOrEmpty(credit_AccountNumber))
                    {
                        credit_AccountNumber = credit_AccountNumber.Remove(credit_AccountNumber.Length - 1, 1);
                        sqlString = new StringBuilder();

                        switch (drfunction["UFD_Function_Type"].ToString().ToUpper())
                        {
                            // For EXE rows, UFD_DB_Name is the assembly file name under the
                            // application startup path, and the class and function names locate
                            // the method. Reflection reads all of this from the shared
                            // oStructReflection field, so it must be filled before the call.
                            case "EXE":
                                oStructReflection = new UdtReflection();
                                oStructReflection.strAssemblyName = drfunction["UFD_DB_Name"].ToString();
                                oStructReflection.strClassName = drfunction["UFD_Class_Name"].ToString();
                                oStructReflection.strFunctionName = drfunction["UFD_Function_Name"].ToString();
                                // Strips the outer quotes, so "'A','B'" becomes "A','B".
                                // Reflection splits that back into A and B on the "','" separator.
                                credit_AccountNumber = credit_AccountNumber.Remove(0, 1);
                                credit_AccountNumber = credit_AccountNumber.Remove(credit_AccountNumber.Length - 1, 1);
                                oStructReflection.strParam = credit_AccountNumber;

                                // Without a function name nothing runs. If Reflection fails or
                                // returns no rows, returnValue keeps its earlier value. Only the
                                // first cell of the first row is used.
                                if (!string.IsNullOrEmpty(drfunction["UFD_Function_Name"].ToString()))
                                {
                                    if (Reflection(Request, ref ud_UDF))
                                    {
                                        if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                        {
                                            returnValue = ud_UDF.Rows[0][0].ToString();
                                        }
                                    }
                                }
                                break;

                            case "WCF SERVICE":
                                // "'A','B'" becomes "A~B" and then splits into A and B. The second
                                // Replace also deletes any apostrophe still left inside a value.
                                credit_AccountNumber = credit_AccountNumber.Replace("','", "~");
                                credit_AccountNumber = credit_AccountNumber.Replace("'", "");
                                String[] creditWSArgs = credit_AccountNumber.ToString().Split(Convert.ToChar("~"));
                                object oWSFunReturnValue = null;

                                // The row's database, class and function names are passed as the
                                // first three arguments, followed by the split values.
                                oWSFunReturnValue = InvokeWCFService(drfunction["UFD_DB_Name"].ToString(),drfunction["UFD_Class_Name"].ToString(), drfunction["UFD_Function_Name"].ToString(), creditWSArgs);
                                // Clears ud_UDF so that a table left by an earlier row is not
                                // taken as this call's result. A return type other than String,
                                // DateTime or DataTable leaves it null and returnValue unchanged.
                                ud_UDF = null;
                                if (oWSFunReturnValue.GetType() == typeof(System.String)|| oWSFunReturnValue.GetType() == typeof(System.DateTime))
                                {
                                    // The row is added before the column, but it still receives a
                                    // cell for that column, so the single value fits at position
                                    // 0,0.
                                    ud_UDF = new DataTable();
                                    ud_UDF.Rows.Add();
                                    ud_UDF.Columns.Add();
                                    ud_UDF.Rows[0][0] = Convert.ToString(oWSFunReturnValue);
                                }
                                else if (oWSFunReturnValue.GetType() == typeof(System.Data.DataTable))
                                {
                                    ud_UDF = (DataTable)oWSFunReturnValue;
                                }
                                if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                {
                                    returnValue = ud_UDF.Rows[0][0].ToString();
                                }
                                break;

                            case "WEB SERVICE":
                                // Removes all quotes and splits on commas, so "'A','B'" becomes
                                // "A,B" and then A and B. A value that contains its own comma
                                // becomes two arguments.
                                credit_AccountNumber = credit_AccountNumber.Replace("'", "");
                                String[] creditArgs = credit_AccountNumber.ToString().Split(Convert.ToChar(","));
                               
                                object oFunReturnValue = null;


                               oFunReturnValue = CallWebService(drfunction["UFD_DB_Name"].ToString(), drfunction["UFD_Class_Name"].ToString(), drfunction["UFD_Function_Name"].ToString(), creditArgs);
                               
                                // A string result is wrapped in a one-cell table. For a DataTable
                                // result, its first cell is taken. Any other type leaves
                                // returnValue unchanged.
                                if (oFunReturnValue.GetType() == typeof(System.String))
                                {
                                    ud_UDF = new DataTable();
                                    ud_UDF.Rows.Add();
                                    ud_UDF.Columns.Add();
                                    ud_UDF.Rows[0][0] = oFunReturnValue;
                                    if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                    {
                                        returnValue = ud_UDF.Rows[0][0].ToString();
                                    }
                                }
                                else if (oFunReturnValue.GetType() == typeof(System.Data.DataTable))
                                {
                                    ud_UDF = (DataTable)oFunReturnValue;
                                    if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                    {
                                        returnValue = ud_UDF.Rows[0][0].ToString();
                                    }
                                }
                                
                                break;

                            // Runs "select dbo.Name(@UFD_Param0,@UFD_Param1)" in one batch between
                            // SET ArithAbort ON and OFF, on the accessor chosen from UFD_DB_Name.
                            // The values come from functionArgs, not from the quoted text. The
                            // setting is left OFF for the connection after the batch.
                            case "FUNCTION":
                                oParamList = new List<IDbDataParameter>();
                                sqlString.AppendLine("SET ArithAbort ON");
                                // Only the arguments are parameters. The function name from the
                                // row is inserted into the statement as text, always in the dbo
                                // schema.
                                sqlString.AppendLine("select dbo." + drfunction["UFD_Function_Name"].ToString() + "(" + AddFunctionParameters(creditAccessor, functionArgs, oParamList) + ")");
                                sqlString.AppendLine("SET ArithAbort OFF");

                                try
                                {
                                    ud_UDF = creditAccessor.GetDataTable(sqlString.ToString(), oParamList.ToArray());
                                    if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                    {
                                        // The first cell of the first row becomes the result. An
                                        // empty result set leaves the earlier value in place.
                                        returnValue = ud_UDF.Rows[0][0].ToString();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }
                                break;

                            // Calls the procedure with the same parameter list as "exec dbo.Name
                            // @UFD_Param0,...". No result set is read: success sets returnValue to
                            // empty text, replacing any value an earlier row produced.
                            case "SP":
                                oParamList = new List<IDbDataParameter>();
                                sqlString.AppendLine("SET ArithAbort ON");
                                sqlString.AppendLine("exec dbo." + drfunction["UFD_Function_Name"].ToString() + " " + AddFunctionParameters(creditAccessor, functionArgs, oParamList));
                                sqlString.AppendLine("SET ArithAbort OFF");

                                try
                                {
                                    if (creditAccessor.ExecuteSQL(sqlString.ToString(), oParamList.ToArray()))
                                    {
                                        returnValue = "";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }
                                break;
                        }
                       
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // This is the value from the last row that set one, or empty text if no row did.
            return returnValue;
        }
        /// <summary>
        /// Collects arguments the same way as ExecuteFunctions, but without a query: values come
        /// from the first row of the dtUDFTargetTable the caller supplies, and the serialized
        /// basket table always comes first. After each function returns a usable value, that value
        /// is written into the template column named by the row's BAFD_Target_Field. Request comes
        /// first in this method's argument order.
        /// </summary>
        private string ExecuteBasketFunctions(ExecuteRulesRequest Request, RuleMaster Rule, DataTable dtFunction, DataTable dtBasketTable, DataTable dtUDFTargetTable, string strNoteMasterID, string strTemplateID, string strSerialNumber)
        {
            string credit_AccountNumber = null;
            IFINIQDBAccess creditAccessor = null;
            StringBuilder sqlString = null;
            string csvInput = null;
            string[] csvInputSplit = null;
            DataTable ud_UDF = null;
            string returnValue = string.Empty;
            int iParam = 0;
            List<IDbDataParameter> paramList = new List<IDbDataParameter>();
            List<string> functionArgs = new List<string>();

            try
            {
                foreach (DataRow drfunction in dtFunction.Rows)
                {
                    credit_AccountNumber = "";
                    functionArgs = new List<string>();
                    sqlString = new StringBuilder();
                    // There is no default branch here. An unlisted database name leaves
                    // creditAccessor as it was: null on the first row, or whatever an earlier row
                    // left in it.
                    switch (drfunction["UFD_DB_Name"].ToString().ToUpper())
                    {
                        case "CUSTOMER":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.CustomerDbName);
                            break;

                        case "DCD":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.DCDDBName);
                            break;

                        case "DEFINITION":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.DefinitionDBName);
                            break;

                        case "PELRORIO COMMON":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.CommonDBName);
                            break;

                        case "RATES":
                            creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.RatesDBName);
                            break;
                    }

                    if (drfunction["UFD_Function_Type"].ToString().ToUpper() == "FUNCTION" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "SCHEDULE" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "EXE" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "WEB SERVICE" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "WCF SERVICE" || drfunction["UFD_Function_Type"].ToString().ToUpper() == "SP")
                    {
                        csvInput = drfunction["UFD_CSV_Input"].ToString().ToUpper();
                        csvInputSplit = csvInput.Split(Convert.ToChar("~"));
                        // There is no reference-object list here. The loop runs to the last split
                        // entry, and the empty trailing piece is skipped.
                        for (iParam = 1; iParam <= csvInputSplit.Length - 1; iParam++)
                        {
                            // Before the first token, the basket table is serialized as XML with
                            // its schema, quoted, and added as the first argument to both lists.
                            // With "~A~B~" the arguments are the basket XML, then A's value, then
                            // B's value. Passing false for the hierarchy flag writes only this
                            // table.
                            if (iParam == 1)
                            {
                                System.IO.StringWriter sw = new System.IO.StringWriter();
                                dtBasketTable.WriteXml(sw, XmlWriteMode.WriteSchema, false);
                                string resultXml = sw.ToString();
                                credit_AccountNumber = credit_AccountNumber + "'" + Core_String.gFixSQLString(resultXml) + "',";
                                functionArgs.Add(resultXml);
                            }
                            // Only the UDF. prefix is stripped, so tokens with other aliases reach
                            // the default branch unchanged.
                            csvInput = csvInputSplit[iParam].ToString().Replace("UDF.", "").Trim();
                            if (!string.IsNullOrEmpty(csvInput))
                            {
                                switch (csvInput.ToUpper())
                                {
                                    case "NOTEMASTERID":
                                        credit_AccountNumber = credit_AccountNumber + "'" + strNoteMasterID + "',";
                                        functionArgs.Add(strNoteMasterID);
                                        break;

                                    case "TEMPLATEID":
                                        credit_AccountNumber = credit_AccountNumber + "'" + strTemplateID + "',";
                                        functionArgs.Add(strTemplateID);
                                        break;

                                    case "ENTITYID":
                                        credit_AccountNumber = credit_AccountNumber + "'" + Request.EntityID.ToString() + "',";
                                        functionArgs.Add(Request.EntityID.ToString());
                                        break;

                                    case "LOGINNAME":
                                        credit_AccountNumber = credit_AccountNumber + "'" + Core_String.gFixSQLString(Request.LoginID.ToString()) + "',";
                                        functionArgs.Add(Request.LoginID.ToString());
                                        break;

                                    case "TEMPLATESRNO":
                                        credit_AccountNumber = credit_AccountNumber + "'" + strSerialNumber + "',";
                                        functionArgs.Add(strSerialNumber);
                                        break;

                                    default:
                                        // A BA. token passes its name rather than a value:
                                        // "BA.AMOUNT" yields the argument AMOUNT.
                                        if (csvInput.Contains("BA."))
                                        {
                                            credit_AccountNumber = credit_AccountNumber + "'" + csvInput.Replace("BA.", "") + "',";
                                            functionArgs.Add(csvInput.Replace("BA.", ""));
                                        }
                                        else
                                        {
                                            // Other tokens are read from the first row of the
                                            // caller's dtUDFTargetTable, so it must contain at
                                            // least one row with a matching column. The dot and
                                            // date handling is the same as in ExecuteFunctions.
                                            if (dtUDFTargetTable.Rows[0][csvInput].ToString().Contains("."))
                                            {
                                                credit_AccountNumber = credit_AccountNumber + "'" + Core_String.gFixSQLString(dtUDFTargetTable.Rows[0][csvInput].ToString()) + "',";
                                                functionArgs.Add(dtUDFTargetTable.Rows[0][csvInput].ToString());
                                            }
                                            else
                                            {
                                                if (DateTime.TryParse(dtUDFTargetTable.Rows[0][csvInput].ToString(), out _))
                                                {

                                                    credit_AccountNumber = credit_AccountNumber + "'" + Core_Date.PelroRioDate(dtUDFTargetTable.Rows[0][csvInput].ToString()) + "',";
                                                    functionArgs.Add(Convert.ToString(Core_Date.PelroRioDate(dtUDFTargetTable.Rows[0][csvInput].ToString())));
                                                }
                                                else
                                                {
                                                    credit_AccountNumber = credit_AccountNumber + "'" + Core_String.gFixSQLString(dtUDFTargetTable.Rows[0][csvInput].ToString()) + "',";
                                                    functionArgs.Add(dtUDFTargetTable.Rows[0][csvInput].ToString());
                                                }
                                            }
                                        }
                                        break;
                                }
                            }
                        }
                    }
                    // When the input list has at least two split entries, the basket XML is always
                    // present, so the text is non-empty for every type that collects inputs.
                    // Otherwise the row is skipped, including the write-back.
                    if (!string.IsNullOrEmpty(credit_AccountNumber))
                    {
                        credit_AccountNumber = credit_AccountNumber.Remove(credit_AccountNumber.Length - 1, 1);
                        switch (drfunction["UFD_Function_Type"].ToString().ToUpper())
                        {
                            case "EXE":
                                oStructReflection = new UdtReflection();
                                oStructReflection.strAssemblyName = drfunction["UFD_DB_Name"].ToString();
                                oStructReflection.strClassName = drfunction["UFD_Class_Name"].ToString();
                                oStructReflection.strFunctionName = drfunction["UFD_Function_Name"].ToString();
                                credit_AccountNumber = credit_AccountNumber.Remove(0, 1);
                                credit_AccountNumber = credit_AccountNumber.Remove(credit_AccountNumber.Length - 1, 1);
                                oStructReflection.strParam = credit_AccountNumber;

                                if (!string.IsNullOrEmpty(drfunction["UFD_Function_Name"].ToString()))
                                {
                                    // If Reflection fails or returns no rows, continue skips the
                                    // write-back for this row. An empty function name falls
                                    // through to the write-back with returnValue unchanged.
                                    if (Reflection(Request, ref ud_UDF) && ud_UDF != null && ud_UDF.Rows.Count > 0)
                                    {
                                        returnValue = ud_UDF.Rows[0][0].ToString();
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                break;

                            case "WCF SERVICE":
                                // The WCF arguments are built as in ExecuteFunctions. With no
                                // usable result, continue skips the write-back.
                                credit_AccountNumber = credit_AccountNumber.Replace("','", "~");
                                credit_AccountNumber = credit_AccountNumber.Replace("'", "");
                                String[] creditWSArgs = credit_AccountNumber.ToString().Split(Convert.ToChar("~"));
                                object oWSFunReturnValue = null;

                                oWSFunReturnValue = InvokeWCFService(drfunction["UFD_DB_Name"].ToString(), drfunction["UFD_Class_Name"].ToString(), drfunction["UFD_Function_Name"].ToString(), creditWSArgs);
                                ud_UDF = null;
                                if (oWSFunReturnValue.GetType() == typeof(System.String) || oWSFunReturnValue.GetType() == typeof(System.DateTime))
                                {
                                    ud_UDF = new DataTable();
                                    ud_UDF.Rows.Add();
                                    ud_UDF.Columns.Add();
                                    ud_UDF.Rows[0][0] = Convert.ToString(oWSFunReturnValue);
                                }
                                else if (oWSFunReturnValue.GetType() == typeof(System.Data.DataTable))
                                {
                                    ud_UDF = (DataTable)oWSFunReturnValue;
                                }
                                if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                {
                                    returnValue = ud_UDF.Rows[0][0].ToString();
                                }
                                else
                                {
                                    continue;
                                }
                                break;

                            case "WEB SERVICE":
                                // The comma split is the same as in ExecuteFunctions. A string
                                // result is always written back, while a DataTable with no rows
                                // skips the write-back.
                                credit_AccountNumber = credit_AccountNumber.Replace("'", "");
                                String[] creditArgs = credit_AccountNumber.ToString().Split(Convert.ToChar(","));

                                
                                object oFunReturnValue = null;


                                oFunReturnValue = CallWebService(drfunction["UFD_DB_Name"].ToString(), drfunction["UFD_Class_Name"].ToString(), drfunction["UFD_Function_Name"].ToString(), creditArgs);
                                if (oFunReturnValue.GetType() == typeof(System.String))
                                {
                                    ud_UDF = new DataTable();
                                    ud_UDF.Rows.Add();
                                    ud_UDF.Columns.Add();
                                    ud_UDF.Rows[0][0] = oFunReturnValue;
                                    if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                    {
                                        returnValue = ud_UDF.Rows[0][0].ToString();
                                    }
                                }
                                else if (oFunReturnValue.GetType() == typeof(System.Data.DataTable))
                                {
                                    ud_UDF = (DataTable)oFunReturnValue;
                                    if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                    {
                                        returnValue = ud_UDF.Rows[0][0].ToString();
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                break;

                            // Same statement as in ExecuteFunctions. An empty result set skips the
                            // write-back through continue.
                            case "FUNCTION":
                                paramList = new List<IDbDataParameter>();
                                sqlString.AppendLine("SET ArithAbort ON");
                                sqlString.AppendLine("select dbo." + drfunction["UFD_Function_Name"].ToString() + "(" + AddFunctionParameters(creditAccessor, functionArgs, paramList) + ")");
                                sqlString.AppendLine("SET ArithAbort OFF");

                                try
                                {
                                    ud_UDF = creditAccessor.GetDataTable(sqlString.ToString(), paramList.ToArray());
                                    if (ud_UDF != null && ud_UDF.Rows.Count > 0)
                                    {
                                        returnValue = ud_UDF.Rows[0][0].ToString();
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }
                                break;

                            // There is no continue in this branch, so the write-back always runs.
                            // It writes empty text when ExecuteSQL reports success, and otherwise
                            // whatever returnValue held.
                            case "SP":
                                paramList = new List<IDbDataParameter>();
                                sqlString.AppendLine("SET ArithAbort ON");
                                sqlString.AppendLine("exec dbo." + drfunction["UFD_Function_Name"].ToString() + " " + AddFunctionParameters(creditAccessor, functionArgs, paramList));
                                sqlString.AppendLine("SET ArithAbort OFF");

                                try
                                {
                                    if (creditAccessor.ExecuteSQL(sqlString.ToString(), paramList.ToArray()))
                                    {
                                        returnValue = "";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }
                                break;
                        }
                        paramList = null;
                        sqlString = null;
                        paramList = null;
                        // Uses a fresh builder and parameter list for the write-back statement.
                        sqlString = new StringBuilder();
                        paramList = new List<IDbDataParameter>();
                        // The write-back always goes to the common database, whatever UFD_DB_Name
                        // the function used.
                        creditAccessor = (PELRORIO_DB_FACTORY.CreateFactory()).GetAccessor(DBN.CommonDBName);
                        // Builds an UPDATE of the template data table that sets the column named
                        // in BAFD_Target_Field, with ROWLOCK asking for row-level locks. The
                        // column name is inserted as text, so dtFunction must have a
                        // BAFD_Target_Field column, or the DataRow indexer throws.
                        sqlString.Append("UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(" WITH(ROWLOCK) ");
                        sqlString.Append(" SET ").Append(drfunction["BAFD_Target_Field"].ToString()).Append(" = @ReturnValue");
                        sqlString.Append(" WHERE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(".Template_ID = @TemplateID");
                        sqlString.Append(" AND ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".").Append(Rule.RM_AppUser).Append(".").Append(Rule.Template_Code).AppendLine(".Sr_No = @TemplateSrNo");

                        // The row is chosen by the rule's UA_Template_ID and Template_Sr_No, not
                        // by the strTemplateID and strSerialNumber arguments. All three values are
                        // bound as strings.
                        paramList.Add(creditAccessor.GetINParameter("@TemplateSrNo", Rule.Template_Sr_No.ToString(), DbType.String));
                        paramList.Add(creditAccessor.GetINParameter("@TemplateID", Rule.UA_Template_ID.ToString(), DbType.String));
                        paramList.Add(creditAccessor.GetINParameter("@ReturnValue", returnValue, DbType.String));

                        try
                        {
                            creditAccessor.ExecuteSQL(sqlString.ToString(), paramList.ToArray());
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Returns the value from the last row that set one.
            return returnValue;
        }



        /// <summary>
        /// Loads the assembly named in oStructReflection, builds an instance of the named class,
        /// converts the parameter text by position into the target method's parameter types, and
        /// invokes the method. Returns true only when the whole sequence completes. Any exception
        /// gives false and is not logged, including a missing type, an overloaded method name, too
        /// few values, a failed conversion, or an exception thrown inside the invoked method. Table
        /// results come back through dtDetails, while other results are only logged.
        /// </summary>
        private bool Reflection(ExecuteRulesRequest Request, ref DataTable dtDetails)
        {
            bool retValue = false;
            string strParamAll = string.Empty;
            string[] strParameters = null;
            string[] strAppPath = new string[2];
            Type type = null;
            int iParam = 0;
            Type[] paramTypes = null;
            string className = null;
            object[] cnstrArgs = null;
            object objClass = null;
            System.Reflection.MethodInfo method = null;
            object[] parameters = null;
            // The path is computed before the try block, so an exception from this call reaches
            // the caller instead of becoming false.
            string strApplicationPath = GlobalInternalMethods.ApplicationStartupPath(Request.LoginID);

            try
            {
                strParamAll = oStructReflection.strParam.ToString();
                if (!string.IsNullOrEmpty(strParamAll))
                {
                    // "A','B','C" becomes "A~B~C" and splits into three values. Text without the
                    // separator stays one value, and empty text gives one empty value.
                    strParamAll = strParamAll.Replace("','", "~");
                }
                strParameters = strParamAll.ToString().Split(Convert.ToChar("~"));
                // The assembly path is the startup path, a backslash and the file name. A missing
                // file is logged and returns false without throwing.
                strAppPath[0] = strApplicationPath + "\\" + oStructReflection.strAssemblyName.ToString();

                if (File.Exists(strAppPath[0].ToString()) == false)
                {
                    oLogger.LogInformationMessage("Assembly not found at " + strAppPath[0].ToString());
                    return retValue;
                }

                Assembly A = Assembly.LoadFrom(strAppPath[0].ToString());
                // GetTypes loads every type in the assembly. If any type fails to load it throws,
                // and the catch below turns that into false.
                A.GetTypes();
                className = oStructReflection.strClassName.ToString();
                // The class name must be namespace-qualified. A name that is not found gives null,
                // the constructor lookup below then throws, and the result is false.
                type = A.GetType(className);
                iParam = 0;
                // The parameters of the last constructor examined are counted into iParam. Each one
                // is given the placeholder value 5, as a string or as an int.
                foreach (var item in type.GetConstructors())
                {
                    var aryParams = item.GetParameters();
                    iParam = 0;
                    // Both arrays are resized to each constructor's parameter count, so after the
                    // loop they match the last constructor examined.
                    System.Array.Resize(ref cnstrArgs, aryParams.Length);
                    System.Array.Resize(ref paramTypes, aryParams.Length);
                    for (var i = 0; i < aryParams.Length; i++, iParam++)
                    {
                        switch (aryParams[i].ParameterType.Name.Trim().ToUpper())
                        {
                            case "STRING":
                                paramTypes[iParam] = typeof(string);
                                cnstrArgs[iParam] = System.Convert.ToString(5);
                                break;
                            case "INT32":
                            case "INTEGER":
                                paramTypes[iParam] = typeof(int);
                                cnstrArgs[iParam] = System.Convert.ToInt32(5);
                                break;
                            case "INT64":
                                paramTypes[iParam] = typeof(Int64);
                                cnstrArgs[iParam] = System.Convert.ToInt64(5);
                                break;
                            default:
                                paramTypes[iParam] = typeof(string);
                                cnstrArgs[iParam] = System.Convert.ToString(5);
                                break;
                        }
                    }
                }

                // When the last constructor examined takes no parameters, the parameterless constructor is used.
                if (iParam == 0){
                    // A class whose last examined constructor has no parameters must have a public
                    // parameterless constructor. Otherwise GetConstructor returns the one whose
                    // parameter types equal paramTypes.
                    objClass = type.GetConstructor(Type.EmptyTypes).Invoke(null);
                }else{
                    objClass = (type.GetConstructor(paramTypes)).Invoke(cnstrArgs);
                }

                iParam = 0;
                // Only public instance methods are found. A name shared by several overloads makes
                // GetMethod throw, and a missing name leaves method null; both end in false.
                method = type.GetMethod(oStructReflection.strFunctionName.ToString(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                var aryParams1 = method.GetParameters();
                // Values are taken by position: method parameter j uses strParameters[j], so the
                // parameter text must hold at least as many values as the method has parameters.
                // The parameters array grows by one slot per parameter.
                for (int j = 0; j < aryParams1.Length; iParam++, j++)
                {
                    var aryParam = aryParams1[j];
                    Array.Resize(ref parameters, iParam + 1);
                    // By-ref type names end in "&", as in "String&", which is removed before
                    // matching. A by-ref DataTable gets a new empty table named ProductDetails,
                    // and that position's text goes unused. Values the method writes back through
                    // by-ref parameters are never read.
                    if (aryParam.ParameterType.IsByRef)
                    {
                        switch (aryParam.ParameterType.Name.ToString().ToUpper().Replace("&",""))
                        {
                            case "STRING":
                                parameters[iParam] = strParameters[iParam].ToString();
                                break;
                            case "INT32":
                            case "INTEGER":
                                parameters[iParam] = System.Convert.ToInt32(strParameters[iParam].ToString());
                                break;
                            case "INT64":
                                parameters[iParam] = System.Convert.ToInt64(strParameters[iParam].ToString());
                                break;
                            case "DATATABLE":
                                parameters[iParam] = new DataTable("ProductDetails");
                                break;
                            case "BOOLEAN":
                                parameters[iParam] = System.Convert.ToBoolean(strParameters[iParam].ToString());
                                break;

                            case "DATETIME":
                                parameters[iParam] = System.Convert.ToDateTime(strParameters[iParam].ToString());
                                break;

                            default:
                                parameters[iParam] = strParameters[iParam].ToString();
                                break;
                        }
                        continue;
                    }

                    // Types are matched by their short name, such as String, Int32, Boolean or
                    // DateTime, and any other type receives the text. Dates convert with the
                    // current culture, and booleans need "True" or "False" text.
                    switch (aryParam.ParameterType.Name.ToString().ToUpper())
                    {
                        // Invalid parameter hence skipping
                        case "IFINIQDBACCESS":
                            // The continue leaves this slot null, so the method receives null for
                            // that parameter and the value at this position is unused.
                            continue;
                        case "STRING":
                            parameters[iParam] = strParameters[iParam].ToString();
                            break;
                        case "INT32":
                        case "INTEGER":
                            parameters[iParam] = System.Convert.ToInt32(strParameters[iParam].ToString());
                            break;
                        case "INT64":
                            parameters[iParam] = System.Convert.ToInt32(strParameters[iParam].ToString());
                            break;
                        case "BOOLEAN":
                            parameters[iParam] = System.Convert.ToBoolean(strParameters[iParam].ToString());
                            break;
                        case "DATETIME":
                            parameters[iParam] = System.Convert.ToDateTime(strParameters[iParam].ToString());
                            break;
                        default:
                            parameters[iParam] = System.Convert.ToString(strParameters[iParam].ToString());
                            break;
                    }

                }

                // String, Int32 and Boolean results are only written to the log as text. Results
                // typed DataTable are handed back through dtDetails.
                switch (method.ReturnType.Name.ToString().ToUpper())
                {
                    case "STRING":
                        oLogger.LogInformationMessage(method.Invoke(objClass, parameters).ToString());
                        break;
                    case "INT32":
                    case "INTEGER":
                        oLogger.LogInformationMessage(method.Invoke(objClass, parameters).ToString());
                        break;
                    case "BOOLEAN":
                        oLogger.LogInformationMessage(method.Invoke(objClass, parameters).ToString());
                        break;
                    case "DATATABLE":
                        // dtDetails changes only for table-returning methods. Otherwise the
                        // caller's table stays as it was.
                        dtDetails = (DataTable)method.Invoke(objClass, parameters);
                        break;
                    case "DATABASE_TRANSACTION_RESPEONSE":
                        dtDetails = (DataTable)method.Invoke(objClass, parameters);
                        break;
                    case "DATE":
                        break;
                    case "DATETIME":
                        break;
                    default:
                        oLogger.LogInformationMessage((string)method.Invoke(objClass, parameters));
                        break;
                }
                // Reached only after the instance was built and the method was invoked without an
                // exception.
                retValue = true;
            }
            catch (Exception)
            {
                // The exception is discarded, and the caller sees only false.
                retValue = false;
            }
            return retValue;
        }


        private static string AddFunctionParameters(IFINIQDBAccess accessor, List<string> values, List<IDbDataParameter> paramList)
        {
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < values.Count; i++)
            {
                string name = "@UFD_Param" + i;
                paramList.Add(accessor.GetINParameter(name, values[i], DbType.String));
                if (i > 0)
                {
                    names.Append(",");
                }
                names.Append(name);
            }
            return names.ToString();
        }

        private object CallWebService(string webServiceAsmxUrl, string serviceName, string methodName, object[] args)
        {
            try
            {
                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
    }
}
