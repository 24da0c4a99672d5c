// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field EncryptedPassword (tag 1402).
namespace QuickFix.Fields
{
    public sealed class EncryptedPassword : StringField
    {
        public EncryptedPassword() : base(Tags.EncryptedPassword) { }

        public EncryptedPassword(string value) : base(Tags.EncryptedPassword, value) { }
    }
}
