// Replacement for Aspose.Words' Document (see the project file): a .docx read with DocumentFormat.OpenXml; its body's
// tables are those of the first (only) section, as Aspose's FirstSection.Body.Tables gives them.
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public partial class Document
    {
        public Document(Stream stream)
        {
            using (WordprocessingDocument document = WordprocessingDocument.Open(stream, false))
            {
                FirstSection = new Section(new Body(document.MainDocumentPart.Document.Body));
            }
        }

        public Section FirstSection { get; }
    }

    public class Section
    {
        internal Section(Body body)
        {
            Body = body;
        }

        public Body Body { get; }
    }

    public class Body
    {
        internal Body(W.Body body)
        {
            Tables = new Tables.TableCollection(body);
        }

        /// <summary>The tables standing directly in the body, in order.</summary>
        public Tables.TableCollection Tables { get; }
    }

    /// <summary>A node's text as Aspose gives it: each paragraph ends with "\r", a table cell with "\a".</summary>
    public class Range
    {
        internal Range(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
