/*
 * Data contract for one product row exchanged by the service. All 23 members are strings marked
 * IsRequired, so a message that lacks any one element fails deserialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.TwoWayMap.DataContract
{
    /// <summary>
    /// No DataMember sets a Name, so each element name equals its property name. Renaming a
    /// property, even only its casing, breaks compatibility with existing clients.
    /// </summary>
    [DataContract]
    internal class Product_DTO
    {
        [DataMember(IsRequired = true)]
        public string Product_Id { get; set; }
        [DataMember(IsRequired = true)]
        public string Product_Code { get; set; }
        [DataMember(IsRequired = true)]
        public string Product_Name { get; set; }
        [DataMember(IsRequired = true)]
        public string Internal_Product_Class { get; set; }
        [DataMember(IsRequired = true)]
        public string Customer_Include_Exclude { get; set; }
        [DataMember(IsRequired = true)]
        public string Created_By { get; set; }
        [DataMember(IsRequired = true)]
        public string Created_At { get; set; }
        /// <summary>
        /// The five misc slots are separate required members. Adding a sixth changes the contract,
        /// and senders that omit the new element would then fail deserialization.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string PC_Misc1 { get; set; }
        [DataMember(IsRequired = true)]
        public string PC_Misc2 { get; set; }
        [DataMember(IsRequired = true)]
        public string PC_Misc3 { get; set; }
        [DataMember(IsRequired = true)]
        public string PC_Misc4 { get; set; }
        [DataMember(IsRequired = true)]
        public string PC_Misc5 { get; set; }
        [DataMember(IsRequired = true)]
        public string Product_Document_Type { get; set; }
        [DataMember(IsRequired = true)]
        public string Document_STP_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string STP_YN { get; set; }
        /// <summary>
        /// Deadlines and Created_At travel as plain text, so both sides must agree on their format
        /// because nothing here parses them.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Document_confirmation_deadline { get; set; }
        [DataMember(IsRequired = true)]
        public string Investment_Objective { get; set; }
        [DataMember(IsRequired = true)]
        public string Market { get; set; }
        [DataMember(IsRequired = true)]
        public string PC_GL_Applicable_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string Product_Rating { get; set; }
        [DataMember(IsRequired = true)]
        public string Sell_Product_Rating { get; set; }
        [DataMember(IsRequired = true)]
        public string Trade_verification_deadline { get; set; }
        /// <summary>
        /// VisibilityBitMap is carried as an opaque string, and this contract places no rule on its
        /// content or length.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string VisibilityBitMap { get; set; }
    }
}
