/*
 * Defines the serialization shape of a flat unit-trust application record and the request envelope
 * that carries it. The record class holds 154 string properties, each mapped by a data-contract
 * attribute to a wire name and a position from 1 to 154, covering applicant, referrer, address,
 * tax residency, order and payment details. The envelope pairs a request header with one such
 * record as the body. There is no logic here: callers fill the properties, and the data-contract
 * serializer writes or reads members by the attribute names. Those wire names, not the property
 * names, are the contract with the other side.
 */
using System.Runtime.Serialization;
using PelroRio.NDLib.Common.V47.PelroRio.Clients;
namespace PelroRio.DataContracts.UCPCTLREST
{
    /// <summary>
    /// Data-contract serialization is opt-in, so only properties marked as data members reach the
    /// payload; an added property without the attribute is silently left out. No constructor sets
    /// anything, so every member starts as null and is emitted as null unless the caller assigns
    /// it.
    /// </summary>
    [DataContract]
    public class DC_UCPWrapper_UT
    {
        #region Code For UT
        /// <summary>
        /// Order values run from 1 to 154 in sequence and fix the position of each member in
        /// serialized output. With the XML data-contract serializer, elements that arrive out of
        /// this order are skipped on read, so inserting a member means choosing an Order that keeps
        /// the sequence the counterpart expects.
        /// </summary>
        [DataMember(Name = "RecordType", Order = 1)]
        public string RecordType { get; set; }

        /// <summary>
        /// The wire key differs from the property name: a payload field "ApplicationID" fills
        /// ApplicationReferenceNumber. Renaming the property leaves the wire format unchanged,
        /// while editing Name changes it.
        /// </summary>
        [DataMember(Name = "ApplicationID", Order = 2)]
        public string ApplicationReferenceNumber { get; set; }

        [DataMember(Name = "ApplicationType", Order = 3)]
        public string ApplicationType { get; set; }

        /// <summary>
        /// Free text with no allowed set enforced here; any value, including empty or null, passes
        /// straight through.
        /// </summary>
        [DataMember(Name = "SourceofOrigin", Order = 4)]
        public string SourceofOrigin { get; set; }

        [DataMember(Name = "SalespersonOfficerCodeTeam", Order = 5)]
        public string SalespersonOfficerCodeTeam { get; set; }

        [DataMember(Name = "UTSalespersonCode", Order = 6)]
        public string UTSalespersonCode { get; set; }

        [DataMember(Name = "DomicileBranchCode", Order = 7)]
        public string DomicileBranchCode { get; set; }

        [DataMember(Name = "DomicileBankCode", Order = 8)]
        public string DomicileBankCode { get; set; }

        [DataMember(Name = "EffectingBranchCode", Order = 9)]
        public string EffectingBranchCode { get; set; }

        [DataMember(Name = "EffectingBankCode", Order = 10)]
        public string EffectingBankCode { get; set; }

        [DataMember(Name = "Bank", Order = 11)]
        public string Bank { get; set; }

        /// <summary>
        /// The referrer data comes in two parallel groups, internal employee name and ID and
        /// external name, ID, ID type and ID country. Nothing in this class requires either group
        /// to be filled or keeps them exclusive.
        /// </summary>
        [DataMember(Name = "ReferrorEmployeeName", Order = 12)]
        public string ReferrorEmployeeName { get; set; }

        [DataMember(Name = "ReferrorEmployeeID", Order = 13)]
        public string ReferrorEmployeeID { get; set; }

        [DataMember(Name = "ExternalReferrorName", Order = 14)]
        public string ExternalReferrorName { get; set; }

        [DataMember(Name = "ExternalReferrorID", Order = 15)]
        public string ExternalReferrorID { get; set; }
        [DataMember(Name = "ExternalReferrorIDType", Order = 16)]
        public string ExternalReferrorIDType { get; set; }
        [DataMember(Name = "ExternalReferrorIDCountry", Order = 17)]
        public string ExternalReferrorIDCountry { get; set; }
        [DataMember(Name = "ReferrorFlag", Order = 18)]
        public string ReferrorFlag { get; set; }

