/*
 * Full counterparty record with codes, name, behaviour, status, audit stamps, external codes,
 * portfolio trader and sales fields, currency, location and product type, written in element order
 * 1 to 23. Timestamps are strings, so their format rests with whoever fills them. Both numeric ids
 * are int, whereas CounterParty_Master_Table holds CM_ID as long.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "CounterParty_Master")]
    public class CounterParty_Master
    {
        [DataMember(Order = 1, Name = "CM_Code")]
        public string CM_Code { get; set; }

        [DataMember(Order = 2, Name = "CM_Name")]
        public string CM_Name { get; set; }

        [DataMember(Order = 3, Name = "CM_Behaviour")]
        public string CM_Behaviour { get; set; }

        [DataMember(Order = 4, Name = "Misc1")]
        public string Misc1 { get; set; }

        [DataMember(Order = 5, Name = "Created_By")]
        public string Created_By { get; set; }

        /// <summary>
        /// Created_At is text rather than DateTime, so no date parsing or check happens here.
        /// </summary>
        [DataMember(Order = 6, Name = "Created_At")]
        public string Created_At { get; set; }

        /// <summary>
        /// CM_ID is int and reads 0 when its element is absent.
        /// </summary>
        [DataMember(Order = 7, Name = "CM_ID")]
        public int CM_ID { get; set; }

        [DataMember(Order = 8, Name = "CM_Active_YN")]
        public string CM_Active_YN { get; set; }

        [DataMember(Order = 9, Name = "Misc5")]
        public string Misc5 { get; set; }

        [DataMember(Order = 10, Name = "T24_Code")]
        public string T24_Code { get; set; }

        [DataMember(Order = 11, Name = "L_Id")]
        public string L_Id { get; set; }

        [DataMember(Order = 12, Name = "Bloomberg_Code")]
        public string Bloomberg_Code { get; set; }

        [DataMember(Order = 13, Name = "CM_Entity_Id")]
        public int CM_Entity_Id { get; set; }

        [DataMember(Order = 14, Name = "CM_Portfolio_Trader")]
        public string CM_Portfolio_Trader { get; set; }

        [DataMember(Order = 15, Name = "CM_Portfolio_Sales")]
        public string CM_Portfolio_Sales { get; set; }

        [DataMember(Order = 16, Name = "Updated_At")]
        public string Updated_At { get; set; }

        [DataMember(Order = 17, Name = "Updated_By")]
        public string Updated_By { get; set; }

        [DataMember(Order = 18, Name = "Verification_Status")]
        public string Verification_Status { get; set; }

        /// <summary>
        /// Last_Updated_By and Last_updated_At are separate from Updated_By and Updated_At, and
        /// nothing here keeps the two pairs in step.
        /// </summary>
        [DataMember(Order = 19, Name = "Last_Updated_By")]
        public string Last_Updated_By { get; set; }

        /// <summary>
        /// This element name uses a lower-case u, unlike Updated_At, and callers must match that
        /// spelling exactly.
        /// </summary>
        [DataMember(Order = 20, Name = "Last_updated_At")]
        public string Last_updated_At { get; set; }

        [DataMember(Order = 21, Name = "CM_Currency")]
        public string CM_Currency { get; set; }

        [DataMember(Order = 22, Name = "CM_Location")]
        public string CM_Location { get; set; }

        [DataMember(Order = 23, Name = "Product_Type")]
        public string Product_Type { get; set; }
    }
}
