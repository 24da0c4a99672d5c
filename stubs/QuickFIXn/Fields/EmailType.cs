// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field EmailType (tag 94).
namespace QuickFix.Fields
{
    public sealed class EmailType : CharField
    {
        public const char NEW = '0';
        public const char REPLY = '1';
        public const char ADMIN_REPLY = '2';

        public EmailType() : base(Tags.EmailType) { }

        public EmailType(char value) : base(Tags.EmailType, value) { }
    }
}
