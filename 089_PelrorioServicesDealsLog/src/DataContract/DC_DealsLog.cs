/*
 * Defines one flat deals-log record that WCF's DataContractSerializer writes to and reads from XML
 * as one element per property. The elements follow the fixed sequence set by each Order value,
 * from 0 to 152, so there are 153 of them. Every member is marked IsRequired, so an incoming
 * message that lacks any element fails to deserialize as a whole instead of leaving that property
 * at its default. Numeric and date members are non-nullable value types, so a record built in code
 * with fields never assigned still sends zeros and DateTime.MinValue rather than leaving those
 * elements out. The class holds data only and has no logic.
 */
using System;
using System.Runtime.Serialization;

namespace Pelrorio.Services.DealsLog.DataContract
{
    /// <summary>
    /// With no Name or Namespace given, the serializer uses the class name as the XML element name
    /// and builds the namespace from the CLR namespace, so renaming the class or moving it to
    /// another namespace changes the wire format for every peer at once.
    /// </summary>
    [DataContract]
    public class DC_DealsLog
    {
        /// <summary>
        /// The serializer writes members sorted by Order and reads them expecting that same
        /// sequence. An element that arrives out of place is skipped, and with IsRequired that
        /// becomes a missing-member failure. A new member therefore needs an unused Order, for
        /// example 153 appended at the end, rather than a reused or shifted value that would
        /// reorder the elements existing peers send.
        /// </summary>
        [DataMember(Name = "RANKING\t", IsRequired = true, Order = 0)]
        public long RANKING { get; set; }

        /// <summary>
        /// IsRequired demands that the element be present, not that it hold text. A null string is
        /// written as an element marked xsi:nil and is read back as null, so consumers of this and
        /// every other string member still need their own null checks.
        /// </summary>
        [DataMember(Name = "NOTE_DEAL_ID", IsRequired = true, Order = 1)]
        public string NOTE_DEAL_ID { get; set; }

        [DataMember(Name = "NOTE_REF", IsRequired = true, Order = 2)]
        public string NOTE_REF { get; set; }

        [DataMember(Name = "NOTE_PRODUCT_NAME", IsRequired = true, Order = 3)]
        public string NOTE_PRODUCT_NAME { get; set; }

        [DataMember(Name = "CO_ID", IsRequired = true, Order = 4)]
        public string CO_ID { get; set; }

        [DataMember(Name = "PARENT_RO_ID", IsRequired = true, Order = 5)]
        public string PARENT_RO_ID { get; set; }

        [DataMember(Name = "PARENT_PO_ID", IsRequired = true, Order = 6)]
        public string PARENT_PO_ID { get; set; }

        /// <summary>
        /// Double members travel as xs:double, so prices and amounts are binary floating point on
        /// both ends. A sent 0.1 arrives as the nearest double rather than an exact decimal, which
        /// matters wherever these values are summed, rounded or compared for equality.
        /// </summary>
        [DataMember(Name = "SPOT_PRICE", IsRequired = true, Order = 7)]
        public double SPOT_PRICE { get; set; }

        [DataMember(Name = "STRIKE_PRICE", IsRequired = true, Order = 8)]
        public double STRIKE_PRICE { get; set; }

        [DataMember(Name = "STRIKE_PRICE_PC", IsRequired = true, Order = 9)]
        public double STRIKE_PRICE_PC { get; set; }

        [DataMember(Name = "TENOR_CODE", IsRequired = true, Order = 10)]
        public string TENOR_CODE { get; set; }

        /// <summary>
        /// A long element must hold integer text. A value such as 30.5, or an empty element, makes
        /// deserialization of the whole record fail, not only this field; the same holds for
        /// YEAR_BASIS, ACCRUED_INT_DAYS and the other long members.
        /// </summary>
        [DataMember(Name = "TENOR_DAYS", IsRequired = true, Order = 11)]
        public long TENOR_DAYS { get; set; }

        [DataMember(Name = "YEAR_BASIS", IsRequired = true, Order = 12)]
        public long YEAR_BASIS { get; set; }

        [DataMember(Name = "NO_OF_SHARES", IsRequired = true, Order = 13)]
        public double NO_OF_SHARES { get; set; }

