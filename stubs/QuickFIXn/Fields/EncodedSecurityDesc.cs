// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field EncodedSecurityDesc (tag 351).
namespace QuickFix.Fields
{
    public sealed class EncodedSecurityDesc : StringField
    {
        public EncodedSecurityDesc() : base(Tags.EncodedSecurityDesc) { }

        public EncodedSecurityDesc(string value) : base(Tags.EncodedSecurityDesc, value) { }
    }
}
