/*
 * Product and template details found for a share, all held as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCP_PayoffSimulationBasket
{
    [DataContract]
    public class ProductInfoByShareName
    {
        /// <summary>
        /// Declared first but given Order 2, so template_code at Order 1 is written before it;
        /// Order, not source position, sets the serialized sequence.
        /// </summary>
        [DataMember(Order = 2)]
        public string Product_name { get; set; }
        [DataMember(Order = 1)]
        public string template_code { get; set; }
        [DataMember(Order = 3)]
        public string note_master_id { get; set; }
        [DataMember(Order = 4)]
        public string what_if_prefix { get; set; }
        [DataMember(Order = 5)]
        public string Template_Name { get; set; }
        [DataMember(Order = 6)]
        public string Template_ID { get; set; }
    }
}
