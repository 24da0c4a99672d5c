// Replacement for Aspose.Pdf's SaveOptions (added for 094): the options of Document.Save (see Document.HtmlLoadingAndConversion.cs).
namespace Aspose.Pdf
{
    public abstract class SaveOptions
    {
    }
}
