/*
 * Bridges System.Xml and LINQ to XML. Two helpers copy an XmlDocument or XmlNode into a new
 * XDocument by replaying it through that document's writer, and a third renders any XContainer as
 * indented text. A message-only exception type sits alongside them.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace PelroRio.Services.DocumentGeneration
{
    internal static class Extensions
    {
        /// <summary>
        /// Produces indented XML with no declaration and each attribute on its own line. The writer
        /// is disposed before sb is read, so all buffered output is flushed into it.
        /// </summary>
        internal static string ToStringAlignAttributes(this XContainer xContainer)
        {
            XmlWriterSettings ws = new XmlWriterSettings();

            ws.Indent = true;
            ws.OmitXmlDeclaration = true;
            ws.NewLineOnAttributes = true;

            StringBuilder sb = new StringBuilder();

            using (XmlWriter writer = XmlWriter.Create(sb, ws))
                xContainer.WriteTo(writer);

            return sb.ToString();
        }

        internal static XDocument GetXDocument(this XmlDocument document)
        {
            XDocument xDocument = new XDocument();
            using (XmlWriter xmlWriter = xDocument.CreateWriter())
                document.WriteTo(xmlWriter);
            //Create XDeclaration based on XmlDeclaration node.
            XmlDeclaration xName = document.ChildNodes.OfType<XmlDeclaration>().FirstOrDefault();
            // If the source has no declaration node, none is set here.
            if (xName != null)
            {
                xDocument.Declaration = new XDeclaration(xName.Version, xName.Encoding, xName.Standalone);
            }
            return xDocument;
        }

        internal static XElement GetXElement(this XmlNode node)
        {
            // The node is replayed into an empty XDocument, and for an element node its copy
            // becomes Root.
            XDocument xDoc = new XDocument();
            using (XmlWriter xmlWriter = xDoc.CreateWriter())
                node.WriteTo(xmlWriter);
            return xDoc.Root;
        }
    }
    internal class SearchAndReplaceException : Exception
    {
        public SearchAndReplaceException(string message)
            : base(message)
        {
        }
    }
}
