/*
 * Describes one audit entry for an edit to non-financial customer data as a WCF data contract.
 * Each edited field appears twice, once with an Old_ or OLD_ prefix for the value before the
 * change and once with a New_ prefix for the value after it, alongside who updated it and when.
 * Every member is a required string with an explicit contract name and position, so the attributes
 * fix the wire layout, not the declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_NonFinancialDataEdit_Rpt
    {
        /// <summary>
        /// IsRequired = true makes DataContractSerializer throw a SerializationException when this
        /// element is missing from incoming data. A null string is still written, as a nil element,
        /// so the rule catches missing elements, not empty values.
        /// </summary>
        [DataMember(IsRequired = true, Order = 0, Name = "Login")]
        public string Login { get; set; }

        [DataMember(IsRequired = true, Order = 1, Name = "OptionId")]
        public string OptionId { get; set; }

        [DataMember(IsRequired = true, Order = 2, Name = "Updated_At")]
        public string Updated_At { get; set; }

        [DataMember(IsRequired = true, Order = 3, Name = "Updated_By")]
        public string Updated_By { get; set; }

        [DataMember(IsRequired = true, Order = 4, Name = "Old_CustomerName")]
        public string Old_CustomerName { get; set; }

        [DataMember(IsRequired = true, Order = 5, Name = "New_CustomerName")]
        public string New_CustomerName { get; set; }

        [DataMember(IsRequired = true, Order = 6, Name = "Old_Business_Unit")]
        public string Old_Business_Unit { get; set; }

        [DataMember(IsRequired = true, Order = 7, Name = "New_Business_Unit")]
        public string New_Business_Unit { get; set; }

        [DataMember(IsRequired = true, Order = 8, Name = "Old_DealerName")]
        public string Old_DealerName { get; set; }

        [DataMember(IsRequired = true, Order = 9, Name = "New_DealerName")]
        public string New_DealerName { get; set; }

        /// <summary>
        /// The first four old account slots take Orders 10 to 13 and the new ones take 14 to 17,
        /// while the fifth pair comes only at 28 and 29, so old and new values are not paired per
        /// account on the wire.
        /// </summary>
        [DataMember(IsRequired = true, Order = 10, Name = "Old_PI_Account1")]
        public string Old_PI_Account1 { get; set; }

        [DataMember(IsRequired = true, Order = 11, Name = "Old_PI_Account2")]
        public string Old_PI_Account2 { get; set; }

        [DataMember(IsRequired = true, Order = 12, Name = "Old_PI_Account3")]
        public string Old_PI_Account3 { get; set; }

        [DataMember(IsRequired = true, Order = 13, Name = "Old_PI_Account4")]
        public string Old_PI_Account4 { get; set; }

        [DataMember(IsRequired = true, Order = 14, Name = "New_PI_Account1")]
        public string New_PI_Account1 { get; set; }

        [DataMember(IsRequired = true, Order = 15, Name = "New_PI_Account2")]
        public string New_PI_Account2 { get; set; }

        [DataMember(IsRequired = true, Order = 16, Name = "New_PI_Account3")]
        public string New_PI_Account3 { get; set; }

        [DataMember(IsRequired = true, Order = 17, Name = "New_PI_Account4")]
        public string New_PI_Account4 { get; set; }

        [DataMember(IsRequired = true, Order = 18, Name = "Old_Remark")]
        public string Old_Remark { get; set; }

        [DataMember(IsRequired = true, Order = 19, Name = "New_Remark")]
        public string New_Remark { get; set; }

        [DataMember(IsRequired = true, Order = 20, Name = "Old_Book")]
        public string Old_Book { get; set; }

        [DataMember(IsRequired = true, Order = 21, Name = "New_Book")]
        public string New_Book { get; set; }

        /// <summary>
        /// These contract names spell the prefix OLD_ in capitals. XML element names are
        /// case-sensitive, so clients must use this exact spelling, unlike the Old_ members above.
        /// </summary>
        [DataMember(IsRequired = true, Order = 22, Name = "OLD_Referral_ID")]
        public string OLD_Referral_ID { get; set; }

        [DataMember(IsRequired = true, Order = 23, Name = "OLD_Sourcing_ID")]
        public string OLD_Sourcing_ID { get; set; }

        [DataMember(IsRequired = true, Order = 24, Name = "OLD_Closing_ID")]
        public string OLD_Closing_ID { get; set; }

        [DataMember(IsRequired = true, Order = 25, Name = "New_Referral_ID")]
        public string New_Referral_ID { get; set; }

        [DataMember(IsRequired = true, Order = 26, Name = "New_Sourcing_ID")]
        public string New_Sourcing_ID { get; set; }

        [DataMember(IsRequired = true, Order = 27, Name = "New_Closing_ID")]
        public string New_Closing_ID { get; set; }

        /// <summary>
        /// These two members sit at the end of the sequence (28, 29). Giving a new member a lower
        /// Order would change the element sequence the serializer expects for every member after
        /// it.
        /// </summary>
        [DataMember(IsRequired = true, Order = 28, Name = "Old_PI_Account5")]
        public string Old_PI_Account5 { get; set; }

        [DataMember(IsRequired = true, Order = 29, Name = "New_PI_Account5")]
        public string New_PI_Account5 { get; set; }
    }
}
