/*
 * Internal holder, not a data contract, for one repeating XML block. It keeps the node name, an
 * XPath, the matched node, the evaluated nodes, a stored procedure name and two flags.
 */
namespace PelroRio.Services.Interface.DataContracts
{
    #region NameSpaceInclude
    using System.Xml;
    using System.Collections.Generic;

    #endregion NameSpaceInclude

    internal class FinIQXMLRepetativeBlock
    {
		/// <summary>
		/// evalXMLNode starts as an empty list so callers can add to it without a null check.
		/// IsSingleTag is set to false, which is already its default.
		/// </summary>
		internal FinIQXMLRepetativeBlock()
        {
			this.evalXMLNode = new List<XmlNode>();
			this.IsSingleTag = false;
		}
	
		public string NodeName { get; set; }

		public string xPath { get; set; }

		public XmlNode xmlNode { get; set; }

		public List<XmlNode> evalXMLNode { get; set; }

		public string StoredProcName { get; set; }

		public bool HasRepetativeBlock { get; set; }

		public bool IsSingleTag { get; set; }
    }
}
