// Replacement for Aspose.Pdf's PdfFormat (added for 094): the PDF standard that a document is converted to.
namespace Aspose.Pdf
{
    public enum PdfFormat
    {
        PDF_A_2B
    }
}