        [DataMember(Name = "NOMINAL_AMT", IsRequired = true, Order = 14)]
        public double NOMINAL_AMT { get; set; }

        [DataMember(Name = "SOFT_MARGIN", IsRequired = true, Order = 15)]
        public double SOFT_MARGIN { get; set; }

        [DataMember(Name = "CUSTOMER_PRICE", IsRequired = true, Order = 16)]
        public string CUSTOMER_PRICE { get; set; }

        [DataMember(Name = "DEALER_PRICE", IsRequired = true, Order = 17)]
        public double DEALER_PRICE { get; set; }

        [DataMember(Name = "REDEMPTION_AMT", IsRequired = true, Order = 18)]
        public double REDEMPTION_AMT { get; set; }

        [DataMember(Name = "DEALER_YIELD_PA", IsRequired = true, Order = 19)]
        public double DEALER_YIELD_PA { get; set; }

        [DataMember(Name = "PROFIT_SPREAD_PA", IsRequired = true, Order = 20)]
        public double PROFIT_SPREAD_PA { get; set; }

        [DataMember(Name = "BASE_CCY_PROFIT", IsRequired = true, Order = 21)]
        public double BASE_CCY_PROFIT { get; set; }

        [DataMember(Name = "ACCRUED_INT_AMT", IsRequired = true, Order = 22)]
        public double ACCRUED_INT_AMT { get; set; }

        [DataMember(Name = "ACCRUED_INT_DAYS", IsRequired = true, Order = 23)]
        public long ACCRUED_INT_DAYS { get; set; }

        [DataMember(Name = "ASSET_CODE", IsRequired = true, Order = 24)]
        public string ASSET_CODE { get; set; }

        [DataMember(Name = "ASSET_LONG_NAME", IsRequired = true, Order = 25)]
        public string ASSET_LONG_NAME { get; set; }

        [DataMember(Name = "EXCHANGE", IsRequired = true, Order = 26)]
        public string EXCHANGE { get; set; }

        [DataMember(Name = "GUARANTOR", IsRequired = true, Order = 27)]
        public string GUARANTOR { get; set; }

        [DataMember(Name = "NOTE_ISSUER", IsRequired = true, Order = 28)]
        public string NOTE_ISSUER { get; set; }

        [DataMember(Name = "SETTLEMENT_CCY", IsRequired = true, Order = 29)]
        public string SETTLEMENT_CCY { get; set; }

        [DataMember(Name = "PUBLISHED_SPOT", IsRequired = true, Order = 30)]
        public double PUBLISHED_SPOT { get; set; }

        /// <summary>
        /// DateTime members are written as xs:dateTime, and the value's Kind decides the suffix: a
        /// Utc value gets Z, a Local value gets the sending machine's offset, and an Unspecified
        /// value gets none. Senders that mix kinds can make the same clock time read back
        /// differently on the receiver.
        /// </summary>
        [DataMember(Name = "PUBLISHED_DATETIME", IsRequired = true, Order = 31)]
        public DateTime PUBLISHED_DATETIME { get; set; }

        [DataMember(Name = "TRADE_DATE", IsRequired = true, Order = 32)]
        public DateTime TRADE_DATE { get; set; }

        [DataMember(Name = "SETTLEMENT_DATE", IsRequired = true, Order = 33)]
        public DateTime SETTLEMENT_DATE { get; set; }

        [DataMember(Name = "START_DATE", IsRequired = true, Order = 34)]
        public DateTime START_DATE { get; set; }

        [DataMember(Name = "FIXING_DATE", IsRequired = true, Order = 35)]
        public DateTime FIXING_DATE { get; set; }

        [DataMember(Name = "MATURITY_DATE", IsRequired = true, Order = 36)]
        public DateTime MATURITY_DATE { get; set; }

        [DataMember(Name = "DEALER_NAME", IsRequired = true, Order = 37)]
        public string DEALER_NAME { get; set; }

        /// <summary>
        /// CUSTOMER_ID is numeric while most other identifiers in this record are strings, so a
        /// peer must send digits here. Text that does not parse as a 64-bit integer makes the whole
        /// record fail to deserialize.
        /// </summary>
        [DataMember(Name = "CUSTOMER_ID", IsRequired = true, Order = 38)]
        public long CUSTOMER_ID { get; set; }

