/*
 * Result of a partial hedge: the order ID, the filled amount, the amount still pending and an
 * error output string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class PartialHedging_Details_Resp
    {

        [DataMember]
        public string RO_ID { get; set; }

        [DataMember]
        public string Filled_Amt { get; set; }

        /// <summary>
        /// Typed as a double while Filled_Amt is a string, so comparing the two requires parsing.
        /// </summary>
        [DataMember]
        public double Pending_Amt_After_Filling { get; set; }

        [DataMember]
        public string I_O_errOut { get; set; }

    }
}
