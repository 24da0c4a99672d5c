// Replacement for Aspose.Words' Node (added for 094): a node of a document, over its DocumentFormat.OpenXml element.
using DocumentFormat.OpenXml;

namespace Aspose.Words
{
    public abstract class Node
    {
        internal Node(OpenXmlElement element)
        {
            Element = element;
        }

        internal OpenXmlElement Element { get; }
    }
}
