/*
 * Describes one expired order: its ID, frozen amount, template, account, direction, backdated
 * flag, customer segment and customer ID, all as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class PelroRio_Expired_Orders
    {
        [DataMember]
        public string RO_ID { get; set; }

        [DataMember]
        public string Freeze_amount { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string NA_Acc_No { get; set; }

        [DataMember]
        public string BS_Direction { get; set; }

        /// <summary>
        /// Plain text, so any flag value the producer writes passes through unchanged.
        /// </summary>
        [DataMember]
        public string BackdatedYN { get; set; }

        [DataMember]
        public string CustSegment { get; set; }

        [DataMember]
        public string CustomerID { get; set; }
    }
}
