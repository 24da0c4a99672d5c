using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PelroRio.Services.DocumentMapping
{
    /// <summary>
    /// Replaces a text in a Word document's body, headers and footers, paragraph by paragraph, also where the text stands
    /// split over several runs (as tags are read, from the paragraphs' joined text): the text element holding a match's
    /// first character takes the replacement, the others lose their part of the match. matchCase false ignores case.
    /// </summary>
    internal class TextSearchAndTextReplacer
    {
        internal void SearchAndReplace(WordprocessingDocument wordDoc, string search, string replace, bool matchCase)
        {
            MainDocumentPart main = wordDoc.MainDocumentPart;
            IEnumerable<OpenXmlElement> parts = new OpenXmlElement[] { main.Document.Body }
                .Concat(main.HeaderParts.Select(h => (OpenXmlElement)h.Header))
                .Concat(main.FooterParts.Select(f => (OpenXmlElement)f.Footer));
            Regex pattern = new Regex(Regex.Escape(search), matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);
            foreach (Paragraph paragraph in parts.SelectMany(p => p.Descendants<Paragraph>()))
            {
                List<Text> texts = paragraph.Descendants<Text>().ToList();
                // The text element and offset of each character of the paragraph's text.
                var at = texts.SelectMany(t => t.Text.Select((c, i) => new { Element = t, Offset = i })).ToList();
                foreach (Match match in pattern.Matches(string.Concat(texts.Select(t => t.Text))).Cast<Match>().Reverse())
                {
                    var pieces = at.Skip(match.Index).Take(match.Length).GroupBy(c => c.Element).ToList();
                    for (int i = pieces.Count - 1; i >= 0; i--)
                    {
                        int offset = pieces[i].First().Offset;
                        pieces[i].Key.Text = pieces[i].Key.Text.Remove(offset, pieces[i].Count()).Insert(offset, i == 0 ? replace : "");
                        pieces[i].Key.Space = SpaceProcessingModeValues.Preserve;
                    }
                }
            }
        }
    }
}
