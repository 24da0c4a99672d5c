/*
 * Collects every bracketed token such as "[X]" from a JSON template into a caller-supplied
 * DataTable, with one row per distinct token. ParseJsonTemplate deserializes the text, wrapping a
 * top-level array in a temporary object, and walks the values. Arrays and dictionaries go through
 * GetTagFromObjectArray and GetTagFromDictionaryArray, which recurse into each other. Strings
 * reach GetTagFromKeyValuePair or are scanned directly. Strings that are valid XML are scanned
 * whole and also leaf by leaf through GetXMLToDictionary and GetChildValues, and strings that are
 * valid JSON are parsed again by ParseJsonTemplate. Every path ends in
 * GetTagInfoDataFromSourceContent, which writes the rows and requires the table to already have
 * TAGS and TAGS_WITHOUT_BRACKETS columns.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.DataContracts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Xml;

namespace PelroRio.Services.Interface.Service.TagLib
{
    /// <summary>
    /// Class for Template Parser
    /// </summary>
    class TemplateParser
    {
        Logger oLogger;
        CommonMethod commonMethod = new CommonMethod();

        /// <summary>
        /// Class contructor
        /// </summary>
        /// <param name="logger"></param>
        public TemplateParser(Logger logger)
        {
            oLogger = logger;
        }

        /// <summary>
        /// Only fills dtTagInfo; the template itself is never changed. The same table is passed
        /// down every recursive path, and duplicates are suppressed at insert time. Any exception
        /// is logged and rethrown.
        /// </summary>
        internal void ParseJsonTemplate(String sourceContent, ref DataTable dtTagInfo)
        {
            JavaScriptSerializer oJSonserializer = new JavaScriptSerializer();

            Dictionary<string, object> JsonDictionary = new Dictionary<string, object>();

            try
            {
                oLogger?.WriteMethodBeginDebugSymbol();
                oLogger?.LogDebugMessage("Source file contents: " + sourceContent);



                oLogger?.LogDebugMessage("Before: Deserialization");

                // A top-level array is wrapped under the key "fnqfnq" so that the result
                // deserializes to a dictionary. The wrapper key contains no brackets, so it adds
                // no row.
                if (sourceContent.StartsWith("[") && sourceContent.EndsWith("]"))
                {
                    sourceContent = "{\"fnqfnq\":" + sourceContent + "}";
                }

                // Top-level JSON that is a scalar does not deserialize to a dictionary, so this
                // cast throws and the exception is rethrown after logging.
                JsonDictionary = (Dictionary<string, object>)oJSonserializer.DeserializeObject(sourceContent);

                oLogger?.LogDebugMessage("After: Deserialization");

                if (JsonDictionary != null)
                {
                    foreach (KeyValuePair<string, object> item in JsonDictionary)
                    {

                        if (item.Value != null)
                        {
                            if (item.Value.GetType().Name.ToUpper() == "OBJECT[]")
                            {
                                oLogger?.LogDebugMessage("Obejct case");
                                GetTagFromObjectArray(item.Value, ref dtTagInfo);
                            }
                            else
                            {
                                oLogger?.LogDebugMessage("Default case");

                                if (item.Value.GetType().Name.Contains("Dictionary"))
                                {
                                    oLogger?.LogDebugMessage("Type.Name  - Dictionary: " + item.Value.GetType().Name);
                                    GetTagFromObjectArray(item.Value, ref dtTagInfo);
                                }
                                else
                                {
                                    oLogger?.LogDebugMessage("Value start with [ or is valid xml : " + item.Value.ToString());

                                    
                                    // A top-level string is scanned when it starts with "[", when
                                    // its key contains "[", or when it is valid XML. For example,
                                    // key "[A]" with value "x" adds the row "[A]" from the key. A
                                    // string such as "Deal [A]" that fails all three tests is not
                                    // scanned here.
                                    if (item.Value.ToString().StartsWith("[") || item.Key.ToString().Contains("[") || commonMethod.IsXMLValid(oLogger, item.Value.ToString()).IsValid)
                                    {
                                        oLogger?.LogDebugMessage("GetTagInfoDataFromSourceContent");
                                        GetTagInfoDataFromSourceContent(item.Value.ToString(), ref dtTagInfo);

                                        if (item.Key.ToString().Contains("["))
                                        {
                                            GetTagInfoDataFromSourceContent(item.Key.ToString(), ref dtTagInfo);
                                        }

                                    }

                                    // Checked on its own rather than as an else, so a string can
                                    // be both scanned and parsed again as JSON. Rows found twice
                                    // are stopped by the lookup in
                                    // GetTagInfoDataFromSourceContent.
                                    if (commonMethod.IsJsonValid(oLogger, item.Value.ToString()))
                                    {
                                        oLogger?.LogDebugMessage("GetTagInfoDataFromSourceContent");
                                        ParseJsonTemplate(item.Value.ToString(), ref dtTagInfo);
                                    }
                                }
                            }
                        }
                        else
                        {
                            oLogger?.LogDebugMessage("Null item found in dictionary");
                        }
                    }


                }
            }

            catch (Exception ex)
            {
                oLogger.LogErrorMessage(" ParseJsonTemplate : " + ex.ToString());
                throw ex;
            }
            finally
            {
                oLogger?.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to Get tag data from source file
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dtTagInfo"></param>
        private void GetTagInfoDataFromSourceContent(string data, ref DataTable dtTagInfo)
        {
            // Matches "[", then any run of characters other than "]", then "]". For example, "[A]
            // and [B]" yields "[A]" and "[B]", while "[[A]" yields "[[A]" because "[" may occur
            // inside.
            string regEx = @"\[[^\]]*\]";

            try
            {
                oLogger?.WriteMethodBeginDebugSymbol();


                foreach (var match in Regex.Matches(data, regEx, RegexOptions.Multiline))
                {
                    // A match without groups holds a single capture, so this inner loop runs once
                    // for each match.
                    foreach (Capture t in ((Match)match).Captures)
                    {
                        DataRow dtRow;

                        DataRow[] dtRows;

                        // A single quote inside the token is doubled to fit DataTable.Select
                        // syntax. For example, "[A'B]" becomes the filter TAGS = '[A''B]'. A row
                        // is added only when no existing row has the same TAGS value.
                        dtRows = dtTagInfo.Select("TAGS = '" + t.Value.Trim().Replace("'", "''") + "'");
                        if (dtRows == null || dtRows.Length == 0)
                        {
                            dtRow = dtTagInfo.NewRow();
                            dtRow["TAGS"] = t.Value.Trim();
                            // Removes every bracket, not only the outer pair, so "[[A]" is stored
                            // as "A".
                            dtRow["TAGS_WITHOUT_BRACKETS"] = t.Value.Replace("[", "").Replace("]", "").Trim();
                            dtTagInfo.Rows.Add(dtRow);
                        }


                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger?.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Method to get tag data from Object array
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dtTagInfo"></param>
        private void GetTagFromObjectArray(object data, ref DataTable dtTagInfo)
        {
            // Walks an array or a dictionary and ignores any other type. A null element inside an
            // array makes GetType throw.
            try
            {
                oLogger?.WriteMethodBeginDebugSymbol();

                if (data.GetType().Name.ToUpper() == "OBJECT[]")
                {
                    if (((object[])data).Length > 0)
                    {
                        for (int item = 0; item < ((object[])data).Length; item++)
                        {
                            // Strings in an array are scanned whatever their position, unlike the
                            // strings checked in GetTagFromKeyValuePair. For example, "Deal [A]"
                            // inside an array adds "[A]".
                            switch (((object[])data)[item].GetType().Name.ToUpper())
                            {
                                case "STRING":
                                    GetTagInfoDataFromSourceContent(((object[])data)[item].ToString(), ref dtTagInfo);
                                    break;
                                case "OBJECT[]":
                                // The Type.Name of Dictionary<string, object> is "Dictionary`2",
                                // so dictionaries fall to the default branch rather than this
                                // label. An array placed directly inside an array matches here,
                                // but it is not walked because its name does not contain
                                // "Dictionary".
                                case "DICTIONARY":
                                    if (((object[])data)[item].GetType().Name.Contains("Dictionary"))
                                    {
                                        GetTagFromDictionaryArray((Dictionary<string, object>)((object[])data)[item], ref dtTagInfo);
                                    }

                                    break;
                                default:

                                    if (((object[])data)[item].GetType().Name.Contains("Dictionary"))
                                    {
                                        GetTagFromDictionaryArray((Dictionary<string, object>)((object[])data)[item], ref dtTagInfo);
                                    }
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    if (data.GetType().Name.Contains("Dictionary"))
                    {
                        Dictionary<string, object> JsonObjctDictionary = (Dictionary<string, object>)data;

                        if (JsonObjctDictionary != null)
                        {
                            GetTagFromDictionaryArray(JsonObjctDictionary, ref dtTagInfo);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oLogger?.WriteMethodEndDebugSymbol();
            }

        }

        /// <summary>
        /// Method to GetTagFromKeyValuePair
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dtTagInfo"></param>
        private void GetTagFromKeyValuePair(KeyValuePair<string, object> data, ref DataTable dtTagInfo)
        {
            try
            {
                // A string starting with "[" is only scanned. Otherwise it is scanned only if it
                // is valid XML, and parsed again only if it is valid JSON, so "Deal [A]" as a
                // dictionary value adds nothing.
                if (data.Value.GetType().Name.ToUpper() == "STRING")
                {
                    //Check for Plain Text Tags
                    if (data.Value.ToString().StartsWith("["))
                    {
                        //Get Tag Info
                        GetTagInfoDataFromSourceContent(data.Value.ToString(), ref dtTagInfo);

                    }
                    else
                    {
                        //Check for XML Tags
                        if (commonMethod.IsXMLValid(oLogger, data.Value.ToString()).IsValid)
                        {
                            //Get Tag Info
                            GetTagInfoDataFromSourceContent(data.Value.ToString(), ref dtTagInfo);
                            // The whole-string scan above also catches tokens in attribute values.
                            // This leaf walk covers the text content of nodes.
                            GetXMLToDictionary(data.Value.ToString(), ref dtTagInfo);
                        }


                        //Check for JSON Tags
                        if (commonMethod.IsJsonValid(oLogger, data.Value.ToString()))
                        {
                            //Get Tag Info
                            ParseJsonTemplate(data.Value.ToString(), ref dtTagInfo);
                        }
                    }


                }

                //Check for Nested JSON Objects
                if (data.Value.GetType().Name.ToUpper() == "OBJECT[]")
                {
                    for (int element = 0; element < ((object[])data.Value).Length; element++)
                    {
                        if (((object[])data.Value)[element].ToString().StartsWith("["))
                        {
                            //Get Tag Info
                            GetTagInfoDataFromSourceContent(((object[])data.Value)[element].ToString(), ref dtTagInfo);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to get tag data from dictionary array
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dtTagInfo"></param>
        private void GetTagFromDictionaryArray(Dictionary<string, object> data, ref DataTable dtTagInfo)
        {
            // Null values are skipped. Arrays, nested dictionaries and strings are each handled by
            // their own check, and only one of them can match a given value.
            try
            {
                foreach (KeyValuePair<string, object> item in data)
                {
                    if (item.Value != null)
                    {
                        if (item.Value.GetType().Name.ToUpper() == "OBJECT[]")
                        {
                            for (int element = 0; element < ((object[])item.Value).Length; element++)
                            {
                                // Non-string array items are walked as arrays or dictionaries.
                                // Numbers and booleans are ignored.
                                if (((object[])item.Value)[element].GetType().Name.ToUpper() != "STRING")
                                {
                                    GetTagFromObjectArray(((object[])item.Value)[element], ref dtTagInfo);
                                }
                            }
                        }
                        if (item.Value.GetType().Name.ToUpper().Contains("DICTIONARY"))
                        {
                            GetTagFromDictionaryArray((Dictionary<string, object>)item.Value, ref dtTagInfo);
                        }
                        if(item.Value.GetType().Name.ToUpper() == "STRING")
                        {
                            GetTagFromKeyValuePair(item, ref dtTagInfo);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to deseralize the XML and Get Node Attributes
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="dtTagInfo"></param>
        private void GetXMLToDictionary(string xml, ref DataTable dtTagInfo)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // LoadXml throws on text that is not well formed. Callers reach this only after
                // IsXMLValid has accepted the string.
                doc.LoadXml(xml);
                GetChildValues(doc.ChildNodes, ref dtTagInfo);
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// Method to Get Node Attributes
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="dtTagInfo"></param>
        private void GetChildValues(XmlNodeList xmlNode, ref DataTable dtTagInfo)
        {
            try
            {
                foreach (XmlNode node in xmlNode)
                {
                    // Recurses until it reaches nodes without children and scans each one's
                    // InnerText. An empty element has empty text and adds nothing.
                    if (node.HasChildNodes)
                    {
                        GetChildValues(node.ChildNodes, ref dtTagInfo);
                    }
                    else
                    {
                        GetTagInfoDataFromSourceContent(node.InnerText.ToString(), ref dtTagInfo);
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