        /// <summary>
        /// Held as a string, so no date format is checked or converted; the text the caller sets is
        /// exactly what is serialized.
        /// </summary>
        [DataMember(Name = "SubmittedDateTime", Order = 19)]
        public string SubmittedDateTime { get; set; }
        [DataMember(Name = "RcRpIndicator", Order = 20)]
        public string RcRpIndicator { get; set; }

        /// <summary>
        /// Salesperson identity is split over an employee ID and two name parts, kept as separate
        /// keys with no combined name built here.
        /// </summary>
        [DataMember(Name = "SalespersonEmployeeID", Order = 21)]        
        public string SalespersonEmployeeID { get; set; }

        [DataMember(Name = "SalespersonName1LastName", Order=22)]        
        public string SalespersonName1LastName { get; set; }

        [DataMember(Name = "SalespersonName2MidName", Order=23)]        
        public string SalespersonName2MidName { get; set; }

        [DataMember(Name = "CIFNumber", Order=24)]        
        public string CIFNumber{get;set;}

        [DataMember(Name = "Salutation", Order=25)]        
        public string Salutation { get; set; }

        [DataMember(Name = "ApplicantName1", Order=26)]        
        public string ApplicantName1 { get; set; }

        [DataMember(Name = "ApplicantName2", Order=27)]        
        public string ApplicantName2 { get; set; }

        /// <summary>
        /// ID number, type code and country code are separate members, so a consumer reads all
        /// three to identify the applicant's document.
        /// </summary>
        [DataMember(Name = "IDInformation", Order=28)]        
        public string IDInformation { get; set; }

        [DataMember(Name = "IDTypeCode", Order=29)]        
        public string IDTypeCode { get; set; }

        [DataMember(Name = "IDCountryCode", Order=30)]        
        public string IDCountryCode { get; set; }

        [DataMember(Name = "PhoneWork", Order=31)]        
        public string PhoneWork { get; set; }
            
        [DataMember(Name = "PhoneHome", Order=32)]        
        public string PhoneHome { get; set; }

        [DataMember(Name = "PhoneMobile", Order=33)]        
        public string PhoneMobile { get; set; }

        [DataMember(Name = "Email", Order=34)]        
        public string Email { get; set; }

        /// <summary>
        /// DateOfBirth and Age are independent strings; Age is not derived from DateOfBirth in this
        /// class, so the two can disagree if callers set them separately.
        /// </summary>
        [DataMember(Name = "DateOfBirth", Order=35)]        
        public string DateOfBirth { get; set; }

        [DataMember(Name = "Age", Order=36)]        
        public string Age { get; set; }

        [DataMember(Name = "Gender", Order=37)]        
        public string Gender { get; set; }

        [DataMember(Name = "Race", Order=38)]        
        public string Race { get; set; }

        [DataMember(Name = "MaritalStatus", Order=39)]        
        public string MaritalStatus { get; set; }

        /// <summary>
        /// Citizenship and residence country codes plus the permanent-resident flag are stored as
        /// given; no cross-check between them happens here.
        /// </summary>
        [DataMember(Name = "CountryofCitizenshipCode", Order=40)]        
        public string CountryofCitizenshipCode { get; set; }
        
        [DataMember(Name = "CountryofResidenshipCode", Order=41)]        
        public string CountryofResidenshipCode { get; set; }

        [DataMember(Name = "PermanentResidentFlg", Order=42)]        
        public string PermanentResidentFlg { get; set; }

        [DataMember(Name = "CDPNo", Order=43)]        
        public string CDPNo { get; set; }

        [DataMember(Name = "CPFNo", Order=44)]        
        public string CPFNo { get; set; }

        [DataMember(Name = "TaxStatus", Order=45)]        
        public string TaxStatus { get; set; }

        [DataMember(Name = "OtherIdentification", Order=46)]        
        public string OtherIdentification { get; set; }

        [DataMember(Name = "EmployerName", Order=47)]        
        public string EmployerName { get; set; }

        [DataMember(Name = "TypeofBusiness", Order=48)]        
        public string TypeofBusiness { get; set; }

