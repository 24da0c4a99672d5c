// Added for 094 (document generation): a document's range (body, headers, footers) and its find and replace, where
// a match may run over several runs of a paragraph: the run holding its start takes the replacement (and keeps
// its formatting), the others lose their part of the match.
using System;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public partial class Range
    {
        private readonly OpenXmlElement[] stories;

        internal Range(OpenXmlElement[] stories)
            : this(string.Concat(stories.Select(s => s.InnerText)))
        {
            this.stories = stories;
        }

        /// <summary>Replaces each occurrence of the text; answers the number replaced.</summary>
        public int Replace(string pattern, string replacement, Replacing.FindReplaceOptions options)
        {
            StringComparison comparison = options != null && options.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int count = 0;
            foreach (W.Paragraph paragraph in stories.SelectMany(s => s.Descendants<W.Paragraph>()))
            {
                List<W.Text> texts = paragraph.Descendants<W.Text>().ToList();
                int at = pattern.Length == 0 ? -1 : string.Concat(texts.Select(t => t.Text)).IndexOf(pattern, comparison);
                while (at >= 0)
                {
                    int start = 0;
                    foreach (W.Text text in texts)
                    {
                        int length = text.Text.Length;
                        int from = Math.Max(at, start), to = Math.Min(at + pattern.Length, start + length);
                        if (from < to)
                        {
                            text.Text = text.Text.Substring(0, from - start) + (from == at ? replacement : "") + text.Text.Substring(to - start);
                            text.Space = SpaceProcessingModeValues.Preserve;
                        }
                        start += length;
                    }
                    count++;
                    at = string.Concat(texts.Select(t => t.Text)).IndexOf(pattern, at + replacement.Length, comparison);
                }
            }
            return count;
        }
    }
}
