// Replacement for Aspose.Pdf's LoadOptions (added for 094): how a document is read (see Document.HtmlLoadingAndConversion.cs).
namespace Aspose.Pdf
{
    public abstract class LoadOptions
    {
    }
}
