/*
 * Data contract for one product-acronym row: an integer Code plus channel, product, sub-product,
 * side, rate type, active flag, login and purpose code, all text.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ShareSearchEngine
{
   [DataContract]
   public class ProductAcronyms
    {
        [DataMember]
        public Int32 Code { get; set; }

        [DataMember]
        public String Channel_Acrynm { get; set; }

        [DataMember]
        public String Product { get; set; }

        [DataMember]
        public String Sub_Product { get; set; }

        [DataMember]
        public String Product_Acrynm { get; set; }

        [DataMember]
        public String Side { get; set; }

        [DataMember]
        public String Rate_Type { get; set; }

        /// <summary>
        /// The active flag is free text; the contract accepts any string here.
        /// </summary>
        [DataMember]
        public String Active_Y_N { get; set; }

        [DataMember]
        public String LoginID { get; set; }

        /// <summary>
        /// A string here, whereas PurposeCode.Purpose_Code is a long, so comparing the two needs a
        /// conversion.
        /// </summary>
        [DataMember]
        public String Purpose_Code { get; set; }

        [DataMember]
        public String U_ID { get; set; }
    }
}
