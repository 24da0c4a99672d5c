/*
 * Holds one record of exchange and currency settings as a WCF data contract, with every field
 * typed as a string. Each property is a required DataMember with no Name or Order, so the property
 * name becomes the XML element name and DataContractSerializer writes the elements in ordinal name
 * order. A message that lacks any one element fails to deserialize with a SerializationException.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.ELNRFQ
{
    /// <summary>
    /// No Namespace is given, so the contract namespace comes from the CLR namespace, and moving
    /// this class to another namespace changes what clients must send.
    /// </summary>
    [DataContract]
    public class NoteCcy_DC
    {
        #region Public_Properities

        [DataMember(IsRequired = true)]
        public string Exchange_Name { get; set; }

        [DataMember(IsRequired = true)]
        public string Long_Name { get; set; }

        [DataMember(IsRequired = true)]
        public string TransactionFee { get; set; }

        [DataMember(IsRequired = true)]
        public string Template_Id { get; set; }

        /// <summary>
        /// Ordinal order compares character codes, so CCY is written before Country_Code because
        /// uppercase C (67) is below lowercase o (111), and Country_Code comes before Cut_off_time
        /// because o is below u.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string CCY { get; set; }

        [DataMember(IsRequired = true)]
        public string NE_Entity_Id { get; set; }

        [DataMember(IsRequired = true)]
        public string Asset_Extension { get; set; }

        [DataMember(IsRequired = true)]
        public string Misc1 { get; set; }

        [DataMember(IsRequired = true)]
        public string Misc2 { get; set; }

        [DataMember(IsRequired = true)]
        public string Misc3 { get; set; }

        [DataMember(IsRequired = true)]
        public string Misc4 { get; set; }

        [DataMember(IsRequired = true)]
        public string Misc5 { get; set; }

        /// <summary>
        /// Required means the element must be present, not that it holds text: a null string is
        /// still emitted as a nil element and reads back as null, so code that reads this flag must
        /// allow for null.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string Suspension_YN { get; set; }
        [DataMember(IsRequired = true)]
        public string NE_Misc1 { get; set; }

        [DataMember(IsRequired = true)]
        public string NE_Misc2 { get; set; }

        [DataMember(IsRequired = true)]
        public string NE_Misc3 { get; set; }

        [DataMember(IsRequired = true)]
        public string NE_Misc4 { get; set; }

        [DataMember(IsRequired = true)]
        public string NE_Misc5 { get; set; }

        [DataMember(IsRequired = true)]
        public string Product_Line_Code { get; set; }

        [DataMember(IsRequired = true)]
        public string NX_ID { get; set; }

        [DataMember(IsRequired = true)]
        public string FixingMethod { get; set; }

        [DataMember(IsRequired = true)]
        public string Option_Cut { get; set; }

        [DataMember(IsRequired = true)]
        public string Cut_off_time { get; set; }

        [DataMember(IsRequired = true)]
        public string UpdatedBy { get; set; }

        [DataMember(IsRequired = true)]
        public string Timezone { get; set; }

        [DataMember(IsRequired = true)]
        public string SettlementDays { get; set; }

        [DataMember(IsRequired = true)]
        public string Short_Name { get; set; }

        [DataMember(IsRequired = true)]
        public string Country_Code { get; set; }

        [DataMember(IsRequired = true)]
        public string UpdatedAt { get; set; }

        [DataMember(IsRequired = true)]
        public string IsActiveYN { get; set; }

        [DataMember(IsRequired = true)]
        public string Exchange_Auto_Fixing_Process { get; set; }

        [DataMember(IsRequired = true)]
        public string Exchange_Code { get; set; }


        [DataMember(IsRequired = true)]
        public string Market_MIC { get; set; }

        [DataMember(IsRequired = true)]
        public string Display_Priority { get; set; }

        /// <summary>
        /// A new member added with IsRequired = true makes every message without that element fail
        /// to deserialize, so senders must change together with this class.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string DisclaimerMsg { get; set; }
        #endregion Public_Properities
    }
}
