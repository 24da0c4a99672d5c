/*
 * Rewrites a JSON template by working through the XML embedded in its string values and returns
 * the result as JSON text. EvaluateXMLTag deserializes the text and walks its top-level entries.
 * For top-level strings that hold XML, it expands repetitive tags, removes visibility-marked tags
 * and resolves conditional attributes through TryEvaluateXMLConditionalTags and
 * EvaluateAttributeTags, and then strips namespace declarations from the inner XML. Strings
 * holding JSON are evaluated again recursively. Nested arrays and dictionaries go through
 * GetTagFromObjectArray, which recurses and passes strings to GetTagFromKeyValuePair; there, only
 * repetitive expansion is applied. The helper that does the expansion is created at the start of
 * each EvaluateXMLTag call, so the other methods depend on that call running first.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.Service.TagLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;
using System.Xml.XPath;

namespace PelroRio.Services.Interface.Service.TagLib
{
    /// <summary>
    /// Class to evaluate nested tags like dictionary or object, array
    /// </summary>
    internal class EvaluateNestedTags
    {

        Logger oLogger;

        /// <summary>
        /// Replaced at the start of every EvaluateXMLTag call. GetTagFromKeyValuePair and the XML
        /// branch of EvaluateXMLTag call through it, so they need EvaluateXMLTag to have set it
        /// first; otherwise it is still null.
        /// </summary>
        EvaluateXMLRepeateTag evaluateXMLRepeateTag = null;

        /// <summary>
        /// Passed to EvaluateXMLRepeateTag and to the FUNCTION database lookup, and included in the
        /// error text when a lookup column is absent.
        /// </summary>
        string STPDealNo = string.Empty;
        CommonMethod commonMethod = new CommonMethod();
        /// <summary>
        /// Replaced by a new DataSet each time a FUNCTION condition is evaluated, so results from
        /// an earlier node never carry over.
        /// </summary>
        DataSet dsFunction = new DataSet();

        /// <summary>
        /// Reset to a new empty DataSet at the start of every EvaluateXMLTag call.
        /// </summary>
        DataSet dsJsonFunction = new DataSet("PelroRioJsonDataset");

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="logger"></param>
        public EvaluateNestedTags(Logger logger, string stpDealNo)
        {
            oLogger = logger;
            STPDealNo = stpDealNo;
        }


        /// <summary>
        /// Returns the rewritten JSON as text. Any exception anywhere in the walk is logged and
        /// turned into an empty string. A recursive call on a nested JSON string that fails
        /// therefore leaves an empty string as that entry's value instead of stopping the outer
        /// call.
        /// </summary>
        internal string EvaluateXMLTag(string sourceContent, ref DataTable dtTagInfo)
        {
            object item = null;

            Dictionary<string, object> evaluatedJsonDictionary = new Dictionary<string, object>();
            Dictionary<string, object> retJsonDictionary = new Dictionary<string, object>();

            JavaScriptSerializer oJSonserializer = new JavaScriptSerializer();
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                dsJsonFunction = new DataSet("PelroRioJsonDataset");

                oLogger.LogDebugMessage("Evaluate XML Tag : " + sourceContent);

                // JavaScriptSerializer returns object[] for a top-level array, and the Dictionary
                // cast below would fail on that. The array is therefore wrapped as the value of
                // the temporary key "fnqfnq", and the wrapper is taken off again after
                // serialization.
                if (sourceContent.StartsWith("[") && sourceContent.EndsWith("]"))
                {
                    sourceContent = "{\"fnqfnq\":" + sourceContent + "}";
                }

                evaluateXMLRepeateTag = new EvaluateXMLRepeateTag(STPDealNo, oLogger);

                // A top-level scalar such as a bare string or number does not deserialize to a
                // dictionary, so this cast throws and the method returns "". The JSON literal null
                // gives null, and then serialization produces "null".
                evaluatedJsonDictionary = (Dictionary<string, object>)oJSonserializer.DeserializeObject(sourceContent);

                if (evaluatedJsonDictionary != null)
                {
                    foreach (KeyValuePair<string, object> item1 in evaluatedJsonDictionary)
                    {
                        // Null values are kept only under keys that are not blank. They skip the
                        // visibility-marker handling below, so their keys are added exactly as
                        // written.
                        if (item1.Value == null)
                        {
                            if (!string.IsNullOrWhiteSpace(item1.Key))
                            {
                                item = null;
                                retJsonDictionary.Add(item1.Key, item);
                            }
                        }
                        else
                        {
                            if (item1.Value.GetType().Name.ToUpper() == "OBJECT[]")
                            {
                                if (!item1.Key.StartsWith("FUNCTION:"))
                                {
                                    item = item1.Value;
                                    // Passed by ref so that GetTagFromObjectArray can replace a
                                    // nested dictionary with a rewritten copy. For arrays, it
                                    // writes changed elements back into the same array slots.
                                    GetTagFromObjectArray(ref item, ref dtTagInfo);
                                }
                            }
                            else
                            if (item1.Value.GetType().Name.ToUpper().Contains("DICTIONARY"))
                            {
                                item = item1.Value;
                                GetTagFromObjectArray(ref item, ref dtTagInfo);
                            }
                            else if (item1.Value.GetType().Name.ToUpper() == "STRING")
                            {
                                // Only string values that pass IsXMLValid get the XML treatment.
                                // Other non-blank strings are tried as JSON next, and anything
                                // else is copied through unchanged.
                                if (!string.IsNullOrWhiteSpace(item1.Value.ToString()) && commonMethod.IsXMLValid(oLogger, item1.Value.ToString()).IsValid)
                                {
                                    item = "";

                                    item = item1.Value.ToString();

                                    //Check for PelroRio specific Repetitive Tags and XML
                                    if (item1.Value.ToString().Contains("PelroRioRepetitive=\"Y\"") || item1.Value.ToString().Contains("PelroRioRepetitive='Y'"))
                                    {
                                        item = evaluateXMLRepeateTag.EvaluateXMLRepetativeTag(item.ToString());
                                    }
                                    else
                                    {
                                        item = item1.Value;
                                    }

                                    //Check for PelroRio specific Unwanted/Unneccreesary Tags and XML
                                    if (item.ToString().Contains("PelroRioVisibleYN=\"N\"") || item.ToString().Contains("PelroRioVisibleYN='N'") ||
                                        item.ToString().Contains("PelroRioVisibleYN=\"Y\"") || item.ToString().Contains("PelroRioVisibleYN='Y'"))
                                    {
                                        item = evaluateXMLRepeateTag.RemoveUnwantedTags(item.ToString());
                                    }


                                    //Handling conditional function calls in tag
                                    if (item.ToString().Contains("FNQXMLConditionalTag"))
                                    {
                                        // Attributes are resolved against the XML as it stands
                                        // after repetitive expansion and tag removal. Double
                                        // quotes become single quotes so that the serialized JSON
                                        // holds no escaped \" sequences.
                                        item = TryEvaluateXMLConditionalTags(item.ToString());
                                        item = item.ToString().Replace("\"", "'");
                                    }


                                    //Remove all the namespaces from the XML Tag since we are removing the first level, if it not removed, the XML Tag will be incaulded using xmlns:common 

                                    XmlDocument xmlDoc = new XmlDocument();
                                    String strXMlTag = "";

                                    xmlDoc.LoadXml(item.ToString());

                                    // Create namespace manager
                                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);

                                    XPathNavigator xpathNavigator = xmlDoc.CreateNavigator();

                                    // Moves to the first element so that GetNamespacesInScope
                                    // reports the prefixes declared on or above the root.
                                    xpathNavigator.MoveToFollowing(XPathNodeType.Element);

                                    IDictionary<string, string> nameSpaceDictionary = xpathNavigator.GetNamespacesInScope(XmlNamespaceScope.All);



                                    // Only the root's inner XML is edited, so the root keeps its
                                    // own attributes and namespace declarations.
                                    strXMlTag = xmlDoc.DocumentElement.InnerXml;



                                    if (nameSpaceDictionary != null)
                                    {
                                        foreach (KeyValuePair<string, string> keyValue in nameSpaceDictionary)
                                        {
                                            nsmgr.AddNamespace(keyValue.Key, keyValue.Value);

                                            // For every in-scope prefix, its declaration text is
                                            // removed from the inner XML in both quote styles,
                                            // unless the entry key is "XML" in any letter case.
                                            // For example, with prefix c bound to urn:x, the text
                                            // xmlns:c='urn:x' is deleted wherever a child element
                                            // repeats it.
                                            if (item1.Key.ToUpper() != "XML")
                                            {
                                                strXMlTag = strXMlTag.ToString().Replace("xmlns:" + keyValue.Key + "='" + keyValue.Value + "'", "");
                                                strXMlTag = strXMlTag.ToString().Replace("xmlns:" + keyValue.Key + "=\"" + keyValue.Value + "\"", "");
                                            }
                                        }
                                    }

                                    strXMlTag = strXMlTag.ToString().Replace("\"", "'");

                                    // Setting InnerXml parses the edited fragment again under the
                                    // root. Prefixes declared on the root still resolve after
                                    // their repeated child declarations are gone. The final
                                    // OuterXml again has its double quotes turned into single
                                    // quotes.
                                    xmlDoc.DocumentElement.InnerXml = strXMlTag;
                                    item = xmlDoc.OuterXml.Replace("\"", "'");
                                }
                                else if (!string.IsNullOrWhiteSpace(item1.Value.ToString()) && commonMethod.IsJsonValid(oLogger, item1.Value.ToString()))
                                {
                                    DataTable dtTagInfoInner = new DataTable();
                                    // A string that is itself valid JSON is evaluated again with
                                    // the same tag table. The returned JSON text becomes this
                                    // entry's value as a plain string, so the outer serialization
                                    // escapes it as a JSON string.
                                    item = EvaluateXMLTag(item1.Value.ToString(), ref dtTagInfo);

                                }
                                else
                                {
                                    item = item1.Value;
                                }
                            }
                            else
                            {
                                item = item1.Value;
                            }

                            // A key marked ":PelroRioVisibleYN:N" drops the entry entirely. The
                            // ":PelroRioVisibleYN:Y" marker is removed from the key and the entry
                            // is kept.
                            if (!item1.Key.Contains(":PelroRioVisibleYN:N"))
                            {
                                // Add throws on a duplicate key after the marker is stripped. For
                                // example, "a" and "a:PelroRioVisibleYN:Y" both become "a", so the
                                // whole call ends in the catch and returns "".
                                retJsonDictionary.Add(item1.Key.Replace(":PelroRioVisibleYN:Y", ""), item);
                            }
                        }
                    }

                    // Only dictionaries that deserialized successfully are replaced by the rebuilt
                    // copy. The copy is needed because the source dictionary is being enumerated
                    // while entries are produced.
                    evaluatedJsonDictionary = retJsonDictionary;
                }




                item = "";

                item = oJSonserializer.Serialize(evaluatedJsonDictionary);


                // Takes off the wrapper added for top-level arrays. For "[1,2]", serialization
                // gives {"fnqfnq":[1,2]}; removing the prefix leaves [1,2]} and dropping the last
                // character gives [1,2].
                if (item.ToString().Contains("{\"fnqfnq\":"))
                {
                    item = item.ToString().Replace("{\"fnqfnq\":", "");
                    item = item.ToString().Substring(0, (item.ToString().Length - 1));
                }

                item = item.ToString().Replace("\\u003c", "<").Replace("\\u003e", ">").Replace("\\u0027", "'");


                return item.ToString();


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while EvaluateXMLTag " + ex.ToString());

                return "";
            }
            finally { oLogger.WriteMethodEndDebugSymbol(); }
        }

        /// <summary>
        /// Method to Evaluate Conditional Function Call for XML Tags
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private object TryEvaluateXMLConditionalTags(string data)
        {
            // Loads the XML and registers every namespace in scope at the first element. The
            // root's name, prefix included, can then be used as an XPath against the document
            // node. That selection returns the root element itself, and its children are passed to
            // EvaluateAttributeTags.
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();


                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.LoadXml(data);

                // Create namespace manager
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);


                XPathNavigator xpathNavigator = xmlDoc.CreateNavigator();

                xpathNavigator.MoveToFollowing(XPathNodeType.Element);

                IDictionary<string, string> nameSpaceDictionary = xpathNavigator.GetNamespacesInScope(XmlNamespaceScope.All);


                if (nameSpaceDictionary != null)
                {
                    foreach (KeyValuePair<string, string> keyValue in nameSpaceDictionary)
                    {
                        nsmgr.AddNamespace(keyValue.Key, keyValue.Value);
                    }
                }

                String strXPATH = "";



                strXPATH = xmlDoc.DocumentElement.Name;

                foreach (XmlNode node in xmlDoc.SelectNodes(strXPATH, nsmgr))
                {
                    string xPath = string.Empty;

                    // child node.
                    xPath = node.Name;


                    // Only the child nodes are passed, so a FNQXMLConditionalTag attribute on the
                    // root element itself is left in place.
                    EvaluateAttributeTags(node.ChildNodes, ref xmlDoc);
                }

                return xmlDoc.OuterXml;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error While TryEvaluateXMLConditionalTags " + ex.ToString());
                // Rethrown after logging. The calling EvaluateXMLTag catches it and returns an
                // empty string.
                throw;
            }
            finally { oLogger.WriteMethodEndDebugSymbol(); }

        }

        /// <summary>
        /// Method to Get Node Attributes
        /// </summary>
        /// <param name="xlNode"></param>
        /// <param name="doc"></param>
        private void EvaluateAttributeTags(XmlNodeList xlNode, ref XmlDocument doc)
        {
            // Walks the nodes depth-first and rewrites every element that carries a non-empty
            // FNQXMLConditionalTag attribute. Text nodes have no attribute collection, so only
            // their children, if any, are visited.
            try
            {
                foreach (XmlNode node in xlNode)
                {
                    if (node.Attributes != null && node.Attributes.Count > 0 && node.Attributes.GetNamedItem("FNQXMLConditionalTag") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("FNQXMLConditionalTag").Value))
                    {
                        string strFunctionInJSON = node.Attributes.GetNamedItem("FNQXMLConditionalTag").Value;

                        if (!string.IsNullOrEmpty(strFunctionInJSON))
                        {
                            // The attribute value is colon-separated. Part 0 is not read, part 1
                            // is the condition type, and parts 2 to 6 are interpreted by that
                            // type. Because of this split, none of the parts can contain a colon.
                            string[] strArrFunction = strFunctionInJSON.Split(':');

                            string strConditionType = "";
                            string strFunctionName = "";
                            string strOperatorColumnName = "";
                            string strOperator = "";
                            string strIfTrueValue = "";
                            string strIfFalseValue = "";

                            string strJSONToBeUsed = "";


                            if (strArrFunction.Length > 1)
                            {
                                strConditionType = strArrFunction[1];
                            }
                            if (strArrFunction.Length > 2)
                            {
                                strFunctionName = strArrFunction[2];
                            }
                            if (strArrFunction.Length > 3)
                            {
                                strOperatorColumnName = strArrFunction[3];
                            }
                            if (strArrFunction.Length > 4)
                            {
                                strOperator = strArrFunction[4];
                            }
                            if (strArrFunction.Length > 5)
                            {
                                strIfTrueValue = strArrFunction[5];
                            }
                            if (strArrFunction.Length > 6)
                            {
                                strIfFalseValue = strArrFunction[6];
                            }



                            // A value without any colon has only one part, so indexing part 1
                            // throws. The exception goes out through
                            // TryEvaluateXMLConditionalTags.
                            switch (strArrFunction[1].ToUpper())
                            {
                                case "IF":

                                    if (!string.IsNullOrEmpty(strArrFunction[2]))
                                    {
                                        // For IF, the token VALUE in part 2 is replaced by the
                                        // node's text. When part 3 is "E", part 2 is compared with
                                        // part 4, and part 5 or part 6 becomes the attribute to
                                        // add. For example, "X:IF:VALUE:E:ABC:show=Y:show=N" on a
                                        // node whose text is ABC gives show="Y". Any part 3 other
                                        // than E adds nothing.
                                        if (strFunctionName.ToUpper() == "VALUE")
                                        {
                                            strFunctionName = node.InnerText;
                                        }

                                        if (strOperatorColumnName.ToUpper() == "E")
                                        {
                                            if (strFunctionName == strOperator)
                                            {
                                                strJSONToBeUsed = strIfTrueValue;
                                            }
                                            else
                                            {
                                                strJSONToBeUsed = strIfFalseValue;
                                            }
                                        }
                                    }

                                    break;
                                case "FUNCTION":

                                    DB_Common_Function oDBHelper = new DB_Common_Function(oLogger);

                                    dsFunction = new DataSet();

                                    // For FUNCTION, part 2 names the database function, which is
                                    // run for this deal, and part 3 names the column to read. The
                                    // first row's value in that column becomes the attribute
                                    // specification.
                                    oDBHelper.DB_GetFunctionDataFromDb(ref dsFunction, strFunctionName, STPDealNo);

                                    // If no table with the function's name comes back, or it has
                                    // no rows, or the value is blank, no attribute is added. A
                                    // table that lacks the column throws instead.
                                    if (dsFunction.Tables.Contains(strFunctionName))
                                    {
                                        if (dsFunction.Tables[strFunctionName].Columns.Contains(strOperatorColumnName))
                                        {
                                            if (dsFunction.Tables[strFunctionName].Rows.Count > 0)
                                            {
                                                if (!string.IsNullOrWhiteSpace(Convert.ToString(dsFunction.Tables[strFunctionName].Rows[0][strOperatorColumnName])))
                                                {
                                                    strJSONToBeUsed = Convert.ToString(dsFunction.Tables[strFunctionName].Rows[0][strOperatorColumnName]);
                                                }
                                                else
                                                {
                                                    strJSONToBeUsed = "";
                                                }
                                            }
                                            else
                                            {
                                                strJSONToBeUsed = "";
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("Function " + strFunctionName + " does not contains the column name " + strOperatorColumnName + " STP Deal No " + STPDealNo);
                                        }
                                    }

                                    break;
                                default:
                                    break;
                            }

                            if (!string.IsNullOrEmpty(strJSONToBeUsed))
                            {
                                // The chosen value must have the form name=value. The text before
                                // the first '=' names the new attribute and the text after it up
                                // to any second '=' is its value, so "a=b=c" gives a="b". A value
                                // with no '=' makes the index throw.
                                XmlAttribute attribute = doc.CreateAttribute(strJSONToBeUsed.Split('=')[0]);
                                attribute.Value = strJSONToBeUsed.Split('=')[1].ToString();
                                node.Attributes.Append(attribute);
                            }
                            // Once processed, the conditional attribute is always removed, whether
                            // or not an attribute was added.
                            node.Attributes.RemoveNamedItem("FNQXMLConditionalTag");

                        }


                    }

                    if (node.ChildNodes.Count > 0)
                    {
                        // Children are processed after their parent, so a parent's new attribute
                        // is already in place when its descendants are visited.
                        EvaluateAttributeTags(node.ChildNodes, ref doc);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Find the XPath
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string FindXPath(XmlNode node)
        {
            // Builds a slash path by walking up from the node to the document. An attribute adds
            // "/@name" and an element adds "/name". For example, attribute id on <b> inside <a>
            // gives "/a/b/@id". Any other node type throws, and so does a node that never reaches
            // a document.
            StringBuilder builder = new StringBuilder();
            while (node != null)
            {
                switch (node.NodeType)
                {
                    case XmlNodeType.Attribute:
                        builder.Insert(0, "/@" + node.Name);
                        node = ((XmlAttribute)node).OwnerElement;
                        break;
                    case XmlNodeType.Element:
                        int index = FindElementIndex((XmlElement)node);
                        builder.Insert(0, "/" + node.Name);
                        node = node.ParentNode;
                        break;
                    case XmlNodeType.Document:
                        return builder.ToString();
                    default:
                        throw new ArgumentException("Only elements and attributes are supported");
                }
            }
            throw new ArgumentException("Node was not in a document");
        }

        /// <summary>
        /// Find Element Index
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private int FindElementIndex(XmlElement element)
        {
            // Returns the 1-based position of the element among its parent's child elements of the
            // same name. For example, the third <Leg> under a parent gives 3, and the root element
            // gives 1.
            XmlNode parentNode = element.ParentNode;
            if (parentNode is XmlDocument)
            {
                return 1;
            }
            XmlElement parent = (XmlElement)parentNode;
            int index = 1;
            foreach (XmlNode candidate in parent.ChildNodes)
            {
                if (candidate is XmlElement && candidate.Name == element.Name)
                {
                    if (candidate == element)
                    {
                        return index;
                    }
                    index++;
                }
            }
            throw new ArgumentException("Couldn't find element within parent");
        }

        /// <summary>
        /// Method to get tag from object array
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dtTagInfo"></param>
        private void GetTagFromObjectArray(ref object data, ref DataTable dtTagInfo)
        {
            // Rewrites nested JSON values in place through the ref parameter. Arrays are walked
            // element by element, with the results written back into their slots. Dictionaries are
            // rebuilt as new dictionaries and assigned back, and top-level strings are passed to
            // GetTagFromKeyValuePair.
            try
            {
                if (data.GetType().Name.ToUpper() == "OBJECT[]")
                {
                    if (((object[])data).Length > 0)
                    {
                        for (int element = 0; element < ((object[])data).Length; element++)
                        {
                            Dictionary<string, object> JsonObjctArrayDictionary = new Dictionary<string, object>();

                            // Within an array, only elements that are arrays or dictionaries are
                            // walked. Strings, numbers and booleans placed directly in an array
                            // are left as they are. A null element makes GetType throw.
                            if (((object[])data)[element].GetType().Name.ToUpper() == "OBJECT[]")
                            {
                                switch (((object[])data)[element].GetType().Name.ToUpper())
                                {
                                    case "OBJECT[]":
                                        GetTagFromObjectArray(ref ((object[])data)[element], ref dtTagInfo);
                                        break;
                                    case "STRING":
                                        if (!string.IsNullOrWhiteSpace(((object[])data)[element].ToString()))
                                        {
                                            GetTagFromKeyValuePair(((object[])data)[element], ref dtTagInfo);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                if (((object[])data)[element].GetType().Name.ToUpper().Contains("DICTIONARY"))
                                {
                                    GetTagFromObjectArray(ref ((object[])data)[element], ref dtTagInfo);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (data.GetType().Name.ToUpper().Contains("DICTIONARY"))
                    {
                        Dictionary<string, object> JsonObjctDictionary = new Dictionary<string, object>();

                        Dictionary<string, object> retJsonDictionary = new Dictionary<string, object>();



                        // A new dictionary is filled instead of assigning into the one being
                        // enumerated, because changing a Dictionary during a foreach throws.
                        // Nested dictionaries and non-blank strings are rewritten, while arrays
                        // and other values are copied through unchanged.
                        foreach (KeyValuePair<string, object> item in ((Dictionary<string, object>)data))
                        {
                            var newValue = item.Value;

                            // A null value here makes GetType throw. The exception rises to
                            // EvaluateXMLTag, which then returns "".
                            if (item.Value.GetType().Name.ToUpper().Contains("DICTIONARY"))
                            {
                                // A local copy is passed by ref so that the rebuilt dictionary can
                                // be stored under the same key.
                                GetTagFromObjectArray(ref newValue, ref dtTagInfo);
                            }
                            else if (item.Value.GetType().Name.ToUpper() == "STRING")
                            {
                                if (!string.IsNullOrWhiteSpace((string)item.Value))
                                {
                                    newValue = GetTagFromKeyValuePair(item.Value, ref dtTagInfo);
                                }
                            }

                            retJsonDictionary.Add(item.Key, newValue);

                        }


                        data = retJsonDictionary;
                    }
                    else
                    {
                        if (data.GetType().Name.ToUpper() == "STRING")
                        {
                            if (!string.IsNullOrWhiteSpace((string)data))
                            {
                                data = GetTagFromKeyValuePair(data, ref dtTagInfo);
                            }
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
        /// Method to get Tag from dictionary array
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dtTagInfo"></param>
        private void GetTagFromDictionaryArray(ref Dictionary<string, object> data, ref DataTable dtTagInfo)
        {
            // Passes each value through GetTagFromKeyValuePair and writes the result back under
            // its key. The keys are copied to a list first, so assigning through the indexer does
            // not disturb the enumeration.
            object item = null;

            try
            {
                List<string> lstKeys = new List<string>();

                foreach (string oKey in data.Keys.ToList())
                {
                    item = GetTagFromKeyValuePair(data[oKey], ref dtTagInfo);
                    data[oKey] = item;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Method to get Tag from Key/Value pair
        /// </summary>
        /// <param name="item"></param>
        /// <param name="dtTagInfo"></param>
        private object GetTagFromKeyValuePair(object item, ref DataTable dtTagInfo)
        {
            // Changes only strings that are valid XML and carry the repetitive marker, returning
            // the expanded XML from the helper set up in EvaluateXMLTag. Visibility and
            // conditional handling are not applied here. Every other value, including non-XML
            // strings and non-strings, is returned as it is.
            object oData = null;

            try
            {
                if (item.GetType().Name.ToUpper() == "STRING")
                {
                    if (!string.IsNullOrWhiteSpace(item.ToString()) && commonMethod.IsXMLValid(oLogger, item.ToString()).IsValid)
                    {
                        //Check for PelroRio specific Repetitive Tags and XML
                        if (item.ToString().Contains("PelroRioRepetitive=\"Y\"") || item.ToString().Contains("PelroRioRepetitive='Y'"))
                        {
                            oData = evaluateXMLRepeateTag.EvaluateXMLRepetativeTag(item.ToString());
                        }
                        else
                        {
                            oData = item;
                        }
                    }

                    else
                    {
                        oData = item;
                    }
                }
                else
                {
                    oData = item;
                }

                return oData;

            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
