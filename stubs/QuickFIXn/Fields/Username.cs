// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field Username (tag 553).
namespace QuickFix.Fields
{
    public sealed class Username : StringField
    {
        public Username() : base(Tags.Username) { }

        public Username(string value) : base(Tags.Username, value) { }
    }
}
