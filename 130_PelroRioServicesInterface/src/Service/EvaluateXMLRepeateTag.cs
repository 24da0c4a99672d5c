/*
 * Expands marked template XML into repeated blocks filled from stored procedure results, and
 * separately keeps or removes elements by a visibility flag. EvaluateXMLRepetativeTag finds
 * elements marked PelroRioRepetitive="Y" and IsParentNode="Y". For each one it runs that element's
 * procedure for the deal number given to the constructor, then passes the block to
 * EvaluateParentNode. That method clones the block once per returned row, fills attributes and
 * leaf text from the row, and puts the clones in place of the block. Nested repetitive blocks
 * inside a clone are expanded recursively through EvaluteChildNode and EvaluateParentNode, which
 * share one DataSet. RemoveUnwantedTags and RemoveAllXmlNamespace are independent passes over XML
 * text.
 */
using PelroRio.Services.Interface.DataContracts;
using PelroRio.Services.Interface.DatabaseClass;
using PelroRio.Services.Interface.Service;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
namespace PelroRio.Services.Interface.Service
{
    /// <summary>
    /// Holds the deal number and a database helper built from the logger; every procedure call made
    /// during expansion passes this deal number.
    /// </summary>
    internal class EvaluateXMLRepeateTag
    {
        private PelroRio.NDLib.Core.Com.Logger oLogger;
        private DB_Common_Function oDbHelper;
        private readonly String STPDealNo = String.Empty;
        private String ParentSPName = String.Empty;
        private String ChildSPName = String.Empty;
        internal EvaluateXMLRepeateTag(String stpDealNo, PelroRio.NDLib.Core.Com.Logger logger)
        {
            STPDealNo = stpDealNo;
            oLogger = logger;
            oDbHelper = new DB_Common_Function(logger);
        }
        /// <summary>
        /// Parses the text, expands every collected block and returns the result with " /&gt;"
        /// shortened to "/&gt;", so empty elements serialize as &lt;Tag/&gt;. Parse and procedure
        /// errors are logged and rethrown.
        /// </summary>
        internal String EvaluateXMLRepetativeTag(String targetFileContent)
        {
            List<FinIQXMLRepetativeBlock> xmlNodeList = new List<FinIQXMLRepetativeBlock>();
            XmlDocument doc;
            String nodeName;
            DataSet dsSet = null;
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();
                doc = new XmlDocument();
                doc.LoadXml(targetFileContent);

                // The namespace manager is filled from the declarations in scope on the first
                // element, so a prefixed root name can still be used as an XPath query.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                XPathNavigator navigator = doc.CreateNavigator();
                navigator.MoveToFollowing(XPathNodeType.Element);
                IDictionary<string, string> namespaces = navigator.GetNamespacesInScope(XmlNamespaceScope.All);
                if (namespaces != null)
                {
                    foreach (KeyValuePair<string, string> item in namespaces)
                    {
                        nsmgr.AddNamespace(item.Key, item.Value);
                    }
                }

                nodeName = doc.DocumentElement.Name;
                // The root name is a relative XPath from the document, so this selects the root
                // element itself. The block search starts at its children, so the root is never
                // taken as a block.
                foreach (XmlNode node in doc.SelectNodes(nodeName, nsmgr))
                {
                    var xmlString = string.Empty;
                    var value = string.Empty;

                    xmlString = node.Name;
                    GetXMLRepetativeBlock(node.ChildNodes, ref xmlNodeList);

                }

                var xmlStringval = string.Empty;
                var valueval = string.Empty;


                // Blocks are visited in the order they were collected: document order, with a
                // parent block listed before any parent block nested inside it.
                foreach (FinIQXMLRepetativeBlock node in xmlNodeList)
                {
                    dsSet = new DataSet();
                    // This first call passes no key parameters and only decides whether the block
                    // is expanded. If it does not report success, the block stays in the output
                    // unchanged, control attributes included. EvaluateParentNode then drops the
                    // table named after the procedure and runs it again with keys.
                    if (oDbHelper.DB_GetSpDataFromDb(ref dsSet, node.StoredProcName, STPDealNo, null) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                    {
                        XmlNode xlNode = node.xmlNode;
                        EvaluateParentNode(ref xlNode, dsSet, doc);
                    }

                }


                return doc.OuterXml.Replace(" />", "/>");

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while EvaluateXMLRepetativeTag  " + ex.ToString());
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Handles each element carrying a non-empty PelroRioVisibleYN attribute. "Y" keeps the
        /// element and drops the attribute, "N" removes the element with its subtree, and any other
        /// value leaves both in place. Errors are logged and rethrown.
        /// </summary>
        internal String RemoveUnwantedTags(String result)
        {
            XmlDocument doc;
            String nodeName;
            IDictionary<string, XmlNode> removeXMLNode = new Dictionary<string, XmlNode>();
            try
            {
                doc = new XmlDocument();
                doc.LoadXml(result);
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                XPathNavigator navigator = doc.CreateNavigator();
                navigator.MoveToFollowing(XPathNodeType.Element);
                IDictionary<string, string> namespaces = navigator.GetNamespacesInScope(XmlNamespaceScope.All);
                if (namespaces != null)
                {
                    foreach (KeyValuePair<string, string> item in namespaces)
                    {
                        nsmgr.AddNamespace(item.Key, item.Value);
                    }
                }
                nodeName = doc.DocumentElement.Name;

                // As in EvaluateXMLRepetativeTag, only the root's children are searched, so a flag
                // on the root itself is ignored.
                foreach (XmlNode node in doc.SelectNodes(nodeName, nsmgr))
                {
                    var xmlString = string.Empty;
                    var value = string.Empty;

                    xmlString = node.Name;
                    GetAttributeByName("PelroRioVisibleYN", node.ChildNodes, ref removeXMLNode);

                }

                // Each key is an absolute path with no positions, so one query returns every
                // element at that path, including same-named siblings that were never recorded
                // themselves. Elements already removed for an earlier path are no longer in the
                // document and are not returned.
                foreach (KeyValuePair<string, XmlNode> node in removeXMLNode)
                {
                    XmlNodeList xNodeList = null;
                    try
                    {
                        nodeName = "";
                        nodeName = node.Key;
                        xNodeList = doc.SelectNodes(nodeName, nsmgr);
                        if (xNodeList != null)
                        {
                            // The query result is copied to a list so removals inside the loop do
                            // not change the sequence being walked.
                            foreach (XmlNode xlNode in xNodeList.Cast<XmlNode>().ToList())
                            {
                                if (xlNode.Attributes.GetNamedItem("PelroRioVisibleYN") != null && !string.IsNullOrWhiteSpace(xlNode.Attributes.GetNamedItem("PelroRioVisibleYN").Value) && xlNode.Attributes.GetNamedItem("PelroRioVisibleYN").Value == "Y")
                                {
                                    xlNode.Attributes.RemoveNamedItem("PelroRioVisibleYN");
                                }
                                else if (xlNode.Attributes.GetNamedItem("PelroRioVisibleYN") != null && !string.IsNullOrWhiteSpace(xlNode.Attributes.GetNamedItem("PelroRioVisibleYN").Value) && xlNode.Attributes.GetNamedItem("PelroRioVisibleYN").Value == "N")
                                {
                                    xlNode.ParentNode.RemoveChild(xlNode);
                                }
                            }

                        }
                    }
                    catch (Exception nm)
                    {
                        throw nm;
                    }
                }

                return doc.OuterXml.Replace(" />", "/>");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while RemoveUnwantedTags " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Walks the subtrees depth first and records each element with a non-empty
        /// PelroRioVisibleYN attribute under its FindXPath path. The first element seen at a path
        /// is kept. A later one at the same path is not recorded and its subtree is not searched,
        /// but the path query in RemoveUnwantedTags still reaches it. Descendants of a recorded
        /// element are also searched, so nested flags are found.
        /// </summary>
        private void GetAttributeByName(String attributeName, XmlNodeList xlNode, ref IDictionary<String, XmlNode> removeXMLNode)
        {
            String removeNodeName = "";
            try
            {
                foreach (XmlNode node in xlNode)
                {
                    if (node.Attributes != null && node.Attributes.Count > 0 && node.Attributes.GetNamedItem("PelroRioVisibleYN") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("PelroRioVisibleYN").Value))
                    {
                        removeNodeName = FindXPath(node);
                        if (!removeXMLNode.ContainsKey(removeNodeName))
                        {
                            removeXMLNode.Add(removeNodeName, node);
                            if (node.ChildNodes.Count > 0)
                            {
                                GetAttributeByName(attributeName, node.ChildNodes, ref removeXMLNode);
                            }
                        }
                    }
                    else if (node.ChildNodes.Count > 0)
                    {
                        GetAttributeByName(attributeName, node.ChildNodes, ref removeXMLNode);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Does the same depth-first walk as GetAttributeByName but collects element references, so
        /// same-named siblings are each kept. An element already in the list is not added again,
        /// and its subtree is not searched again.
        /// </summary>
        private void RemoveTagsByNode(XmlNodeList xmlNode, ref List<XmlNode> removeXMLNode)
        {
            try
            {
                foreach (XmlNode node in xmlNode)
                {
                    if (node.Attributes != null && node.Attributes.Count > 0 && node.Attributes.GetNamedItem("PelroRioVisibleYN") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("PelroRioVisibleYN").Value))
                    {
                        if (!removeXMLNode.Contains(node))
                        {
                            removeXMLNode.Add(node);
                            if (node.ChildNodes.Count > 0)
                            {
                                RemoveTagsByNode(node.ChildNodes, ref removeXMLNode);
                            }
                        }
                    }
                    else if (node.ChildNodes.Count > 0)
                    {
                        RemoveTagsByNode(node.ChildNodes, ref removeXMLNode);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Replaces leaf text anywhere under xl with the row value of the column that text names;
        /// for example, a text node holding NOTIONAL becomes dr["NOTIONAL"].ToString(). Element
        /// text sits in a child text node, so recursion reaches that node before substituting. A
        /// database null becomes an empty string. An unknown column makes the indexer throw, which
        /// is logged and rethrown.
        /// </summary>
        private void EvaluateRepetative(XmlNode xl, DataRow dr)
        {
            try
            {
                foreach (XmlNode node in xl.ChildNodes)
                {
                    if (node.ChildNodes.Count > 0)
                    {
                        EvaluateRepetative(node, dr);
                    }
                    else if (!string.IsNullOrEmpty(node.InnerText))
                    {
                        node.InnerText = dr[node.InnerText].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while EvaluateRepetative : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Collects qualifying blocks depth first into xmlNodeList and descends into nodes that do
        /// not qualify. Each entry stores the element, its procedure, its path and whether
        /// IsPelroRioSingleTag is "Y"; a missing or empty value counts as "N".
        /// </summary>
        private void GetXMLRepetativeBlock(XmlNodeList xlNode, ref List<FinIQXMLRepetativeBlock> xmlNodeList)
        {
            try
            {
                foreach (XmlNode node in xlNode)
                {
                    // Only nodes with PelroRioRepetitive="Y", a StoredProcedure and a non-empty
                    // IsParentNode are taken as blocks. A node whose IsParentNode is anything but
                    // "Y" is skipped along with its whole subtree.
                    if (node.Attributes != null && node.Attributes.Count > 0 && node.Attributes.GetNamedItem("PelroRioRepetitive") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("PelroRioRepetitive").Value) && node.Attributes.GetNamedItem("PelroRioRepetitive").Value == "Y"
                        && node.Attributes.GetNamedItem("StoredProcedure") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("StoredProcedure").Value) && node.Attributes.GetNamedItem("IsParentNode") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("IsParentNode").Value))
                    {
                        string storedProcName = node.Attributes.GetNamedItem("StoredProcedure").Value;
                        string isRepetative = node.Attributes.GetNamedItem("PelroRioRepetitive").Value;
                        string isParentNode = node.Attributes.GetNamedItem("IsParentNode").Value;
                        string isSingleTag = "";
                        if (node.Attributes.GetNamedItem("IsPelroRioSingleTag") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("IsPelroRioSingleTag").Value))
                        {
                            isSingleTag = node.Attributes.GetNamedItem("IsPelroRioSingleTag").Value;
                        }
                        else
                        {
                            isSingleTag = "N";
                        }
                        if (isParentNode == "Y")
                        {
                            // The block's own children are searched too, so a parent block nested
                            // inside another gets its own entry after its ancestor.
                            xmlNodeList.Add(new FinIQXMLRepetativeBlock() { NodeName = node.Name, StoredProcName = storedProcName, xmlNode = node, xPath = FindXPath(node), HasRepetativeBlock = false, IsSingleTag = !string.IsNullOrWhiteSpace(isSingleTag) && isSingleTag == "Y" ? true : false });
                                if (node.ChildNodes.Count > 0)
                                {
                                    GetXMLRepetativeBlock(node.ChildNodes, ref xmlNodeList);
                                }
                        }
                    }
                    else if (node.ChildNodes.Count > 0)
                    {
                        GetXMLRepetativeBlock(node.ChildNodes, ref xmlNodeList);
                    }
                }
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetXMLRepetativeBlock : " + ex.ToString());
                throw ex;
            }
        }

        private String FindXPath(XmlNode node)
        {
            StringBuilder builder = new StringBuilder();
            try
            {
                if (node != null)
                {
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

                }
                else
                {
                    throw new ArgumentException("Only elements and attributes are supported");
                }

                return "";
            }
            catch (Exception ex)
            {
                throw ex;
            }


        }
        /// <summary>
        /// Returns the 1-based position of the element among its parent's child elements of the
        /// same name, counting only those; the root element gives 1. For the third Leg under a Deal
        /// that also holds other children, the result is 3. Throws ArgumentException if the element
        /// is not found among its parent's children.
        /// </summary>
        private int FindElementIndex(XmlElement element)
        {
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
        /// Looks for a direct child of xl named key with non-empty text and returns the first one
        /// found. If there is none, it repeats the search one level up until no parent is left,
        /// then returns an empty string. Only direct children are checked at each level: a DealId
        /// directly under an ancestor is found, but one nested deeper under it is not. Errors are
        /// logged and not rethrown.
        /// </summary>
        private string GetNodeValue(XmlNode xl, string key)
        {
            string result = string.Empty;
            try
            {
                foreach (XmlNode node in xl.ChildNodes)
                {
                    if (node.Name == key)
                    {
                        result = node.InnerText;
                    }
                    if (!string.IsNullOrEmpty(result))
                    {
                        return result;
                    }

                }

                if (xl.ParentNode != null)
                {
                    result = GetNodeValue(xl.ParentNode, key);
                }


            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while GetNodeValue : " + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Expands one block: builds key parameters, reruns the block's procedure, clones the block
        /// once per returned row, fills each clone and replaces the block with all the clones.
        /// Three rows turn the block into three sibling copies. No rows, or a block with no child
        /// nodes, removes the block.
        /// </summary>
        private void EvaluateParentNode(ref XmlNode xl, DataSet dsSet, XmlDocument doc)
        {
            String nodeAttrVal = string.Empty;
            String xmlDoc = string.Empty;
            String repText = string.Empty;
            String KeyName = string.Empty;
            DataRow[] drTable;
            DataTable innerdrTable = new DataTable();
            string storedProcName = string.Empty;

            var xmlString = string.Empty;
            var value = string.Empty;
            Dictionary<String, String> dictKeyValue = new Dictionary<string, string>();
            List<String> lstValues = new List<string>();
            try
            {
                if (xl.Attributes.GetNamedItem("StoredProcedure") != null)
                {
                    storedProcName = xl.Attributes.GetNamedItem("StoredProcedure").Value;
                }

                if (xl.Attributes.GetNamedItem("Key") != null && !string.IsNullOrEmpty(xl.Attributes.GetNamedItem("Key").Value))
                {
                    KeyName = xl.Attributes.GetNamedItem("Key").Value;

                    if (!string.IsNullOrWhiteSpace(KeyName))
                    {
                        // Key holds a comma-separated list of names. Each name is used as is,
                        // without trimming, both as the parameter name and as the element name
                        // looked up from the block's parent upward. A name repeated in the list
                        // makes Add throw.
                        foreach (string key in KeyName.Split(','))
                        {
                            dictKeyValue.Add(key, GetNodeValue(xl.ParentNode, key));
                        }
                    }
                }
                else
                {
                    KeyName = "";
                }

                // A table already in the shared DataSet under this procedure name, from the first
                // call in EvaluateXMLRepetativeTag or an earlier expansion, is dropped so the rows
                // read below come from this call.
                if (dsSet.Tables.Contains(storedProcName))
                {
                    dsSet.Tables.Remove(storedProcName);
                }

                // A failed call is only logged; what happens next depends on the table lookup
                // below.
                if (oDbHelper.DB_GetSpDataFromDb(ref dsSet, storedProcName, STPDealNo, dictKeyValue) == SVCLib.Core.DB.Database_Transaction_Response.Db_Successful)
                {
                    oLogger.LogDebugMessage("storedProcName " + storedProcName + " executed and extracted data for Deal No : " + STPDealNo);

                }
                else
                {
                    oLogger.LogDebugMessage("storedProcName " + storedProcName + " executed and failed to extracted data for Deal No : " + STPDealNo);
                }

                // The table is found by procedure name. If none was added, the indexer gives null
                // and Select throws, which is logged and rethrown.
                drTable = dsSet.Tables[storedProcName].Select();
                xmlDoc = xl.OuterXml;
                var innerXMLText = "";
                if (xl.ChildNodes.Count > 0)
                {
                    foreach (DataRow dr in drTable)
                    {
                        // For single tag change
                        String isSingleTag = "";


                        // Each row gets a fresh deep clone, so substitutions for one row never
                        // reach another. The clone has no parent, so key lookups by nested blocks
                        // inside it stop at the clone's root.
                        XmlNode clonedDoc = xl.CloneNode(true);
                        if (clonedDoc.Attributes.GetNamedItem("IsPelroRioSingleTag") != null && !string.IsNullOrWhiteSpace(clonedDoc.Attributes.GetNamedItem("IsPelroRioSingleTag").Value))
                        {
                            isSingleTag = clonedDoc.Attributes.GetNamedItem("IsPelroRioSingleTag").Value;
                        }
                        else
                        {
                            isSingleTag = "N";
                        }



                        // The control attributes are stripped from each clone so they do not reach
                        // the output; the original block keeps them until it is replaced.
                        clonedDoc.Attributes.RemoveNamedItem("PelroRioRepetitive");
                        clonedDoc.Attributes.RemoveNamedItem("StoredProcedure");
                        clonedDoc.Attributes.RemoveNamedItem("Key");
                        clonedDoc.Attributes.RemoveNamedItem("IsParentNode");
                        clonedDoc.Attributes.RemoveNamedItem("IsPelroRioSingleTag");
                        EvaluateNamedItem(clonedDoc, dr, dsSet, doc);
                        // In single-tag mode, the clone's whole text is taken as one column name;
                        // text CCY becomes the row's CCY value, and setting InnerText replaces any
                        // child elements with that single text.
                        if (isSingleTag.ToUpper() == "Y")
                        {
                            if (!string.IsNullOrWhiteSpace(clonedDoc.InnerText))
                            {
                                clonedDoc.InnerText = DB_Com_Methods.Get_Record_Value(dr, clonedDoc.InnerText);
                            }

                        }
                        else
                        {
                            EvaluteChildNode(clonedDoc, dr, dsSet, doc);
                        }
                        innerXMLText += clonedDoc.OuterXml;
                    }
                }
                // Parsing the joined clones as one fragment lets any number of rows, including
                // none, take the place of the single block node.
                var textString = doc.CreateDocumentFragment();
                textString.InnerXml = innerXMLText;
                xl.ParentNode.ReplaceChild(textString, xl);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while EvaluateParentNode : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Deletes every default or prefixed namespace declaration, with the whitespace before it,
        /// by plain text replacement: &lt;a xmlns="..." xmlns:p="..."&gt; becomes &lt;a&gt;.
        /// Prefixes on element and attribute names, such as p:Leg, stay as they are.
        /// </summary>
        internal string RemoveAllXmlNamespace(string xmlData)
        {
            string pattern = @"\s*xmlns(:\w+)?=""[^""]*""";

            foreach (Match match in Regex.Matches(xmlData, pattern))
            {
                xmlData = xmlData.Replace(match.ToString(), "");
            }
            return xmlData;
        }






        /// <summary>
        /// Replaces each attribute value of the form FNQ:column with the row's value for that
        /// column; for example, Currency="FNQ:CCY" reads column CCY. Only the text between the
        /// first and second colon is used, so FNQ:A:B reads column A. A column the row lacks leaves
        /// the value unchanged, and a failure on one attribute is logged without stopping the rest.
        /// </summary>
        private void EvaluateNamedItem(XmlNode xl2, DataRow dr2, DataSet dsSet, XmlDocument doc)
        {
            XmlAttributeCollection attributeCollection;
            try
            {
                attributeCollection = xl2.Attributes;
                if (attributeCollection.Count > 0)
                {
                    foreach (XmlAttribute att in attributeCollection)
                    {
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(att.InnerText) && att.InnerText.StartsWith("FNQ:"))
                            {
                                string columnName = att.InnerText.Split(':')[1];
                                if (dr2.Table.Columns.Contains(columnName))
                                {
                                    att.InnerText = DB_Com_Methods.Get_Record_Value(dr2, columnName);
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            oLogger.LogErrorMessage("Error while EvaluateNamedItem : " + exp.ToString());
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while EvaluateNamedItem : " + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Fills the children of a cloned block for one row. Leaf text becomes the value of the
        /// column it names, and a nested repetitive child is expanded through EvaluateParentNode
        /// with its own procedure. When dr is null, only nested blocks are expanded.
        /// </summary>
        private void EvaluteChildNode(XmlNode xl, DataRow dr, DataSet dsSet, XmlDocument doc)
        {
            try
            {
                // The children are copied to a list because expanding a nested block replaces that
                // child inside xl while the loop runs.
                foreach (XmlNode node in xl.ChildNodes.Cast<XmlNode>().ToList())
                {
                    // A nested block needs only PelroRioRepetitive="Y" and StoredProcedure. It is
                    // expanded through its own procedure call, with keys looked up from the cloned
                    // ancestors that are already filled in.
                    if (node.Attributes != null && node.Attributes.Count > 0 && node.Attributes.GetNamedItem("PelroRioRepetitive") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("PelroRioRepetitive").Value) && node.Attributes.GetNamedItem("PelroRioRepetitive").Value == "Y"
                        && node.Attributes.GetNamedItem("StoredProcedure") != null && !string.IsNullOrEmpty(node.Attributes.GetNamedItem("StoredProcedure").Value))
                    {
                        XmlNode node1 = node;
                        // Children are handled in order, so when a nested block looks up its keys,
                        // only the siblings before it have had their column names replaced by row
                        // values.
                        EvaluateParentNode(ref node1, dsSet, doc);
                    }
                    else if (dr != null)
                    {
                        if (node.ChildNodes.Count > 0)
                        {
                            EvaluteChildNode(node, dr, dsSet, doc);
                        }
                        else if (!string.IsNullOrEmpty(node.InnerText))
                        {
                            // As in EvaluateRepetative, an unknown column name makes the indexer
                            // throw; the error is logged and rethrown, ending the whole expansion.
                            node.InnerText = dr[node.InnerText].ToString();

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error while EvaluteChildNode : " + ex.ToString());
                throw ex;
            }
        }
    }
}
