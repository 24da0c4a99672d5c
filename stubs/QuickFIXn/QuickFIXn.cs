// Replacement for QuickFIX/n's core (namespace QuickFix, QuickFix.dll). QuickFIXn.Core is served on NuGet
// here only for net8.0/net10.0, which a net48 program on Mono can't load, so this holds the members that
// 049_PelroRioServicesConfigurableFixM calls, doing the same work: a data dictionary read from a FIX
// dictionary XML (<fix>: header, trailer, messages, components, fields), and a message read from its
// tag=value<SOH> text by that dictionary into header, body and trailer, with its repeating groups (each
// instance starting at the group's delimiter field, nested groups too); with validate the first three
// fields must be 8, 9, 35 and BodyLength and CheckSum must match. For 121_PelroRioServices it also holds, one file
// a class, the FIX engine that 121 calls: typed fields (Fields/), FIX 4.0/4.4/5.0 messages (FIX40/, FIX44/, FIX50/)
// written as tag=value text with BeginString, BodyLength and CheckSum, SessionSettings read from a QuickFIX settings
// file, file store and log factories, and a SocketInitiator that connects over TCP to each session's
// SocketConnectHost:SocketConnectPort, sends Logon and then the messages given to Session.SendToTarget.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using QuickFix.Fields;

namespace QuickFix.Fields
{
    public interface IField
    {
        int Tag { get; }
    }

    public class StringField : IField
    {
        private string _value;

        public StringField(int tag)
        {
            Tag = tag;
        }

        public StringField(int tag, string value)
        {
            Tag = tag;
            _value = value;
        }

        public int Tag { get; }

        public string getValue() { return _value; }

        public void setValue(string value) { _value = value; }

        public override string ToString() { return _value; }
    }
}

namespace QuickFix
{
    public class QuickFIXException : Exception
    {
        public QuickFIXException(string message) : base(message) { }
    }

    public class InvalidMessage : QuickFIXException
    {
        public InvalidMessage(string message) : base(message) { }
    }

    public class FieldNotFoundException : QuickFIXException
    {
        public FieldNotFoundException(int tag) : base("field not found for tag: " + tag) { Field = tag; }

        public int Field { get; }
    }

    public class DictionaryParseException : QuickFIXException
    {
        public DictionaryParseException(string message) : base(message) { }
    }

    /// <summary>Fields by tag and repeating groups by their counter tag.</summary>
    public class FieldMap : IEnumerable<KeyValuePair<int, IField>>
    {
        private readonly Dictionary<int, IField> _fields = new Dictionary<int, IField>();
        private readonly Dictionary<int, List<Group>> _groups = new Dictionary<int, List<Group>>();
        private readonly List<int> _groupTagOrder = new List<int>();
        private readonly int[] _fieldOrder;

        public FieldMap() { }

        public FieldMap(int[] fieldOrder) { _fieldOrder = fieldOrder; }

        /// <summary>Sets the field unless one of its tag is there and overwrite is false; says whether it set it.</summary>
        public bool SetField(IField field, bool overwrite = true)
        {
            if (!overwrite && _fields.ContainsKey(field.Tag))
                return false;
            _fields[field.Tag] = field;
            return true;
        }

        public bool IsSetField(int tag) { return _fields.ContainsKey(tag); }

        public bool IsSetField(IField field) { return IsSetField(field.Tag); }

        /// <summary>Fills field with the value of its tag here and returns it.</summary>
        public StringField GetField(StringField field)
        {
            field.setValue(GetString(field.Tag));
            return field;
        }

        public CharField GetField(CharField field)
        {
            string value = GetString(field.Tag);
            if (value.Length != 1)
                throw new QuickFIXException("Field " + field.Tag + " is not a char: " + value);
            field.setValue(value[0]);
            return field;
        }

        public IntField GetField(IntField field)
        {
            field.setValue(GetInt(field.Tag));
            return field;
        }

