// Replacement for Aspose.Words.Saving's PdfSaveOptions (added for 094): the options of saving as PDF, a renderer that is
// not rebuilt (Document.Save writes the plain text file), so its encryption is not applied.
namespace Aspose.Words.Saving
{
    public class PdfSaveOptions : SaveOptions
    {
        public PdfEncryptionDetails EncryptionDetails { get; set; }
    }
}
