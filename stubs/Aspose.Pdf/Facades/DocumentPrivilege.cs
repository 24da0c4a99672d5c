// Replacement for Aspose.Pdf.Facades' DocumentPrivilege (added for 094): what an encrypted PDF lets its reader do.
namespace Aspose.Pdf.Facades
{
    public class DocumentPrivilege
    {
        private DocumentPrivilege(bool allowPrint)
        {
            AllowPrint = allowPrint;
        }

        public static DocumentPrivilege Print => new DocumentPrivilege(true);

        public bool AllowPrint { get; }
    }
}