        [DataMember(Name = "CUSTOMER_NAME", IsRequired = true, Order = 39)]
        public string CUSTOMER_NAME { get; set; }

        [DataMember(Name = "RM_NAME", IsRequired = true, Order = 40)]
        public string RM_NAME { get; set; }

        [DataMember(Name = "BOOK_NAME", IsRequired = true, Order = 41)]
        public string BOOK_NAME { get; set; }

        [DataMember(Name = "NOTE_TYPE", IsRequired = true, Order = 42)]
        public string NOTE_TYPE { get; set; }

        [DataMember(Name = "SENT_TO", IsRequired = true, Order = 43)]
        public string SENT_TO { get; set; }

        /// <summary>
        /// The *_BY and *_AT pairs from here onward have no nullable form. A workflow step that has
        /// not happened still has to send some DateTime, and an unassigned property goes out as
        /// DateTime.MinValue, which readers receive as an ordinary value unless they test for it
        /// themselves.
        /// </summary>
        [DataMember(Name = "SENT_AT", IsRequired = true, Order = 44)]
        public DateTime SENT_AT { get; set; }

        [DataMember(Name = "RECEIVED_AT", IsRequired = true, Order = 45)]
        public DateTime RECEIVED_AT { get; set; }

        [DataMember(Name = "FILLED_BY", IsRequired = true, Order = 46)]
        public string FILLED_BY { get; set; }

        [DataMember(Name = "FILLED_AT", IsRequired = true, Order = 47)]
        public DateTime FILLED_AT { get; set; }

        [DataMember(Name = "FILLED_STATUS", IsRequired = true, Order = 48)]
        public string FILLED_STATUS { get; set; }

        [DataMember(Name = "CREATED_BY", IsRequired = true, Order = 49)]
        public string CREATED_BY { get; set; }

        [DataMember(Name = "CREATED_AT", IsRequired = true, Order = 50)]
        public DateTime CREATED_AT { get; set; }

        [DataMember(Name = "VERIFIED_BY", IsRequired = true, Order = 51)]
        public string VERIFIED_BY { get; set; }

        [DataMember(Name = "VERIFIED_AT", IsRequired = true, Order = 52)]
        public DateTime VERIFIED_AT { get; set; }

        [DataMember(Name = "COMPLETED_BY", IsRequired = true, Order = 53)]
        public string COMPLETED_BY { get; set; }

        [DataMember(Name = "COMPLETED_AT", IsRequired = true, Order = 54)]
        public DateTime COMPLETED_AT { get; set; }

        [DataMember(Name = "ACKNOWLEDGED_BY", IsRequired = true, Order = 55)]
        public string ACKNOWLEDGED_BY { get; set; }

        [DataMember(Name = "ACKNOWLEDGED_AT", IsRequired = true, Order = 56)]
        public DateTime ACKNOWLEDGED_AT { get; set; }

        [DataMember(Name = "REMARK", IsRequired = true, Order = 57)]
        public string REMARK { get; set; }

        [DataMember(Name = "BO_RECONCILED_BY", IsRequired = true, Order = 58)]
        public string BO_RECONCILED_BY { get; set; }

        [DataMember(Name = "BO_RECONCILED_AT", IsRequired = true, Order = 59)]
        public DateTime BO_RECONCILED_AT { get; set; }

        /// <summary>
        /// MISC1 to MISC5, and MISC6 at Order 116, are required strings that this class does not
        /// constrain. Because of the Order values, MISC6's element sits between TRANCHE_YN_FLAG and
        /// REFERENCE_CODE, not after MISC5.
        /// </summary>
        [DataMember(Name = "MISC1", IsRequired = true, Order = 60)]
        public string MISC1 { get; set; }

        [DataMember(Name = "MISC2", IsRequired = true, Order = 61)]
        public string MISC2 { get; set; }

        [DataMember(Name = "MISC3", IsRequired = true, Order = 62)]
        public string MISC3 { get; set; }

        [DataMember(Name = "MISC4", IsRequired = true, Order = 63)]
        public string MISC4 { get; set; }

        [DataMember(Name = "MISC5", IsRequired = true, Order = 64)]
        public string MISC5 { get; set; }

