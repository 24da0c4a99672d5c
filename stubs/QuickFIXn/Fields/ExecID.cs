// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field ExecID (tag 17).
namespace QuickFix.Fields
{
    public sealed class ExecID : StringField
    {
        public ExecID() : base(Tags.ExecID) { }

        public ExecID(string value) : base(Tags.ExecID, value) { }
    }
}
