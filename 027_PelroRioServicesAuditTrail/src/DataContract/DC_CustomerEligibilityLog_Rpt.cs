/*
 * Defines a flat WCF data contract that carries one customer eligibility audit row as thirty
 * string members. DataContractSerializer writes and reads these members in the fixed Order from 0
 * to 29. No member sets IsRequired, so a message that lacks an element still deserializes and
 * leaves that property null. EmitDefaultValue keeps its default of true, so a null property is
 * still written as an element marked xsi:nil. The type holds no logic; callers fill and read it.
 */
namespace PelroRio.Services.AuditTrail.DataContract
{
    using System.Data.SqlClient;
    using System.Runtime.Serialization;
    using System.ServiceModel;

    /// <summary>
    /// The attribute gives no Name or Namespace. The contract name is therefore the class name, and
    /// its namespace is built from the CLR namespace, so renaming either one changes the XML that
    /// clients see.
    /// </summary>
    [DataContractAttribute]
    public class DC_CustomerEligibilityLog_Rpt
    {
        /// <summary>
        /// Each Name repeats its property name, which fixes the wire name independently of the
        /// property. Renaming the property leaves the XML unchanged; editing the Name string
        /// changes the contract.
        /// </summary>
        [DataMemberAttribute(Order = 0, Name = "PKL_Description")]
        public string PKL_Description { get; set; }

        [DataMemberAttribute(Order = 1, Name = "PKL_ID")]
        public string PKL_ID { get; set; }

        [DataMemberAttribute(Order = 2, Name = "Customer_Id")]
        public string Customer_Id { get; set; }

        [DataMemberAttribute(Order = 3, Name = "Customername")]
        public string Customername { get; set; }

        [DataMemberAttribute(Order = 4, Name = "AuditId")]
        public string AuditId { get; set; }

        [DataMemberAttribute(Order = 5, Name = "IUDType")]
        public string IUDType { get; set; }

        [DataMemberAttribute(Order = 6, Name = "Old_New_Flag")]
        public string Old_New_Flag { get; set; }

        [DataMemberAttribute(Order = 7, Name = "Sequence_Id")]
        public string Sequence_Id { get; set; }

        /// <summary>
        /// Active_YN, Worse_YN and the two override members are strings, not booleans, so any text
        /// round-trips and the contract does not restrict them to two values.
        /// </summary>
        [DataMemberAttribute(Order = 8, Name = "Active_YN")]
        public string Active_YN { get; set; }

        [DataMemberAttribute(Order = 9, Name = "Worse_YN")]
        public string Worse_YN { get; set; }

        [DataMemberAttribute(Order = 10, Name = "AC_Override_YN")]
        public string AC_Override_YN { get; set; }

        [DataMemberAttribute(Order = 11, Name = "TXN_Override_YN")]
        public string TXN_Override_YN { get; set; }

        [DataMemberAttribute(Order = 12, Name = "Misc1")]
        public string Misc1 { get; set; }

        [DataMemberAttribute(Order = 13, Name = "Misc2")]
        public string Misc2 { get; set; }

        [DataMemberAttribute(Order = 14, Name = "AuditActionBy")]
        public string AuditActionBy { get; set; }

        /// <summary>
        /// Held as text rather than DateTime, so the serializer performs no date conversion and
        /// passes through the format the sender wrote.
        /// </summary>
        [DataMemberAttribute(Order = 15, Name = "AuditActionAt")]
        public string AuditActionAt { get; set; }

        [DataMemberAttribute(Order = 16, Name = "AuditIp")]
        public string AuditIp { get; set; }

        /// <summary>
        /// The five CPK_CIF members (Orders 17 to 21) and the five CIF members (Orders 23 to 27)
        /// are independent elements, and each may be null on its own.
        /// </summary>
        [DataMemberAttribute(Order = 17, Name = "CPK_CIF1")]
        public string CPK_CIF1 { get; set; }

        [DataMemberAttribute(Order = 18, Name = "CPK_CIF2")]
        public string CPK_CIF2 { get; set; }

        [DataMemberAttribute(Order = 19, Name = "CPK_CIF3")]
        public string CPK_CIF3 { get; set; }

        [DataMemberAttribute(Order = 20, Name = "CPK_CIF4")]
        public string CPK_CIF4 { get; set; }

        [DataMemberAttribute(Order = 21, Name = "CPK_CIF5")]
        public string CPK_CIF5 { get; set; }

        [DataMemberAttribute(Order = 22, Name = "SubaccNo")]
        public string SubaccNo { get; set; }

        [DataMemberAttribute(Order = 23, Name = "CIF1")]
        public string CIF1 { get; set; }

        [DataMemberAttribute(Order = 24, Name = "CIF2")]
        public string CIF2 { get; set; }

        [DataMemberAttribute(Order = 25, Name = "CIF3")]
        public string CIF3 { get; set; }

        [DataMemberAttribute(Order = 26, Name = "CIF4")]
        public string CIF4 { get; set; }

        [DataMemberAttribute(Order = 27, Name = "CIF5")]
        public string CIF5 { get; set; }

        [DataMemberAttribute(Order = 28, Name = "PKL_Scheme_Code")]
        public string PKL_Scheme_Code { get; set; }

        /// <summary>
        /// Last element, at Order 29. A member added later needs a higher Order to be written after
        /// it.
        /// </summary>
        [DataMemberAttribute(Order = 29, Name = "Status")]
        public string Status { get; set; }

    }
}
