// Replacement for Aspose.Pdf's HtmlLoadOptions (added for 094): an HTML file read as a document, and the page it is
// laid out on (kept; the layout is not rebuilt).
namespace Aspose.Pdf
{
    public class HtmlLoadOptions : LoadOptions
    {
        public PageInfo PageInfo { get; set; } = new PageInfo();
    }
}
