// Part of SqlServerStandIn, a plain stand-in for SQL Server (see Program.cs): the bulk load of SqlBulkCopy.
// SqlBulkCopy asks first for the destination's columns (`select @@trancount; SET FMTONLY ON select * from <table>
// SET FMTONLY OFF exec ..sp_tablecollations_100 N'<table>'`): they are the columns of <data>/<table>.csv (its
// header; its rows are not sent), with no collation of their own; no file: the one column Empty. Then it sends
// `insert bulk <table> (...)`, acknowledged, and a bulk load message (COLMETADATA and ROW tokens): each row is
// printed on a line of its own, `BULK <table> Column=value ...`, and the rows are counted in the answer. Nothing is kept.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    static class BulkLoad
    {
        const string Name = @"(?<name>(\[[^\]]*\]|[\w#$@]+)(\s*\.\s*(\[[^\]]*\]|[\w#$@]*))*)";

        [ThreadStatic] static string table; // the table of the last `insert bulk` of the session (a session has a thread of its own)

        // Answers SqlBulkCopy's batches; null for any other batch.
        public static string Answer(string sql, TdsWriter w)
        {
            Match m = Regex.Match(sql, @"^\s*insert\s+bulk\s+" + Name, RegexOptions.IgnoreCase);
            if (m.Success)
            {
                table = Clean(m.Groups["name"].Value);
                w.Done(0xFD, 0, 0);
                return "bulk load of " + table + " follows";
            }
            m = Regex.Match(sql, @"SET\s+FMTONLY\s+ON\s+select\s+\*\s+from\s+" + Name, RegexOptions.IgnoreCase);
            if (!m.Success)
                return null;
            string name = Clean(m.Groups["name"].Value);
            string path = Directory.Exists(Program.DataFolder)
                ? Directory.GetFiles(Program.DataFolder, "*.csv").FirstOrDefault(f => Path.GetFileName(f).Equals(name + ".csv", StringComparison.OrdinalIgnoreCase))
                : null;
            CsvTable columns = path == null ? CsvTable.Empty() : CsvTable.Load(path);

            var tranCount = new CsvTable();
            tranCount.Columns.Add(new CsvColumn { Name = "", Type = "int" });
            tranCount.Rows.Add(new object[] { 0 });
            var collations = new CsvTable();
            foreach (string c in new[] { "colid:int", "name", "tds_collation_100", "collation_name" })
                collations.Columns.Add(new CsvColumn { Name = c.Split(':')[0], Type = c.EndsWith(":int") ? "int" : "nvarchar" });
            for (int i = 0; i < columns.Columns.Count; i++)
                collations.Rows.Add(new object[] { i + 1, columns.Columns[i].Name, null, null });

            foreach (CsvTable t in new[] { tranCount, new CsvTable { File = columns.File, Columns = columns.Columns }, collations })
            {
                w.Table(t);
                w.Done(0xFD, TdsWriter.DoneMore | TdsWriter.DoneCount, t.Rows.Count);
            }
            return "columns of " + name + " from " + columns.File;
        }

        // The bulk load message: COLMETADATA, ROW tokens, DONE.
        public static void Load(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            if (r.Byte() != 0x81)
                throw new NotSupportedException("a bulk load without column metadata");
            int count = r.UShort();
            var names = new string[count];
            var types = new byte[count][];
            for (int i = 0; i < count; i++)
            {
                r.Int(); r.UShort(); // user type, flags
                int start = r.Pos;
                SkipTypeInfo(r);
                types[i] = new byte[r.Pos - start];
                Array.Copy(data, start, types[i], 0, types[i].Length);
                names[i] = r.BVarchar();
            }
            int rows = 0;
            for (; !r.End && data[r.Pos] == 0xD1; rows++)
            {
                r.Pos++;
                var line = new StringBuilder("BULK " + table);
                for (int i = 0; i < count; i++)
                {
                    // A row holds the values without their TYPE_INFO: the column's TYPE_INFO is written over the bytes
                    // just read, before the value, so that the value reads as an RPC parameter's does.
                    r.Pos -= types[i].Length;
                    Array.Copy(types[i], 0, data, r.Pos, types[i].Length);
                    line.Append(" " + names[i] + "=" + (r.Value() ?? "NULL"));
                }
                Program.Print(line.ToString());
            }
            w.Done(0xFD, TdsWriter.DoneCount, rows);
        }

        // TYPE_INFO of a column (of a bulk load or a table-valued parameter): the types that the stand-in's columns have, and their kin.
        internal static void SkipTypeInfo(TdsReader r)
        {
            byte type = r.Byte();
            switch (type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: case 0x29: case 0x2A: case 0x2B: r.Pos += 1; break;
                case 0x6A: case 0x6C: r.Pos += 3; break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: r.Pos += 7; break;
                case 0xA5: case 0xAD: r.Pos += 2; break;
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x3D: case 0x3E: case 0x7F: case 0x28: break;
                default: throw new NotSupportedException("column type 0x" + type.ToString("X2"));
            }
        }

        // dbo.[My Table] -> My Table
        static string Clean(string name)
        {
            string last = name.Split('.').Last().Trim();
            return last.StartsWith("[") ? last.Trim('[', ']') : last;
        }
    }
}
