// Part of the QuickFIX/n replacement (see QuickFIXn.cs): a FIX field holding an integer.
using System.Globalization;

namespace QuickFix.Fields
{
    public class IntField : IField
    {
        private int _value;

        public IntField(int tag)
        {
            Tag = tag;
        }

        public IntField(int tag, int value)
        {
            Tag = tag;
            _value = value;
        }

        public int Tag { get; }

        public int getValue() { return _value; }

        public void setValue(int value) { _value = value; }

        public override string ToString() { return _value.ToString(CultureInfo.InvariantCulture); }
    }
}
