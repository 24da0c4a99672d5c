// SqlServerStandIn: a plain stand-in for SQL Server, for running and testing the back end. It is not a database:
// it keeps no data, runs no SQL and checks no password. It listens on 127.0.0.1 and speaks just enough TDS
// (pre-login without encryption, login, SQL batches, RPC calls, transactions, attention) for System.Data.SqlClient,
// and answers from csv files in a data folder:
//   - a procedure call (RPC, or `EXEC name ...` in a batch or in sp_executesql) gets the rows of <data>/<name>.csv
//     (schema and brackets dropped, file name matched case-insensitively); <name>.2.csv, <name>.3.csv ... are
//     further result sets;
//   - a SELECT gets the rows of <data>/<table>.csv, table = the first name after FROM (..table: the current database's), that its WHERE keeps (a SELECT COUNT(*) their number), and a SELECT
//     of a function without FROM (SELECT fn(...), SELECT dbo.fn(...)) the rows of <data>/<function>.csv (see SqlSelect.cs);
//   - a batch's statements end at ';', around a SET of a session option (SET ArithAbort ON ... SET ArithAbort OFF) and, in a
//     batch without IF, WHILE and the like, where the next statement's first keyword stands (see Unjoined), and each is
//     answered; a SELECT @v = ... (it sets variables) with a row count of 0;
//   - IF condition ... [ELSE ...]: the branch that the condition picks runs (see Branch and Holds); a batch's first statement
//     may name a procedure without EXEC;
//   - variables: DECLARE, SET @v = and SELECT @v = ... [FROM t WHERE ...] (once for each row of t that the WHERE keeps) give
//     them text, @variables and columns joined by + (see SqlSelect.Value), and a SELECT of them without FROM answers their
//     values; a parameter is a variable too;
//   - DECLARE @t [AS] TableType: in the batch's later statements @t stands for the type, so a SELECT FROM @t gets the rows of
//     <data>/<TableType>.csv (its header gives the type's columns);
//   - no file: one result set with one nvarchar column named Empty and no rows;
//   - an UPDATE or DELETE: the number of rows of <data>/<table>.csv that its WHERE keeps (as a SELECT's), as rows affected;
//     nothing is changed;
//   - anything else (INSERT, SET, BEGIN TRAN ...): a row count of 0.
//   - SqlBulkCopy: the destination's columns are those of <data>/<table>.csv; the rows it sends are printed (BulkLoad.cs).
// An output parameter takes the value of the column of its name (without @) in the first row of <name>.csv, in its type, else
// it comes back with the value that was sent (NULL for ParameterDirection.Output); a procedure returns 0. Each request is printed on one line: the procedure name (or the SQL text) and its parameters as
// @name=value (a table-valued parameter as @name=[TVP schema.Type: (value, ...); (...)], its rows; see Tds.cs), then what it answered; a line read from the input is printed back as it is.
// Usage: mono SqlServerStandIn.exe [port (1433)] [data folder (./data)]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        public static string DataFolder;
        static readonly object printLock = new object();

        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
            DataFolder = Path.GetFullPath(args.Length > 1 ? args[1] : "data");
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Print("SqlServerStandIn listening on 127.0.0.1:" + port + ", data folder " + DataFolder);
            // A line read from the input is printed back: a mark that shows a reader it has read all printed before.
            new Thread(() => { string line; while ((line = Console.In.ReadLine()) != null) Print(line); }) { IsBackground = true }.Start();
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }

        public static void Print(string line)
        {
            lock (printLock)
            {
                Console.Out.WriteLine(line.Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' '));
                Console.Out.Flush();
            }
        }
    }

    class Param
    {
        public string Name;
        public bool Output;
        public string Value;   // null for NULL
        public byte[] Raw;     // TYPE_INFO and value as sent, echoed back for an output parameter
    }

    class Session
    {
        static int lastSpid = 50;
        readonly TcpClient client;
        NetworkStream stream;
        readonly int spid = Interlocked.Increment(ref lastSpid);
        int packetSize = 4096;
        long transaction;
        string request; // the request being answered, printed with the error if answering fails

        public Session(TcpClient client) { this.client = client; }

        public void Run()
        {
            try
            {
                using (client)
                {
                    stream = client.GetStream();
                    byte type;
                    byte[] data;
                    while ((data = ReadMessage(out type)) != null)
                    {
                        var w = new TdsWriter();
                        request = null;
                        try
                        {
                            switch (type)
                            {
                                case 0x12: PreLogin(w); break;
                                case 0x10: Login(data, w); break;
                                case 0x01: Batch(data, w); break;
                                case 0x03: Rpc(data, w); break;
                                case 0x0E: TransactionRequest(data, w); break;
                                case 0x07: BulkLoad.Load(data, w); break;
                                case 0x06: w.Done(0xFD, TdsWriter.DoneAttn, 0); break;
                                default: Program.Print("? packet type " + type); w.Done(0xFD, 0, 0); break;
                            }
                        }
                        catch (Exception e)
                        {
                            Program.Print((request != null ? request + " => " : "") + "ERROR " + e.Message);
                            w = new TdsWriter();
                            w.Error(50000, "SqlServerStandIn: " + e.Message);
                            w.Done(0xFD, TdsWriter.DoneError, 0);
                        }
                        Send(w.Out.ToArray());
                        if (type == 0x10 && loginPacketSize > 0) packetSize = loginPacketSize;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }

        // A message is one or more packets: an 8-byte header (type, status, big-endian length ...), the last with status bit 0x01.
        byte[] ReadMessage(out byte type)
        {
            type = 0;
            var ms = new MemoryStream();
            var head = new byte[8];
            while (true)
            {
                if (!ReadFull(head, 8)) return null;
                type = head[0];
                int len = (head[2] << 8) | head[3];
                var body = new byte[len - 8];
                if (!ReadFull(body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((head[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        bool ReadFull(byte[] buf, int n)
        {
            for (int got = 0; got < n; )
            {
                int r = stream.Read(buf, got, n - got);
                if (r <= 0) return false;
                got += r;
            }
            return true;
        }

        void Send(byte[] payload)
        {
            int max = packetSize - 8;
            byte id = 1;
            int pos = 0;
            do
            {
                int n = Math.Min(max, payload.Length - pos);
                var p = new byte[n + 8];
                p[0] = 0x04; // tabular result
                p[1] = (byte)(pos + n >= payload.Length ? 0x01 : 0x00);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[4] = (byte)(spid >> 8); p[5] = (byte)spid;
                p[6] = id++;
                Array.Copy(payload, pos, p, 8, n);
                stream.Write(p, 0, p.Length);
                pos += n;
            } while (pos < payload.Length);
            stream.Flush();
        }

        void PreLogin(TdsWriter w)
        {
            // options: VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, MARS (off); each token, offset, length (big-endian)
            byte[][] values = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                w.Byte(i == 3 ? 4 : i);
                w.Byte(offset >> 8); w.Byte(offset);
                w.Byte(0); w.Byte(values[i].Length);
                offset += values[i].Length;
            }
            w.Byte(0xFF);
            foreach (byte[] v in values) w.Bytes(v);
        }

        int loginPacketSize;

        void Login(byte[] d, TdsWriter w)
        {
            Func<int, string> str = at => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), 2 * BitConverter.ToUInt16(d, at + 2));
            string user = str(40), app = str(48), database = str(68);
            if (database.Length == 0) database = "master";
            loginPacketSize = BitConverter.ToInt32(d, 8);
            if (loginPacketSize < 512 || loginPacketSize > 32767) loginPacketSize = 4096;
            Program.Print("LOGIN user=" + user + " database=" + database + " app=" + app);

            w.EnvChange(1, database, "master");
            w.EnvChangeBytes(7, TdsWriter.Collation, new byte[0]);
            w.EnvChange(2, "us_english", "");
            // LOGINACK: interface SQL_TSQL, TDS 7.4, program name, version 15.0.2000
            string prog = "Microsoft SQL Server";
            w.Byte(0xAD);
            w.UShort(1 + 4 + 1 + 2 * prog.Length + 4);
            w.Byte(1);
            w.Byte(0x74); w.Byte(0x00); w.Byte(0x00); w.Byte(0x04);
            w.BVarchar(prog);
            w.Byte(15); w.Byte(0); w.Byte(0x07); w.Byte(0xD0);
            w.EnvChange(4, loginPacketSize.ToString(), "4096");
            w.Done(0xFD, 0, 0);
        }

        void Batch(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            string sql = r.Ucs2((data.Length - r.Pos) / 2);
            request = "SQL " + sql.Trim();
            string answer = BulkLoad.Answer(sql, w) ?? RunSql(sql, w, 0xFD);
            w.ClearLastMore();
            Program.Print(request + " => " + answer);
        }

        static readonly Dictionary<int, string> ProcIds = new Dictionary<int, string>
        {
            { 1, "sp_cursor" }, { 2, "sp_cursoropen" }, { 3, "sp_cursorprepare" }, { 4, "sp_cursorexecute" }, { 5, "sp_cursorprepexec" },
            { 6, "sp_cursorunprepare" }, { 7, "sp_cursorfetch" }, { 8, "sp_cursoroption" }, { 9, "sp_cursorclose" }, { 10, "sp_executesql" },
            { 11, "sp_prepare" }, { 12, "sp_execute" }, { 13, "sp_prepexec" }, { 14, "sp_prepexecrpc" }, { 15, "sp_unprepare" },
        };

        void Rpc(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            while (!r.End)
            {
                int nameLen = r.UShort();
                string proc;
                if (nameLen == 0xFFFF)
                {
                    int id = r.UShort();
                    if (!ProcIds.TryGetValue(id, out proc)) proc = "sp_" + id;
                }
                else proc = r.Ucs2(nameLen);
                r.UShort(); // option flags
                var ps = new List<Param>();
                string unread = null;
                while (!r.End && r.Data[r.Pos] != 0xFF && r.Data[r.Pos] != 0xFE)
                {
                    var p = new Param { Name = r.BVarchar(), Output = (r.Byte() & 0x01) != 0 };
                    int start = r.Pos;
                    try { p.Value = r.Value(); }
                    catch (Exception e) { unread = " (" + p.Name + ": " + e.Message + ", not read further)"; r.Pos = r.Data.Length; break; }
                    p.Raw = new byte[r.Pos - start];
                    Array.Copy(r.Data, start, p.Raw, 0, p.Raw.Length);
                    ps.Add(p);
                }
                if (!r.End) r.Pos++; // batch flag between RPCs
                bool more = !r.End;

                // sp_executesql carries the SQL text in @stmt and the declarations in @params; sp_prepexec has @handle first.
                int sqlAt = proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) ? 0
                    : proc.Equals("sp_prepexec", StringComparison.OrdinalIgnoreCase) ? 2 : -1;
                if (sqlAt >= ps.Count) sqlAt = -1;
                string sql = sqlAt >= 0 ? ps[sqlAt].Value ?? "" : null;
                var line = new StringBuilder(sql != null ? "SQL " + sql.Trim() : "EXEC " + proc);
                foreach (Param p in ps.Skip(sqlAt >= 0 ? sqlAt + 2 : 0))
                    line.Append(" " + p.Name + "=" + (p.Value ?? "NULL"));
                request = line + (unread ?? "");
                string answer = sql != null ? RunSql(sql, w, 0xFF, ps) : Answer(CleanName(proc), w, 0xFF, true);
                Program.Print(request + " => " + answer);

                w.Byte(0x79); w.Int(0); // RETURNSTATUS 0
                CsvTable outputs = sql == null ? FirstTable(CleanName(proc)) : null;
                for (int i = 0; i < ps.Count; i++)
                {
                    if (!ps[i].Output) continue;
                    w.Byte(0xAC); // RETURNVALUE: ordinal, name, status (output), user type, flags, TYPE_INFO and value
                    w.UShort(i);
                    w.BVarchar(ps[i].Name);
                    w.Byte(0x01);
                    w.Int(0);
                    w.UShort(0x01);
                    int column = outputs == null || outputs.Rows.Count == 0 ? -1
                        : outputs.Columns.FindIndex(c => c.Name.Equals(ps[i].Name.Trim().TrimStart('@'), StringComparison.OrdinalIgnoreCase));
                    if (column < 0)
                    {
                        w.Bytes(ps[i].Raw);
                        continue;
                    }
                    // An output parameter named like a column of the procedure's file takes that column's value in its first row, in the column's type.
                    w.TypeInfo(outputs.Columns[column]);
                    w.Value(outputs.Columns[column], outputs.Rows[0][column]);
                }
                w.Done(0xFE, more ? TdsWriter.DoneMore : 0, 0);
            }
        }

        // BEGIN, COMMIT and ROLLBACK of SqlConnection.BeginTransaction; the rest is just acknowledged.
        void TransactionRequest(byte[] data, TdsWriter w)
        {
            var r = new TdsReader(data);
            r.SkipAllHeaders();
            int request = r.UShort();
            var none = new byte[0];
            switch (request)
            {
                case 5:
                    transaction = DateTime.UtcNow.Ticks;
                    w.EnvChangeBytes(8, BitConverter.GetBytes(transaction), none);
                    Program.Print("BEGIN TRANSACTION");
                    break;
                case 7:
                    w.EnvChangeBytes(9, none, BitConverter.GetBytes(transaction));
                    Program.Print("COMMIT TRANSACTION");
                    break;
                case 8:
                    w.EnvChangeBytes(10, none, BitConverter.GetBytes(transaction));
                    Program.Print("ROLLBACK TRANSACTION");
                    break;
                default:
                    Program.Print("TRANSACTION REQUEST " + request);
                    break;
            }
            w.Done(0xFD, 0, 0);
        }

        // The first table after FROM, as group "name".
        static readonly Regex FromTable = new Regex(@"\bFROM\s+(?<name>(\.\s*)*(\[[^\]]*\]|[\w#$@]+)(\s*\.\s*(\[[^\]]*\]|[\w#$@]*))*)", RegexOptions.IgnoreCase);

        // Answers each statement of a SQL text; returns what it answered, for the printed line.
        string RunSql(string sql, TdsWriter w, int doneToken, IList<Param> ps = null)
        {
            var answers = new List<string>();
            var tableTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var variables = (ps ?? new Param[0]).GroupBy(p => p.Name).ToDictionary(p => p.Key, p => p.First().Value, StringComparer.OrdinalIgnoreCase);
            List<string> statements = Statements(sql);
            for (int s = 0; s < statements.Count; s++)
            {
                string text = statements[s];
                // IF ... [ELSE ...]: the branch that the condition picks, and what follows it, run in the IF's place.
                bool holds;
                string branch = Branch(text, variables, ps, out holds);
                if (branch != null)
                {
                    statements.InsertRange(s + 1, Statements(branch));
                    w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
                    answers.Add("IF " + (holds ? "true" : "false"));
                    continue;
                }
                Assign(text, variables, ps);
                // DECLARE @t [AS] TableType: in the batch's later statements the variable stands for the type (FROM @t, JOIN @t,
                // INTO @t, UPDATE @t), so <TableType>.csv gives its columns.
                Match declare = Regex.Match(text, @"^\s*DECLARE\s+(?<var>@\w+)\s+(AS\s+)?(?<type>[\w.\[\]]+)\s*$", RegexOptions.IgnoreCase);
                if (declare.Success)
                {
                    tableTypes[declare.Groups["var"].Value] = declare.Groups["type"].Value;
                    text = "";
                }
                string statement = Regex.Replace(text, @"(?<=\b(FROM|JOIN|INTO|UPDATE)\s+)@\w+\b", v => tableTypes.TryGetValue(v.Value, out string type) ? type : v.Value, RegexOptions.IgnoreCase);
                Match m = Regex.Match(statement, @"^\s*(EXEC|EXECUTE)\s+(@\w+\s*=\s*)?(?<name>(\[[^\]]*\]|[\w#$@]+)(\s*\.\s*(\[[^\]]*\]|[\w#$@]*))*)", RegexOptions.IgnoreCase);
                // A batch's first statement may name a procedure without EXEC (sp_helptext 'name').
                if (!m.Success && s == 0)
                    m = Regex.Match(statement, @"^\s*(?!(SELECT|INSERT|UPDATE|DELETE|DECLARE|SET|PRINT|RAISERROR|RETURN|IF|WHILE|TRUNCATE|DROP|USE|WAITFOR|THROW|COMMIT|ROLLBACK|BEGIN|END|ELSE|BREAK|CONTINUE|GOTO|OPEN|CLOSE|FETCH|DEALLOCATE|SAVE|KILL|DBCC|GRANT|REVOKE|DENY|WITH|MERGE|CREATE|ALTER|BULK|CHECKPOINT|GO)\b)(?<name>(\[[^\]]*\]|[\w#$]+)(\s*\.\s*(\[[^\]]*\]|[\w#$]*))*)(\s+(N?'|@|[-+\d])|\s*$)", RegexOptions.IgnoreCase);
                bool procedure = m.Success;
                // A SELECT @v = ... sets variables: no rows come back.
                if (!m.Success && Regex.IsMatch(statement, @"^\s*(SELECT|WITH)\b", RegexOptions.IgnoreCase) && !Regex.IsMatch(statement, @"^\s*SELECT\s+(TOP\s*\(?\s*\d+\s*\)?\s+)?@\w+\s*=", RegexOptions.IgnoreCase))
                {
                    // A FROM inside a text literal ('... From Origin?') names no table: quoted text is blanked (its length kept) before the search;
                    // a bracketed name ([Today's rate]) is no text literal and stays.
                    m = FromTable.Match(Unquoted(statement));
                    if (!m.Success) m = SqlSelect.Function(statement);
                    if (!m.Success)
                    {
                        CsvTable literals = SqlSelect.Literals(statement, variables);
                        w.Table(literals ?? CsvTable.Empty());
                        w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, literals == null ? 0 : 1);
                        answers.Add(literals == null ? "no table named" : "1 row of literals");
                        continue;
                    }
                }
                if (m.Success)
                    answers.Add(Answer(CleanName(m.Groups["name"].Value), w, doneToken, procedure, procedure ? null : SqlSelect.Count(statement, SqlSelect.Where(statement.Substring(m.Index), ps))));
                else if ((m = Regex.Match(statement, @"^\s*(UPDATE|DELETE(\s+FROM)?)\s+(?<name>(\.\s*)*(\[[^\]]*\]|[\w#$@]+)(\s*\.\s*(\[[^\]]*\]|[\w#$@]*))*)", RegexOptions.IgnoreCase)).Success)
                {
                    CsvTable t = FirstTable(CleanName(m.Groups["name"].Value));
                    Func<CsvTable, CsvTable> where = SqlSelect.Where(statement.Substring(m.Index), ps);
                    int count = t == null ? 0 : (where == null ? t : where(t)).Rows.Count;
                    w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, count, 0);
                    answers.Add(count + " rows affected");
                }
                else
                {
                    w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, 0, 0);
                    answers.Add("0 rows affected");
                }
            }
            return string.Join("; ", answers);
        }

        // The text with what stands in quotes blanked out, of the same length; a bracketed name ([Today's rate]) is no quoted text and stays.
        static string Unquoted(string text)
        {
            return Regex.Replace(text, @"\[[^\]]*\]|'([^']|'')*'", q => q.Value[0] == '[' ? q.Value : new string('_', q.Length));
        }

        // For a text that starts with IF: the statements of the branch that its condition picks (BEGIN ... END, or one statement;
        // an ELSE's if it is false, none without ELSE), then the text after the IF; null for any other text or a condition that
        // Holds can't read.
        static string Branch(string text, Dictionary<string, string> variables, IList<Param> ps, out bool holds)
        {
            string masked = SqlSelect.Mask(text);
            Match start = Regex.Match(masked, @"^\s*IF\b", RegexOptions.IgnoreCase);
            Match body = start.Success ? Regex.Match(masked.Substring(start.Length), @"\b(SELECT|INSERT|UPDATE|DELETE|DECLARE|EXEC|EXECUTE|SET|BEGIN|PRINT|RETURN|RAISERROR|IF|WHILE|TRUNCATE|DROP)\b", RegexOptions.IgnoreCase) : Match.Empty;
            bool? condition = body.Success ? Holds(text.Substring(start.Length, body.Index), variables, ps) : null;
            holds = condition == true;
            if (condition == null)
                return null;
            string then, otherwise = "";
            int end = Block(text, masked, start.Length + body.Index, out then);
            Match @else = Regex.Match(masked.Substring(end), @"^\s*ELSE\b", RegexOptions.IgnoreCase);
            if (@else.Success)
                end = Block(text, masked, end + @else.Length, out otherwise);
            return (holds ? then : otherwise) + ";" + text.Substring(end);
        }

        // The branch that starts at: the statements inside BEGIN ... END, or the one statement before an ELSE; returns where it ends.
        static int Block(string text, string masked, int at, out string body)
        {
            Match begin = Regex.Match(masked.Substring(at), @"^\s*BEGIN\b(?!\s+TRAN)", RegexOptions.IgnoreCase);
            int depth = 0;
            foreach (Match word in Regex.Matches(masked.Substring(at), @"\b(BEGIN\b(?!\s+TRAN)|CASE\b|END\b|ELSE\b)", RegexOptions.IgnoreCase))
            {
                string w = word.Value.ToUpperInvariant();
                if (begin.Success && w == "END" && depth == 1 || !begin.Success && w == "ELSE" && depth == 0)
                {
                    body = begin.Success ? text.Substring(at + begin.Length, word.Index - begin.Length) : text.Substring(at, word.Index);
                    return begin.Success ? at + word.Index + word.Length : at + word.Index;
                }
                depth += w == "END" ? -1 : w == "ELSE" ? 0 : 1;
            }
            body = begin.Success ? text.Substring(at + begin.Length) : Unjoined(text.Substring(at)).First();
            return begin.Success ? text.Length : at + body.Length;
        }

        // An IF's condition: EXISTS (query), OBJECT_ID('name') IS [NOT] NULL (whether the data folder holds the object's file), or
        // (query) or @variable compared by =, <>, !=, <, >, <= or >= with a text or number literal or IS [NOT] NULL; in brackets
        // or after NOT. A query's value is its first row's column of the SELECT's first item (a COUNT: the count), NULL without
        // rows. Null for any other condition, or a query that Query does not read.
        static bool? Holds(string condition, Dictionary<string, string> variables, IList<Param> ps)
        {
            string c = condition.Trim();
            while (c.StartsWith("(") && SqlSelect.Mask(c).IndexOf(')') == c.Length - 1)
                c = c.Substring(1, c.Length - 2).Trim();
            Match m = Regex.Match(c, @"^(?<not>NOT\s+)?(EXISTS\s*\((?<query>.*)\)|OBJECT_ID\s*\(\s*N?'(?<object>[^']*)'(\s*,\s*N?'\w+')?\s*\)\s*IS\s+(?<isnot>NOT\s+)?NULL)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success && m.Groups["query"].Success && SqlSelect.Mask(c.Substring(m.Groups["query"].Index - 1)).IndexOf(')') != c.Length - m.Groups["query"].Index)
                m = Match.Empty;
            if (m.Success)
            {
                CsvTable rows = m.Groups["query"].Success ? Query(m.Groups["query"].Value, ps) : null;
                if (m.Groups["query"].Success && rows == null)
                    return null;
                bool holds = rows != null ? rows.Rows.Count > 0 : (FirstTable(CleanName(m.Groups["object"].Value)) != null) == m.Groups["isnot"].Success;
                return holds != m.Groups["not"].Success;
            }
            if (c.StartsWith("NOT ", StringComparison.OrdinalIgnoreCase))
                return !Holds(c.Substring(4), variables, ps);
            int close = c.StartsWith("(") ? SqlSelect.Mask(c).IndexOf(')') : -1;
            m = Regex.Match(close >= 0 ? c.Substring(close + 1) : c, (close >= 0 ? "^" : @"^(?<var>@\w+)") + @"\s*((?<op><>|!=|<=|>=|=|<|>)\s*(" + SqlSelect.Literal + @")|IS\s+(?<not>NOT\s+)?NULL)\s*$", RegexOptions.IgnoreCase);
            string value = null;
            if (!m.Success || m.Groups["var"].Success && !variables.TryGetValue(m.Groups["var"].Value, out value))
                return null;
            if (close >= 0)
            {
                string query = c.Substring(1, close - 1);
                CsvTable t = Query(query, ps);
                if (t == null)
                    return null;
                Match item = Regex.Match(query, @"^\s*SELECT\s+(TOP\s*\(?\s*\d+\s*\)?\s+)?((\[[^\]]*\]|\w+)\s*\.\s*)*(\[(?<col>[^\]]*)\]|(?<col>[A-Za-z_]\w*))\s", RegexOptions.IgnoreCase);
                int i = Math.Max(0, t.Columns.FindIndex(col => item.Success && col.Name.Equals(item.Groups["col"].Value, StringComparison.OrdinalIgnoreCase)));
                value = t.Rows.Count == 0 || t.Columns.Count == 0 || t.Rows[0][i] == null ? null : Convert.ToString(t.Rows[0][i], CultureInfo.InvariantCulture);
            }
            if (!m.Groups["op"].Success)
                return (value == null) != m.Groups["not"].Success;
            string literal = m.Groups["text"].Success ? m.Groups["text"].Value.Replace("''", "'") : m.Groups["num"].Value;
            decimal a, b;
            int order = value == null ? 0 : decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out a)
                && decimal.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out b)
                ? a.CompareTo(b) : string.Compare(value.TrimEnd(), literal.TrimEnd(), StringComparison.OrdinalIgnoreCase);
            switch (value == null ? null : m.Groups["op"].Value)
            {
                case "=": return order == 0;
                case "<>": case "!=": return order != 0;
                case "<": return order < 0;
                case ">": return order > 0;
                case "<=": return order <= 0;
                case ">=": return order >= 0;
                default: return false;
            }
        }

        // The rows of a SELECT's first table after FROM that its WHERE keeps (of a SELECT COUNT, the count); null without FROM or
        // where the WHERE has a condition that SqlSelect.Where leaves out (NOT IN, <>, LIKE ...), whose rows would be wrong.
        static CsvTable Query(string query, IList<Param> ps)
        {
            Match from = FromTable.Match(Unquoted(query));
            bool whole = false;
            Func<CsvTable, CsvTable> kept = from.Success ? SqlSelect.Where(query.Substring(from.Index), ps, out whole) : null;
            if (!whole)
                return null;
            Func<CsvTable, CsvTable> where = SqlSelect.Count(query.Trim(), kept);
            CsvTable t = FirstTable(CleanName(from.Groups["name"].Value)) ?? CsvTable.Empty();
            return where == null ? t : where(t);
        }

        // DECLARE @a Type [= value], ...; SET @a = value; SELECT @a = value, ... [FROM table WHERE ...], once for each row that the
        // WHERE keeps: the variables' values, as far as SqlSelect.Value reads them (one it can't read makes the variable unknown).
        static void Assign(string text, Dictionary<string, string> variables, IList<Param> ps)
        {
            string masked = SqlSelect.Mask(text);
            var items = new List<Match>();
            Match from = null;
            if (Regex.IsMatch(masked, @"^\s*DECLARE\b", RegexOptions.IgnoreCase))
                foreach (Match d in Regex.Matches(masked, @"(?<var>@\w+)\s+(AS\s+)?[\w.\[\]]+(\s*\(_*\))?(\s*=\s*(?<value>[^,]*))?", RegexOptions.IgnoreCase))
                    if (d.Groups["value"].Success)
                        items.Add(d);
                    else
                        variables[d.Groups["var"].Value] = null;
            else if (Regex.IsMatch(masked, @"^\s*(SET|SELECT(\s+TOP\s*\(?\s*\d+\s*\)?)?)\s+@\w+\s*=", RegexOptions.IgnoreCase))
            {
                from = FromTable.Match(masked);
                items.AddRange(Regex.Matches(from.Success ? masked.Substring(0, from.Index) : masked, @"(?<var>@\w+)\s*=\s*(?<value>[^,]*)").Cast<Match>());
            }
            if (items.Count == 0)
                return;
            CsvTable t = from == null || !from.Success ? null : FirstTable(CleanName(from.Groups["name"].Value));
            Func<CsvTable, CsvTable> where = t == null ? null : SqlSelect.Where(text.Substring(from.Index), ps);
            IEnumerable<object[]> rows = from == null || !from.Success ? new object[1][] : t == null ? new object[0][] : (where == null ? t : where(t)).Rows;
            foreach (object[] row in rows)
                foreach (Match item in items)
                {
                    string value;
                    if (SqlSelect.Value(text.Substring(item.Groups["value"].Index, item.Groups["value"].Length), variables, t, row, out value))
                        variables[item.Groups["var"].Value] = value;
                    else
                        variables.Remove(item.Groups["var"].Value);
                }
        }

        // The result sets of <name>.csv, <name>.2.csv ... (or the empty one), each followed by a DONE that says more follows.
        // A procedure's counts go to RecordsAffected, so ExecuteNonQuery of a procedure gives the number of rows of its files.
        string Answer(string name, TdsWriter w, int doneToken, bool procedure, Func<CsvTable, CsvTable> where = null)
        {
            var files = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (Directory.Exists(Program.DataFolder))
                foreach (string f in Directory.GetFiles(Program.DataFolder, "*.csv"))
                    files[Path.GetFileName(f)] = f;
            var tables = new List<CsvTable>();
            string path;
            for (int i = 1; files.TryGetValue(i == 1 ? name + ".csv" : name + "." + i + ".csv", out path); i++)
                tables.Add(where == null ? CsvTable.Load(path) : where(CsvTable.Load(path)));
            if (tables.Count == 0)
                tables.Add(where == null ? CsvTable.Empty() : where(CsvTable.Empty()));
            foreach (CsvTable t in tables)
            {
                w.Table(t);
                w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, t.Rows.Count, procedure ? 0xE0 : 0xC1);
            }
            return string.Join(", ", tables.Select(t => t.Rows.Count + " rows from " + t.File));
        }

        // The rows of <name>.csv, or null where there is no such file.
        static CsvTable FirstTable(string name)
        {
            string path = Directory.Exists(Program.DataFolder)
                ? Directory.GetFiles(Program.DataFolder, "*.csv").FirstOrDefault(f => Path.GetFileName(f).Equals(name + ".csv", StringComparison.OrdinalIgnoreCase))
                : null;
            return path == null ? null : CsvTable.Load(path);
        }

        // dbo.[My Proc] -> My Proc
        static string CleanName(string name)
        {
            var parts = Regex.Matches(name, @"\[([^\]]*)\]|([^.\s\[\]]+)").Cast<Match>()
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
            return parts.Count == 0 ? name : parts[parts.Count - 1].Trim();
        }

        // Splits a SQL text at semicolons outside quotes and brackets and around a SET of a session option, leaving out comments.
        static List<string> Statements(string sql)
        {
            var list = new List<string>();
            var sb = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    sb.Append(' ');
                }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 1;
                    sb.Append(' ');
                }
                else if (c == '\'' || c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : c;
                    int end = sql.IndexOf(close, i + 1);
                    if (end < 0) end = sql.Length - 1;
                    sb.Append(sql, i, end - i + 1);
                    i = end;
                }
                else if (c == ';') { list.Add(sb.ToString()); sb.Clear(); }
                else sb.Append(c);
            }
            list.Add(sb.ToString());
            // A SET of a session option (SET NOCOUNT ON, SET ANSI_NULLS, QUOTED_IDENTIFIER OFF) is a statement of its own, as if ';' ended it and the one before.
            return list.SelectMany(s => Regex.Split(s, @"(\bSET\s+\w+(?:\s*,\s*\w+)*\s+(?:ON|OFF)\b)", RegexOptions.IgnoreCase)).SelectMany(Unjoined).Where(s => s.Trim().Length > 0).ToList();
        }

        // A statement without ';' ends where the next one starts, as SQL Server reads a batch: at a SELECT, INSERT, UPDATE, DELETE,
        // DECLARE, EXEC, SET, BEGIN, COMMIT, ROLLBACK, TRUNCATE, DROP or PRINT outside brackets and quotes, except the SELECT of an
        // INSERT, of a WITH or after UNION, EXCEPT or INTERSECT, the EXEC of an INSERT, the SET of an UPDATE and an INSERT, UPDATE or
        // DELETE after ON, FOR or OF (ON DELETE CASCADE, FOR UPDATE). A text with IF,
        // WHILE, MERGE, CREATE, ALTER, GOTO, CURSOR, TRY or RETURN is left whole.
        static IEnumerable<string> Unjoined(string text)
        {
            string masked = SqlSelect.Mask(text);
            if (Regex.IsMatch(masked, @"\b(IF|WHILE|MERGE|CREATE|ALTER|GOTO|CURSOR|TRY|RETURN)\b", RegexOptions.IgnoreCase))
            {
                yield return text;
                yield break;
            }
            int start = 0;
            string first = null, previous = null;
            var seen = new HashSet<string>();
            foreach (Match word in Regex.Matches(masked, @"(?<![\w@#$.])[A-Za-z]\w*"))
            {
                string w = word.Value.ToUpperInvariant();
                bool starts = Regex.IsMatch(w, "^(SELECT|INSERT|UPDATE|DELETE|DECLARE|EXEC|EXECUTE|SET|BEGIN|COMMIT|ROLLBACK|TRUNCATE|DROP|PRINT)$");
                bool taken = w == "SELECT" && (previous == "UNION" || previous == "ALL" || previous == "EXCEPT" || previous == "INTERSECT"
                        || (first == "INSERT" || first == "WITH") && !seen.Contains("SELECT") && !seen.Contains("VALUES") && !seen.Contains("EXEC"))
                    || (w == "EXEC" || w == "EXECUTE") && first == "INSERT" && !seen.Contains("SELECT") && !seen.Contains("VALUES")
                    || w == "SET" && first == "UPDATE" && !seen.Contains("SET")
                    || (w == "INSERT" || w == "UPDATE" || w == "DELETE") && (previous == "ON" || previous == "FOR" || previous == "OF");
                if (first != null && starts && !taken)
                {
                    yield return text.Substring(start, word.Index - start);
                    start = word.Index;
                    first = null;
                    seen.Clear();
                }
                first = first ?? w;
                seen.Add(w == "EXECUTE" ? "EXEC" : w);
                previous = w;
            }
            yield return text.Substring(start);
        }
    }
}
