// Replacement for Aspose.Words' ParagraphAlignment (added for 094): a paragraph's alignment.
namespace Aspose.Words
{
    public enum ParagraphAlignment
    {
        Left,
        Center
    }
}