        /// <summary>
        /// Orders 65 to 96 form four blocks of eight members: CUSTOMER_CASH, CUSTOMER_SEC,
        /// BANK_CASH and BANK_SEC. Each block has the suffixes _AC_TYPE, _AC_SUB_TYPE, _AC_NAME,
        /// _AC_NUMBER, _AC_CCY, _AC_AMOUNT, _AC_FI_BANK and _POSTED_AT. The CLR types of matching
        /// members differ between blocks: the _AC_AMOUNT member is a double here but a string in
        /// the other three, and BANK_CASH_POSTED_AT is a string while the other _POSTED_AT members
        /// are DateTime, so copying a value to its counterpart may need a conversion.
        /// </summary>
        [DataMember(Name = "CUSTOMER_CASH_AC_TYPE", IsRequired = true, Order = 65)]
        public string CUSTOMER_CASH_AC_TYPE { get; set; }

        [DataMember(Name = "CUSTOMER_CASH_AC_SUB_TYPE", IsRequired = true, Order = 66)]
        public string CUSTOMER_CASH_AC_SUB_TYPE { get; set; }

        [DataMember(Name = "CUSTOMER_CASH_AC_NAME", IsRequired = true, Order = 67)]
        public string CUSTOMER_CASH_AC_NAME { get; set; }

        [DataMember(Name = "CUSTOMER_CASH_AC_NUMBER", IsRequired = true, Order = 68)]
        public string CUSTOMER_CASH_AC_NUMBER { get; set; }

        [DataMember(Name = "CUSTOMER_CASH_AC_CCY", IsRequired = true, Order = 69)]
        public string CUSTOMER_CASH_AC_CCY { get; set; }

        [DataMember(Name = "CUSTOMER_CASH_AC_AMOUNT", IsRequired = true, Order = 70)]
        public double CUSTOMER_CASH_AC_AMOUNT { get; set; }

        [DataMember(Name = "CUSTOMER_CASH_AC_FI_BANK", IsRequired = true, Order = 71)]
        public string CUSTOMER_CASH_AC_FI_BANK { get; set; }

        [DataMember(Name = "CUSTOMER_CASH_POSTED_AT", IsRequired = true, Order = 72)]
        public DateTime CUSTOMER_CASH_POSTED_AT { get; set; }

        [DataMember(Name = "CUSTOMER_SEC_AC_TYPE", IsRequired = true, Order = 73)]
        public string CUSTOMER_SEC_AC_TYPE { get; set; }

        [DataMember(Name = "CUSTOMER_SEC_AC_SUB_TYPE", IsRequired = true, Order = 74)]
        public string CUSTOMER_SEC_AC_SUB_TYPE { get; set; }

        [DataMember(Name = "CUSTOMER_SEC_AC_NAME", IsRequired = true, Order = 75)]
        public string CUSTOMER_SEC_AC_NAME { get; set; }

        [DataMember(Name = "CUSTOMER_SEC_AC_NUMBER", IsRequired = true, Order = 76)]
        public string CUSTOMER_SEC_AC_NUMBER { get; set; }

        [DataMember(Name = "CUSTOMER_SEC_AC_CCY", IsRequired = true, Order = 77)]
        public string CUSTOMER_SEC_AC_CCY { get; set; }

        [DataMember(Name = "CUSTOMER_SEC_AC_AMOUNT", IsRequired = true, Order = 78)]
        public string CUSTOMER_SEC_AC_AMOUNT { get; set; }

        [DataMember(Name = "CUSTOMER_SEC_AC_FI_BANK", IsRequired = true, Order = 79)]
        public string CUSTOMER_SEC_AC_FI_BANK { get; set; }

        [DataMember(Name = "CUSTOMER_SEC_POSTED_AT", IsRequired = true, Order = 80)]
        public DateTime CUSTOMER_SEC_POSTED_AT { get; set; }

        [DataMember(Name = "BANK_CASH_AC_TYPE", IsRequired = true, Order = 81)]
        public string BANK_CASH_AC_TYPE { get; set; }

        [DataMember(Name = "BANK_CASH_AC_SUB_TYPE", IsRequired = true, Order = 82)]
        public string BANK_CASH_AC_SUB_TYPE { get; set; }

