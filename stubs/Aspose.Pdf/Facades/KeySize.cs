// Replacement for Aspose.Pdf.Facades' KeySize (added for 094): the key length of a PDF's encryption.
namespace Aspose.Pdf.Facades
{
    public enum KeySize
    {
        x256
    }
}
