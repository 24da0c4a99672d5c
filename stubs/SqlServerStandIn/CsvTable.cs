// Part of SqlServerStandIn, a plain stand-in for SQL Server (see Program.cs): the rows it answers with, read from csv files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    class CsvColumn
    {
        public string Name;
        public string Type;   // nvarchar, int, bigint, decimal, float, datetime, bit, varbinary
        public int Scale;     // decimal: the largest number of decimals in the column
        public bool Max;      // nvarchar: a value longer than 4000 characters makes it nvarchar(max)
    }

    // One result set: the first line of a csv file holds the column names, each with an optional type
    // suffix (Amount:decimal, Id:int, Date:datetime, Flag:bit, Data:varbinary in hex; none = nvarchar). An empty cell is NULL,
    // a quoted empty cell ("") is an empty string.
    class CsvTable
    {
        public string File;
        public List<CsvColumn> Columns = new List<CsvColumn>();
        public List<object[]> Rows = new List<object[]>();

        /// <summary>
        /// The date, datetime2 and smalldatetime suffixes all give datetime here, and money gives
        /// decimal; in SQL Server each of these is a type of its own, with its own range and
        /// precision.
        /// </summary>
        static readonly Dictionary<string, string> TypeNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "nvarchar", "nvarchar" }, { "varchar", "nvarchar" }, { "string", "nvarchar" }, { "char", "nvarchar" }, { "nchar", "nvarchar" }, { "text", "nvarchar" },
            { "int", "int" }, { "integer", "int" }, { "int32", "int" },
            { "bigint", "bigint" }, { "long", "bigint" }, { "int64", "bigint" },
            { "decimal", "decimal" }, { "numeric", "decimal" }, { "money", "decimal" },
            { "float", "float" }, { "double", "float" }, { "real", "float" },
            { "datetime", "datetime" }, { "date", "datetime" }, { "datetime2", "datetime" }, { "smalldatetime", "datetime" },
            { "bit", "bit" }, { "bool", "bit" }, { "boolean", "bit" },
            { "varbinary", "varbinary" }, { "binary", "varbinary" }, { "image", "varbinary" },
        };

        // A table of one nvarchar column and no rows: the answer when there is no csv file.
        public static CsvTable Empty()
        {
            var t = new CsvTable { File = "(no file)" };
            t.Columns.Add(new CsvColumn { Name = "Empty", Type = "nvarchar" });
            return t;
        }

        public static CsvTable Load(string path)
        {
            var t = new CsvTable { File = Path.GetFileName(path) };
            List<List<Cell>> records = Parse(System.IO.File.ReadAllText(path, Encoding.UTF8));
            if (records.Count == 0)
                return Empty();
            foreach (Cell head in records[0])
            {
                var c = new CsvColumn { Name = head.Text.Trim(), Type = "nvarchar" };
                int colon = c.Name.LastIndexOf(':');
                string type;
                if (colon > 0 && TypeNames.TryGetValue(c.Name.Substring(colon + 1).Trim(), out type))
                {
                    c.Type = type;
                    c.Name = c.Name.Substring(0, colon).Trim();
                }
                t.Columns.Add(c);
            }
            for (int r = 1; r < records.Count; r++)
            {
                List<Cell> rec = records[r];
                if (rec.Count == 1 && rec[0].Text.Length == 0 && !rec[0].Quoted)
                    continue; // an empty line
                var row = new object[t.Columns.Count];
                for (int i = 0; i < row.Length; i++)
                {
                    Cell cell = i < rec.Count ? rec[i] : new Cell { Text = "" };
                    try { row[i] = Convert(t.Columns[i], cell); }
                    catch (Exception e)
                    {
                        throw new FormatException(t.File + " line " + (r + 1) + ", column " + t.Columns[i].Name + ": '" + cell.Text + "' is not a " + t.Columns[i].Type + " (" + e.Message + ")");
                    }
                }
                t.Rows.Add(row);
            }
            return t;
        }

        static object Convert(CsvColumn c, Cell cell)
        {
            string s = cell.Text;
            if (s.Length == 0 && (!cell.Quoted || c.Type != "nvarchar"))
                return null;
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (c.Type)
            {
                case "int": return int.Parse(s.Trim(), NumberStyles.Integer, inv);
                case "bigint": return long.Parse(s.Trim(), NumberStyles.Integer, inv);
                case "float": return double.Parse(s.Trim(), NumberStyles.Float, inv);
                case "datetime": return DateTime.Parse(s.Trim(), inv, DateTimeStyles.AllowWhiteSpaces);
                case "bit":
                    string b = s.Trim().ToLowerInvariant();
                    if (b == "1" || b == "true" || b == "yes" || b == "y") return true;
                    if (b == "0" || b == "false" || b == "no" || b == "n") return false;
                    throw new FormatException("expected 1, 0, true or false");
                case "varbinary":
                    string hex = s.Trim().StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? s.Trim().Substring(2) : s.Trim();
                    var bytes = new byte[hex.Length / 2];
                    for (int i = 0; i < bytes.Length; i++) bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber, inv);
                    return bytes;
                case "decimal":
                    decimal d = decimal.Parse(s.Trim(), NumberStyles.Float, inv);
                    int scale = (decimal.GetBits(d)[3] >> 16) & 0xFF;
                    // The column's scale is the largest scale among its values so far, capped at
                    // 18, whereas SQL Server's decimal allows a scale of up to 38.
                    c.Scale = Math.Min(18, Math.Max(c.Scale, scale));
                    return d;
                default:
                    if (s.Length > 4000) c.Max = true;
                    return s;
            }
        }

        class Cell { public string Text; public bool Quoted; }

        // Comma separated, cells may be quoted ("a, b" and "say ""hi""" hold commas, quotes and line breaks).
        static List<List<Cell>> Parse(string text)
        {
            var records = new List<List<Cell>>();
            var rec = new List<Cell>();
            var sb = new StringBuilder();
            bool quoted = false, inQuotes = false, any = false;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (inQuotes)
                {
                    if (ch == '"' && i + 1 < text.Length && text[i + 1] == '"') { sb.Append('"'); i++; }
                    else if (ch == '"') inQuotes = false;
                    else sb.Append(ch);
                    continue;
                }
                if (ch == '"' && sb.ToString().Trim().Length == 0) { sb.Clear(); inQuotes = true; quoted = true; any = true; }
                else if (ch == ',') { rec.Add(new Cell { Text = Finish(sb, quoted), Quoted = quoted }); sb.Clear(); quoted = false; any = true; }
                else if (ch == '\r' || ch == '\n')
                {
                    if (ch == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
                    rec.Add(new Cell { Text = Finish(sb, quoted), Quoted = quoted });
                    records.Add(rec);
                    rec = new List<Cell>(); sb.Clear(); quoted = false; any = false;
                }
                else { sb.Append(ch); any = true; }
            }
            if (any || sb.Length > 0)
            {
                rec.Add(new Cell { Text = Finish(sb, quoted), Quoted = quoted });
                records.Add(rec);
            }
            if (records.Count > 0 && records[0].Count > 0 && records[0][0].Text.Length > 0 && records[0][0].Text[0] == '\uFEFF')
                records[0][0].Text = records[0][0].Text.Substring(1);
            return records;
        }

        static string Finish(StringBuilder sb, bool quoted)
        {
            return quoted ? sb.ToString() : sb.ToString().TrimEnd('\r');
        }
    }
}
