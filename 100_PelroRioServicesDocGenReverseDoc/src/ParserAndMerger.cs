using PelroRio.NDLib.Core.Com;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PelroRio.Services.DocGen.ReverseDocumentGeneration
{
    /// <summary>
    /// Compares the template (old) with the client term sheet (new) word by word (HTML tags and block
    /// expressions, e.g. dates, count as one word), reads each template tag's value from the term sheet
    /// text that stands in its place, and returns the merged HTML (removed text in del, added in ins).
    /// </summary>
    internal class ParserAndMerger
    {
        private readonly string oldText;
        private readonly string newText;
        private readonly Logger logger;
        private readonly List<Regex> blockExpressions = new List<Regex>();

        internal ParserAndMerger(string oldText, string newText, Logger logger)
        {
            this.oldText = oldText ?? "";
            this.newText = newText ?? "";
            this.logger = logger;
        }

        internal void AddBlockExpression(Regex expression)
        {
            blockExpressions.Add(expression);
        }

        /// <summary>
        /// Fills the value of each tag of <paramref name="md5Tags"/> found in a changed run of the template;
        /// counts the changed runs in <paramref name="iDiffCount"/> and sets <paramref name="blnIsFoound"/>
        /// when a tag got a value.
        /// </summary>
        internal string ParseMerge(RequestParameter requestParameter, ref Dictionary<string, string> md5Tags, ref string logMessage, ref int iDiffCount, ref string blockWords, ref string wordSimilarity, ref bool blnIsFoound, ref bool blnComporessFiles)
        {
            List<string> oldWords = Split(oldText);
            List<string> newWords = Split(newText);
            StringBuilder merged = new StringBuilder();
            Dictionary<string, string> tags = md5Tags;
            int positionInOld = 0, positionInNew = 0;
            foreach (Match match in MatchingBlocks(oldWords, newWords).Concat(new[] { new Match(oldWords.Count, newWords.Count, 0) }))
            {
                List<string> removed = oldWords.GetRange(positionInOld, match.StartInOld - positionInOld);
                List<string> added = newWords.GetRange(positionInNew, match.StartInNew - positionInNew);
                if (removed.Any(w => w.Trim().Length > 0) || added.Any(w => w.Trim().Length > 0))
                {
                    iDiffCount++;
                    string value = Regex.Replace(string.Concat(added), "<[^>]*>", " ").Trim();
                    foreach (string tag in removed.Select(w => w.Trim()).Where(w => tags.ContainsKey(w)).Take(1))
                    {
                        md5Tags[tag] = value;
                        blnIsFoound = true;
                        logger?.LogDebugMessage("ParseMerge : " + tag + " = " + value);
                    }
                    if (removed.Count > 0) merged.Append("<del>").Append(string.Concat(removed)).Append("</del>");
                    if (added.Count > 0) merged.Append("<ins>").Append(string.Concat(added)).Append("</ins>");
                }
                merged.Append(string.Concat(oldWords.GetRange(match.StartInOld, match.Size)));
                positionInOld = match.EndInOld;
                positionInNew = match.EndInNew;
            }
            logMessage = logMessage + "<p>Parse and merge difference count : " + iDiffCount + "</p>";
            return merged.ToString();
        }

        /// <summary>HTML tags, block expression matches, words and runs of white space, in order.</summary>
        private List<string> Split(string text)
        {
            string blocks = string.Join("|", blockExpressions.Select(r => "(?:" + r + ")").Where(p => p != "(?:)"));
            Regex words = new Regex((blocks.Length > 0 ? blocks + "|" : "") + @"<[^>]*>|\s+|[^\s<]+", RegexOptions.IgnoreCase);
            return words.Matches(text).Cast<System.Text.RegularExpressions.Match>().Select(m => m.Value).Where(v => v.Length > 0).ToList();
        }

        /// <summary>
        /// The runs of words common to both texts, in order (longest common subsequence). White space matches only beside a
        /// matching word, so that it anchors no match inside a changed run.
        /// </summary>
        private static List<Match> MatchingBlocks(List<string> oldWords, List<string> newWords)
        {
            System.Func<int, int, bool> same = (i, j) => oldWords[i] == newWords[j] && (oldWords[i].Trim().Length > 0
                || (i > 0 && j > 0 && oldWords[i - 1] == newWords[j - 1]) || (i + 1 < oldWords.Count && j + 1 < newWords.Count && oldWords[i + 1] == newWords[j + 1]));
            int[,] common = new int[oldWords.Count + 1, newWords.Count + 1];
            for (int i = oldWords.Count - 1; i >= 0; i--)
                for (int j = newWords.Count - 1; j >= 0; j--)
                    common[i, j] = same(i, j) ? common[i + 1, j + 1] + 1 : System.Math.Max(common[i + 1, j], common[i, j + 1]);
            List<Match> matches = new List<Match>();
            int x = 0, y = 0;
            while (x < oldWords.Count && y < newWords.Count)
            {
                if (same(x, y))
                {
                    if (matches.Count > 0 && matches[matches.Count - 1].EndInOld == x && matches[matches.Count - 1].EndInNew == y)
                        matches[matches.Count - 1].Size++;
                    else
                        matches.Add(new Match(x, y, 1));
                    x++; y++;
                }
                else if (common[x + 1, y] >= common[x, y + 1]) x++;
                else y++;
            }
            return matches;
        }
    }
}
