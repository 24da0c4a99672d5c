// Replacement for Aspose.Words' PdfEncryptionAlgorithm (added for 094): a PDF's encryption.
namespace Aspose.Words.Saving
{
    public enum PdfEncryptionAlgorithm
    {
        RC4_128
    }
}
