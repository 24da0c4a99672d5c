// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field QuoteReqID (tag 131).
namespace QuickFix.Fields
{
    public sealed class QuoteReqID : StringField
    {
        public QuoteReqID() : base(Tags.QuoteReqID) { }

        public QuoteReqID(string value) : base(Tags.QuoteReqID, value) { }
    }
}
