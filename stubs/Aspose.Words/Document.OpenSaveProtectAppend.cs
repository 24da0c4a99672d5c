// Added for 094 (document generation), see the project file: a document opened from a file (a .docx as its package; an
// HTML file as paragraphs of its text, see HtmlText), its Range (find and replace), saving, read-only protection,
// appending another document and its runs and content controls. Saving as .docx writes the package; saving in any
// other format (PDF, HTML, text: a renderer, not rebuilt) writes a plain UTF-8 file of the document's text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public partial class Document
    {
        private readonly MemoryStream package = new MemoryStream();

        public Document(string fileName)
            : this(fileName, null)
        {
        }

        public Document(string fileName, LoadOptions loadOptions)
        {
            string extension = Path.GetExtension(fileName).ToUpperInvariant();
            if (loadOptions is HtmlLoadOptions || extension == ".HTML" || extension == ".HTM")
            {
                Word = WordprocessingDocument.Create(package, DocumentFormat.OpenXml.WordprocessingDocumentType.Document);
                Word.AddMainDocumentPart().Document = new W.Document(new W.Body());
                foreach (string line in HtmlText.Lines(File.ReadAllText(fileName, loadOptions?.Encoding ?? Encoding.UTF8)))
                {
                    Word.MainDocumentPart.Document.Body.AppendChild(new W.Paragraph(new W.Run(new W.Text(line) { Space = SpaceProcessingModeValues.Preserve })));
                }
            }
            else
            {
                byte[] bytes = File.ReadAllBytes(fileName);
                package.Write(bytes, 0, bytes.Length);
                Word = WordprocessingDocument.Open(package, true);
            }
            FirstSection = new Section(new Body(Word.MainDocumentPart.Document.Body));
        }

        internal WordprocessingDocument Word { get; }

        /// <summary>The body, headers and footers.</summary>
        internal IEnumerable<OpenXmlElement> Stories =>
            new OpenXmlElement[] { Word.MainDocumentPart.Document.Body }
                .Concat(Word.MainDocumentPart.HeaderParts.Select(p => (OpenXmlElement)p.Header))
                .Concat(Word.MainDocumentPart.FooterParts.Select(p => (OpenXmlElement)p.Footer));

        public Range Range => new Range(Stories.ToArray());

        public void Save(string fileName)
        {
            Save(fileName, null);
        }

        public void Save(string fileName, Saving.SaveOptions saveOptions)
        {
            string extension = Path.GetExtension(fileName).ToUpperInvariant();
            if (extension == ".DOCX" || extension == ".DOC" || extension == ".DOTX")
            {
                Word.Save();
                File.WriteAllBytes(fileName, package.ToArray());
            }
            else
            {
                File.WriteAllText(fileName, string.Join("\r\n", Stories.SelectMany(s => s.Descendants<W.Paragraph>()).Select(p => p.InnerText)), Encoding.UTF8);
            }
        }

        /// <summary>Read-only protection, enforced, with the password's SHA-512 hash (salted, 100000 rounds).</summary>
        public void Protect(ProtectionType type, string password)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            const int spinCount = 100000;
            byte[] hash;
            using (SHA512 sha = SHA512.Create())
            {
                hash = sha.ComputeHash(salt.Concat(Encoding.Unicode.GetBytes(password ?? "")).ToArray());
                for (int round = 0; round < spinCount; round++)
                {
                    hash = sha.ComputeHash(hash.Concat(BitConverter.GetBytes(round)).ToArray());
                }
            }
            DocumentSettingsPart settingsPart = Word.MainDocumentPart.DocumentSettingsPart ?? Word.MainDocumentPart.AddNewPart<DocumentSettingsPart>();
            if (settingsPart.Settings == null)
            {
                settingsPart.Settings = new W.Settings();
            }
            settingsPart.Settings.RemoveAllChildren<W.DocumentProtection>();
            settingsPart.Settings.AddChild(new W.DocumentProtection
            {
                Edit = W.DocumentProtectionValues.ReadOnly,
                Enforcement = true,
                AlgorithmName = "SHA-512",
                HashValue = Convert.ToBase64String(hash),
                SaltValue = Convert.ToBase64String(salt),
                SpinCount = spinCount
            });
        }

        /// <summary>Appends the body content of another document after this one's (before its last section's properties).</summary>
        public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode)
        {
            W.Body body = Word.MainDocumentPart.Document.Body;
            W.SectionProperties last = body.Elements<W.SectionProperties>().LastOrDefault();
            foreach (OpenXmlElement element in srcDoc.Word.MainDocumentPart.Document.Body.ChildElements.Where(e => !(e is W.SectionProperties)))
            {
                if (last != null)
                {
                    body.InsertBefore(element.CloneNode(true), last);
                }
                else
                {
                    body.AppendChild(element.CloneNode(true));
                }
            }
        }

        /// <summary>The runs or content controls of the body, headers and footers (isDeep: at any depth).</summary>
        public NodeCollection GetChildNodes(NodeType nodeType, bool isDeep)
        {
            IEnumerable<OpenXmlElement> found = nodeType == NodeType.Run
                ? Stories.SelectMany(s => s.Descendants<W.Run>())
                : Stories.SelectMany(s => s.Descendants<W.SdtElement>());
            if (!isDeep)
            {
                found = found.Where(e => Stories.Contains(e.Parent));
            }
            return new NodeCollection(found.Select(e => nodeType == NodeType.Run ? (Node)new Run((W.Run)e) : new Markup.StructuredDocumentTag((W.SdtElement)e)).ToList());
        }
    }
}
