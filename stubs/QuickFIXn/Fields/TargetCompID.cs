// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field TargetCompID (tag 56).
namespace QuickFix.Fields
{
    public sealed class TargetCompID : StringField
    {
        public TargetCompID() : base(Tags.TargetCompID) { }

        public TargetCompID(string value) : base(Tags.TargetCompID, value) { }
    }
}
