 
/*
 * Contract of eight required string members for one schedule migration row. Dates, amounts and
 * Success are all text, so the sender's formatting is kept as is and nothing is parsed during
 * deserialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class UCPScheduleMigration
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string PACKAGEID { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string EVENT { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string FIXINGDATE { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string SETTLEMENTDATE { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string OptionNotional { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string MTMInception { get; set; }
        /// <summary>
        /// Success and Remark are separate strings, set independently of the schedule values above
        /// them.
        /// </summary>
        [DataMember(Order = 7, IsRequired = true)]
        public string Success { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string Remark { get; set; }
        
    }
}
