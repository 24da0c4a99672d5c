/*
 * Helpers shared by the authentication code: a text-splitting JSON-to-DataTable reader, lookups
 * over the flat KeyValueList entries from PelroRioJsonToDictionaryServices, extraction of
 * bracketed tags, and XML dumps of objects for logging. The only state is the injected logger,
 * which is used where a helper records an error instead of throwing it.
 */
using PelroRio.NDLib.Core.Com;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

namespace PelroRio.Services.Authentication
{
    internal class PelroRioInternalCommonMethods
    {
        private Logger oLogger;
        public PelroRioInternalCommonMethods(Logger _logger)
        {
            oLogger = _logger;
        }

        /// <summary>
        /// Turns a JSON array of flat objects into a string-typed DataTable by splitting text
        /// rather than parsing it. For example, [{"a":"1","b":"2"},{"a":"3","b":"4"}] loses its
        /// brackets and splits on "},{" into two parts, and each part's comma-separated pairs give
        /// columns a and b with rows (1,2) and (3,4).
        /// </summary>
        internal DataTable GetJSONToDataTableUsingMethod(string JSONData)
        {
            DataTable dt = new DataTable();
            string[] jsonParts = Regex.Split(JSONData.Replace("[", "").Replace("]", ""), "},{");
            List<string> ColumnsName = new List<string>();
            foreach (string jp in jsonParts)
            {
                //Parses the columns 

                string[] propData = Regex.Split(jp.Replace("{", "").Replace("}", ""), ",");
                foreach (string rowData in propData)
                {
                    try
                    {
                        // A fragment with no colon gives IndexOf -1, so Substring throws and the
                        // fragment is named in the rethrown message.
                        int idx = rowData.IndexOf(":");
                        string n = rowData.Substring(0, idx - 0).Replace("\"", "").Trim();
                        if (!ColumnsName.Contains(n))
                        {
                            ColumnsName.Add(n);
                        }
                    }
                    catch (Exception)
                    {
                        throw new Exception(string.Format("Error Parsing Column Name : {0}", rowData));
                    }

                }
                // Column names come from the first object only; later objects are expected to
                // reuse them.
                break;
            }
            foreach (string AddColumnName in ColumnsName)
            {
                dt.Columns.Add(AddColumnName);
            }
            foreach (string jp in jsonParts)
            {
                //Parsing the Row Data
                string[] propData = Regex.Split(jp.Replace("{", "").Replace("}", ""), ",");
                DataRow nr = dt.NewRow();
                foreach (string rowData in propData)
                {
                    try
                    {
                        int idx = rowData.IndexOf(":");
                        string n = rowData.Substring(0, idx - 0).Replace("\"", "").Trim();
                        string v = rowData.Substring(idx + 1).Replace("\"", "").Trim();
                        // A key that was not in the first object makes this indexer throw; that
                        // pair is logged and skipped, and the row is still added with the column
                        // left unset.
                        nr[n] = v;
                    }
                    catch (Exception ex)
                    {
                        oLogger.LogErrorMessage("Error while foreach" + ex.ToString());

                    }
                }
                dt.Rows.Add(nr);
            }
            return dt;
        }

        /// <summary>
        /// Returns the value of the first entry whose Key equals keyText, or an empty string when
        /// none matches. A Dictionary value is passed to DynamicJsonConverter.Deserialize and the
        /// result is cast to string; any other value must already be a string or the cast throws.
        /// </summary>
        internal string GetValueFromList(string keyText, List<KeyValueList> keyValueLists)
        {
            string s = string.Empty;
            foreach (KeyValueList oRow in keyValueLists)
            {
                if (oRow.Key == keyText)
                {
                    if (oRow.Value.GetType() == typeof(Dictionary<string, object>))
                    {
                        s = (string)new DynamicJsonConverter().Deserialize((Dictionary<string, object>)oRow.Value, typeof(Dictionary<string, object>), null);
                        break;
                    }
                    else
                    {
                        s = (string)oRow.Value;
                        break;
                    }
                }
            }

            return s;
        }

        /// <summary>
        /// Builds a map from every entry whose Key equals keyText: a Dictionary value adds one pair
        /// per inner key, and a scalar adds (keyText, value). When valueLists is given, each value
        /// is used as a key and replaced through GetValueFromList. For example, {Authorization:
        /// "tok"} with (tok, "abc") gives Authorization=abc, or Authorization="" if tok is absent.
        /// Dictionary.Add throws if a key repeats.
        /// </summary>
        internal Dictionary<string, string> GetKeyValuePairs(string keyText, List<KeyValueList> keyValueLists, List<KeyValueList> valueLists)
        {
            Dictionary<string, string> kvp = new Dictionary<string, string>();

            foreach (KeyValueList oRow in keyValueLists)
            {
                if (oRow.Key == keyText)
                {
                    if (oRow.Value.GetType() == typeof(Dictionary<string, object>))
                    {
                        Dictionary<string, object> kvps = (Dictionary<string, object>)oRow.Value;
                        foreach (var item in kvps)
                        {
                            if (valueLists == null || valueLists.Count == 0)
                            {
                                kvp.Add(item.Key, (string)item.Value);
                            }
                            else
                            {
                                kvp.Add(item.Key, GetValueFromList((string)item.Value, valueLists));
                            }
                        }
                    }
                    else
                    {
                        if (valueLists == null || valueLists.Count == 0)
                        {
                            kvp.Add(oRow.Key, (string)oRow.Value);
                        }
                        else
                        {
                            kvp.Add(oRow.Key, GetValueFromList((string)oRow.Value, valueLists));
                        }
                    }
                }
            }

            return kvp;
        }

        internal List<string> GetTagFromString(string contentdata)
        {
            // Matches each bracketed run with its brackets included: "Bearer [Token] for [Id]"
            // yields "[Token]" and "[Id]", and an unclosed bracket matches nothing.
            string pattern = @"\[[^\]]*\]";
            List<string> listTag = new List<string>();
            try
            {
                foreach (Match match in Regex.Matches(contentdata, pattern, RegexOptions.Multiline))
                {
                    foreach (var capture in match.Captures)
                    {
                        if (!string.IsNullOrWhiteSpace(capture.ToString()))
                        {
                            listTag.Add(capture.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A null contentdata makes Regex.Matches throw; the error is logged and the list
                // is returned empty.
                oLogger.LogErrorMessage("Error while GetTagFromString " + ex.ToString());
            }
            return listTag;
        }

        internal string LogDTO(Object oMessage)
        {
            XmlSerializer xmls = null;
            XmlSerializerNamespaces ns = null;
            StringBuilder sb = null;
            try
            {
                sb = new StringBuilder();
                xmls = new XmlSerializer(oMessage.GetType());
                ns = new XmlSerializerNamespaces();
                // Mapping an empty prefix to an empty namespace stops XmlSerializer from writing
                // the xsi and xsd namespace attributes on the root element.
                ns.Add(string.Empty, string.Empty);
                using (TextWriter writer = new StringWriter(sb))
                {
                    xmls.Serialize(writer, oMessage, ns);
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // Any failure, including a null oMessage or a type XmlSerializer cannot handle,
                // returns an empty string instead of throwing.
                return string.Empty;
            }
            finally
            {
                xmls = null;
                ns = null;
                sb = null;
            }
        }

    }
}
