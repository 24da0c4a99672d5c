/*
 * Reads the whole character stream once in the constructor, turns it into a queue of tokens, and
 * hands them out one at a time. Scan splits the text into lines and compares each line's leading
 * spaces with a stack of open indentation levels, which gives the INDENT, NEWLINE and DEDENT
 * tokens between lines. It then passes each non-blank line to ScanLine for its words, numbers,
 * strings and operators. NextToken leaves the final EOF token in the queue, so every call after
 * the end returns EOF again.
 */
using System;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;

namespace ParserCSWithIndent
{
    /// <summary>
    /// Lexer for the indented pricing script (the generated lexer of ParserCS.g4 is not in the
    /// sources). Gives the token types of ParserCSParser; indentation as in Python: a line indented
    /// deeper than the one before gets INDENT in place of its NEWLINE, a line indented less gets
    /// NEWLINE and one DEDENT per closed level. Blank lines give no tokens.
    /// </summary>
    public class ParserCSLexer : ITokenSource
    {
        private readonly ICharStream input;
        /// <summary>
        /// Filled completely by Scan during construction, then drained by NextToken; Scan always
        /// ends it with an EOF token, so it is never empty afterwards.
        /// </summary>
        private readonly Queue<IToken> tokens = new Queue<IToken>();

        /// <summary>
        /// Matching is case-sensitive, so "if" and "IF" give different types. AND/OR share
        /// LOGICALOPR and True/False share BOOL, so the parser tells them apart only by the token
        /// text.
        /// </summary>
        private static readonly Dictionary<string, int> Keywords = new Dictionary<string, int>
        {
            { "return", ParserCSParser.ReturnKeywordToken }, { "if", ParserCSParser.IF }, { "then", ParserCSParser.THEN },
            { "elseif", ParserCSParser.ELSEIF }, { "else", ParserCSParser.ELSE }, { "IF", ParserCSParser.IFT },
            { "NOT", ParserCSParser.NOT }, { "excel", ParserCSParser.EXCEL }, { "tracked", ParserCSParser.TRACKED },
            { "create", ParserCSParser.CREATE }, { "section", ParserCSParser.SECTION },
            { "AND", ParserCSParser.LOGICALOPR }, { "OR", ParserCSParser.LOGICALOPR },
            { "True", ParserCSParser.BOOL }, { "False", ParserCSParser.BOOL }
        };

        /// <summary>
        /// ScanLine tries two-character entries before single ones, so "&gt;=" becomes one COMPOPE
        /// rather than "&gt;" followed by "=".
        /// </summary>
        private static readonly Dictionary<string, int> Operators = new Dictionary<string, int>
        {
            { "==", ParserCSParser.COMPOPE }, { "!=", ParserCSParser.COMPOPE }, { ">=", ParserCSParser.COMPOPE }, { "<=", ParserCSParser.COMPOPE },
            { "<", ParserCSParser.COMPOPE }, { ">", ParserCSParser.COMPOPE }, { "=", ParserCSParser.EQL },
            { ":", ParserCSParser.ColonToken }, { "^", ParserCSParser.CaretToken }, { ".", ParserCSParser.DotToken },
            { "(", ParserCSParser.OpenParenToken }, { ",", ParserCSParser.CommaToken }, { ")", ParserCSParser.CloseParenToken },
            { "[", ParserCSParser.OpenBracketToken }, { "]", ParserCSParser.CloseBracketToken },
            { "*", ParserCSParser.MUL }, { "/", ParserCSParser.DIV }, { "+", ParserCSParser.ADD }, { "-", ParserCSParser.SUB },
            { "%", ParserCSParser.MOD }, { "~", ParserCSParser.NEG }, { "?", ParserCSParser.CONDOP }
        };

        public ParserCSLexer(ICharStream input)
        {
            this.input = input;
            // Interval.Of has an inclusive end, so Size - 1 covers the whole text. An empty stream
            // gives an empty string, which yields only the EOF token.
            Scan(input.Size > 0 ? input.GetText(Interval.Of(0, input.Size - 1)) : string.Empty);
        }

        private void Scan(string text)
        {
            Stack<int> indentations = new Stack<int>();
            // The base level 0 is never popped: indent is never negative, and the final loop stops
            // at one entry.
            indentations.Push(0);
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            for (int lineNo = 0; lineNo < lines.Length; lineNo++)
            {
                string line = lines[lineNo];
                // Only spaces count as indentation; a tab is not skipped here and later makes
                // ScanLine throw.
                int indent = 0;
                while (indent < line.Length && line[indent] == ' ') indent++;
                // Lines of nothing but spaces produce no tokens and do not affect indentation; a
                // comment-only line is not blank.
                if (indent == line.Length) continue;

                // The first non-blank line gets no separator token, and its indentation is not
                // pushed.
                if (tokens.Count > 0)
                {
                    if (indent > indentations.Peek())
                    {
                        indentations.Push(indent);
                        // INDENT takes the place of NEWLINE, so a deeper line is never preceded by
                        // both.
                        Add(ParserCSParser.INDENT, "", lineNo);
                    }
                    else
                    {
                        Add(ParserCSParser.NEWLINE, "\n", lineNo);
                        // Example: with levels [0, 4, 8] and a line at indent 0, this emits
                        // NEWLINE, DEDENT, DEDENT and leaves [0].
                        while (indent < indentations.Peek())
                        {
                            indentations.Pop();
                            Add(ParserCSParser.DEDENT, "", lineNo);
                        }
                    }
                }
                // Passing indent skips the leading spaces already measured. Tokens inside the line
                // get a one-based line number, while the separator tokens above carry the
                // zero-based index of the new line.
                ScanLine(line, indent, lineNo + 1);
            }
            // Closes the last line, then emits one DEDENT per level still open, so every INDENT is
            // balanced before EOF.
            if (tokens.Count > 0) Add(ParserCSParser.NEWLINE, "\n", lines.Length);
            while (indentations.Count > 1)
            {
                indentations.Pop();
                Add(ParserCSParser.DEDENT, "", lines.Length);
            }
            Add(TokenConstants.Eof, "<EOF>", lines.Length);
        }