        [DataMember(Name = "JobDesignation", Order=49)]        
        public string JobDesignation { get; set; }

        [DataMember(Name = "Position", Order=50)]        
        public string Position { get; set; }

        [DataMember(Name = "EmployeeFlag", Order=51)]        
        public string EmployeeFlag { get; set; }

        [DataMember(Name = "ApplicantType", Order=52)]        
        public string ApplicantType { get; set; }

        [DataMember(Name = "CareOfName", Order=53)]        
        public string CareOfName {get;set;}
        //--this is Address section as in Mock_UT_Aplication-
        [DataMember(Name = "AddressSeqNum", Order=54)]        
        public string AddressSeqNum { get; set; }

        /// <summary>
        /// One set of address members per record, so a request carries a single address whose kind
        /// is given by AddressType and AddressSeqNum.
        /// </summary>
        [DataMember(Name = "AddressType", Order=55)]        
        public string AddressType { get; set; }

        [DataMember(Name = "AddressFormat", Order=56)]        
        public string AddressFormat { get; set; }

        [DataMember(Name = "Block", Order=57)]        
        public string Block { get; set; }
            
        [DataMember(Name = "Street", Order=58)]        
        public string Street { get; set; }

        [DataMember(Name = "Storey", Order=59)]        
        public string Storey { get; set; }

        [DataMember(Name = "Unit", Order=60)]        
        public string Unit { get; set; }

        [DataMember(Name = "BuildingName", Order=61)]        
        public string BuildingName {get;set;}

        [DataMember(Name = "POBox", Order=62)]        
        public string POBox { get; set; }

        [DataMember(Name = "PostalCode", Order=63)]        
        public string PostalCode { get; set; }

        [DataMember(Name = "City", Order=64)]        
        public string City { get; set; }

        [DataMember(Name = "Country", Order=65)]        
        public string Country { get; set; }

        /// <summary>
        /// Four free-form address lines sit beside the structured block, storey, unit and postal
        /// fields; both forms are sent and neither is computed from the other.
        /// </summary>
        [DataMember(Name = "AddressLine1", Order=66)]        
        public string AddressLine1 { get; set; }

        [DataMember(Name = "AddressLine2", Order=67)]        
        public string AddressLine2 { get; set; }

        [DataMember(Name = "AddressLine3", Order=68)]        
        public string AddressLine3 { get; set; }

        [DataMember(Name = "AddressLine4", Order=69)]        
        public string AddressLine4 { get; set; }



        [DataMember(Name = "Segment", Order=70)]        
        public string Segment {get;set;}

        /// <summary>
        /// Customer risk score, review date and source are plain strings; no scoring or date
        /// parsing is done on them here.
        /// </summary>
        [DataMember(Name = "CustomerRiskScoreRc", Order=71)]        
        public string CustomerRiskScoreRc { get; set; }

        [DataMember(Name = "RiskReviewDate", Order=72)]        
        public string RiskReviewDate { get; set; }

        [DataMember(Name = "RiskSource", Order=73)]        
        public string RiskSource { get; set; }

        /// <summary>
        /// The RC identity uses the same three-part pattern as the applicant's ID: number, type and
        /// country.
        /// </summary>
        [DataMember(Name = "RcId", Order=74)]        
        public string RcId { get; set; }

        [DataMember(Name = "RcIdType", Order=75)]        
        public string RcIdType { get; set; }

        [DataMember(Name = "RcIdCountry", Order=76)]        
        public string RcIdCountry { get; set; }

        /// <summary>
        /// Expiry date is text like every other date here, so comparing it against a current date
        /// is left to whoever consumes the record.
        /// </summary>
        [DataMember(Name = "IDExpiryDate", Order=77)]        
        public string IDExpiryDate { get; set; }

        [DataMember(Name = "CountryofBirthCode", Order=78)]        
        public string CountryofBirthCode {get;set;}
        //Demographics Part after this
        [DataMember(Name = "TIN1", Order=79)]        
        public string TIN1 { get; set; }