        /// <summary>The fields' tag=value&lt;SOH&gt; text, each group after its counter as NoXxx=count and its instances.</summary>
        internal void AppendTo(StringBuilder sb)
        {
            foreach (KeyValuePair<int, IField> field in this)
            {
                if (_groups.ContainsKey(field.Key))
                    continue;
                sb.Append(field.Key).Append('=').Append(field.Value).Append('\x01');
            }
            foreach (int counter in _groupTagOrder)
            {
                sb.Append(counter).Append('=').Append(_groups[counter].Count).Append('\x01');
                foreach (Group group in _groups[counter])
                    group.AppendTo(sb);
            }
        }

        public string GetString(int tag)
        {
            IField field;
            if (!_fields.TryGetValue(tag, out field))
                throw new FieldNotFoundException(tag);
            return field.ToString();
        }

        public int GetInt(int tag)
        {
            string value = GetString(tag);
            int result;
            if (!int.TryParse(value, out result))
                throw new QuickFIXException("Field " + tag + " is not an int: " + value);
            return result;
        }

        public void AddGroup(Group group)
        {
            List<Group> list;
            if (!_groups.TryGetValue(group.Field, out list))
            {
                list = new List<Group>();
                _groups[group.Field] = list;
                _groupTagOrder.Add(group.Field);
            }
            list.Add(group);
        }

        /// <summary>The counter tags of the groups in this map.</summary>
        public List<int> GetGroupTags() { return new List<int>(_groupTagOrder); }

        /// <summary>Instance num (from 1) of the group counted by field.</summary>
        public Group GetGroup(int num, int field)
        {
            List<Group> list;
            if (!_groups.TryGetValue(field, out list) || num <= 0 || num > list.Count)
                throw new FieldNotFoundException(field);
            return list[num - 1];
        }