        private void ScanLine(string line, int pos, int lineNo)
        {
            while (pos < line.Length)
            {
                char c = line[pos];
                int start = pos;
                if (c == ' ') { pos++; continue; }
                // A comment runs to the end of the line and stays on the default channel as a
                // COMMENT token.
                if (line.Substring(pos).StartsWith("//"))
                {
                    Add(ParserCSParser.COMMENT, line.Substring(pos), lineNo);
                    return;
                }
                if (line.Substring(pos).StartsWith("\"\"\"") || line.Substring(pos).StartsWith("'''"))
                {
                    // Only the three quote characters become a token; whatever follows them is
                    // lexed as ordinary tokens.
                    Add(c == '"' ? ParserCSParser.TRIPDOU : ParserCSParser.TRIPS, line.Substring(pos, 3), lineNo);
                    pos += 3;
                    continue;
                }
                if (c == '"' || c == '\'')
                {
                    // There are no escapes: the next matching quote ends the string, and a missing
                    // one runs it to the end of the line. Example: 'ab' at pos 0 gives end 3, pos
                    // 4, and the token text 'ab' with its quotes.
                    int end = line.IndexOf(c, pos + 1);
                    pos = end < 0 ? line.Length : end + 1;
                    Add(ParserCSParser.STRING, line.Substring(start, pos - start), lineNo);
                    continue;
                }
                if (char.IsDigit(c))
                {
                    while (pos < line.Length && char.IsDigit(line[pos])) pos++;
                    int type = ParserCSParser.INT;
                    // A digit must follow the dot: "3.5" is DOUBLE, while "3." or "3.x" is INT
                    // followed by DotToken.
                    if (pos + 1 < line.Length && line[pos] == '.' && char.IsDigit(line[pos + 1]))
                    {
                        pos++;
                        while (pos < line.Length && char.IsDigit(line[pos])) pos++;
                        type = ParserCSParser.DOUBLE;
                    }
                    Add(type, line.Substring(start, pos - start), lineNo);
                    continue;
                }
                // && binds tighter than ||, so only an ASCII letter or an underscore starts a
                // word; other letters fall through to UNICODECHAR.
                if (char.IsLetter(c) && c < 128 || c == '_')
                {
                    while (pos < line.Length && (char.IsLetterOrDigit(line[pos]) && line[pos] < 128 || line[pos] == '_')) pos++;
                    string word = line.Substring(start, pos - start);
                    int type;
                    Add(Keywords.TryGetValue(word, out type) ? type : ParserCSParser.IDENTIFIER, word, lineNo);
                    continue;
                }
                if (c >= 128)
                {
                    while (pos < line.Length && line[pos] >= 128) pos++;
                    Add(ParserCSParser.UNICODECHAR, line.Substring(start, pos - start), lineNo);
                    continue;
                }
                int opType;
                // The length guard keeps Substring inside the line.
                if (pos + 1 < line.Length && Operators.TryGetValue(line.Substring(pos, 2), out opType))
                {
                    Add(opType, line.Substring(pos, 2), lineNo);
                    pos += 2;
                    continue;
                }
                if (!Operators.TryGetValue(c.ToString(), out opType))
                {
                    // Any other character, such as a lone '!' or a tab, stops the whole scan; the
                    // column is the zero-based position.
                    throw new ArgumentException("Unexpected character '" + c + "' at line " + lineNo + ", column " + pos);
                }
                Add(opType, c.ToString(), lineNo);
                pos++;
            }
        }

        private void Add(int type, string text, int lineNo)
        {
            // With its source, so that the parser's error recovery can make a missing token from it.
            CommonToken token = new CommonToken(Tuple.Create<ITokenSource, ICharStream>(this, input), type, TokenConstants.DefaultChannel, -1, -1);
            token.Text = text;
            token.Line = lineNo;
            tokens.Enqueue(token);
        }

        public IToken NextToken()
        {
            return tokens.Count > 1 ? tokens.Dequeue() : tokens.Peek();
        }

        /// <summary>
        /// Line and Column describe the head of the queue, the token NextToken will return next.
        /// </summary>
        public int Line { get { return tokens.Count > 0 ? tokens.Peek().Line : 0; } }

        public int Column { get { return tokens.Count > 0 ? tokens.Peek().Column : -1; } }

        public ICharStream InputStream { get { return input; } }

        public string SourceName { get { return input.SourceName; } }

        public ITokenFactory TokenFactory { get; set; } = CommonTokenFactory.Default;
    }
}
