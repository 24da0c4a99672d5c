// Replacement for Aspose.Pdf.Facades' Algorithm (added for 094): the cipher of a PDF's encryption.
namespace Aspose.Pdf.Facades
{
    public enum Algorithm
    {
        AES
    }
}
