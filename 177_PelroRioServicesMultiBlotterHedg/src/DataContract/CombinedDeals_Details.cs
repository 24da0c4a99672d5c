/*
 * Describes one deal row for a combined-deals listing as a serializable data contract that mixes
 * typed and string fields.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class CombinedDeals_Details
    {
        [DataMember]
        public string Note_Deal_Id { get; set; }

        [DataMember]
        public string Fill_Reference_No { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        /// <summary>
        /// A double cannot be null, so if this element is missing from the payload the amount reads
        /// as 0.
        /// </summary>
        [DataMember]
        public double Nominal_Amt { get; set; }

        [DataMember]
        public string BS_Direction { get; set; }

        [DataMember]
        public string Deal_Customer_Type { get; set; }

        /// <summary>
        /// Nullable, so a deal with no creation time stays null rather than becoming
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }

    }
}