        /// <summary>
        /// Up to four tax entries are flattened into numbered triples of TIN, country and reason
        /// rather than a list; a fifth entry has no slot.
        /// </summary>
        [DataMember(Name = "Country1Code", Order=80)]        
        public string Country1Code { get; set; }

        [DataMember(Name = "TIN2", Order=81)]        
        public string TIN2 { get; set; }

        [DataMember(Name = "Country2Code", Order=82)]        
        public string Country2Code { get; set; }

        [DataMember(Name = "Reason1", Order=83)]        
        public string Reason1 {get;set;}

        [DataMember(Name = "Reason2", Order=84)]        
        public string Reason2 { get; set; }

        [DataMember(Name = "TIN3", Order=85)]        
        public string TIN3 { get; set; }

        [DataMember(Name = "Country3Code", Order=86)]        
        public string Country3Code { get; set; }

        [DataMember(Name = "Reason3", Order=87)]        
        public string Reason3 { get; set; }

        [DataMember(Name = "TIN4", Order=88)]        
        public string TIN4 { get; set; }
        /// <summary>
        /// For the fourth entry the wire key is "Country4" and the property matches it, so mappers
        /// must use that exact key rather than the "CountryNCode" form of the first three.
        /// </summary>
        [DataMember(Name = "Country4", Order=89)]        
        public string Country4 { get; set; }

        [DataMember(Name = "Reason4", Order=90)]        
        public string Reason4 { get; set; }

        /// <summary>
        /// Order details start here: fund, product risk score, currency, trade date and transaction
        /// type all pass through as strings.
        /// </summary>
        [DataMember(Name = "FundCode", Order=91)]        
        public string FundCode {get;set;}

        [DataMember(Name = "ProductRiskScoreRp", Order=92)]        
        public string ProductRiskScoreRp { get; set; }

        [DataMember(Name = "CurrencyDenominated", Order=93)]        
        public string CurrencyDenominated { get; set; }

        [DataMember(Name = "TradeDate", Order=94)]        
        public string TradeDate { get; set; }

        [DataMember(Name = "TransactionType", Order=95)]        
        public string TransactionType {get;set;}

        [DataMember(Name = "FINorWPNo", Order=96)]        
        public string FINorWPNo { get; set; }
           

        [DataMember(Name = "Discount", Order=97)]        
        public string Discount { get; set; }

        /// <summary>
        /// Data-contract names are matched case-sensitively, so the payload key must be
        /// "ExistingSubscriberofFund" with a lowercase "of", even though the property spells it
        /// differently.
        /// </summary>
        [DataMember(Name = "ExistingSubscriberofFund", Order=98)]        
        public string ExistingSubscriberOfFund { get; set; }

        /// <summary>
        /// The property name does not match the wire key: "ExistingSubscriberACNo" is read into and
        /// written from AccountNumber.
        /// </summary>
        [DataMember(Name = "ExistingSubscriberACNo", Order=99)]        
        public string AccountNumber {get;set;}

        [DataMember(Name = "SigningCondition", Order=100)]        
        public string SigningCondition {get;set;}

        [DataMember(Name = "ModeofPayment", Order=101)]        
        public string ModeofPayment { get; set; }

        /// <summary>
        /// Amounts are strings, so no numeric parsing or rounding occurs, and any decimal separator
        /// or currency formatting in the caller's text is sent unchanged.
        /// </summary>
        [DataMember(Name = "PurchaseAmount", Order=102)]        
        public string PurchaseAmount { get; set; }

        [DataMember(Name = "DividendInstruction", Order=103)]        
        public string DividendInstruction { get; set; }

        /// <summary>
        /// Regular savings mode, period count and regular investment are separate keys; nothing
        /// here checks that they are filled together.
        /// </summary>
        [DataMember(Name = "RegularSavingsMode", Order=104)]        
        public string RegularSavingsMode {get;set;}

        [DataMember(Name = "NumberofMthsorQtrs ", Order=105)]        
        public string NumberofMthsorQtrs { get; set; }

        [DataMember(Name = "RegularInvestment", Order=106)]        
        public string RegularInvestment { get; set; }

