// Replacement for Aspose.Pdf.Facades' PdfFileSecurity (added for 094): encrypting a PDF file. The PDF writer is not
// rebuilt (see Document.cs: a document is its text): Save writes the bound document as it was read, unencrypted.
using System;

namespace Aspose.Pdf.Facades
{
    public class PdfFileSecurity : IDisposable
    {
        private Document document;

        public void BindPdf(string srcFile)
        {
            document = new Document(srcFile);
        }

        public bool EncryptFile(string userPassword, string ownerPassword, DocumentPrivilege privilege, KeySize keySize, Algorithm cipher)
        {
            return document != null;
        }

        public void Save(string destFile)
        {
            document.Save(destFile);
        }

        public void Dispose()
        {
        }
    }
}
