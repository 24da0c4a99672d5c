// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field RawDataLength (tag 95).
namespace QuickFix.Fields
{
    public sealed class RawDataLength : IntField
    {
        public RawDataLength() : base(Tags.RawDataLength) { }

        public RawDataLength(int value) : base(Tags.RawDataLength, value) { }
    }
}
