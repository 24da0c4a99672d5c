// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field BeginString (tag 8).
namespace QuickFix.Fields
{
    public sealed class BeginString : StringField
    {
        public BeginString() : base(Tags.BeginString) { }

        public BeginString(string value) : base(Tags.BeginString, value) { }
    }
}
