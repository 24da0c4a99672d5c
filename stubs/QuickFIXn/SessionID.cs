// Part of the QuickFIX/n replacement (see QuickFIXn.cs): names a FIX session by BeginString, SenderCompID and TargetCompID.
namespace QuickFix
{
    public class SessionID
    {
        public SessionID(string beginString, string senderCompID, string targetCompID)
        {
            BeginString = beginString;
            SenderCompID = senderCompID;
            TargetCompID = targetCompID;
        }

        public string BeginString { get; }

        public string SenderCompID { get; }

        public string TargetCompID { get; }

        public override string ToString() { return BeginString + ":" + SenderCompID + "->" + TargetCompID; }

        public override bool Equals(object obj) { return obj is SessionID other && other.ToString() == ToString(); }

        public override int GetHashCode() { return ToString().GetHashCode(); }
    }
}
