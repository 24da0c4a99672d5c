/*
 * Defines two serializable row shapes for a generated schedule. Each row holds period dates and
 * the stub marker as strings, day count, DCF and notional as doubles, an integer ID, and strike
 * levels, direction, call/put and option type as strings. MultipleScheduleText carries the same
 * members plus a ScheduleCode.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.DataContract.ScheduleGeneration
{
    /// <summary>
    /// Every property carries DataMember, so all fifteen travel with the contract; the dates stay
    /// strings, so their text form is set by whoever fills the row.
    /// </summary>
    [DataContract]
    public class ScheduleText
    {
        [DataMember]
        public string StartDate { get; set; }

        [DataMember]
        public string EndDate { get; set; }

        [DataMember]
        public string FixingDate { get; set; }

        [DataMember]
        public string SettlementDate { get; set; }

        [DataMember]
        public string StubPeriod { get; set; }

        [DataMember]
        public double Days { get; set; }

        [DataMember]
        public double DCF { get; set; }

        [DataMember]
        public double Notional { get; set; }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Strike { get; set; }

        [DataMember]
        public string LowerStrike { get; set; }

        [DataMember]
        public string UpperStrike { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string CallPut { get; set; }

        [DataMember]
        public string OptionType { get; set; }
    }
    /// <summary>
    /// Repeats all fifteen ScheduleText members and adds ScheduleCode. The two types share no base
    /// class, so a member added to one must be added to the other by hand.
    /// </summary>
    public class MultipleScheduleText
    {
        [DataMember]
        public string StartDate { get; set; }

        [DataMember]
        public string EndDate { get; set; }

        [DataMember]
        public string FixingDate { get; set; }

        [DataMember]
        public string SettlementDate { get; set; }

        [DataMember]
        public string StubPeriod { get; set; }

        [DataMember]
        public double Days { get; set; }

        [DataMember]
        public double DCF { get; set; }

        [DataMember]
        public double Notional { get; set; }

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Strike { get; set; }

        [DataMember]
        public string LowerStrike { get; set; }

        [DataMember]
        public string UpperStrike { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string CallPut { get; set; }

        [DataMember]
        public string OptionType { get; set; }

        [DataMember]
        public string ScheduleCode { get; set; }
    }
}