        /// <summary>The fields, in the map's field order where it has one (then by tag), else by tag.</summary>
        public IEnumerator<KeyValuePair<int, IField>> GetEnumerator()
        {
            Func<int, int> rank = tag =>
            {
                int i = _fieldOrder == null ? -1 : Array.IndexOf(_fieldOrder, tag);
                return i < 0 ? int.MaxValue : i;
            };
            return _fields.OrderBy(kv => rank(kv.Key)).ThenBy(kv => kv.Key).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Group : FieldMap
    {
        public Group(int field, int delim) : this(field, delim, new[] { delim }) { }

        public Group(int field, int delim, int[] fieldOrder) : base(fieldOrder)
        {
            Field = field;
            Delim = delim;
        }

        /// <summary>The counter tag (NoXxx).</summary>
        public int Field { get; }

        /// <summary>The tag that starts each instance.</summary>
        public int Delim { get; }
    }

    public class Message : FieldMap
    {
        private static readonly int[] HeaderFieldOrder = { 8, 9, 35 };
        private static readonly HashSet<int> HeaderTags = new HashSet<int>
        {
            8, 9, 35, 49, 56, 115, 128, 90, 91, 34, 50, 142, 57, 143, 116, 144, 129, 145, 43, 97, 52, 122,
            212, 213, 347, 369, 627
        };
        private static readonly HashSet<int> TrailerTags = new HashSet<int> { 93, 89, 10 };

        public Message()
        {
            Header = new FieldMap();
            Trailer = new FieldMap();
        }

        public FieldMap Header { get; private set; }

        public FieldMap Trailer { get; private set; }

        /// <summary>The message as FIX text: BeginString, BodyLength (bytes from MsgType to before CheckSum), the header's
        /// other fields, the body, and CheckSum (the byte sum modulo 256, three digits).</summary>
        public override string ToString()
        {
            StringBuilder body = new StringBuilder();
            if (Header.IsSetField(35))
                body.Append("35=").Append(Header.GetString(35)).Append('\x01');
            FieldMap rest = new FieldMap();
            foreach (KeyValuePair<int, IField> field in Header)
                if (field.Key != 8 && field.Key != 9 && field.Key != 35)
                    rest.SetField(field.Value);
            rest.AppendTo(body);
            AppendTo(body);
            string text = "8=" + (Header.IsSetField(8) ? Header.GetString(8) : "") + "\x01" + "9=" + Encoding.UTF8.GetByteCount(body.ToString()) + "\x01" + body;
            int checkSum = Encoding.UTF8.GetBytes(text).Sum(b => (int)b) % 256;
            return text + "10=" + checkSum.ToString("000") + "\x01";
        }

        public void FromString(string msgstr, bool validate, DataDictionary.DataDictionary sessionDD, DataDictionary.DataDictionary appDD)
        {
            Header = new FieldMap();
            Trailer = new FieldMap();
            List<StringField> fields = new List<StringField>();
            int bodyLength = 0;
            int checkSumEnd = msgstr.Length;
            int pos = 0;
            while (pos < msgstr.Length)
            {
                int start = pos;
                StringField field = ExtractField(msgstr, ref pos);
                if (validate && fields.Count < 3 && HeaderFieldOrder[fields.Count] != field.Tag)
                    throw new InvalidMessage("Header fields out of order");
                if (field.Tag == 10)
                    checkSumEnd = start;
                else if (field.Tag != 8 && field.Tag != 9)
                    bodyLength += Encoding.UTF8.GetByteCount(msgstr.Substring(start, pos - start));
                fields.Add(field);
            }

            string msgType = fields.Where(f => f.Tag == 35).Select(f => f.ToString()).FirstOrDefault();
            DataDictionary.MapSpec headerSpec = sessionDD?.Header;
            DataDictionary.MapSpec bodySpec = appDD?.GetMessage(msgType);
            int i = 0;
            while (i < fields.Count)
            {
                StringField field = fields[i++];
                FieldMap map;
                DataDictionary.MapSpec spec;
                if (HeaderTags.Contains(field.Tag) || (sessionDD != null && sessionDD.Header.Fields.Contains(field.Tag)))
                {
                    map = Header;
                    spec = headerSpec;
                }
                else if (TrailerTags.Contains(field.Tag) || (sessionDD != null && sessionDD.Trailer.Fields.Contains(field.Tag)))
                {
                    map = Trailer;
                    spec = null;
                }
                else
                {
                    map = this;
                    spec = bodySpec;
                }
                map.SetField(field, false);
                DataDictionary.MapSpec groupSpec;
                if (spec != null && spec.Groups.TryGetValue(field.Tag, out groupSpec))
                    i = SetGroup(field.Tag, fields, i, map, groupSpec);
            }

            if (validate)
            {
                int receivedBodyLength = Header.GetInt(9);
                if (bodyLength != receivedBodyLength)
                    throw new InvalidMessage("Expected BodyLength=" + bodyLength + ", Received BodyLength=" + receivedBodyLength);
                int checkSum = Encoding.UTF8.GetBytes(msgstr.Substring(0, checkSumEnd)).Sum(b => (int)b) % 256;
                int receivedCheckSum = Trailer.GetInt(10);
                if (checkSum != receivedCheckSum)
                    throw new InvalidMessage("Expected CheckSum=" + checkSum + ", Received CheckSum=" + receivedCheckSum);
            }
        }

        /// <summary>Reads the instances of the group counted by counterTag from fields[pos]; returns the position after them.</summary>
        private static int SetGroup(int counterTag, List<StringField> fields, int pos, FieldMap map, DataDictionary.MapSpec spec)
        {
            Group group = null;
            while (pos < fields.Count)
            {
                StringField field = fields[pos];
                if (field.Tag == spec.Delim)
                {
                    if (group != null)
                        map.AddGroup(group);
                    group = new Group(counterTag, spec.Delim, spec.FieldOrder.ToArray());
                }
                else if (!spec.Fields.Contains(field.Tag))
                {
                    break;
                }
                else if (group == null)
                {
                    throw new InvalidMessage("Group " + counterTag + " does not start with its delimiter " + spec.Delim);
                }
                group.SetField(field, false);
                pos++;
                DataDictionary.MapSpec nested;
                if (spec.Groups.TryGetValue(field.Tag, out nested))
                    pos = SetGroup(field.Tag, fields, pos, group, nested);
            }
            if (group != null)
                map.AddGroup(group);
            return pos;
        }

        private static StringField ExtractField(string msgstr, ref int pos)
        {
            int equals = msgstr.IndexOf('=', pos);
            int soh = equals < 0 ? -1 : msgstr.IndexOf('\x01', equals + 1);
            int tag;
            if (equals < 0 || soh < 0 || !int.TryParse(msgstr.Substring(pos, equals - pos), out tag))
                throw new InvalidMessage("Error at position (" + pos + ") while parsing msg (" + msgstr.Replace('\x01', '|') + ")");
            StringField field = new StringField(tag, msgstr.Substring(equals + 1, soh - equals - 1));
            pos = soh + 1;
            return field;
        }
    }
}

namespace QuickFix.DataDictionary
{
    /// <summary>The fields of a message, header, trailer or group: their order, and the groups among them by counter tag.</summary>
    public class MapSpec
    {
        public int Delim;
        public readonly List<int> FieldOrder = new List<int>();
        public readonly HashSet<int> Fields = new HashSet<int>();
        public readonly Dictionary<int, MapSpec> Groups = new Dictionary<int, MapSpec>();
    }

