// Replacement for Aspose.Words' NodeType (added for 094): the kinds of node that Document.GetChildNodes finds.
namespace Aspose.Words
{
    public enum NodeType
    {
        Run,
        StructuredDocumentTag
    }
}
