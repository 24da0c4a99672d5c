// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field EncodedIssuer (tag 349).
namespace QuickFix.Fields
{
    public sealed class EncodedIssuer : StringField
    {
        public EncodedIssuer() : base(Tags.EncodedIssuer) { }

        public EncodedIssuer(string value) : base(Tags.EncodedIssuer, value) { }
    }
}