        [DataMember(Name = "BANK_CASH_AC_NAME", IsRequired = true, Order = 83)]
        public string BANK_CASH_AC_NAME { get; set; }

        [DataMember(Name = "BANK_CASH_AC_NUMBER", IsRequired = true, Order = 84)]
        public string BANK_CASH_AC_NUMBER { get; set; }

        [DataMember(Name = "BANK_CASH_AC_CCY", IsRequired = true, Order = 85)]
        public string BANK_CASH_AC_CCY { get; set; }

        [DataMember(Name = "BANK_CASH_AC_AMOUNT", IsRequired = true, Order = 86)]
        public string BANK_CASH_AC_AMOUNT { get; set; }

        [DataMember(Name = "BANK_CASH_AC_FI_BANK", IsRequired = true, Order = 87)]
        public string BANK_CASH_AC_FI_BANK { get; set; }

        [DataMember(Name = "BANK_CASH_POSTED_AT", IsRequired = true, Order = 88)]
        public string BANK_CASH_POSTED_AT { get; set; }

        [DataMember(Name = "BANK_SEC_AC_TYPE", IsRequired = true, Order = 89)]
        public string BANK_SEC_AC_TYPE { get; set; }

        [DataMember(Name = "BANK_SEC_AC_SUB_TYPE", IsRequired = true, Order = 90)]
        public string BANK_SEC_AC_SUB_TYPE { get; set; }

        [DataMember(Name = "BANK_SEC_AC_NAME", IsRequired = true, Order = 91)]
        public string BANK_SEC_AC_NAME { get; set; }

        [DataMember(Name = "BANK_SEC_AC_NUMBER", IsRequired = true, Order = 92)]
        public string BANK_SEC_AC_NUMBER { get; set; }

        [DataMember(Name = "BANK_SEC_AC_CCY", IsRequired = true, Order = 93)]
        public string BANK_SEC_AC_CCY { get; set; }

        [DataMember(Name = "BANK_SEC_AC_AMOUNT", IsRequired = true, Order = 94)]
        public string BANK_SEC_AC_AMOUNT { get; set; }

        [DataMember(Name = "BANK_SEC_AC_FI_BANK", IsRequired = true, Order = 95)]
        public string BANK_SEC_AC_FI_BANK { get; set; }

        [DataMember(Name = "BANK_SEC_POSTED_AT", IsRequired = true, Order = 96)]
        public DateTime BANK_SEC_POSTED_AT { get; set; }

        /// <summary>
        /// NOTE_DELTA is a double, while the neighbouring account-number and flag members are
        /// strings, so each keeps the parsing rules of its own CLR type.
        /// </summary>
        [DataMember(Name = "CUSTOMER_REMARKS", IsRequired = true, Order = 97)]
        public string CUSTOMER_REMARKS { get; set; }

        [DataMember(Name = "NOTE_DELTA", IsRequired = true, Order = 98)]
        public double NOTE_DELTA { get; set; }

        [DataMember(Name = "NOTES_AC_NO", IsRequired = true, Order = 99)]
        public string NOTES_AC_NO { get; set; }

        /// <summary>
        /// This flag, and the other *YN members such as TRANCHE_YN_FLAG, RESIDENTYN, PREHEDGED_YN
        /// and CONFIRMATIONYN, are plain strings. The serializer accepts any text in them, and
        /// nothing here limits them to particular letters.
        /// </summary>
        [DataMember(Name = "ACTIVE_YNFLAG", IsRequired = true, Order = 100)]
        public string ACTIVE_YNFLAG { get; set; }

        [DataMember(Name = "TSM_EMPLOYEE_NAME", IsRequired = true, Order = 101)]
        public string TSM_EMPLOYEE_NAME { get; set; }

        [DataMember(Name = "TSM_EMPLOYEE_ID", IsRequired = true, Order = 102)]
        public string TSM_EMPLOYEE_ID { get; set; }

        [DataMember(Name = "UNWIND_COST", IsRequired = true, Order = 103)]
        public double UNWIND_COST { get; set; }

        [DataMember(Name = "UNWIND_AMOUNT", IsRequired = true, Order = 104)]
        public double UNWIND_AMOUNT { get; set; }

