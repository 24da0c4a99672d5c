using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Replaces a text in a Word document's body, headers and footers, also where Word split it over several runs of a
    /// paragraph: the text element holding a match's first character takes the replacement, the others lose their
    /// part of the match. matchCase false compares without case.
    /// </summary>
    public class TextSearchAndTextReplacer
    {
        public void SearchAndReplace(WordprocessingDocument document, string search, string replace, bool matchCase)
        {
            if (string.IsNullOrEmpty(search))
                return;
            MainDocumentPart main = document.MainDocumentPart;
            IEnumerable<OpenXmlElement> parts = new OpenXmlElement[] { main.Document.Body }
                .Concat(main.HeaderParts.Select(h => (OpenXmlElement)h.Header))
                .Concat(main.FooterParts.Select(f => (OpenXmlElement)f.Footer));
            Regex pattern = new Regex(Regex.Escape(search), matchCase ? RegexOptions.None : RegexOptions.IgnoreCase);

            foreach (Paragraph paragraph in parts.SelectMany(p => p.Descendants<Paragraph>()))
            {
                List<Text> texts = paragraph.Descendants<Text>().ToList();
                // Each character of the paragraph's text, with the text element and offset it stands at.
                var characters = texts.SelectMany(t => Enumerable.Range(0, t.Text.Length).Select(i => new { Element = t, Offset = i })).ToList();
                foreach (Match match in pattern.Matches(string.Concat(texts.Select(t => t.Text))).Cast<Match>().Reverse())
                {
                    var covered = characters.Skip(match.Index).Take(match.Length).GroupBy(c => c.Element).ToList();
                    for (int g = covered.Count - 1; g >= 0; g--)
                    {
                        Text element = covered[g].Key;
                        int offset = covered[g].First().Offset;
                        element.Text = element.Text.Remove(offset, covered[g].Count()).Insert(offset, g == 0 ? replace : "");
                        element.Space = SpaceProcessingModeValues.Preserve;
                    }
                }
            }
        }
    }
}