        [DataMember(Name = "DepositAmount", Order=107)]        
        public string DepositAmount { get; set; }
        /// <summary>
        /// Switch source fund, target fund and unit count are separate strings with no link checked
        /// between them or to FundCode.
        /// </summary>
        [DataMember(Name = "SwitchFrom", Order=108)]        
        public string SwitchFrom { get; set; }

        [DataMember(Name = "SwitchTo", Order=109)]        
        public string SwitchTo {get;set;}
        [DataMember(Name = "SwitchUnits", Order=110)]        
        public string SwitchUnits { get; set; }

        [DataMember(Name = "ModeofSettlement", Order=111)]        
        public string ModeofSettlement { get; set; }

        [DataMember(Name = "RealizedAmountUnits", Order=112)]        
        public string RealizedAmountUnits { get; set; }
    
        /// <summary>
        /// The payment-type member is followed by one group of fields for each payment method
        /// (card, cheque, debit account, transfer, CPF, SRS). All are always present in the
        /// contract, and which ones a consumer reads depends on the type value.
        /// </summary>
        [DataMember(Name = "AccountPaymentType", Order=113)]        
        public string AccountPaymentType {get;set;}

        [DataMember(Name = "MIDENOCreditCardNumber", Order=114)]        
        public string MIDENOCreditCardNumber { get; set; }

        [DataMember(Name = "MIDENOCreditCardExpiry", Order=115)]        
        public string MIDENOCreditCardExpiry { get; set; }

        [DataMember(Name = "ApprovalCode", Order=116)]        
        public string ApprovalCode {get;set;}

        [DataMember(Name = "ChequeNumber", Order=117)]        
        public string ChequeNumber { get; set; }

        [DataMember(Name = "MIDENODebitingACNo", Order=118)]        
        public string MIDENODebitingACNo { get; set; }

        [DataMember(Name = "TelegraphicTransfertoFundManagerACNo", Order=119)]        
        public string TelegraphicTransfertoFundManagerACNo { get; set; }

        [DataMember(Name = "CPFApprovedBank", Order=120)]        
        public string CPFApprovedBank {get;set;}

        [DataMember(Name = "CPFACNo", Order=121)]        
        public string CPFACNo { get; set; }

        [DataMember(Name = "CPFInvestmentACNo", Order=122)]        
        public string CPFInvestmentACNo { get; set; }

        [DataMember(Name = "CompletedStandingInstructionFormPreviously", Order=123)]        
        public string CompletedStandingInstructionFormPreviously { get; set; }

        [DataMember(Name = "SRSOperator", Order=124)]        
        public string SRSOperator { get; set; }
        [DataMember(Name = "SRSACNo", Order=125)]        
        public string SRSACNo { get; set; }

        /// <summary>
        /// Dividend crediting has its own account number, two name parts and currency, distinct
        /// from the general crediting account above it.
        /// </summary>
        [DataMember(Name = "CreditingACNo", Order=126)]        
        public string CreditingACNo { get; set; }

        [DataMember(Name = "CreditingACNoForDividend", Order=127)]        
        public string CreditingACNoForDividend { get; set; }

        [DataMember(Name = "CreditingACName1ForDividend", Order=128)]        
        public string CreditingACName1ForDividend { get; set; }

        [DataMember(Name = "CreditingACName2ForDividend", Order=129)]        
        public string CreditingACName2ForDividend { get; set; }

        [DataMember(Name = "CreditingACCurrencyForDividend", Order=130)]        
        public string CreditingACCurrencyForDividend { get; set; }



        /// <summary>
        /// Campaign code and system campaign code travel as two independent keys; neither is
        /// derived from the other here.
        /// </summary>
        [DataMember(Name = "CampaignCode", Order=131)]        
        public string CampaignCode { get; set; }
        [DataMember(Name = "SystemCampaignCode", Order=132)]        
        public string SystemCampaignCode { get; set; }
        [DataMember(Name = "EarlyMaturityProceedsInstruction", Order=133)]        
        public string EarlyMaturityProceedsInstruction { get; set; }
        /// <summary>
        /// Maturity proceeds use their own crediting account and currency, kept apart from the
        /// dividend crediting members.
        /// </summary>
        [DataMember(Name = "CreditingACNoMaturity", Order=134)]        
        public string CreditingACNoMaturity { get; set; }

