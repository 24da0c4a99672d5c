// Part of the QuickFIX/n replacement (see QuickFIXn.cs): the FIX field ExecType (tag 150).
namespace QuickFix.Fields
{
    public sealed class ExecType : CharField
    {

        public ExecType() : base(Tags.ExecType) { }

        public ExecType(char value) : base(Tags.ExecType, value) { }
    }
}
