// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field EncodedText (tag 355).
namespace QuickFix.Fields
{
    public sealed class EncodedText : StringField
    {
        public EncodedText() : base(Tags.EncodedText) { }

        public EncodedText(string value) : base(Tags.EncodedText, value) { }
    }
}
