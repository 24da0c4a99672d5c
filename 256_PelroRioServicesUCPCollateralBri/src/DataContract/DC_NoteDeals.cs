/*
 * Holds one note-deal record as a flat, mutable set of auto-properties that a data-contract
 * serializer reads and writes. No member has logic, validation or derived values, so every price,
 * date, account detail and workflow stamp is exactly what a caller assigned or a payload carried,
 * or the CLR default when neither did. Wire position comes only from each member's Order value.
 * The serializer sorts members by Order and breaks ties by ordinal name comparison, and by default
 * it writes every member even when the member holds its default. Callers fill an instance, or let
 * the serializer fill it, and pass it on; nothing here demands any order of calls.
 */
using System;

using System.Runtime.Serialization;

using PelroRio.SVCLib.Core;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;
using System.Net.Http;
using System.ServiceModel.Activation;
using System.Xml.Serialization;

namespace PelroRio.Services.UCPCollateralBridge.DataContract
{
    /// <summary>
    /// The contract name defaults to the class name and the contract namespace to the CLR
    /// namespace, so renaming either changes what peers and stored XML must match. No DataMember
    /// sets Name, so each element name is the property name as spelled, case included. Because the
    /// class carries [DataContract], Json.NET also serializes only the [DataMember] properties and
    /// honours their Order.
    /// </summary>
    [DataContract()]

