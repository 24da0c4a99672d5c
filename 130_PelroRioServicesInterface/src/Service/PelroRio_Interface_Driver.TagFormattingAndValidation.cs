/*
 * Formats the tag rows of dtTags_Info by datatype and per-row formatting value, checks a record's
 * mandatory fields, builds output file names, reads and writes template files, and turns an API
 * response into an async response object. FormatDbTagValues is the entry point for tag formatting:
 * it normalizes datatype and formatting columns first, then routes each row with a value to the
 * date, numeric, upper-case or custom-format helpers, which write back into the same row and
 * commit it with AcceptChanges. Shared class state ties these together: dtTags_Info, oConfig_Data,
 * oInterfaceParams, STP_Deal_No, CcyRoundingValues and the oLogger field. The file helpers and the
 * API consumer catch their own errors and report failure through their return value instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.DataContracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PelroRio.SVCLib.Core.Com;
using System.Net.Http;
using System.Xml;
using System.Data.SqlClient;
using System.Net.Mail;
using Microsoft.VisualBasic;

namespace PelroRio.Services.Interface.Service
{
    public partial class PelroRio_Interface_Driver : IPelroRio_Interface_Driver
    {
        #region "PelroRio - STP  Configuration : Import "

        /// <summary>
        /// Rewrites Tag_Value in place as a date string, using the row's own format when it has one
        /// and the configured master date format otherwise; any conversion error is logged with the
        /// raw value and rethrown to the caller.
        /// </summary>
        private void FormatDateTag(ref DataRow tagRow)
        {
            try
            {
                // The master format applies only when a value is present and no per-row format is
                // set; every other case, including a per-row format, falls to the else branch.
                if (tagRow["Tag_Value"] != DBNull.Value && string.IsNullOrEmpty(Convert.ToString(tagRow["TAG_FORMATTING_VALUE"])))
                {
                    tagRow["Tag_Value"] = Microsoft.VisualBasic.Strings.Format(Convert.ToDateTime(tagRow["Tag_Value"]), oConfig_Data.CONFIG_MASTER_DATE_FORMAT);
                }
                else
                {
                    // The per-row format string goes to the VB Format function, so a value of
                    // "dd/MM/yyyy" produces text such as 05/03/2021-style output from the parsed
                    // date.
                    tagRow["Tag_Value"] = Microsoft.VisualBasic.Strings.Format(Convert.ToDateTime(tagRow["Tag_Value"]), Convert.ToString(tagRow["TAG_FORMATTING_VALUE"]));
                }
                // Committing marks the row Unchanged so later AcceptChanges or change tracking on
                // dtTags_Info does not see this edit as pending.
                tagRow.AcceptChanges();
            }
            catch (Exception ex)
            {
                // The raw tag value is included so the failing row can be found in the log before
                // the exception goes back up to FormatDbTagValues.
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while evaluating date tag - " + tagRow["Tag_Value"]?.ToString() + @"\N" + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Walks every tag row and formats its value by datatype: date types get date formatting,
        /// numeric types get numeric formatting, and text or other types are formatted only when a
        /// non-zero formatting value is present.
        /// </summary>
        private void FormatDbTagValues()
        {
            int datarowCounter = 0;
            try
            {
                // Normalizes TAGS_DATATYPE and TAG_FORMATTING_VALUE on every row first, so the
                // switch and the formatting checks below compare cleaned values.
                FormatTagInfoDatatable();
                DataTable dtFormatInfoTags = new DataTable();
                DataRow drcur;
                #region "Date Tag Formatting"

                // The snapshot copy serves only as a loop counter; all reads and writes use the
                // live row at the same index, so the edits land in dtTags_Info itself.
                foreach (DataRow dr in dtTags_Info.Copy().Rows)
                {
                    // datarowCounter is advanced at the end of every pass, including rows skipped
                    // for having no value, so it stays aligned with the copy being enumerated.
                    drcur = dtTags_Info.Rows[datarowCounter];
                    // Rows whose value formats to an empty string are left untouched and not
                    // routed anywhere.
                    if (!string.IsNullOrEmpty(GetFormattedString(drcur["TAG_VALUE"], false)))
                    {
                        // DataRow column lookup falls back to a case-insensitive match, so
                        // "Tags_Datatype" and "TAGS_DATATYPE" address the same column here.
                        drcur["TAGS_DATATYPE"] = GetFormattedString(drcur["Tags_Datatype"], false);
                        switch (drcur["TAGS_DATATYPE"].ToString().ToUpper())
                        {
                            case "DATE":
                            case "SMALLDATETIME":
                            case "DATETIME":
                                FormatDateTag(ref drcur);
                                break;
                            case "FLOAT":
                            case "NUMERIC":
                            case "DECIMAL":
                                FormatNumericTag(ref drcur);
                                break;
                            case "VARCHAR":
                            case "NVARCHAR":
                            case "TEXT":
                                // Text tags named like "[DATE:...:format]" carry their own date
                                // format in the tag name; it is used only when the row has no
                                // explicit formatting value.
                                if (drcur["TAGS"].ToString().Contains("[DATE:") && string.IsNullOrWhiteSpace(Convert.ToString(drcur["Tag_formatting_value"])))
                                {
                                    // The third colon-separated part becomes the format, for
                                    // example "[DATE:TRADE:dd/MM/yyyy]" splits into "[DATE",
                                    // "TRADE" and "dd/MM/yyyy]", giving "dd/MM/yyyy" once the
                                    // bracket is removed.
                                    drcur["Tag_formatting_value"] = drcur["TAGS"].ToString().Split(':')[2].Replace("]", "");
                                }

                                // A formatting value of "0" is treated the same as none, so such
                                // rows keep their text unchanged.
                                if (!string.IsNullOrEmpty(GetFormattedString(drcur["Tag_formatting_value"], false)) && GetFormattedString(drcur["Tag_formatting_value"], false) != "0")
                                {
                                    FormattagAsperUserChoice(ref drcur);
                                }
                                break;
                            default:
                                // Datatypes not listed above follow the same rule as text: they
                                // are formatted only for a non-empty, non-zero formatting value.
                                if (!string.IsNullOrEmpty(GetFormattedString(drcur["Tag_formatting_value"], false)) && GetFormattedString(drcur["Tag_formatting_value"], false) != "0")
                                {
                                    FormattagAsperUserChoice(ref drcur);
                                }

                                break;
                        }
                    }
                    // The outer catch only rethrows, so a failure on one row stops formatting of
                    // all remaining rows.
                    datarowCounter++;
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Cleans the datatype and formatting columns of every row through GetFormattedString,
        /// passing true for the datatype and false for the formatting value.
        /// </summary>
        private void FormatTagInfoDatatable()
        {
            try
            {
                foreach (DataRow dr in dtTags_Info.Rows)
                {
                    // Results are written back into the same columns, so this pass changes
                    // dtTags_Info before any formatting decision is made.
                    dr["TAGS_DATATYPE"] = GetFormattedString(dr["TAGS_DATATYPE"], true);
                    dr["TAG_FORMATTING_VALUE"] = GetFormattedString(dr["Tag_formatting_value"], false);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Applies the row's formatting value: "UPPER" upper-cases the value, any non-numeric text
        /// is used as a date format, and a numeric value selects numeric formatting.
        /// </summary>
        private void FormattagAsperUserChoice(ref DataRow tagrow)
        {
            try
            {
                if (tagrow["TAG_VALUE"] != DBNull.Value)
                {
                    // The comparison is exact and case-sensitive, so only "UPPER" reaches the
                    // upper-case helper; "upper" would be taken as a date format instead.
                    if (tagrow["TAG_FORMATTING_VALUE"].ToString() == "UPPER")
                    {
                        FormatToUpperCase(ref tagrow);
                    }
                    else if (!Information.IsNumeric(tagrow["TAG_FORMATTING_VALUE"]))
                    {
                        // The unformatted value is kept in TAG_VALUE_WITHOUT_FORMATTING before
                        // TAG_VALUE is replaced, so the original stays available after formatting.
                        tagrow["TAG_VALUE_WITHOUT_FORMATTING"] = tagrow["TAG_VALUE"];
                        tagrow["TAG_VALUE"] = Microsoft.VisualBasic.Strings.Format(Convert.ToDateTime(tagrow["TAG_VALUE"]), Convert.ToString(tagrow["TAG_FORMATTING_VALUE"]));
                        tagrow.AcceptChanges();
                    }
                    else if (Information.IsNumeric(tagrow["TAG_FORMATTING_VALUE"]))
                    {
                        // A numeric formatting value, such as "2", is handed on to the row-based
                        // numeric formatter.
                        FormatNumericTag(ref tagrow);
                    }
                }

                // Rows with a null value skip every branch but are still committed here.
                tagrow.AcceptChanges();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the whole-number part of a numeric string: it drops everything from the first
        /// dot, strips commas, and formats the rest with FileGenNumberFormat.
        /// </summary>
        private object GetFormattedIntegerPart(string tagToFormat)
        {
            try
            {
                // Mid and InStr are 1-based: for "1,234.56" InStr finds the dot at 6, so Mid keeps
                // the first 5 characters, "1,234".
                if (tagToFormat.Contains("."))
                    tagToFormat = Strings.Mid(tagToFormat, 1, Strings.InStr(tagToFormat, ".", CompareMethod.Binary) - 1);

                // Removing every comma turns "1,234" into "1234" so it can be parsed as a double.
                tagToFormat = Strings.Replace(tagToFormat, ",", "", 1, -1, CompareMethod.Binary);

                // An empty result, for example from ".5", and a bare "0" are returned as they are
                // instead of going through the number format.
                if (!string.IsNullOrEmpty(tagToFormat) && tagToFormat != "0")
                {
                    return Strings.Format(Convert.ToDouble(tagToFormat), FileGenNumberFormat);
                }
                else
                {
                    return tagToFormat;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the fractional part including its dot, cut or padded to exactly roundingValue
        /// digits; a zero roundingValue yields an empty string.
        /// </summary>
        private object GetFormattedFractionalPart(string tagToFormat, int roundingValue)
        {
            try
            {
                if (tagToFormat.Contains(".") && roundingValue != 0)
                {
                    // Digits past the requested count are cut, not rounded: "12.3456" with 2 gives
                    // ".34", while "12.3" with 2 takes ".3" and pads it to ".30".
                    return Strings.Mid(Strings.Trim(tagToFormat), Strings.InStr(Strings.Trim(tagToFormat), ".", CompareMethod.Binary), (roundingValue + 1)).PadRight(roundingValue + 1, '0');
                }
                else if (roundingValue != 0)
                {
                    // A value with no dot still gets a full fraction of zeros, for example ".00"
                    // when roundingValue is 2.
                    return "." + Strings.StrDup(roundingValue, "0");
                }
                else
                {
                    return "";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Looks up the rounding digits for a key in CcyRoundingValues; with no match, a numeric
        /// key is returned as its own rounding and any other key yields "0".
        /// </summary>
        private string GetCurrencyRounding(string ccy)
        {
            DataRow[] rounding = null;
            try
            {
                // Single quotes are doubled so a key containing one does not break the DataTable
                // filter expression.
                rounding = CcyRoundingValues.Select("CURRENCY='" + (ccy ?? string.Empty).Replace("'", "''") + "'");
                if (rounding.Length > 0)
                {
                    return rounding[0]["ROUNDING"].ToString();
                }
                else
                {
                    // Example fallback: "USD" with no matching row returns "0", while "3" with no
                    // matching row returns "3".
                    if (!Information.IsNumeric(ccy))
                    {
                        return "0";
                    }
                    else
                    {
                        return ccy;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Replaces CcyRoundingValues with a new empty table holding string columns Currency and
        /// Rounding, which GetCurrencyRounding later queries.
        /// </summary>
        private void InsertCcyRoundingInDatatable()
        {
            try
            {
                // Any rows from a previous table are dropped, so lookups find nothing until rows
                // are added again.
                CcyRoundingValues = new DataTable();
                var withBlock = CcyRoundingValues;
                withBlock.Columns.Add("Currency");
                withBlock.Columns.Add("Rounding");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Handles the RATE, ALT and DEP formatting choices by applying numeric formatting with a
        /// rounding looked up from that choice, and returns whether it handled the row.
        /// </summary>
        private bool CheckIfFormattingOnCurrency(ref DataRow tagRow)
        {
            try
            {
                // The choice is upper-cased, so "rate" and "Rate" are treated the same as "RATE".
                string userchoice = Convert.ToString(tagRow["TAG_FORMATTING_VALUE"]).ToUpper();
                if (userchoice == "RATE" || userchoice == "ALT" | userchoice == "DEP")
                {
                    {
                        // The rounding key is the formatting choice itself, for example "RATE";
                        // with no RATE row in CcyRoundingValues it becomes "0", which passes
                        // through Convert.ToInt32 and comes back as "0".
                        tagRow["Tag_Value"] = FormatNumericTag(Convert.ToString(tagRow["TAG_VALUE"]),
                                                          (Convert.ToString(Convert.ToInt32(GetCurrencyRounding(Convert.ToString(tagRow["TAG_FORMATTING_VALUE"].ToString().ToUpper()))))));
                        tagRow.AcceptChanges();
                    }
                    // True tells the caller the value was formatted here; any other choice returns
                    // false and leaves the row unchanged.
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion


        #region "Initializations"

        /// <summary>
        /// Resets the per-deal fields to empty strings and fresh objects so that nothing from a
        /// previous deal carries into the next export.
        /// </summary>
        private void InitializeDealsExportVariable()
        {
            STP_Deal_No = "";
            OrderID = "";
            QuoteRequestId = "";
            Option_ID = "";
            Leg_Deal_No = "";
            TargetFileContent = "";

            oIntMap_Settings = new INTMAP_Settings();
            dtTags_Info = new DataTable();

            FunctionDtSet = new DataSet("FunctionDtSet");
            SpDataSet = new DataSet("SpDataSet");
            ViewDtSet = new DataSet("ViewDtSet");
            UniqueMessageRef_ID = "";
        }

        #endregion

        #region " STP Validation "

        /// <summary>
        /// Checks that every field flagged "Y" in the comma-separated validation list has a
        /// non-empty value in the pipe-separated details list, logging each missing field by its
        /// header name.
        /// </summary>
        private bool ValidateRecordMandatoryValues(string header,  string details,  string validation)
        {
            List<string> lstheaderfields = new List<string>();
            List<string> lstdetailsfields = new List<string>();
            List<string> lstvalidationfields = new List<string>();
            char[] auditfielddelimiter = ",".ToCharArray();
            char[] auditrowdelimiter = "|".ToCharArray();
            char[] validationrowdelimiter = ",".ToCharArray();
            int Counter = 0;
            bool ValidationFlag = false;
            try
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "'  Validation process start.");
                // Header and validation lists are split on commas while details are split on
                // pipes, so a detail value may itself contain a comma.
                lstheaderfields = header.Split(auditfielddelimiter).ToList();
                lstdetailsfields = details.ToString().Split(auditrowdelimiter).ToList();
                lstvalidationfields = validation.Split(validationrowdelimiter).ToList();

                // This exception is caught by the method's own catch block, so the caller receives
                // false rather than an exception.
                if (lstheaderfields.Count != lstdetailsfields.Count && lstheaderfields.Count != lstvalidationfields.Count)
                {
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Deal no '" + STP_Deal_No + "'  header field and detail field , validation field size not matched .");
                    ValidationFlag = false;
                    throw new Exception("Deal no '" + STP_Deal_No + "'  header field and detail field , validation field size not matched .");
                }
                else if (lstheaderfields.Count == lstdetailsfields.Count && lstheaderfields.Count == lstvalidationfields.Count)
                {
                    oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "'  header field and detail field , validation field size matched.");
                }
                
                // Example: header "A,B,C", details "x||z" and validation "Y,Y,N" flag B as
                // missing, so the method returns false.
                for (int DataCounter = 0; DataCounter < lstvalidationfields.Count; DataCounter++)
                {
                    // Only an exactly empty detail fails; a value of spaces counts as present, and
                    // the flag check accepts "y" as well as "Y".
                    if ((lstvalidationfields[DataCounter].ToUpper() == "Y" && Convert.ToString(lstdetailsfields[DataCounter]) == ""))
                    {
                        ValidationFlag = false;
                        Counter++;
                        oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Deal no '" + STP_Deal_No + "'  header field  '" + lstheaderfields[DataCounter] + "' is mandatory field.");
                    }
                }
                // The result is true only when no mandatory field was found empty.
                if (Counter > 0)
                {
                    ValidationFlag = false;
                }
                else
                {
                    ValidationFlag = true;
                }
                   
                return ValidationFlag;
             
            }
            catch (Exception ex)
            {
                // Any error, including an index past the end of a shorter details list, is logged
                // and reported as a failed validation instead of being rethrown.
                ValidationFlag = false;
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while validating mandatory field : Deal no '" + STP_Deal_No + "' .");
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Error_log, "Error while  " + ex.ToString());
                return ValidationFlag;
            }
            finally
            {
                oLogger.WriteLog(PelroRio.NDLib.Core.Com.Core_Log.LogType.Info_Log, "Deal no '" + STP_Deal_No + "'  Validation process End.");
            }
        }

        private bool GetConditionTypeValidation(DataRow dr,  string ConditionType,  string ConditionValue)
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetConditionTypeValidation " + ex.ToString());
                return false;
            }
        }


        #endregion

        #region "PelroRio_Interface_Driver"

        #region "Get Target File Name"
        /// <summary>
        /// Builds the output file name from mapping fields, the deal number, a date and the current
        /// time, with a layout chosen by document generation type and interface type.
        /// </summary>
        internal string Get_Target_FileName(INTMAP_Settings oIntMap)
        {
            string strFileName = String.Empty;

            DateTime oCurrentDate = new DateTime();

            // The date part uses the business date when the timezone flag is "Y"; the HHmmss time
            // part always comes from the local clock.
            if (oConfig_Data.CONFIG_ENABLETIMEZONE == "Y")
            {
                oCurrentDate = Convert.ToDateTime(oInterfaceParams.BusinessDate);
            }
            else
            {
                oCurrentDate = DateTime.Now;
            }

            // Type "N" names include the event code and, for most interface types, the deal
            // number; other types use the template code from oInterfaceParams instead.
            if (oInterfaceParams.Documnet_Generation_Type == "N")
            {
                switch (oInterfaceParams.InterfaceType.ToUpper())
                {
                    case "T24":
                        {
                            if (oIntMap.Local_File_Name.Trim() != "")
                            {
                                // A local file name gives names like "ABC_" followed by yyyyMMdd
                                // and HHmmss joined with no separator, then the extension.
                                strFileName = oIntMap.Local_File_Name.ToUpper() + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            }
                            else
                            {
                                // Without a local name the pattern is
                                // product_template_event_deal_ddMMyyyy_HHmmss.extension, with the
                                // date in day-first order.
                                strFileName = oIntMap.Product_Code + "_" + oIntMap.Template_Code + "_" + oIntMap.Event_Code + "_" + STP_Deal_No + "_" + oCurrentDate.ToString("ddMMyyyy") + "_" + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            }

                            break;
                        }
                    case "INSTRUMENT":
                        {
                            if (oIntMap_Settings.Local_File_Name.Trim() != "")
                            {
                                strFileName = oIntMap.Local_File_Name.ToUpper() + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            }
                            else
                            {
                                strFileName = oIntMap.Product_Code + "_" + oIntMap.Template_Code + "_" + oIntMap.Event_Code + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            }
                            break;
                        }
                    case "MUREX":
                        {
                            strFileName = oIntMap.Product_Code + "_" + oIntMap.Template_Code + "_" + oIntMap.Event_Code + "_" + STP_Deal_No + "_" + oCurrentDate.ToString("ddMMyyyy") + "_" + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            break;
                        }
                    default:
                        {
                            strFileName = oIntMap.Product_Code + "_" + oIntMap.Template_Code + "_" + oIntMap.Event_Code + "_" + STP_Deal_No + "_" + oCurrentDate.ToString("ddMMyyyy") + "_" + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            break;
                        }
                }
            }
            else
            {
                // In this branch every name uses yyyyMMdd directly followed by HHmmss and leaves
                // out the deal number and event code.
                switch (oInterfaceParams.InterfaceType.ToUpper())
                {
                    case "T24":
                        {
                            if (oIntMap.Local_File_Name != "")
                            {
                                strFileName = oIntMap.Local_File_Name.ToUpper() + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            }
                            else
                            {
                                // The template code here comes from oInterfaceParams rather than
                                // the mapping object.
                                strFileName = oIntMap.Product_Code + "_" + oInterfaceParams.Template_Code + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            }

                            break;
                        }
                    case "INSTRUMENT":
                        {
                            if (oIntMap.Local_File_Name != "")
                            {
                                strFileName = oIntMap.Local_File_Name.ToUpper() + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            }
                            else
                            {
                                strFileName = oIntMap.Product_Code + "_" + oInterfaceParams.Template_Code + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            }
                            break;
                        }
                    case "MUREX":
                        {
                            strFileName = oIntMap.Product_Code + "_" + oInterfaceParams.Template_Code + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            break;
                        }
                    default:
                        {
                            strFileName = oIntMap.Product_Code + "_" + oInterfaceParams.Template_Code + "_" + oCurrentDate.ToString("yyyyMMdd") + System.DateTime.Now.ToString("HHmmss") + "." + oIntMap.Output_File_Extension;
                            break;
                        }
                }
            }

            return strFileName;
        }

        #endregion

        #region "Sync Template Contents to Path"
        /// <summary>
        /// Writes template content to a path, creating the directory if needed and first copying an
        /// existing file to a timestamped backup; errors are logged and reported as false.
        /// </summary>
        public bool SyncTemplateContentOnSTP(string SourceFilePath, string SourceFileContent, string LoginID)
        {
            bool returnValue = false;
            string BackupDirectory = string.Empty;
            string BackupFileName = string.Empty;

            try
            {
                // The logger is created only when none exists yet, so a logger set up earlier is
                // reused.
                if(object.ReferenceEquals(oLogger,null))
                {
                    oLogger = InitializeLogger("STP", LoginID);
                }
              
                oLogger.WriteMethodBeginDebugSymbol();

                if(string.IsNullOrWhiteSpace(SourceFilePath))
                {
                    oLogger.LogErrorMessage("Source file path should not be blank.");
                    throw new Exception("Source file path should not be blank.");
                }

                // The directory is taken from the path so it can be created and used as the backup
                // location.
                BackupDirectory = Path.GetDirectoryName(SourceFilePath);

                if(string.IsNullOrWhiteSpace(SourceFileContent))
                {
                    oLogger.LogErrorMessage("Source file content should not be blank.");
                    throw new Exception("Source file content should not be blank.");
                }

                // Missing folders are created before any write so that File.WriteAllText does not
                // fail on a new path.
                if(!Directory.Exists(BackupDirectory))
                {
                    oLogger.LogInformationMessage("Directory does not exist at " + BackupDirectory);
                    Directory.CreateDirectory(BackupDirectory);
                    oLogger.LogInformationMessage("Directory created at " + BackupDirectory);
                }

                // A new file is written straight away with no backup, since there is nothing to
                // preserve.
                if(!File.Exists(SourceFilePath))
                {
                    oLogger.LogInformationMessage("Source file does not exist at " + SourceFilePath);
                    File.WriteAllText(SourceFilePath, SourceFileContent);
                    oLogger.LogInformationMessage("Source file created at " + SourceFilePath);
                    returnValue = true;
                }
                else
                {
                    oLogger.LogInformationMessage("Source file present at " + SourceFilePath);

                    // The backup name keeps the original name and extension with "_BKP_" and a
                    // ddMMyyyyHHmmss stamp, so two saves in the same second produce the same name
                    // and File.Copy fails.
                    BackupFileName = BackupDirectory + @"\" + Path.GetFileNameWithoutExtension(SourceFilePath) + "_BKP_" + DateTime.Now.ToString("ddMMyyyyHHmmss") + Path.GetExtension(SourceFilePath);
                    File.Copy(SourceFilePath, BackupFileName);
                    oLogger.LogInformationMessage("Source file back up at " + BackupFileName);

                    File.WriteAllText(SourceFilePath, SourceFileContent);
                    oLogger.LogInformationMessage("Source file content updated sucessfully.");

                    returnValue = true;
                }

                return returnValue;
            }
            catch(Exception ex)
            {
                oLogger.LogErrorMessage("Error while updating template on STP server. " + ex.ToString());
                // Every failure, including blank input, ends here and returns false; the end
                // marker in finally is written on every path.
                return false;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Returns a template file's text, or an empty string when the file is missing or reading
        /// fails, so callers cannot tell a missing file from an empty one.
        /// </summary>
        public string ReadTemplateContentFromSTP(string SourceFilePath, string LoginID)
        {
            string returnValue = string.Empty;

            try
            {
                if (object.ReferenceEquals(oLogger, null))
                {
                    oLogger = InitializeLogger("STP", LoginID);
                }

                oLogger.WriteMethodBeginDebugSymbol();

                if (string.IsNullOrWhiteSpace(SourceFilePath))
                {
                    oLogger.LogErrorMessage("Source file path should not be blank.");
                    throw new Exception("Source file path should not be blank.");
                }

                // A missing file is logged as information and returns an empty string instead of
                // raising an error.
                if (!File.Exists(SourceFilePath))
                {
                    oLogger.LogInformationMessage("Source file does not exist at " + SourceFilePath);

                    returnValue = "";
                    return returnValue;
                }
                else
                {
                    oLogger.LogInformationMessage("Source file present at " + SourceFilePath);
                    returnValue = File.ReadAllText(SourceFilePath);
                    // The full template text is written to the debug log on every successful read.
                    oLogger.LogDebugMessage("Template Content : " + returnValue);
                    return returnValue;
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while updating template on STP server. " + ex.ToString());
                return "";
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion


        #region  "PelroRio API Response consumer"
        /// <summary>
        /// Handles an API response: it creates an event-driven logger, builds import interface
        /// parameters from the request, loads the mapping setup, lets the response handler process
        /// the content, and maps the handler's result to a SUCCESS or FAILED response object.
        /// </summary>
        public PelroRioAsyncResponseDTO FinIQAPIResponseConsumer(PelroRioAsyncRequestDTO requestDTO)
        {
            FinIQSTPLogger oLogger1 = null;
            INTMAP_Settings intmapsetting = new INTMAP_Settings();
            PelroRioAsyncResponseDTO oNotificationRequest = new PelroRioAsyncResponseDTO();

            try
            {
                oLogger1 = new FinIQSTPLogger();
                // This replaces the shared oLogger field, so later calls on this instance log
                // through the event-driven logger created here.
                oLogger = oLogger1.GetEventDrivenLogger(requestDTO.ProductCode, "API", requestDTO.TemplateCode, requestDTO.LoginID, requestDTO.RequestId, "EVENT_DRIVEN", "", "Y", "API");


                // Most settings are fixed defaults for API-driven processing; only the entity,
                // product, template, event, login and UCP fields come from the request.
                oInterfaceParams = new InterfaceParams()
                {
                    App_UID = requestDTO.LoginID,
                    AutoSTPFlag = "Y",
                    BusinessDate = Get_Business_Date(Convert.ToInt32(requestDTO.EntityId)),
                    CCSID = "",
                    CSVMappedEntityIDs = requestDTO.EntityId,
                    Cutofftime = "",
                    Deal_No = new List<string>(),
                    Documnet_Generation_Type = "N",
                    EventBasedInterfaceYN = "N",
                    Event_Code = requestDTO.EventCode,
                    Export_Pending_Flag = "N",
                    Home_Entity_ID = Convert.ToInt32(requestDTO.EntityId),
                    InterfaceDealType = requestDTO.InterfaceDealType,
                    InterfaceType = "",
                    Interface_Method = "EVENT_DRIVEN",
                    Interval = "15",
                    IsAllEntityFlag = "N",
                    MessageType = "",
                    Product_Code = requestDTO.ProductCode,
                    Product_Type = "",
                    ResponseEventCode = "",
                    SCTRSCMode = "",
                    SCTRSCRetry = 3,
                    SCTRSCRetryExceeded = "N",
                    Template_Code = requestDTO.TemplateCode,
                    UCPButtonId = requestDTO.UCPButtonId,
                    UCPTemplateRef = requestDTO.UCPTemplateRef,
                    UCPTokenId = requestDTO.UCPTokenId,
                    UseCutOffTime = "N",
                    SourceApplicationMode = "API"
                };

                //populate the intmap setting 
                InterfaceTemplateEventMapping oInterfaceTemplateEventMapping = new InterfaceTemplateEventMapping(oLogger, null, null);

                // Loads the mapping for this entity, product, template and event in IMPORT mode
                // and refills dtTags_Info through the ref argument.
                intmapsetting = oInterfaceTemplateEventMapping.SelectSingleINTMAPSetup(requestDTO.EntityId,
                                                                                       requestDTO.ProductCode,
                                                                                       requestDTO.TemplateCode,
                                                                                       requestDTO.EventCode,
                                                                                       ref dtTags_Info,
                                                                                       "IMPORT",
                                                                                       "");

                // The handler receives the logger, mapping and parameters built above, so it works
                // with this request's settings.
                ResponseHandler oResponseHandler = new ResponseHandler(oLogger, intmapsetting, oInterfaceParams);

                object resultResponse = oResponseHandler.ProcessAPIResponsewithJSONInternal(requestDTO.RequestContent, requestDTO.RequestId);

                // The handler's result is routed by its runtime type name: a string becomes the
                // response content, a boolean gives SUCCESS or FAILED, and any other type leaves
                // the empty response created at the start.
                switch (resultResponse.GetType().Name.ToUpper())
                {
                    case "STRING":
                            if (resultResponse != null)
                            {
                                oLogger.LogInformationMessage("Response processed successfully for deal no:" + requestDTO.RequestId);

                                oNotificationRequest = new PelroRioAsyncResponseDTO()
                                {
                                    LoginID = requestDTO.LoginID,
                                    RequestId = requestDTO.RequestId,
                                    ResponseDatetTime = DateTime.Now,
                                    Status = "SUCCESS",
                                    ErrorMessage = "",
                                    ErrorCode = "",
                                    ResponseContent = Convert.ToString(resultResponse)

                                };
                            }
                            else
                            {
                                oLogger.LogInformationMessage("Response could not be processed for deal no:" + requestDTO.RequestId);

                                oNotificationRequest = new PelroRioAsyncResponseDTO()
                                {
                                    LoginID = requestDTO.LoginID,
                                    RequestId = requestDTO.RequestId,
                                    ResponseDatetTime = DateTime.Now,
                                    Status = "FAILED",
                                    ErrorMessage = "Response received blank from API consumer.",
                                    ErrorCode = "",
                                    ResponseContent = ""
                                };
                            }

                            break;

                // A boolean result carries no content, so only the status differs between the two
                // branches.
                case "BOOLEAN":
                            if (Convert.ToBoolean(resultResponse) == true)
                            {
                                oLogger.LogInformationMessage("Response processed successfully for deal no:" + requestDTO.RequestId);

                                oNotificationRequest = new PelroRioAsyncResponseDTO()
                                {
                                    LoginID = requestDTO.LoginID,
                                    RequestId = requestDTO.RequestId,
                                    ResponseDatetTime = DateTime.Now,
                                    Status = "SUCCESS",
                                    ErrorMessage = "",
                                    ErrorCode = ""
                                };
                            }
                            else
                            {
                                oLogger.LogInformationMessage("Response could not be processed for deal no:" + requestDTO.RequestId);

                                oNotificationRequest = new PelroRioAsyncResponseDTO()
                                {
                                    LoginID = requestDTO.LoginID,
                                    RequestId = requestDTO.RequestId,
                                    ResponseDatetTime = DateTime.Now,
                                    Status = "FAILED",
                                    ErrorMessage = "",
                                    ErrorCode = ""
                                };

                            }
                            break;
                }

            }
            catch (Exception ex)
            {
                // Failures are returned as FAILED with the innermost exception's message and code
                // "-1" instead of being thrown to the caller.
                oNotificationRequest = new PelroRioAsyncResponseDTO()
                {
                    LoginID = requestDTO.LoginID,
                    RequestId = requestDTO.RequestId,
                    ResponseDatetTime = DateTime.Now,
                    Status = "FAILED",
                    ErrorMessage = ex.GetBaseException().Message,
                    ErrorCode = "-1"
                };

                oLogger.LogErrorMessage("Error while   FinIQAPIResponseConsumer : " + ex.ToString());
            }
            finally
            { 
                 oLogger.WriteMethodEndDebugSymbol();
            }

            // Returns the response object from whichever branch ran, or the empty one created at
            // the start if none assigned it.
            return oNotificationRequest;

        }

        #endregion


        #endregion
    }


}
