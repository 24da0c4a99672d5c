// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field SenderCompID (tag 49).
namespace QuickFix.Fields
{
    public sealed class SenderCompID : StringField
    {
        public SenderCompID() : base(Tags.SenderCompID) { }

        public SenderCompID(string value) : base(Tags.SenderCompID, value) { }
    }
}
