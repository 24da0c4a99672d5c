// Added for 094 (document generation), see Document.cs: a document opened from an HTML file is one page holding the
// HTML's text (tags dropped, a line for each paragraph, line break, row or block; HTML layout is not rebuilt); saving
// with options (HTML, Word: renderers, not rebuilt) writes the same plain UTF-8 file of the pages' text, and the
// PDF/A conversion changes nothing (answers true).
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace Aspose.Pdf
{
    public partial class Document
    {
        public Document(string filename, LoadOptions options)
        {
            string html = Regex.Replace(File.ReadAllText(filename), @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<br\s*/?>|</(p|div|tr|li|h[1-6]|table)\s*>", "\n", RegexOptions.IgnoreCase);
            Pages = new PageCollection();
            Pages.Items.Add(new Page(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""))));
        }

        public void Save(string outputFileName, SaveOptions options)
        {
            Save(outputFileName);
        }

        public bool Convert(Stream outputLogStream, PdfFormat format, ConvertErrorAction action)
        {
            return true;
        }
    }
}
