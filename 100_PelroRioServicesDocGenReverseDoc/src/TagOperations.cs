/*
 * Turns a map of template tags to extracted values into a DataTable of checked and formatted
 * values, and counts the mandatory tags whose values fail. The single method first copies each key
 * and value into a row and builds a quoted, comma-separated tag list. It hands that list to a
 * Database object built from the shared logger and configuration, which returns each tag's column,
 * data type, format and mandatory flag. Each row is then cleaned and checked by its data type:
 * dates and times are parsed and re-formatted, numbers are stripped of symbols and matched against
 * a numeric pattern, and other types pass through. Failures on mandatory tags raise a counter and
 * add HTML to a log string, both owned by the caller.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
    /// <summary>
    /// Holds only the logger, configuration and numeric pattern, so each call builds its own tables
    /// and Database object and no row data carries over between calls.
    /// </summary>
    class TagOperations
    {
        private readonly Logger logger;
        private readonly ConfigDataList configDataList;
        /// <summary>
        /// The whole string must match. It accepts 0x hex and 0b binary forms (lower case only), a
        /// zero followed by octal digits, and decimals with an optional sign, fraction and
        /// e-exponent. So "1234.50", "-1234.50" and "1e5" pass, while "12a" and "" fail.
        /// </summary>
        private readonly Regex _isNumericRegex = new Regex("^(0x[0-9a-f]+|0b[01]+|0[0-7]*|((?!0)|[-+]|(?=0+\\.))(\\d*\\.)?\\d+(e\\d+)?)$");

        internal TagOperations(Logger logger, ConfigDataList configDataList)
        {
            this.logger = logger;
            this.configDataList = configDataList;
        }

        /// <summary>
        /// Regex.IsMatch throws on null; the only caller passes a string built from a DataRow
        /// value.
        /// </summary>
        bool IsNumeric(string value)
        {
            return _isNumericRegex.IsMatch(value);
        }

        /// <summary>
        /// Returns one row per dictionary entry, all columns strings: the key as given, its value,
        /// the key without brackets, the database column, data type and format of the matching tag,
        /// the cleaned or formatted value, and Y or N for whether the value was accepted.
        /// iTagDiffCount and logMessage are added to, not reset, so they accumulate over calls. An
        /// empty dictionary ends in the "No tags found" exception.
        /// </summary>
        internal DataTable PerformOperationOnTag(Dictionary<string, string> keyValuePairs, RequestParameter requestParameter, string meregedFilePath, ref string logMessage, ref int iTagDiffCount)
        {
            try
            {
                string sTagList = "";
                DataRow dataRow;
                DataTable dtTags = new DataTable();

                dtTags.Columns.Add("Tag");
                dtTags.Columns.Add("Value");
                dtTags.Columns.Add("TagWithoutBracket");
                dtTags.Columns.Add("DbColumn");
                dtTags.Columns.Add("DataType");
                dtTags.Columns.Add("TagFormat");
                dtTags.Columns.Add("FormattedValue");
                dtTags.Columns.Add("TagDefinedYN");

                foreach (KeyValuePair<string, string> keyValuePair in keyValuePairs)
                {
                    dataRow = dtTags.NewRow();

                    // Strips brackets and doubles single quotes, so keys [Amount] and [Issuer's
                    // Name] give 'Amount','Issuer''s Name'. Only the first entry goes in without a
                    // leading comma, and every key is listed, even one whose row is skipped below.
                    if (string.IsNullOrEmpty(sTagList) && string.IsNullOrWhiteSpace(sTagList))
                    {
                        sTagList = "'" + keyValuePair.Key.Replace("[", "").Replace("]", "").Replace("'", "''") + "'";
                    }
                    else
                    {
                        sTagList = sTagList + ",'" + keyValuePair.Key.Replace("[", "").Replace("]", "").Replace("'", "''") + "'";
                    }

                    dataRow["Tag"] = keyValuePair.Key;
                    dataRow["Value"] = keyValuePair.Value;
                    dataRow["TagWithoutBracket"] = keyValuePair.Key.Replace("[", "").Replace("]", "");

                    // At this point only Tag, Value and TagWithoutBracket are set, and the rest
                    // are DBNull on both sides. A row is therefore skipped only when these three
                    // match an existing row exactly.
                    if (!ContainDataRowInDataTable(dtTags, dataRow))
                    {
                        dtTags.Rows.Add(dataRow);
                        dtTags.AcceptChanges();
                    }
                    dataRow = null;
                }

                // The list is still empty only when the dictionary had no entries; the catch below
                // rewraps this exception with the same message.
                if (string.IsNullOrEmpty(sTagList) && string.IsNullOrWhiteSpace(sTagList))
                {
                    throw new Exception("No tags found in Template.");
                }

                DataTable dtTagDetails = null;

                logger.LogDebugMessage("Start : Read tag details from database.");
                // A new Database object is made for each call from the same logger and
                // configuration the class was given.
                PelroRio.Services.DocGen.ReverseDocumentGeneration.Database database = new PelroRio.Services.DocGen.ReverseDocumentGeneration.Database(logger, configDataList);
                dtTagDetails = database.GetTagDetails(sTagList);
                logger.LogDebugMessage("End   : Read tag details from database.");

                logger.LogDebugMessage("Start : Fromat values with definded formatting.");

                // The heading is appended once before the loop, even when no mandatory failure
                // follows it.
                logMessage = logMessage + "<P><B>Mandatory Fields</B></p>";

                string sTagValue = "";

                foreach (DataRow dr in dtTags.Rows)
                {
                    string sMandatoryFlag = "";
                    string sTag = dr["Tag"].ToString();

                    //filter tag detail.
                    DataRow[] dataRows = dtTagDetails.Select("Tag='" + dr["Tag"]?.ToString().Replace("'", "''") + "'");

                    // Only the first matching detail row is used. Tags with no match go to the
                    // else branch and are not counted as differences.
                    if (dataRows.Length > 0)
                    {
                        dr["DbColumn"] = dataRows[0]["DbColumn"];
                        dr["DataType"] = dataRows[0]["DataType"];
                        dr["TagFormat"] = dataRows[0]["TagFormat"];

                        //get mandatory flag.
                        sMandatoryFlag = dataRows[0]["Mandatory"].ToString();

                        //format tag value.
                        sTagValue = dr["Value"].ToString();

                        //copy pre formatted value for log
                        string sOriTagValue = sTagValue;

                        // Upper-casing and trimming let " date " select DATE. Any type not named
                        // below takes the default branch.
                        switch (dataRows[0]["DataType"].ToString().ToUpper().Trim())
                        {
                            case "DATE":
                                //remove special characters in left + right. 
                                sTagValue = sTagValue.TrimStart();
                                sTagValue = sTagValue.TrimEnd();
                                sTagValue = sTagValue.Trim();

                                //remove special characters & spaces.
                                sTagValue = sTagValue.Replace("$", string.Empty);
                                sTagValue = sTagValue.Replace("%", string.Empty);
                                sTagValue = sTagValue.Replace(";", string.Empty);
                                sTagValue = sTagValue.Replace("?", string.Empty);
                                sTagValue = sTagValue.Replace("!", string.Empty);

                                // The removals above can leave spaces at the ends, so trimming
                                // again turns "$ 10:30" into "10:30" rather than " 10:30".
                                sTagValue = sTagValue.TrimStart();
                                sTagValue = sTagValue.TrimEnd();
                                sTagValue = sTagValue.Trim();

                                // Pulls the first month-name, day, comma, four-digit-year run out
                                // of longer text, case-insensitively. When nothing matches, the
                                // whole cleaned string is parsed as is.
                                var match = Regex.Matches(sTagValue, @"(January|February|March|April|May|June|July|August|September|October|November|December)*[\s][\d]{1,2}[\s]*\,[\s][\d]{4}", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                                if (match.Count > 0)
                                {
                                    sTagValue = match[0].Value;
                                }

                                DateTime dteValue;
                                // DateTime.TryParse uses the current culture, and the parsed value
                                // is rewritten with the tag's own format string from the database.
                                if (DateTime.TryParse(sTagValue, out dteValue))
                                {
                                    dr["FormattedValue"] = dteValue.ToString(dataRows[0]["TagFormat"].ToString().Trim());
                                    dr["TagDefinedYN"] = "Y";
                                }
                                else
                                {
                                    logger.LogDebugMessage(dr["Tag"]?.ToString() + " value '" + sOriTagValue + "' is not valid. Format '" + dataRows[0]["TagFormat"].ToString().Trim() + "' or not a date/time/datetime.");
                                    // On failure the cleaned, unformatted value is kept and the
                                    // row is marked N.
                                    dr["FormattedValue"] = sTagValue;
                                    dr["TagDefinedYN"] = "N";
                                    // Y or YES, in any case and with surrounding spaces, marks a
                                    // tag as mandatory. A failed non-mandatory tag only writes the
                                    // debug line above.
                                    if (sMandatoryFlag.ToUpper().Trim() == "Y" || sMandatoryFlag.ToUpper().Trim() == "YES")
                                    {
                                        iTagDiffCount = iTagDiffCount + 1;
                                        // The log paragraph shows the value before cleaning, so
                                        // the reader sees what was actually extracted.
                                        logMessage = logMessage + "<p style='color:blue'>" + sTag + " : " + sOriTagValue + "</p>";
                                    }
                                }

                                break;

                            case "TIME":
                                //remove special characters in left + right. 
                                sTagValue = sTagValue.TrimStart();
                                sTagValue = sTagValue.TrimEnd();
                                sTagValue = sTagValue.Trim();

                                //remove special characters & spaces.
                                sTagValue = sTagValue.Replace("$", string.Empty);
                                sTagValue = sTagValue.Replace("%", string.Empty);
                                sTagValue = sTagValue.Replace(";", string.Empty);
                                sTagValue = sTagValue.Replace("?", string.Empty);
                                sTagValue = sTagValue.Replace("!", string.Empty);

                                sTagValue = sTagValue.TrimStart();
                                sTagValue = sTagValue.TrimEnd();
                                sTagValue = sTagValue.Trim();

                                // The same date-extraction pattern is applied to TIME values, so a
                                // value containing a date is reduced to the date part and any time
                                // that follows it before parsing.
                                match = Regex.Matches(sTagValue, @"(January|February|March|April|May|June|July|August|September|October|November|December)*[\s][\d]{1,2}[\s]*\,[\s][\d]{4}([\s,]+[\d]{1,2}\:[\d]{2}(\:[\d]{2})?([\s]*(AM|PM))?)?", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                                if (match.Count > 0)
                                {
                                    sTagValue = match[0].Value;
                                }

                                // A bare time such as "10:30 PM" does not match the pattern and is
                                // parsed whole; DateTime.TryParse then gives today's date with
                                // that time before formatting.
                                if (DateTime.TryParse(sTagValue, out dteValue))
                                {
                                    dr["FormattedValue"] = dteValue.ToString(dataRows[0]["TagFormat"].ToString().Trim());
                                    dr["TagDefinedYN"] = "Y";
                                }
                                else
                                {
                                    logger.LogDebugMessage(dr["Tag"]?.ToString() + " value '" + sOriTagValue + "' is not valid. Format '" + dataRows[0]["TagFormat"].ToString().Trim() + "' or not a date/time/datetime.");
                                    dr["FormattedValue"] = sTagValue;
                                    dr["TagDefinedYN"] = "N";
                                    if (sMandatoryFlag.ToUpper().Trim() == "Y" || sMandatoryFlag.ToUpper().Trim() == "YES")
                                    {
                                        iTagDiffCount = iTagDiffCount + 1;
                                        logMessage = logMessage + "<p style='color:blue'>" + sTag + " : " + sOriTagValue + "</p>";
                                    }
                                }

                                break;

                            case "DATETIME":
                                //remove special characters in left + right. 
                                sTagValue = sTagValue.TrimStart();
                                sTagValue = sTagValue.TrimEnd();
                                sTagValue = sTagValue.Trim();

                                //remove special characters & spaces.
                                sTagValue = sTagValue.Replace("$", string.Empty);
                                sTagValue = sTagValue.Replace("%", string.Empty);
                                sTagValue = sTagValue.Replace(";", string.Empty);
                                sTagValue = sTagValue.Replace("?", string.Empty);
                                sTagValue = sTagValue.Replace("!", string.Empty);

                                sTagValue = sTagValue.TrimStart();
                                sTagValue = sTagValue.TrimEnd();
                                sTagValue = sTagValue.Trim();

                                // The same date run as before, now keeping an optional trailing
                                // time such as 10:30, 10:30:15 or 10:30 PM, so the time survives
                                // into the formatted value.
                                match = Regex.Matches(sTagValue, @"(January|February|March|April|May|June|July|August|September|October|November|December)*[\s][\d]{1,2}[\s]*\,[\s][\d]{4}([\s,]+[\d]{1,2}\:[\d]{2}(\:[\d]{2})?([\s]*(AM|PM))?)?", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                                if (match.Count > 0)
                                {
                                    sTagValue = match[0].Value;
                                }

                                if (DateTime.TryParse(sTagValue, out dteValue))
                                {
                                    dr["FormattedValue"] = dteValue.ToString(dataRows[0]["TagFormat"].ToString().Trim());
                                    dr["TagDefinedYN"] = "Y";
                                }
                                else
                                {
                                    logger.LogDebugMessage(dr["Tag"]?.ToString() + " value '" + sOriTagValue + "' is not valid. Format '" + dataRows[0]["TagFormat"].ToString().Trim() + "' or not a date/time/datetime.");
                                    dr["FormattedValue"] = sTagValue;
                                    dr["TagDefinedYN"] = "N";
                                    if (sMandatoryFlag.ToUpper().Trim() == "Y" || sMandatoryFlag.ToUpper().Trim() == "YES")
                                    {
                                        iTagDiffCount = iTagDiffCount + 1;
                                        logMessage = logMessage + "<p style='color:blue'>" + sTag + " : " + sOriTagValue + "</p>";
                                    }
                                }

                                break;

                            // These three type names share one cleaning and check.
                            case "FLOAT":
                            case "DECIMAL":
                            case "NUMERIC":
                                //remove special characters. 
                                sTagValue = sTagValue.TrimStart();
                                sTagValue = sTagValue.TrimEnd();
                                sTagValue = sTagValue.Trim();

                                //remove special characters & spaces.
                                sTagValue = sTagValue.Replace(" ", string.Empty);
                                sTagValue = sTagValue.Replace(",", string.Empty);
                                // Signs are removed before the check, except a leading minus, so
                                // "-1,234.50" becomes "-1234.50" and keeps its sign.
                                sTagValue = sTagValue.StartsWith("-") ? "-" + sTagValue.Substring(1).Replace("-", string.Empty) : sTagValue.Replace("-", string.Empty);
                                sTagValue = sTagValue.Replace("+", string.Empty);
                                sTagValue = sTagValue.Replace("*", string.Empty);
                                sTagValue = sTagValue.Replace("%", string.Empty);
                                sTagValue = sTagValue.Replace("/", string.Empty);
                                sTagValue = sTagValue.Replace("$", string.Empty);
                                sTagValue = sTagValue.Replace(";", string.Empty);
                                // Removes any whitespace the plain-space replace missed, so
                                // "12\t34" becomes "1234".
                                sTagValue = System.Text.RegularExpressions.Regex.Replace(sTagValue, @"\s+", String.Empty, System.Text.RegularExpressions.RegexOptions.Singleline);

                                sTagValue = sTagValue.TrimStart();
                                sTagValue = sTagValue.TrimEnd();
                                sTagValue = sTagValue.Trim();

                                // Tracing "$1,234.50": trimming leaves it unchanged, removing the
                                // comma gives "$1234.50", removing the $ gives "1234.50", and the
                                // pattern accepts it.
                                if (IsNumeric(sTagValue))
                                {
                                    // Numbers keep the cleaned string; the tag format is not
                                    // applied to them and appears only in the failure log.
                                    dr["FormattedValue"] = sTagValue;
                                    dr["TagDefinedYN"] = "Y";
                                }
                                else
                                {
                                    logger.LogDebugMessage(dr["Tag"]?.ToString() + " value '" + sOriTagValue + "' is not valid. Format '" + dataRows[0]["TagFormat"].ToString().Trim() + "' or not a float/decimal/numeric.");
                                    dr["FormattedValue"] = sTagValue;
                                    dr["TagDefinedYN"] = "N";
                                    if (sMandatoryFlag.ToUpper().Trim() == "Y" || sMandatoryFlag.ToUpper().Trim() == "YES")
                                    {
                                        iTagDiffCount = iTagDiffCount + 1;
                                        logMessage = logMessage + "<p style='color:blue'>" + sTag + " : " + sOriTagValue + "</p>";
                                    }
                                }

                                break;

                            default:
                                // Other types are stored unchanged and always marked Y.
                                dr["FormattedValue"] = sTagValue;
                                dr["TagDefinedYN"] = "Y";
                                // Both checks must hold, so only an empty value is counted. A
                                // value of only spaces is not, because IsNullOrEmpty is false for
                                // it.
                                if ((sMandatoryFlag.ToUpper().Trim() == "Y" || sMandatoryFlag.ToUpper().Trim() == "YES") && (string.IsNullOrEmpty(sTagValue) && string.IsNullOrWhiteSpace(sTagValue)))
                                {
                                    iTagDiffCount = iTagDiffCount + 1;
                                    logMessage = logMessage + "<p style='color:blue'>" + sTag + " : " + sOriTagValue + "</p>";
                                }
                                break;
                        }

                    }
                    else
                    {
                        // An unknown tag is marked N but adds nothing to iTagDiffCount or
                        // logMessage.
                        dr["FormattedValue"] = "Tag is not exists";
                        dr["TagDefinedYN"] = "N";
                    }

                    // Accepting changes row by row leaves the returned table with no pending
                    // edits.
                    dr.AcceptChanges();
                }

                logger.LogDebugMessage("End  : Fromat values with definded formatting.");

                return dtTags;
            }
            catch (Exception ex)
            {
                // Rewraps any failure with the same message, keeping the original as the inner
                // exception and its stack trace.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// A linear scan per call, so adding n rows costs about n² comparisons. Columns are
        /// compared with Equals, so DBNull matches DBNull and strings compare by ordinal value.
        /// </summary>
        private bool ContainDataRowInDataTable(DataTable T, DataRow R)
        {
            foreach (DataRow row in T.Rows)
            {
                if (row.ItemArray.SequenceEqual(R.ItemArray))
                    return true;
            }
            return false;
        }
    }
}
