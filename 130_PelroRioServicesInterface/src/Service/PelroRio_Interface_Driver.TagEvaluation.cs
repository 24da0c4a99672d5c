/*
 * Fills and evaluates template tags held in dtTags_Info, a table shared across the partial class
 * in which each row carries a tag's name, data type, formatting value and current value.
 * InsertTagValuesinTagsDt copies one record's columns into matching rows. EvaluateUdfTags then
 * walks the rows and hands those whose data type is in LstUdfTypes to GetTagvalue. The Evaluate
 * methods split colon-separated tag text, most of them accepting # as an alternate separator, and
 * resolve it from formulas, database functions, views and stored procedures, configuration
 * settings, dates and nested IF conditions. Function, view and procedure results are cached by
 * name in FunctionDtSet, ViewDtSet and SpDataSet, and each lookup here reads only the first row.
 */
using System;
using System.Data;
using System.Globalization;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System.Collections.Generic;
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.InterfaceCaller;
using PelroRio.NDLib.BrarariaService;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;

namespace PelroRio.Services.Interface.Service
{
    public partial class PelroRio_Interface_Driver : IPelroRio_Interface_Driver
    {
        /// <summary>
        /// Copies one record's values into the tag table. Every TAG_VALUE is blanked first, so a
        /// tag with no matching column in ioRecData ends up empty instead of keeping the previous
        /// record's value. Only the first row of ioRecData is read, so with no rows the Rows[0]
        /// access throws as soon as a tag matches a column.
        /// </summary>
        private void InsertTagValuesinTagsDt(DataTable ioRecData)
        {
            try
            {
                // TAG_VALUE here and Tag_Value below are the same column, because DataRow column
                // names are matched without regard to case.
                clearValuesRows();
                foreach (DataRow item in dtTags_Info.Rows)
                {

                    // The column indexer returns null when ioRecData has no column of that name,
                    // which sends the row to the IFMEMBER/UPPERMEMBER branch.
                    if (ioRecData.Columns[item["TAGS_WITHOUT_BRACKETS"].ToString()] != null)
                    {
                        // The DataColumnCollection name lookup can also return a column whose name
                        // differs only in case, so this exact comparison keeps exact-case matches
                        // only; a case-only match is skipped and leaves the value blank.
                        if (ioRecData.Columns[item["TAGS_WITHOUT_BRACKETS"].ToString()].ColumnName == item["TAGS_WITHOUT_BRACKETS"].ToString())
                        {
                            // item[1] is the tag row's second column by position, and its text
                            // names the ioRecData column to read. The same raw value goes into
                            // Tag_Value and TAG_VALUE_WITHOUT_FORMATTING. Formatting steps such as
                            // FormatNumericTag rewrite only Tag_Value, so the second column keeps
                            // the value as received.
                            item["Tag_Value"] = ioRecData.Rows[0][item[1].ToString()];
                            item["TAG_VALUE_WITHOUT_FORMATTING"] = ioRecData.Rows[0][item[1].ToString()];
                        }
                    }
                    else if (item["Tags_DataType"]?.ToString() == "IFMEMBER" || item["Tags_DataType"]?.ToString() == "UPPERMEMBER")
                    {
                        // IFMEMBER and UPPERMEMBER tags with no record column take their own name
                        // as value, so a row named ABC gets Tag_Value ABC.
                        item["Tag_Value"] = item["TAGS_WITHOUT_BRACKETS"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resets TAG_VALUE to an empty string on every tag row; an empty table leaves nothing to
        /// do.
        /// </summary>
        private void clearValuesRows()
        {
            try
            {
                foreach (var item in dtTags_Info.Rows)
                {
                    ((DataRow)item)["TAG_VALUE"] = "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a SQL select-list fragment of aliased columns from dtTags_Info. A row is included
        /// only when its TAGS_DATATYPE is non-empty, is not one of LstUdfTypes, and its name
        /// contains an underscore; the text before the first underscore becomes a table qualifier.
        /// LstUdfTypes has to be loaded already, since Contains is called on it directly. Returns
        /// an empty string when no row qualifies.
        /// </summary>
        private string GetTagsSql()
        {
            string AliasColumnList = string.Empty;
            string ConfigColumnList = string.Empty;
            string ColumnList = "";
            string DataType = "";
            try
            {
                foreach (DataRow item in dtTags_Info.Rows)
                {
                    ColumnList = "";
                    DataType = "";
                    ConfigColumnList = item["TAGS_WITHOUT_BRACKETS"].ToString();
                    ColumnList = item["TAGS_WITHOUT_BRACKETS"].ToString();
                    DataType = item["TAGS_DATATYPE"].ToString();
                    // For example, DEAL_TRADE_DATE with a non-UDF data type qualifies. A row with
                    // an empty data type is skipped, and so is a name such as AMOUNT that has no
                    // underscore.
                    if (!LstUdfTypes.Contains(DataType) && !string.IsNullOrEmpty(DataType) && ColumnList.Contains("_"))  //"TAGS_DATATYPE"
                    {
                        // Splits at the first underscore only, so DEAL_TRADE_DATE becomes
                        // DEAL.TRADE_DATE. With length 15 and the underscore at index 4,
                        // Substring(5, 10) yields TRADE_DATE.
                        ConfigColumnList = item["TAGS_WITHOUT_BRACKETS"].ToString().Substring(0, item["TAGS_WITHOUT_BRACKETS"].ToString().IndexOf("_")) + "." +
                            item["Tags_withOut_Brackets"].ToString().Substring(item["Tags_withOut_Brackets"].ToString().IndexOf("_") + 1, item["Tags_withOut_Brackets"].ToString().Length - item["Tags_withOut_Brackets"].ToString().IndexOf("_") - 1);

                        // Each entry keeps the original tag name as a bracketed alias and ends
                        // with a comma, giving for example DEAL.TRADE_DATE AS [DEAL_TRADE_DATE] ,
                        AliasColumnList += ConfigColumnList.ToString() + " AS [" + item["TAGS_WITHOUT_BRACKETS"].ToString() + "] ,";
                    }
                }

                if (AliasColumnList.Length > 0)
                {
                    // Drops only the final comma. With two entries the result is A.X AS [A_X] ,B.Y
                    // AS [B_Y] and the space before the removed comma stays.
                    AliasColumnList = AliasColumnList.Remove(AliasColumnList.ToString().LastIndexOf(","), 1);
                }
                return AliasColumnList;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// This method is used to Evaluate Udf Tags.
        /// The decision about the Udftag is to be evaluated is totally based on the "Tags_DataType" column.
        /// If "Tags_DataType=<Udf_Type/Udf_Date>" then it will be evaluated,if not skipped.
        /// The types are fetched from the "settings.Tags_Datatypes" table. 
        /// </summary>
        /// <return>void</return>
        private void EvaluateUdfTags()
        {
            string PelroRioGenericFileGenerationTag = null;
            string TagFormattingValue = null;
            string TagDataType = null;
            // Rows are evaluated in table order. Any lookup into dtTags_Info made while a row is
            // being evaluated sees earlier UDF rows already filled in and later ones still holding
            // their previous values.
            CommonMethod commonMethod = new CommonMethod();
            try
            {
                // FormatDbTagValues runs once before the loop, so every GetTagvalue call below
                // sees the tag table as that step leaves it.
                FormatDbTagValues();
                foreach (DataRow UdfTag in dtTags_Info.Rows)
                {
                    if (UdfTag != null)
                    {
                        // GetFormattedString turns DBNull or null into an empty string, so the
                        // values passed to GetTagvalue are never null.
                        PelroRioGenericFileGenerationTag = GetFormattedString(UdfTag["TAGS_WITHOUT_BRACKETS"], false);
                        TagFormattingValue = GetFormattedString(UdfTag["TAG_FORMATTING_VALUE"], false);
                        TagDataType = GetFormattedString(UdfTag["TAGS_DATATYPE"], false);

                        // LstUdfTypes is loaded from GetTagPrefixList only on first need and kept
                        // in the shared field, which GetTagsSql also reads.
                        if (LstUdfTypes == null)
                        {
                            LstUdfTypes = commonMethod.GetTagPrefixList();
                        }

                        // Rows whose data type is not in the list keep their current TAG_VALUE
                        // untouched.
                        if (LstUdfTypes.Contains(TagDataType))
                        {
                            UdfTag["TAG_VALUE"] = GetTagvalue(PelroRioGenericFileGenerationTag.ToString(), TagDataType.ToString(), TagFormattingValue.ToString());
                            UdfTag.AcceptChanges();//Commit the changes/Ends the current edit and accepts all changes.
                        }
                    }
                }
            }
            catch (Exception oe)
            {
                throw oe;
            }
        }

        /// <summary>
        /// This function converts object to a trimmed string.
        /// </summary>
        /// <param name="upperFlag"></param>
        /// <returns>string</returns>
        internal string GetFormattedString(Object stringvalue, bool upperFlag = false)
        {
            // Convert.ToString maps null and DBNull to an empty string, so the result is never
            // null and has its leading and trailing whitespace removed.
            try
            {
                if (upperFlag)
                {
                    return ((Convert.ToString(stringvalue)).Trim());
                }
                else
                {
                    return ((Convert.ToString(stringvalue)).Trim());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method is used to Evaluate Formula Tags
        /// </summary>
        private string EvaluateFormula(string FilegenTag, string tagFormattingValue = "")
        {
            // Evaluates a formula tag of the form FORMULA:expression with an optional third part,
            // after # is turned into :. For example, FORMULA#AMT*2#4 becomes FORMULA:AMT*2:4. The
            // tags inside AMT*2 are replaced with converted values, and DB_GetFormulaValueFromDb
            // receives that expression together with 4. A tag with fewer than two parts yields an
            // empty string.
            string[] FilegenTagSplit = null;
            DB_Common_Function DBfunction = null;

            try
            {
                ReplaceHashSymbolWithColonSymbol(ref FilegenTag);
                FilegenTagSplit = FilegenTag.Split(':');

                DBfunction = new DB_Common_Function(oLogger);
                if (FilegenTagSplit.Length >= 2)
                {
                    // Only the expression part gets tag substitution; the third part is passed to
                    // the database call as written.
                    FilegenTagSplit[1] = ReplaceTagsWithValues(FilegenTagSplit[1]);
                    if (FilegenTagSplit.Length > 2)
                    {
                        return DBfunction.DB_GetFormulaValueFromDb(FilegenTagSplit[1], FilegenTagSplit[2]);
                    }
                    else
                    {
                        return DBfunction.DB_GetFormulaValueFromDb(FilegenTagSplit[1]);
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception oe)
            {
                // The error is logged with the tag as it stood after the # replacement, and then
                // rethrown.
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating formula tag - " + FilegenTag + "\\N" + oe.ToString());
                throw oe;
            }
            finally
            {
                if (DBfunction != null)
                {
                    DBfunction = null;
                }
            }
        }
        private string ReplaceTagsWithValues(string FilegenTag)
        {
            // Rewrites each tag named in the formula into a SQL decimal conversion of that tag's
            // current TAG_VALUE. GetDbTagsFromUdfTag supplies the names, and names with no row in
            // dtTags_Info are left untouched. With AMT holding 12.5, AMT*2 becomes
            // convert(decimal(18,6),12.5)*2.
            DataRow[] selectedRow = null;
            try
            {
                TagLibrary oTagLibrary = new TagLibrary(oLogger, oInterfaceParams, oConfig_Data);
                List<string> UserDefinedTags = oTagLibrary.GetDbTagsFromUdfTag(FilegenTag, "VAL");
                foreach (string item in UserDefinedTags)
                {
                    // Matches the name exactly against TAGS_WITHOUT_BRACKETS; only the first
                    // matching row is used.
                    selectedRow = dtTags_Info.Select("TAGS_WITHOUT_BRACKETS='" + item + "'");
                    if (selectedRow.Length > 0)
                    {
                        // string.Replace swaps every occurrence of the name in the text. The
                        // operand comes from ToFormulaOperand, so non-numeric values reach SQL as
                        // quoted literals.
                        FilegenTag = FilegenTag.Replace(item.ToString(), "convert(decimal(18,6)," + ToFormulaOperand(Convert.ToString(selectedRow[0]["TAG_VALUE"].ToString())) + ")");
                    }
                }
                return FilegenTag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { }
        }
        private static string ToFormulaOperand(string value)
        {
            // Produces SQL literal text for a tag value. Text that parses as a decimal in
            // invariant culture is written back in invariant form, so 1e3 becomes 1000 and 12.50
            // stays 12.50. Anything else is wrapped in single quotes with inner quotes doubled.
            // That includes 1,000, because NumberStyles.Float allows no thousands separators.
            // O'Neil becomes 'O''Neil' and null becomes ''.
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
        /// <summary>
        /// This method is used to Evaluate Function Tags and return output functioncolumnvalue where function column value should be single.
        /// </summary>
        /// <return>string</return>
        private string EvaluateFunction(ref string functionTag)
        {
            // Reads one column from the first row of a database function's result. The tag has
            // three to five parts: FUNCTION:name:column, optionally followed by a data type and a
            // format string. Results are cached in FunctionDtSet under the function name alone.
            // The database is therefore queried only for the first tag naming a function, and
            // later tags read the stored table even when they ask for another column.
            string functionOutput = null;
            string[] functionTagSplit = null;
            string functionName = string.Empty;
            string functionColumnName = null;
            DB_Common_Function dbfnc = null;
            string cfg_FormatString = "";
            string cfg_DataType = "";
            string cfg_OutputValue = "";
            try
            {
                functionOutput = "";
                // functionTag is passed by ref, so the caller's variable also sees the # to :
                // replacement.
                ReplaceHashSymbolWithColonSymbol(ref functionTag);
                functionTagSplit = functionTag.Split(':');
                //there should be 3 member in function Tag like <Function:FunctionName:FunctionColumnName>
                if (functionTagSplit.Length == 3 || functionTagSplit.Length == 4 || functionTagSplit.Length == 5)
                {
                    functionName = functionTagSplit[1].Trim();
                    functionColumnName = functionTagSplit[2].Trim();
                    // With four parts the format stays empty; with five, part 4 becomes the
                    // format. For FUNCTION#FN#COL#DATE#yyyyMMdd the data type is DATE and the
                    // format is yyyyMMdd.
                    if (functionTagSplit.Length >= 4)
                    {
                        cfg_DataType = functionTagSplit[3].Trim();
                        cfg_FormatString = "";
                    }
                    if (functionTagSplit.Length >= 5)
                    {
                        cfg_DataType = functionTagSplit[3].Trim();
                        cfg_FormatString = functionTagSplit[4].Trim();
                    }
                    // CheckIfFunctionExists creates FunctionDtSet when it is null, so it has to
                    // run before the set is passed by ref to the database call.
                    if (!CheckIfFunctionExists(functionName))
                    {
                        dbfnc = new DB_Common_Function(oLogger);
                        Database_Transaction_Response response = dbfnc.DB_GetFunctionDataFromDb(ref FunctionDtSet, functionName, STP_Deal_No);
                        if (response == Database_Transaction_Response.Db_Successful)
                        {
                            // Only the first row is read. If the returned table has no rows or
                            // lacks the column, this throws; the exception is logged and rethrown
                            // below.
                            cfg_OutputValue = Convert.ToString(FunctionDtSet.Tables[functionName].Rows[0][functionColumnName]);
                        }
                        else if (response == Database_Transaction_Response.DB_Unsuccessful)
                        {
                            return "";
                        }
                        else if (response == Database_Transaction_Response.Db_No_Data)
                        {
                            return "";
                        }
                    }
                    else
                    {
                        cfg_OutputValue = Convert.ToString(FunctionDtSet.Tables[functionName].Rows[0][functionColumnName]);
                    }
                    // The date step runs only for a non-blank value whose data type is DATE in any
                    // letter case. For any response not handled above, the value stays empty and
                    // is returned as an empty string.
                    if (!string.IsNullOrWhiteSpace(cfg_OutputValue) && !string.IsNullOrWhiteSpace(cfg_DataType) && cfg_DataType.ToUpper() == "DATE")
                    {
                        // Convert.ToDateTime parses with the current culture. With a four-part tag
                        // the format is empty, which DateTime.ToString treats as the general G
                        // format.
                        cfg_OutputValue = Convert.ToDateTime(cfg_OutputValue).ToString(cfg_FormatString);
                    }
                    return cfg_OutputValue;
                }
                else
                {
                    // A tag with fewer than three or more than five parts is logged and gives an
                    // empty string instead of an exception.
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Incorrect Function Format :" + functionTag + " Function Tag Format Should Be <FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN> ");
                    return functionOutput;
                }
            }
            catch (Exception oe)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating function  " + functionName);
                throw oe;
            }
            finally
            {
                if (dbfnc != null)
                {
                    dbfnc = null;
                }
            }

        }
        /// <summary>
        /// This function is used to check if function(sp or tvf) is already executed and present inside the function data set
        /// </summary>
        /// <param name="functionName"></param>
        /// <returns></returns>
        private bool CheckIfFunctionExists(string functionName)
        {
            try
            {
                // Creates the shared set lazily, so both function evaluators can pass it by ref to
                // the database call. A null or empty name returns false, which sends the caller to
                // the database.
                if (FunctionDtSet == null)
                {
                    FunctionDtSet = new DataSet("FunctionDtSet");
                }
                if (!string.IsNullOrEmpty(functionName))
                {
                    if (FunctionDtSet.Tables.Contains(functionName))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// This method is used to Evaluate view Tags and return output functioncolumnvalue where view column value should be single.
        /// </summary>
        /// <return>string</return>
        private string EvaluateView(string viewTag)
        {
            // Delegates all parsing, caching and lookup to CheckViewFormat.
            try
            {
                return CheckViewFormat(viewTag);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        private bool CheckIfViewExists(string viewName)
        {
            try
            {
                // Reports whether ViewDtSet already holds a table for the view. Unlike the
                // function and procedure checks, it does not create the set, so ViewDtSet has to
                // exist before the first view tag with a non-blank name is evaluated. A blank name
                // returns false.
                if (!string.IsNullOrEmpty(Strings.Trim(viewName)))
                {
                    if (ViewDtSet.Tables.Contains(viewName))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }

        private string GetViewColumnValue(string viewName, string viewColumnName)
        {
            // Loads the view through DB_GetViewDataFromDb only when ViewDtSet has no table for it,
            // then returns the named column of the first row. On a first load, any response other
            // than Db_Successful gives an empty string.
            DB_Common_Function dbfnc = null;
            try
            {
                if (!CheckIfViewExists(viewName))
                {
                    dbfnc = new DB_Common_Function(oLogger);
                    Database_Transaction_Response response = dbfnc.DB_GetViewDataFromDb(ref ViewDtSet, viewName, STP_Deal_No);
                    if (response == Database_Transaction_Response.Db_Successful)
                    {
                        return Convert.ToString(ViewDtSet.Tables[viewName].Rows[0][viewColumnName]);
                    }
                }
                else
                {
                    return Convert.ToString(ViewDtSet.Tables[viewName].Rows[0][viewColumnName]);
                }
                return "";
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                if (dbfnc != null)
                {
                    dbfnc = null;
                }
            }
        }
        private string CheckViewFormat(string viewTag)
        {
            string[] viewTagSplit = null;
            string viewName = string.Empty;
            string viewColumnName = string.Empty;
            try
            {
                // Accepts only VIEW:name:column after # is turned into :, so VIEW#V_X#COL works.
                // Any other part count returns an empty string without logging.
                ReplaceHashSymbolWithColonSymbol(ref viewTag);
                viewTagSplit = viewTag.Split(':');
                //there should be 3 member in view Tag like <View:ViewName:ViewColumnName>
                if (viewTagSplit.Length == 3)
                {
                    viewName = viewTagSplit[1].Trim();
                    viewColumnName = viewTagSplit[2].Trim();
                    return GetViewColumnValue(viewName, viewColumnName);
                }
                return "";
            }
            catch (Exception oe)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating view  " + viewName);
                throw oe;
            }
        }

        /// <summary>
        /// This method is used to Evaluate IF Condition and return different values based on the condition .
        /// It Takes numeric values as well as string or tags as input.
        /// @EX:1
        /// IF:[LEFT]:GE:[RIGHT]:[TRUEVALUE]:[FALSEVALUE]
        /// @EX:2
        /// IF:[LEFT]:[RIGHT]:[TRUEVALUE]:[FALSEVALUE]
        /// </summary>
        ///<return>string</return>
        private string EvaluateIfCondition(string FilegenTag)
        {
            // Splits the IF tag on : only. # is not replaced here, so a nested IF keeps its #
            // separators and stays inside one part. Six parts mean
            // IF:left:operator:right:true:false, and five parts mean IF:left:right:true:false with
            // E implied. Any other count, and any exception such as a non-numeric operand to G, is
            // logged and yields an empty string.
            string[] IFConditionTag = null;
            string leftCondition = null;
            string ComparisionOperator = null;
            string rightCondition = null;
            string conditionTrueValue = null;
            string conditionFalsevalue = null;
            try
            {
                IFConditionTag = FilegenTag.Split(':');
                if (IFConditionTag.Length == 6)
                {
                    // Left and right operands are resolved through GetsplitTagValue and
                    // upper-cased, so E ignores case, while the true and false values keep theirs.
                    // For IF:A:GE:B:IF#X#Y#1#2:0 the fifth part becomes IF:X:Y:1:2 and is
                    // evaluated as its own five-part condition.
                    leftCondition = GetsplitTagValue(IFConditionTag[1].Trim()).ToUpper();
                    // Strings.UCase makes ge and GE the same. Operators other than E, G, GE, L and
                    // LE give an empty result.
                    ComparisionOperator = Strings.UCase(IFConditionTag[2].Trim());
                    rightCondition = GetsplitTagValue(IFConditionTag[3].Trim()).ToUpper(); //Resulting Condition.
                    conditionTrueValue = GetsplitTagValue(IFConditionTag[4].Trim());
                    conditionFalsevalue = GetsplitTagValue(IFConditionTag[5].Trim());
                    return GetCompareValue(ComparisionOperator, leftCondition, rightCondition, conditionTrueValue, conditionFalsevalue);
                }
                //Added for handling IF Condition without Condition Type.
                else if (IFConditionTag.Length == 5)
                {
                    leftCondition = GetsplitTagValue(IFConditionTag[1].Trim()).ToUpper();
                    // The five-part form always compares the two operands for equality.
                    ComparisionOperator = "E";
                    rightCondition = GetsplitTagValue(IFConditionTag[2].Trim()).ToUpper();  //Resulting Condition.
                    conditionTrueValue = GetsplitTagValue(IFConditionTag[3].Trim());
                    conditionFalsevalue = GetsplitTagValue(IFConditionTag[4].Trim());
                    return GetCompareValue(ComparisionOperator, leftCondition, rightCondition, conditionTrueValue, conditionFalsevalue);
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Invalid condition Tag - " + FilegenTag);
                    return "";
                }
            }
            catch (Exception oe)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating condition tag :- " + FilegenTag + "\\N" + oe.ToString());
                return "";
            }
        }
        private string GetCompareValue(string comparisionOperator, string leftCondition, string rightCondition, string conditionTrueValue, string conditionFalseValue)
        {
            // Picks the true or false value by comparing the resolved operands. E compares text
            // after numeric normalisation, so 5 and 5.00 are equal. G, GE, L and LE convert both
            // sides with Convert.ToDecimal and throw on non-numeric text; when called from
            // EvaluateIfCondition, that exception ends as an empty result.
            string retValue = string.Empty;
            try
            {
                leftCondition = leftCondition.ToUpper();
                rightCondition = rightCondition.ToUpper();
                GetformattedConditonValues(ref leftCondition, ref rightCondition);
                // An unmatched operator leaves retValue as the empty string it started with.
                switch (comparisionOperator)
                {
                    case "E":
                        if (leftCondition == rightCondition)
                            retValue = conditionTrueValue;
                        else
                            retValue = conditionFalseValue;
                        break;
                    case "G":
                        if (Convert.ToDecimal(leftCondition) > Convert.ToDecimal(rightCondition))
                            retValue = conditionTrueValue;
                        else
                            retValue = conditionFalseValue;
                        break;
                    case "GE":
                        if (Convert.ToDecimal(leftCondition) >= Convert.ToDecimal(rightCondition))
                            retValue = conditionTrueValue;
                        else
                            retValue = conditionFalseValue;
                        break;
                    case "L":
                        if (Convert.ToDecimal(leftCondition) < Convert.ToDecimal(rightCondition))
                            retValue = conditionTrueValue;
                        else
                            retValue = conditionFalseValue;
                        break;
                    case "LE":
                        if (Convert.ToDecimal(leftCondition) <= Convert.ToDecimal(rightCondition))
                            retValue = conditionTrueValue;
                        else
                            retValue = conditionFalseValue;
                        break;
                }
                return retValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method is used to normalize numeric condition values.
        /// </summary>
        /// <param name="leftcondition"></param>
        /// <param name="rightCondition"></param>
        private void GetformattedConditonValues(ref string leftcondition, ref string rightCondition)
        {
            try
            {
                // Normalises only when both sides are numeric: each is parsed as a double and
                // written back, so 05 and 5.00 both become 5 and compare equal under E. If either
                // side is not numeric, both stay as text, so 5 and ABC are compared as strings.
                if (Information.IsNumeric(leftcondition) && Information.IsNumeric(rightCondition))
                {
                    leftcondition = Convert.ToString(Convert.ToDouble(leftcondition));
                    rightCondition = Convert.ToString(Convert.ToDouble(rightCondition));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is used to  to Get splitted Tag Value .Added to handle if condtion within  another if condition .
        /// </summary>
        /// <param name="tag"></param>
        private String GetsplitTagValue(string tag)
        {
            try
            {
                // A trimmed part beginning with IF is a nested condition: its # separators are
                // turned into : and it is evaluated recursively. Every other part is resolved by
                // GetConditionTagValue.
                if (tag.Trim().StartsWith("IF"))
                {
                    return EvaluateIfCondition(Strings.Replace(tag.Trim(), "#", ":"));
                }
                else
                {
                    return GetConditionTagValue(tag.Trim());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        private string GetConditionTagValue(string tagName)
        {
            // Resolves one operand of an IF tag. Numeric text is returned as is. Parts starting
            // with FORMULA, VIEW, FUNCTION or TFUNCTION go to their evaluators, checked in that
            // order. Anything else is looked up in dtTags_Info and, if no row matches, returned
            // unchanged as a literal, so IF:CCY:USD:1:0 compares the CCY tag's value against the
            // text USD.
            DataRow[] selectedRow = null;
            try
            {
                if (Information.IsNumeric(tagName.ToString()))
                {
                    return tagName;
                }
                else if (tagName.StartsWith("FORMULA"))
                {
                    return EvaluateFormula(tagName);
                }
                else if (tagName.StartsWith("VIEW"))
                {
                    return EvaluateView(tagName);
                }
                else if (tagName.StartsWith("FUNCTION") || tagName.StartsWith("TFUNCTION"))
                {
                    // The ref argument is this method's own parameter, so EvaluateFunction's # to
                    // : rewrite does not reach GetsplitTagValue.
                    return EvaluateFunction(ref tagName);
                }
                else
                {
                    //Compare Free Or Custom To Database Tags Values.
                    if (oIntMap_Settings.FTDP_Use_FreeFormat_Tag_YN)
                    {
                        // With free-format tags enabled, the match is against the bracketed TAGS
                        // column, for example <AMOUNT>; otherwise it is against
                        // TAGS_WITHOUT_BRACKETS. LIKE with no * or % in the name matches the whole
                        // value, and the first matching row wins.
                        selectedRow = dtTags_Info.Select("TAGS LIKE '<" + tagName.ToUpper().TrimEnd().TrimStart() + ">'");
                    }
                    else
                    {
                        selectedRow = dtTags_Info.Select("TAGS_WITHOUT_BRACKETS LIKE '" + tagName.ToUpper() + "'");
                    }

                    if (selectedRow.Length > 0)
                    {
                        return selectedRow[0]["TAG_VALUE"].ToString();
                    }
                    else
                    {
                        return tagName;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are rethrown as a new Exception whose message is the full text of the
                // original, stack trace included.
                throw new Exception(ex.ToString());
            }
        }
        /// <summary>
        /// This method is used to Evaluate Date Tags.
        /// </summary>
        /// <param name="FilegenTag"></param>
        /// <param name="tagFormattingValue"></param>
        /// <returns></returns>
        private string EvaluateDate(string filegenTag, string tagFormattingValue)
        {
            // Formats a date tag. A three-part tag such as DATE:CLIENT_DATE:yyyyMMdd takes its
            // type from part 1 and overrides tagFormattingValue with part 2; otherwise the whole
            // tag is the type. CLIENT_DATE and SERVER_DATE both format the local DateTime.Now. Any
            // other type formats the first matching row's TAG_VALUE. An empty value or no matching
            // row gives an empty string.
            DataRow[] selectedRow = null;
            string filegenTagType = "";
            string Returnstring = "";
            try
            {
                // The lookup uses the full tag text upper-cased, including any : parts, so a
                // three-part tag only finds a row whose name is that whole text.
                selectedRow = dtTags_Info.Select("TAGS_WITHOUT_BRACKETS LIKE '" + filegenTag.ToUpper() + "'");
                if (filegenTag.Split(':').Length == 3)
                {
                    filegenTagType = filegenTag.Split(':')[1];
                    tagFormattingValue = filegenTag.Split(':')[2];
                }
                else
                {
                    filegenTagType = filegenTag;
                }
                if (filegenTagType == "CLIENT_DATE" || filegenTagType == "SERVER_DATE")
                {
                    if (filegenTagType == "CLIENT_DATE")
                    {
                        Returnstring = DateTime.Now.ToString(tagFormattingValue);
                    }
                    else if (filegenTagType == "SERVER_DATE")
                    {
                        Returnstring = DateTime.Now.ToString(tagFormattingValue);
                    }
                    else
                    {
                        Returnstring = filegenTag;
                    }
                }
                else if (selectedRow != null && selectedRow.Length > 0)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(selectedRow[0]["TAG_VALUE"])))
                    {
                        // Convert.ToDateTime parses the stored text with the current culture.
                        // Unparseable text throws, is logged with the format, and is rethrown.
                        Returnstring = Convert.ToDateTime(selectedRow[0]["TAG_VALUE"].ToString()).ToString(tagFormattingValue);
                    }
                    else
                    {
                        Returnstring = "";
                    }
                }
                else
                {
                    Returnstring = "";
                }
                return Returnstring;
            }
            catch (Exception oe)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while date tag formatting " + filegenTag + " with value " + tagFormattingValue + " \\N" + oe.ToString());
                throw oe;
            }
        }
        /// <summary>
        /// This method is used to Evaluate system Dates (gmt,local) Tags.
        /// </summary>
        /// <param name="FilegenTag"></param>
        /// <param name="tagFormattingValue"></param>
        /// <returns></returns>
        private string EvaluateSystemDates(string FilegenTag, string tagFormattingValue)
        {
            // Handles tags starting with SERVERDATE or CLIENTDATE in any letter case. SERVERDATE
            // returns the business date that GetBusinessDate writes for the home entity and
            // ignores tagFormattingValue. CLIENTDATE formats the local time, mapping exactly
            // HHMMSS to hh:mm:ss and HHMM to hh:mm and passing any other format through. Other
            // tags give an empty string, and so does any exception after it is logged.
            try
            {
                if (FilegenTag.ToUpper().StartsWith("SERVERDATE"))
                {
                    string tagValue = "";
                    PelroRioBusinessDate.GetBusinessDate((long)oInterfaceParams.Home_Entity_ID, ref tagValue);
                    return tagValue;
                }
                else if (FilegenTag.ToUpper().ToString().StartsWith("CLIENTDATE"))
                {
                    if (tagFormattingValue == "HHMMSS")
                    {
                        return Strings.Format(DateTime.Now, "hh:mm:ss");
                    }
                    else if (tagFormattingValue == "HHMM")
                    {
                        return Strings.Format(DateTime.Now, "hh:mm");
                    }
                    else
                    {
                        return Strings.Format(DateTime.Now, tagFormattingValue);
                    }
                }
                else
                {
                    return "";
                }
            }
            catch (Exception oe)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while formatting tag " + FilegenTag + " with value" + tagFormattingValue + " \\N" + oe.ToString());
                return "";
            }
        }
        /// <summary>
        /// This method is used to Evaluate Sp Tags and return output col value.
        /// </summary>
        /// <return>string</return>
        private string EvaluateStoredProcedure(string spTag)
        {
            // Reads one column from the first row of a stored procedure's result, for a tag of
            // exactly three parts, SP:name:column, after # becomes :. Results are cached in
            // SpDataSet under the procedure name. A second tag for the same procedure, even one
            // naming another column, reads the stored table without calling the database.
            string functionOutput = null;
            string[] spTagSplit = null;
            string SpName = string.Empty;
            string SpOutputColumnName = null;
            DB_Common_Function DbSP = null;
            try
            {
                functionOutput = "";
                ReplaceHashSymbolWithColonSymbol(ref spTag);
                spTagSplit = spTag.Split(':');
                oLogger.WriteLog(Core_Log.LogType.Info_Log, "Execute : " + spTag);
                //there should be 3 member in procedure Tag like <SP:SP_NAME:SP_Output_Column>
                if (spTagSplit.Length == 3)
                {
                    SpName = spTagSplit[1].Trim();
                    SpOutputColumnName = spTagSplit[2].Trim();
                    // CheckIfSpExists creates SpDataSet when it is null, which has to happen
                    // before the set is passed by ref to DB_GetSpDataFromDb.
                    if (!CheckIfSpExists(SpName))
                    {
                        DbSP = new DB_Common_Function(oLogger);
                        Database_Transaction_Response response = DbSP.DB_GetSpDataFromDb(ref SpDataSet, SpName, STP_Deal_No);
                        if (response == Database_Transaction_Response.Db_Successful)
                        {
                            // On a first load, a missing table or an empty one gives an empty
                            // string.
                            if (SpDataSet.Tables[SpName] != null)
                            {
                                if (SpDataSet.Tables[SpName].Rows.Count > 0)
                                {
                                    oLogger.WriteLog(Core_Log.LogType.Info_Log, "Company Domicile :" + spTag + "   " + SpDataSet.Tables[SpName].Rows[0][SpOutputColumnName].ToString());
                                    return Convert.ToString(SpDataSet.Tables[SpName].Rows[0][SpOutputColumnName]);
                                }
                                else
                                {
                                    return "";
                                }
                            }
                            else
                            {
                                return "";
                            }
                        }
                        else if (response == Database_Transaction_Response.Db_No_Data)
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return Convert.ToString(SpDataSet.Tables[SpName].Rows[0][SpOutputColumnName]);
                    }
                }
                else
                {
                    // A wrong part count is logged only; no exception is raised.
                    oLogger.WriteLog(Core_Log.LogType.Error_log, "Incorrect Stored procedure format :" + spTag + " Procedure tag format should Be <SP:SP_NAME:SP_Output_Column> ");
                }
            }
            catch (Exception oe)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating Stored procedure   " + SpName + " \\n" + oe.ToString());
                throw oe;
            }
            finally
            {
                if (DbSP != null)
                {
                    DbSP = null;
                }
            }
            // Reached after a format error, or after a DB_Unsuccessful or other unhandled
            // response, and returns the empty functionOutput.
            return functionOutput;
        }
        private bool CheckIfSpExists(string SpName)
        {
            try
            {
                // Lazily creates the procedure cache. A null or empty name returns false.
                if (SpDataSet == null)
                {
                    SpDataSet = new DataSet("SPDataSet");
                }
                if (!string.IsNullOrEmpty(SpName))
                {
                    if (SpDataSet.Tables.Contains(SpName))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This method is used to Evaluate Format string functions and return value.
        /// </summary>
        /// <return></return>
        private string EvaluateFormatString(string FilegenTag)
        {
            // Applies LEFT or RIGHT to a tag's current value, for a tag of exactly four parts,
            // tag:name:LEFT or RIGHT:count, split on : only. With value ABCDEF and a count of 3,
            // LEFT gives ABC and RIGHT gives DEF. A count larger than the value returns the whole
            // value, and a missing tag row gives an empty string.
            string[] FilegenTagSplit = FilegenTag.Split(':');
            DataRow[] selectedRow = null;
            string Tagval = string.Empty;
            string outputValue;
            try
            {
                if (FilegenTagSplit.Length == 4)
                {
                    // Part 1 is matched as written, without upper-casing, against
                    // TAGS_WITHOUT_BRACKETS.
                    selectedRow = dtTags_Info.Select("TAGS_WITHOUT_BRACKETS LIKE '" + FilegenTagSplit[1].ToString() + "'");
                    if (selectedRow.Length > 0)
                    {
                        Tagval = selectedRow[0]["TAG_VALUE"].ToString();
                    }
                    switch (FilegenTagSplit[2].ToString().Trim())
                    {
                        case "LEFT":
                            // The count is parsed with Convert.ToInt32 at each use. Non-integer
                            // text throws FormatException, and a negative count makes Substring
                            // throw.
                            if (Tagval.Length >= Convert.ToInt32(FilegenTagSplit[3]))
                            {
                                Tagval = Tagval.Substring(0, Convert.ToInt32(FilegenTagSplit[3]));
                            }
                            else
                            {
                                Tagval = Tagval.Substring(0, Tagval.Length);
                            }
                            break;
                        case "RIGHT":
                            if (Tagval.Length >= Convert.ToInt32(FilegenTagSplit[3]))
                            {
                                Tagval = Tagval.Substring(Tagval.Length - Convert.ToInt32(FilegenTagSplit[3]), Convert.ToInt32(FilegenTagSplit[3]));
                            }
                            else
                            {
                                Tagval = Tagval.Substring(0, Tagval.Length);
                            }
                            break;
                        default:
                            // Only LEFT and RIGHT, after trimming, are accepted. Any other
                            // keyword, like a wrong part count, is reported as a syntax error.
                            throw (new Exception("Invalid FormatString syntax!!!"));
                    }
                }
                else
                {
                    throw (new Exception("Invalid FormatString syntax!!!"));
                }
                outputValue = Tagval;
            }
            catch (Exception oe)
            {
                // Every failure, including the syntax errors above, is rewrapped with the original
                // exception's full text appended.
                throw (new Exception("Error while executing the EvaluateFormatString function " + oe.ToString()));
            }
            return outputValue;
        }
        /// <summary>
        /// This method is used to Evaluate the config name settings.
        /// </summary>
        private string EvaluateConfigSettings(string FilegenTag)
        {
            // Reads a configuration value through PELRORIO_ENTITY_CONFIG. Part 1 is the key and
            // part 2 the config type. When there are more than four parts, part 4 is the company
            // code; part 3 is not read. A tag with fewer than three parts throws
            // IndexOutOfRangeException, which is logged and rethrown.
            string cfg_Key = string.Empty;
            string cfg_configType = string.Empty;
            string cfg_ComapanyCode = string.Empty;
            string cfg_OutputValue = string.Empty;
            try
            {
                cfg_Key = FilegenTag.Split(':')[1].ToString();
                cfg_configType = FilegenTag.Split(':')[2].ToString();
                // For CONFIG:K1:ENTITY:X:C01 the key is K1 and the company code is C01, looked up
                // for the home entity. Any type other than ENTITY, in any case, uses entity 0.
                // With exactly four parts the company code is empty.
                if (FilegenTag.Split(':').Length > 4)
                {
                    cfg_ComapanyCode = FilegenTag.Split(':')[4].ToString();
                }
                else
                {
                    cfg_ComapanyCode = "";
                }
                if (cfg_configType.ToUpper() == "ENTITY")
                {
                    cfg_OutputValue = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(cfg_Key, (long)oInterfaceParams.Home_Entity_ID, cfg_ComapanyCode));
                }
                else
                {
                    cfg_OutputValue = Convert.ToString(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(cfg_Key, 0, cfg_ComapanyCode));
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(" Error while evaluating the config name : " + FilegenTag);
                throw ex;
            }
            return cfg_OutputValue;
        }
        /// <summary>
        /// This method is used to Evaluate Interface Template Event Mapping Configuration.
        /// </summary>
        private string EvaluateInterfaceTemplateEventMappingConfiguration(string FilegenTag)
        {
            // Returns one interface transport setting chosen by the upper-cased third part of the
            // tag, so X:Y:exportqueuename reads Export_Queue_Name. Unmatched keys return an empty
            // string. A tag with fewer than three parts throws, is logged, and is rethrown.
            string inputValue = string.Empty;
            string outputValue = string.Empty;
            try
            {
                oLogger.LogDebugMessage("Inside EvaluateInterfaceTemplateEventMappingConfiguration  " + FilegenTag);
                inputValue = FilegenTag.ToString().Split(':')[2].ToString().ToUpper();
                oLogger.LogDebugMessage(" InputType : " + inputValue);
                switch (inputValue)
                {
                    case "EXPORTQUEUEMANAGER":
                        outputValue = oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Queue_Manager;
                        break;
                    case "EXPORTQUEUENAME":
                        outputValue = oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Queue_Name;
                        break;
                    case "EXPORTCHANNELNAME":
                        outputValue = oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Queue_Channel_Name;
                        break;
                    case "IMPORTQUEUEMANAGER":
                        outputValue = oIntMap_Settings.PelroRio_MQSeries_Settings.Import_Queue_Manager;
                        break;
                    case "IMPORTQUEUENAME":
                        outputValue = oIntMap_Settings.PelroRio_MQSeries_Settings.Import_Queue_Name;
                        break;
                    case "IMPORTCHANNELNAME":
                        outputValue = oIntMap_Settings.PelroRio_MQSeries_Settings.Import_Queue_Channel_Name;
                        break;
                    case "SERVERIP":
                        outputValue = oIntMap_Settings.PelroRio_MQSeries_Settings.ServerName;
                        break;
                    case "PORTNO":
                        outputValue = oIntMap_Settings.PelroRio_MQSeries_Settings.Export_Port_Number;
                        break;
                    case "HTTPPOSTUSERNAME":
                        outputValue = oIntMap_Settings.PelroRio_HTTPPOST_Settings.UserName;                        
                        break;
                    case "HTTPPOSTUSERKEY":
                        // The user key is produced by DecryptKey.GetDescryptValue from the
                        // configured user name and stored password, and that result becomes the
                        // tag value.
                        DecryptKey oDecryptValueUtil = new DecryptKey();
                        outputValue = oDecryptValueUtil.GetDescryptValue(oLogger, oIntMap_Settings.PelroRio_HTTPPOST_Settings.UserName, oIntMap_Settings.PelroRio_HTTPPOST_Settings.Password);                        
                        break;
                }
                return outputValue;
            }
            catch (Exception oe)
            {
                oLogger.LogErrorMessage("Error while " + oe.ToString());
                throw oe;
            }
            finally
            {
                // The finally block logs on every exit, including after an exception.
                oLogger.LogDebugMessage("Inside EvaluateInterfaceTemplateEventMappingConfiguration");
            }
        }
        /// <summary>
        /// This method will evaluate a custom TVF value.
        /// Example <CUSTOME_FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN>
        /// </summary>
        /// <param name="tagname"></param>
        /// <returns></returns>
        private string EvaluateCustomeTableValuedFunction(string tagname)
        {
            // Performs the same lookup as EvaluateFunction, but only for exactly three parts, and
            // passes deal entity, template code and rh_ID to the database call. It shares
            // FunctionDtSet, keyed only by function name. If a function of the same name is
            // already cached, its table is read and the extra arguments play no part.
            string functionOutput = null;
            string[] functionTagSplit = null;
            string functionName = string.Empty;
            string functionColumnName = null;
            DB_Common_Function dbfnc = null;
            try
            {
                functionOutput = "";
                ReplaceHashSymbolWithColonSymbol(ref tagname);
                functionTagSplit = tagname.Split(':');
                //there should be 3 member in function Tag like <Function:FunctionName:FunctionColumnName>
                if (functionTagSplit.Length == 3)
                {
                    functionName = functionTagSplit[1].Trim();
                    functionColumnName = functionTagSplit[2].Trim();
                    if (!CheckIfFunctionExists(functionName))
                    {
                        dbfnc = new DB_Common_Function(oLogger);
                        Database_Transaction_Response response =
                            dbfnc.DB_GetFunctionDataFromDb(ref FunctionDtSet, functionName, STP_Deal_No,
                                Deal_Entity_ID, oIntMap_Settings.Template_Code, rh_ID);
                        if (response == Database_Transaction_Response.Db_Successful)
                        {
                            return Convert.ToString(FunctionDtSet.Tables[functionName].Rows[0][functionColumnName]);
                        }
                        else if (response == Database_Transaction_Response.DB_Unsuccessful)
                        {
                            return "";
                        }
                        else if (response == Database_Transaction_Response.Db_No_Data)
                        {
                            return "";
                        }
                    }
                    else
                    {
                        return Convert.ToString(FunctionDtSet.Tables[functionName].Rows[0][functionColumnName]);
                    }
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Error_log,
                        "Incorrect Function Format :" + tagname +
                        " Function Tag Format Should Be <CUSTOME_FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN> ");
                }
            }
            catch (Exception oe)
            {
                oLogger.WriteLog(Core_Log.LogType.Error_log, "Error while evaluating function  " + functionName);
                throw oe;
            }
            finally
            {
                if (dbfnc != null)
                {
                    dbfnc = null;
                }
            }
            // Reached after a format error, or after a response other than the three handled
            // above, and returns an empty string.
            return functionOutput;
        }
        private string EvaluateUniqueId()
        {
            // Returns the UniqueMessageRef_ID field as it currently stands; nothing is generated
            // here.
            try
            {
                return UniqueMessageRef_ID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private string EvaluateInterfaceLatestSequenceNumber()
        {
            // Returns the InterfaceSequenceNumber field as it currently stands; no sequence is
            // advanced here.
            try
            {
                return InterfaceSequenceNumber;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This method is used to Evaluate UDF Date Tags.
        /// </summary>
        /// <param name="FilegenTag"></param>
        /// <returns></returns>
        private string EvaluateUdfDate(string FilegenTag, string tagFormattingValue)
        {
            // Formats a date for a tag of exactly three parts, split on : only. It selects the
            // first row whose Tag_Value equals part 1 and formats that row's column named by part
            // 1 with Strings.Format, using part 2 as the format. No row, a wrong part count, or
            // any exception gives an empty string, logged at debug level.
            string[] FilegenTagSplit = null;
            DataRow[] selectedRow = null;
            try
            {
                FilegenTagSplit = FilegenTag.Split(':');
                if (FilegenTagSplit.Length == 3)
                {
                    selectedRow = dtTags_Info.Select("Tag_Value='" + FilegenTagSplit[1] + "'");
                    if (selectedRow.Length > 0)
                    {
                        return Strings.Format(selectedRow[0][FilegenTagSplit[1]], FilegenTagSplit[2]);
                    }
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Database Tag " + FilegenTagSplit[1] + " not found.");
                }
                else
                {
                    oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Invalid UDF Tag Format for tag -" + FilegenTag);
                }
                return "";
            }
            catch (Exception oe)
            {
                oLogger.WriteLog(Core_Log.LogType.Debug_Log, "Error While Evalauting UDF Date Tag - " + FilegenTag + "\\N" + oe.ToString());
                return "";
            }
        }
        private void ReplaceHashSymbolWithColonSymbol(ref string functionTag)
        {
            try
            {
                // Lets tags use # in place of :, so SP#P1#COL becomes SP:P1:COL. The result
                // reaches the caller through the ref parameter.
                functionTag = functionTag.Replace("#", ":");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This function formats numeric UDF Tag based on its formatting specification if specified.
        /// </summary>
        /// <param name="Numeric_TAG_Row"></param>
        private void FormatNumericTag(ref DataRow numericTagRow)
        {
            try
            {
                // Reformats only when Tag_Value is not DBNull and the formatting value is numeric.
                // A value containing a decimal point is rebuilt from GetFormattedIntegerPart and
                // GetFormattedFractionalPart, the latter receiving the formatting value as an
                // integer. A value without a point is left as it is.
                if (numericTagRow["Tag_Value"] != DBNull.Value && Information.IsNumeric(numericTagRow["Tag_FORMATTING_Value"]) == true)
                {
                    if (numericTagRow["Tag_Value"].ToString().Contains("."))
                    {
                        numericTagRow["Tag_Value"] = Convert.ToString(GetFormattedIntegerPart(Convert.ToString(numericTagRow["Tag_Value"]))) + Convert.ToString(GetFormattedFractionalPart(Convert.ToString(numericTagRow["Tag_Value"]), Convert.ToInt32(numericTagRow["Tag_FORMATTING_Value"])));
                    }
                    else
                    {
                        numericTagRow["Tag_Value"] = numericTagRow["Tag_Value"];
                    }
                }
                // AcceptChanges runs even when no formatting applied, so the row is committed in
                // every case.
                numericTagRow.AcceptChanges();//This method Commits all the changes made to this row since the last time System.Data.DataRow.AcceptChanges() was called.
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void FormatToUpperCase(ref DataRow numericTagRow)
        {
            try
            {
                // DBNull's ToString is empty, so a DBNull value becomes an empty string here
                // instead of staying DBNull.
                numericTagRow["Tag_Value"] = numericTagRow["Tag_Value"].ToString().ToUpper();
                numericTagRow.AcceptChanges();//This method Commits all the changes made to this row since the last time System.Data.DataRow.AcceptChanges() was called.
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// This function formats numeric UDF Tag based on its formatting specification if specified.
        /// </summary>
        /// <param name="Numeric_TAG_Row"></param>
        /// <returns>string</returns>
        private string FormatNumericTag(string numericValue, string roundingValue)
        {
            string formattedNumericValue = string.Empty;
            try
            {

                // Builds integer-plus-fraction text for any non-empty input, including values
                // without a decimal point, and then removes every comma from the joined text. An
                // empty input returns empty. A non-integer roundingValue throws FormatException,
                // which is rethrown.
                if (numericValue != string.Empty)
                {
                    formattedNumericValue = Convert.ToString(GetFormattedIntegerPart(Convert.ToString(numericValue)));
                    formattedNumericValue += Convert.ToString(GetFormattedFractionalPart(Convert.ToString(numericValue), Convert.ToInt32(roundingValue)));
                    formattedNumericValue = formattedNumericValue.Replace(",", "");
                }
                return formattedNumericValue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
