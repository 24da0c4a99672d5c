// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field Subject (tag 147).
namespace QuickFix.Fields
{
    public sealed class Subject : StringField
    {
        public Subject() : base(Tags.Subject) { }

        public Subject(string value) : base(Tags.Subject, value) { }
    }
}