        /// <summary>
        /// Nothing in the class ties the deletion members to ACTIVE_YNFLAG. Setting DELETED_BY or
        /// DELETED_AT leaves the flag as it was, so code that marks a record deleted must update
        /// every related member itself.
        /// </summary>
        [DataMember(Name = "DELETION_REASON", IsRequired = true, Order = 105)]
        public string DELETION_REASON { get; set; }

        [DataMember(Name = "UNWIND_BANK_PL", IsRequired = true, Order = 106)]
        public double UNWIND_BANK_PL { get; set; }

        [DataMember(Name = "UNWIND_LINK_NO", IsRequired = true, Order = 107)]
        public string UNWIND_LINK_NO { get; set; }

        [DataMember(Name = "DEAL_LINK_NO", IsRequired = true, Order = 108)]
        public string DEAL_LINK_NO { get; set; }

        [DataMember(Name = "DELETION_REMARK", IsRequired = true, Order = 109)]
        public string DELETION_REMARK { get; set; }

        [DataMember(Name = "DELETED_BY", IsRequired = true, Order = 110)]
        public string DELETED_BY { get; set; }

        [DataMember(Name = "DELETED_AT", IsRequired = true, Order = 111)]
        public DateTime DELETED_AT { get; set; }

        [DataMember(Name = "AMENDED_BY", IsRequired = true, Order = 112)]
        public string AMENDED_BY { get; set; }

        [DataMember(Name = "AMENDED_AT", IsRequired = true, Order = 113)]
        public DateTime AMENDED_AT { get; set; }

        [DataMember(Name = "RM_ID", IsRequired = true, Order = 114)]
        public string RM_ID { get; set; }

        [DataMember(Name = "TRANCHE_YN_FLAG", IsRequired = true, Order = 115)]
        public string TRANCHE_YN_FLAG { get; set; }

        [DataMember(Name = "MISC6", IsRequired = true, Order = 116)]
        public string MISC6 { get; set; }

        [DataMember(Name = "REFERENCE_CODE", IsRequired = true, Order = 117)]
        public string REFERENCE_CODE { get; set; }

        [DataMember(Name = "MTM_ASSET", IsRequired = true, Order = 118)]
        public string MTM_ASSET { get; set; }

        /// <summary>
        /// MTM_VALUE and the DAILY_EXTERNAL_MTM members are separate values. Updating one does not
        /// change the others or the UPDATED_AT and UPDATED_BY stamps, so each must be assigned
        /// explicitly.
        /// </summary>
        [DataMember(Name = "MTM_VALUE", IsRequired = true, Order = 119)]
        public double MTM_VALUE { get; set; }

        [DataMember(Name = "DAILY_EXTERNAL_MTM", IsRequired = true, Order = 120)]
        public double DAILY_EXTERNAL_MTM { get; set; }

        [DataMember(Name = "DAILY_EXTERNAL_MTM_UPDATED_AT", IsRequired = true, Order = 121)]
        public DateTime DAILY_EXTERNAL_MTM_UPDATED_AT { get; set; }

        [DataMember(Name = "DAILY_EXTERNAL_MTM_UPDATED_BY", IsRequired = true, Order = 122)]
        public string DAILY_EXTERNAL_MTM_UPDATED_BY { get; set; }

        [DataMember(Name = "RESIDENTYN", IsRequired = true, Order = 123)]
        public string RESIDENTYN { get; set; }

        [DataMember(Name = "SMS1", IsRequired = true, Order = 124)]
        public string SMS1 { get; set; }

        [DataMember(Name = "SMS2", IsRequired = true, Order = 125)]
        public string SMS2 { get; set; }

        [DataMember(Name = "CREDITRATING1", IsRequired = true, Order = 126)]
        public string CREDITRATING1 { get; set; }

        [DataMember(Name = "CREDITRATING2", IsRequired = true, Order = 127)]
        public string CREDITRATING2 { get; set; }

        [DataMember(Name = "EXTERNALKEY", IsRequired = true, Order = 128)]
        public string EXTERNALKEY { get; set; }

        [DataMember(Name = "EXTERNALID", IsRequired = true, Order = 129)]
        public string EXTERNALID { get; set; }

        [DataMember(Name = "PREHEDGED_YN", IsRequired = true, Order = 130)]
        public string PREHEDGED_YN { get; set; }

