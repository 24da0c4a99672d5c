// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field Text (tag 58).
namespace QuickFix.Fields
{
    public sealed class Text : StringField
    {
        public Text() : base(Tags.Text) { }

        public Text(string value) : base(Tags.Text, value) { }
    }
}
