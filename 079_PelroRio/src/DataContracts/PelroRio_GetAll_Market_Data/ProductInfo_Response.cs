/*
 * Returns one product's configuration: identifiers, codes, names, five miscellaneous slots,
 * document and processing indicators, deadlines, ratings, visibility and group mappings.
 * ResponseStatus is the only non-string member. Fields ending in _YN, the deadlines and the
 * visibility bitmap are all text, so callers parse them. When ResponseStatus is absent from
 * incoming data, it stays false.
 */
namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    using System.Runtime.Serialization;

    [DataContract()]
    public class ProductInfo_Response
    {
        [DataMember]
        public string Product_Id { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Internal_Product_Class { get; set; }
        [DataMember]
        public string Customer_Include_Exclude { get; set; }
        /// <summary>
        /// The five miscellaneous slots have no fixed meaning in this type; each holds whatever
        /// text the producer places there.
        /// </summary>
        [DataMember]
        public string PC_Misc1 { get; set; }
        [DataMember]
        public string PC_Misc2 { get; set; }
        [DataMember]
        public string PC_Misc3 { get; set; }
        [DataMember]
        public string PC_Misc4 { get; set; }
        [DataMember]
        public string PC_Misc5 { get; set; }
        [DataMember]
        public string Product_Document_Type { get; set; }
        [DataMember]
        public string PC_GL_Applicable_YN { get; set; }
        [DataMember]
        public string DOCUMENT_STP_YN { get; set; }
        [DataMember]
        public string STP_YN { get; set; }
        /// <summary>
        /// Deadline values are text with no format enforced here.
        /// </summary>
        [DataMember]
        public string Trade_verification_deadline { get; set; }
        [DataMember]
        public string Product_Rating { get; set; }
        [DataMember]
        public string Document_confirmation_deadline { get; set; }
        [DataMember]
        public string Investment_Objective { get; set; }
        [DataMember]
        public string Market { get; set; }
        [DataMember]
        public string Sell_Product_Rating { get; set; }
        /// <summary>
        /// Kept as a string, so any bit test means parsing it into a number first.
        /// </summary>
        [DataMember]
        public string VisibilityBitMap { get; set; }
        [DataMember]
        public string Tradable_Product { get; set; }
        [DataMember]
        public string MappedUserGroups { get; set; }
        [DataMember]
        public string External_Product_Class { get; set; }
        [DataMember]
        public string Product_Group { get; set; }
        [DataMember]
        public string Internal_Product_code { get; set; }
        [DataMember]
        public string Product_Mapping { get; set; }
        [DataMember]
        public string Product_Info_Message_Flag { get; set; }
        [DataMember]
        public bool ResponseStatus { get; set; }

    }
}
