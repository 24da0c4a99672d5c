// Replacement for Aspose.Words.Saving's PdfEncryptionDetails (added for 094): the passwords, algorithm and permissions
// of a protected PDF (see PdfSaveOptions).
namespace Aspose.Words.Saving
{
    public class PdfEncryptionDetails
    {
        public PdfEncryptionDetails(string userPassword, string ownerPassword, PdfEncryptionAlgorithm encryptionAlgorithm)
        {
            UserPassword = userPassword;
            OwnerPassword = ownerPassword;
            EncryptionAlgorithm = encryptionAlgorithm;
        }

        public string UserPassword { get; set; }
        public string OwnerPassword { get; set; }
        public PdfEncryptionAlgorithm EncryptionAlgorithm { get; set; }
        public PdfPermissions Permissions { get; set; }
    }
}
