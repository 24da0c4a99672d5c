/*
 * Data contract for one SSI default row of a customer, combining SSI definition columns with the
 * limit-deal description.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Customer_Details
{
    [DataContractAttribute]
    public class Get_SSIDefaultsDetails
    {
        [DataMember]
        public string CustomerId { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string AccountType { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        /// <summary>
        /// Holds the text Active or InActive produced by the query, not the raw flag.
        /// </summary>
        [DataMember]
        public string ActivationFlag { get; set; }

        [DataMember]
        public string SICurrency { get; set; }

        [DataMember]
        public string SIRule { get; set; }

        [DataMember]
        public string SIDefault { get; set; }

        /// <summary>
        /// From the joined limit_deals row, so one SSI setting can appear once per distinct
        /// description.
        /// </summary>
        [DataMember]
        public string FacDesc { get; set; }
    }
}
