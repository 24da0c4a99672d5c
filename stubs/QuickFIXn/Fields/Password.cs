// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field Password (tag 554).
namespace QuickFix.Fields
{
    public sealed class Password : StringField
    {
        public Password() : base(Tags.Password) { }

        public Password(string value) : base(Tags.Password, value) { }
    }
}
