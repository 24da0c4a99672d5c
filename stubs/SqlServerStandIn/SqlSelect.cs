// Part of SqlServerStandIn, a plain stand-in for SQL Server (see Program.cs): what it reads of a SELECT's text.
//   - A SELECT without FROM that calls a function (SELECT dbo.fn(@a, @b), SELECT DB..fn(...) AS x,
//     SELECT COLUMNPROPERTY(...)) is answered as a procedure call is: with the rows of <data>/<fn>.csv. One of text and
//     number literals and known variables alone ('a' AS x, 2 y, @v z) gets its one row; an item may be a simple CASE of those,
//     CONVERT(date, ...) and GETDATE() (CASE CONVERT(date, @d) WHEN CONVERT(date, GETDATE()) THEN 'True' ELSE 'False' END).
//   - A variable's value (see Program.Assign) is a string: text, @variables and columns joined by + (NULL where a part is
//     NULL), a number or NULL.
//   - The WHERE of a SELECT keeps the rows that match its conditions col = @param, col = 'text' or col = number
//     joined by AND (the column may carry its table or alias, in brackets or not). A condition it can't read
//     (IN, LIKE, <, a function, a sub-query ...) or on a column that the file lacks is left out; an OR leaves all
//     rows. Text compares as SQL Server's usual collation does (case-insensitive, trailing spaces ignored);
//     NULL matches nothing; a parameter takes the value that the request carried.
//   - A SELECT of COUNT(*), COUNT(1) or COUNT(column) alone (an alias allowed) gets one row: the number of rows that the WHERE
//     keeps (of COUNT(column), those where the column is not NULL; 0 with no file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    static class SqlSelect
    {
        // A text literal (N'...', '' for a quote) as group text, or a number as group num.
        internal const string Literal = @"N?'(?<text>([^']|'')*)'|(?<num>[-+]?\d+(\.\d+)?)";

        static readonly Regex Condition = new Regex(
            @"^\s*((\[[^\]]*\]|\w+)\s*\.\s*)*(\[(?<col>[^\]]*)\]|(?<col>[A-Za-z_]\w*))\s*=\s*((?<param>@\w+)|" + Literal + @")\s*$",
            RegexOptions.IgnoreCase);

        // The name of the function that a SELECT without FROM calls (fn, dbo.fn, DB..fn), as a match of group "name".
        public static Match Function(string statement)
        {
            return Regex.Match(statement, @"^\s*SELECT\s+(?<name>(\[[^\]]*\]|[\w#$@]+)(\s*\.\s*(\[[^\]]*\]|[\w#$@]*))*)\s*\(", RegexOptions.IgnoreCase);
        }

        // The one row of a SELECT without FROM whose items are all text or number literals or known variables ('a' AS x, 'b' y,
        // z = 1, 2, @v), as SQL Server gives it; null for any other SELECT.
        public static CsvTable Literals(string statement, Dictionary<string, string> variables)
        {
            Match select = Regex.Match(statement, @"^\s*SELECT\s+", RegexOptions.IgnoreCase);
            if (!select.Success)
                return null;
            string list = statement.Substring(select.Length), masked = Mask(list);
            var t = new CsvTable { File = "literals" };
            var row = new List<object>();
            int from = 0;
            foreach (int comma in masked.Select((c, i) => c == ',' ? i : -1).Where(i => i >= 0).Concat(new[] { list.Length }))
            {
                string item = list.Substring(from, comma - from);
                Match simpleCase = SimpleCase.Match(item);
                if (simpleCase.Success)
                    item = Case(simpleCase, variables) + simpleCase.Groups["rest"].Value;
                Match m = Regex.Match(item,
                    @"^\s*((\[(?<alias>[^\]]*)\]|(?<alias>\w+))\s*=\s*)?(" + Literal + @"|(?<var>@\w+))\s*((AS\s+)?(\[(?<alias>[^\]]*)\]|'(?<alias>[^']*)'|(?<alias>\w+)))?\s*$", RegexOptions.IgnoreCase);
                string value = null;
                if (!m.Success || m.Groups["var"].Success && !variables.TryGetValue(m.Groups["var"].Value, out value))
                    return null;
                bool number = m.Groups["num"].Success;
                t.Columns.Add(new CsvColumn { Name = m.Groups["alias"].Value, Type = number ? "decimal" : "nvarchar", Scale = number ? m.Groups["num"].Value.Split('.').Skip(1).Select(d => d.Length).FirstOrDefault() : 0 });
                row.Add(number ? decimal.Parse(m.Groups["num"].Value, CultureInfo.InvariantCulture) : m.Groups["text"].Success ? m.Groups["text"].Value.Replace("''", "'") : (object)value);
                from = comma + 1;
            }
            t.Rows.Add(row.ToArray());
            return t;
        }

        // CASE input WHEN value THEN result ... [ELSE result] END [AS alias], its results text or number literals.
        static readonly Regex SimpleCase = new Regex(@"^\s*CASE\s+(?<input>.+?)(\s+WHEN\s+(?<when>.+?)\s+THEN\s+(?<then>" + Literal + @"))+(\s+ELSE\s+(?<else>" + Literal + @"))?\s+END\b(?<rest>.*)$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        // The result of a simple CASE: that of the first WHEN whose value equals the input's (text case-insensitively), else the
        // ELSE's; NULL where none is taken.
        static string Case(Match simpleCase, Dictionary<string, string> variables)
        {
            string input = Scalar(simpleCase.Groups["input"].Value, variables);
            for (int i = 0; i < simpleCase.Groups["when"].Captures.Count; i++)
                if (input != null && string.Equals(input, Scalar(simpleCase.Groups["when"].Captures[i].Value, variables), StringComparison.OrdinalIgnoreCase))
                    return simpleCase.Groups["then"].Captures[i].Value;
            return simpleCase.Groups["else"].Success ? simpleCase.Groups["else"].Value : "NULL";
        }

        // The value of CONVERT(date, x) (x's day, yyyy-MM-dd), GETDATE() (now) or what Value reads without a row; null for any other.
        static string Scalar(string expression, Dictionary<string, string> variables)
        {
            Match convert = Regex.Match(expression, @"^\s*CONVERT\s*\(\s*DATE\s*,(?<x>.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            DateTime date;
            if (convert.Success)
                return DateTime.TryParse(Scalar(convert.Groups["x"].Value, variables), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out date) ? date.ToString("yyyy-MM-dd") : null;
            if (Regex.IsMatch(expression, @"^\s*GETDATE\s*\(\s*\)\s*$", RegexOptions.IgnoreCase))
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            string value;
            return Value(expression, variables, null, null, out value) ? value : null;
        }

        // The value of a chain of text literals, @variables and columns of the row joined by +, as SQL Server joins strings (NULL
        // where a part is NULL), or of a number or NULL alone; false where a part is none of these or an unknown variable.
        public static bool Value(string expression, Dictionary<string, string> variables, CsvTable t, object[] row, out string value)
        {
            value = "";
            string masked = Mask(expression);
            int[] parts = masked.Select((c, i) => c == '+' ? i : -1).Where(i => i >= 0).Concat(new[] { expression.Length }).ToArray();
            int start = 0;
            foreach (int plus in parts)
            {
                Match m = Regex.Match(expression.Substring(start, plus - start),
                    @"^\s*(" + Literal + @"|(?<null>NULL)|(?<var>@\w+)|((\[[^\]]*\]|\w+)\s*\.\s*)*(\[(?<col>[^\]]*)\]|(?<col>[A-Za-z_]\w*)))\s*$", RegexOptions.IgnoreCase);
                start = plus + 1;
                string part = null;
                int i = m.Groups["col"].Success && t != null ? t.Columns.FindIndex(c => c.Name.Equals(m.Groups["col"].Value, StringComparison.OrdinalIgnoreCase)) : -1;
                if (!m.Success || m.Groups["num"].Success && parts.Length > 1 || m.Groups["var"].Success && !variables.TryGetValue(m.Groups["var"].Value, out part) || m.Groups["col"].Success && i < 0)
                    return false;
                if (m.Groups["text"].Success || m.Groups["num"].Success)
                    part = m.Groups["text"].Success ? m.Groups["text"].Value.Replace("''", "'") : m.Groups["num"].Value;
                else if (i >= 0)
                    part = row[i] == null ? null : Convert.ToString(row[i], CultureInfo.InvariantCulture);
                value = value == null || part == null ? null : value + part;
            }
            return true;
        }

        // For a SELECT COUNT(*) (or COUNT(1), COUNT(column)), optionally aliased, as its only item: what gives the one row holding the
        // number of rows that where keeps (of a column, those where it is not NULL); otherwise where itself.
        public static Func<CsvTable, CsvTable> Count(string statement, Func<CsvTable, CsvTable> where)
        {
            Match m = Regex.Match(statement, @"^\s*SELECT\s+COUNT\s*\(\s*(\*|1|((\[[^\]]*\]|\w+)\s*\.\s*)*(\[(?<col>[^\]]*)\]|(?<col>[A-Za-z_]\w*)))\s*\)(\s+(AS\s+)?(\[(?<alias>[^\]]*)\]|'(?<alias>[^']*)'|(?<alias>\w+)))?\s+FROM\b", RegexOptions.IgnoreCase);
            if (!m.Success)
                return where;
            return t =>
            {
                t = where == null ? t : where(t);
                int i = m.Groups["col"].Success ? t.Columns.FindIndex(col => col.Name.Equals(m.Groups["col"].Value, StringComparison.OrdinalIgnoreCase)) : -1;
                var count = new CsvTable { File = "COUNT(*) of " + t.File };
                count.Columns.Add(new CsvColumn { Name = m.Groups["alias"].Value, Type = "int" });
                count.Rows.Add(new object[] { i < 0 ? t.Rows.Count : t.Rows.Count(row => row[i] != null) });
                return count;
            };
        }

        // What keeps the rows of a table that the WHERE of the text from FROM on selects; null where there is no WHERE.
        public static Func<CsvTable, CsvTable> Where(string fromOn, IList<Param> ps)
        {
            bool whole;
            return Where(fromOn, ps, out whole);
        }

        // The same, and whether every condition of the WHERE was read (none left out).
        public static Func<CsvTable, CsvTable> Where(string fromOn, IList<Param> ps, out bool whole)
        {
            whole = true;
            string masked = Mask(fromOn);
            Match union = Regex.Match(masked, @"\b(UNION|EXCEPT|INTERSECT)\b", RegexOptions.IgnoreCase);
            if (union.Success)
                masked = masked.Substring(0, union.Index);
            Match where = Regex.Match(masked, @"\bWHERE\b", RegexOptions.IgnoreCase);
            if (!where.Success)
                return null;
            int start = where.Index + where.Length;
            Match end = Regex.Match(masked.Substring(start), @"\b(ORDER\s+BY|GROUP\s+BY|HAVING|OPTION|FOR)\b", RegexOptions.IgnoreCase);
            string clause = fromOn.Substring(start, end.Success ? end.Index : masked.Length - start);
            var conditions = new List<KeyValuePair<string, string>>();
            if (!Conditions(clause, ps, conditions, ref whole))
            {
                whole = false;
                return null;
            }
            return t =>
            {
                var kept = new List<string>();
                foreach (var c in conditions)
                {
                    int i = t.Columns.FindIndex(col => col.Name.Equals(c.Key, StringComparison.OrdinalIgnoreCase));
                    if (i < 0)
                        continue;
                    t.Rows = t.Rows.Where(row => Matches(t.Columns[i], row[i], c.Value)).ToList();
                    kept.Add(c.Key + "=" + (c.Value ?? "NULL"));
                }
                if (kept.Count > 0)
                    t.File += " where " + string.Join(" and ", kept);
                return t;
            };
        }

        // The conditions (column, value) of a clause joined by AND, a clause in brackets read as one; false where it holds an OR.
        static bool Conditions(string clause, IList<Param> ps, List<KeyValuePair<string, string>> conditions, ref bool whole)
        {
            string masked = Mask(clause);
            if (Regex.IsMatch(masked, @"\bOR\b", RegexOptions.IgnoreCase))
                return false;
            int from = 0;
            foreach (Match and in Regex.Matches(masked + " AND ", @"\bAND\b", RegexOptions.IgnoreCase))
            {
                string part = clause.Substring(from, Math.Min(and.Index, clause.Length) - from).Trim();
                from = Math.Min(and.Index + and.Length, clause.Length);
                string maskedPart = Mask(part);
                if (part.StartsWith("(") && part.EndsWith(")") && maskedPart.IndexOf(')') == part.Length - 1)
                {
                    if (!Conditions(part.Substring(1, part.Length - 2), ps, conditions, ref whole))
                        return false;
                    continue;
                }
                Match m = Condition.Match(part);
                whole &= m.Success;
                if (!m.Success)
                    continue;
                string value;
                if (m.Groups["param"].Success)
                {
                    Param p = ps == null ? null : ps.FirstOrDefault(x => x.Name.Equals(m.Groups["param"].Value, StringComparison.OrdinalIgnoreCase));
                    whole &= p != null;
                    if (p == null)
                        continue;
                    value = p.Value;
                }
                else
                    value = m.Groups["text"].Success ? m.Groups["text"].Value.Replace("''", "'") : m.Groups["num"].Value;
                conditions.Add(new KeyValuePair<string, string>(m.Groups["col"].Value.Trim(), value));
            }
            return true;
        }

        static bool Matches(CsvColumn column, object cell, string value)
        {
            if (cell == null || value == null)
                return false;
            CultureInfo inv = CultureInfo.InvariantCulture;
            decimal number;
            DateTime date;
            switch (column.Type)
            {
                case "int": case "bigint": case "decimal": case "float":
                    return decimal.TryParse(value.Trim(), NumberStyles.Float, inv, out number) && Convert.ToDecimal(cell, inv) == number;
                case "datetime":
                    return DateTime.TryParse(value.Trim(), inv, DateTimeStyles.AllowWhiteSpaces, out date) && (DateTime)cell == date;
                case "bit":
                    string b = value.Trim().ToLowerInvariant();
                    return (bool)cell ? b == "1" || b == "true" : b == "0" || b == "false";
                default:
                    return string.Equals(((string)cell).TrimEnd(), value.TrimEnd(), StringComparison.OrdinalIgnoreCase);
            }
        }

        // The text with what stands in quotes or in brackets (...) blanked out, of the same length: keywords found in it are the text's own.
        internal static string Mask(string text)
        {
            var sb = new StringBuilder(text.Length);
            int depth = 0;
            char quote = '\0';
            foreach (char c in text)
            {
                if (quote != '\0')
                {
                    sb.Append(c == quote ? c : '_');
                    if (c == quote) quote = '\0';
                    continue;
                }
                if (c == '\'' || c == '"' || c == '[') { quote = c == '[' ? ']' : c; sb.Append(c); continue; }
                if (c == ')' && depth > 0) depth--;
                sb.Append(depth > 0 ? '_' : c);
                if (c == '(') depth++;
            }
            return sb.ToString();
        }
    }
}
