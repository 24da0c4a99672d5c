// Added for 096 (document mapping), see the project file: a document opened from a .docx file, and Save, which renders
// nothing (a PDF is a renderer's work, not rebuilt): it writes a plain UTF-8 file of the body's paragraphs' text.
using System.IO;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public partial class Document
    {
        private readonly string[] paragraphs;

        public Document(string fileName)
        {
            using (WordprocessingDocument document = WordprocessingDocument.Open(fileName, false))
            {
                W.Body body = document.MainDocumentPart.Document.Body;
                FirstSection = new Section(new Body(body));
                paragraphs = body.Descendants<W.Paragraph>().Select(p => p.InnerText).ToArray();
            }
        }

        public void Save(string fileName)
        {
            File.WriteAllText(fileName, string.Join("\r\n", paragraphs), Encoding.UTF8);
        }
    }
}