        [DataMember(Name = "CreditingACCurrencyMaturity", Order=135)]        
        public string CreditingACCurrencyMaturity { get; set; }

        [DataMember(Name = "AccountType", Order=136)]        
        public string AccountType { get; set; }

        [DataMember(Name = "SalesCharge", Order=137)]        
        public string SalesCharge { get; set; }

        [DataMember(Name = "LTVNo", Order=138)]        
        public string LTVNo { get; set; }

        [DataMember(Name = "LTVOverride", Order=139)]        
        public string LTVOverride { get; set; }

        /// <summary>
        /// The wire key keeps the underscore, "Load_Fee", alongside the separate entry and exit
        /// load fee members.
        /// </summary>
        [DataMember(Name = "Load_Fee", Order=140)]        
        public string Load_Fee { get; set; }

        [DataMember(Name = "ExitLoadFee", Order=141)]        
        public string ExitLoadFee { get; set; }

        [DataMember(Name = "EntryLoadFee", Order=142)]        
        public string EntryLoadFee { get; set; }

        [DataMember(Name = "SameFundHouseFlag", Order=143)]        
        public string SameFundHouseFlag { get; set; }

        /// <summary>
        /// FreezeAmount is text like the other amounts, so no arithmetic against purchase or
        /// deposit amounts happens in this class.
        /// </summary>
        [DataMember(Name = "FreezeAmount", Order=144)]        
        public string FreezeAmount { get; set; }

        [DataMember(Name = "FundMode", Order=145)]        
        public string FundMode { get; set; }

        [DataMember(Name = "OrderConfirmationRemark", Order=146)]        
        public string OrderConfirmationRemark { get; set; }

        /// <summary>
        /// Time is a separate string from TradeDate and SubmittedDateTime; nothing combines them
        /// into one timestamp.
        /// </summary>
        [DataMember(Name = "Time", Order=147)]        
        public string Time { get; set; }

        [DataMember(Name = "PlaceEmailExtensionNo", Order=148)]        
        public string PlaceEmailExtensionNo { get; set; }

        [DataMember(Name = "OrderPlacementMode", Order=149)]        
        public string OrderPlacementMode { get; set; }

        [DataMember(Name = "OrderBasis", Order=150)]        
        public string OrderBasis { get; set; }

        [DataMember(Name = "LTV", Order=151)]        
        public string LTV { get; set; }

        /// <summary>
        /// VAT and VATAmount are both strings, so no amount is calculated from a rate here; each is
        /// sent exactly as set.
        /// </summary>
        [DataMember(Name = "VAT", Order=152)]        
        public string VAT { get; set; }

        /// <summary>
        /// ChargesApplicability, like the other indicators, carries whatever text the caller sets,
        /// with no allowed set enforced.
        /// </summary>
        [DataMember(Name = "ChargesApplicability", Order=153)]        
        public string ChargesApplicability { get; set; }
        
        [DataMember(Name = "VATAmount", Order=154)]        
        public string VATAmount { get; set; }

        #endregion

    }

    /// <summary>
    /// Request envelope: one header plus one record as the body, so each request carries exactly
    /// one application record.
    /// </summary>
    [DataContract]
    public class UCPServiceRequest_UT
    {
        /// <summary>
        /// Neither envelope member sets Order, so the data-contract serializer sorts them by name.
        /// Both names share the same prefix and "Body" sorts before "Header", so the body is
        /// written first.
        /// </summary>
        [DataMember(Name = "PelroRioRequestHeader")]
        public PelroRioServiceRequestHeader PelroRioRequestHeader { get; set; }

        /// <summary>
        /// Typed as the record class above, so the body's members serialize under its 154 ordered
        /// names; a null body is written as null, not as an empty record.
        /// </summary>
        [DataMember(Name = "PelroRioRequestBody")]
        public DC_UCPWrapper_UT PelroRioRequestBody { get; set; }
    }
}
