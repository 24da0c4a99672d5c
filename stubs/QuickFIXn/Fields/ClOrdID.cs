// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field ClOrdID (tag 11).
namespace QuickFix.Fields
{
    public sealed class ClOrdID : StringField
    {
        public ClOrdID() : base(Tags.ClOrdID) { }

        public ClOrdID(string value) : base(Tags.ClOrdID, value) { }
    }
}
