namespace PelroRio.DataContracts.OrderEntry
{
    /// <summary>
    /// This Data contract file contains code related to Service Interface. 
    /// </summary>
    using System.Runtime.Serialization;
    using PelroRio.SVCLib.Core;

    /// <summary>
    /// This class generates the Data Contract
    /// </summary>
    [DataContract()]
    public class OrderPairs
    {
        /// <summary>
        /// Gaps in Order values are allowed; only the relative sequence matters on the wire. The
        /// missing 4 and 5 leave room for new members between SB_Ask and DecimalRate.
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; }
        [DataMember(Order = 2)]
        public double SB_Bid { get; set; }
        [DataMember(Order = 3)]
        public double SB_Ask { get; set; }
        /// <summary>
        /// These are counts of decimal places to use for this pair's rate and its two amounts. The
        /// doubles themselves are sent unrounded.
        /// </summary>
        [DataMember(Order = 6)]
        public int DecimalRate { get; set; }
        [DataMember(Order = 7)]
        public int Amount1Decimal { get; set; }
        [DataMember(Order = 8)]
        public int Amount2Decimal { get; set; }
    }
}
