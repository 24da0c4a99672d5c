// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field QuoteID (tag 117).
namespace QuickFix.Fields
{
    public sealed class QuoteID : StringField
    {
        public QuoteID() : base(Tags.QuoteID) { }

        public QuoteID(string value) : base(Tags.QuoteID, value) { }
    }
}