        /// <summary>
        /// NOTE_MASTER_ID, TEMPLATE_SR_NO and TEMPLATE_ID are numeric, so peers must send integer
        /// text for them. If a peer leaves one unset, it still serializes as 0, not as an absent
        /// element.
        /// </summary>
        [DataMember(Name = "NOTE_MASTER_ID", IsRequired = true, Order = 131)]
        public long NOTE_MASTER_ID { get; set; }

        [DataMember(Name = "CONFIRMATIONYN", IsRequired = true, Order = 132)]
        public string CONFIRMATIONYN { get; set; }

        [DataMember(Name = "DOCGENCREATEDBY", IsRequired = true, Order = 133)]
        public string DOCGENCREATEDBY { get; set; }

        [DataMember(Name = "DOCGENCREATEDAT", IsRequired = true, Order = 134)]
        public DateTime DOCGENCREATEDAT { get; set; }

        [DataMember(Name = "PRODUCT_CODE", IsRequired = true, Order = 135)]
        public string PRODUCT_CODE { get; set; }

        [DataMember(Name = "ISIN", IsRequired = true, Order = 136)]
        public string ISIN { get; set; }

        [DataMember(Name = "TEMPLATE_SR_NO", IsRequired = true, Order = 137)]
        public long TEMPLATE_SR_NO { get; set; }

        /// <summary>
        /// The wire name NM.TEMPLATE_ID differs from the property name. XML peers must use the
        /// dotted element name while C# code uses TEMPLATE_ID. Renaming the property alone leaves
        /// the wire format unchanged, but editing Name breaks every existing peer.
        /// </summary>
        [DataMember(Name = "NM.TEMPLATE_ID", IsRequired = true, Order = 138)]
        public long TEMPLATE_ID { get; set; }

        [DataMember(Name = "BS_DIRECTION", IsRequired = true, Order = 139)]
        public string BS_DIRECTION { get; set; }

        [DataMember(Name = "CUSTOMER_YIELD_PA", IsRequired = true, Order = 140)]
        public double CUSTOMER_YIELD_PA { get; set; }

        [DataMember(Name = "NOTE_CCY_PROFIT", IsRequired = true, Order = 141)]
        public double NOTE_CCY_PROFIT { get; set; }

        [DataMember(Name = "FILL_REFERENCE_NO", IsRequired = true, Order = 142)]
        public string FILL_REFERENCE_NO { get; set; }

        [DataMember(Name = "AUDITORINTERACTIONTYPE", IsRequired = true, Order = 143)]
        public string AUDITORINTERACTIONTYPE { get; set; }

        [DataMember(Name = "PREMIUM_PERC", IsRequired = true, Order = 144)]
        public double PREMIUM_PERC { get; set; }

        [DataMember(Name = "BOARD_RATE", IsRequired = true, Order = 145)]
        public double BOARD_RATE { get; set; }

        [DataMember(Name = "MM_SPREAD", IsRequired = true, Order = 146)]
        public double MM_SPREAD { get; set; }

        [DataMember(Name = "OPTION_PREMIUM_AMOUNT", IsRequired = true, Order = 147)]
        public double OPTION_PREMIUM_AMOUNT { get; set; }

        [DataMember(Name = "HEDGING_COUNTERPARTY", IsRequired = true, Order = 148)]
        public string HEDGING_COUNTERPARTY { get; set; }

        [DataMember(Name = "MM_AMOUNT", IsRequired = true, Order = 149)]
        public double MM_AMOUNT { get; set; }

        [DataMember(Name = "NOTE_CURRENCY", IsRequired = true, Order = 150)]
        public string NOTE_CURRENCY { get; set; }

        [DataMember(Name = "SETTLEMENT_AMT", IsRequired = true, Order = 151)]
        public double SETTLEMENT_AMT { get; set; }

        /// <summary>
        /// Order 152 makes this the last element. XML element names are matched case-sensitively,
        /// so this mixed-case name must arrive exactly as written; an element spelled ISSUER_NAME
        /// would not bind, and the record would then fail the required-member check.
        /// </summary>
        [DataMember(Name = "Issuer_Name", IsRequired = true, Order = 152)]
        public string Issuer_Name { get; set; }
    }
}
