/*
 * Describes one channel-to-product mapping row for DataContract serialization, with channel and
 * product acronyms, side, rate type, an active flag, description and purpose code.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.ChannelProductRelation
{
    [DataContract]
    public class ChannelProductColumns
    {
        /// <summary>
        /// Code is declared first but has Order 8, so it is written after Active_y_n (Order 7) and
        /// before Description (Order 9).
        /// </summary>
        [DataMember(Order = 8)]
        public int Code { get; set; }

        [DataMember(Order = 1)]
        public string Channel_Acrynm { get; set; }

        [DataMember(Order = 2)]
        public string Product { get; set; }

        [DataMember(Order = 3)]
        public string Sub_Product { get; set; }

        [DataMember(Order = 4)]
        public string Product_Acrynm { get; set; }

        [DataMember(Order = 5)]
        public string Side { get; set; }

        [DataMember(Order = 6)]
        public string Rate_type { get; set; }

        [DataMember(Order = 7)]
        public string Active_y_n { get; set; }

        [DataMember(Order = 9)]
        public string Description { get; set; }

        [DataMember(Order = 10)]
        public string Purpose_Code { get; set; }
    }
}
