// Replacement for Aspose.Pdf's Document (Aspose.PDF for .NET, a paid product that can't be had here). No PDF reader or
// renderer is rebuilt: a document is opened from a file as one page holding the file's text (the reports that 058 merges
// are the plain text documents of the Report Viewer stand-in), pages of other documents can be added to it, and Save
// writes a plain UTF-8 file of its pages' text, one after the other. One opened from a stream (100's term sheets) is
// its UTF-8 text, likewise one page.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Aspose.Pdf
{
    public partial class Document : IDisposable
    {
        public Document(string filename)
        {
            Pages = new PageCollection();
            Pages.Items.Add(new Page(File.ReadAllText(filename)));
        }

        public Document(Stream input)
        {
            Pages = new PageCollection();
            Pages.Items.Add(new Page(new StreamReader(input, Encoding.UTF8).ReadToEnd()));
        }

        public PageCollection Pages { get; }

        public void Save(string outputFileName)
        {
            File.WriteAllText(outputFileName, string.Concat(Pages.Items.Select(p => p.Text)), Encoding.UTF8);
        }

        public void Dispose()
        {
        }
    }
}
