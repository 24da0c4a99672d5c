// Added for 094: the stand-in of Aspose's HTML import (not rebuilt): an HTML text's lines, a line for each paragraph,
// line break, heading, list item, table row or block; table cells separated by tabs; tags dropped, entities decoded.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Aspose.Words
{
    internal static class HtmlText
    {
        internal static List<string> Lines(string html)
        {
            string text = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"\s*[\r\n]+\s*", " ");
            text = Regex.Replace(text, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</(p|div|tr|li|h[1-6]|table|center)\s*>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", ""));
            return text.Split('\n').Select(l => l.Trim(' ', '\t')).Where(l => l.Length > 0).ToList();
        }
    }
}