    /// <summary>A FIX data dictionary, read from its XML.</summary>
    public class DataDictionary
    {
        private readonly Dictionary<string, int> _fieldsByName = new Dictionary<string, int>();
        private readonly Dictionary<string, XElement> _components = new Dictionary<string, XElement>();
        private readonly Dictionary<string, MapSpec> _messages = new Dictionary<string, MapSpec>();

        public DataDictionary(Stream stream)
        {
            XElement root = XDocument.Load(stream).Root;
            if (root == null || root.Name.LocalName != "fix")
                throw new DictionaryParseException("The dictionary's root is not <fix>");
            foreach (XElement field in Section(root, "fields").Elements("field"))
                _fieldsByName[(string)field.Attribute("name")] = int.Parse((string)field.Attribute("number"));
            foreach (XElement component in Section(root, "components").Elements("component"))
                _components[(string)component.Attribute("name")] = component;
            Header = Read(Section(root, "header"));
            Trailer = Read(Section(root, "trailer"));
            foreach (XElement message in Section(root, "messages").Elements("message"))
                _messages[(string)message.Attribute("msgtype")] = Read(message);
        }

        public MapSpec Header { get; }

        public MapSpec Trailer { get; }

        public MapSpec GetMessage(string msgType)
        {
            MapSpec spec;
            return msgType != null && _messages.TryGetValue(msgType, out spec) ? spec : null;
        }

        private static XElement Section(XElement root, string name)
        {
            return root.Element(name) ?? new XElement(name);
        }

        private MapSpec Read(XElement element)
        {
            MapSpec spec = new MapSpec();
            Add(spec, element);
            return spec;
        }

        private void Add(MapSpec spec, XElement element)
        {
            foreach (XElement child in element.Elements())
            {
                string name = (string)child.Attribute("name");
                switch (child.Name.LocalName)
                {
                    case "field":
                        AddField(spec, FieldTag(name));
                        break;
                    case "group":
                        int counter = FieldTag(name);
                        AddField(spec, counter);
                        MapSpec group = Read(child);
                        group.Delim = group.FieldOrder.FirstOrDefault();
                        spec.Groups[counter] = group;
                        break;
                    case "component":
                        XElement component;
                        if (!_components.TryGetValue(name, out component))
                            throw new DictionaryParseException("Component '" + name + "' is not defined in the components section");
                        Add(spec, component);
                        break;
                }
            }
        }

        private static void AddField(MapSpec spec, int tag)
        {
            if (spec.Fields.Add(tag))
                spec.FieldOrder.Add(tag);
        }

        private int FieldTag(string name)
        {
            int tag;
            if (name == null || !_fieldsByName.TryGetValue(name, out tag))
                throw new DictionaryParseException("Field '" + name + "' is not defined in the fields section");
            return tag;
        }
    }
}
