// Replacement for Aspose.Pdf's DocSaveOptions (added for 094): the options of saving as a Word document (kept; the
// converter is not rebuilt, see Document.HtmlLoadingAndConversion.cs).
namespace Aspose.Pdf
{
    public class DocSaveOptions : SaveOptions
    {
        public enum DocFormat
        {
            Doc,
            DocX
        }

        public DocFormat Format { get; set; }
    }
}
