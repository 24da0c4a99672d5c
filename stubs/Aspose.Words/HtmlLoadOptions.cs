// Replacement for Aspose.Words' HtmlLoadOptions (added for 094): an HTML file is read as a document (see HtmlText).
namespace Aspose.Words
{
    public class HtmlLoadOptions : LoadOptions
    {
    }
}
