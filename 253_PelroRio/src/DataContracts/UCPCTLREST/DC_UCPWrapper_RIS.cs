/*
 * Carries one RIS transaction record across the service boundary as a flat data contract of 95
 * string members, which the DataContract serializers read and write. Each member's Order sets its
 * position in the serialized element sequence, and its Name sets the element or key name, so the
 * attributes alone decide the wire shape. The class holds no logic: it is a property bag that
 * UCPServiceRequest_RIS carries as its request body next to a header.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelroRio.DataContracts.UCPCTLREST
{
    /// <summary>
    /// Only properties marked with DataMember are serialized. None of them sets IsRequired, so an
    /// element missing from the input leaves its property null instead of failing deserialization.
    /// Because every member is a string, no value is parsed or validated at this layer.
    /// </summary>
    [DataContract]
    public class DC_UCPWrapper_RIS
    {
        /// <summary>
        /// Order starts at 1 and runs without gaps to 95. The serializer writes elements in
        /// ascending Order, so renumbering a member moves it within the payload that other parties
        /// read.
        /// </summary>
        [DataMember(Order = 1, Name = "RSPSequenceNo")]
        public string RSPSequenceNo { get; set; }

        /// <summary>
        /// Name is set explicitly, so renaming a property here does not change the wire name; only
        /// editing the Name string does.
        /// </summary>
        [DataMember(Order = 2, Name = "InternalID")]
        public string InternalID { get; set; }

        [DataMember(Order = 3, Name = "FundCode")]
        public string FundCode { get; set; }

        [DataMember(Order = 4, Name = "FundName")]
        public string FundName { get; set; }

        [DataMember(Order = 5, Name = "FundManager")]
        public string FundManager { get; set; }

        /// <summary>
        /// Dates travel as plain text, and no format is enforced here, so whatever pattern the
        /// sender uses reaches consumers unchanged.
        /// </summary>
        [DataMember(Order = 6, Name = "NavDate")]
        public string NavDate { get; set; }

        /// <summary>
        /// Held as a string, a price such as 1.2345 keeps its exact digits, with no rounding or
        /// culture-specific decimal conversion until some consumer parses it.
        /// </summary>
        [DataMember(Order = 7, Name = "NavPrice")]
        public string NavPrice { get; set; }

        [DataMember(Order = 8, Name = "FundCurrency")]
        public string FundCurrency { get; set; }

        [DataMember(Order = 9, Name = "SaleCharge")]
        public string SaleCharge { get; set; }

        [DataMember(Order = 10, Name = "ManageFee")]
        public string ManageFee { get; set; }

        [DataMember(Order = 11, Name = "TFee")]
        public string TFee { get; set; }

        [DataMember(Order = 12, Name = "BackendCharge")]
        public string BackendCharge { get; set; }

        [DataMember(Order = 13, Name = "Discount")]
        public string Discount { get; set; }

        [DataMember(Order = 14, Name = "Frequency")]
        public string Frequency { get; set; }

        [DataMember(Order = 15, Name = "MinAmount")]
        public string MinAmount { get; set; }

        [DataMember(Order = 16, Name = "PriceRiskIndicator")]
        public string PriceRiskIndicator { get; set; }

        [DataMember(Order = 17, Name = "RiskProfile")]
        public string RiskProfile { get; set; }

        /// <summary>
        /// Account numbers kept as strings keep leading zeros that a numeric type would drop; for
        /// example, 0012345 stays seven characters.
        /// </summary>
        [DataMember(Order = 18, Name = "UTAccount")]
        public string UTAccount { get; set; }

        [DataMember(Order = 19, Name = "CorpAccount")]
        public string CorpAccount { get; set; }

        [DataMember(Order = 20, Name = "DebitAccount")]
        public string DebitAccount { get; set; }

        [DataMember(Order = 21, Name = "PaymentMode")]
        public string PaymentMode { get; set; }

        [DataMember(Order = 22, Name = "AgentBank")]
        public string AgentBank { get; set; }

        /// <summary>
        /// Amounts and rates like these stay as text, so any arithmetic on them must parse them
        /// first, and an empty or malformed value fails there rather than during deserialization.
        /// </summary>
        [DataMember(Order = 23, Name = "IEQUIAmount")]
        public string IEQUIAmount { get; set; }

        [DataMember(Order = 24, Name = "IExchangeRate")]
        public string IExchangeRate { get; set; }

        /// <summary>
        /// The property name differs from the wire name: code reads RISInitialAmt while the payload
        /// carries RISAmount, so changing the Name string would break callers even though the code
        /// compiles the same.
        /// </summary>
        [DataMember(Order = 25, Name = "RISAmount")]
        public string RISInitialAmt { get; set; }

        [DataMember(Order = 26, Name = "DividendInstruction")]
        public string DividendInstruction { get; set; }

        /// <summary>
        /// A phone number kept as text keeps a leading plus sign or leading zeros.
        /// </summary>
        [DataMember(Order = 27, Name = "MobileNumber")]
        public string MobileNumber { get; set; }

        [DataMember(Order = 28, Name = "Email")]
        public string Email { get; set; }

        [DataMember(Order = 29, Name = "CKATranRefNo")]
        public string CKATranRefNo { get; set; }

        [DataMember(Order = 30, Name = "CKAResultTranrefNo")]
        public string CKAResultTranrefNo { get; set; }

        [DataMember(Order = 31, Name = "RiskTranRefNo")]
        public string RiskTranRefNo { get; set; }

        /// <summary>
        /// Another mismatch: the value exchanged as RSPTranRefNo is exposed in code as
        /// uniqueMIDENORefNumber, so searching the code for the wire name will not find this
        /// property.
        /// </summary>
        [DataMember(Order = 32, Name = "RSPTranRefNo")]
        public string uniqueMIDENORefNumber { get; set; }

        [DataMember(Order = 33, Name = "TransactionCode")]
        public string TransactionCode { get; set; }

        [DataMember(Order = 34, Name = "TransactionDate")]
        public string TransactionDate { get; set; }

        [DataMember(Order = 35, Name = "TransactionRefNo")]
        public string TransactionRefNo { get; set; }

        [DataMember(Order = 36, Name = "TransactionStatus")]
        public string TransactionStatus { get; set; }

        [DataMember(Order = 37, Name = "ErrorCode")]
        public string ErrorCode { get; set; }

        [DataMember(Order = 38, Name = "ErrorDescription")]
        public string ErrorDescription { get; set; }

        [DataMember(Order = 39, Name = "HostErrorCode")]
        public string HostErrorCode { get; set; }

        /// <summary>
        /// The serialized sequence follows Order alone, so DebitBranchCode at 40 lands between
        /// HostErrorCode at 39 and HostErrorDesc at 41.
        /// </summary>
        [DataMember(Order = 40, Name = "DebitBranchCode")]
        public string DebitBranchCode { get; set; }

        [DataMember(Order = 41, Name = "HostErrorDesc")]
        public string HostErrorDesc { get; set; }

        [DataMember(Order = 42, Name = "JournalID")]
        public string JournalID { get; set; }

        [DataMember(Order = 43, Name = "IPAddress")]
        public string IPAddress { get; set; }

        [DataMember(Order = 44, Name = "CreatedBy")]
        public string CreatedBy { get; set; }

        [DataMember(Order = 45, Name = "CreatedDate")]
        public string CreatedDate { get; set; }

        [DataMember(Order = 46, Name = "MaintainedBy")]
        public string MaintainedBy { get; set; }

        [DataMember(Order = 47, Name = "MaintainedDate")]
        public string MaintainedDate { get; set; }

        [DataMember(Order = 48, Name = "RiskScore")]
        public string RiskScore { get; set; }

        [DataMember(Order = 49, Name = "DebitAccountProdType")]
        public string DebitAccountProdType { get; set; }

        [DataMember(Order = 50, Name = "DebitAccountType")]
        public string DebitAccountType { get; set; }

        [DataMember(Order = 51, Name = "DebitAccountCCY")]
        public string DebitAccountCCY { get; set; }

        [DataMember(Order = 52, Name = "INVPRDCLS")]
        public string INVPRDCLS { get; set; }

        [DataMember(Order = 53, Name = "CountryOfBirth")]
        public string CountryOfBirth { get; set; }

        [DataMember(Order = 54, Name = "TaxPayerIDNumber")]
        public string TaxPayerIDNumber { get; set; }

        [DataMember(Order = 55, Name = "TaxPayerIDCountryCode")]
        public string TaxPayerIDCountryCode { get; set; }

        [DataMember(Order = 56, Name = "Nationality")]
        public string Nationality { get; set; }

        /// <summary>
        /// Flags are strings rather than booleans, so no set of allowed values is checked here.
        /// </summary>
        [DataMember(Order = 57, Name = "AnnualSetupFlag")]
        public string AnnualSetupFlag { get; set; }

        [DataMember(Order = 58, Name = "AnnualSetupAmt")]
        public string AnnualSetupAmt { get; set; }

        [DataMember(Order = 59, Name = "SourceOfOrigin")]
        public string SourceOfOrigin { get; set; }

        [DataMember(Order = 60, Name = "CustomerName")]
        public string CustomerName { get; set; }

        [DataMember(Order = 61, Name = "LegalID")]
        public string LegalID { get; set; }

        /// <summary>
        /// The legal ID, its country and its type arrive as three separate strings, and nothing
        /// here checks that they agree.
        /// </summary>
        [DataMember(Order = 62, Name = "LegalIDCountry")]
        public string LegalIDCountry { get; set; }
        [DataMember(Order = 63, Name = "LegalIDType")]
        public string LegalIDType { get; set; }
        [DataMember(Order = 64, Name = "BWCIF")]
        public string BWCIF { get; set; }

        /// <summary>
        /// Status fields are free text, and the contract imposes no list of allowed codes.
        /// </summary>
        [DataMember(Order = 65, Name = "RecordStatus")]
        public string RecordStatus { get; set; }
        [DataMember(Order = 66, Name = "ProcessMode")]
        public string ProcessMode { get; set; }
        [DataMember(Order = 67, Name = "Reason")]
        public string Reason { get; set; }
        [DataMember(Order = 68, Name = "HTSGRefNo")]
        public string HTSGRefNo { get; set; }
        [DataMember(Order = 69, Name = "TPRStatus")]
        public string TPRStatus { get; set; }
        [DataMember(Order = 70, Name = "ORIAnnualSetupFlag")]
        public string ORIAnnualSetupFlag { get; set; }
        [DataMember(Order = 71, Name = "ORIAnnualSetupAmount")]
        public string ORIAnnualSetupAmount { get; set; }
        [DataMember(Order = 72, Name = "ORIRSPAmount")]
        public string ORIRSPAmount { get; set; }
        [DataMember(Order = 73, Name = "DDAStatus")]
        public string DDAStatus { get; set; }
        [DataMember(Order = 74, Name = "Channel")]
        public string Channel { get; set; }
        [DataMember(Order = 75, Name = "SubChannel")]
        public string SubChannel { get; set; }
        [DataMember(Order = 76, Name = "TargetDate")]
        public string TargetDate { get; set; }
        [DataMember(Order = 77, Name = "SalesPersonOfficerCode")]
        public string SalesPersonOfficerCode { get; set; }
        [DataMember(Order = 78, Name = "UTSalesPersonCode")]
        public string UTSalesPersonCode { get; set; }
        [DataMember(Order = 79, Name = "SalesPersonEmpID")]
        public string SalesPersonEmpID { get; set; }
        [DataMember(Order = 80, Name = "SalesPersonLastName")]
        public string SalesPersonLastName { get; set; }
        [DataMember(Order = 81, Name = "SalesPersonMiddleName")]
        public string SalesPersonMiddleName { get; set; }
        /// <summary>
        /// Name repeats this property's spelling exactly, and element names are matched by exact
        /// spelling, so any edit to the Name string changes what callers must send.
        /// </summary>
        [DataMember(Order = 82, Name = "RefferrorEmpName")]
        public string RefferrorEmpName { get; set; }
        [DataMember(Order = 83, Name = "ReferrorEmpID")]
        public string ReferrorEmpID { get; set; }
        [DataMember(Order = 84, Name = "ExternalReferName")]
        public string ExternalReferName { get; set; }
        [DataMember(Order = 85, Name = "ExternalReferID")]
        public string ExternalReferID { get; set; }
        [DataMember(Order = 86, Name = "ExternalReferIDType")]
        public string ExternalReferIDType { get; set; }
        [DataMember(Order = 87, Name = "ExternalReferIDCountry")]
        public string ExternalReferIDCountry { get; set; }
        [DataMember(Order = 88, Name = "ReferrorFlag")]
        public string ReferrorFlag { get; set; }
        [DataMember(Order = 89, Name = "Segment")]
        public string Segment { get; set; }
        [DataMember(Order = 90, Name = "AgencyBankCode")]
        public string AgencyBankCode { get; set; }
        [DataMember(Order = 91, Name = "AgencyBranchCode")]
        public string AgencyBranchCode { get; set; }
        [DataMember(Order = 92, Name = "DOMBankCode")]
        public string DOMBankCode { get; set; }
        [DataMember(Order = 93, Name = "CPFINVACCNo")]
        public string CPFINVACCNo { get; set; }
        /// <summary>
        /// Element names are case-sensitive, so this member is matched only as applicationType with
        /// a lowercase a.
        /// </summary>
        [DataMember(Order = 94, Name = "applicationType")]
        public string applicationType { get; set; }
        /// <summary>
        /// This is the highest Order in the contract; a new member appended at 96 or above leaves
        /// every existing element's position unchanged.
        /// </summary>
        [DataMember(Order = 95, Name = "applicationStatus")]
        public string applicationStatus { get; set; }
    }
}
