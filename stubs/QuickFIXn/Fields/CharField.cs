// Part of the QuickFIX/n replacement (see QuickFIXn.cs): a FIX field holding one character.
namespace QuickFix.Fields
{
    public class CharField : IField
    {
        private char _value;

        public CharField(int tag)
        {
            Tag = tag;
        }

        public CharField(int tag, char value)
        {
            Tag = tag;
            _value = value;
        }

        public int Tag { get; }

        public char getValue() { return _value; }

        public void setValue(char value) { _value = value; }

        public override string ToString() { return _value.ToString(); }
    }
}
