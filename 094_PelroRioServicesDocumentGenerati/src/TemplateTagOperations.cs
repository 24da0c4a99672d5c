/*
 * Works out the value, data type and display format of each tag row in the shared template tag
 * table, DtTemplateTagDetails, held in OCommonVariables.ODealLevelParameter. EvaluateTags runs a
 * fixed pipeline. It classifies each tag by its leading segment, pulls plain database tags out of
 * formula and condition tags, looks up column types and fetches database values. It then loads
 * currency rounding, evaluates user-defined tags, formats every value and flags untyped tags.
 * User-defined tags (IF, FORMULA, FUNCTION, SP, VIEW and the date kinds) are colon-separated
 * strings parsed here; function, procedure and view results are cached in shared DataSets.
 * Evaluators report a result's format and data type through instance fields rather than return
 * values, so the call order matters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;


namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Each Database helper created here receives the same logger and OCommonVariables as this
    /// instance. Tables, lists and DataSets are read and written through OCommonVariables rather
    /// than passed between methods.
    /// </summary>
    internal class TemplateTagOperations
    {
        /// <summary>
        /// Serves two roles. It is the database function name passed to GetFunctionDataFromDataBase
        /// in GetCurrencyInfo. It is also the table name under which that result is stored in
        /// DataSetFunction, where InsertCcyRoundingInDatatable looks it up again by the same
        /// string.
        /// </summary>
        readonly string m_FunctionNameCurrencyInfo = "Fun_DocGen_CurrencyInfo";

        LogMessages                     OLogMessages                = null;
        /// <summary>
        /// Carries all state this class reads and writes: the request parameters, configuration
        /// flags, the template tag table, the bookmark and content-block lists, and the DataSets
        /// that cache function, procedure and view results.
        /// </summary>
        CommonVariables                 OCommonVariables            = null;
        /// <summary>
        /// Side outputs of the most recent evaluator call. EvaluateFormula, EvaluateFunction,
        /// EvaluateStoredProcedure, EvaluateView, EvaluateUdfDate and GetCompareValue write them.
        /// EvaluateUdfTags clears both before each row and reads them after GetTagvalue returns, to
        /// decide the row's data type and format. Nested evaluations write the same fields, so
        /// whichever call writes last wins.
        /// </summary>
        string                          UdfTagFormat                = null;
        string                          UdfTagDataType              = null;
        /// <summary>
        /// Side outputs of GetConditionTagValue: when an IF operand or branch value names another
        /// tag, that tag's data type and format land here. EvaluateIfCondition clears them before
        /// resolving each branch value and copies them into locals straight away, because any later
        /// resolution overwrites them.
        /// </summary>
        string                          TempUdfTagFormat            = null;
        string                          TempUdfTagDataType          = null;

        /// <summary>
        /// Only stores the two references; nothing is read or fetched until EvaluateTags runs.
        /// </summary>
        internal TemplateTagOperations(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// Each step depends on columns filled by the steps before it, so the order cannot be
        /// rearranged freely. Most step failures propagate and abort evaluation.
        /// GetTagDataTypeFromTagInfoTables and GetTagValuesFromDatabase instead log their errors
        /// and return, so evaluation continues with whatever types and values they managed to set.
        /// </summary>
        internal void EvaluateTags()
        {
            try
            {
                OLogMessages.DebugLog("Start : EvaluateTags");                

                OLogMessages.DebugLog("Start : GetTagLibrary");
                // Must come first: tag extraction and formula substitution accept a token only if
                // its upper-cased form is in LstTagLibrary.
                GetTagLibrary();                
                OLogMessages.DebugLog("End : GetTagLibrary");

                OLogMessages.DebugLog("Start : GetUserDefinedTagDataType");
                // Stamps each user-defined row's TAG_DATATYPE with its kind. Later steps use that
                // type to keep these rows out of the SQL built for plain database tags.
                GetUserDefinedTagDataType();                
                OLogMessages.DebugLog("End : GetUserDefinedTagDataType");

                OLogMessages.DebugLog("Start : GetDatabseTagsFromUdfTags");
                // Adds a row for each plain database tag referenced inside IF, FORMULA and similar
                // tags, so its value is fetched even if the template never shows that tag on its
                // own.
                GetDatabseTagsFromUdfTags();                
                OLogMessages.DebugLog("End : GetDatabseTagsFromUdfTags");

                OLogMessages.DebugLog("Start : RemoveDuplicateTags");
                // Runs after extraction because the same database tag may be added by several
                // formulas, and may also already exist as a standalone template tag.
                RemoveDuplicateTags();                
                OLogMessages.DebugLog("End : RemoveDuplicateTags");

                OLogMessages.DebugLog("Start : GetTagDataTypeFromTagInfoTables");
                // Types plain database tags from the tag-info tables. GetTagsSql later skips rows
                // whose TAG_DATATYPE is empty, so only rows typed by this step or by the next one
                // get selected.
                GetTagDataTypeFromTagInfoTables();
                OLogMessages.DebugLog("End : GetTagDataTypeFromTagInfoTables");

                OLogMessages.DebugLog("Start : GetUdfTagsDataType");
                // Gives rows that are still untyped, or typed as one of the three date kinds, the
                // type and format configured for them as user-defined tags.
                GetUdfTagsDataType();                
                OLogMessages.DebugLog("End : GetUdfTagsDataType");

                OLogMessages.DebugLog("Start : GetTagValuesFromDatabase");
                // Needs the types set above. The values fetched here are the ones formulas and
                // conditions substitute during EvaluateUdfTags.
                GetTagValuesFromDatabase();
                OLogMessages.DebugLog("End : GetTagValuesFromDatabase");

                OLogMessages.DebugLog("Start : GetCurrencyInfo");

                // With a null argument these calls only create the three DataSets if they are
                // missing. The caching code in EvaluateFunction, EvaluateStoredProcedure and
                // EvaluateView can then add tables without a null check.
                InsertFunctionDataInDataset(null);
                InsertStoredProcedureDataInDataset(null);
                InsertViewDataInDataset(null);

                // TransactionType is upper-cased and trimmed before the lookup, so the skip list
                // must hold upper-case entries without surrounding spaces. When skipped,
                // DtCurrencyRoundingDetails is not rebuilt here, and GetCurrencyRounding checks
                // the same flag before reading it.
                if (StaticMember.LstSkipCurrencyRoundigForTransactionType.Contains(OCommonVariables.OProgramRequestParamter.TransactionType.ToUpper().Trim()))
                {
                    OCommonVariables.ODealLevelParameter.SkipCurrencyBasedFormating = true;
                    OLogMessages.DebugLog("Skip Currency rounding for Transaction Type :" + OCommonVariables.OProgramRequestParamter.TransactionType);
                }
                else
                {
                    OLogMessages.DebugLog("Start : GetCurrencyInfo :" + OCommonVariables.OProgramRequestParamter.TransactionType);
                    OCommonVariables.ODealLevelParameter.SkipCurrencyBasedFormating = false;
                    // Loads currency information and builds the rounding table that the currency
                    // codes DEP, ALT, SET, PREM and RATE resolve against during formatting. Any
                    // failure here is rethrown and stops evaluation.
                    GetCurrencyInfo();
                    OLogMessages.DebugLog("End : GetCurrencyInfo :" + OCommonVariables.OProgramRequestParamter.TransactionType);
                }

                OLogMessages.DebugLog("End : GetCurrencyInfo");

                OLogMessages.DebugLog("Start : EvaluateUdfTags");
                // Runs after database values and currency information are in place, because
                // formulas, conditions and the FUNCTION cache all read from them.
                EvaluateUdfTags();
                OLogMessages.DebugLog("End : EvaluateUdfTags");

                // With detailed logging on, the table is dumped twice, before and after
                // formatting, so each value's raw and formatted forms can be compared in the log.
                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("Before Formating");
                    WriteTagDetailsToLog();
                }

                OLogMessages.DebugLog("Start : FormatDbTagValues");
                // Rewrites TAG_VALUE into display text for both database and user-defined tags,
                // using TAG_DATATYPE and TAG_FORMATTING_VALUE as settled by the previous steps.
                FormatDbTagValues();
                OLogMessages.DebugLog("End : FormatDbTagValues");

                OLogMessages.DebugLog("Start : InsertTagNotFoundMessageInTagsInfoDt");
                // Must follow formatting. FormatTagInfoDatatable turns null data types into empty
                // strings, and only after that does the empty-type filter in this step match
                // untyped rows.
                InsertTagNotFoundMessageInTagsInfoDt();
                OLogMessages.DebugLog("End : InsertTagNotFoundMessageInTagsInfoDt");


                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("After Formating");
                    WriteTagDetailsToLog();
                }


                OLogMessages.DebugLog("End : EvaluateTags");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Chooses which static library of known tag names is used for the rest of the run, based
        /// on UseCustomTag. The same flag switches between the custom and normal variants of
        /// extraction, type matching and SQL building.
        /// </summary>
        private void GetTagLibrary()
        {
            try
            {
                if (OCommonVariables.OConfigDataList.UseCustomTag)
                    OCommonVariables.ODealLevelParameter.LstTagLibrary = StaticMember.LstCustomTagLibrary;
                else
                    OCommonVariables.ODealLevelParameter.LstTagLibrary = StaticMember.LstNormalTagLibrary;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Assumes the TAG, TAG_VALUE and TAG_FORMATTING_VALUE columns exist, since the DataRow
        /// indexer throws for an unknown column name.
        /// </summary>
        private void WriteTagDetailsToLog()
        {
            try
            {
                OLogMessages.DebugLog("..........................Document Tags and its Values ..........................");
                OLogMessages.DebugLog("---------- Tag ---------:--------- Tag Value ----------:TAG_FORMATTING_VALUE");
                foreach (DataRow r in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    OLogMessages.DebugLog(r["TAG"].ToString() + " : " + r["TAG_VALUE"].ToString() + ":" + r["TAG_FORMATTING_VALUE"].ToString());
                }
                OLogMessages.DebugLog("..............................................................................");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region "Method GetUserDefinedTagDataType"
        /// <summary>
        /// Classifies each template tag by the text before its first colon; the resulting
        /// TAG_DATATYPE marks the row as a user-defined tag for later steps. Rows whose first
        /// segment is not a known kind go to GetUdfDateTag. If that does not match either, they
        /// stay untyped and are later treated as plain database tags.
        /// </summary>
        private void GetUserDefinedTagDataType()
        {
            string[] tagnames = null;
            try
            {
                foreach (DataRow r in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    // For example, "IF:DEAL_AMOUNT:GT:0:Yes:No" splits into six parts and only
                    // "IF" is inspected here. A tag without a colon yields one part, the whole
                    // tag.
                    tagnames = r["TAG_WITHOUT_BRACKETS"].ToString().Split(':');
                    // Trimming and upper-casing let "if :..." or "Formula:..." match. The stored
                    // type is the canonical upper-case spelling.
                    switch (tagnames[0].Trim().ToUpper())
                    {
                        case "IF":
                            r["TAG_DATATYPE"] = "IF";
                            break;
                        case "SP":
                            r["TAG_DATATYPE"] = "SP";
                            break;
                        case "VIEW":
                            r["TAG_DATATYPE"] = "VIEW";
                            break;
                        case "FORMULA":
                            r["TAG_DATATYPE"] = "FORMULA";
                            break;
                        case "FUNCTION":
                            r["TAG_DATATYPE"] = "FUNCTION";
                            break;
                        case "FORMAT_DATE":
                            r["TAG_DATATYPE"] = "FORMAT_DATE";
                            break;
                        case "SYSTEM_DATE":
                            r["TAG_DATATYPE"] = "SYSTEM_DATE";
                            break;
                        case "SERVER_DATE":
                            r["TAG_DATATYPE"] = "SERVER_DATE";
                            break;
                        case "CLIENT_DATE":
                            r["TAG_DATATYPE"] = "CLIENT_DATE";
                            break;
                        case "IF_BOOKMARK":
                            r["TAG_DATATYPE"] = "IF_BOOKMARK";
                            break;
                        case "BOOKMARKCONDITION":
                            r["TAG_DATATYPE"] = "BOOKMARKCONDITION";
                            break;
                        case "IF_CONTENTBLOCK":
                            r["TAG_DATATYPE"] = "IF_CONTENTBLOCK";
                            break;
                        case "CONTENTBLOCKCONDITION":
                            r["TAG_DATATYPE"] = "CONTENTBLOCKCONDITION";
                            break;

                        case "FOREIGN_IF":
                            r["TAG_DATATYPE"] = "FOREIGN_IF";
                            break;
                        case "FOREIGN_SP":
                            r["TAG_DATATYPE"] = "FOREIGN_SP";
                            break;
                        case "FOREIGN_VIEW":
                            r["TAG_DATATYPE"] = "FOREIGN_VIEW";
                            break;
                        case "FOREIGN_FORMULA":
                            r["TAG_DATATYPE"] = "FOREIGN_FORMULA";
                            break;
                        case "FOREIGN_FUNCTION":
                            r["TAG_DATATYPE"] = "FOREIGN_FUNCTION";
                            break;
                        case "FOREIGN_FORMAT_DATE":
                            r["TAG_DATATYPE"] = "FOREIGN_FORMAT_DATE";
                            break;
                        case "FOREIGN_SYSTEM_DATE":
                            r["TAG_DATATYPE"] = "FOREIGN_SYSTEM_DATE";
                            break;
                        case "FOREIGN_CLIENT_DATE":
                            r["TAG_DATATYPE"] = "FOREIGN_CLIENT_DATE";
                            break;
                        case "FOREIGN_IF_BOOKMARK":
                            r["TAG_DATATYPE"] = "FOREIGN_IF_BOOKMARK";
                            break;
                        case "FOREIGN_IF_CONTENTBLOCK":
                            r["TAG_DATATYPE"] = "FOREIGN_IF_CONTENTBLOCK";
                            break;

                        default:
                            // Covers tags whose kind is not followed by a colon, such as a bare
                            // SERVERDATE, and FOREIGN_ date forms not listed above, such as
                            // FOREIGN_SERVER_DATE.
                            GetUdfDateTag(r);
                            break;
                    }
                    r.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                tagnames = null;
            }
        }

        /// <summary>
        /// Matches by prefix rather than by exact segment and accepts both the joined and
        /// underscored spellings. For example, "SERVERDATE", "SERVER_DATE_X" and
        /// "FOREIGN_SERVERDATE" all become SERVER_DATE. FOREIGN_ prefixes map to the plain date
        /// kinds, and a row matching no prefix is left untouched.
        /// </summary>
        private void GetUdfDateTag(DataRow TagRow)
        {
            try
            {
                if (TagRow != null)
                {
                    if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("SYSTEMDATE") || TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("SYSTEM_DATE"))
                    {
                        TagRow["TAG_DATATYPE"] = "SYSTEM_DATE";
                        TagRow.AcceptChanges();
                    }
                    if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("SERVERDATE") || TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("SERVER_DATE"))
                    {
                        TagRow["TAG_DATATYPE"] = "SERVER_DATE";
                        TagRow.AcceptChanges();
                    }
                    else if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("CLIENTDATE") || TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("CLIENT_DATE"))
                    {
                        TagRow["TAG_DATATYPE"] = "CLIENT_DATE";
                        TagRow.AcceptChanges();
                    }
                    else if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("FOREIGN_SYSTEMDATE") || TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("FOREIGN_SYSTEM_DATE"))
                    {
                        TagRow["TAG_DATATYPE"] = "SYSTEM_DATE";
                        TagRow.AcceptChanges();
                    }
                    else if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("FOREIGN_SERVERDATE") || TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("FOREIGN_SERVER_DATE"))
                    {
                        TagRow["TAG_DATATYPE"] = "SERVER_DATE";
                        TagRow.AcceptChanges();
                    }
                    else if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("FOREIGN_CLIENTDATE") || TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("FOREIGN_CLIENT_DATE"))
                    {
                        TagRow["TAG_DATATYPE"] = "CLIENT_DATE";
                        TagRow.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion "Method GetUserDefinedTagDataType"

        #region "Method GetDatabseTagsFromUdfTags"
        /// <summary>
        /// Finds each tag whose kind can embed plain database tags and hands it to
        /// SeperateDbTagsFromFormulaTags, which appends the embedded tags as new rows. These kinds
        /// are IF, FORMULA, FORMAT_DATE and the bookmark and content-block conditions, with their
        /// FOREIGN_ forms. FUNCTION, SP, VIEW, date and plain tags take the default continue.
        /// </summary>
        private void GetDatabseTagsFromUdfTags()
        {
            DataTable dtTemp = null;
            string[] tagnames = null;
            try
            {
                dtTemp = new DataTable();

                // Iterates over a copy because SeperateDbTagsFromFormulaTags adds rows to the live
                // table, and adding rows to a DataRowCollection while enumerating it throws
                // InvalidOperationException. Rows added during this pass are not themselves
                // scanned.
                dtTemp = OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Copy();

                foreach (DataRow r in dtTemp.Rows)
                {
                    tagnames = r["TAG_WITHOUT_BRACKETS"].ToString().Split(':');
                    if (tagnames.Length > 0)
                    {
                        // Listed kinds break out of the switch to reach the extraction call below;
                        // every other kind skips the row.
                        switch (tagnames[0].ToUpper())
                        {
                            case "IF":
                                break;
                            case "FORMULA":
                                break;
                            case "FORMAT_DATE":
                                break;

                            case "IF_BOOKMARK":
                                break;
                            case "BOOKMARKCONDITION":
                                break;
                            case "IF_CONTENTBLOCK":
                                break;
                            case "CONTENTBLOCKCONDITION":
                                break;
                            case "FOREIGN_IF":
                                break;
                            case "FOREIGN_FORMULA":
                                break;

                            case "FOREIGN_IF_BOOKMARK":
                                break;
                            case "FOREIGN_FORMAT_DATE":
                                break;
                            case "FOREIGN_IF_CONTENTBLOCK":
                                break;

                            default:
                                continue;
                        }
                        SeperateDbTagsFromFormulaTags(r["TAG_WITHOUT_BRACKETS"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dtTemp != null)
                {
                    dtTemp.Dispose();
                    dtTemp = null;
                }
                tagnames = null;
            }
        }

        /// <summary>
        /// Extracts the plain database tags named inside one user-defined tag and appends each as a
        /// new row. TAG is built in the template's bracket style and TAG_WITHOUT_BRACKETS holds the
        /// bare name. Only those two columns are set here; types and values are filled by later
        /// steps.
        /// </summary>
        private void SeperateDbTagsFromFormulaTags(string formulaTag)
        {
            DataRow tempDr = null;
            List<String> lstDbTags = null;

            try
            {
                lstDbTags = new List<string>();

                OLogMessages.DebugLog("Start : Extract Db tags from " + formulaTag);
                // Both extractors return only tokens already checked against the tag library and
                // the bookmark list, and for DOCX the content-control block list. This keeps
                // bookmark or block names used as IF results from being taken for database tags.
                if (OCommonVariables.OConfigDataList.UseCustomTag)
                    lstDbTags = GetDbTagsFromUdfTag_CustomTags(formulaTag);
                else
                    lstDbTags = GetDbTagsFromUdfTag(formulaTag);

                OLogMessages.DebugLog("End : Extract Db tags from " + formulaTag);

                if (lstDbTags != null)
                {                    
                    foreach (Object tag in lstDbTags)
                    {
                        OLogMessages.DebugLog(tag.ToString());
                        tempDr = OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.NewRow();

                        // TAG is rebuilt in the template's own bracket style, "<DEAL_AMOUNT>" for
                        // DOCX and "[DEAL_AMOUNT]" otherwise, because later steps strip exactly
                        // these brackets off again when matching TAG.
                        if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                            tempDr["TAG"] = "<" + tag + ">";
                        else
                            tempDr["TAG"] = "[" + tag + "]";

                        tempDr["TAG_WITHOUT_BRACKETS"] = tag;

                        OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows.Add(tempDr);
                        OLogMessages.DebugLog("Tag added in Template Tag details table : " + tag);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                tempDr = null;
                lstDbTags = null;
            }
        }
        // code for custom tag
        // Splits format:[tags in formula]::[ [Functions]:[Views]:{[Formula]}:[sp_name]      ] 

        private List<String> GetDbTagsFromUdfTag_CustomTags(string formulaTag)
        {
            // Custom-tag variant of extraction. It splits the tag on every delimiter and keeps
            // whole tokens, with no regex pass and no underscore requirement, so custom library
            // names of any shape are found as long as they contain none of the delimiters.
            List<String> lstDbTags = new List<String>();
            string[] tagNames = null;
            // Each of these characters splits tokens, so a library name containing one of them,
            // such as a dot or a hyphen, is never extracted whole.
            string[] delimiters = new string[] { ":", ";", ".", "~", "#", "^", "!", "$", "@", "%", "-", "(", ")", "*", "+", "-", "/", "&" };

            try
            {
                // StringSplitOptions.None keeps empty tokens between adjacent delimiters; the
                // Length check below discards them. For "FORMULA:(CUST_ID+FEE)" the tokens are
                // "FORMULA", "", "CUST_ID", "FEE" and "".
                tagNames = formulaTag.Split(delimiters, StringSplitOptions.None);

                foreach (string tag in tagNames)
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                    {
                        // A token is kept only if all of these hold: it is non-empty; it is not a
                        // user-defined kind name such as IF; it is not a template bookmark or
                        // content-control block; and its trimmed, upper-cased form is in the tag
                        // library.
                        if (tag.Length > 0)
                            if (!StaticMember.LstUdfTagTypes.Contains(tag))
                                if (!OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(tag))
                                    if (!OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(tag))
                                        if (OCommonVariables.ODealLevelParameter.LstTagLibrary.Contains(tag.Trim().ToUpper()))
                                        {
                                            lstDbTags.Add(tag);
                                            OLogMessages.DebugLog("Tag extracted from " + formulaTag + " is :" + tag);
                                        }
                    }
                    else
                    {
                        // Same filter without the content-control block check, which applies only
                        // to DOCX templates.
                        if (tag.Length > 0)
                            if (!StaticMember.LstUdfTagTypes.Contains(tag))
                                if (!OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(tag))
                                    if (OCommonVariables.ODealLevelParameter.LstTagLibrary.Contains(tag.Trim().ToUpper()))
                                    {
                                        lstDbTags.Add(tag);
                                        OLogMessages.DebugLog("Tag extracted from " + formulaTag + " is :" + tag);
                                    }
                    }
                }

                return lstDbTags;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                lstDbTags = null;
                tagNames = null;
                delimiters = null;
            }
        }

        /// <summary>
        /// Normal variant of extraction. After splitting on the delimiters, each piece is scanned
        /// for runs of letters, digits and underscores, and only runs containing an underscore are
        /// considered. That matches the TABLE_COLUMN shape GetTagsSql splits into table and column.
        /// </summary>
        private List<String> GetDbTagsFromUdfTag(string formulaTag)
        {
            List<String> lstDbTags = new List<String>();
            string[] tagNames = null;
            string[] delimiters = new string[] { ":", ";", ".", "~", "#", "^", "!", "$", "@", "%", "-", "(", ")", "*", "+", "-", "/", "&" };

            try
            {
                tagNames = formulaTag.Split(delimiters, StringSplitOptions.None);

                foreach (string tag in tagNames)
                {
                    // The pattern also matches empty strings at characters it does not accept, and
                    // the Length check below removes those. It lets a piece such as "A,CUST_ID",
                    // whose comma is not a delimiter, still yield "CUST_ID". Each match has a
                    // single capture because the pattern has no repeated group.
                    MatchCollection mc = Regex.Matches(tag, "[A-Za-z_0-9]*");
                    foreach (Match m in mc)
                    {
                        foreach (Capture c in m.Captures)
                        {
                            // The underscore requirement drops the operator, literals and kind
                            // name from "IF:CUST_ID:GT:0:Yes:No" ("GT", "0", "Yes", "No", "IF").
                            // Only "CUST_ID" is left to be checked against the library.
                            if (c.Value.Length > 0 && c.Value.Contains("_"))
                            {
                                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                                {
                                    if (!StaticMember.LstUdfTagTypes.Contains(c.Value))
                                        if (!OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(c.Value))
                                            if (!OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(c.Value))
                                                if (OCommonVariables.ODealLevelParameter.LstTagLibrary.Contains(c.Value.Trim().ToUpper()))
                                                {
                                                    lstDbTags.Add(c.Value);
                                                    OLogMessages.DebugLog("Tag extracted from " + formulaTag + " is :" + c.Value);
                                                }
                                }
                                else
                                {
                                    if (!StaticMember.LstUdfTagTypes.Contains(c.Value))
                                        if (!OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(c.Value))
                                            if (OCommonVariables.ODealLevelParameter.LstTagLibrary.Contains(c.Value.Trim().ToUpper()))
                                            {
                                                lstDbTags.Add(c.Value);
                                                OLogMessages.DebugLog("Tag extracted from " + formulaTag + " is :" + c.Value);
                                            }
                                }
                            }
                        }
                    }
                }

                return lstDbTags;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                lstDbTags = null;
                tagNames = null;
                delimiters = null;
            }
        }
        #endregion "Method GetDatabseTagsFromUdfTags"

        #region "Method RemoveDuplicateTags"
        /// <summary>
        /// Replaces the tag table with a new DataTable holding only distinct rows, comparing all
        /// columns. Two rows for the same tag both survive if any column differs, for example when
        /// one already carries a TAG_DATATYPE and the other does not.
        /// </summary>
        private void RemoveDuplicateTags()
        {
            try
            {
                // Later steps read DtTemplateTagDetails through the shared property, so they all
                // work on this distinct copy.
                OCommonVariables.ODealLevelParameter.DtTemplateTagDetails = OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.DefaultView.ToTable(true);
            }
            catch (Exception ex)
            {
                // Wraps any failure in an exception with a fixed message, keeping the original as
                // the inner exception.
                throw new Exception("Error Removing Duplicate Tags ", ex);
            }
        }
        #endregion "Method RemoveDuplicateTags"

        #region "Method GetTagDataTypeFromTagInfoTables"

        /// <summary>
        /// Collects the plain database tags into a quoted list and asks the database for their
        /// column types and precisions, which are written onto the matching rows. With no plain
        /// tags it does nothing. Errors are logged and not rethrown, so EvaluateTags carries on
        /// with those rows untyped; this includes the "Tags Not found" exception raised when the
        /// lookup returns no rows.
        /// </summary>
        private void GetTagDataTypeFromTagInfoTables()
        {
            string sql = string.Empty;
            DataTable dtTagInfo = null;
            Database DbDb = null;

            try
            {
                DbDb = new Database(OLogMessages, OCommonVariables);

                // The list goes into the shared TemplateTagsDatabseColumns property rather than
                // being passed as an argument. The finally block resets it to empty, so the
                // property holds the list only while this method runs.
                OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns = GetCommaSeperatedTags();  //Get tags in comma saperated string format

                if (OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns != null && OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns.Length > 0)
                {
                    dtTagInfo = DbDb.TagDataTypeFromTagInfoTables();

                    if (dtTagInfo.Rows.Count > 0)
                    {
                        // The custom variant matches on TEMPLATECOLUMN and also records
                        // COLUMN_NAME; the normal variant matches on COLUMN_NAME directly.
                        if (OCommonVariables.OConfigDataList.UseCustomTag)
                            InsertTagDataTypeInTagInfoDt_CustomTags(dtTagInfo);
                        else
                            InsertTagDataTypeInTagInfoDt(dtTagInfo);
                    }
                    else
                    {
                        if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                            throw new Exception("Tags Not found in template document for Transaction no " + OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber + ", Event: " + OCommonVariables.OProgramRequestParamter.TransactionEventCode + " and Source Template :" + OCommonVariables.ODealLevelParameter.DocMapSourceTemplatePath);
                        else
                            throw new Exception("Tags Not found in template document for Transaction no " + OCommonVariables.ODealLevelParameter.PrimaryTransactionNumber + ", Event: " + OCommonVariables.OProgramRequestParamter.TransactionEventCode + " and Source Template :" + OCommonVariables.ODealLevelParameter.DocMapSourceTemplatePath);
                    }
                }
            }
            catch (Exception ex)
            {
                OLogMessages.ErrorLog(ex.Message.ToString(), ex);
            }
            finally
            {
                OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns = string.Empty;
                sql = string.Empty;
                if (dtTagInfo != null)
                {
                    dtTagInfo.Dispose();
                    dtTagInfo = null;
                }
                DbDb = null;
            }
        }
        /// <summary>
        /// Builds the body of an SQL IN list from each row whose TAG_DATATYPE is not a user-defined
        /// kind. Each tag's brackets are stripped, it is trimmed, embedded single quotes are
        /// doubled, and it is wrapped in quotes. For the tags [CUST_ID] and [it's] the lines are
        /// 'CUST_ID', and 'it''s', with the final comma removed.
        /// </summary>
        private string GetCommaSeperatedTags()
        {
            string strInClause = null;
            StringBuilder sbInClause = null;
            string curTag = string.Empty;

            try
            {
                sbInClause = new StringBuilder();

                foreach (DataRow dr in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    
                    // Convert.ToString turns a DBNull type into an empty string, so untyped rows
                    // are tested as empty here. User-defined rows stamped earlier are excluded.
                    if (!StaticMember.LstUdfTagTypes.Contains(Convert.ToString(dr["TAG_DATATYPE"])))
                    {
                        // For DOCX, ReplaceInSentence runs a regex, and "<" and ">" match
                        // themselves in a pattern. For other templates it does a literal replace,
                        // which "[" and "]" need because they are special characters in regex
                        // patterns.
                        if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                            curTag = ReplaceInSentence(ReplaceInSentence(dr["TAG"].ToString(), "<", ""), ">", "");
                        else
                            curTag = ReplaceInSentence(ReplaceInSentence(dr["TAG"].ToString(), "[", ""), "]", "");

                        // Tags that are empty or whitespace once their brackets are removed are
                        // skipped.
                        if (!string.IsNullOrEmpty(curTag) && !string.IsNullOrWhiteSpace(curTag))
                            sbInClause.AppendLine("'" + curTag.Trim().Replace("'", "''") + "',");
                    }
                }

                if (sbInClause.Length > 0)
                {
                    // Removes the last comma together with the character after it, which is the
                    // start of the line break AppendLine added.
                    sbInClause = sbInClause.Remove(sbInClause.ToString().LastIndexOf(","), 2);
                }

                strInClause = sbInClause.ToString();

                return strInClause;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strInClause = null;
                sbInClause = null;
                curTag = string.Empty;
            }
        }

        /// <summary>
        /// Custom-tag matching of tag-info rows. Each template row is compared with every info row;
        /// on a match, the data type, precision and source column name are copied. If several info
        /// rows match, the last one wins. The nested loop makes one comparison per template row per
        /// info row.
        /// </summary>
        private void InsertTagDataTypeInTagInfoDt_CustomTags(DataTable TagInfo)
        {
            string curTag = string.Empty;

            try
            {
                foreach (DataRow tagRow in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    foreach (DataRow dbTagRow in TagInfo.Rows)
                    {
                        // TAG is upper-cased, stripped of its brackets and trimmed, so "<cust_id>"
                        // compares as "CUST_ID" against the upper-cased info column.
                        curTag = tagRow["TAG"].ToString().ToUpper();

                        if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                            curTag = ReplaceInSentence(ReplaceInSentence(curTag, "<", ""), ">", "").Trim();
                        else
                            curTag = ReplaceInSentence(ReplaceInSentence(curTag, "[", ""), "]", "").Trim();


                        if (curTag == dbTagRow["TEMPLATECOLUMN"].ToString().ToUpper())
                        {
                            tagRow["TAG_DATATYPE"] = dbTagRow["DTI_DATA_TYPE"];
                            tagRow["TAG_FORMATTING_VALUE"] = dbTagRow["DTI_PRECISION"];
                            // The recorded column name is what GetTagsSql_CustomTags later puts in
                            // the SELECT list, aliased back to the template tag name.
                            tagRow["TAG_TEMPLATETAG"] = dbTagRow["COLUMN_NAME"];
                            tagRow.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                curTag = string.Empty;
            }
        }

        /// <summary>
        /// Normal matching: the bare tag name must equal COLUMN_NAME, ignoring case, and only type
        /// and precision are copied. The last matching info row wins.
        /// </summary>
        private void InsertTagDataTypeInTagInfoDt(DataTable TagInfo)
        {
            string curTag = string.Empty;

            try
            {
                foreach (DataRow tagRow in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    foreach (DataRow dbTagRow in TagInfo.Rows)
                    {
                        curTag = tagRow["TAG"].ToString().ToUpper();

                        if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                            curTag = ReplaceInSentence(ReplaceInSentence(curTag, "<", ""), ">", "").Trim();
                        else
                            curTag = ReplaceInSentence(ReplaceInSentence(curTag, "[", ""), "]", "").Trim();


                        if (curTag == dbTagRow["COLUMN_NAME"].ToString().ToUpper())
                        {
                            tagRow["TAG_DATATYPE"] = dbTagRow["DTI_DATA_TYPE"];
                            tagRow["TAG_FORMATTING_VALUE"] = dbTagRow["DTI_PRECISION"];
                            tagRow.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                curTag = string.Empty;
            }
        }
        #endregion "Method GetTagDataTypeFromTagInfoTables"

        #region "Method GetUdfTagsDataType"
        /// <summary>
        /// Looks up configured user-defined tag settings for rows that are untyped or typed as a
        /// plain date kind, sending their bare names as a quoted list to UdtTagDataTypes. Matching
        /// rows get the configured type and format. Nothing happens if no row qualifies.
        /// </summary>
        private void GetUdfTagsDataType()
        {
            DataTable dtTagInfo = null;
            string sql = string.Empty;
            Database DbDb = null;

            try
            {
                DbDb = new Database(OLogMessages, OCommonVariables);

                sql = GetUdfTagsSql();     //Get Udf tags in comma saperated string format 

                if (sql != null && sql.Length > 0)
                {
                    // A null or empty result is treated as no settings and leaves the rows
                    // unchanged.
                    dtTagInfo = DbDb.UdtTagDataTypes(sql);
                    if (dtTagInfo != null && dtTagInfo.Rows.Count > 0)
                    {
                        UpdateUdfFormattingValues(ref dtTagInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (dtTagInfo != null)
                {
                    dtTagInfo.Dispose();
                    dtTagInfo = null;
                }
                sql = string.Empty;
                DbDb = null;
            }
        }

        /// <summary>
        /// Matches template rows to settings rows by bare name, ignoring case, and copies
        /// DUT_TAG_FORMAT and DUT_TAG_TYPE. The table is passed by reference but only read.
        /// </summary>
        private void UpdateUdfFormattingValues(ref DataTable udfTagInfo)
        {
            try
            {
                foreach (DataRow r in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    foreach (DataRow tag in udfTagInfo.Rows)
                    {
                        // For example, a row "SERVERDATE" typed SERVER_DATE takes whatever type
                        // and format a settings row with DUT_TAG_VALUE "serverdate" names,
                        // replacing SERVER_DATE.
                        if (r["TAG_WITHOUT_BRACKETS"].ToString().ToUpper() == tag["DUT_TAG_VALUE"].ToString().ToUpper())
                        {
                            r["TAG_FORMATTING_VALUE"] = tag["DUT_TAG_FORMAT"];
                            r["TAG_DATATYPE"] = tag["DUT_TAG_TYPE"];
                            r.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the selected rows' bare names as a comma-separated list of quoted strings, such
        /// as 'SERVERDATE','CUST_ID'. Returns an empty string when no row qualifies.
        /// </summary>
        private string GetUdfTagsSql()
        {
            string sql = string.Empty;
            DataRow[] drCol = null;

            try
            {
                // ISNULL(TAG_DATATYPE,'')='' catches both DBNull and empty types, so untyped rows
                // are included alongside the three date kinds.
                drCol = OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Select("TAG_DATATYPE='SYSTEM_DATE' or TAG_DATATYPE='SERVER_DATE' or TAG_DATATYPE='CLIENT_DATE'  or ISNULL(TAG_DATATYPE,'')='' ");

                for (int i = 0; i <= drCol.Length - 1; i++)
                {
                    sql = sql + QuotedString(drCol[i]["TAG_WITHOUT_BRACKETS"].ToString()).ToString() + ",";
                }
                if (sql.Length > 0)
                {
                    // Removes only the trailing comma added after the last name.
                    sql = sql.Remove(sql.ToString().LastIndexOf(","), 1);
                }
                return sql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The return value was evaluated before the finally block runs, so clearing the
                // local here does not change what the caller receives.
                sql = string.Empty;
                drCol = null;
            }
        }
        #endregion "Method GetUdfTagsDataType"

        #region "Method GetTagValuesFromDatabase"
        /// <summary>
        /// Builds the SELECT column list for plain database tags, has GetTransactionNumberDetails
        /// fetch the values, and copies the first result row into TAG_VALUE. With no plain tags it
        /// only logs a message, and an empty result raises an exception. Exceptions are logged and
        /// not rethrown, so UDF evaluation still runs with whatever values were set.
        /// </summary>
        private void GetTagValuesFromDatabase()
        {
            string sql = string.Empty;
            DataTable dtTagValues = null;
            Database DbDb = null;

            try
            {
                OLogMessages.DebugLog("Start : Get tag value from databse.");
                DbDb = new Database(OLogMessages, OCommonVariables);

                if (OCommonVariables.OConfigDataList.UseCustomTag)
                {
                    OLogMessages.DebugLog("Start : GetTagsSql_CustomTags.");
                    // As in the type lookup, the column list is handed over through
                    // TemplateTagsDatabseColumns and cleared in the finally block once the values
                    // are in.
                    OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns = GetTagsSql_CustomTags();
                    OLogMessages.DebugLog("SQL : " + OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns + ".");
                    OLogMessages.DebugLog("End : GetTagsSql_CustomTags.");
                }
                else
                {
                    OLogMessages.DebugLog("Start : GetTagsSql.");
                    OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns = GetTagsSql();
                    OLogMessages.DebugLog("SQL : " + OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns + ".");
                    OLogMessages.DebugLog("End : GetTagsSql.");
                }

                if (OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns.Trim() != "")
                {
                    OLogMessages.DebugLog("Start : GetTransactionNumberDetails.");
                    // InsertTagValuesInTagsDt reads only the first row of this result.
                    dtTagValues = DbDb.GetTransactionNumberDetails();                     
                    OLogMessages.DebugLog("End : GetTransactionNumberDetails.");

                    OLogMessages.DebugLog("Start : DataTable to xml string conversion");
                    string dataTableSriring = string.Empty;
                    // Serialises the whole result as XML into the debug log. This happens before
                    // the row-count check, so an empty result is logged too.
                    using (TextWriter writer = new StringWriter())
                    {
                        dtTagValues.WriteXml(writer);
                        dataTableSriring = writer.ToString();
                    }
                    OLogMessages.DebugLog("Transaction Number Details : " + dataTableSriring);
                    OLogMessages.DebugLog("End : DataTable to xml string conversion");

                    if (dtTagValues.Rows.Count > 0)
                    {
                        InsertTagValuesInTagsDt(dtTagValues);
                    }
                    else
                    {
                        // Caught by this method's own handler below and logged like any other
                        // failure here.
                        throw new Exception("Error while getting template tag values from database");
                    }
                }
                else
                {
                    OLogMessages.InformationLog("No <DbField: TableColumn> (DB Tag(s)) present in template.");
                }
            }
            catch (Exception ex)
            {
                OLogMessages.ErrorLog(ex.Message.ToString(), ex);
            }
            finally
            {
                if (dtTagValues != null)
                {
                    dtTagValues.Dispose();
                    dtTagValues = null;
                }
                DbDb = null;
                sql = string.Empty;
                OCommonVariables.ODealLevelParameter.TemplateTagsDatabseColumns = string.Empty;
            }
        }

        /// <summary>
        /// Custom-tag SELECT list. Each typed, non-user-defined row with a recorded source column
        /// contributes "COLUMN AS [TAG]". For TAG_TEMPLATETAG "SRC_COL" and the tag "DEAL_AMT" the
        /// fragment is SRC_COL AS [DEAL_AMT]. Rows that are typed but have no recorded column are
        /// left out.
        /// </summary>
        private string GetTagsSql_CustomTags()
        {
            string sql = string.Empty;
            string curTag = string.Empty;
            try
            {
                foreach (DataRow r in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    curTag = Convert.ToString(r["TAG_WITHOUT_BRACKETS"]);
                    // Rows need a non-empty type that is not a user-defined kind. Convert.ToString
                    // maps DBNull to "", so untyped rows fail the second test.
                    if (!StaticMember.LstUdfTagTypes.Contains(Convert.ToString(r["TAG_DATATYPE"])) && !string.IsNullOrEmpty(Convert.ToString(r["TAG_DATATYPE"])))
                    {
                        if (r["TAG_TEMPLATETAG"].ToString().Trim() != "")
                        {

                            curTag = r["TAG_TEMPLATETAG"].ToString();
                            sql = sql + curTag.ToString() + " AS " + QuoteSqlIdentifier(r["TAG_WITHOUT_BRACKETS"].ToString()) + " ,";
                        }
                    }                    
                }

                if (sql.Length > 0)
                {
                    // Removes the last comma; the space before it stays and is harmless in the
                    // SELECT list.
                    sql = sql.Remove(sql.ToString().LastIndexOf(","), 1);
                }
                return sql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = string.Empty;
                curTag = string.Empty;
            }
        }

        /// <summary>
        /// Normal SELECT list. Each typed, non-user-defined tag is split at its first underscore
        /// into table and column, each bracket-quoted, and aliased to the full tag. Tags without an
        /// underscore are skipped.
        /// </summary>
        private string GetTagsSql()
        {
            string sql = string.Empty;
            string curTag = string.Empty;
            try
            {
                foreach (DataRow r in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    curTag = Convert.ToString(r["TAG_WITHOUT_BRACKETS"]);
                    OLogMessages.DebugLog(curTag + ":" + Convert.ToString(r["TAG_DATATYPE"]));
                    if (!StaticMember.LstUdfTagTypes.Contains(Convert.ToString(r["TAG_DATATYPE"])) && !string.IsNullOrEmpty(Convert.ToString(r["TAG_DATATYPE"])))
                    {
                        if (r["TAG_WITHOUT_BRACKETS"].ToString().Contains("_"))
                        {
                            string tagName = r["TAG_WITHOUT_BRACKETS"].ToString();
                            int separatorIndex = tagName.IndexOf("_");
                            // For "DEAL_NET_AMT" the first underscore is at index 4, which gives
                            // [DEAL].[NET_AMT] AS [DEAL_NET_AMT]. Both pieces are trimmed before
                            // quoting; the alias is not.
                            curTag = QuoteSqlIdentifier(tagName.Substring(0, separatorIndex).Trim()) + "." + QuoteSqlIdentifier(tagName.Substring(separatorIndex + 1).Trim());
                            sql = sql + curTag.ToString() + " AS " + QuoteSqlIdentifier(tagName) + " ,";
                            
                        }
                    }
                }

                if (sql.Length > 0)
                {
                    sql = sql.Remove(sql.ToString().LastIndexOf(","), 1);
                }
                return sql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sql = string.Empty;
                curTag = string.Empty;
            }
        }

        /// <summary>
        /// Bracket-quotes an identifier and doubles any closing bracket inside it, so "a]b" becomes
        /// "[a]]b]".
        /// </summary>
        private string QuoteSqlIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Copies values from the first result row into TAG_VALUE for each template row whose bare
        /// name is a result column. This relies on the aliases built by GetTagsSql and
        /// GetTagsSql_CustomTags matching TAG_WITHOUT_BRACKETS.
        /// </summary>
        private void InsertTagValuesInTagsDt(DataTable DtTagValues)
        {
            try
            {
                foreach (DataRow drTagRow in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    // The column indexer returns null for an unknown name, which makes this test
                    // skip the row.
                    if (DtTagValues.Columns[drTagRow["TAG_WITHOUT_BRACKETS"].ToString()] != null)
                    {
                        // A DataColumnCollection lookup by name falls back to a case-insensitive
                        // match, so this comparison additionally requires the exact case.
                        if (DtTagValues.Columns[drTagRow["TAG_WITHOUT_BRACKETS"].ToString()].ColumnName == drTagRow["TAG_WITHOUT_BRACKETS"].ToString())
                        {
                            // 'Tag_Value' resolves to the TAG_VALUE column because DataRow name
                            // lookups ignore case when only one column matches.
                            drTagRow["Tag_Value"] = DtTagValues.Rows[0][drTagRow[1].ToString()];
                            drTagRow.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DtTagValues = null;
            }
        }

        #endregion "Method GetTagValuesFromDatabase"

        #region "Method GetCurrencyInfo"
        /// <summary>
        /// Fetches the currency information row through the configured database function and stores
        /// it in DataSetFunction under that function's name. It then derives the rounding table
        /// from it. Zero rows raise an exception that is rethrown, so EvaluateTags stops.
        /// </summary>
        private void GetCurrencyInfo()
        {
            Database DbDb = null;
            DataTable tempDt = null;
            try
            {
                tempDt = new DataTable(m_FunctionNameCurrencyInfo);
                DbDb = new Database(OLogMessages, OCommonVariables);
                OLogMessages.DebugLog("Start : Get currency info.");
                tempDt = DbDb.GetFunctionDataFromDataBase(m_FunctionNameCurrencyInfo);
                OLogMessages.DebugLog("End : Get currency info.");

                tempDt.TableName = m_FunctionNameCurrencyInfo;

                if (tempDt == null)
                    throw new Exception("Failed to get currency information ");

                if (tempDt.Rows.Count <= 0)
                    throw new Exception("Failed to get currency information. Zero rows return by funcion :" + m_FunctionNameCurrencyInfo);

                OLogMessages.DebugLog("Start : Insert Currency Info table in Function dataset.");
                // Once this table is in DataSetFunction, a FUNCTION tag naming the same function
                // finds it through CheckIfFunctionExists and reads the stored rows without a
                // second database call.
                InsertFunctionDataInDataset(tempDt);
                OLogMessages.DebugLog("End : Insert Currency Info table in Function dataset.");

                OLogMessages.DebugLog("Start : Insert Currency wise rounding in Currency rounding details table.");
                // Must follow the insert above, because InsertCcyRoundingInDatatable reads the
                // currency row back out of DataSetFunction by name.
                InsertCcyRoundingInDatatable();
                OLogMessages.DebugLog("End : Insert Currency wise rounding in Currency rounding details table.");

                if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                {
                    OLogMessages.DebugLog("Start : Rounding Values");
                    foreach (DataRow dr in OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Rows)
                        OLogMessages.DebugLog("Currency :" + dr["Currency"].ToString() + " -Rounding:" + dr["Rounding"].ToString());
                    OLogMessages.DebugLog("End : Rounding Values");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DbDb = null;
                if (tempDt != null)
                {
                    tempDt.Dispose();
                    tempDt = null;
                }
            }
        }

        /// <summary>
        /// Creates DataSetFunction on first use and, when given a table, adds it and accepts
        /// changes. EvaluateTags calls it with null, which only creates the DataSet.
        /// </summary>
        private void InsertFunctionDataInDataset(DataTable DtFunctionData)
        {
            try
            {
                if (OCommonVariables.ODealLevelParameter.DataSetFunction == null)
                    OCommonVariables.ODealLevelParameter.DataSetFunction = new DataSet("FunctionsDataSet");

                if (DtFunctionData != null)
                {
                    // DataTableCollection.Add throws DuplicateNameException if a table with the
                    // same name is already present, so each name can be added only once per
                    // DataSet.
                    OCommonVariables.ODealLevelParameter.DataSetFunction.Tables.Add(DtFunctionData);
                    OCommonVariables.ODealLevelParameter.DataSetFunction.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (DtFunctionData != null)
                {
                    DtFunctionData.Dispose();
                    DtFunctionData = null;
                }
            }
        }

        /// <summary>
        /// Same pattern for stored procedure results held in DataSetStoredProcedure; a null
        /// argument only ensures the DataSet exists.
        /// </summary>
        private void InsertStoredProcedureDataInDataset(DataTable DtStoredProcedureData)
        {
            try
            {
                if (OCommonVariables.ODealLevelParameter.DataSetStoredProcedure == null)
                    OCommonVariables.ODealLevelParameter.DataSetStoredProcedure = new DataSet("StoredProcDataSet");

                if (DtStoredProcedureData != null)
                {
                    OCommonVariables.ODealLevelParameter.DataSetStoredProcedure.Tables.Add(DtStoredProcedureData);
                    OCommonVariables.ODealLevelParameter.DataSetStoredProcedure.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (DtStoredProcedureData != null)
                {
                    DtStoredProcedureData.Dispose();
                    DtStoredProcedureData = null;
                }
            }
        }

        /// <summary>
        /// Same pattern for view results held in DataSetView; a null argument only ensures the
        /// DataSet exists.
        /// </summary>
        private void InsertViewDataInDataset(DataTable DtViewData)
        {
            try
            {
                if (OCommonVariables.ODealLevelParameter.DataSetView == null)
                    OCommonVariables.ODealLevelParameter.DataSetView = new DataSet("FunctionsDataSet");

                if (DtViewData != null)
                {
                    OCommonVariables.ODealLevelParameter.DataSetView.Tables.Add(DtViewData);
                    OCommonVariables.ODealLevelParameter.DataSetView.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (DtViewData != null)
                {
                    DtViewData.Dispose();
                    DtViewData = null;
                }
            }
        }
        
        /// <summary>
        /// Rebuilds DtCurrencyRoundingDetails with five rows keyed DEP, ALT, SET, PREM and RATE.
        /// The first four hold amount decimal places for the currencies in DEPOSIT_CURRENCY,
        /// ALTERNATE_CURRENCY, SET_CURRENCY and PREM_CURRENCY of the first currency info row. RATE
        /// holds rate decimal places for OPTION_PAIR.
        /// </summary>
        private void InsertCcyRoundingInDatatable()
        {
            Database DbDbut = null;
            try

            {
                // Tables[name] returns null when the table is absent, so this method relies on
                // GetCurrencyInfo having inserted the currency table first.
                if (OCommonVariables.ODealLevelParameter.DataSetFunction.Tables[m_FunctionNameCurrencyInfo].Rows.Count <= 0)
                    throw new Exception("Zero rows present in DtFunctionNameCurrencyInfo by funcion :" + m_FunctionNameCurrencyInfo);

                DbDbut = new Database(OLogMessages, OCommonVariables);

                // A fresh table is created on each call, so rounding rows from an earlier call do
                // not linger. The keys in its Currency column are the same codes
                // IsFormattingOnCurrency recognises and GetCurrencyRounding looks up.
                OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails = new DataTable();
                OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Columns.Add("Currency");
                OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Columns.Add("Rounding");

                OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Rows.Add(new Object[] { "DEP", DbDbut.GetCurrencyRounding_AmountDecimalPlaces(Convert.ToString(OCommonVariables.ODealLevelParameter.DataSetFunction.Tables[m_FunctionNameCurrencyInfo].Rows[0]["DEPOSIT_CURRENCY"])) });
                OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Rows.Add(new Object[] { "ALT", DbDbut.GetCurrencyRounding_AmountDecimalPlaces(Convert.ToString(OCommonVariables.ODealLevelParameter.DataSetFunction.Tables[m_FunctionNameCurrencyInfo].Rows[0]["ALTERNATE_CURRENCY"])) });
                OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Rows.Add(new Object[] { "SET", DbDbut.GetCurrencyRounding_AmountDecimalPlaces(Convert.ToString(OCommonVariables.ODealLevelParameter.DataSetFunction.Tables[m_FunctionNameCurrencyInfo].Rows[0]["SET_CURRENCY"])) });
                OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Rows.Add(new Object[] { "PREM", DbDbut.GetCurrencyRounding_AmountDecimalPlaces(Convert.ToString(OCommonVariables.ODealLevelParameter.DataSetFunction.Tables[m_FunctionNameCurrencyInfo].Rows[0]["PREM_CURRENCY"])) });
                // Uses the rate helper on the currency pair rather than the amount helper on a
                // single currency.
                OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Rows.Add(new Object[] { "RATE", DbDbut.GetCurrencyPairRounding_RateDecimalPlaces(Convert.ToString(OCommonVariables.ODealLevelParameter.DataSetFunction.Tables[m_FunctionNameCurrencyInfo].Rows[0]["OPTION_PAIR"])) });
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DbDbut = null;
            }
        }
        #endregion "Method GetCurrencyInfo"

        #region "Method EvaluateUdfTags"
        /// <summary>
        /// Evaluates each user-defined row and settles its TAG_VALUE, TAG_DATATYPE, TAG_TYPE and
        /// TAG_FORMATTING_VALUE; plain rows are only marked DB_TAG. Rows are processed in table
        /// order, and conditions read other rows' TAG_VALUE. A reference to a user-defined tag that
        /// comes later in the table therefore sees that tag's unevaluated value.
        /// </summary>
        private void EvaluateUdfTags()
        {
            string curTag = string.Empty;
            string curTagDataType = string.Empty;
            string curFormatting = string.Empty;
            string tagValue = string.Empty;


            try
            {
                foreach (DataRow r in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    if (r != null)
                    {
                        curTag = GetFormattedString(r["TAG_WITHOUT_BRACKETS"]);
                        curTagDataType = GetFormattedString(r["TAG_DATATYPE"]);
                        curFormatting = GetFormattedString(r["TAG_FORMATTING_VALUE"]);
                        // Cleared per row because the evaluators write these fields only when a
                        // tag supplies a format or type. Without the reset, a value from the
                        // previous row would carry into this one.
                        UdfTagFormat = string.Empty;
                        UdfTagDataType = string.Empty;
                        // List membership decides between user-defined and plain. The type is
                        // upper-cased and trimmed for this test only.
                        if (StaticMember.LstUdfTagTypes.Contains(curTagDataType.ToUpper().Trim()))
                        {
                            // GetTagvalue catches every exception and returns "", so a failing tag
                            // still reaches the typing below, as an empty value that becomes TEXT.
                            tagValue = GetTagvalue(curTag, curTagDataType);
                            r["TAG_VALUE"] = tagValue;
                            if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                            {
                                OLogMessages.DebugLog("Tag : " + curTag);
                                OLogMessages.DebugLog("Result : " + tagValue);
                                OLogMessages.DebugLog("DataType : " + UdfTagDataType);
                                OLogMessages.DebugLog("Precision : " + UdfTagFormat);
                            }

                            // A FUNCTION or SP tag that named no data type skips all remaining
                            // type and format inference and keeps FUNCTION or SP as its type. The
                            // formatting switch does not list those types, so such a row is
                            // reformatted only through currency codes or the default branch's
                            // user-chosen format.
                            if ((curTagDataType == "FUNCTION" || curTagDataType == "FOREIGN_FUNCTION" || curTagDataType == "SP" || curTagDataType == "FOREIGN_SP") && (string.IsNullOrEmpty(UdfTagDataType.Trim()) && string.IsNullOrWhiteSpace(UdfTagDataType.Trim())))
                            {
                                continue;
                            }
                            if (!string.IsNullOrEmpty(tagValue))
                            {
                                // A type declared by the tag wins. The original kind moves to
                                // TAG_TYPE, so FormatDbTagValues can still recognise a FUNCTION
                                // tag after its data type has been replaced.
                                if (UdfTagDataType != string.Empty)
                                {
                                    r["TAG_TYPE"] = r["TAG_DATATYPE"];
                                    r["TAG_DATATYPE"] = UdfTagDataType;
                                    if (UdfTagFormat != string.Empty)
                                        r["TAG_FORMATTING_VALUE"] = UdfTagFormat;
                                }
                                else
                                {
                                    // Without a declared type the value itself is inspected. For
                                    // example, "12.50" becomes FLOAT and "12" becomes NUMERIC, or
                                    // FLOAT when a format was supplied. A parseable date becomes
                                    // DATE and anything else becomes TEXT.
                                    if (IsNumeric(tagValue))
                                    {
                                        if (tagValue.Contains(".") || UdfTagFormat != "")
                                        {
                                            r["TAG_TYPE"] = r["TAG_DATATYPE"];
                                            r["TAG_DATATYPE"] = "FLOAT";
                                        }
                                        else
                                        {
                                            r["TAG_TYPE"] = r["TAG_DATATYPE"];
                                            r["TAG_DATATYPE"] = "NUMERIC";
                                        }
                                    }
                                    else if (IsDate(tagValue))
                                    {
                                        r["TAG_TYPE"] = r["TAG_DATATYPE"];
                                        r["TAG_DATATYPE"] = "DATE";
                                    }
                                    else
                                    {
                                        // A date-kind tag whose value did not parse as a date is
                                        // still typed DATE, so it keeps the date formatting path.
                                        switch (curTagDataType)
                                        {
                                            case "CLIENT_DATE":
                                            case "SYSTEM_DATE":
                                            case "SERVER_DATE":
                                                r["TAG_TYPE"] = r["TAG_DATATYPE"];
                                                r["TAG_DATATYPE"] = "DATE";
                                                break;
                                            default:
                                                r["TAG_TYPE"] = r["TAG_DATATYPE"];
                                                r["TAG_DATATYPE"] = "TEXT";
                                                break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // An empty result is typed TEXT and, below, gets an empty format,
                                // so nothing is formatted for it later.
                                r["TAG_TYPE"] = r["TAG_DATATYPE"];
                                r["TAG_DATATYPE"] = "TEXT";
                            }

                            // Second pass settles the format. Except for plain text, which is
                            // cleared, it fills TAG_FORMATTING_VALUE only when the column is
                            // empty. A format from the settings lookup or one set just above is
                            // therefore not overwritten.
                            if (!string.IsNullOrEmpty(tagValue))
                            {
                                if (UdfTagFormat != string.Empty)
                                {
                                    if (string.IsNullOrEmpty(r["TAG_FORMATTING_VALUE"].ToString()) && string.IsNullOrWhiteSpace(r["TAG_FORMATTING_VALUE"].ToString()))
                                        r["TAG_FORMATTING_VALUE"] = UdfTagFormat;
                                }
                                else
                                {
                                    // Defaults come from configuration: MasterAmountFormat for
                                    // values with a decimal point, MasterNumberFormat for whole
                                    // numbers and MasterDateFormat for dates.
                                    if (IsNumeric(tagValue))
                                    {
                                        if (tagValue.Contains("."))
                                        {
                                            if (string.IsNullOrEmpty(r["TAG_FORMATTING_VALUE"].ToString()) && string.IsNullOrWhiteSpace(r["TAG_FORMATTING_VALUE"].ToString()))
                                                r["TAG_FORMATTING_VALUE"] = OCommonVariables.OConfigDataList.MasterAmountFormat;
                                        }
                                        else
                                        {
                                            if (string.IsNullOrEmpty(r["TAG_FORMATTING_VALUE"].ToString()) && string.IsNullOrWhiteSpace(r["TAG_FORMATTING_VALUE"].ToString()))
                                                r["TAG_FORMATTING_VALUE"] = OCommonVariables.OConfigDataList.MasterNumberFormat;
                                        }
                                    }
                                    else if (IsDate(tagValue))
                                    {
                                        if (string.IsNullOrEmpty(r["TAG_FORMATTING_VALUE"].ToString()) && string.IsNullOrWhiteSpace(r["TAG_FORMATTING_VALUE"].ToString()))
                                            r["TAG_FORMATTING_VALUE"] = OCommonVariables.OConfigDataList.MasterDateFormat;
                                    }
                                    else
                                    {
                                        // Plain text loses any format, except for the three date
                                        // kinds, whose format is kept.
                                        switch (curTagDataType)
                                        {
                                            case "CLIENT_DATE":
                                            case "SYSTEM_DATE":
                                            case "SERVER_DATE":
                                                break;
                                            default:
                                                r["TAG_FORMATTING_VALUE"] = "";
                                                break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                r["TAG_FORMATTING_VALUE"] = "";
                            }
                        }
                        else
                        {
                            // Marks plain database tags. Their types and formats come from the
                            // tag-info lookup and are applied in FormatDbTagValues.
                            r["TAG_TYPE"] = "DB_TAG";
                        }

                        r.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                curTag = string.Empty;
                curTagDataType = string.Empty;
                curFormatting = string.Empty;
                tagValue = string.Empty;
            }
        }

        /// <summary>
        /// Dispatches one user-defined tag to its evaluator by kind. Any exception, including an
        /// invalid tag layout, is logged and turned into an empty string, so one bad tag leaves its
        /// own value empty instead of stopping the run.
        /// </summary>
        private string GetTagvalue(string Tag, string TagDataType)
        {
            try
            {
                switch (TagDataType)
                {
                    case "IF":
                    case "IF_BOOKMARK":
                    case "BOOKMARKCONDITION":
                    case "IF_CONTENTBLOCK":
                    case "CONTENTBLOCKCONDITION":
                    case "FOREIGN_IF":
                    case "FOREIGN_IF_BOOKMARK":
                    case "FOREIGN_IF_CONTENTBLOCK":
                        return EvaluateIfCondition(Tag, false);
                    case "FORMULA":
                    case "FOREIGN_FORMULA":
                        return EvaluateFormula(Tag);
                    case "FUNCTION":
                    case "FOREIGN_FUNCTION":
                        return EvaluateFunction(Tag);
                    case "FORMAT_DATE":
                    case "FOREIGN_FORMAT_DATE":
                        return EvaluateUdfDate(Tag);
                    case "CLIENT_DATE":
                    case "SYSTEM_DATE":
                    case "SERVER_DATE":
                    case "CLIENT_TIME":
                    case "SYSTEM_TIME":
                    case "SERVER_TIME":
                    case "CLIENT_DATETIME":
                    case "SYSTEM_DATETIME":
                    case "SERVER_DATETIME":
                    case "FOREIGN_CLIENT_DATE":
                    case "FOREIGN_SYSTEM_DATE":
                    case "FOREIGN_SERVER_DATE":
                    case "FOREIGN_CLIENT_TIME":
                    case "FOREIGN_SYSTEM_TIME":
                    case "FOREIGN_SERVER_TIME":
                    case "FOREIGN_CLIENT_DATETIME":
                    case "FOREIGN_SYSTEM_DATETIME":
                    case "FOREIGN_SERVER_DATETIME":
                        // All date, time and date-time kinds, with or without FOREIGN_, share one
                        // evaluator, which decides by prefix.
                        return EvaluateServerDate(Tag, TagDataType);
                    case "SP":
                    case "FOREIGN_SP":
                        return EvaluateStoredProcedure(Tag);
                    case "VIEW":
                    case "FOREIGN_VIEW":
                        return EvaluateView(Tag);
                    default:
                        return "";
                }
            }
            catch (Exception ex)
            {
                OLogMessages.ErrorLog(ex.Message, ex);
                return "";
            }
        }

        /// <summary>
        /// Evaluates an IF-style tag of the form KIND:LEFT:OP:RIGHT:TRUE:FALSE, optionally followed
        /// by true format, false format, true data type and false data type. Operands and branch
        /// values go through GetsplitTagValue, so each can be a literal, a tag name or a nested
        /// tag. Bookmark and content-block kinds also update the template's bookmark or block list.
        /// IsNested changes only what those kinds return and remove.
        /// </summary>
        private string EvaluateIfCondition(string Tag, bool IsNested = false)
        {
            string[] tags = null;
            string LeftCondition = string.Empty;
            string ComparisionOperator = string.Empty;
            string RightCondition = string.Empty;
            string ConditionTrueValue = string.Empty;
            string ConditionFalseValue = string.Empty;
            string ConditionTrueFormat = string.Empty;
            string ConditionFalseFormat = string.Empty;
            string ComparisonResult = string.Empty;
            string ConditionTrueValueDataType = string.Empty;
            string ConditionFalseValueDataType = string.Empty;
            string RetIfCondRetVal = string.Empty;

            try
            {
                OLogMessages.DebugLog("UDF Tag : " + Tag);
                // A nested tag inside a segment cannot use ":", because this split would break it
                // apart. It uses one of ~ ! @ # $ % ^ instead, which GetsplitTagValue turns back
                // into colons.
                tags = Tag.Split(':');
                // Fewer than six or more than ten segments is rejected with an exception
                // describing the expected layout.
                if (tags.Length >= 6 && tags.Length <= 10)
                {
                    // Operands are upper-cased after resolution so comparisons see consistent
                    // case. Branch values are not, since one of them is returned as the result
                    // text.
                    LeftCondition = GetsplitTagValue(tags[1].Trim()).ToUpper();
                    ComparisionOperator = tags[2].Trim().ToUpper();
                    RightCondition = GetsplitTagValue(tags[3].Trim()).ToUpper();
                    TempUdfTagFormat = string.Empty;
                    TempUdfTagDataType = string.Empty;
                    // Reading TempUdfTagFormat and TempUdfTagDataType right after each branch
                    // resolves captures a referenced tag's format and type before the next
                    // resolution overwrites them. For example, if the true value names a tag
                    // formatted "DEP", the true branch inherits "DEP".
                    ConditionTrueValue = GetsplitTagValue(tags[4].Trim());
                    ConditionTrueFormat = TempUdfTagFormat;
                    ConditionTrueValueDataType = TempUdfTagDataType;
                    TempUdfTagFormat = string.Empty;
                    TempUdfTagDataType = string.Empty;
                    ConditionFalseValue = GetsplitTagValue(tags[5].Trim());
                    ConditionFalseFormat = TempUdfTagFormat;
                    ConditionFalseValueDataType = TempUdfTagDataType;
                    // Explicit format segments override any inherited format; empty or blank
                    // segments keep the inherited value.
                    if (tags.Length >= 7)
                    {
                        if (!string.IsNullOrEmpty(tags[6].Trim()) && !string.IsNullOrWhiteSpace(tags[6].Trim()))
                            ConditionTrueFormat = tags[6].Trim();
                    }
                    if (tags.Length >= 8)
                    {
                        if (!string.IsNullOrEmpty(tags[7].Trim()) && !string.IsNullOrWhiteSpace(tags[7].Trim()))
                            ConditionFalseFormat = tags[7].Trim();
                    }
                    // With nine segments, the ninth is the data type for both outcomes. With ten,
                    // the tenth sets the false outcome's type separately.
                    if (tags.Length >= 9)
                    {
                        if (!string.IsNullOrEmpty(tags[8].Trim()) && !string.IsNullOrWhiteSpace(tags[8].Trim()))
                            ConditionTrueValueDataType = tags[8].Trim();

                        if (tags.Length == 10)
                        {
                            if (!string.IsNullOrEmpty(tags[9].Trim()) && !string.IsNullOrWhiteSpace(tags[9].Trim()))
                                ConditionFalseValueDataType = tags[9].Trim();
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(tags[8].Trim()) && !string.IsNullOrWhiteSpace(tags[8].Trim()))
                                ConditionFalseValueDataType = tags[8].Trim();
                        }


                    }

                    if (OCommonVariables.OConfigDataList.EnableDetailedLogWritting)
                    {
                        OLogMessages.DebugLog("LeftCondition : " + tags[1].Trim() + " : " + LeftCondition);
                        OLogMessages.DebugLog("ComparisionOperator : " + ComparisionOperator);
                        OLogMessages.DebugLog("RightCondition : " + tags[3].Trim() + " : " + RightCondition);
                        OLogMessages.DebugLog("ConditionTrueValue : " + tags[4].Trim() + " : " + ConditionTrueValue);
                        OLogMessages.DebugLog("ConditionTrueValueDataType : " + ConditionTrueValueDataType);
                        OLogMessages.DebugLog("ConditionTrueValueFormat : " + ConditionTrueFormat);
                        OLogMessages.DebugLog("ConditionFalseValue : " + tags[5].Trim() + " : " + ConditionFalseValue);
                        OLogMessages.DebugLog("ConditionFalseValueDataType : " + ConditionFalseValueDataType);
                        OLogMessages.DebugLog("ConditionFalseValueFormat : " + ConditionFalseFormat);
                    }

                    OLogMessages.DebugLog("Start : Calling GetCompareValue for Tag : " + Tag);
                    // Besides returning the chosen value, GetCompareValue writes the chosen
                    // branch's format and type into UdfTagFormat and UdfTagDataType, which
                    // EvaluateUdfTags reads back.
                    ComparisonResult = GetCompareValue(ComparisionOperator, LeftCondition, RightCondition, ConditionTrueValue, ConditionFalseValue, ConditionTrueFormat, ConditionFalseFormat, ConditionTrueValueDataType, ConditionFalseValueDataType);
                    OLogMessages.DebugLog("End : Calling GetCompareValue for Tag : " + Tag + " : " + ComparisonResult);

                    // tags[0] is the kind as written in this tag; for a nested tag it is the kind
                    // after its separators were replaced.
                    switch (tags[0].ToString().ToUpper().Trim())
                    {
                        case "IF_BOOKMARK":
                        case "BOOKMARKCONDITION":
                        case "FOREIGN_IF_BOOKMARK":
                            // Bookmark kinds remove the bookmark not chosen from
                            // LstTemplateBookmarks. If the chosen value is itself a bookmark name,
                            // a top-level tag returns "" so no bookmark name appears as text,
                            // while a nested one returns the name to its parent. Take
                            // "IF_BOOKMARK:CUST_ID:E:5:BM_A:BM_B" with CUST_ID "5" and both names
                            // listed: BM_B is dropped and "" is returned.
                            if (ComparisonResult == ConditionTrueValue)
                            {
                                if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(ComparisonResult))
                                {
                                    if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(ConditionFalseValue))
                                    {
                                        OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Remove(ConditionFalseValue);
                                    }
                                    RetIfCondRetVal = IsNested ? ComparisonResult : "";
                                }
                                else
                                {
                                    if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(ConditionFalseValue))
                                    {
                                        OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Remove(ConditionFalseValue);
                                    }
                                    RetIfCondRetVal = ComparisonResult;
                                }
                            }
                            else
                            {
                                if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(ComparisonResult))
                                {
                                    if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(ConditionTrueValue))
                                    {
                                        OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Remove(ConditionTrueValue);
                                    }
                                    RetIfCondRetVal = IsNested ? ComparisonResult : "";
                                }
                                else
                                {
                                    if (OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Contains(ConditionTrueValue))
                                    {
                                        OCommonVariables.ODealLevelParameter.LstTemplateBookmarks.Remove(ConditionTrueValue);
                                    }
                                    RetIfCondRetVal = ComparisonResult;
                                }
                            }

                            break;
                        // For content-block kinds the chosen block name is removed from
                        // LstTemplateContentControlBlock, and only when not nested. The return
                        // value follows the same rule as bookmarks: empty at top level when the
                        // result is a block name.
                        case "IF_CONTENTBLOCK":
                        case "CONTENTBLOCKCONDITION":
                        case "FOREIGN_IF_CONTENTBLOCK":
                            if (ComparisonResult == ConditionTrueValue)
                            {
                                if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(ComparisonResult))
                                {
                                    if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(ConditionTrueValue))
                                    {
                                        if (!IsNested)
                                        {
                                            OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Remove(ConditionTrueValue);
                                        }
                                    }
                                    RetIfCondRetVal = IsNested ? ComparisonResult : "";
                                }
                                else
                                {
                                    if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(ConditionTrueValue) && !IsNested)
                                    {
                                        OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Remove(ConditionTrueValue);
                                    }
                                    RetIfCondRetVal = ComparisonResult;
                                }
                            }
                            else
                            {
                                if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(ComparisonResult))
                                {
                                    if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(ConditionFalseValue) && !IsNested)
                                    {
                                        OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Remove(ConditionFalseValue);
                                    }
                                    RetIfCondRetVal = IsNested ? ComparisonResult : "";
                                }
                                else
                                {
                                    if (OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Contains(ConditionFalseValue) && !IsNested)
                                    {
                                        OCommonVariables.ODealLevelParameter.LstTemplateContentControlBlock.Remove(ConditionFalseValue);
                                    }
                                    RetIfCondRetVal = ComparisonResult;
                                }
                            }
                            break;
                        default:
                            // Plain IF and FOREIGN_IF return the chosen value unchanged.
                            RetIfCondRetVal = ComparisonResult;
                            break;
                    }

                    OLogMessages.DebugLog("Comparision final result : " + RetIfCondRetVal);
                    return RetIfCondRetVal;
                }
                else
                {
                    // The message shows the tag in the template's own bracket style. GetTagvalue
                    // catches it, logs it and leaves the value empty.
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                        throw new Exception("IF/IF_CONTENTBLOCK/IF_BOOKMARK/BOOKMARKCONDITION/CONTENTBLOCKCONDITION Tag <" + Tag + "> is not valid. IF Tag format should be IF/IF_CONTENTBLOCK/IF_BOOKMARK/BOOKMARKCONDITION/CONTENTBLOCKCONDITION:CONDITION:E:CONDITION_RESULT:TRUE_VALE:FALSE_VALUE:TRUE_VALE_FORMAT(optinal):FALSE_VALE_FORMAT(optinal):True Value DataType(Optinal):False Value DataType(Optinal)");
                    else
                        throw new Exception("IF/IF_CONTENTBLOCK/IF_BOOKMARK/BOOKMARKCONDITION/CONTENTBLOCKCONDITION Tag [" + Tag + "] is not valid. IF Tag format should be IF/IF_CONTENTBLOCK/IF_BOOKMARK/BOOKMARKCONDITION/CONTENTBLOCKCONDITION:CONDITION:E:CONDITION_RESULT:TRUE_VALE:FALSE_VALUE:TRUE_VALE_FORMAT(optinal):FALSE_VALE_FORMAT(optinal):True Value DataType(Optinal):False Value DataType(Optinal)");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                tags = null;
                LeftCondition = string.Empty;
                ComparisionOperator = string.Empty;
                RightCondition = string.Empty;
                ConditionTrueValue = string.Empty;
                ConditionFalseValue = string.Empty;
                ConditionTrueFormat = string.Empty;
                ConditionFalseFormat = string.Empty;
                ComparisonResult = string.Empty;
            }
        }

        /// <summary>
        /// Resolves one IF segment. A segment starting with a known kind followed by an alternative
        /// separator is a nested tag: every occurrence of that separator becomes ":" and the result
        /// goes to the matching evaluator. Anything else goes to GetConditionTagValue.
        /// </summary>
        private string GetsplitTagValue(string Tag)
        {
            // Every occurrence of the separator is replaced, so a nested tag inside a nested tag
            // must use a different separator. In "IF:A_B:E:1:IF~C_D~E~2~IF!E_F!E!3!X!Y~N:M", the
            // fifth segment has its "~" rewritten first. Its own fifth segment, "IF!E_F!E!3!X!Y",
            // keeps "!" for the next recursion.
            try
            {
                // Prefix matching ignores case and surrounding spaces. Plain IF kinds nest with
                // IsNested false, bookmark kinds with true, and content-block kinds with the
                // EnableNestedContentBlockLogic setting.
                if (Tag.ToUpper().Trim().StartsWith("IF~") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF~"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "~", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("IF!") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF!"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "!", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("IF@") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF@"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "@", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("IF#") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF#"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "#", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("IF$") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF$"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "$", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("IF%") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF%"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "%", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("IF^") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF^"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "^", ":"));

                else if (Tag.ToUpper().Trim().StartsWith("IF_BOOKMARK~") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_BOOKMARK~"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "~", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("IF_BOOKMARK!") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_BOOKMARK!"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "!", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("IF_BOOKMARK@") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_BOOKMARK@"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "@", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("IF_BOOKMARK#") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_BOOKMARK#"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "#", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("IF_BOOKMARK$") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_BOOKMARK$"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "$", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("IF_BOOKMARK%") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_BOOKMARK%"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "%", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("IF_BOOKMARK^") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_BOOKMARK^"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "^", ":"), true);

                else if (Tag.ToUpper().Trim().StartsWith("BOOKMARKCONDITION~") || Tag.ToUpper().Trim().StartsWith("FOREIGNBOOKMARKCONDITION~"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "~", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("BOOKMARKCONDITION!") || Tag.ToUpper().Trim().StartsWith("FOREIGNBOOKMARKCONDITION!"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "!", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("BOOKMARKCONDITION@") || Tag.ToUpper().Trim().StartsWith("FOREIGNBOOKMARKCONDITION@"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "@", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("BOOKMARKCONDITION#") || Tag.ToUpper().Trim().StartsWith("FOREIGNBOOKMARKCONDITION#"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "#", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("BOOKMARKCONDITION$") || Tag.ToUpper().Trim().StartsWith("FOREIGNBOOKMARKCONDITION$"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "$", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("BOOKMARKCONDITION%") || Tag.ToUpper().Trim().StartsWith("FOREIGNBOOKMARKCONDITION%"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "%", ":"), true);
                else if (Tag.ToUpper().Trim().StartsWith("BOOKMARKCONDITION^") || Tag.ToUpper().Trim().StartsWith("FOREIGNBOOKMARKCONDITION^"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "^", ":"), true);

                else if (Tag.ToUpper().Trim().StartsWith("IF_CONTENTBLOCK~") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_CONTENTBLOCK~"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "~", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("IF_CONTENTBLOCK!") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_CONTENTBLOCK!"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "!", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("IF_CONTENTBLOCK@") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_CONTENTBLOCK@"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "@", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("IF_CONTENTBLOCK#") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_CONTENTBLOCK#"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "#", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("IF_CONTENTBLOCK$") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_CONTENTBLOCK$"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "$", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("IF_CONTENTBLOCK%") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_CONTENTBLOCK%"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "%", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("IF_CONTENTBLOCK^") || Tag.ToUpper().Trim().StartsWith("FOREIGN_IF_CONTENTBLOCK^"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "^", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);

                else if (Tag.ToUpper().Trim().StartsWith("CONTENTBLOCKCONDITION~") || Tag.ToUpper().Trim().StartsWith("FOREIGNCONTENTBLOCKCONDITION~"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "~", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("CONTENTBLOCKCONDITION!") || Tag.ToUpper().Trim().StartsWith("FOREIGNCONTENTBLOCKCONDITION!"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "!", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("CONTENTBLOCKCONDITION@") || Tag.ToUpper().Trim().StartsWith("FOREIGNCONTENTBLOCKCONDITION@"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "@", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("CONTENTBLOCKCONDITION#") || Tag.ToUpper().Trim().StartsWith("FOREIGNCONTENTBLOCKCONDITION#"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "#", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("CONTENTBLOCKCONDITION$") || Tag.ToUpper().Trim().StartsWith("FOREIGNCONTENTBLOCKCONDITION$"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "$", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("CONTENTBLOCKCONDITION%") || Tag.ToUpper().Trim().StartsWith("FOREIGNCONTENTBLOCKCONDITION%"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "%", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);
                else if (Tag.ToUpper().Trim().StartsWith("CONTENTBLOCKCONDITION^") || Tag.ToUpper().Trim().StartsWith("FOREIGNCONTENTBLOCKCONDITION^"))
                    return EvaluateIfCondition(ReplaceInSentence(Tag, "^", ":"), OCommonVariables.OConfigDataList.EnableNestedContentBlockLogic);

                else if (Tag.ToUpper().Trim().StartsWith("FUNCTION~") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FUNCTION~"))
                    return EvaluateFunction(ReplaceInSentence(Tag, "~", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FUNCTION!") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FUNCTION!"))
                    return EvaluateFunction(ReplaceInSentence(Tag, "!", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FUNCTION@") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FUNCTION@"))
                    return EvaluateFunction(ReplaceInSentence(Tag, "@", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FUNCTION#") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FUNCTION#"))
                    return EvaluateFunction(ReplaceInSentence(Tag, "#", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FUNCTION$") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FUNCTION$"))
                    return EvaluateFunction(ReplaceInSentence(Tag, "$", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FUNCTION%") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FUNCTION%"))
                    return EvaluateFunction(ReplaceInSentence(Tag, "%", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FUNCTION^") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FUNCTION^"))
                    return EvaluateFunction(ReplaceInSentence(Tag, "^", ":"));

                else if (Tag.ToUpper().Trim().StartsWith("FORMULA~") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMULA~"))
                    return EvaluateFormula(ReplaceInSentence(Tag, "~", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMULA!") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMULA!"))
                    return EvaluateFormula(ReplaceInSentence(Tag, "!", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMULA@") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMULA@"))
                    return EvaluateFormula(ReplaceInSentence(Tag, "@", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMULA#") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMULA#"))
                    return EvaluateFormula(ReplaceInSentence(Tag, "#", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMULA$") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMULA$"))
                    return EvaluateFormula(ReplaceInSentence(Tag, "$", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMULA%") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMULA%"))
                    return EvaluateFormula(ReplaceInSentence(Tag, "%", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMULA^") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMULA^"))
                    return EvaluateFormula(ReplaceInSentence(Tag, "^", ":"));

                else if (Tag.ToUpper().Trim().StartsWith("FORMAT_DATE~") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMAT_DATE~"))
                    return EvaluateUdfDate(ReplaceInSentence(Tag, "~", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMAT_DATE!") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMAT_DATE!"))
                    return EvaluateUdfDate(ReplaceInSentence(Tag, "!", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMAT_DATE@") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMAT_DATE@"))
                    return EvaluateUdfDate(ReplaceInSentence(Tag, "@", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMAT_DATE#") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMAT_DATE#"))
                    return EvaluateUdfDate(ReplaceInSentence(Tag, "#", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMAT_DATE$") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMAT_DATE$"))
                    return EvaluateUdfDate(ReplaceInSentence(Tag, "$", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMAT_DATE%") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMAT_DATE%"))
                    return EvaluateUdfDate(ReplaceInSentence(Tag, "%", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("FORMAT_DATE^") || Tag.ToUpper().Trim().StartsWith("FOREIGN_FORMAT_DATE^"))
                    return EvaluateUdfDate(ReplaceInSentence(Tag, "^", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("SP~") || Tag.ToUpper().Trim().StartsWith("FOREIGN_SP~"))
                    return EvaluateStoredProcedure(ReplaceInSentence(Tag, "~", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("SP!") || Tag.ToUpper().Trim().StartsWith("FOREIGN_SP!"))
                    return EvaluateStoredProcedure(ReplaceInSentence(Tag, "!", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("SP@") || Tag.ToUpper().Trim().StartsWith("FOREIGN_SP@"))
                    return EvaluateStoredProcedure(ReplaceInSentence(Tag, "@", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("SP#") || Tag.ToUpper().Trim().StartsWith("FOREIGN_SP#"))
                    return EvaluateStoredProcedure(ReplaceInSentence(Tag, "#", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("SP$") || Tag.ToUpper().Trim().StartsWith("FOREIGN_SP$"))
                    return EvaluateStoredProcedure(ReplaceInSentence(Tag, "$", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("SP%") || Tag.ToUpper().Trim().StartsWith("FOREIGN_SP%"))
                    return EvaluateStoredProcedure(ReplaceInSentence(Tag, "%", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("SP^") || Tag.ToUpper().Trim().StartsWith("FOREIGN_SP^"))
                    return EvaluateStoredProcedure(ReplaceInSentence(Tag, "^", ":"));

                else if (Tag.ToUpper().Trim().StartsWith("VIEW~") || Tag.ToUpper().Trim().StartsWith("FOREIGN_VIEW~"))
                    return EvaluateView(ReplaceInSentence(Tag, "~", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("VIEW!") || Tag.ToUpper().Trim().StartsWith("FOREIGN_VIEW!"))
                    return EvaluateView(ReplaceInSentence(Tag, "!", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("VIEW@") || Tag.ToUpper().Trim().StartsWith("FOREIGN_VIEW@"))
                    return EvaluateView(ReplaceInSentence(Tag, "@", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("VIEW#") || Tag.ToUpper().Trim().StartsWith("FOREIGN_VIEW#"))
                    return EvaluateView(ReplaceInSentence(Tag, "#", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("VIEW$") || Tag.ToUpper().Trim().StartsWith("FOREIGN_VIEW$"))
                    return EvaluateView(ReplaceInSentence(Tag, "$", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("VIEW%") || Tag.ToUpper().Trim().StartsWith("FOREIGN_VIEW%"))
                    return EvaluateView(ReplaceInSentence(Tag, "%", ":"));
                else if (Tag.ToUpper().Trim().StartsWith("VIEW^") || Tag.ToUpper().Trim().StartsWith("FOREIGN_VIEW^"))
                    return EvaluateView(ReplaceInSentence(Tag, "^", ":"));
                else
                    return GetConditionTagValue(Tag.Trim());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Resolves a leaf segment. Numbers are returned as they are, typed TEXT. FORMULA, VIEW,
        /// FUNCTION and SP tags are evaluated. Arithmetic operators and the &amp;GT, &amp;LT,
        /// &amp;GTE, &amp;LTE, &amp;E and &amp;NE codes map to symbols. Anything else is looked up
        /// as a tag name, and returned as literal text if no row matches, so "Yes" stays "Yes".
        /// </summary>
        private string GetConditionTagValue(string Tag)
        {
            DataRow[] dr = null;
            try
            {
                // The numeric check comes first, so a segment such as "100" is never looked up as
                // a tag name.
                if (IsNumeric(Tag.ToString()))
                {
                    TempUdfTagDataType = "TEXT";
                    TempUdfTagFormat = "";
                    return Tag;
                }
                else if (Tag.StartsWith("FORMULA") || Tag.StartsWith("FOREIGN_FORMULA"))
                {
                    // These prefix tests are case-sensitive, and the segment here already uses ":"
                    // separators.
                    return EvaluateFormula(Tag);
                }
                else if (Tag.StartsWith("VIEW") || Tag.StartsWith("FOREIGN_VIEW"))
                {
                    return EvaluateView(Tag);
                }
                else if (Tag.StartsWith("FUNCTION") || Tag.StartsWith("FOREIGN_FUNCTION"))
                {
                    return EvaluateFunction(Tag);
                }
                else if (Tag.StartsWith("SP:") || Tag.StartsWith("FOREIGN_SP:"))
                {
                    // SP is matched only with its colon, so a tag name that merely begins with SP
                    // goes on to the lookup below.
                    return EvaluateStoredProcedure(Tag);
                }
                else if (Tag.ToUpper() == "+" || Tag.ToUpper() == "-" || Tag.ToUpper() == "*" || Tag.ToUpper() == "/" || Tag.ToUpper() == "%")
                {
                    // Operators are returned as text for use as literal operand values.
                    return Tag.ToUpper();
                }
                else if (Tag.ToUpper() == "&GT")
                {
                    return ">";
                }
                else if (Tag.ToUpper() == "&LT")
                {
                    return "<";
                }
                else if (Tag.ToUpper() == "&GTE")
                {
                    return ">=";
                }
                else if (Tag.ToUpper() == "&LTE")
                {
                    return "<=";
                }
                else if (Tag.ToUpper() == "&E")
                {
                    return "=";
                }
                else if (Tag.ToUpper() == "&NE")
                {
                    return "<>";
                }
                else
                {
                    // The name is upper-cased for the lookup. When found, the referenced row's
                    // current value is returned, and its type and format reach the caller through
                    // the Temp fields.
                    dr = OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Select("TAG_WITHOUT_BRACKETS = '" + Tag.ToUpper() + "'");
                    if (dr.Length > 0)
                    {
                        TempUdfTagDataType = dr[0]["TAG_DATATYPE"].ToString();
                        TempUdfTagFormat = dr[0]["TAG_FORMATTING_VALUE"].ToString();
                        return dr[0]["TAG_VALUE"].ToString();
                    }
                    else
                        return Tag;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                dr = null;
            }
        }

        /// <summary>
        /// Compares two resolved operands and returns the true or false value. If both parse as
        /// doubles, E, NE, GT, GE, LT and LE are compared numerically. Otherwise only E and NE are
        /// handled, as case-insensitive string comparisons; any other operator returns "" and
        /// leaves the shared format and type fields untouched.
        /// </summary>
        private string GetCompareValue(string ComparisionOperator, string LeftCondition, string RightCondition, string ConditionTrueValue, string ConditionFalseValue, string ConditionTrueFormat = "", string ConditionFalseFormat = "", string ConditionTrueValueDataType = "", string ConditionFalseValueDataType = "")
        {
            try
            {
                // "10" and "9.5" compare numerically, so GT is true; compared as strings, "10"
                // would sort before "9.5". IsNumeric uses the current culture, so text such as
                // "1,000" also counts as numeric.
                if (IsNumeric(LeftCondition) && IsNumeric(RightCondition))
                {
                    //both the conditions are numbers
                    double dblLeftCondition = Convert.ToDouble(LeftCondition);
                    double dblRightCondition = Convert.ToDouble(RightCondition);

                    switch (ComparisionOperator.ToUpper())
                    {
                        case "E":
                            if (dblLeftCondition == dblRightCondition)
                            {
                                // A branch's format and type are written to UdfTagFormat and
                                // UdfTagDataType only when they are non-blank. A blank branch
                                // leaves whatever an earlier evaluation for the same row wrote.
                                if (!string.IsNullOrEmpty(ConditionTrueFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionTrueFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionTrueValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionTrueValueDataType;
                                }
                                return ConditionTrueValue;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ConditionFalseFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionFalseFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionFalseValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionFalseValueDataType;
                                }
                                return ConditionFalseValue;
                            }
                        case "GE":
                            if (dblLeftCondition >= dblRightCondition)
                            {
                                if (!string.IsNullOrEmpty(ConditionTrueFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionTrueFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionTrueValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionTrueValueDataType;
                                }
                                return ConditionTrueValue;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ConditionFalseFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionFalseFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionFalseValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionFalseValueDataType;
                                }
                                return ConditionFalseValue;
                            }
                        case "LE":
                            if (dblLeftCondition <= dblRightCondition)
                            {
                                if (!string.IsNullOrEmpty(ConditionTrueFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionTrueFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionTrueValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionTrueValueDataType;
                                }
                                return ConditionTrueValue;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ConditionFalseFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionFalseFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionFalseValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionFalseValueDataType;
                                }
                                return ConditionFalseValue;
                            }
                        case "GT":
                            if (dblLeftCondition > dblRightCondition)
                            {
                                if (!string.IsNullOrEmpty(ConditionTrueFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionTrueFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionTrueValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionTrueValueDataType;
                                }
                                return ConditionTrueValue;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ConditionFalseFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionFalseFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionFalseValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionFalseValueDataType;
                                }
                                return ConditionFalseValue;
                            }
                        case "LT":
                            if (dblLeftCondition < dblRightCondition)
                            {
                                if (!string.IsNullOrEmpty(ConditionTrueFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionTrueFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionTrueValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionTrueValueDataType;
                                }
                                return ConditionTrueValue;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ConditionFalseFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionFalseFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionFalseValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionFalseValueDataType;
                                }
                                return ConditionFalseValue;
                            }
                        case "NE":
                            if (dblLeftCondition != dblRightCondition)
                            {
                                if (!string.IsNullOrEmpty(ConditionTrueFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionTrueFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionTrueValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionTrueValueDataType;
                                }
                                return ConditionTrueValue;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ConditionFalseFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionFalseFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionFalseValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionFalseValueDataType;
                                }
                                return ConditionFalseValue;
                            }
                    }
                }
                else
                {
                    switch (ComparisionOperator.ToUpper())
                    {
                        case "E":
                            // The third argument, true, makes the comparison ignore case.
                            if (string.Compare(LeftCondition, RightCondition, true) == 0)
                            {
                                if (!string.IsNullOrEmpty(ConditionTrueFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionTrueFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionTrueValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionTrueValueDataType;
                                }
                                return ConditionTrueValue;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ConditionFalseFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionFalseFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionFalseValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionFalseValueDataType;
                                }
                                return ConditionFalseValue;
                            }
                        case "NE":
                            if (string.Compare(LeftCondition, RightCondition, true) != 0)
                            {
                                if (!string.IsNullOrEmpty(ConditionTrueFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionTrueFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionTrueValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionTrueValueDataType;
                                }
                                return ConditionTrueValue;
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(ConditionFalseFormat.Trim()))
                                {
                                    UdfTagFormat = ConditionFalseFormat;
                                }
                                if (!string.IsNullOrEmpty(ConditionFalseValueDataType.Trim()))
                                {
                                    UdfTagDataType = ConditionFalseValueDataType;
                                }
                                return ConditionFalseValue;
                            }

                    }
                }

                // Reached when the operator matches none of the cases above, for example GT with a
                // non-numeric operand.
                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region "Method  EvaluateFormula"
        /// <summary>
        /// Evaluates FORMULA:EXPRESSION, with optional FORMAT and TYPE segments that set
        /// UdfTagFormat and UdfTagDataType. The current values of plain tags are substituted into
        /// the expression, and the resulting text is sent to GetFormulaValueFromDataBase. With
        /// CUST_QTY holding "3", "FORMULA:(CUST_QTY*2):2:FLOAT" sends "(3*2)".
        /// </summary>
        private string EvaluateFormula(string Tag)
        {
            string[] tags = null;
            string strReturn = string.Empty;
            Database DbDbUv = null;
            try
            {
                // Each "#" becomes ":" first, so "#" can stand in for the colon, and the
                // expression itself cannot contain either character.
                ReplaceHashSymbolWithColonSymbol(ref Tag);

                tags = Tag.Split(':');
                // Two to four segments are accepted; anything else throws with the expected
                // layout.
                if (tags.Length >= 2 && tags.Length <= 4)
                {
                    // tags[0] will have IF or FORMULA
                    //tags[1] will be the formula expression

                    tags[1] = ReplaceTagsWithValues(tags[1]);

                    if (tags.Length >= 3)
                        UdfTagFormat = tags[2].ToString();
                    if (tags.Length == 4)
                        UdfTagDataType = tags[3].ToString();

                    DbDbUv = new Database(OLogMessages, OCommonVariables);
                    return DbDbUv.GetFormulaValueFromDataBase(tags[1]);
                }
                else
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                        throw new Exception("FORMULA Tag <" + Tag + "> is not valid. FORMULA Tag format should be  FORMULA/FOREIGN_FORMULA:(XYZ+DB_FUILLD):Format(Optinal):DataType(Optinal).");
                    else
                        throw new Exception("FORMULA Tag [" + Tag + "] is not valid. FORMULA Tag format should be  FORMULA/FOREIGN_FORMULA:(XYZ+DB_FUILLD):Format(Optinal):DataType(Optinal).");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                tags = null;
                strReturn = string.Empty;
                DbDbUv = null;
            }
        }

        private void ReplaceHashSymbolWithColonSymbol(ref string FunctionTag)
        {
            try
            {
                FunctionTag = FunctionTag.Replace("#", ":");
            }
            catch (Exception ex)
            { throw ex; }
        }

        /// <summary>
        /// Replaces each plain tag found in the expression with its current TAG_VALUE. Tags are
        /// found with the same extractor GetDatabseTagsFromUdfTags uses, so only names in the tag
        /// library are substituted. A name with no row is left in place, and an empty value is
        /// substituted as empty text.
        /// </summary>
        private string ReplaceTagsWithValues(string Tag)
        {

            List<String> lstDbTags = null;
            DataRow[] drTag = null;
            try
            {
                if (OCommonVariables.OConfigDataList.UseCustomTag)
                    lstDbTags = GetDbTagsFromUdfTag_CustomTags(Tag);
                else
                    lstDbTags = GetDbTagsFromUdfTag(Tag);


                foreach (Object tag in lstDbTags)
                {
                    
                        // If the same name appears twice in the list, the second pass finds
                        // nothing left to replace.
                        drTag = OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Select("TAG_WITHOUT_BRACKETS='" + tag + "'");

                    if (drTag.Length > 0)
                    {
                        string tagValue = Convert.ToString(drTag[0]["TAG_VALUE"].ToString());
                        // The lookarounds restrict replacement to whole names: CUST_ID is replaced
                        // in "CUST_ID+1" but not inside "CUST_ID_2". Using a MatchEvaluator
                        // inserts a "$" in the value literally instead of reading it as a
                        // substitution pattern.
                        Tag = Regex.Replace(Tag, "(?<![A-Za-z_0-9])" + Regex.Escape(tag.ToString()) + "(?![A-Za-z_0-9])", m => tagValue);
                    }
                }
                return Tag;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {

                lstDbTags = null;
                drTag = null;
            }
        }
        #endregion "Method  EvaluateFormula"
        #region "Method  EvaluateFunction"
        /// <summary>
        /// Evaluates FUNCTION:NAME:COLUMN, with optional FORMAT and TYPE segments, by reading
        /// COLUMN from the first row of the named database function's result. Results are cached in
        /// DataSetFunction by name, so later tags using the same function skip the database. A
        /// result with no rows is not cached and yields an empty string.
        /// </summary>
        private string EvaluateFunction(string Tag)
        {
            // FUNCATION:FNP:POSITION_KEY:QTY
            //FUNCATION WILL ALWAYS BE FIRST VALUE

            //THE NEXT VALUE WILL ALWAYS BE THE FUNCATION NAME
            //THE VALUES AFTER THE NEXT WILL ALWAYS BE THE FUNCATION PARAMATETRS.
            string strRetuern = string.Empty;
            string[] arrtags = null;
            string FunctionName = string.Empty;
            string fieldName = string.Empty;
            DataTable tempDt = null;
            Database DbDbuf = null;

            try
            {
                arrtags = Tag.Split(':');
                if (arrtags.Length >= 3 && arrtags.Length <= 5)
                {
                    //tag[0] will be function
                    //tag[1] will be the function name
                    //tag[2] will be the with returned column
                    FunctionName = arrtags[1].ToString().Trim();

                    fieldName = arrtags[2].ToString().Trim();
                    if (arrtags.Length >= 4)
                        UdfTagFormat = arrtags[3].ToString().Trim();
                    // The data type is upper-cased so it matches the upper-case type names
                    // FormatDbTagValues switches on.
                    if (arrtags.Length == 5)
                        UdfTagDataType = arrtags[4].ToString().Trim().ToUpper();

                    // An unknown COLUMN makes the row indexer throw ArgumentException, which
                    // GetTagvalue turns into an empty value.
                    if (!CheckIfFunctionExists(FunctionName))
                    {
                        tempDt = new DataTable(FunctionName);
                        DbDbuf = new Database(OLogMessages, OCommonVariables);
                        tempDt = DbDbuf.GetFunctionDataFromDataBase(FunctionName);
                        if (tempDt != null && tempDt.Rows.Count > 0)
                        {
                            tempDt.TableName = FunctionName;
                            OCommonVariables.ODealLevelParameter.DataSetFunction.Tables.Add(tempDt);
                            OCommonVariables.ODealLevelParameter.DataSetFunction.AcceptChanges();
                            return OCommonVariables.ODealLevelParameter.DataSetFunction.Tables[FunctionName].Rows[0][fieldName].ToString();
                        }
                        else
                            return string.Empty;
                    }
                    else
                        return OCommonVariables.ODealLevelParameter.DataSetFunction.Tables[FunctionName].Rows[0][fieldName].ToString();
                }
                else
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                        throw new Exception("Function Tag <" + Tag + "> is not valid. Function Tag format should be  FUNCTION/FOREIGN_FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN:Format(Optinal)");
                    else
                        throw new Exception("Function Tag [" + Tag + "] is not valid. Function Tag format should be  FUNCTION/FOREIGN_FUNCTION:FUNCTIONNAME:FUNCTIONCOLUMN:Format(Optinal)");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strRetuern = string.Empty;
                arrtags = null;
                FunctionName = string.Empty;
                fieldName = string.Empty;
                if (tempDt != null)
                {
                    tempDt.Dispose();
                    tempDt = null;
                }
                DbDbuf = null;
            }
        }

        /// <summary>
        /// Reports whether a function's result is already cached; an empty name counts as not
        /// cached.
        /// </summary>
        private bool CheckIfFunctionExists(string FunctionName)
        {
            try
            {

                if (!string.IsNullOrEmpty(FunctionName))
                {
                    if (OCommonVariables.ODealLevelParameter.DataSetFunction.Tables.Contains(FunctionName))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion "Method  EvaluateFunction"
        #region "Method  EvaluateServerDate"
        /// <summary>
        /// Returns the current time for date-kind tags. SERVER kinds give ServerDateTime from the
        /// shared deal parameters; SYSTEM and CLIENT kinds give DateTime.Now as text in the current
        /// culture; any other kind returns "". The tag text is not used; the kind alone decides.
        /// </summary>
        private string EvaluateServerDate(string Tag, string TagDataType)
        {

            try
            {

                // Stripping FOREIGN_ lets the same prefix tests serve both forms, so
                // FOREIGN_SERVER_TIME is handled as SERVER_TIME.
                if (TagDataType.ToUpper().StartsWith("FOREIGN_"))
                    TagDataType = TagDataType.Substring("FOREIGN_".Length);

                if (TagDataType.ToUpper().StartsWith("SERVERDATE") || TagDataType.ToUpper().StartsWith("SERVER_DATE") || TagDataType.ToUpper().StartsWith("SERVER_TIME") || TagDataType.ToUpper().StartsWith("SERVER_DATETIME"))
                {
                    return OCommonVariables.ODealLevelParameter.ServerDateTime;
                }

                else if (TagDataType.ToUpper().StartsWith("SYSTEMDATE") || TagDataType.ToUpper().StartsWith("SYSTEM_DATE") || TagDataType.ToUpper().StartsWith("SYSTEM_TIME") || TagDataType.ToUpper().StartsWith("SYSTEM_DATETIME"))
                    return DateTime.Now.ToString();

                else if (TagDataType.ToUpper().StartsWith("CLIENTDATE") || TagDataType.ToUpper().StartsWith("CLIENT_DATE") || TagDataType.ToUpper().StartsWith("CLIENT_TIME") || TagDataType.ToUpper().StartsWith("CLIENT_DATETIME"))
                    return DateTime.Now.ToString();

               

                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion "Method  EvaluateServerDate"
        #region "Method  EvaluateUdfDate"
        /// <summary>
        /// Handles FORMAT_DATE:VALUE:FORMAT. The value is parsed with the current culture and
        /// returned as default DateTime text. FORMAT and the type DATE go to UdfTagFormat and
        /// UdfTagDataType, so FromatDateTimeTag applies the format later.
        /// </summary>
        private string EvaluateUdfDate(string Tag)
        {
            string[] tags = null;
            DataRow[] dr = null;

            //FORMAT_DATE:02/01/2014:""DATE:d.MMMM.yyyy''
            // EVALUATE\FORMAT, DATE,DATE FORMAT.
            try
            {
                tags = Tag.Split(':');
                // Exactly three segments are required, so a value that includes a time with colons
                // splits into more parts and is rejected.
                if (tags.Length == 3)
                {
                    dr = OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Select("TAG_VALUE='" + tags[1] + "'");
                    if(dr.Length>0)
                    {
                        // tags[0] will be function
                        // tags[1] will be date
                        // tags[2] will be date format
                        UdfTagFormat = tags[2].ToString();
                        UdfTagDataType = "DATE";
                        // Convert.ToDateTime throws FormatException on unparseable text;
                        // GetTagvalue logs it and leaves the value empty.
                        DateTime dtrr = Convert.ToDateTime(tags[1]);
                        return dtrr.ToString();
                    }
                    else 
                    {
                        throw new Exception(" Database Tag " +   tags[1].ToString() + " not found.");
                    }
                }
                else
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                        throw new Exception("Tag <" + Tag + "> is not valid.");
                    else
                        throw new Exception("Tag [" + Tag + "] is not valid.");
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                tags = null;
                dr = null;
            }
        }
        #endregion "Method  EvaluateUdfDate"
        #region "Method  EvaluateStoredProcedure"
        /// <summary>
        /// Evaluates SP:NAME:COLUMN, with optional FORMAT and TYPE segments, following the same
        /// pattern as EvaluateFunction. Procedure results are cached in DataSetStoredProcedure by
        /// name, and COLUMN is read from the first row. An empty result is not cached and yields
        /// "".
        /// </summary>
        private string EvaluateStoredProcedure(string Tag)
        {
            string RetuernVal = string.Empty;
            string[] TagsArr = null;
            string SpName = string.Empty;
            string SpPostionKey = string.Empty;
            DataTable SpDataTable = null;
            Database DbDbusdbt = null;
            try
            {
                TagsArr = Tag.Split(':');
                if (TagsArr.Length >= 3 && TagsArr.Length <= 5)
                {
                    //tag[0] will be SP
                    //tag[1] spname
                    //tag[2] will be the returned column

                    SpName = TagsArr[1];
                    SpPostionKey = TagsArr[2];

                    if (TagsArr.Length >= 4)
                        UdfTagFormat = TagsArr[3];
                    if (TagsArr.Length == 5)
                        UdfTagDataType = TagsArr[4];


                    if (!CheckIfSpExists(SpName))
                    {
                        SpDataTable = new DataTable(SpName);
                        DbDbusdbt = new Database(OLogMessages, OCommonVariables);
                        SpDataTable = DbDbusdbt.GetStoredProcedureDataFromDataBase(SpName);
                        if (SpDataTable != null && SpDataTable.Rows.Count > 0)
                        {
                            SpDataTable.TableName = SpName;
                            OCommonVariables.ODealLevelParameter.DataSetStoredProcedure.Tables.Add(SpDataTable);
                            OCommonVariables.ODealLevelParameter.DataSetStoredProcedure.AcceptChanges();
                            return OCommonVariables.ODealLevelParameter.DataSetStoredProcedure.Tables[SpName].Rows[0][SpPostionKey].ToString();
                        }
                        else
                            return string.Empty;
                    }
                    else
                        return OCommonVariables.ODealLevelParameter.DataSetStoredProcedure.Tables[SpName].Rows[0][SpPostionKey].ToString();
                }
                else
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                        throw new Exception("SP TAG <" + Tag + "> is not valid. SP tag format should be  SP/FOREIGN_SPN:SPNAME:SPCOLUMN:Format(Optinal) ");
                    else
                        throw new Exception("SP TAG [" + Tag + "] is not valid. SP tag format should be  SP/FOREIGN_SPN:SPNAME:SPCOLUMN:Format(Optinal) ");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                RetuernVal = string.Empty;
                TagsArr = null;
                SpName = string.Empty;
                SpPostionKey = string.Empty;
                if (SpDataTable != null)
                {
                    SpDataTable.Dispose();
                    SpDataTable = null;
                }
                DbDbusdbt = null;
            }
        }

        /// <summary>
        /// Reports whether a procedure's result is already cached; an empty name counts as not
        /// cached.
        /// </summary>
        private bool CheckIfSpExists(string SpNameName)
        {
            try
            {

                if (!string.IsNullOrEmpty(SpNameName))
                {
                    if (OCommonVariables.ODealLevelParameter.DataSetStoredProcedure.Tables.Contains(SpNameName))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion "Method  EvaluateStoredProcedure"
        #region "Method  EvaluateView"
        /// <summary>
        /// Evaluates VIEW:NAME:COLUMN, with optional FORMAT and TYPE segments, in the same way.
        /// View results are cached in DataSetView, and COLUMN is returned from the first row, or ""
        /// when the view returns no rows.
        /// </summary>
        private string EvaluateView(string Tag)
        {
            string RetuernVal = string.Empty;
            string[] TagsArr = null;
            string SpName = string.Empty;
            string SpPostionKey = string.Empty;
            DataTable SpDataTable = null;
            Database DbDbusdbt = null;
            try
            {
                TagsArr = Tag.Split(':');
                if (TagsArr.Length >= 3 && TagsArr.Length <= 5)
                {
                    //tag[0] will be VIEW
                    //tag[1] view name
                    //tag[2] will be the returned column

                    SpName = TagsArr[1];
                    SpPostionKey = TagsArr[2];

                    if (TagsArr.Length >= 4)
                        UdfTagFormat = TagsArr[3];
                    if (TagsArr.Length == 5)
                        UdfTagDataType = TagsArr[4];


                    if (!CheckIfViewExists(SpName))
                    {

                        SpDataTable = new DataTable(SpName);
                        DbDbusdbt = new Database(OLogMessages, OCommonVariables);
                        SpDataTable = DbDbusdbt.GetViewDataFromDataBase(SpName);
                        if (SpDataTable != null && SpDataTable.Rows.Count > 0)
                        {
                            SpDataTable.TableName = SpName;
                            OCommonVariables.ODealLevelParameter.DataSetView.Tables.Add(SpDataTable);
                            OCommonVariables.ODealLevelParameter.DataSetView.AcceptChanges();
                            return OCommonVariables.ODealLevelParameter.DataSetView.Tables[SpName].Rows[0][SpPostionKey].ToString();
                        }
                        else
                            return string.Empty;
                    }
                    else
                        return OCommonVariables.ODealLevelParameter.DataSetView.Tables[SpName].Rows[0][SpPostionKey].ToString();
                }
                else
                {
                    if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                        throw new Exception("VIEW TAG <" + Tag + "> is not valid. Function tag format should be  VIEW/FOREIGN_VIEW:VIEWNAME:VIEWCOLUMN:Format(Optinal) ");
                    else
                        throw new Exception("VIEW TAG [" + Tag + "] is not valid. Function tag format should be  VIEW/FOREIGN_VIEW:VIEWNAME:VIEWCOLUMN:Format(Optinal) ");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                RetuernVal = string.Empty;
                TagsArr = null;
                SpName = string.Empty;
                SpPostionKey = string.Empty;
                if (SpDataTable != null)
                {
                    SpDataTable.Dispose();
                    SpDataTable = null;
                }
                DbDbusdbt = null;
            }
        }

        /// <summary>
        /// Reports whether a view's result is already cached; an empty name counts as not cached.
        /// </summary>
        private bool CheckIfViewExists(string ViewName)
        {
            try
            {

                if (!string.IsNullOrEmpty(ViewName))
                {
                    if (OCommonVariables.ODealLevelParameter.DataSetView.Tables.Contains(ViewName))
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion "Method  EvaluateView"

        #endregion "Method EvaluateUdfTags"
        #region "Method FormatDbTagValues"
        /// <summary>
        /// Turns each row's TAG_VALUE into display text, after normalising types and formats.
        /// Currency-coded formats are handled first by IsFormattingOnCurrency. Remaining rows are
        /// routed by data type: dates to FromatDateTimeTag, integers truncated, NUMERIC to a
        /// grouped whole number, FLOAT and DECIMAL to grouped digits with a chosen number of
        /// decimals, text left alone, and anything else to FormattagAsperUserChoice.
        /// </summary>
        private void FormatDbTagValues()
        {
            try
            {
                OLogMessages.DebugLog("Start : FormatTagInfoDatatable : FormatDbTagValues()");
                FormatTagInfoDatatable();
                OLogMessages.DebugLog("End : FormatTagInfoDatatable : FormatDbTagValues()");

                foreach (DataRow r in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    OLogMessages.DetailedDebugLog("Tag" + "[" + r["TAG"].ToString() + "]" + " Vaule" + "[" + r["TAG_VALUE"].ToString() + "]" + " DataType" + "[" + r["TAG_DATATYPE"].ToString() + "]" + " TAG_FORMATTING_VALUE" + "[" + r["TAG_FORMATTING_VALUE"].ToString() + "]");
                    try
                    {
                        // Rows with an empty or null value are not formatted at all.
                        if (!string.IsNullOrEmpty(GetFormattedString(r["TAG_VALUE"])))
                        {
                            // Writes back the trimmed type; FormatTagInfoDatatable has already
                            // upper-cased it.
                            r["TAG_DATATYPE"] = GetFormattedString(r["TAG_DATATYPE"]);

                            // A FUNCTION tag with no format keeps its value exactly as the
                            // function returned it. TAG_TYPE holds FUNCTION only where
                            // EvaluateUdfTags replaced the type with one the tag declared.
                            if (GetFormattedString(r["TAG_TYPE"]).ToUpper() == "FUNCTION" && (string.IsNullOrEmpty(r["TAG_FORMATTING_VALUE"].ToString().ToUpper()) && string.IsNullOrWhiteSpace(r["TAG_FORMATTING_VALUE"].ToString().ToUpper())))
                            {
                                continue;
                            }

                            // When currency formatting is skipped, codes such as DEP fall through
                            // to the switch. For FLOAT and DECIMAL, GetCurrencyRounding then turns
                            // them into zero decimals.
                            if (!OCommonVariables.ODealLevelParameter.SkipCurrencyBasedFormating)
                            {
                                if (IsFormattingOnCurrency(r))
                                {
                                    continue;
                                }
                            }

                            
                            switch (Convert.ToString(r["TAG_DATATYPE"]))
                            {
                                case "DATE":
                                case "TIME":
                                case "DATETIME":
                                case "SAMLLDATETIME":
                                    FromatDateTimeTag(Convert.ToString(r["TAG_DATATYPE"]).ToUpper().Trim(), r);

                                    break;
                                // Truncates toward zero, so "12.9" becomes "12"; values without a
                                // decimal point are kept as they are.
                                case "INT":
                                case "INTEGER":
                                case "BIGINT":
                                    if (r["TAG_VALUE"] != DBNull.Value)
                                        r["TAG_VALUE"] = GetIntegerPart(r["TAG_VALUE"].ToString());
                                    break;
                                // NUMERIC keeps only the whole part, with group separators:
                                // "1234567.89" becomes "1,234,567" in a culture that groups with
                                // commas.
                                case "NUMERIC":
                                    if (r["TAG_VALUE"] != DBNull.Value)
                                        r["TAG_VALUE"] = GetFormattedNumericPart(r["TAG_VALUE"].ToString());
                                    break;
                                // The format value chooses the number of decimals. A currency code
                                // is looked up in the rounding table, a number is used as it is,
                                // and anything else gives zero. With format "2", "1234.5" becomes
                                // "1,234.50".
                                case "FLOAT":
                                case "DECIMAL":
                                    if (r["TAG_VALUE"] != DBNull.Value)
                                        r["TAG_VALUE"] = FormatFloatDeciamlTag(r["TAG_VALUE"].ToString(), GetCurrencyRounding(r["TAG_FORMATTING_VALUE"].ToString().ToUpper()));
                                    break;
                                // Text types are left exactly as they are.
                                case "CHAR":
                                case "NCHAR":
                                case "VARCHAR":
                                case "NVARCHAR":
                                case "TEXT":
                                case "NTEXT":
                                    break;
                                // Any other type, such as VIEW or an unlisted database type, is
                                // reformatted only when it has a non-empty format other than "0".
                                default:
                                    if (!string.IsNullOrEmpty(GetFormattedString(r["TAG_FORMATTING_VALUE"])) && (GetFormattedString(r["TAG_FORMATTING_VALUE"]) != "0"))
                                        FormattagAsperUserChoice(r);
                                    break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The row's details are logged here before rethrowing, so the outer
                        // handler only passes the exception on.
                        OLogMessages.ErrorLog(" Error while formatting Tag" + "[" + r["TAG"].ToString() + "]" + " Vaule" + "[" + r["TAG_VALUE"].ToString() + "]" + " DataType" + "[" + r["TAG_DATATYPE"].ToString() + "]" + " TAG_FORMATTING_VALUE" + "[" + r["TAG_FORMATTING_VALUE"].ToString() + "]" + " \nError : ", ex);
                        throw ex;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Normalises two columns in place. TAG_DATATYPE is trimmed and upper-cased, with null or
        /// blank becoming "". TAG_FORMATTING_VALUE is trimmed, with DBNull becoming "". Later
        /// filters and switches rely on these empty strings instead of DBNull.
        /// </summary>
        private void FormatTagInfoDatatable()
        {
            try
            {
                foreach (DataRow r in OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows)
                {
                    r["TAG_DATATYPE"] = GetFormattedString(r["TAG_DATATYPE"], true);
                    r["TAG_FORMATTING_VALUE"] = GetFormattedString(r["TAG_FORMATTING_VALUE"]);
                    r.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion "Method FormatDbTagValues"
        #region "Method FormatUdfTags"
        /// <summary>
        /// Returns true when the row's format is one of the five currency codes, after formatting
        /// integer, NUMERIC, FLOAT or DECIMAL values by that code; the caller then skips its own
        /// type switch. Rows of other data types with a currency code are left unformatted but
        /// still reported as handled.
        /// </summary>
        private bool IsFormattingOnCurrency(DataRow TagRow)
        {
            try
            {
                // The code is compared upper-cased, so "dep" matches DEP.
                switch (Convert.ToString(TagRow["TAG_FORMATTING_VALUE"]).ToUpper())
                {
                    case "RATE":
                    case "ALT":
                    case "DEP":
                    case "PREM":
                    case "SET":
                        switch (TagRow["TAG_DATATYPE"].ToString())
                        {
                            case "INT":
                            case "BIGINT":
                            case "INTEGER":
                                if (TagRow["TAG_VALUE"] != DBNull.Value)
                                    TagRow["TAG_VALUE"] = GetIntegerPart(TagRow["TAG_VALUE"].ToString());
                                break;
                            case "NUMERIC":
                                if (TagRow["TAG_VALUE"] != DBNull.Value)
                                    TagRow["TAG_VALUE"] = GetFormattedNumericPart(TagRow["TAG_VALUE"].ToString());
                                break;
                            case "FLOAT":
                            case "DECIMAL":
                                // For FLOAT and DECIMAL the number of decimals comes from the
                                // rounding table. If DEP rounds to 2, "1500.456" becomes
                                // "1,500.45": the fraction is cut, not rounded.
                                if (TagRow["TAG_VALUE"] != DBNull.Value)
                                    TagRow["TAG_VALUE"] = FormatFloatDeciamlTag(TagRow["TAG_VALUE"].ToString(), GetCurrencyRounding(TagRow["TAG_FORMATTING_VALUE"].ToString().ToUpper()));
                                break;
                        }
                        TagRow.AcceptChanges();
                        return true;
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void FormatDateTag(DataRow TagRow)
        {
            try
            {
                if (TagRow["TAG_VALUE"] != DBNull.Value && string.IsNullOrEmpty(Convert.ToString(TagRow["TAG_FORMATTING_VALUE"])))
                {
                    TagRow["TAG_VALUE"] = Convert.ToDateTime(TagRow["TAG_VALUE"]).ToString(OCommonVariables.OConfigDataList.MasterDateFormat);
                }
                else
                {
                    TagRow["TAG_VALUE"] = Convert.ToDateTime(TagRow["TAG_VALUE"]).ToString(Convert.ToString(TagRow["TAG_FORMATTING_VALUE"]));
                }
                TagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Formats a date, time or date-time value. The row's own format wins; otherwise DATE,
        /// DATETIME and TIME use MasterDateFormat, MasterDateTimeFormat and MasterTimeFormat.
        /// Parsing tries the user's chosen culture first and then the current culture. A value that
        /// parses under neither is left unchanged, and an empty value becomes "".
        /// </summary>
        private void FromatDateTimeTag(string DataType, DataRow TagRow)
        {
            string TagValue = string.Empty;
            string TagFormat = string.Empty;

            try
            {
                if (TagRow["TAG_VALUE"] != DBNull.Value)
                {
                    TagValue = Convert.ToString(TagRow["TAG_VALUE"]);
                }

                if(!string.IsNullOrEmpty(Convert.ToString(TagRow["TAG_FORMATTING_VALUE"])))
                {
                  TagFormat =   Convert.ToString(TagRow["TAG_FORMATTING_VALUE"]);
                }

                // For a type without a master format in this switch, TagFormat stays empty, and
                // DateTime.ToString with an empty format uses the general pattern.
                if(string.IsNullOrEmpty(TagFormat) || string.IsNullOrWhiteSpace(TagFormat))
                {
                    switch (DataType)
                    {
                        case "DATE":
                            TagFormat = OCommonVariables.OConfigDataList.MasterDateFormat;
                            break;
                        case "DATETIME":
                            TagFormat = OCommonVariables.OConfigDataList.MasterDateTimeFormat;
                            break;
                        case "TIME":
                            TagFormat = OCommonVariables.OConfigDataList.MasterTimeFormat;
                            break;
                    }
                   
                }

                OLogMessages.DetailedDebugLog("FromatDateTimeTag : TagValue : " + TagValue);

                if (!string.IsNullOrEmpty(TagValue) && !string.IsNullOrWhiteSpace(TagValue))
                {
                   DateTime dt;
                   // TryParse does not throw, so an unparseable value simply keeps its original
                   // text.
                   if (DateTime.TryParse(TagValue, OCommonVariables.OProgramLevelParameter.UserCoisedCultureInfo, DateTimeStyles.None, out dt) || DateTime.TryParse(TagValue, out dt))
                   {
                       OLogMessages.DetailedDebugLog("FromatDateTimeTag : cdt : " + dt.ToString());

                       TagRow["TAG_VALUE"] = (dt).ToString(TagFormat);
                   }
                }
                else
                {
                   TagRow["TAG_VALUE"] = ""; 
                }

                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                TagValue = string.Empty;
                TagFormat = string.Empty;
            }
        }
        
        /// <summary>
        /// Fallback formatting for types the main switch does not list. A numeric format is read as
        /// a count of decimals. Anything else is used as a DateTime format string;
        /// Convert.ToDateTime throws if the value is not a date, and FormatDbTagValues logs and
        /// rethrows that.
        /// </summary>
        private void FormattagAsperUserChoice(DataRow TagRow)
        {
            try
            {
                if (TagRow["TAG_VALUE"] != DBNull.Value)
                {
                    if (IsNumeric(TagRow["TAG_FORMATTING_VALUE"].ToString()))
                    {
                        //tag is Float
                        FormatNumericTag(TagRow);
                    }
                    else
                    {
                        //tag is Date
                        TagRow["TAG_VALUE"] = Convert.ToDateTime(TagRow["TAG_VALUE"]).ToString(Convert.ToString(TagRow["TAG_FORMATTING_VALUE"]));
                    }
                }
                TagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Formats the value with the number of decimals in TAG_FORMATTING_VALUE. The format must
        /// be whole-number text: "2.5" passes IsNumeric, but Convert.ToInt32 throws on it.
        /// </summary>
        private void FormatNumericTag(DataRow NumericTagRow)
        {
            try
            {
                if (NumericTagRow["TAG_VALUE"] != DBNull.Value)
                    if (IsNumeric(NumericTagRow["TAG_FORMATTING_VALUE"].ToString()))
                    {
                        NumericTagRow["TAG_VALUE"] = FormatFloatDeciamlTag(Convert.ToString(NumericTagRow["TAG_VALUE"]), NumericTagRow["TAG_FORMATTING_VALUE"].ToString().Trim());
                    }
                NumericTagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion "Method FormatUdfTags"

        #region "Method  InsertTagNotFoundMessageInTagsInfoDt"

        /// <summary>
        /// Replaces the value of each row whose TAG_DATATYPE is empty with the tag text followed by
        /// " Tag Not Found", so an unresolved tag shows, for example, "&lt;CUST_ID&gt; Tag Not
        /// Found" as its value.
        /// </summary>
        private void InsertTagNotFoundMessageInTagsInfoDt()
        {
            DataRow[] row = null;

            try
            {
                if (OCommonVariables.ODealLevelParameter.DtTemplateTagDetails != null && OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Rows.Count > 0)
                {
                    // The filter matches empty strings but not DBNull, which is why
                    // FormatTagInfoDatatable has to run before this method.
                    row = OCommonVariables.ODealLevelParameter.DtTemplateTagDetails.Select("TAG_DATATYPE=''");
                    if (row.Length > 0)
                    {
                        foreach (DataRow r in row)
                        {
                            r["TAG_VALUE"] = r["TAG"].ToString() + " Tag Not Found";
                            r.AcceptChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                row = null;
            }
        }
        #endregion "Method  InsertTagNotFoundMessageInTagsInfoDt"

        #region "Method QuotedString"
        /// <summary>
        /// Wraps text in single quotes after doubling any quotes inside it, giving an SQL string
        /// literal: it's becomes 'it''s'.
        /// </summary>
        private StringBuilder QuotedString(string s)
        {
            StringBuilder g_strReturn = null;
            try
            {
                g_strReturn = new StringBuilder();
                g_strReturn.Append("'").Append(CheckkApostrophe(s)).Append("'");
                return g_strReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                g_strReturn = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal.
        /// </summary>
        private StringBuilder CheckkApostrophe(string s)
        {
            StringBuilder g_strReturn = null;

            try
            {
                g_strReturn = new StringBuilder(s);
                g_strReturn.Replace("'", "''");
                return g_strReturn;
            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                g_strReturn = null;
            }
        }

        /// <summary>
        /// Converts a cell value to trimmed text, with DBNull and null becoming "". With upperFlag
        /// the text is also upper-cased, so "  float " becomes "FLOAT".
        /// </summary>
        private string GetFormattedString(object stringvalue, bool upperFlag = false)
        {
            try
            {
                if (upperFlag)
                {
                    if (stringvalue == null)
                        return "";

                    if (string.IsNullOrEmpty(stringvalue.ToString()) || string.IsNullOrWhiteSpace(stringvalue.ToString()))
                        return "";

                    return Convert.ToString(stringvalue).Trim().ToUpper();
                }
                else
                    return Convert.ToString(stringvalue).Trim();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion "Method QuotedString"

        #region "Method  IsNumeric"
        /// <summary>
        /// Double.TryParse with the current culture and its default number styles accepts signs,
        /// decimals, exponents and thousands separators, so "1,000" and "1E3" both count as
        /// numeric.
        /// </summary>
        internal bool IsNumeric(string value)
        {
            double retNum;
            bool isNum = Double.TryParse(value, out retNum);
            return isNum;
        }
        #endregion "Method  IsNumeric"

        #region "Method  IsDate"
        /// <summary>
        /// Parses with the invariant culture only, regardless of the user's culture. Callers check
        /// IsNumeric first, so numeric text never reaches this test.
        /// </summary>
        internal bool IsDate(Object obj)
        {
            DateTime temp;
            string strDate = obj.ToString();

            try
            {
              return DateTime.TryParse(strDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out temp);
            }
            catch
            {
                return false;
            }
            finally
            {
                strDate = string.Empty;
            }
        }
        #endregion "Method  IsDate"

        #region "Method  ReplaceInSentence"
        /// <summary>
        /// For DOCX the pattern is a regular expression matched without regard to case, except that
        /// a lone $ or ^ is matched literally. For other
        /// templates it is a plain literal replacement.
        /// </summary>
        internal string ReplaceInSentence(string str, string from, string to)
        {
            // Within this class the DOCX path receives "<", ">" and the nested-tag separators ~ !
            // @ # $ % ^. Each of these matches itself once $ and ^ are escaped. Square brackets go
            // only through the literal path.
            try
            {
                if (OCommonVariables.ODealLevelParameter.DocMapSourceTemplateExtension.ToUpper().Trim() == "DOCX")
                    str = Regex.Replace(str, (from == "$" || from == "^") ? Regex.Escape(from) : from, to, RegexOptions.IgnoreCase);
                else
                    str = str.Replace(from, to);

                return str;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion "Method  ReplaceInSentence"

        #region "Method GetCurrencyRounding"
        /// <summary>
        /// Turns a format value into a count of decimals. A currency code is looked up in
        /// DtCurrencyRoundingDetails, a number is returned as it is, and anything else gives "0".
        /// For example, "DEP" gives the rounding stored for DEP, "3" gives "3" and "ABC" gives "0".
        /// </summary>
        private string GetCurrencyRounding(string Currency)
        {
            DataRow[] drCurrency = null;


            try
            {
                // When currency formatting is skipped, the rounding table was not rebuilt for this
                // run and is not consulted: numbers pass through and codes become "0".
                if (OCommonVariables.ODealLevelParameter.SkipCurrencyBasedFormating)
                {
                    if (!IsNumeric(Currency))
                    {
                        return "0";
                    }
                    else
                        return Currency;
                }


                // The code is compared exactly as given; the callers in this class upper-case it
                // first.
                drCurrency = OCommonVariables.ODealLevelParameter.DtCurrencyRoundingDetails.Select("CURRENCY='" + Currency + "'");
                if (drCurrency.Length > 0)
                {
                    return Convert.ToString(drCurrency[0]["ROUNDING"]);
                }
                else
                {
                    if (!IsNumeric(Currency))
                    {
                        return "0";
                    }
                    else
                        return Currency;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                drCurrency = null;
            }
        }
        #endregion "Method GetCurrencyRounding"
        #region "Method  FormatFloatDeciamlTag"
        /// <summary>
        /// Formats a number as grouped whole digits plus a fraction cut or padded to RoundingValue
        /// digits. For "1234.5" and "3" the result is "1,234" plus ".500", giving "1,234.500"; with
        /// "0" it is just "1,234". An empty input returns "". RoundingValue must be whole-number
        /// text.
        /// </summary>
        internal string FormatFloatDeciamlTag(string NumericValue, string RoundingValue = "4")
        {
            string strReturn = string.Empty;
            string strDefaulValue = string.Empty;


            try
            {
                if (NumericValue != string.Empty)
                {
                    strReturn = Convert.ToString(GetFormattedNumericPart(Convert.ToString(NumericValue)));
                    // With zero decimals the fraction is dropped entirely, and the whole part is
                    // not rounded up.
                    if (Convert.ToInt32(RoundingValue) != 0)
                        strReturn += Convert.ToString(GetFormattedFractionalPart(Convert.ToString(NumericValue), Convert.ToInt32(RoundingValue)));
                }
                return strReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strReturn = string.Empty;
                strDefaulValue = string.Empty;
            }
        }
        #endregion "Method  FormatFloatDeciamlTag"

        #region Method  GetFormattedNumericPart
        /// <summary>
        /// Returns the whole-number part of a numeric string with group separators, truncating
        /// rather than rounding. For "-1234.56": the value is negative, it is cut to "-1234", the
        /// sign is stripped to "1234", formatted as "1,234", and the sign is restored to give
        /// "-1,234".
        /// </summary>
        private string GetFormattedNumericPart(string TagToFormat)
        {
            bool isnegative = false;
            try
            {
                if (Convert.ToDouble(TagToFormat) < 0)
                    isnegative = true;
                else
                    isnegative = false;

                if (TagToFormat.Contains("."))
                {
                    TagToFormat = Convert.ToString(TagToFormat.Substring(0, TagToFormat.IndexOf(".")));
                }
                // The sign is stripped before formatting and added back afterwards. A value
                // between -1 and 0 such as "-0.75", whose whole part "-0" parses as zero,
                // therefore still comes out as "-0".
                if (isnegative)
                {
                    if (TagToFormat.Contains("-"))
                    {
                        TagToFormat = TagToFormat.Replace("-", "");
                        return "-" + Convert.ToString(Convert.ToDouble(TagToFormat).ToString("#,##0"));
                    }
                    else
                        return Convert.ToString(Convert.ToDouble(TagToFormat).ToString("#,##0"));
                }
                else
                {
                    return Convert.ToDouble(TagToFormat).ToString("#,##0");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                isnegative = false;
            }
        }
        #endregion "Method  GetFormattedNumericPart"

        #region "Method  GetFormattedFractionalPart"
        /// <summary>
        /// Builds the fraction text for a given number of decimals, cutting or zero-padding the
        /// digits. "12.34567" with 2 gives ".34", "12.5" with 3 gives ".500" and "12" with 2 gives
        /// ".00". With zero decimals an existing fraction is returned unchanged. Digits are cut,
        /// never rounded.
        /// </summary>
        private string GetFormattedFractionalPart(string TagToFormat, int RoundingValue)
        {
            string strReturn = string.Empty;
            try
            {

                if (TagToFormat.Contains(".") && RoundingValue != 0)
                {
                    strReturn = TagToFormat.Substring(TagToFormat.IndexOf(".") + 1, TagToFormat.Length - 1 - TagToFormat.IndexOf("."));
                    strReturn = strReturn.PadRight(RoundingValue, '0');
                    strReturn = strReturn.Substring(0, RoundingValue);
                    return "." + strReturn.Trim();
                }
                else if (RoundingValue != 0)
                {
                    // When the input has no decimal point, the result is "." followed by
                    // RoundingValue zeros.
                    return ".".ToString().PadRight(RoundingValue + 1, '0');
                }
                else if (TagToFormat.Contains("."))
                {
                    strReturn = TagToFormat.Substring(TagToFormat.IndexOf(".") + 1, TagToFormat.Length - 1 - TagToFormat.IndexOf("."));
                    return "." + strReturn.Trim();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
            finally
            {
                strReturn = string.Empty;
            }
        }
        #endregion "Method  GetFormattedFractionalPart"

        #region "Method  GetIntegerPart"
        /// <summary>
        /// Drops the fraction by truncating toward zero: "12.9" gives "12" and "-12.9" gives "-12".
        /// Text without a decimal point is returned unchanged without being parsed.
        /// </summary>
        private string GetIntegerPart(string TagToFormat)
        {
            try
            {
                if (TagToFormat.Contains("."))
                {
                    TagToFormat = Convert.ToString(Math.Truncate(Convert.ToDouble(TagToFormat)));
                }
                return TagToFormat;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion "Method  GetIntegerPart"
    }
}
