/*
 * Maps a product code to its channel and product acronyms, sub-product, side and rate type, with
 * an active flag and a login ID.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [DataContract]
    public class ProductAcronyms 
    {
        /// <summary>
        /// No member sets Order, so the serializer writes them alphabetically rather than in
        /// declaration order.
        /// </summary>
        [DataMember]
        public int Code { get; set; }

        [DataMember]
        public string Channel_Acrynm { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Product_Acrynm { get; set; }

        [DataMember]
        public string Sub_Product { get; set; }

        [DataMember]
        public string Side { get; set; }

        [DataMember]
        public string Rate_Type { get; set; }

        [DataMember]
        public string Active_Y_N { get; set; }

        [DataMember]
        public string LoginID { get; set; }
    }
}
