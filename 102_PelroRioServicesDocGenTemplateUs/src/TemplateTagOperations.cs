/*
 * Enriches the shared tag table OCommonVariables.DtTemplateTagDetails, which holds the tags found
 * in a template, with tag types, data types, formatting values and source column details, then
 * stamps every row with the request's template and event ids. EvaluateAndUpdateTagsInDatabase runs
 * a fixed sequence: load the tag library list, classify rows by the text before their first colon,
 * split formula and condition tags into the tags they reference and append rows for those, look up
 * data types, look up formats for date tags, drop exact duplicate rows, append one row per
 * template bookmark and stamp the ids. The steps share state through OCommonVariables, so their
 * order matters: the library list must exist before splitting, and the date lookup reads
 * TAG_DATATYPE values written during classification. DOCX templates write tags as <name> and other
 * templates as [name], so several methods branch on SourceTemplateExtension.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    internal class TemplateTagOperations
    {

        /// <summary>
        /// Logger used for the debug trace around each pipeline step and for errors that are logged
        /// instead of thrown.
        /// </summary>
        private LogMessages OLogMessages;
        /// <summary>
        /// Shared state that the pipeline steps read and replace: the tag table, the tag library,
        /// bookmark and content-block lists, the UDF tag type list and configuration.
        /// </summary>
        private CommonVariables OCommonVariables;

        /// <summary>
        /// Keeps both references. Every Database instance created below receives the same pair, so
        /// it works on the same shared state.
        /// </summary>
        internal TemplateTagOperations(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        /// <summary>
        /// EvaluateAndUpdateTagsInDatabase
        /// </summary>
        internal void EvaluateAndUpdateTagsInDatabase(DC_UsedTagRequest OUsedTagRequest)
        {
            // An exception from any step stops the remaining steps and is rethrown to the caller.
            // There are two exceptions to this. GetTagDataTypeFromTagInfoTables logs its own
            // errors and returns, so the sequence continues after a failed data type lookup. The
            // bookmark loop also logs failures for individual bookmarks.
            try
            {
                //Evaluate
                OLogMessages.DebugLog("Start : EvaluateTags");

                //Get tag library
                OLogMessages.DebugLog("Start : GetTagLibrary");
                // Must run before GetDatabseTagsFromUdfTags, which checks tokens against
                // LstTagLibrary. The list is rebuilt from scratch on each call.
                GetTagLibrary(OUsedTagRequest);
                OLogMessages.DebugLog("End : GetTagLibrary");

                //Get UDF Tag DataTypes
                OLogMessages.DebugLog("Start : GetUserDefinedTagDataType");
                // Classifies only the rows present now. Rows appended by the next step are typed
                // later by the tag info lookup, or keep the TAG_TYPE set when they were created.
                GetUserDefinedTagDataType();
                OLogMessages.DebugLog("End : GetUserDefinedTagDataType");

                //Get Database Tags from UDF Tags
                OLogMessages.DebugLog("Start : GetDatabseTagsFromUdfTags");
                // Rows appended here are included in the data type lookup that follows, because
                // that lookup walks the whole table.
                GetDatabseTagsFromUdfTags(OUsedTagRequest);
                OLogMessages.DebugLog("End : GetDatabseTagsFromUdfTags");

                //Get Tag data type from tag info tables
                OLogMessages.DebugLog("Start : GetTagDataTypeFromTagInfoTables");
                GetTagDataTypeFromTagInfoTables(OUsedTagRequest);
                OLogMessages.DebugLog("End : GetTagDataTypeFromTagInfoTables");

                //Get UDF Tag DataTypes
                OLogMessages.DebugLog("Start : GetUdfTagsDataType");
                // Depends on the TAG_DATATYPE values SYSTEM_DATE and CLIENT_DATE written during
                // classification. Without that step no date tags would be selected.
                GetUdfTagsDataType(OUsedTagRequest);
                OLogMessages.DebugLog("End : GetUdfTagsDataType");

                //Remove duplicates tags
                OLogMessages.DebugLog("Start : RemoveDuplicateTags");
                // Replaces DtTemplateTagDetails with a new DataTable. Any reference to the old
                // table taken before this point will not see later changes.
                RemoveDuplicateTags();
                OLogMessages.DebugLog("End : RemoveDuplicateTags");

                OLogMessages.DebugLog("Start : Insert Bookmark in TagTable");
                // Runs after de-duplication, so bookmark rows are not de-duplicated. A bookmark
                // name listed twice yields two rows.
                InsertBookmarksIndDataTable();
                OLogMessages.DebugLog("End : Insert Bookmark in TagTable");

                OLogMessages.DebugLog("Start : Insert InsertTempateAndEventCodeInTagLibraryTable");
                // Runs last so the ids reach every row, including the bookmark rows appended just
                // before.
                InsertTempateAndEventCodeInTagLibraryTable(OUsedTagRequest);
                OLogMessages.DebugLog("End : Insert InsertTempateAndEventCodeInTagLibraryTable");

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertTempateAndEventCodeInTagLibraryTable
        /// </summary>
        /// <param name="OUsedTagRequest"></param>
        private void InsertTempateAndEventCodeInTagLibraryTable(DC_UsedTagRequest OUsedTagRequest)
        {
            try
            {
                // Writes the same TEMPLATEID and EVENTID into each row. The table-level
                // AcceptChanges inside the loop commits all pending changes on each pass, so the
                // rows end in the Unchanged state. Editing cell values does not alter the Rows
                // collection, so the foreach is not disturbed.
                foreach (DataRow dr in OCommonVariables.DtTemplateTagDetails.Rows)
                {
                    dr["TEMPLATEID"] = OUsedTagRequest.TemplateId;
                    dr["EVENTID"] = OUsedTagRequest.TransactionEventId;
                    OCommonVariables.DtTemplateTagDetails.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// InsertBookmarksIndDataTable
        /// </summary>
        private void InsertBookmarksIndDataTable()
        {

            string sBookmarkType = string.Empty;
            Database OTagDatabase = null;
            DataRow oRow = null;
            try
            {
                // One Database instance serves every bookmark type lookup in the loop.
                OTagDatabase = new Database(OLogMessages, OCommonVariables);
                foreach (string sBookmarkName in OCommonVariables.LstTemplateBookmarks)
                {
                    // Each bookmark has its own try block. A failed type lookup or row add is
                    // logged and the loop moves on, so one bad bookmark does not stop the rest.
                    try
                    {
                        sBookmarkType = OTagDatabase.GetBookMarkType(sBookmarkName);
                        // Only TAG_TYPE, BOOKMARKTYPE and TEMPLATECOLUMN are set. The other
                        // columns keep their defaults, so a bookmark row carries no TAG and no
                        // data type.
                        oRow = OCommonVariables.DtTemplateTagDetails.NewRow();
                        //TagType
                        oRow["TAG_TYPE"] = "BOOKMARK";
                        oRow["BOOKMARKTYPE"] = sBookmarkType;
                        oRow["TEMPLATECOLUMN"] = sBookmarkName;
                        OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                        // Commits the new row right after adding it, matching the committed state
                        // of the other rows.
                        OCommonVariables.DtTemplateTagDetails.AcceptChanges();
                    }
                    catch (Exception ErrBookmark)
                    {
                        OLogMessages.ErrorLog(ErrBookmark.Message, ErrBookmark);
                    }
                    finally
                    {
                        // Cleared after each bookmark so the next iteration starts from an empty
                        // type.
                        sBookmarkType = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OTagDatabase = null;
            }
        }

        /// <summary>
        /// GetTagLibrary
        /// </summary>
        private void GetTagLibrary(DC_UsedTagRequest OUsedTagRequest)
        {
            try
            {
                Database OTagDatabase = new Database(OLogMessages, OCommonVariables);
                OCommonVariables.LstTagLibrary = new List<string>();
                // Only the first column of each returned row is kept, trimmed and upper-cased.
                // Lookups against LstTagLibrary must normalize the same way, as
                // SeperateDbTagsFromFormulaTags does.
                foreach (DataRow oRow in OTagDatabase.GetTagLibrary(OUsedTagRequest).Rows)
                {
                    //Hold the result into a global list
                    OCommonVariables.LstTagLibrary.Add(oRow[0].ToString().Trim().ToUpper());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// GetUserDefinedTagDataType
        /// </summary>
        private void GetUserDefinedTagDataType()
        {
            try
            {
                foreach (DataRow row in OCommonVariables.DtTemplateTagDetails.Rows)
                {
                    // The key is the text before the first colon, trimmed and upper-cased; for
                    // example "formula:A_B+C_D" gives FORMULA. A tag with no colon is matched as a
                    // whole. Keys not listed below, including FORMAT_DATE, go to GetUdfDateTag.
                    switch ((row["TAG_WITHOUT_BRACKETS"].ToString().Split(':')[0]).Trim().ToUpper())
                    {
                        // Each named prefix sets TAG_DATATYPE to the prefix itself and
                        // TEMPLATECOLUMN to the full tag text. The IF, bookmark and content block
                        // condition prefixes and their FOREIGN_ forms get TAG_TYPE
                        // OTHER-CONDITION; the rest get OTHER.
                        case "IF":
                            row["TAG_DATATYPE"] = "IF";
                            row["TAG_TYPE"] = "OTHER-CONDITION";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "SP":
                            row["TAG_DATATYPE"] = "SP";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "VIEW":
                            row["TAG_DATATYPE"] = "VIEW";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FORMULA":
                            row["TAG_DATATYPE"] = "FORMULA";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FUNCTION":
                            row["TAG_DATATYPE"] = "FUNCTION";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "SYSTEM_DATE":
                            row["TAG_DATATYPE"] = "SYSTEM_DATE";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "CLIENT_DATE":
                            row["TAG_DATATYPE"] = "CLIENT_DATE";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "IF_BOOKMARK":
                            row["TAG_DATATYPE"] = "IF_BOOKMARK";
                            row["TAG_TYPE"] = "OTHER-CONDITION";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "BOOKMARKCONDITION":
                            row["TAG_DATATYPE"] = "BOOKMARKCONDITION";
                            row["TAG_TYPE"] = "OTHER-CONDITION";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "IF_CONTENTBLOCK":
                            row["TAG_DATATYPE"] = "IF_CONTENTBLOCK";
                            row["TAG_TYPE"] = "OTHER-CONDITION";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "CONTENTBLOCKCONDITION":
                            row["TAG_DATATYPE"] = "CONTENTBLOCKCONDITION";
                            row["TAG_TYPE"] = "OTHER-CONDITION";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_IF":
                            row["TAG_DATATYPE"] = "FOREIGN_IF";
                            row["TAG_TYPE"] = "OTHER-CONDITION";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_SP":
                            row["TAG_DATATYPE"] = "FOREIGN_SP";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_VIEW":
                            row["TAG_DATATYPE"] = "FOREIGN_VIEW";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_FORMULA":
                            row["TAG_DATATYPE"] = "FOREIGN_FORMULA";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_FUNCTION":
                            row["TAG_DATATYPE"] = "FOREIGN_FUNCTION";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_SYSTEM_DATE":
                            row["TAG_DATATYPE"] = "FOREIGN_SYSTEM_DATE";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_CLIENT_DATE":
                            row["TAG_DATATYPE"] = "FOREIGN_CLIENT_DATE";
                            row["TAG_TYPE"] = "OTHER";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_IF_BOOKMARK":
                            row["TAG_DATATYPE"] = "FOREIGN_IF_BOOKMARK";
                            row["TAG_TYPE"] = "OTHER-CONDITION";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        case "FOREIGN_IF_CONTENTBLOCK":
                            row["TAG_DATATYPE"] = "FOREIGN_IF_CONTENTBLOCK";
                            row["TAG_TYPE"] = "OTHER-CONDITION";
                            row["TEMPLATECOLUMN"] = row["TAG_WITHOUT_BRACKETS"].ToString();
                            break;
                        default:
                            // Rows without a recognised prefix may still be date tags. If they are
                            // not, they are left unchanged.
                            GetUdfDateTag(row);
                            break;
                    }
                    // Commits the row so it is Unchanged before later steps edit it again.
                    row.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetUdfDateTag
        /// </summary>
        /// <param name="TagRow"></param>
        private void GetUdfDateTag(DataRow TagRow)
        {
            try
            {
                try
                {
                    // A null row is ignored without error.
                    if (TagRow != null)
                    {
                        // The prefix tests use the whole tag text, upper-cased but not trimmed, so
                        // a leading space defeats them. Text starting with SERVERDATE maps to
                        // SYSTEM_DATE and text starting with CLIENTDATE maps to CLIENT_DATE.
                        // TEMPLATECOLUMN is not set on this path.
                        if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("SERVERDATE") == true)
                        {
                            TagRow["TAG_DATATYPE"] = "SYSTEM_DATE";
                            TagRow["TAG_TYPE"] = "OTHER";
                            TagRow.AcceptChanges();
                        }
                        else if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("CLIENTDATE") == true)
                        {
                            TagRow["TAG_DATATYPE"] = "CLIENT_DATE";
                            TagRow["TAG_TYPE"] = "OTHER";
                            TagRow.AcceptChanges();
                        }
                        else if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("FOREIGN_SERVERDATE") == true)
                        {
                            // The FOREIGN_ forms map to the same data types as the plain forms, so
                            // GetUdfTagsSql selects them alongside the plain ones.
                            TagRow["TAG_DATATYPE"] = "SYSTEM_DATE";
                            TagRow["TAG_TYPE"] = "OTHER";
                            TagRow.AcceptChanges();
                        }
                        else if (TagRow["TAG_WITHOUT_BRACKETS"].ToString().ToUpper().StartsWith("FOREIGN_CLIENTDATE") == true)
                        {
                            TagRow["TAG_DATATYPE"] = "CLIENT_DATE";
                            TagRow["TAG_TYPE"] = "OTHER";
                            TagRow.AcceptChanges();
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetDatabseTagsFromUdfTags
        /// </summary>
        private void GetDatabseTagsFromUdfTags(DC_UsedTagRequest OUsedTagRequest)
        {
            string[] stringSeparators = null;
            try
            {
                // Iterates a copy because SeperateDbTagsFromFormulaTags adds rows to the live
                // table, and enumerating the live Rows while adding to it would throw. Rows added
                // during this pass are therefore not split again here.
                foreach (DataRow dr in OCommonVariables.DtTemplateTagDetails.Copy().Rows)
                {
                    // Splitting on ':' puts the prefix in element 0; for example "IF:A_B" gives IF
                    // and A_B.
                    stringSeparators = dr["TAG_WITHOUT_BRACKETS"].ToString().Split(':');
                    if (stringSeparators.Length > 0)
                    {
                        //This is for extracting fomulas using delimeter ":". Paremeters sit seperated by the delimeter
                        switch (stringSeparators[0].ToUpper())
                        {
                            // Here the prefix is upper-cased but not trimmed, unlike in
                            // classification. FORMAT_DATE and FOREIGN_FORMAT_DATE are split here
                            // even though classification leaves them to GetUdfDateTag.
                            case "IF":
                            case "FORMULA":
                            case "IF_BOOKMARK":
                            case "BOOKMARKCONDITION":
                            case "IF_CONTENTBLOCK":
                            case "CONTENTBLOCKCONDITION":
                            case "FOREIGN_IF":
                            case "FOREIGN_FORMULA":
                            case "FOREIGN_IF_BOOKMARK":
                            case "FOREIGN_IF_CONTENTBLOCK":
                            case "FORMAT_DATE":
                            case "FOREIGN_FORMAT_DATE":
                                // The full tag is passed twice: once as the text to split and once
                                // as the owner recorded in TAG_UDF. The owner stays the same
                                // through any recursion.
                                SeperateDbTagsFromFormulaTags(OUsedTagRequest, dr["TAG_WITHOUT_BRACKETS"].ToString(), dr["TAG_WITHOUT_BRACKETS"].ToString());
                                break;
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
        /// Private SeperateDbTagsFromFormulaTags of type void
        /// </summary>
        /// <returns>void</returns>
        private void SeperateDbTagsFromFormulaTags(DC_UsedTagRequest OUsedTagRequest, string formulaTag, string MainFormulaTag)
        {
            DataRow oRow = null;
            List<string> LstDbTags = new List<string>();
            string[] stringseparator = null;
            try
            {
                // The config flag chooses the extractor. The custom-tag path keeps every non-empty
                // token between delimiters. The default path keeps only word tokens that contain
                // an underscore.
                if (OCommonVariables.OConfigDataList.UseCustomTag)
                    LstDbTags = GetDbTagsFromUdfTag_CustomTags(formulaTag);
                else
                    LstDbTags = GetDbTagsFromUdfTag(OUsedTagRequest, formulaTag);

                // The formula's own parts, used below to tell whether a token is the condition
                // subject held in element 1.
                stringseparator = formulaTag.Split(':');

                if (LstDbTags != null)
                {
                    // Tokens are examined in extraction order. The $ and ^ cases below go through
                    // Regex.Escape because the three-argument ReplaceInSentence treats its pattern
                    // as a regular expression, where those characters are anchors and would not
                    // match the literal character.
                    foreach (var tag in LstDbTags)
                    {
                        // A token starting with IF or FOREIGN_IF followed by one of ~ ! @ # $ % ^
                        // is a nested condition that uses that character as its separator. It is
                        // rewritten with ':' and split recursively, keeping MainFormulaTag so the
                        // added rows still point at the outer tag; for example "IF~X_Y~Z" becomes
                        // "IF:X_Y:Z". Only tokens from the custom-tag extractor can reach these
                        // branches, because the default extractor yields only letters, digits and
                        // underscores.
                        if (tag.ToString().ToUpper().Trim().StartsWith("IF~") || tag.ToString().ToUpper().Trim().StartsWith("FOREIGN_IF~"))
                            SeperateDbTagsFromFormulaTags(OUsedTagRequest, (ReplaceInSentence(tag.ToString(), "~", ":")), MainFormulaTag);
                        else if (tag.ToString().ToUpper().Trim().StartsWith("IF!") || tag.ToString().ToUpper().Trim().StartsWith("FOREIGN_IF!"))
                            SeperateDbTagsFromFormulaTags(OUsedTagRequest, (ReplaceInSentence(tag.ToString(), "!", ":")), MainFormulaTag);
                        else if (tag.ToString().ToUpper().Trim().StartsWith("IF@") || tag.ToString().ToUpper().Trim().StartsWith("FOREIGN_IF@"))
                            SeperateDbTagsFromFormulaTags(OUsedTagRequest, (ReplaceInSentence(tag.ToString(), "@", ":")), MainFormulaTag);
                        else if (tag.ToString().ToUpper().Trim().StartsWith("IF#") || tag.ToString().ToUpper().Trim().StartsWith("FOREIGN_IF#"))
                            SeperateDbTagsFromFormulaTags(OUsedTagRequest, (ReplaceInSentence(tag.ToString(), "#", ":")), MainFormulaTag);
                        else if (tag.ToString().ToUpper().Trim().StartsWith("IF$") || tag.ToString().ToUpper().Trim().StartsWith("FOREIGN_IF$"))
                            SeperateDbTagsFromFormulaTags(OUsedTagRequest, (ReplaceInSentence(tag.ToString(), Regex.Escape("$"), ":")), MainFormulaTag);
                        else if (tag.ToString().ToUpper().Trim().StartsWith("IF%") || tag.ToString().ToUpper().Trim().StartsWith("FOREIGN_IF%"))
                            SeperateDbTagsFromFormulaTags(OUsedTagRequest, (ReplaceInSentence(tag.ToString(), "%", ":")), MainFormulaTag);
                        else if (tag.ToString().ToUpper().Trim().StartsWith("IF^") || tag.ToString().ToUpper().Trim().StartsWith("FOREIGN_IF^"))
                            SeperateDbTagsFromFormulaTags(OUsedTagRequest, (ReplaceInSentence(tag.ToString(), Regex.Escape("^"), ":")), MainFormulaTag);
                        else
                        {
                            // A non-nested token becomes a row in the template's bracket style:
                            // <tag> for DOCX, [tag] otherwise. It is added when it is in
                            // LstTagLibrary, when it equals element 1 of an IF, IF_CONTENTBLOCK or
                            // CONTENTBLOCKCONDITION tag, or when the formula is FORMULA and the
                            // token is not numeric. Any other token is dropped and its new row is
                            // never added. For prefixes such as IF_BOOKMARK or FORMAT_DATE, only
                            // library tags are kept.
                            if ((OUsedTagRequest.SourceTemplateExtension.ToUpper().Trim() == "DOCX"))
                            {
                                oRow = OCommonVariables.DtTemplateTagDetails.NewRow();
                                // Library matches get no TAG_TYPE here. It is filled later by the
                                // tag info lookup if the tag is found there.
                                if (OCommonVariables.LstTagLibrary.Contains(tag.ToString().Trim().ToUpper()))
                                {
                                    oRow["TAG"] = "<" + tag + ">";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                                else if ((stringseparator[0].ToString().ToUpper() == "IF") && (stringseparator[1].ToString().ToUpper() == tag.ToString().ToUpper().Trim()))
                                {
                                    // Example: for "IF:A_B:C_D", token A_B equals element 1, so it
                                    // is added with TAG_TYPE OTHERS even if the library does not
                                    // list it. C_D is added only through a library match.
                                    oRow["TAG"] = "<" + tag + ">";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_TYPE"] = "OTHERS";
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                                else if ((stringseparator[0].ToString().ToUpper() == "IF_CONTENTBLOCK") && (stringseparator[1].ToString().ToUpper() == tag.ToString().ToUpper().Trim()))
                                {
                                    oRow["TAG"] = "<" + tag + ">";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_TYPE"] = "OTHERS";
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                                else if ((stringseparator[0].ToString().ToUpper() == "CONTENTBLOCKCONDITION") && (stringseparator[1].ToString().ToUpper() == tag.ToString().ToUpper().Trim()))
                                {
                                    oRow["TAG"] = "<" + tag + ">";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_TYPE"] = "OTHERS";
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                                else if ((stringseparator[0].ToString().ToUpper() == "FORMULA") && (!IsNumeric(tag.ToString())))
                                {

                                    // Example: in "FORMULA:A_B+2" a token 2 parses as a number and
                                    // is skipped. A_B is added whether or not the library lists
                                    // it.
                                    oRow["TAG"] = "<" + tag + ">";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_TYPE"] = "OTHERS";
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }

                            }
                            else
                            {
                                // Follows the same rules as the DOCX branch and differs only in
                                // the square-bracket form of TAG.
                                oRow = OCommonVariables.DtTemplateTagDetails.NewRow();
                                if (OCommonVariables.LstTagLibrary.Contains(tag.ToString().Trim().ToUpper()))
                                {
                                    oRow["TAG"] = "[" + tag + "]";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                                else if ((stringseparator[0].ToString().ToUpper() == "IF") && (stringseparator[1].ToString().ToUpper() == tag.ToString().ToUpper().Trim()))
                                {
                                    oRow["TAG"] = "[" + tag + "]";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_TYPE"] = "OTHERS";
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                                else if ((stringseparator[0].ToString().ToUpper() == "IF_CONTENTBLOCK") && (stringseparator[1].ToString().ToUpper() == tag.ToString().ToUpper().Trim()))
                                {
                                    oRow["TAG"] = "[" + tag + "]";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_TYPE"] = "OTHERS";
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                                else if ((stringseparator[0].ToString().ToUpper() == "CONTENTBLOCKCONDITION") && (stringseparator[1].ToString().ToUpper() == tag.ToString().ToUpper().Trim()))
                                {
                                    oRow["TAG"] = "[" + tag + "]";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_TYPE"] = "OTHERS";
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                                else if ((stringseparator[0].ToString().ToUpper() == "FORMULA") && (!IsNumeric(tag.ToString())))
                                {

                                    oRow["TAG"] = "[" + tag + "]";
                                    oRow["TAG_UDF"] = MainFormulaTag;
                                    oRow["TAG_TYPE"] = "OTHERS";
                                    oRow["TAG_WITHOUT_BRACKETS"] = tag;
                                    OCommonVariables.DtTemplateTagDetails.Rows.Add(oRow);
                                }
                            }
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
        /// Uses float.TryParse with the current culture, so "2" and "1e3" count as numeric. Decimal
        /// and thousands separators follow that culture.
        /// </summary>
        internal bool IsNumeric(string s)
        {
            float output;
            return float.TryParse(s, out output);
        }

        /// <summary>
        /// Replaces a pattern in the given text, ignoring case
        /// </summary>
        /// <param name="str"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns>--System.String</returns>
        internal string ReplaceInSentence(string str, string from, string to)
        {
            try
            {
                // The from value is a regular expression pattern matched case-insensitively, so
                // any regex special characters must be escaped by the caller.
                str = Regex.Replace(str, from, to, RegexOptions.IgnoreCase);
                return str;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Splits the formula on : - ( ) * + / and keeps each non-empty token that is not a UDF tag
        /// type, a template bookmark or a content control block name. List.Contains compares
        /// case-sensitively. For example "IF:A_B-C_D" gives IF, A_B and C_D, minus any excluded
        /// names. Characters such as ~ and spaces are not delimiters and stay inside tokens.
        /// </summary>
        private List<string> GetDbTagsFromUdfTag_CustomTags(string formulaTag)
        {
            List<string> lstDbtags = new List<string>();
            string[] formulaDelimiters = new string[] { ":", "-", "(", ")", "*", "+", "-", "/" };
            try
            {
                string[] formulaTokens = formulaTag.Split(formulaDelimiters, StringSplitOptions.None);
                for (int i = 0; i < formulaTokens.Length; i++)
                {
                    // Adjacent delimiters leave empty tokens; for example "(A_B)" splits into an
                    // empty token, A_B and another empty token. The empty ones are skipped.
                    if (formulaTokens[i].Length > 0)
                    {
                        if ((!OCommonVariables.LstUdfTagTypes.Contains(formulaTokens[i])) && (!OCommonVariables.LstTemplateBookmarks.Contains(formulaTokens[i])) && (!OCommonVariables.LstTemplateContentControlBlock.Contains(formulaTokens[i])))
                        {
                            lstDbtags.Add(formulaTokens[i]);
                        }
                    }
                }

                return lstDbtags;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetDbTagsFromUdfTag
        /// </summary>
        private List<string> GetDbTagsFromUdfTag(DC_UsedTagRequest OUsedTagRequest, string formulaTag)
        {
            List<string> lstDbtags = new List<string>();
            string[] formulaDelimiters = new string[] { ":", "-", "(", ")", "*", "+", "-", "/" };

            try
            {
                // Each delimiter-split piece is scanned for runs of letters, digits and
                // underscores. The pattern also matches empty strings, which the length check
                // below discards.
                string[] formulaTokens = formulaTag.Split(formulaDelimiters, StringSplitOptions.None);
                foreach (var token in formulaTokens)
                {
                    MatchCollection lines = Regex.Matches(token, @"[A-Za-z_0-9]*");
                    foreach (Match line in lines)
                    {
                        foreach (var word in line.Captures)
                        {
                            if (((Capture)(word)).Value.Length > 0)
                            {
                                // Only words containing an underscore are treated as database
                                // tags, so plain words such as IF or FORMULA and numbers are
                                // dropped; for example "FORMULA:A_B+2" yields only A_B.
                                if (((Capture)(word)).Value.Contains("_"))
                                {
                                    // DOCX templates also exclude content control block names.
                                    // Other templates exclude only UDF tag types and bookmarks.
                                    if ((OUsedTagRequest.SourceTemplateExtension.ToUpper().Trim() == "DOCX"))
                                    {
                                        if ((!OCommonVariables.LstUdfTagTypes.Contains(((Capture)(word)).Value)) && (!OCommonVariables.LstTemplateBookmarks.Contains(((Capture)(word)).Value)) && (!OCommonVariables.LstTemplateContentControlBlock.Contains(((Capture)(word)).Value)))
                                        {
                                            lstDbtags.Add(((Capture)(word)).Value);
                                        }
                                    }
                                    else if ((!OCommonVariables.LstUdfTagTypes.Contains(((Capture)(word)).Value)) && (!OCommonVariables.LstTemplateBookmarks.Contains(((Capture)(word)).Value)))
                                    {
                                        lstDbtags.Add(((Capture)(word)).Value);
                                    }
                                }
                            }
                        }
                    }
                }
                return lstDbtags;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// RemoveDuplicateTags
        /// </summary>
        private void RemoveDuplicateTags()
        {
            try
            {
                // ToTable(true) with no column list returns a new table of distinct rows, compared
                // across every column. Rows that differ in any column, such as TAG_UDF, are both
                // kept.
                OCommonVariables.DtTemplateTagDetails = OCommonVariables.DtTemplateTagDetails.DefaultView.ToTable(true);
            }
            catch (Exception ex)
            {
                // Wraps the error with a message and keeps the original as the inner exception.
                throw new Exception("Error Removing Duplicate Tags ", ex);
            }

        }

        /// <summary>
        /// GetTagDataTypeFromTagInfoTables
        /// </summary>
        private void GetTagDataTypeFromTagInfoTables(DC_UsedTagRequest OUsedTagRequest)
        {
            DataTable dtTagInfo = null;
            Database OTagDatabase = null;
            try
            {
                OTagDatabase = new Database(OLogMessages, OCommonVariables);
                // The quoted tag list is stored in OCommonVariables, which the Database instance
                // also holds, before the lookup runs. It is cleared in finally, so it has a value
                // only while this method runs.
                OCommonVariables.TemplateTagsDatabseColumns = GetCommaSeperatedTags(OUsedTagRequest);
                if (OCommonVariables.TemplateTagsDatabseColumns != null && OCommonVariables.TemplateTagsDatabseColumns.Length > 0)
                {
                    dtTagInfo = OTagDatabase.TagDataTypeFromTagInfoTables(OUsedTagRequest);
                    // An empty result is raised as an error, but it is caught below and logged, so
                    // the pipeline continues with these tags untyped.
                    if (dtTagInfo.Rows.Count == 0)
                    {
                        throw new Exception("Tags Not found in template document for Event: " + OUsedTagRequest.TransactionEventCode + ".");
                    }
                    else
                    {
                        // The config flag that chose the token extractor also chooses how lookup
                        // rows are matched: on TEMPLATECOLUMN for custom tags, on COLUMN_NAME
                        // otherwise.
                        if (OCommonVariables.OConfigDataList.UseCustomTag)
                            InsertTagDataTypeInTagInfoDt_CustomTags(OUsedTagRequest, dtTagInfo);
                        else
                            InsertTagDataTypeInTagInfoDt(OUsedTagRequest, dtTagInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed here, unlike in the other steps.
                OLogMessages.ErrorLog(ex.Message.ToString(), ex);
            }
            finally
            {
                OCommonVariables.TemplateTagsDatabseColumns = string.Empty;
                OTagDatabase = null;
            }
        }

        /// <summary>
        /// GetCommaSeperatedTags
        /// </summary>
        private string GetCommaSeperatedTags(DC_UsedTagRequest OUsedTagRequest)
        {
            string commaSeparetedTags = null;
            StringBuilder strBuilder = null;
            string tagName = string.Empty;
            try
            {
                strBuilder = new StringBuilder();
                foreach (DataRow dr in OCommonVariables.DtTemplateTagDetails.Rows)
                {
                    // Rows whose TAG_DATATYPE is a UDF tag type are left out. Convert.ToString
                    // turns a DBNull data type into an empty string before the check.
                    if (!(OCommonVariables.LstUdfTagTypes.Contains(Convert.ToString(dr["TAG_DATATYPE"]))))
                    {
                        if ((OUsedTagRequest.SourceTemplateExtension.ToUpper().Trim() == "DOCX"))
                        {
                            // Bracket characters are removed wherever they appear in TAG. For DOCX
                            // the four-argument ReplaceInSentence uses regex, where < and > are
                            // literal. For other templates it uses plain replacement, where [ and
                            // ] are literal.
                            tagName = ReplaceInSentence(OUsedTagRequest, ReplaceInSentence(OUsedTagRequest, dr["TAG"].ToString(), "<", ""), ">", "");
                        }
                        else
                        {
                            tagName = ReplaceInSentence(OUsedTagRequest, ReplaceInSentence(OUsedTagRequest, dr["TAG"].ToString(), "[", ""), "]", "");
                        }
                        // Each kept name is written as a quoted SQL-style literal with apostrophes
                        // doubled, followed by a comma and a line break; for example O'X_Y becomes
                        // 'O''X_Y',.
                        if (!string.IsNullOrEmpty(tagName) & !string.IsNullOrWhiteSpace(tagName))
                            strBuilder.AppendLine("'" + tagName.Trim().Replace("'", "''") + "',");
                    }
                }

                if (strBuilder.Length > 0)
                {
                    // Removes the last comma and the one character after it, which is the first
                    // character of the final line break. This leaves a list such as 'A_B', line
                    // break, 'C_D'.
                    strBuilder = strBuilder.Remove(strBuilder.ToString().LastIndexOf(","), 2);
                }
                // An empty builder gives an empty string, which the caller treats as no tags to
                // look up.
                commaSeparetedTags = strBuilder.ToString();

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return commaSeparetedTags;
        }

        /// <summary>
        /// InsertTagDataTypeInTagInfoDt
        /// </summary>
        private void InsertTagDataTypeInTagInfoDt_CustomTags(DC_UsedTagRequest OUsedTagRequest, DataTable TagInfo)
        {
            string strTags = string.Empty;
            try
            {
                // Every tag row is compared with every lookup row. When several lookup rows match,
                // the values of the last one remain.
                foreach (DataRow drTemplTagDetails in OCommonVariables.DtTemplateTagDetails.Rows)
                {
                    foreach (DataRow drTagInfo in TagInfo.Rows)
                    {
                        // TAG is upper-cased and stripped of its brackets, then compared with
                        // TEMPLATECOLUMN upper-cased; for example <a_b> becomes A_B.
                        strTags = drTemplTagDetails["TAG"].ToString().ToUpper();
                        if ((OUsedTagRequest.SourceTemplateExtension.ToUpper().Trim() == "DOCX"))
                        {
                            strTags = ReplaceInSentence(OUsedTagRequest, ReplaceInSentence(OUsedTagRequest, strTags, "<", ""), ">", "").Trim();
                        }
                        else
                        {
                            strTags = ReplaceInSentence(OUsedTagRequest, ReplaceInSentence(OUsedTagRequest, strTags, "[", ""), "]", "").Trim();
                        }

                        if (strTags == drTagInfo["TEMPLATECOLUMN"].ToString().ToUpper())
                        {
                            // On a match, the lookup row's data type, precision, tag type, ids and
                            // source location are copied. COLUMN_NAME goes to TAG_TEMPLATETAG, and
                            // TEMPLATECOLUMN takes the lookup's own value.
                            drTemplTagDetails["TAG_DATATYPE"] = drTagInfo["DTI_DATA_TYPE"];
                            drTemplTagDetails["TAG_FORMATTING_VALUE"] = drTagInfo["DTI_PRECISION"];
                            drTemplTagDetails["TAG_TEMPLATETAG"] = drTagInfo["COLUMN_NAME"];
                            drTemplTagDetails["TAG_TYPE"] = drTagInfo["TAGTYPE"];
                            drTemplTagDetails["DTAALIASID"] = drTagInfo["DTAALIASID"];
                            drTemplTagDetails["DTITAGID"] = drTagInfo["DTITAGID"];
                            drTemplTagDetails["DATABASENAME"] = drTagInfo["DATABASENAME"];
                            drTemplTagDetails["SCHEMANAME"] = drTagInfo["SCHEMANAME"];
                            drTemplTagDetails["TABLENAME"] = drTagInfo["TABLENAME"];
                            drTemplTagDetails["COLUMNNAME"] = drTagInfo["COLUMNNAME"];
                            drTemplTagDetails["TEMPLATECOLUMN"] = drTagInfo["TEMPLATECOLUMN"];
                            drTemplTagDetails.AcceptChanges();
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
        /// InsertTagDataTypeInTagInfoDt
        /// </summary>
        private void InsertTagDataTypeInTagInfoDt(DC_UsedTagRequest OUsedTagRequest, DataTable TagInfo)
        {
            string strTags = string.Empty;
            try
            {
                // Uses the same nested scan as the custom-tag variant, but the key is COLUMN_NAME,
                // which is also written to TEMPLATECOLUMN. TAG_TEMPLATETAG is not set here.
                foreach (DataRow drTemplTagDetails in OCommonVariables.DtTemplateTagDetails.Rows)
                {
                    foreach (DataRow drTagInfo in TagInfo.Rows)
                    {
                        strTags = drTemplTagDetails["TAG"].ToString().ToUpper();
                        if ((OUsedTagRequest.SourceTemplateExtension.ToUpper().Trim() == "DOCX"))
                        {
                            strTags = ReplaceInSentence(OUsedTagRequest, ReplaceInSentence(OUsedTagRequest, strTags, "<", ""), ">", "").Trim();
                        }
                        else
                        {
                            strTags = ReplaceInSentence(OUsedTagRequest, ReplaceInSentence(OUsedTagRequest, strTags, "[", ""), "]", "").Trim();
                        }
                        if (strTags == (drTagInfo["COLUMN_NAME"].ToString().ToUpper()))
                        {
                            drTemplTagDetails["TAG_DATATYPE"] = drTagInfo["DTI_DATA_TYPE"];
                            drTemplTagDetails["TAG_FORMATTING_VALUE"] = drTagInfo["DTI_PRECISION"];
                            drTemplTagDetails["TAG_TYPE"] = drTagInfo["TAGTYPE"];
                            drTemplTagDetails["DTAALIASID"] = drTagInfo["DTAALIASID"];
                            drTemplTagDetails["DTITAGID"] = drTagInfo["DTITAGID"];
                            drTemplTagDetails["DATABASENAME"] = drTagInfo["DATABASENAME"];
                            drTemplTagDetails["SCHEMANAME"] = drTagInfo["SCHEMANAME"];
                            drTemplTagDetails["TABLENAME"] = drTagInfo["TABLENAME"];
                            drTemplTagDetails["COLUMNNAME"] = drTagInfo["COLUMNNAME"];
                            drTemplTagDetails["TEMPLATECOLUMN"] = drTagInfo["COLUMN_NAME"].ToString();
                            drTemplTagDetails.AcceptChanges();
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
        /// Replaces text in the given string; regex based for docx templates, plain otherwise
        /// </summary>
        /// <param name="str"></param>
        /// <param name="from"></param>
        /// <param name="to"></param>
        /// <returns>--System.String</returns>
        internal string ReplaceInSentence(DC_UsedTagRequest OUsedTagRequest, string str, string from, string to)
        {
            try
            {
                // For DOCX, from is a case-insensitive regex pattern. For other templates it is
                // replaced literally and case-sensitively, which lets callers pass [ and ]
                // unescaped.
                if ((OUsedTagRequest.SourceTemplateExtension.ToUpper().Trim() == "DOCX"))
                {
                    str = Regex.Replace(str, from, to, RegexOptions.IgnoreCase);
                }
                else
                {
                    str = str.Replace(from, to);
                }
                return str;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// GetUdfTagsDataType
        /// </summary>
        private void GetUdfTagsDataType(DC_UsedTagRequest OUsedTagRequest)
        {
            DataTable resUdfTagInfo = null;
            string query = string.Empty;
            Database OTagDatabase = null;
            try
            {
                OTagDatabase = new Database(OLogMessages, OCommonVariables);
                // The returned list holds the quoted texts of date tags only. When there are none,
                // the database is not queried and the step does nothing.
                query = GetUdfTagsSql();
                if (query != null && query.Length > 0)
                {
                    resUdfTagInfo = OTagDatabase.UdtTagDataTypes(OUsedTagRequest, query);
                    if (resUdfTagInfo != null && resUdfTagInfo.Rows.Count > 0)
                    {
                        // Formats are applied only when the lookup returns rows.
                        UpdateUdfFormattingValues(ref resUdfTagInfo);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                OTagDatabase = null;
            }

        }

        /// <summary>
        /// UpdateUdfFormattingValues
        /// </summary>
        /// <param name="udfTagInfo"></param>
        private void UpdateUdfFormattingValues(ref DataTable udfTagInfo)
        {
            try
            {
                foreach (DataRow tagRowIterator in OCommonVariables.DtTemplateTagDetails.Rows)
                {
                    foreach (DataRow udfRowIterator in udfTagInfo.Rows)
                    {
                        // Matches TAG_WITHOUT_BRACKETS to UDT_TAG_VALUE case-insensitively. A
                        // match gets the stored format, TAG_TYPE OTHER and the lookup value as
                        // TEMPLATECOLUMN. Tags without a matching lookup row keep what
                        // classification gave them.
                        if (tagRowIterator["TAG_WITHOUT_BRACKETS"].ToString().ToUpper() == udfRowIterator["UDT_TAG_VALUE"].ToString().ToUpper())
                        {
                            tagRowIterator["TAG_FORMATTING_VALUE"] = udfRowIterator["UDT_TAG_FORMAT"];
                            tagRowIterator["TAG_TYPE"] = "OTHER";
                            tagRowIterator["TEMPLATECOLUMN"] = udfRowIterator["UDT_TAG_VALUE"];
                            tagRowIterator.AcceptChanges();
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
        /// GetUdfTagsSql
        /// </summary>
        private string GetUdfTagsSql()
        {
            string sql = string.Empty;
            DataRow[] foundRows = null;
            try
            {
                // Selects rows typed SYSTEM_DATE or CLIENT_DATE. These include the SERVERDATE,
                // CLIENTDATE and FOREIGN_ forms typed by GetUdfDateTag, as well as the SYSTEM_DATE
                // and CLIENT_DATE prefixes. Rows typed FOREIGN_SYSTEM_DATE or FOREIGN_CLIENT_DATE
                // keep their own data type and are not selected.
                foundRows = OCommonVariables.DtTemplateTagDetails.Select("TAG_DATATYPE='SYSTEM_DATE' or TAG_DATATYPE='CLIENT_DATE'");
                for (int i = 0; i <= foundRows.Length - 1; i++)
                {
                    // Example: rows SERVERDATE_A and O'B give 'SERVERDATE_A','O''B' once the
                    // trailing comma is removed.
                    sql += QuotedString(foundRows[i]["TAG_WITHOUT_BRACKETS"].ToString()) + ",";
                }

                if (sql.Length > 0)
                {
                    // Removes only the final comma. An empty result skips this step and is
                    // returned as an empty string.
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
                foundRows = null;
            }
        }

        /// <summary>
        /// QuotedString
        /// </summary>
        /// <param name="s"></param>
        /// <returns>System.Text.StringBuilder</returns>
        private StringBuilder QuotedString(string s)
        {
            StringBuilder strBuilder = new StringBuilder();
            // Wraps the text in single quotes after doubling any apostrophes inside it, so O'B
            // becomes 'O''B'.
            strBuilder.Append("'").Append(CheckkApostrophe(s)).Append("'");
            return strBuilder;
        }

        /// <summary>
        /// CheckkApostrophe
        /// </summary>
        /// <param name="s"></param>
        /// <returns>System.Text.StringBuilder</returns>
        private StringBuilder CheckkApostrophe(string s)
        {
            // Doubles every apostrophe, the standard escape inside a SQL string literal.
            StringBuilder sbT1 = new StringBuilder(s);
            sbT1.Replace("'", "''");
            return sbT1;
        }
    }
}
