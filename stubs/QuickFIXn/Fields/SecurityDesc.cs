// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field SecurityDesc (tag 107).
namespace QuickFix.Fields
{
    public sealed class SecurityDesc : StringField
    {
        public SecurityDesc() : base(Tags.SecurityDesc) { }

        public SecurityDesc(string value) : base(Tags.SecurityDesc, value) { }
    }
}
