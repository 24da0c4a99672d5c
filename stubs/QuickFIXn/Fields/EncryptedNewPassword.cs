// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field EncryptedNewPassword (tag 1404).
namespace QuickFix.Fields
{
    public sealed class EncryptedNewPassword : StringField
    {
        public EncryptedNewPassword() : base(Tags.EncryptedNewPassword) { }

        public EncryptedNewPassword(string value) : base(Tags.EncryptedNewPassword, value) { }
    }
}
