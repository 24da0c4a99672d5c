/*
 * Holds one rider record: four integer IDs and five strings, each marked required.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_Rider
{
    [DataContract]
    public class RiderDetails
    {
        /// <summary>
        /// IsRequired on every member makes DataContractSerializer throw a SerializationException
        /// when any of the nine elements is missing on read. A partial payload therefore fails
        /// instead of falling back to 0 or null.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int URD_ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public int URD_Template_ID { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public int URD_Note_Master_Id { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public int URD_Rider_Product_ID { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string URD_Rider_Product_Name { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string URD_Rider_Code { get; set; }

        [DataMember(Order = 7, IsRequired = true)]

        public string URD_Rider_Type { get; set; }
        [DataMember(Order = 8, IsRequired = true)]

        public string URD_Rider_Name { get; set; }
        [DataMember(Order = 9, IsRequired = true)]

        public string URD_Rider_ID { get; set; }
    }
}
