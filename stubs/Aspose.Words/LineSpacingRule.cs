// Replacement for Aspose.Words' LineSpacingRule (added for 094): how a paragraph's line spacing is read (Exactly: in points).
namespace Aspose.Words
{
    public enum LineSpacingRule
    {
        Multiple,
        Exactly
    }
}
