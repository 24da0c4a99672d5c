/*
 * Builds fixed-width text records from tag values. GetFixedLengthFileFieldMapping reads a field
 * layout from XML, which comes either from template text held in the settings or from a file at a
 * path. ReplaceFixedLengthFileValue walks that layout in order, finds each field's tag in a tag
 * table, and formats the value through EvaluateTags. It joins the results into one string and
 * throws if any piece's length differs from the field's totalLength. EvaluateTags may write a
 * space into a mapping item's paddingCharacter, so the layout list it is given is changed as it
 * runs.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Interface.DataContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace PelroRio.Services.Interface.Service
{
    internal class FixedLengthFileFieldMapping
    {
        private Logger oLogger;

        public FixedLengthFileFieldMapping(Logger I_Logger) {
            oLogger = I_Logger;
        }

        /// <summary>
        /// The type is compared case-insensitively with "REQUEST", and a request takes the first
        /// XML table. Any other type takes the second table, but only when there are exactly two
        /// tables. In every other case, including XML with no tables, the result is an empty list.
        /// </summary>
        internal List<FixedLengthFieldMapping> GetFixedLengthFileFieldMapping(INTMAP_Settings oIntmap, string type)
        {
            List<FixedLengthFieldMapping> objMapping = new List<FixedLengthFieldMapping>();
            DataTable objDataTable = new DataTable();
            DataSet objDataSet = new DataSet();
            StringReader reader = null;
            try
            {
                objDataTable = new DataTable();
                objDataSet = new DataSet();
                // The flag must be exactly "Y". Any other value, including "y", reads the layout
                // from Source_File_Path instead.
                if (oIntmap.Use_Db_Template == "Y")
                {
                    // Here the template is XML text, not a path, so it is wrapped in a reader
                    // before parsing.
                    reader = new StringReader(oIntmap.Db_Template_Content);
                    objDataSet.ReadXml(reader);
                }
                else
                {
                    objDataSet.ReadXml(oIntmap.Source_File_Path);
                }
                if (objDataSet != null && objDataSet.Tables.Count > 0)
                {
                    if (type.ToUpper() == "REQUEST")
                    {
                        objMapping = (objDataSet.Tables[0]).ToList<PelroRio.Services.Interface.DataContracts.FixedLengthFieldMapping>();
                    }
                    else
                    {
                        // With one table, or three or more, a non-request type gets an empty list
                        // rather than an error.
                        if (objDataSet.Tables.Count == 2)
                        {
                            objMapping = objDataSet.Tables[1].ToList<PelroRio.Services.Interface.DataContracts.FixedLengthFieldMapping>();
                        }
                    }
                }
                return objMapping;
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                reader = null;
            }
        }

        /// <summary>
        /// Formats one value according to the field's dataType. Numbers drop the decimal point and
        /// use an implied decimal, for example AMOUNT "12.5" with intergralLength 5,
        /// fractionalLength 2, pad '0' and direction LEFT gives "00012" plus "50", which is
        /// "0001250". Number and date results are not padded to totalLength here; the caller's
        /// length check rejects them if they come out wrong.
        /// </summary>
        internal string EvaluateTags(string tempVal,FixedLengthFieldMapping item, string tagvalueWithoutFormatting) {
            string integralPart = string.Empty;
            string fractionalPart = string.Empty;
            int decimalLocation = 0;
            DateTime dateValue;
            try {
                switch (item.dataType.ToUpper())
                {
                    case "AMOUNT":
                        case "NUMBER":
                        // The +1 makes 0 mean "no dot found", whereas an index of 0 would mean a
                        // leading dot.
                        decimalLocation = tempVal.IndexOf(".") + 1;
                        if (decimalLocation == 0)
                        {
                            if (tempVal.Trim() == "")
                            {
                                // A blank value becomes zero, so it still splits into an integral
                                // part and a fractional part.
                                tempVal = "0.0";
                            }
                            else
                                tempVal = tempVal + ".0";
                            // Recomputed as a plain index once ".0" is appended; the dot then
                            // always sits after at least one character.
                            decimalLocation = tempVal.IndexOf(".");
                        }
                        if (decimalLocation > 0)
                        {
                            // Only the text before the first dot and the text between the first
                            // and second dots are kept.
                            integralPart = tempVal.Split(char.Parse("."))[0];
                            fractionalPart = tempVal.Split(char.Parse("."))[1];
                            if (item.paddingCharacter.Trim().Length == 0)
                            {
                                item.paddingCharacter = " ";
                            }
                            // An intergralLength of 0 drops the integral part completely.
                            if (Convert.ToInt32(item.intergralLength) > 0)
                            {
                                if (Convert.ToInt32(item.intergralLength) < integralPart.Length)
                                {
                                    // Too many integral digits is an error rather than a
                                    // truncation. A padding direction other than LEFT or RIGHT
                                    // leaves the part unpadded.
                                    throw new Exception("Integeral value length is bigger than expected. Tag Name : " + item.tagHeaderName);
                                }
                                if (item.paddingDirection.ToUpper() == "LEFT")
                                {
                                    integralPart = integralPart.PadLeft(Convert.ToInt32(item.intergralLength), Convert.ToChar(item.paddingCharacter));
                                }
                                else if (item.paddingDirection.ToUpper() == "RIGHT")
                                {
                                    integralPart = integralPart.PadRight(Convert.ToInt32(item.intergralLength), Convert.ToChar(item.paddingCharacter));
                                }

                            }
                            else
                            {
                                integralPart = "";
                            }
                            // Extra fractional digits are cut off, not rounded: "1.239" with
                            // fractionalLength 2 keeps "23". With fractionalLength 0 the part
                            // becomes empty.
                            if (Convert.ToInt32(item.fractionalLength) < fractionalPart.Length)
                            {
                                fractionalPart = fractionalPart.Substring(0, Convert.ToInt32(item.fractionalLength));
                            }
                            if ((Convert.ToInt32(item.fractionalLength) > 0) & (Convert.ToInt32(item.fractionalLength) != fractionalPart.Length))
                            {
                                // The fractional part is right-padded with the same character used
                                // for the integral part, for example "5" becomes "50" when the pad
                                // is '0'.
                                fractionalPart = fractionalPart.PadRight(Convert.ToInt32(item.fractionalLength), Convert.ToChar(item.paddingCharacter));
                            }
                            tempVal = integralPart + fractionalPart;
                        }
                        else
                        {
                            integralPart = tempVal;
                            fractionalPart = "";
                        }
                        break;
                    case "DATE":
                        if (tempVal.Trim() != "")
                        {
                            // For a date that is not blank, the unformatted value is preferred
                            // when present. It is parsed with Convert.ToDateTime under the current
                            // culture and written in dataFormat, so a value that cannot be parsed
                            // throws.
                            if (tagvalueWithoutFormatting.ToString() != "")
                            {
                                tempVal = tagvalueWithoutFormatting;
                            }
                            dateValue = Convert.ToDateTime(tempVal);
                            tempVal = dateValue.ToString(item.dataFormat);
                        }
                        else
                        {
                            if (item.paddingCharacter.Trim().Length == 0)
                            {
                                item.paddingCharacter = " ";
                            }
                            if (tempVal.Trim().Length == 0)
                            {
                                // A blank value is replaced by a single pad character, so padding
                                // yields a full run, for example 8 spaces when totalLength is 8.
                                // With any direction other than LEFT or RIGHT it stays one
                                // character long and fails the caller's length check.
                                tempVal = item.paddingCharacter;
                            }

                            if (item.paddingDirection.ToUpper() == "RIGHT")
                            {
                                tempVal = tempVal.PadRight(Convert.ToInt32(item.totalLength), Convert.ToChar(item.paddingCharacter));
                            }
                            else if (item.paddingDirection.ToUpper() == "LEFT")
                            {
                                tempVal = tempVal.PadLeft(Convert.ToInt32(item.totalLength), Convert.ToChar(item.paddingCharacter));
                            }
                        }
                        break;
                    default:
                        // Text fields are cut to totalLength from the left and returned at once;
                        // shorter text is padded below.
                        if (tempVal.Length > Convert.ToInt32(item.totalLength))
                        {
                            tempVal = tempVal.Substring(0, Convert.ToInt32(item.totalLength));
                            return tempVal;
                        }
                        else if (tempVal.Length != Convert.ToInt32(item.totalLength)) {
                            if (item.paddingCharacter.Trim().Length == 0)
                            {
                                item.paddingCharacter = " ";
                            }
                            if (tempVal.Trim().Length == 0)
                            {
                                // Whitespace-only text is replaced by the pad character, so "   "
                                // with pad '0' and totalLength 5 becomes "00000".
                                tempVal = item.paddingCharacter;
                            }

                            if (item.paddingDirection.ToUpper() == "RIGHT")
                            {
                                tempVal = tempVal.PadRight(Convert.ToInt32(item.totalLength), Convert.ToChar(item.paddingCharacter));
                            }
                            else if (item.paddingDirection.ToUpper() == "LEFT")
                            {
                                tempVal = tempVal.PadLeft(Convert.ToInt32(item.totalLength), Convert.ToChar(item.paddingCharacter));
                            }
                        }
                        return tempVal;
                }
                return tempVal;
            }
            catch (Exception ex) 
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// Concatenates every field in layout order. A tag with no row contributes its formatted
        /// defaultValue. A tag with several rows contributes one formatted piece per row, so the
        /// output then grows beyond the layout's total width.
        /// </summary>
        internal string ReplaceFixedLengthFileValue(List<FixedLengthFieldMapping> oFieldMapping,ref DataTable dtTagInfo)
        {
            string scopeContent = string.Empty;
            int scopeTotalLength = 0;
            string tagvalueWithoutFormatting = string.Empty;
            DataRow[] objDataRows;
            try {
                foreach (FixedLengthFieldMapping item in oFieldMapping)
                {
                    scopeTotalLength += Convert.ToInt32(item.totalLength);
                    string tempVal1 = item.tagName;
                    // Single quotes in the tag name are doubled for the DataTable filter, so
                    // O'Neil is matched as 'O''Neil'.
                    objDataRows = dtTagInfo.Select(" TAGS = '" + (tempVal1 ?? string.Empty).Replace("'", "''") + "'");
                    string tempVal = string.Empty;
                    if (objDataRows != null && objDataRows.Length == 0)
                    {
                        tempVal = item.defaultValue.ToString();
                        tempVal = EvaluateTags(tempVal, item, string.Empty);
                        if(tempVal.Length != Convert.ToInt32(item.totalLength))
                        {
                            throw new Exception(" Db value length is not matched with ref doc length. Tag Name : " + item.tagHeaderName + " Tag Value : " + tempVal + " actual length : " + tempVal.Length + " required length : " + item.totalLength);
                        }
                        scopeContent += tempVal;
                    }
                    else
                    {
                        foreach (DataRow dr in objDataRows)
                        {
                            tempVal = "";
                            // Columns are read by position: column 3 holds the value and column 5
                            // holds the unformatted value that EvaluateTags prefers for dates.
                            tempVal = Convert.ToString(dr[3]);
                            tagvalueWithoutFormatting = Convert.ToString(dr[5]);
                            if (tempVal.Trim() == "")
                            {
                                // A blank value falls back to defaultValue, but a non-blank
                                // unformatted value still overrides it for DATE fields.
                                tempVal = item.defaultValue.ToString();
                            }
                            tempVal = EvaluateTags(tempVal, item, tagvalueWithoutFormatting);
                            // Every piece must come out exactly totalLength wide, so a single bad
                            // field fails the whole record instead of shifting every later column.
                            if(tempVal.Length != Convert.ToInt32(item.totalLength))
                            {
                                throw new Exception(" Db value length is not matched with ref doc length. Tag Name : " + item.tagHeaderName + " Tag Value : " + tempVal + " actual length : " + tempVal.Length + " required length : " + item.totalLength);
                            }
                            scopeContent += tempVal;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            
            return scopeContent;
        }

    }
}
