// Replacement for Aspose.Words' SdtType (added for 094): a content control's kind.
namespace Aspose.Words.Markup
{
    public enum SdtType
    {
        RichText,
        PlainText,
        Other
    }
}
