// Part of SqlServerStandIn, a plain stand-in for SQL Server (see Program.cs): reading requests and writing
// answers in TDS 7.4, the little of it that System.Data.SqlClient uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace SqlServerStandIn
{
    // Reads the payload of a request (little-endian numbers, UCS-2 strings).
    class TdsReader
    {
        public readonly byte[] Data;
        public int Pos;
        public TdsReader(byte[] data) { Data = data; }

        public bool End { get { return Pos >= Data.Length; } }
        public byte Byte() { return Data[Pos++]; }
        public ushort UShort() { Pos += 2; return BitConverter.ToUInt16(Data, Pos - 2); }
        public int Int() { Pos += 4; return BitConverter.ToInt32(Data, Pos - 4); }
        public long Long() { Pos += 8; return BitConverter.ToInt64(Data, Pos - 8); }
        public byte[] Bytes(int n) { var b = new byte[n]; Array.Copy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string Ucs2(int chars) { Pos += chars * 2; return Encoding.Unicode.GetString(Data, Pos - chars * 2, chars * 2); }
        public string BVarchar() { return Ucs2(Byte()); }

        // TDS 7.2 and later put ALL_HEADERS (its first four bytes hold its whole length) before a batch, an RPC or a transaction request.
        public void SkipAllHeaders() { int len = BitConverter.ToInt32(Data, Pos); Pos += len; }

        // One value of TYPE_INFO + value, as an RPC parameter carries it. Returns its text (null for NULL).
        public string Value()
        {
            byte type = Byte();
            int len;
            switch (type)
            {
                case 0x30: return Byte().ToString();                                  // TINYINT
                case 0x34: return ((short)UShort()).ToString();                       // SMALLINT
                case 0x38: return Int().ToString();                                   // INT
                case 0x7F: return Long().ToString();                                  // BIGINT
                case 0x32: return Byte() != 0 ? "True" : "False";                     // BIT
                case 0x3E: Pos += 8; return BitConverter.ToDouble(Data, Pos - 8).ToString("R", CultureInfo.InvariantCulture);
                case 0x3D: return DateTimeText(Int(), (uint)Int());                   // DATETIME
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:   // INTN BITN FLTN MONEYN DATETIMN GUID
                    Byte();
                    len = Byte();
                    if (len == 0) return null;
                    return FixedValue(type, len);
                case 0x6A: case 0x6C:                                                 // DECIMALN NUMERICN
                    Byte(); Byte(); int scale = Byte();
                    len = Byte();
                    if (len == 0) return null;
                    bool positive = Byte() == 1;
                    byte[] mag = Bytes(len - 1);
                    var bits = new int[3];
                    for (int i = 0; i < 3 && i * 4 < mag.Length; i++) bits[i] = BitConverter.ToInt32(mag, i * 4);
                    return new decimal(bits[0], bits[1], bits[2], !positive, (byte)scale).ToString(CultureInfo.InvariantCulture);
                case 0x28:                                                            // DATE
                    len = Byte();
                    if (len == 0) return null;
                    return new DateTime(0).AddDays(Days3()).ToString("yyyy-MM-dd");
                case 0x29: case 0x2A: case 0x2B:                                      // TIME DATETIME2 DATETIMEOFFSET
                {
                    int sc = Byte();
                    len = Byte();
                    if (len == 0) return null;
                    int tlen = sc <= 2 ? 3 : sc <= 4 ? 4 : 5;
                    long t = 0;
                    for (int i = 0; i < tlen; i++) t |= (long)Byte() << (8 * i);
                    for (int i = sc; i < 7; i++) t *= 10;
                    if (type == 0x29) return new TimeSpan(t).ToString();
                    var dt = new DateTime(0).AddDays(Days3()).AddTicks(t);
                    if (type == 0x2B) { short off = (short)UShort(); return new DateTimeOffset(dt.AddMinutes(off), TimeSpan.FromMinutes(off)).ToString("o"); }
                    return dt.ToString("yyyy-MM-ddTHH:mm:ss.FFFFFFF");
                }
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:    // (N)VARCHAR (N)CHAR VARBINARY BINARY
                {
                    ushort max = UShort();
                    if (type != 0xA5 && type != 0xAD) Pos += 5; // collation
                    byte[] b = max == 0xFFFF ? Plp() : ShortBytes();
                    return b == null ? null : Text(type, b);
                }
                case 0x23: case 0x63: case 0x22:                                      // TEXT NTEXT IMAGE
                {
                    Int();
                    if (type != 0x22) Pos += 5;
                    len = Int();
                    if (len == -1) return null;
                    return Text(type, Bytes(len));
                }
                case 0xF1:                                                            // XML
                    // A typed XML parameter's schema collection (database, owning schema, name) is
                    // read past and the value is not checked against it, as SQL Server would check
                    // it.
                    if (Byte() != 0) { BVarchar(); BVarchar(); Ucs2(UShort()); }
                    byte[] x = Plp();
                    return x == null ? null : Encoding.Unicode.GetString(x);
                case 0x62:                                                            // SQL_VARIANT
                    Int();
                    len = Int();
                    if (len == 0) return null;
                    // A sql_variant parameter's bytes are skipped and its text is always
                    // (sql_variant), whatever it holds, whereas SQL Server reads the variant's own
                    // base type and value.
                    Pos += len;
                    return "(sql_variant)";
                case 0xF3: return Tvp();                                              // TVP (table-valued parameter)
                default:
                    // Any other type byte, such as a CLR user-defined type (0xF0), ends the
                    // request here with NotSupportedException, where SQL Server accepts such
                    // parameters.
                    throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
            }
        }

        // A table-valued parameter: its type's name (database, schema, type), its columns (user type, flags, TYPE_INFO,
        // name, which SqlClient leaves empty; 0xFFFF for a null table), ordering tokens (0x10, 0x11), 0x00, then its rows
        // (0x01 and a value for each column but those sent as default, 0x0200) up to 0x00. Its text is
        // [TVP schema.Type: (value, ...); (...)], a value with its column's name before it if one was sent.
        string Tvp()
        {
            string type = string.Join(".", new[] { BVarchar(), BVarchar(), BVarchar() }.Where(s => s.Length > 0));
            int count = UShort();
            var names = new List<string>();
            var types = new List<byte[]>();
            for (int i = 0; count != 0xFFFF && i < count; i++)
            {
                Int();
                bool byDefault = (UShort() & 0x0200) != 0;
                int start = Pos;
                BulkLoad.SkipTypeInfo(this);
                var typeInfo = new byte[Pos - start];
                Array.Copy(Data, start, typeInfo, 0, typeInfo.Length);
                string name = BVarchar();
                // Columns sent as default are left out of each row's text instead of taking the
                // table type's default value, which is what SQL Server puts in them.
                if (byDefault) continue;
                names.Add(name);
                types.Add(typeInfo);
            }
            for (byte token = Byte(); token != 0; token = Byte())
                Pos += UShort() * (token == 0x10 ? 3 : 2);
            var rows = new List<string>();
            while (Byte() == 0x01)
            {
                var row = new List<string>();
                for (int i = 0; i < types.Count; i++)
                {
                    // As in a bulk load (BulkLoad.cs): the column's TYPE_INFO is written over the bytes just read, before the value.
                    Pos -= types[i].Length;
                    Array.Copy(types[i], 0, Data, Pos, types[i].Length);
                    string v = Value() ?? "NULL";
                    row.Add(names[i].Length > 0 ? names[i] + "=" + v : v);
                }
                rows.Add("(" + string.Join(", ", row) + ")");
            }
            return count == 0xFFFF ? null : "[TVP" + (type.Length > 0 ? " " + type : "") + ": " + string.Join("; ", rows) + "]";
        }

        string FixedValue(byte type, int len)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (type)
            {
                case 0x26: return len == 1 ? Byte().ToString() : len == 2 ? ((short)UShort()).ToString() : len == 4 ? Int().ToString() : Long().ToString();
                case 0x68: return Byte() != 0 ? "True" : "False";
                case 0x6D:
                    if (len == 4) { Pos += 4; return BitConverter.ToSingle(Data, Pos - 4).ToString("R", inv); }
                    Pos += 8; return BitConverter.ToDouble(Data, Pos - 8).ToString("R", inv);
                case 0x6E:
                    if (len == 4) return (Int() / 10000m).ToString(inv);
                    long hi = Int(); long lo = (uint)Int();
                    return (((hi << 32) | lo) / 10000m).ToString(inv);
                case 0x6F:
                    if (len == 4) { int days = UShort(); int mins = UShort(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins).ToString("yyyy-MM-ddTHH:mm:ss"); }
                    return DateTimeText(Int(), (uint)Int());
                default: return new Guid(Bytes(16)).ToString();
            }
        }

        static string DateTimeText(int days, uint ticks300)
        {
            DateTime d = new DateTime(1900, 1, 1).AddDays(days).AddMilliseconds(Math.Round(ticks300 * 10 / 3.0));
            return d.ToString(d.Millisecond == 0 ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-ddTHH:mm:ss.fff");
        }

        int Days3() { return Byte() | (Byte() << 8) | (Byte() << 16); }

        byte[] ShortBytes()
        {
            ushort len = UShort();
            return len == 0xFFFF ? null : Bytes(len);
        }

        // A PLP value (the MAX types): a total length, then chunks each with its length, ending with a chunk of length 0.
        byte[] Plp()
        {
            long total = Long();
            if (total == -1) return null;
            var ms = new MemoryStream();
            for (int n = Int(); n != 0; n = Int()) ms.Write(Bytes(n), 0, n);
            return ms.ToArray();
        }

        static string Text(byte type, byte[] b)
        {
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(b);
            if (type == 0xA5 || type == 0xAD || type == 0x22) return "0x" + BitConverter.ToString(b).Replace("-", "");
            return Latin.GetString(b);
        }

        static Encoding latin;
        static Encoding Latin
        {
            get
            {
                if (latin == null)
                {
                    try { latin = Encoding.GetEncoding(1252); } catch (Exception) { latin = Encoding.GetEncoding("iso-8859-1"); }
                }
                return latin;
            }
        }
    }

    // Builds the tokens of an answer; Program splits them into packets.
    class TdsWriter
    {
        public readonly MemoryStream Out = new MemoryStream();
        int lastDoneStatus = -1;

        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public void Byte(int b) { Out.WriteByte((byte)b); }
        public void UShort(int v) { Byte(v); Byte(v >> 8); }
        public void Int(int v) { UShort(v); UShort(v >> 16); }
        public void Long(long v) { Int((int)v); Int((int)(v >> 32)); }
        public void Bytes(byte[] b) { Out.Write(b, 0, b.Length); }
        public void Ucs2(string s) { Bytes(Encoding.Unicode.GetBytes(s)); }
        public void BVarchar(string s) { Byte(s.Length); Ucs2(s); }
        public void UsVarchar(string s) { UShort(s.Length); Ucs2(s); }

        public const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;

        // DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).
        // curCmd: SqlClient adds the count to RecordsAffected (ExecuteNonQuery's answer) unless it is SELECT (0xC1).
        public void Done(int token, int status, long rows, int curCmd = 0xC1)
        {
            Byte(token);
            lastDoneStatus = (int)Out.Position;
            UShort(status);
            UShort(curCmd);
            Long(rows);
        }

        // The last DONE of an answer must not say that more follows.
        public void ClearLastMore()
        {
            if (lastDoneStatus < 0) { Done(0xFD, 0, 0); return; }
            byte[] buf = Out.GetBuffer();
            buf[lastDoneStatus] = (byte)(buf[lastDoneStatus] & ~DoneMore);
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            Byte(0xE3);
            UShort(3 + 2 * (newValue.Length + oldValue.Length));
            Byte(type);
            BVarchar(newValue);
            BVarchar(oldValue);
        }

        public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3);
            UShort(3 + newValue.Length + oldValue.Length);
            Byte(type);
            Byte(newValue.Length); Bytes(newValue);
            Byte(oldValue.Length); Bytes(oldValue);
        }

        public void Error(int number, string message)
        {
            Byte(0xAA);
            UShort(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 2 * "StandIn".Length + 1 + 4);
            Int(number);
            Byte(1);  // state
            Byte(16); // class: an error the caller made
            UsVarchar(message);
            BVarchar("StandIn");
            BVarchar("");
            Int(1);
        }

        public void Table(CsvTable t)
        {
            Byte(0x81);
            UShort(t.Columns.Count);
            foreach (CsvColumn c in t.Columns)
            {
                Int(0);        // user type
                // Every column is flagged nullable whatever its data, while SQL Server sets that
                // bit from the column's definition.
                UShort(0x09);  // nullable, updatable unknown
                TypeInfo(c);
                BVarchar(c.Name);
            }
            foreach (object[] row in t.Rows)
            {
                Byte(0xD1);
                for (int i = 0; i < row.Length; i++)
                    Value(t.Columns[i], row[i]);
            }
        }

        public void TypeInfo(CsvColumn c)
        {
            // Decimal columns always go out with precision 38, and varbinary and string columns
            // with 8000 bytes or MAX, not the sizes a SQL Server table would declare; any type
            // name not listed is described as NVARCHAR.
            switch (c.Type)
            {
                case "int": Byte(0x26); Byte(4); break;
                case "bigint": Byte(0x26); Byte(8); break;
                case "bit": Byte(0x68); Byte(1); break;
                case "float": Byte(0x6D); Byte(8); break;
                case "datetime": Byte(0x6F); Byte(8); break;
                case "decimal": Byte(0x6A); Byte(17); Byte(38); Byte(c.Scale); break;
                case "varbinary": Byte(0xA5); UShort(8000); break;
                default: Byte(0xE7); UShort(c.Max ? 0xFFFF : 8000); Bytes(Collation); break;
            }
        }

        public void Value(CsvColumn c, object v)
        {
            if (v == null)
            {
                if (c.Type == "varbinary") UShort(0xFFFF);
                else if (c.Type != "nvarchar") Byte(0);
                else if (c.Max) Long(-1);
                else UShort(0xFFFF);
                return;
            }
            switch (c.Type)
            {
                case "int": Byte(4); Int((int)v); break;
                case "bigint": Byte(8); Long((long)v); break;
                case "bit": Byte(1); Byte((bool)v ? 1 : 0); break;
                case "float": Byte(8); Bytes(BitConverter.GetBytes((double)v)); break;
                case "datetime":
                {
                    DateTime d = (DateTime)v;
                    int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                    long ticks = (long)Math.Round(d.TimeOfDay.Ticks / (TimeSpan.TicksPerSecond / 300.0));
                    if (ticks >= 300L * 86400) { days++; ticks = 0; }
                    Byte(8); Int(days); Int((int)ticks);
                    break;
                }
                case "decimal":
                {
                    decimal d = Math.Round((decimal)v, c.Scale);
                    decimal m = decimal.Truncate(Math.Abs(d) * Pow10(c.Scale));
                    int[] bits = decimal.GetBits(m);
                    Byte(17); Byte(d < 0 ? 0 : 1);
                    Int(bits[0]); Int(bits[1]); Int(bits[2]); Int(0);
                    break;
                }
                case "varbinary": UShort(((byte[])v).Length); Bytes((byte[])v); break;
                default:
                {
                    byte[] b = Encoding.Unicode.GetBytes((string)v);
                    if (c.Max)
                    {
                        Long(b.Length);
                        if (b.Length > 0) { Int(b.Length); Bytes(b); }
                        Int(0);
                    }
                    else { UShort(b.Length); Bytes(b); }
                    break;
                }
            }
        }

        static decimal Pow10(int n)
        {
            decimal p = 1;
            for (int i = 0; i < n; i++) p *= 10;
            return p;
        }
    }
}