    public class DC_NoteDeals
    {
        /// <summary>
        /// Order 0 sorts this member first. Order values only rank members, so the unused value 1
        /// leaves no gap on the wire and Note_Ref follows directly. A null string is still written,
        /// as a nil element, because EmitDefaultValue is left at true.
        /// </summary>
        [DataMember(Order = 0)]
        public string Note_Deal_Id
        {
            get;
            set;
        }
        [DataMember(Order = 2)]
        public string Note_Ref
        {
            get;
            set;
        }
        /// <summary>
        /// On deserialization the serializer does not run a constructor, so a long whose element is
        /// absent keeps 0. That makes a missing Note_Master_Id indistinguishable from an explicit
        /// 0.
        /// </summary>
        [DataMember(Order = 3)]
        public long Note_Master_Id
        {
            get;
            set;
        }
        [DataMember(Order = 4)]
        public string Note_Product_Name
        {
            get;
            set;
        }
        [DataMember(Order = 5)]
        public string CO_Id
        {
            get;
            set;
        }
        [DataMember(Order = 6)]
        public string Parent_RO_Id
        {
            get;
            set;
        }
        [DataMember(Order = 7)]
        public string Parent_PO_Id
        {
            get;
            set;
        }
        /// <summary>
        /// This and the other float members hold single precision, about seven significant digits.
        /// For example, 1,000,000.01 is stored as 1,000,000, because adjacent floats near one
        /// million are 0.0625 apart. Changing a member to double changes its declared type in the
        /// contract as well.
        /// </summary>
        [DataMember(Order = 8)]
        public float Spot_Price
        {
            get;
            set;
        }
        [DataMember(Order = 9)]
        public float Strike_Price
        {
            get;
            set;
        }
        [DataMember(Order = 10)]
        public float Strike_Price_PC
        {
            get;
            set;
        }
        /// <summary>
        /// Tenor_Code and Tenor_Days are stored independently. Setting one never updates the other,
        /// so any caller that changes one must keep the pair consistent itself.
        /// </summary>
        [DataMember(Order = 11)]
        public string Tenor_Code
        {
            get;
            set;
        }
        [DataMember(Order = 12)]
        public int Tenor_Days
        {
            get;
            set;
        }
        [DataMember(Order = 13)]
        public int Year_Basis
        {
            get;
            set;
        }
        /// <summary>
        /// Fractional values are accepted here. Whole numbers above 16,777,216 are not all exact as
        /// float: for example, 16,777,217 rounds to 16,777,216.
        /// </summary>
        [DataMember(Order = 14)]
        public float No_Of_Shares
        {
            get;
            set;
        }
        [DataMember(Order = 15)]
        public float Nominal_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 16)]
        public float Soft_Margin
        {
            get;
            set;
        }
        /// <summary>
        /// None of the price, margin, settlement or redemption members is computed from the others.
        /// Setting Dealer_Price to 99.5 and Customer_Price to 100 leaves Soft_Margin at whatever it
        /// held before, which is 0 on a new instance.
        /// </summary>
        [DataMember(Order = 17)]
        public float Customer_Price
        {
            get;
            set;
        }
        [DataMember(Order = 18)]
        public float Dealer_Price
        {
            get;
            set;
        }
        [DataMember(Order = 19)]
        public float Settlement_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 20)]
        public float Redemption_Amt
        {
            get;
            set;
        }
        /// <summary>
        /// Dealer yield, customer yield and profit spread are plain stored floats. Any relation
        /// between them exists only in the code that fills this object.
        /// </summary>
        [DataMember(Order = 21)]
        public float Dealer_Yield_PA
        {
            get;
            set;
        }
        [DataMember(Order = 22)]
        public float Customer_Yield_PA
        {
            get;
            set;
        }
        [DataMember(Order = 23)]
        public float Profit_Spread_PA
        {
            get;
            set;
        }
        /// <summary>
        /// The note-currency profit and the base-currency profit are separate values. This class
        /// never converts one into the other, and ND_FXRate further down is stored just as
        /// independently.
        /// </summary>
        [DataMember(Order = 24)]
        public float Note_Ccy_Profit
        {
            get;
            set;
        }
        [DataMember(Order = 25)]
        public float Base_Ccy_Profit
        {
            get;
            set;
        }
        /// <summary>
        /// Accrued_Int_Amt and Accrued_Int_Days do not constrain each other. A zero day count with
        /// a nonzero amount is accepted as is.
        /// </summary>
        [DataMember(Order = 26)]
        public float Accrued_Int_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 27)]
        public int Accrued_Int_Days
        {
            get;
            set;
        }
        [DataMember(Order = 28)]
        public string Asset_Code
        {
            get;
            set;
        }
        [DataMember(Order = 29)]
        public string Asset_Long_Name
        {
            get;
            set;
        }
        [DataMember(Order = 30)]
        public string Exchange
        {
            get;
            set;
        }
        [DataMember(Order = 31)]
        public string Guarantor
        {
            get;
            set;
        }
        [DataMember(Order = 32)]
        public string Note_Issuer
        {
            get;
            set;
        }
        [DataMember(Order = 33)]
        public string Note_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 34)]
        public string Internal_Counterparty
        {
            get;
            set;
        }
        [DataMember(Order = 35)]
        public float Published_Spot
        {
            get;
            set;
        }
        /// <summary>
        /// DateTime is a value type, so an unset date holds DateTime.MinValue (0001-01-01 00:00)
        /// and is still serialized. The serializer keeps Kind: UTC values carry a Z, local values
        /// an offset, and unspecified values neither, so peers in other zones may read the same
        /// text differently.
        /// </summary>
        [DataMember(Order = 36)]
        public DateTime Published_DateTime
        {
            get;
            set;
        }
        /// <summary>
        /// No ordering is enforced among Trade_Date, Settlement_Date, Start_Date, Fixing_Date and
        /// Maturity_Date. A maturity earlier than the trade date deserializes without complaint.
        /// </summary>
        [DataMember(Order = 37)]
        public DateTime Trade_Date
        {
            get;
            set;
        }
        [DataMember(Order = 38)]
        public DateTime Settlement_Date
        {
            get;
            set;
        }
        [DataMember(Order = 39)]
        public DateTime Start_Date
        {
            get;
            set;
        }
        [DataMember(Order = 40)]
        public DateTime Fixing_Date
        {
            get;
            set;

        }
        [DataMember(Order = 41)]
        public DateTime Maturity_Date
        {
            get;
            set;
        }
        [DataMember(Order = 42)]
        public string Dealer_Name
        {
            get;
            set;
        }
        /// <summary>
        /// Customer_Id and Customer_Name are not linked. Setting the id performs no lookup and does
        /// not fill the name.
        /// </summary>
        [DataMember(Order = 43)]
        public long Customer_Id
        {
            get;
            set;
        }
        [DataMember(Order = 44)]
        public string Customer_Name
        {
            get;
            set;
        }
        [DataMember(Order = 45)]
        public string RM_Name
        {
            get;
            set;
        }
        [DataMember(Order = 46)]
        public string Book_Name
        {
            get;
            set;
        }
        [DataMember(Order = 47)]
        public string Note_Type
        {
            get;
            set;
        }
        /// <summary>
        /// The workflow stamps come as a string _By member plus a DateTime _At member. Setting one
        /// half leaves the other untouched, so a record can name a person while its time is still
        /// MinValue.
        /// </summary>
        [DataMember(Order = 48)]
        public string Sent_To
        {
            get;
            set;
        }
        [DataMember(Order = 49)]
        public DateTime Sent_At
        {
            get;
            set;
        }
        [DataMember(Order = 50)]
        public DateTime Received_At
        {
            get;
            set;
        }
        [DataMember(Order = 51)]
        public string Filled_By
        {
            get;
            set;
        }
        [DataMember(Order = 52)]
        public DateTime Filled_At
        {
            get;
            set;
        }
        [DataMember(Order = 53)]
        public string Filled_Status
        {
            get;
            set;
        }
        [DataMember(Order = 54)]
        public string Created_By
        {
            get;
            set;
        }
        [DataMember(Order = 55)]
        public DateTime Created_At
        {
            get;
            set;
        }
        [DataMember(Order = 56)]
        public string Verified_By
        {
            get;
            set;
        }
        [DataMember(Order = 57)]
        public DateTime Verified_At
        {
            get;
            set;
        }
        [DataMember(Order = 58)]
        public string Completed_By
        {
            get;
            set;
        }
        [DataMember(Order = 59)]
        public DateTime Completed_At
        {
            get;
            set;
        }
        [DataMember(Order = 60)]
        public string Acknowledged_By
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the neighbouring _At members, this one is a string. It carries any text, with no
        /// date format checked on either side. Code that compares it with the DateTime stamps must
        /// parse it first.
        /// </summary>
        [DataMember(Order = 61)]
        public string Acknowledged_At
        {
            get;
            set;
        }
        [DataMember(Order = 62)]
        public string Remark
        {
            get;
            set;
        }
        [DataMember(Order = 63)]
        public long Template_ID
        {
            get;
            set;
        }
        [DataMember(Order = 64)]
        public string BO_Reconciled_By
        {
            get;
            set;
        }
        [DataMember(Order = 65)]
        public DateTime BO_Reconciled_At
        {
            get;
            set;
        }
        /// <summary>
        /// The Misc members take free text with no meaning fixed here. The series in this class
        /// runs from Misc1 to Misc6 and from Misc11 to Misc20. An incoming element with any other
        /// Misc name matches no member and is skipped on read, because the class does not implement
        /// IExtensibleDataObject.
        /// </summary>
        [DataMember(Order = 66)]
        public string Misc1
        {
            get;
            set;
        }
        [DataMember(Order = 67)]
        public string Misc2
        {
            get;
            set;
        }
        [DataMember(Order = 68)]
        public string Misc3
        {
            get;
            set;
        }
        [DataMember(Order = 69)]
        public string Misc4
        {
            get;
            set;
        }
        [DataMember(Order = 70)]
        public string Misc5
        {
            get;
            set;
        }
        [DataMember(Order = 71)]
        public string Customer_Cash_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 72)]
        public string Customer_Cash_AC_Sub_Type
        {
            get;
            set;
        }
        [DataMember(Order = 73)]
        public string Customer_Cash_AC_Name
        {
            get;
            set;
        }
        [DataMember(Order = 74)]
        public string Customer_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 75)]
        public string Customer_Cash_AC_Ccy
        {
            get;
            set;
        }
        /// <summary>
        /// This amount is a float, while the Bank_Cash_AC_Amount and Bank_Sec_AC_Amount members
        /// below are strings. Code that moves an amount between the customer and bank groups must
        /// parse or format the value itself.
        /// </summary>
        [DataMember(Order = 76)]
        public float Customer_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 77)]
        public string Customer_Cash_AC_FI_Bank
        {
            get;
            set;
        }
        /// <summary>
        /// The element name is exactly Customer_Cash_Posted_A. Code or mappings that pick out
        /// posting times by an _At suffix, as Customer_Sec_Posted_At has, will not match this
        /// member.
        /// </summary>
        [DataMember(Order = 78)]
        public DateTime Customer_Cash_Posted_A
        {
            get;
            set;
        }
        [DataMember(Order = 79)]
        public string Customer_Sec_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 80)]
        public string Customer_Sec_AC_Sub_Type
        {
            get;
            set;
        }
        [DataMember(Order = 81)]
        public string Customer_Sec_AC_Name
        {
            get;
            set;
        }
        [DataMember(Order = 82)]
        public string Customer_Sec_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 83)]
        public string Customer_Sec_AC_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 84)]
        public float Customer_Sec_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 85)]
        public string Customer_Sec_AC_FI_Bank
        {
            get;
            set;
        }
        [DataMember(Order = 86)]
        public DateTime Customer_Sec_Posted_At
        {
            get;
            set;
        }
        /// <summary>
        /// This member has Order 87 and the next one has 89. Because Order only ranks members, the
        /// unused 88 does not change the sequence or leave anything on the wire.
        /// </summary>
        [DataMember(Order = 87)]
        public string Bank_Cash_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 89)]
        public string Bank_Cash_AC_Sub_Type
        {
            get;
            set;
        }
        [DataMember(Order = 90)]
        public string Bank_Cash_AC_Name
        {
            get;
            set;
        }
        [DataMember(Order = 91)]
        public string Bank_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 92)]
        public string Bank_Cash_AC_Ccy
        {
            get;
            set;
        }
        /// <summary>
        /// The value is stored as text, with no numeric format enforced. Both "1,000.50" and
        /// "1000.5" pass through unchanged, so the consumer decides how to parse it.
        /// </summary>
        [DataMember(Order = 93)]
        public string Bank_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 94)]
        public string Bank_Cash_AC_FI_Bank
        {
            get;
            set;
        }
        [DataMember(Order = 95)]
        public DateTime Bank_Cash_Posted_At
        {
            get;
            set;
        }
        [DataMember(Order = 96)]
        public string Bank_Sec_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 97)]
        public string Bank_Sec_AC_Sub_Type
        {
            get;
            set;
        }
        [DataMember(Order = 98)]
        public string Bank_Sec_AC_Name
        {
            get;
            set;
        }
        [DataMember(Order = 99)]
        public string Bank_Sec_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 100)]
        public string Bank_Sec_AC_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 101)]
        public string Bank_Sec_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 102)]
        public string Bank_Sec_AC_FI_Bank
        {
            get;
            set;
        }
        [DataMember(Order = 103)]
        public DateTime Bank_Sec_Posted_At
        {
            get;
            set;
        }
        [DataMember(Order = 104)]
        public string Customer_Remarks
        {
            get;
            set;
        }
        /// <summary>
        /// Note_Delta is another stored float with no link to any price member. Updating a spot or
        /// strike price here does not recalculate it.
        /// </summary>
        [DataMember(Order = 105)]
        public float Note_Delta
        {
            get;
            set;
        }
        [DataMember(Order = 106)]
        public string Notes_AC_No
        {
            get;
            set;
        }
        /// <summary>
        /// An absent boolean element leaves false, the same as an explicit false. The string flags
        /// such as Collateralised_YN instead default to null, which lets them tell "not sent" apart
        /// from any value that was sent.
        /// </summary>
        [DataMember(Order = 107)]
        public bool Active_YNFlag
        {
            get;
            set;
        }
        [DataMember(Order = 108)]
        public string TSM_Employee_Name
        {
            get;
            set;
        }
        [DataMember(Order = 109)]
        public string TSM_Employee_ID
        {
            get;
            set;
        }
        /// <summary>
        /// Unwind_Cost, Unwind_Amount and Unwind_Bank_PL are stored side by side but never combined
        /// here. A profit figure has to be computed and assigned by the caller.
        /// </summary>
        [DataMember(Order = 110)]
        public float Unwind_Cost
        {
            get;
            set;
        }
        [DataMember(Order = 111)]
        public float Unwind_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 112)]
        public string Deletion_Reason
        {
            get;
            set;
        }
        [DataMember(Order = 113)]
        public float Unwind_Bank_PL
        {
            get;
            set;
        }
        [DataMember(Order = 114)]
        public string Unwind_Link_No
        {
            get;
            set;
        }
        [DataMember(Order = 115)]
        public string Deal_Link_No
        {
            get;
            set;
        }
        [DataMember(Order = 116)]
        public string Deletion_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 117)]
        public string Deleted_By
        {
            get;
            set;
        }
        [DataMember(Order = 118)]
        public DateTime Deleted_At
        {
            get;
            set;
        }
        [DataMember(Order = 119)]
        public string Amended_By
        {
            get;
            set;
        }
        [DataMember(Order = 120)]
        public DateTime Amended_At
        {
            get;
            set;
        }
        [DataMember(Order = 121)]
        public string RM_ID
        {
            get;
            set;
        }
        /// <summary>
        /// This member shares Order 121 with RM_ID, so the tie is broken by ordinal name
        /// comparison: RM_ID ('R', 82) is written before Tranche_YN_Flag ('T', 84). Renaming either
        /// member can swap their positions. A data-contract reader binds elements in its expected
        /// sequence, so an element that arrives out of place is not bound.
        /// </summary>
        [DataMember(Order=121)]
        public bool Tranche_YN_Flag
        {
            get;
            set;
        }
        [DataMember(Order = 123)]
        public DateTime Rollover_AT
        {
            get;
            set;
        }
        [DataMember(Order = 124)]
        public string Deal_Closed_By
        {
            get;
            set;
        }
        [DataMember(Order = 125)]
        public string Misc6
        {
            get;
            set;
        }
        /// <summary>
        /// Several flags in this class are strings and others are bools. This one accepts any text,
        /// and nothing maps it to or from the bool members.
        /// </summary>
        [DataMember(Order = 126)]
        public string Collateralised_YN
        {
            get;
            set;
        }
        [DataMember(Order = 127)]
        public string Prematured_YN_Flag
        {
            get;
            set;
        }
        /// <summary>
        /// Prematurity_Date, Prematured_At and Prematurity_Amt are independent. Setting
        /// Prematured_YN_Flag does not stamp any date or amount.
        /// </summary>
        [DataMember(Order = 128)]
        public DateTime Prematurity_Date
        {
            get;
            set;
        }
        [DataMember(Order = 129)]
        public string Prematured_By
        {
            get;
            set;
        }
        [DataMember(Order = 130)]
        public DateTime Prematured_At
        {
            get;
            set;
        }
        [DataMember(Order = 131)]
        public string Misc11
        {
            get;
            set;
        }
        [DataMember(Order = 132)]
        public string Misc12
        {
            get;
            set;
        }
        [DataMember(Order = 133)]
        public string Misc13
        {
            get;
            set;
        }
        [DataMember(Order = 134)]
        public string Misc14
        {
            get;
            set;
        }
        [DataMember(Order = 135)]
        public string Misc15
        {
            get;
            set;
        }
        [DataMember(Order = 136)]
        public string Misc16
        {
            get;
            set;
        }
        [DataMember(Order = 137)]
        public string Misc17
        {
            get;
            set;
        }
        [DataMember(Order = 138)]
        public string Misc18
        {
            get;
            set;
        }
        [DataMember(Order = 139)]
        public string Misc19
        {
            get;
            set;
        }
        [DataMember(Order = 140)]
        public string Misc20
        {
            get;
            set;
        }
        /// <summary>
        /// Matured_YN_Flag, Matured_By and Matured_At follow the same pattern as the other stamp
        /// groups: each member is set separately, and the date stays at MinValue until it is
        /// assigned.
        /// </summary>
        [DataMember(Order = 141)]
        public string Matured_YN_Flag
        {
            get;
            set;
        }
        [DataMember(Order = 142)]
        public string Matured_By
        {
            get;
            set;
        }
        [DataMember(Order = 143)]
        public DateTime Matured_At
        {
            get;
            set;
        }
        [DataMember(Order = 144)]
        public string Customer_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 145)]
        public string Customer_Sec_Cash_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 146)]
        public string Customer_Sec_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 147)]
        public string Customer_Sec_Cash_AC_Ccy
        {
            get;
            set;
        }
        /// <summary>
        /// Among the customer secondary-cash members, the amount is a float. The NDL_ counterpart
        /// further down, NDL_Customer_Sec_Cash_AC_Amount, is a string, so the two cannot be
        /// assigned to each other without conversion.
        /// </summary>
        [DataMember(Order = 148)]
        public float Customer_Sec_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 149)]
        public string Customer_Sec_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 150)]
        public string Customer_Payout_Cash_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 151)]
        public string Customer_Payout_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 152)]
        public string Customer_Payout_Cash_AC_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 153)]
        public float Customer_Payout_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 154)]
        public string Customer_Payout_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 155)]
        public string Customer_Credit_Cash_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 156)]
        public string Customer_Credit_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 157)]
        public string Customer_Credit_Cash_AC_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 158)]
        public float Customer_Credit_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 159)]
        public string Customer_Credit_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 160)]
        public string Customer_Residual_Cash_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 161)]
        public string Customer_Residual_Cash_AC_Number
        {
            get;
            set;
        }
        /// <summary>
        /// Within the residual-cash group, the amount is a string while the payout and credit
        /// amounts beside it are floats.
        /// </summary>
        [DataMember(Order = 162)]
        public string Customer_Residual_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 163)]
        public string Customer_Residual_Cash_AC_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 164)]
        public string Customer_Residual_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 165)]
        public DateTime Collateralised_At
        {
            get;
            set;
        }
        [DataMember(Order = 166)]
        public string Collateralised_By
        {
            get;
            set;
        }
        /// <summary>
        /// Orders 164, 165 and 166 are each used twice, and ordinal name comparison settles every
        /// tie. The resulting wire sequence is Customer_Residual_Cash_AC_Remark, ND_Entity_ID,
        /// Collateralised_At, Parent_Deal_ID, Collateralised_By ('o' sorts before 'u'), then
        /// Customer_Credit_Cash_AC_Tenor. This differs from the declaration order.
        /// </summary>
        [DataMember(Order = 164)]
        public long ND_Entity_ID
        {
            get;
            set;
        }
        [DataMember(Order = 165)]
        public string Parent_Deal_ID
        {
            get;
            set;
        }
        [DataMember(Order = 166)]
        public string Customer_Credit_Cash_AC_Tenor
        {
            get;
            set;
        }
        [DataMember(Order = 167)]
        public string Primary_Debit_Uplift_Instruction
        {
            get;
            set;
        }
        [DataMember(Order = 168)]
        public string Secondary_Debit_Uplift_Instruction
        {
            get;
            set;
        }
        [DataMember(Order = 169)]
        public float Prematurity_Amt
        {
            get;
            set;
        }
        /// <summary>
        /// This string sits alongside the bool Principal_Exchange at Order 205. Nothing keeps the
        /// two in step, so they can disagree.
        /// </summary>
        [DataMember(Order = 170)]
        public string Principal_Exchange_YN
        {
            get;
            set;
        }
        [DataMember(Order = 171)]
        public string Sub_Entity_Code
        {
            get;
            set;
        }
        [DataMember(Order = 172)]
        public string AutoExport_CRB_YN
        {
            get;
            set;
        }
        /// <summary>
        /// The NDL_ members mirror the customer cash-account groups, but every one of them is a
        /// string, amounts included. None is copied from or to its plain counterpart by this class.
        /// </summary>
        [DataMember(Order = 173)]
        public string NDL_Customer_Credit_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 174)]
        public string NDL_Customer_Residual_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 175)]
        public string NDL_Collateralised_By
        {
            get;
            set;
        }
        [DataMember(Order = 176)]
        public string NDL_Customer_Sec_Cash_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 177)]
        public string NDL_Customer_Sec_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 178)]
        public string NDL_Customer_Sec_Cash_AC_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 179)]
        public string NDL_Customer_Sec_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 180)]
        public string NDL_Customer_Sec_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 181)]
        public string NDL_Customer_Payout_Cash_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 182)]
        public string NDL_Customer_Payout_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 183)]
        public string NDL_Customer_Payout_Cash_AC_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 184)]
        public string NDL_Customer_Payout_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 185)]
        public string NDL_Customer_Payout_Cash_AC_Remark
        {
            get;
            set;
        }
        [DataMember(Order = 186)]
        public string NDL_Customer_Credit_Cash_AC_Type
        {
            get;
            set;
        }

        [DataMember(Order = 187)]
        public string NDL_Customer_Credit_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 188)]
        public string NDL_Customer_Credit_Cash_AC_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 189)]
        public string NDL_Customer_Credit_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 190)]
        public string NDL_Customer_Residual_Cash_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 191)]
        public string NDL_Customer_Residual_Cash_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 192)]
        public string NDL_Customer_Residual_Cash_AC_Ccy
        {
            get;
            set;
        }
        /// <summary>
        /// The _PC and _AMT members are independent floats. Setting PREM_PAYABLE_PC leaves
        /// PREM_PAYABLE_AMT unchanged, and the same holds for the receivable and interest pairs.
        /// </summary>
        [DataMember(Order = 193)]
        public float PREM_PAYABLE_PC
        {
            get;
            set;
        }
        [DataMember(Order = 194)]
        public float PREM_PAYABLE_AMT
        {
            get;
            set;
        }
        [DataMember(Order = 195)]
        public float PREM_RECEIVABLE_PC
        {
            get;
            set;
        }
        [DataMember(Order = 196)]
        public float PREM_RECEIVABLE_AMT
        {
            get;
            set;
        }
        [DataMember(Order = 197)]
        public float ORD_INTEREST_PC_PA
        {
            get;
            set;
        }
        [DataMember(Order = 198)]
        public float ORD_INTEREST_AMT
        {
            get;
            set;
        }
        [DataMember(Order = 199)]
        public float DEPO_INTEREST_PC_PA
        {
            get;
            set;
        }
        [DataMember(Order = 200)]
        public float AMT_VOLATILITY_PC
        {
            get;
            set;
        }
        [DataMember(Order = 201)]
        public float STRIKE_VOLATILITY_PC
        {
            get;
            set;
        }
        [DataMember(Order = 202)]
        public float AMT_VOLATILITY2_PC
        {
            get;
            set;
        }
        /// <summary>
        /// DEPO_DAYS is a long while Tenor_Days is an int. Copying this value into an int needs an
        /// explicit cast, which can overflow beyond 2,147,483,647.
        /// </summary>
        [DataMember(Order = 203)]
        public long DEPO_DAYS
        {
            get;
            set;
        }
        [DataMember(Order = 204)]
        public string PAYMENT_APPROVED_YN
        {
            get;
            set;
        }
        [DataMember(Order = 205)]
        public bool Principal_Exchange
        {
            get;
            set;
        }
        /// <summary>
        /// USD_Equivalent_Amt and USD_Equivalent (Order 220) are separate members. Updating one
        /// does not touch the other.
        /// </summary>
        [DataMember(Order = 206)]
        public float USD_Equivalent_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 207)]
        public float Note_Unverified_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 208)]
        public string Note_Cash_Verified_YN
        {
            get;
            set;
        }
        [DataMember(Order = 209)]
        public DateTime Last_Updated_At
        {
            get;
            set;
        }
        [DataMember(Order = 210)]
        public string Pledge_Remarks
        {
            get;
            set;
        }
        [DataMember(Order = 211)]
        public string MTM_Asset
        {
            get;
            set;
        }
        /// <summary>
        /// MTM_Value is a float, whereas the Daily_EXTERNAL_MTM members below are strings, so
        /// moving a value between them needs formatting or parsing.
        /// </summary>
        [DataMember(Order = 212)]
        public float MTM_Value
        {
            get;
            set;
        }
        [DataMember(Order = 213)]
        public string MTM_Status
        {
            get;
            set;
        }
        /// <summary>
        /// A string deletion flag does not clear or freeze any other member. A record marked this
        /// way still serializes every field, including Deleted_By and Deleted_At.
        /// </summary>
        [DataMember(Order = 214)]
        public string Deleted_YN_Flag
        {
            get;
            set;
        }
        /// <summary>
        /// Link_No is a long, while Deal_Link_No and Unwind_Link_No are strings. Comparing them
        /// requires converting one side.
        /// </summary>
        [DataMember(Order = 215)]
        public long Link_No
        {
            get;
            set;
        }
        [DataMember(Order = 216)]
        public string BS_Direction
        {
            get;
            set;
        }
        [DataMember(Order = 217)]
        public float Interest_Amoun
        {
            get;
            set;
        }
        [DataMember(Order = 218)]
        public float Base_Equivalent_Margin
        {
            get;
            set;
        }
        [DataMember(Order = 219)]
        public float Base_Equivalent_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 220)]
        public float USD_Equivalent
        {
            get;
            set;
        }
        [DataMember(Order = 221)]
        public float USD_Margin
        {
            get;
            set;
        }
        [DataMember(Order = 222)]
        public string Option_cut
        {
            get;
            set;
        }
        [DataMember(Order = 223)]
        public string Note_Issuer_Type
        {
            get;
            set;
        }
        [DataMember(Order = 224)]
        public long ND_PC_Product_ID
        {
            get;
            set;
        }
        [DataMember(Order = 225)]
        public string Referral_Branch
        {
            get;
            set;
        }
        [DataMember(Order = 226)]
        public string Referral_RM
        {
            get;
            set;
        }
        [DataMember(Order = 227)]
        public float ND_Referral_RM_Margin
        {
            get;
            set;
        }
        [DataMember(Order = 228)]
        public float ND_Referral_RM_Margin_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 229)]
        public float ND_Main_RM_Margin
        {
            get;
            set;
        }
        [DataMember(Order = 230)]
        public float ND_Main_RM_Margin_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 231)]
        public float ND_Referral_RM_Margin_Amt_Base_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 232)]
        public float ND_Main_RM_Margin_Amt_Base_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 233)]
        public string ND_Referral_Branch
        {
            get;
            set;
        }
        [DataMember(Order = 234)]
        public long ND_Referral_Branch_ID
        {
            get;
            set;
        }
        [DataMember(Order = 235)]
        public long ND_Referral_Branch_Entity_ID
        {
            get;
            set;
        }
        [DataMember(Order = 236)]
        public long ND_Fixing_Source
        {
            get;
            set;
        }
        [DataMember(Order = 237)]
        public string ND_NORM_Reference_No
        {
            get;
            set;
        }
        [DataMember(Order = 238)]
        public bool ND_IF
        {
            get;
            set;
        }
        [DataMember(Order = 239)]
        public string ND_PAIR
        {
            get;
            set;
        }
        /// <summary>
        /// As a float, this rate keeps about seven significant digits, so any product or quotient
        /// built from it inherits that precision.
        /// </summary>
        [DataMember(Order = 240)]
        public float ND_FXRate
        {
            get;
            set;
        }
        [DataMember(Order = 241)]
        public string Fill_Reference_No
        {
            get;
            set;
        }
        [DataMember(Order = 242)]
        public string Customer_FD_AC_Type
        {
            get;
            set;
        }
        [DataMember(Order = 243)]
        public string Customer_FD_AC_Sub_Type
        {
            get;
            set;
        }
        [DataMember(Order = 244)]
        public string Customer_FD_AC_Name
        {
            get;
            set;
        }
        [DataMember(Order = 245)]
        public string Customer_FD_AC_Number
        {
            get;
            set;
        }
        [DataMember(Order = 246)]
        public string Customer_FD_AC_Ccy
        {
            get;
            set;
        }
        /// <summary>
        /// The fixed-deposit amount is text, unlike the float cash amounts, and no numeric check is
        /// made.
        /// </summary>
        [DataMember(Order = 247)]
        public string Customer_FD_AC_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 248)]
        public string Customer_FD_AC_FI_Bank
        {
            get;
            set;
        }
        [DataMember(Order = 249)]
        public DateTime Customer_FD_Posted_At
        {
            get;
            set;
        }
        [DataMember(Order = 250)]
        public string Customer_FD_NO
        {
            get;
            set;
        }
        /// <summary>
        /// tax_Amount and Proceed_After_tax are stored values. This class never subtracts one from
        /// anything to produce the other.
        /// </summary>
        [DataMember(Order = 251)]
        public float tax_Amount
        {
            get;
            set;
        }
        [DataMember(Order = 252)]
        public float Proceed_After_tax
        {
            get;
            set;
        }
        [DataMember(Order = 253)]
        public float ND_Accrued_Int
        {
            get;
            set;
        }
        [DataMember(Order = 254)]
        public string C_Best_AccNo
        {
            get;
            set;
        }
        [DataMember(Order = 255)]
        public string Verified_YN
        {
            get;
            set;
        }
        [DataMember(Order = 256)]
        public string HoldAmt_YN
        {
            get;
            set;
        }
        [DataMember(Order = 257)]
        public string Confirm_verify_YN
        {
            get;
            set;
        }
        [DataMember(Order = 258)]
        public string Deal_Customer_Type
        {
            get;
            set;
        }
        [DataMember(Order = 259)]
        public string Hedging_Type
        {
            get;
            set;
        }
        [DataMember(Order = 260)]
        public string Deal_Type
        {
            get;
            set;
        }
        [DataMember(Order = 261)]
        public float Fee1_Amt
        {
            get;
            set;
        }
        /// <summary>
        /// Initial_Notional and Current_Notional are not linked. A new instance holds 0 in both
        /// until a caller sets them.
        /// </summary>
        [DataMember(Order = 262)]
        public float Initial_Notional
        {
            get;
            set;
        }
        [DataMember(Order = 263)]
        public float Current_Notional
        {
            get;
            set;
        }
        [DataMember(Order = 264)]
        public string Fee1_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 265)]
        public float Initial_MR_Pct
        {
            get;
            set;
        }
        [DataMember(Order = 266)]
        public float Initial_MR
        {
            get;
            set;
        }
        [DataMember(Order = 267)]
        public string Solicited_YN
        {
            get;
            set;
        }
        [DataMember(Order = 268)]
        public float Total_Prem
        {
            get;
            set;
        }
        [DataMember(Order = 269)]
        public long SubTemplate_ID
        {
            get;
            set;
        }
        [DataMember(Order = 270)]
        public string PB_Entity
        {
            get;
            set;
        }
        [DataMember(Order = 271)]
        public float CVA_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 272)]
        public float PLE_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 273)]
        public float IFFT_Amt
        {
            get;
            set;
        }
        [DataMember(Order = 274)]
        public float RDR_Amt
        {
            get;
            set;
        }
        /// <summary>
        /// The audit members are filled by callers only. Nothing here stamps AuditTimestamp when
        /// the object is created or serialized.
        /// </summary>
        [DataMember(Order = 275)]
        public string AuditType
        {
            get; set;
        }
        [DataMember(Order = 276)]
        public DateTime AuditTimestamp
        {
            get;
            set;
        }
        [DataMember(Order = 277)]
        public string AuditorInteractionType
        {
            get;
            set;
        }
        /// <summary>
        /// STP and Recommended default to false. An older payload without these elements therefore
        /// reads both as false.
        /// </summary>
        [DataMember(Order = 278)]
        public bool STP
        {
            get;
            set;
        }
        [DataMember(Order = 279)]
        public bool Recommended
        {
            get;
            set;
        }
        [DataMember(Order = 280)]
        public string RateSource
        {
            get;
            set;
        }
        [DataMember(Order = 281)]
        public DateTime ExecutionDateTime
        {
            get;
            set;
        }
        [DataMember(Order = 282)]
        public string region
        {
            get;
            set;
        }

        /// <summary>
        /// The two notionals pair with Ccy1 and ccy2 only by name. No conversion between them is
        /// done here.
        /// </summary>
        [DataMember(Order = 283)]
        public float Ccy1_Notional
        {
            get;
            set;
        }
        [DataMember(Order = 284)]
        public float Ccy2_Notional
        {
            get;
            set;
        }
        [DataMember(Order = 285)]
        public string Ccy1
        {
            get;
            set;
        }
        /// <summary>
        /// Element names match case-sensitively, so a payload element named Ccy2 will not bind to
        /// this lowercase ccy2.
        /// </summary>
        [DataMember(Order =286)]
        public string ccy2
        {
            get;
            set;
        }

        /// <summary>
        /// Despite holding a valuation, this member and Daily_PREVIOUS_EXTERNAL_MT are strings. The
        /// UPDATED_BY and UPDATED_AT stamps are not set when it changes.
        /// </summary>
        [DataMember(Order = 287)]
        public string Daily_EXTERNAL_MTM
        {
            get;
            set;
        }
        [DataMember(Order = 288)]
        public string Daily_EXTERNAL_MTM_UPDATED_BY
        {
            get;
            set;
        }
        [DataMember(Order = 289)]
        public DateTime Daily_EXTERNAL_MTM_UPDATED_AT
        {
            get;
            set;
        }
        [DataMember(Order = 290)]
        public string Daily_PREVIOUS_EXTERNAL_MT
        {
            get;
            set;
        }
        [DataMember(Order = 291)]
        public string Daily_Previous_External_MTM_Ccy
        {
            get;
            set;
        }
        [DataMember(Order = 292)]
        public string Daily_External_Mtm_Ccy
        {
            get;
            set;
        }
        /// <summary>
        /// Nothing in this class generates the id. A new instance holds 0 until it is assigned or
        /// deserialized.
        /// </summary>
        [DataMember(Order = 293)]
        public long AUTO_INC_ID
        {
            get;
            set;
        }
        [DataMember(Order = 294)]
        public string Deal_Amend_YN
        {
            get;
            set;
        }
        /// <summary>
        /// reversal_code and reversal_code_Id are independent. Setting the string does not fill the
        /// id.
        /// </summary>
        [DataMember(Order = 295)]
        public string reversal_code
        {
            get;
            set;
        }
        [DataMember(Order = 296)]
        public long reversal_code_Id
        {
            get;
            set;
        }
        /// <summary>
        /// The indicative and minimum members hold text, so numeric comparison or arithmetic on
        /// them requires parsing first.
        /// </summary>
        [DataMember(Order = 297)]
        public string Indicative_Coupon_Rate
        {
            get;
            set;
        }
        [DataMember(Order = 298)]
        public string Indicative_Yield
        {
            get;
            set;
        }
        [DataMember(Order = 299)]
        public string Indicative_Price
        {
            get;
            set;
        }
        [DataMember(Order = 300)]
        public string minimum_Coupon
        {
            get;
            set;
        }
        [DataMember(Order = 301)]
        public string minimumyield
        {
            get;
            set;
        }
        [DataMember(Order = 302)]
        public string MaximumPrice
        {
            get;
            set;
        }
        /// <summary>
        /// This member shares Order 302 with MaximumPrice. Ordinal comparison puts IPO_Order_Type
        /// ('I', 73) ahead of MaximumPrice ('M', 77), so it is written first even though it is
        /// declared second.
        /// </summary>
        [DataMember(Order = 302)]
        public string IPO_Order_Type
        {
            get;
            set;
        }
        [DataMember(Order = 303)]
        public DateTime After_Trade_Date
        {
            get;
            set;
        }
        [DataMember(Order = 304)]
        public DateTime Before_Value_Date
        {
            get;
            set;
        }
        [DataMember(Order = 305)]
        public string Product_name_Cpty
        {
            get;
            set;
        }
        [DataMember(Order = 306)]
        public bool Client_Order_YN
        {
            get;
            set;
        }
        /// <summary>
        /// The element name is Cancelled_at with a lowercase 'at', and binding is case-sensitive. A
        /// payload must use this exact form.
        /// </summary>
        [DataMember(Order = 307)]
        public DateTime Cancelled_at
        {
            get;
            set;
        }
        [DataMember(Order = 308)]
        public string Cancelled_by
        {
            get;
            set;
        }
        /// <summary>
        /// Order 309 is the highest value, so this member is written last. A new member needs an
        /// Order above 309 to be appended; a lower value inserts it mid-sequence and shifts every
        /// later element for order-sensitive readers.
        /// </summary>
        [DataMember(Order = 309)]
        public string Nd_PSMS_Recon_YN
        {
            get;
            set;
        }
    }
}
