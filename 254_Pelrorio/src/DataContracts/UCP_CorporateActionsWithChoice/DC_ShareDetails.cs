/*
 * Describes one share: asset, long name, product name, trade and value dates, currency and a misc
 * string, all as strings.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_ShareDetails
    {
        [DataMember(Order = 1)]
        public string Asset { set; get; }

        [DataMember(Order = 2)]
        public string LongName { set; get; }

        [DataMember(Order = 3)]
        public string Product_Name { set; get; }

        /// <summary>
        /// Both dates are text, so their format is set by the producer rather than by DateTime
        /// handling.
        /// </summary>
        [DataMember(Order = 4)]
        public string Trade_Date { set; get; }

        [DataMember(Order = 5)]
        public string Value_Date { set; get; }

        [DataMember(Order = 6)]
        public string Currency { set; get; }

        [DataMember(Order = 7)]
        public string Misc1 { set; get; }
    }
}
