/*
 * Collects the placeholder tags used in an interface template into a caller-supplied DataTable and
 * then works out a data type and formatting value for each. StartReadingTags is the entry point:
 * it reads a free-text template (from a database field or a file) or fixed-length field mappings,
 * pulls out bracketed tags with a regex, and adds the field names found inside IF, FORMULA and
 * DATE expressions. It then passes the table to GetTagsDataType, which classifies rows by prefix,
 * splits IF/UPPER/FORMULA members into rows of their own, removes duplicate rows, optionally
 * resolves free-format tags, and looks up column types and UDF date formats through
 * DatabaseClass.DB_Common_Function. The table is expected to carry TAGS, TAGS_WITHOUT_BRACKETS,
 * TAGS_DATATYPE and TAG_FORMATTING_VALUE columns. It is passed by ref because duplicate removal
 * replaces it with a new instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.Interface.Service
{
    /// <summary>
    /// TagLibrary class is used for doing operations, related to tags in source file.
    /// </summary>
    class TagLibrary
    {
        /// <summary>
        /// Logger handed in by the constructor and passed on to the template parser, field-mapping
        /// and database helpers this class creates.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Request parameters: GetTagDatatypeFromDb reads UseDbToExtractDealData from them, and
        /// WriteAllTagsinLogFile uses them to load configuration when none was supplied.
        /// </summary>
        private DataContracts.InterfaceParams oRequestParam;
        /// <summary>
        /// Configuration given to the constructor; when it is null, WriteAllTagsinLogFile fetches
        /// configuration again on each call without storing it here.
        /// </summary>
        private DataContracts.Config_Data oConfigData;

        /// <summary>
        /// Matches an opening square bracket, everything up to the first closing bracket, and that
        /// bracket, so "Dear [FIRST_NAME], ref [DEAL_ID]" yields "[FIRST_NAME]" and "[DEAL_ID]"; a
        /// tag cannot itself contain a closing bracket.
        /// </summary>
        private string RegularExpressionPattern = @"\[[^\]]*\]";
        /// <summary>
        /// Settings of the current run, set by StartReadingTags. GetUdfTagDataType reads
        /// Source_File_Extension from it and falls back to the non-JSON handling while it is still
        /// null.
        /// </summary>
        DataContracts.INTMAP_Settings iNTMAP;

        /// <summary>
        /// Only stores its arguments; no file or database work happens until StartReadingTags is
        /// called.
        /// </summary>
        public TagLibrary(Logger log, DataContracts.InterfaceParams oReqParm, DataContracts.Config_Data oCD)
        {
            oRequestParam = oReqParm;
            oConfigData = oCD;
            oLogger = log;
        }

        /// <summary>
        /// This function is used for extracting all tags from a source file and them into a datatable
        /// </summary>
        /// <param name="I_Intmap_Settings"></param>
        internal void StartReadingTags(DataContracts.INTMAP_Settings I_Intmap_Settings, ref DataTable dtTags_Info)
        {
            iNTMAP = new DataContracts.INTMAP_Settings();
            // Remembers the settings for GetUdfTagDataType, which runs later in this same call
            // chain.
            iNTMAP = I_Intmap_Settings;
            DataRow dR;
            string sTemplateContent;
            List<DataContracts.FixedLengthFieldMapping> lstFixedLengthFiledMappingRequest = new List<DataContracts.FixedLengthFieldMapping>();
            List<DataContracts.FixedLengthFieldMapping> lstFixedLengthFiledMappingResponse = new List<DataContracts.FixedLengthFieldMapping>();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The message type is compared case-insensitively. The FREE TEXT and FIXED LENGTH
                // blocks are separate checks; if neither matches, this method adds no rows itself
                // and the table goes on as received.
                if (I_Intmap_Settings.Interface_MessageType.ToUpper() == "FREE TEXT")
                {
                    sTemplateContent = "";
                    // Only the exact value "Y" selects the template text held in the INTMAP
                    // settings; any other value reads the file at Source_File_Path, and
                    // File.ReadAllText throws if that file does not exist.
                    if (I_Intmap_Settings.Use_Db_Template == "Y")
                        sTemplateContent = I_Intmap_Settings.Db_Template_Content;
                    else
                        sTemplateContent = System.IO.File.ReadAllText(I_Intmap_Settings.Source_File_Path);
                    // The loaded text is stored on the caller's settings object, and the non-JSON
                    // branch below reads it back from there.
                    I_Intmap_Settings.sourceFileContent = sTemplateContent;

                    MatchCollection mc = Regex.Matches(sTemplateContent, RegularExpressionPattern, RegexOptions.Multiline);
                    // JSON templates go to TemplateParser, which fills the table itself; any other
                    // extension uses the bracket regex in GetTagInfoFromTemplateContent.
                    if (I_Intmap_Settings.Source_File_Extension.ToUpper() == "JSON")
                    {
                        TagLib.TemplateParser templateParser = new TagLib.TemplateParser(oLogger);
                        templateParser.ParseJsonTemplate(sTemplateContent, ref dtTags_Info);
                    }
                    else
                        GetTagInfoFromTemplateContent(I_Intmap_Settings.Source_File_Path, I_Intmap_Settings.sourceFileContent, I_Intmap_Settings.Source_File_Extension, ref dtTags_Info);

                    // Logs where the tags came from when file-generation logging is enabled; it
                    // does not change the table.
                    WriteAllTagsinLogFile(oConfigData, oRequestParam, dtTags_Info, I_Intmap_Settings);
                }
                if (I_Intmap_Settings.Interface_MessageType.ToUpper() == "FIXED LENGTH")
                {
                    // Fixed-length interfaces take their tags from field mappings rather than from
                    // a template. Both request and response mappings are stored on the settings,
                    // but only request mappings contribute tags.
                    FixedLengthFileFieldMapping oFixedLengthFileFieldMapping = new FixedLengthFileFieldMapping(oLogger);
                    lstFixedLengthFiledMappingRequest = oFixedLengthFileFieldMapping.GetFixedLengthFileFieldMapping(I_Intmap_Settings, "REQUEST");
                    I_Intmap_Settings.FixedLengthFiledMappingRequest = lstFixedLengthFiledMappingRequest;

                    lstFixedLengthFiledMappingResponse = oFixedLengthFileFieldMapping.GetFixedLengthFileFieldMapping(I_Intmap_Settings, "RESPONSE");
                    I_Intmap_Settings.FixedLengthFiledMappingResponse = lstFixedLengthFiledMappingResponse;
                    foreach (DataContracts.FixedLengthFieldMapping oFixedLengthFieldMappin in lstFixedLengthFiledMappingRequest)
                    {
                        // Mappings with a blank or whitespace tagName are skipped; a non-blank
                        // tagName without brackets adds nothing, because the regex finds no match.
                        if (oFixedLengthFieldMappin.tagName.Trim() != "")
                        {
                            MatchCollection mc = Regex.Matches(oFixedLengthFieldMappin.tagName, RegularExpressionPattern, RegexOptions.Multiline);
                            foreach (Match m in mc)
                            {
                                foreach (Capture cap in m.Captures)
                                {
                                    // Each bracketed part becomes a row: TAGS keeps the brackets,
                                    // while TAGS_WITHOUT_BRACKETS drops all brackets, is trimmed
                                    // and is cut at the first '$', so "[AMOUNT$2]" gives "AMOUNT".
                                    dR = dtTags_Info.NewRow();
                                    dR["TAGS"] = cap.Value.Trim();
                                    dR["TAGS_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(cap.Value.Replace("[", "").Replace("]", "").Trim());
                                    dtTags_Info.Rows.Add(dR);
                                }

                            }
                        }

                    }

                }

                // Runs for both message types and appends a row for each field name found inside
                // IF, FORMULA or DATE expressions. It never removes rows, so it cannot cause the
                // empty check below to fail.
                GetDatabseTagsFromUdfTags(ref dtTags_Info);
                if (dtTags_Info != null && dtTags_Info.Rows.Count > 0)
                {
                    // The free-format flag is turned back into the "Y"/"N" string that
                    // GetTagsDataType expects; a template id of zero or less is passed as an empty
                    // string.
                    if (I_Intmap_Settings.FTDP_Use_FreeFormat_Tag_YN)
                    {
                        if (I_Intmap_Settings.UCP_Template_Id > 0)
                        {
                            GetTagsDataType(ref dtTags_Info,
                                   (I_Intmap_Settings.FTDP_Use_FreeFormat_Tag_YN ? "Y" : "N"),
                                

                                   I_Intmap_Settings.UCP_Template_Id.ToString(), I_Intmap_Settings.Product_Code);
                        }
                        else
                        {
                            GetTagsDataType(ref dtTags_Info,
                                   (I_Intmap_Settings.FTDP_Use_FreeFormat_Tag_YN ? "Y" : "N"),
                                  "", I_Intmap_Settings.Product_Code);

                        }
                    }
                    else
                    {
                        // Without free-format tags, GetFreeFormatTagDetails is skipped and the
                        // template id and product code keep their empty defaults.
                        GetTagsDataType(ref dtTags_Info, "N");
                    }
                }
                else
                {
                    // An empty table means no tags were found. The error message names the INTMAP
                    // database field or the file path, matching where the content came from.
                    if (I_Intmap_Settings.Use_Db_Template == "Y")
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "No Tags found in source file - INTMAP table field.");
                        throw (new Exception("No Tags found in source file - INTMAP table field."));
                    }
                    else
                    {
                        oLogger.WriteLog(Core_Log.LogType.Error_log, "No Tags found in source file - " + (I_Intmap_Settings.Source_File_Path));
                        throw (new Exception("No Tags found in source file - " + (I_Intmap_Settings.Source_File_Path)));
                    }
                }



                return;

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                lstFixedLengthFiledMappingRequest = null;
                lstFixedLengthFiledMappingResponse = null;
                // The end-of-method debug marker is written on both the success path and the error
                // path.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        /// <summary>
        /// Walks a copy of the table because appending to a DataRowCollection while enumerating it
        /// throws. Only rows whose first ':'-separated part is IF, FORMULA or DATE, in any case,
        /// are expanded.
        /// </summary>
        private void GetDatabseTagsFromUdfTags(ref DataTable dtTags_Info)
        {
            DataTable dtCopyTags = null;
            string[] arrTag = null;
            try
            {
                dtCopyTags = new DataTable();
                dtCopyTags = dtTags_Info.Copy();
                foreach (DataRow oRow in dtCopyTags.Rows)
                {
                    // String.Split always returns at least one element, so the length test always
                    // passes; an empty value gives a single empty part that matches no case.
                    arrTag = oRow["TAGS_WITHOUT_BRACKETS"].ToString().Split(':');
                    if (arrTag.Length > 0)
                    {
                        switch (arrTag[0].ToUpper())
                        {
                            case "IF":
                            case "FORMULA":
                            case "DATE":
                                // Passes the whole expression, such as "FORMULA:DEAL_AMT*2", and
                                // appends its field names as new rows to the original table, not
                                // to the copy.
                                SeperateDbTagsFromFormulaTags(oRow["TAGS_WITHOUT_BRACKETS"].ToString(), ref dtTags_Info);
                                break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                if (dtCopyTags != null) { dtCopyTags.Dispose(); dtCopyTags = null; }
                arrTag = null;

            }
        }
        /// <summary>
        /// Adds one row per field name found in the expression, with TAGS written in square
        /// brackets, so "DEAL_AMT" becomes "[DEAL_AMT]". The other columns keep their defaults, and
        /// AcceptChanges after each add leaves the new rows in the Unchanged state.
        /// </summary>
        private void SeperateDbTagsFromFormulaTags(string formulaTag, ref DataTable dtTags_Info)
        {
            DataRow dr = null;
            List<string> lstTags = null;
            try
            {

                lstTags = new List<string>();
                lstTags = GetDbTagsFromUdfTag(formulaTag, "TAG");
                if (lstTags != null)
                {
                    foreach (var item in lstTags)
                    {
                        dr = dtTags_Info.NewRow();
                        dr["TAGS"] = "[" + item + "]";
                        dr["TAGS_WITHOUT_BRACKETS"] = item;

                        dtTags_Info.Rows.Add(dr);
                        dtTags_Info.AcceptChanges();
                    }
                }

            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                dr = null;
                lstTags = null;

            }
        }
        /// <summary>
        /// Extracts field names from an expression. It splits on ':', turns each '#' back into ':',
        /// skips a part that then starts with "FUNCTION:" when CallFrom is "TAG", splits the rest
        /// on operator characters, and keeps pieces containing '_' and no '.'. For
        /// "FORMULA:DEAL_AMT*2+FEE_RATE" the parts are "FORMULA" (no underscore, dropped) and
        /// "DEAL_AMT*2+FEE_RATE", which splits into "DEAL_AMT", "2" and "FEE_RATE", giving DEAL_AMT
        /// and FEE_RATE.
        /// </summary>
        internal List<string> GetDbTagsFromUdfTag(string formulaTag, string CallFrom)
        {
            List<string> lstTags = new List<string>();
            // Empty pieces between adjacent delimiters, as in "A_B*(C_D)", are kept by
            // StringSplitOptions.None, but they produce no regex match and so add nothing.
            string[] delimiters = { ":", "-", "(", ")", "*", "+", "-", "/" };
            string startWithTagName = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogInformationMessage("Tag :-> " + formulaTag);
                foreach (string tagValue in formulaTag.Split(':'))
                {
                    // Because the input was already split on ':', a ':' here can only come from
                    // '#'. "FUNCTION#X_Y" therefore becomes "FUNCTION:X_Y", which is skipped as a
                    // whole when CallFrom is "TAG".
                    startWithTagName = tagValue.Replace("#", ":");
                    if (!(startWithTagName.ToUpper().StartsWith("FUNCTION:") && CallFrom == "TAG"))
                    {
                        foreach (string tag in startWithTagName.Split(delimiters, StringSplitOptions.None))
                        {
                            // The match starts at the first letter, digit or underscore and runs
                            // to the end of the piece or to a line break, so " FEE_RATE" gives
                            // "FEE_RATE".
                            MatchCollection mc = Regex.Matches(tag, @"[A-Za-z_0-9].*");

                            foreach (Match m in mc)
                            {

                                foreach (Capture cep in m.Captures)
                                {
                                    if (cep.Value.Length > 0)
                                        if (cep.Value.Contains("_") && !(cep.Value.Contains(".")))
                                        {
                                            lstTags.Add(cep.Value);
                                        }
                                }
                            }
                        }
                        startWithTagName = string.Empty;
                    }


                }

                // Duplicates are not removed here, so the same name can appear more than once in
                // the result.
                return lstTags;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns the part before the first '$'. Split always yields at least one element, so
        /// "RATE$PCT" gives "RATE", a value without '$' comes back unchanged, and "" gives "".
        /// </summary>
        private string CheckifSameTagwithDiffFormat(string tagValue)
        {
            string[] tagName = null;
            try
            {
                tagName = tagValue.Split('$');
                if (tagName.Length > 0)
                {
                    return tagName[0];
                }
                else
                {
                    return tagValue;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// The order matters. Prefix classification and member extraction run first, duplicate
        /// removal then runs on the completed rows and replaces the table instance, free-format
        /// details fill only rows still lacking a type, and the database lookup runs last, skipping
        /// rows whose type is in CommonMethod's prefix list.
        /// </summary>
        private void GetTagsDataType(ref DataTable dtTag_Info, string UseFreeFormatTagYN = "N", string ucpTemplateID = "", string productCode = "")
        {
            try
            {
                GetUdfTagDataType(ref dtTag_Info);
                RemoveDuplicateTags(ref dtTag_Info);
                if (UseFreeFormatTagYN == "Y")
                    GetFreeFormatTagDetails(ucpTemplateID.ToString(), productCode, ref dtTag_Info);
                GetTagDatatypeFromDb(ref dtTag_Info);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        // to get the database column name for free format tags used in template
        private void GetFreeFormatTagDetails(string UCPTemplateID, string ProductCode, ref DataTable dtTags_Info)
        {
            // Only rows with an empty TAGS_DATATYPE are sent to the database, as a list like
            // "A_B,C_D," that keeps its trailing comma. Each returned row maps a TemplateColumn to
            // a DBTagField and a DTI_DATA_TYPE.
            DataTable dtDBDetailsForGivenTag = new DataTable();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // This is the same DataTable instance, not a copy, so the loop reads the live
                // rows.
                DataTable dtTagsAndDatatype = dtTags_Info;
                string sTags = string.Empty;
                sTags = "";

                foreach (DataRow dr in dtTagsAndDatatype.Rows)
                {
                    if (string.IsNullOrWhiteSpace(Convert.ToString(dr["TAGS_DATATYPE"])))
                        sTags = sTags + Convert.ToString(dr["TAGS_WITHOUT_BRACKETS"]) + ",";
                }
                DatabaseClass.DB_Common_Function dB_Common_Function = new DatabaseClass.DB_Common_Function(oLogger);
                DataTable dtFreeFormatTagDetails = new DataTable();
                dtDBDetailsForGivenTag = dB_Common_Function.DB_GetFreeFormatTagDetails(UCPTemplateID, ProductCode, sTags);
                foreach (DataRow drFreeFormatTagDetails in dtDBDetailsForGivenTag.Rows)
                {
                    DataRow[] dr = null;
                    try
                    {

                        // Every row whose TAGS_WITHOUT_BRACKETS equals TemplateColumn is renamed
                        // to DBTagField and given its type, so later steps look it up by the
                        // database name, while TAGS keeps the template text.
                        dr = dtTags_Info.Select(" TAGS_WITHOUT_BRACKETS = '" + drFreeFormatTagDetails["TemplateColumn"]?.ToString() + "' ");
                        for (int i = 0; i <= dr.Length - 1; i++)
                        {
                            dr[i]["TAGS_WITHOUT_BRACKETS"] = drFreeFormatTagDetails["DBTagField"];
                            dr[i]["TAGS_DATATYPE"] = drFreeFormatTagDetails["DTI_DATA_TYPE"];
                        }
                        dtTags_Info.AcceptChanges();

                    }
                    catch (Exception ex)
                    {
                        // A failure on one returned row is logged and the loop moves on to the
                        // next, so that tag stays untyped instead of the whole run stopping.
                        oLogger.LogErrorMessage("Error while reading free format tags." + ex.ToString());

                    }

                }
                return;
            }
            catch (Exception ex)
            {
                // Failures outside the per-row loop, such as the database call itself, are logged
                // and rethrown.
                oLogger.LogErrorMessage("Error while GetFreeFormatTagDetails " + ex.ToString());
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Classifies each row by its first ':'-separated part, compared case-insensitively, and
        /// stores the keyword as the row type. A DATE row with three parts, such as
        /// "DATE:TRADE_DT:dd/MM/yyyy", becomes TRADE_DT with the format "dd/MM/yyyy". Rows with any
        /// other first part go to the JSON-array check or to GetUdfDateTag.
        /// </summary>
        private void GetUdfTagDataType(ref DataTable dtTags_Info)
        {
            string[] arrSplitTag = null;
            int iCounter = 0;
            try
            {
                DataRow dRow;
                // The copy is used only to drive the loop. iCounter indexes the original table,
                // which gains no rows inside this loop, so row n of the copy matches row n of the
                // original.
                foreach (DataRow dr in dtTags_Info.Copy().Rows)
                {
                    try
                    {
                        dRow = dtTags_Info.Rows[iCounter];
                        arrSplitTag = dRow["TAGS_WITHOUT_BRACKETS"].ToString().Split(':');
                        switch (arrSplitTag[0].ToUpper())
                        {
                            case "IF":
                                // DataTable column lookup falls back to a case-insensitive match,
                                // so "Tags_DataType" addresses the same column as "TAGS_DATATYPE"
                                // elsewhere.
                                dRow["Tags_DataType"] = "IF";
                                dRow.AcceptChanges();
                                break;
                            case "FORMULA":
                                dRow["Tags_DataType"] = "FORMULA";
                                dRow.AcceptChanges();
                                break;
                            case "VIEW":
                                dRow["Tags_DataType"] = "VIEW";
                                dRow.AcceptChanges();
                                break;
                            case "FUNCTION":
                            case "TFUNCTION":
                                // FUNCTION and TFUNCTION share the single type FUNCTION.
                                dRow["Tags_DataType"] = "FUNCTION";
                                dRow.AcceptChanges();
                                break;
                            case "DATE":
                                dRow["Tags_DataType"] = "DATE";
                                // With any part count other than three, the DATE row gets its type
                                // but keeps its name and formatting value unchanged.
                                if (arrSplitTag.Length == 3)
                                {
                                    dRow["TAG_FORMATTING_VALUE"] = arrSplitTag[2];
                                    dRow["TAGS_WITHOUT_BRACKETS"] = arrSplitTag[1];
                                }
                                dRow.AcceptChanges();
                                break;
                            case "FORMATDATE":
                                dRow["Tags_DataType"] = "FORMATDATE";
                                dRow.AcceptChanges();
                                break;
                            case "STOREDPROC":
                                dRow["Tags_DataType"] = "STOREDPROC";
                                dRow.AcceptChanges();
                                break;
                            case "FORMATSTRING":
                                dRow["Tags_DataType"] = "FORMATSTRING";
                                dRow.AcceptChanges();
                                break;
                            case "UPPER":
                                dRow["Tags_DataType"] = "UPPER";
                                dRow.AcceptChanges();
                                break;

                            case "SUBTEMPLATE":
                                dRow["Tags_DataType"] = "SUBTEMPLATE";
                                dRow.AcceptChanges();
                                break;
                            default:
                                // For a JSON source, a value that kept its "[{" prefix in
                                // GetTagInfoFromTemplateContent, or one starting with
                                // "JSONARRAY:", is typed JSONARRAY. Everything else, including the
                                // case where iNTMAP is null or has no extension, goes to
                                // GetUdfDateTag.
                                if (iNTMAP != null)
                                {
                                    if (!string.IsNullOrEmpty(iNTMAP.Source_File_Extension))
                                    {
                                        if (iNTMAP.Source_File_Extension.ToUpper() == "JSON")
                                        {
                                            if ((Convert.ToString(dRow["TAGS_WITHOUT_BRACKETS"].ToString())).StartsWith("[{") || (Convert.ToString(dRow["TAGS_WITHOUT_BRACKETS"].ToString())).StartsWith("JSONARRAY:"))
                                            {
                                                dRow["Tags_DataType"] = "JSONARRAY";
                                                dRow.AcceptChanges();
                                            }
                                            else
                                                GetUdfDateTag(ref dRow, arrSplitTag);
                                        }
                                        else
                                            GetUdfDateTag(ref dRow, arrSplitTag);
                                    }
                                    else
                                        GetUdfDateTag(ref dRow, arrSplitTag);
                                }
                                else
                                    GetUdfDateTag(ref dRow, arrSplitTag);


                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                    finally
                    {
                        iCounter = iCounter + 1;
                    }


                }
                // Member extraction runs only after the whole table has been classified; the rows
                // it appends already carry a type and are not classified again.
                GetDbTagsFromUdfTags(ref dtTags_Info);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Expands IF, UPPER and FORMULA expressions while walking a copy of the table, because
        /// appending rows while enumerating the live collection throws. DATE is not expanded here.
        /// </summary>
        private void GetDbTagsFromUdfTags(ref DataTable dtTags_Info)
        {
            string[] arrSplitTag = null;
            try
            {
                foreach (DataRow dr in dtTags_Info.Copy().Rows)
                {
                    arrSplitTag = dr["TAGS_WITHOUT_BRACKETS"].ToString().Split(':');
                    if (arrSplitTag.Length > 0)
                    {
                        switch (arrSplitTag[0].ToUpper())
                        {
                            case "IF":
                            case "UPPER":
                            case "FORMULA":
                                // The upper-cased keyword is passed so the new rows can be typed
                                // IFMEMBER, UPPERMEMBER or FORMULAMEMBER.
                                SeperateDbTagsFromFormulaTags(dr["TAGS_WITHOUT_BRACKETS"].ToString(), arrSplitTag[0].ToUpper(), ref dtTags_Info);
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
        /// Unlike the two-argument overload, the appended rows carry TAGS in angle brackets, such
        /// as "&lt;DEAL_AMT&gt;", and a type made of the keyword plus "MEMBER". AcceptChanges is
        /// not called, so these rows stay in the Added state.
        /// </summary>
        private void SeperateDbTagsFromFormulaTags(string formulaTag, string tagType, ref DataTable dtTags_Info)
        {
            DataRow dr = null;
            List<string> lstTags = new List<string>();
            try
            {
                lstTags = GetDbTagsFromUdfTag(formulaTag, "TAG");

                if (lstTags != null)
                {
                    foreach (var tag in lstTags)
                    {
                        dr = dtTags_Info.NewRow();
                        dr["TAGS"] = "<" + tag + ">";
                        dr["TAGS_WITHOUT_BRACKETS"] = tag;
                        dr["Tags_DataType"] = tagType + "MEMBER";
                        dtTags_Info.Rows.Add(dr);
                    }

                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Handles rows whose first part matched none of the switch keywords, testing prefixes of
        /// the upper-cased name and writing to the columns at positions 2 and 4 by index. The
        /// checks run in order and the first match wins; a name that matches none of them is left
        /// untyped.
        /// </summary>
        private void GetUdfDateTag(ref DataRow dateTagRow, string[] tagArr)
        {
            try
            {
                if (dateTagRow != null)
                {
                    if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("SERVERDATE")
                    || dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("CLIENTDATE")
                    || dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("SERVER_DATE")
                    || dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("CLIENT_DATE"))
                    {
                        // For "SERVERDATE:dd-MM-yyyy" the row gets "SYSTEM_DATE", and "dd-MM-yyyy"
                        // goes to index 4. GetUdfTagsSql later selects rows with TAGS_DATATYPE =
                        // 'SYSTEM_DATE' for the UDF format lookup.
                        dateTagRow[2] = "SYSTEM_DATE";
                        if (tagArr.Length > 1)
                            dateTagRow[4] = tagArr[1];
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("DATE"))
                    {
                        // Reached for names that start with DATE but whose first ':' part is not
                        // exactly DATE, such as "DATEVAL:X:Y". Index 4 then takes the third part,
                        // and a three-part TAGS value supplies TAG_FORMATTING_VALUE.
                        dateTagRow[2] = "DATE";
                        if (tagArr.Length > 1)
                        {
                            dateTagRow[4] = tagArr[2];
                            if (dateTagRow["TAGS"].ToString().Split(':').Length == 3)
                            {
                                dateTagRow["TAG_FORMATTING_VALUE"] = (dateTagRow["TAGS"].ToString()).Split(':')[2];
                            }
                        }
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("GUID") || dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("CFUNCTION"))
                    {
                        //Generate Unique Id for all template request - START
                        dateTagRow[2] = "UNIQUEID";
                        dateTagRow.AcceptChanges();
                        //Generate Unique Id for all template request - END 
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("FORMATSTRING"))
                    {
                        dateTagRow[2] = "FORMATSTRING";
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("SEQUENCE_NUMBER"))
                    {
                        // SEQUENCE_NUMBER is stored as the type INTERFACELATESTSEQUENCENUMBER, and
                        // the INTMAP_SETUP prefix below is stored as INTMAP_SETTINGS, so the
                        // stored type does not always equal the prefix.
                        dateTagRow[2] = "INTERFACELATESTSEQUENCENUMBER";
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("CUSTOME_FUNCTION"))
                    {
                        dateTagRow[2] = "CUSTOME_FUNCTION";
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("INTMAP_SETUP"))
                    {
                        dateTagRow[2] = "INTMAP_SETTINGS";
                        dateTagRow.AcceptChanges();
                    }
                    else if (dateTagRow["Tags_WithOut_Brackets"].ToString().ToUpper().StartsWith("SUBTEMPLATE"))
                    {
                        dateTagRow[2] = "SUBTEMPLATE";
                        dateTagRow.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ToTable(true) builds a new table with rows that are distinct across all columns, so two
        /// rows that differ only in type or formatting value both survive. The new table replaces
        /// the caller's reference through ref.
        /// </summary>
        private void RemoveDuplicateTags(ref DataTable dtTags_Info)
        {
            try
            {
                dtTags_Info = dtTags_Info.DefaultView.ToTable(true);
            }
            catch (Exception ex)
            {
                throw new Exception("Error Removing Duplicate Tags " + ex.ToString());
            }
        }

        /// <summary>
        /// Collects the untyped names and those with unknown types, then queries their column
        /// information. Only when UseDbToExtractDealData is true are the types copied onto the rows
        /// and the SYSTEM_DATE formats resolved; with the flag false, the method returns after the
        /// query without changing the table.
        /// </summary>
        private void GetTagDatatypeFromDb(ref DataTable dtTags_Info)
        {
            string commaSeperatedTags = string.Empty;
            DataTable dtTagInfo = null;
            DatabaseClass.DB_Common_Function objDB = null;
            try
            {
                commaSeperatedTags = GetCommaSeperatedTags(ref dtTags_Info);
                // An empty list means every row's type is already in the prefix list, and the
                // database is not queried.
                if (commaSeperatedTags.Length > 0)
                {
                    objDB = new DatabaseClass.DB_Common_Function(oLogger);
                    dtTagInfo = objDB.DB_GetTagInfoFromDbQuery(commaSeperatedTags);
                    if (oRequestParam.UseDbToExtractDealData == true)
                    {
                        if (dtTagInfo.Rows.Count > 0)
                        {
                            InsertTagDataTypeInTagInfoDt(dtTags_Info, ref dtTagInfo);
                        }
                        else
                        {
                            // With the flag set, an empty query result is an error even though the
                            // table holds tags.
                            throw new Exception("Tags Not found in template document");
                        }
                        GetUdfTagsDataType(ref dtTags_Info);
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
                
                    objDB = null;
                
            }
        }
        /// <summary>
        /// Queries the UDF definitions of the SYSTEM_DATE names and copies each returned
        /// DUT_TAG_FORMAT onto the matching rows; with no SYSTEM_DATE rows, nothing is queried. The
        /// list is built once for the test and again for the query, and both calls read the same
        /// table and give the same string.
        /// </summary>
        private void GetUdfTagsDataType(ref DataTable dtTags_Info)
        {
            DataTable dtTagInfo = null;
            DatabaseClass.DB_Common_Function objDB = null;
            try
            {
                if (GetUdfTagsSql(ref dtTags_Info).Length > 0)
                {
                    objDB = new DatabaseClass.DB_Common_Function(oLogger);
                    dtTagInfo = objDB.DB_GetUDFTagsInfoFromDbQuery(GetUdfTagsSql(ref dtTags_Info));
                    if (dtTagInfo.Rows.Count > 0)
                    {
                        UpdateUdfFormattingValues(dtTags_Info, ref dtTagInfo);
                    }
                }
                return;

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (objDB != null)
                {
                    objDB = null;
                }
            }
        }

        /// <summary>
        /// Compares names case-insensitively against DUT_TAG_VALUE, replacing any precision set
        /// earlier. If several returned rows match one tag, the format of the last one is kept.
        /// </summary>
        private void UpdateUdfFormattingValues(DataTable dtTags_Info, ref DataTable udfTagInfo)
        {
            try
            {
                foreach (DataRow drTags in dtTags_Info.Rows)
                {
                    foreach (DataRow drUdfTagTagInfo in udfTagInfo.Rows)
                    {
                        if (Convert.ToString(drTags["TAGS_WITHOUT_BRACKETS"]).ToString().ToUpper() == (Convert.ToString(drUdfTagTagInfo["DUT_TAG_VALUE"])).ToString().ToUpper())
                        {
                            drTags["TAG_FORMATTING_VALUE"] = drUdfTagTagInfo["DUT_TAG_FORMAT"];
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
        /// For two SYSTEM_DATE rows A and B, the result is QuotedString(A) + "," + QuotedString(B);
        /// the trailing comma is removed through LastIndexOf, and no matching rows give an empty
        /// string.
        /// </summary>
        private string GetUdfTagsSql(ref DataTable dtTags_Info)
        {
            string tagsSql = string.Empty;
            DataRow[] drSelectedRows = null;
            try
            {
                drSelectedRows = dtTags_Info.Select("TAGS_DATATYPE='SYSTEM_DATE'");
                for (int i = 0; i <= drSelectedRows.Length - 1; i++)
                {
                    tagsSql = tagsSql + Core_String.QuotedString(drSelectedRows[i]["Tags_without_Brackets"].ToString()) + ",";
                }
                if (tagsSql.Length > 0)
                {
                    tagsSql = tagsSql.Remove(tagsSql.ToString().LastIndexOf(","), 1);
                }
                return tagsSql;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// For each tag, the first returned row whose COLUMN_NAME equals the name sets
        /// TAGS_DATATYPE from DTI_DATA_TYPE and TAG_FORMATTING_VALUE from DTI_PRECISION, replacing
        /// earlier values such as a DATE format. Tags with no matching row keep their values.
        /// </summary>
        private void InsertTagDataTypeInTagInfoDt(DataTable dtTags_Info, ref DataTable tagInfo)
        {
            string sDataType = string.Empty;
            try
            {
                DataRow[] drSelectedRows;
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    drSelectedRows = tagInfo.Select("COLUMN_NAME = '" + dr["TAGS_WITHOUT_BRACKETS"].ToString() + "'");
                    if (drSelectedRows != null)
                    {
                        if (drSelectedRows.Length > 0)
                        {
                            dr["TAGS_DATATYPE"] = drSelectedRows[0]["DTI_DATA_TYPE"].ToString();
                            dr["TAG_FORMATTING_VALUE"] = drSelectedRows[0]["DTI_PRECISION"].ToString();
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
        /// Builds an unquoted list of the trimmed names whose TAGS_DATATYPE is not in
        /// CommonMethod.GetTagPrefixList(), such as "DEAL_AMT,FEE_RATE". An empty table, or one
        /// where every type is in the prefix list, gives "".
        /// </summary>
        private string GetCommaSeperatedTags(ref DataTable dtTags_Info)
        {
            string rtnVal = null;
            string seperatedTags = string.Empty;
            string queryTag = string.Empty;
            CommonMethod objCommonMethod = new CommonMethod();
            List<string> TagPrefixList = new List<string>();
            try
            {
                if (TagPrefixList == null || TagPrefixList.Count == 0)
                {
                    TagPrefixList = objCommonMethod.GetTagPrefixList();
                }
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    // Rows with an empty type are included unless the prefix list contains the
                    // empty string.
                    if (!TagPrefixList.Contains(Convert.ToString(dr["TAGS_DATATYPE"])))
                    {
                        queryTag = Convert.ToString(dr["TAGS_WITHOUT_BRACKETS"]);
                        seperatedTags = seperatedTags + queryTag.Trim() + ",";
                    }
                }
                if (seperatedTags.Length > 0)
                {
                    seperatedTags = seperatedTags.TrimEnd(',');
                }
                rtnVal = seperatedTags.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return rtnVal;
        }

        /// <summary>
        /// Writes only a debug line naming the template source, either the database field or the
        /// file path, and only when CONFIG_FILEGENDETAILSLOG is "Y" in any case. A config fetched
        /// here is used for this call only.
        /// </summary>
        private void WriteAllTagsinLogFile(DataContracts.Config_Data oConfig_Data, DataContracts.InterfaceParams oInterfaceParams, DataTable dtTags_Info, DataContracts.INTMAP_Settings I_Intmap_Settings)
        {
            ConfigData objConfigData = new ConfigData(oLogger);
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                if (oConfig_Data == null)
                {
                    oConfig_Data = objConfigData.Get_Config_Data(oInterfaceParams);
                }
                if (!string.IsNullOrWhiteSpace  (oConfig_Data.CONFIG_FILEGENDETAILSLOG)  &&  oConfig_Data.CONFIG_FILEGENDETAILSLOG.ToUpper() == "Y")
                {
                    if (I_Intmap_Settings.Use_Db_Template == "Y")
                        oLogger.LogDebugMessage("Tags read from document - Database field. ");
                    else
                        oLogger.LogDebugMessage("Tags read from document - " + I_Intmap_Settings.Source_File_Path);
                }
                return;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while Writing Tags in Log File " + ex.ToString());
                throw (ex);
            }
            finally
            {
                objConfigData = null;
                oLogger.WriteMethodEndDebugSymbol();
            }


        }

        /// <summary>
        /// Convert.ToString turns null or DBNull into an empty string, and the result is then
        /// trimmed of surrounding whitespace.
        /// </summary>
        internal string GetFormattedString(object stringvalue, bool upperFlag = false)
        {
            try
            {
                return Convert.ToString(stringvalue).Trim();
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Adds one row per bracketed match, in document order and without removing duplicates.
        /// When the extension contains JSON, a match starting with "[{" keeps its brackets in
        /// TAGS_WITHOUT_BRACKETS, which GetUdfTagDataType later recognizes as JSONARRAY. Every
        /// other match loses all '[' and ']', is trimmed, and is cut at the first '$'.
        /// </summary>
        internal void GetTagInfoFromTemplateContent(String sourceFilePath, string sourceContent, string fileExtension, ref DataTable dtTags_Info)
        {
            try
            {
                DataRow dR;
                MatchCollection mc = Regex.Matches(sourceContent, RegularExpressionPattern, RegexOptions.Multiline);
                
                foreach (Match m in mc)
                {
                    foreach (Capture cap in m.Captures)
                    {
                        if (!string.IsNullOrWhiteSpace(fileExtension) && fileExtension.ToUpper().Contains("JSON") && cap.Value.StartsWith("[{"))
                        {
                            dR = dtTags_Info.NewRow();
                            dR["TAGS"] = cap.Value.Trim();
                            dR["TAGS_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(cap.Value);
                            dtTags_Info.Rows.Add(dR);
                        }
                        else
                        {
                            dR = dtTags_Info.NewRow();
                            dR["TAGS"] = cap.Value.Trim();
                            dR["TAGS_WITHOUT_BRACKETS"] = CheckifSameTagwithDiffFormat(cap.Value.Replace("[", "").Replace("]", "").Trim());
                            dtTags_Info.Rows.Add(dR);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the full exception text before being rethrown.
                oLogger.LogErrorMessage("Error while reading template content : " + ex.ToString());
                throw (ex);
            }
        }
    }
}
