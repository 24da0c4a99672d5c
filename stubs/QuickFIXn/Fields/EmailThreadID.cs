// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field EmailThreadID (tag 164).
namespace QuickFix.Fields
{
    public sealed class EmailThreadID : StringField
    {
        public EmailThreadID() : base(Tags.EmailThreadID) { }

        public EmailThreadID(string value) : base(Tags.EmailThreadID, value) { }
    }
}
