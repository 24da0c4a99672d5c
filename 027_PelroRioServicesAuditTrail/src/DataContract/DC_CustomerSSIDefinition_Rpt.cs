/*
 * Carries one row of a customer settlement-instruction audit report for DataContractSerializer.
 * Every one of the 35 members is a string, so dates, flags and identifiers arrive already
 * formatted, and nothing in this class parses or checks them. Members are written in the fixed
 * sequence set by Order 0 to 34. Each member is marked IsRequired, so reading a message that lacks
 * any one of them throws instead of leaving that property null. EmitDefaultValue keeps its
 * default, so a null property is still written and every element stays present for the reader.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_CustomerSSIDefinition_Rpt
    {                  
        /// <summary>
        /// Order rises by one per member. A new column needs its own Order value, because members
        /// that share a value are sorted alphabetically among themselves.
        /// </summary>
        [DataMember(Order = 0, Name = "Customer_PAN", IsRequired = true)]
        public string Customer_PAN { get; set; }

        [DataMember(Order = 1, Name = "Customer_Name", IsRequired = true)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 2, Name = "SettlementSeq", IsRequired = true)]
        public string SettlementSeq { get; set; }

        [DataMember(Order = 3, Name = "SettleInstrument", IsRequired = true)]
        public string SettleInstrument { get; set; }

        [DataMember(Order = 4, Name = "SettleInstrumentCode", IsRequired = true)]
        public string SettleInstrumentCode { get; set; }
        
        [DataMember(Order = 5, Name = "Settlement_Instruction_Type", IsRequired = true)]
        public string Settlement_Instruction_Type { get; set; }

        [DataMember(Order = 6, Name = "Settlement_Account_Type", IsRequired = true)]
        public string Settlement_Account_Type { get; set; }

        [DataMember(Order = 7, Name = "Settlement_Account", IsRequired = true)]
        public string Settlement_Account { get; set; }

        [DataMember(Order = 8, Name = "Active_YN", IsRequired = true)]
        public string Active_YN { get; set; }

        [DataMember(Order = 9, Name = "Bank", IsRequired = true)]
        public string Bank { get; set; }

        [DataMember(Order = 10, Name = "City", IsRequired = true)]
        public string City { get; set; }

        /// <summary>
        /// The contract name "Swift Code" has a space where the property name Swift_Code has an
        /// underscore, and clients see the contract name. The same holds for "Created By", "Updated
        /// By" and "Deactivated By" below.
        /// </summary>
        [DataMember(Order = 11, Name = "Swift Code", IsRequired = true)]
        public string Swift_Code { get; set; }

        /// <summary>
        /// Start and end dates are preformatted strings. Their format is whatever the producer
        /// wrote, because this class does no conversion.
        /// </summary>
        [DataMember(Order = 12, Name = "StartDate", IsRequired = true)]
        public string StartDate { get; set; }

        [DataMember(Order = 13, Name = "EndDate", IsRequired = true)]
        public string EndDate { get; set; }

        [DataMember(Order = 14, Name = "Created_At", IsRequired = true)]
        public string Created_At { get; set; }

        [DataMember(Order = 15, Name = "Created By", IsRequired = true)]
        public string Created_By { get; set; }

        [DataMember(Order = 16, Name = "Updated_At", IsRequired = true)]
        public string Updated_At { get; set; }

        [DataMember(Order = 17, Name = "Updated By", IsRequired = true)]
        public string Updated_By { get; set; }

        [DataMember(Order = 18, Name = "Deactivated_At", IsRequired = true)]
        public string Deactivated_At { get; set; }
        
        [DataMember(Order = 19, Name = "Deactivated By", IsRequired = true)]
        public string Deactivated_By { get; set; }

        [DataMember(Order = 20, Name = "AuditId", IsRequired = true)]
        public string AuditId { get; set; }

        [DataMember(Order = 21, Name = "SequenceId", IsRequired = true)]
        public string SequenceId { get; set; }

        [DataMember(Order = 22, Name = "IUDType", IsRequired = true)]
        public string IUDType { get; set; }

        [DataMember(Order = 23, Name = "Old_New_Flag", IsRequired = true)]
        public string Old_New_Flag { get; set; }

        [DataMember(Order = 24, Name = "Customer_Entity_ID", IsRequired = true)]
        public string Customer_Entity_ID { get; set; }
        
        [DataMember(Order = 25, Name = "AuditActionAt", IsRequired = true)]
        public string AuditActionAt { get; set; }

        [DataMember(Order = 26, Name = "AuditActionBy", IsRequired = true)]
        public string AuditActionBy { get; set; }

        [DataMember(Order = 27, Name = "SubaccNo", IsRequired = true)]
        public string SubaccNo { get; set; }

        /// <summary>
        /// CIF1 to CIF5 are five separate required members. Adding another needs an Order after 34,
        /// or a renumbering of what follows.
        /// </summary>
        [DataMember(Order = 28, Name = "CIF1", IsRequired = true)]
        public string CIF1 { get; set; }

        [DataMember(Order = 29, Name = "CIF2", IsRequired = true)]
        public string CIF2 { get; set; }

        [DataMember(Order = 30, Name = "CIF3", IsRequired = true)]
        public string CIF3 { get; set; }

        [DataMember(Order = 31, Name = "CIF4", IsRequired = true)]
        public string CIF4 { get; set; }

        [DataMember(Order = 32, Name = "CIF5", IsRequired = true)]
        public string CIF5 { get; set; }

        [DataMember(Order = 33, Name = "Status", IsRequired = true)]
        public string Status { get; set; }

        [DataMember(Order = 34, Name = "SIDefault", IsRequired = true)]
        public string SIDefault { get; set; }
    }
}
