// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field RawData (tag 96).
namespace QuickFix.Fields
{
    public sealed class RawData : StringField
    {
        public RawData() : base(Tags.RawData) { }

        public RawData(string value) : base(Tags.RawData, value) { }
    }
}
