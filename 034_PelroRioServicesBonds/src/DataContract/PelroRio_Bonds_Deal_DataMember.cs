/*
 * Defines the serialisable shape of one bond deal record as a flat set of public fields, each
 * marked for the data-contract serializer and none carrying logic, so the code that fills an
 * instance decides every value. The only field types are string, double, long, char and DateTime,
 * so each member is either a reference that may be null or a value type that always holds a value.
 * No member sets Name or Order, so each field's wire name is its exact C# name and the wire order
 * is ordinal alphabetical, not the order written here. Renaming, retyping or removing a field
 * therefore changes the contract every peer exchanging this record sees.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    /// <summary>
    /// With no arguments the contract name is the class name and the contract namespace is built
    /// from the CLR namespace, so moving or renaming the class changes what peers must send. The
    /// class does not implement IExtensibleDataObject, so incoming elements that match no field
    /// here are dropped and are not written back on a later serialisation.
    /// </summary>
    [DataContractAttribute()]
    internal class PelroRio_Bonds_Deal_DataMember
    {

        /// <summary>
        /// Every member uses the parameterless attribute: IsRequired is false and EmitDefaultValue
        /// is true. Each field is therefore written even when it holds null, 0 or
        /// DateTime.MinValue. On read, a missing element leaves the field at its type default
        /// rather than failing, because the serializer creates the object without running a
        /// constructor.
        /// </summary>
        [DataMemberAttribute()]
        public string Note_Deal_Id;

        [DataMemberAttribute()]
        public string Note_Ref;

        /// <summary>
        /// Identifiers typed as long cannot be null, so a record without one carries 0 on the wire,
        /// and a reader cannot tell an absent id from an id of 0.
        /// </summary>
        [DataMemberAttribute()]
        public long Note_Master_Id;

        [DataMemberAttribute()]
        public string Note_Product_Name;

        [DataMemberAttribute()]
        public string CO_Id;

        [DataMemberAttribute()]
        public string Parent_RO_Id;

        [DataMemberAttribute()]
        public string Parent_PO_Id;

        /// <summary>
        /// Prices, amounts and percentages typed as double are binary floating point, so a value
        /// such as 0.1 is held only approximately. Two values that print the same can still compare
        /// unequal, and NaN and infinities are legal values that serialize as such.
        /// </summary>
        [DataMemberAttribute()]
        public double Spot_Price;

        [DataMemberAttribute()]
        public double Strike_Price;

        [DataMemberAttribute()]
        public double Strike_Price_PC;

        [DataMemberAttribute()]
        public string Tenor_Code;

        /// <summary>
        /// Day counts and the year basis are plain longs stored as sent; nothing in this class
        /// derives one from another or checks that they are positive.
        /// </summary>
        [DataMemberAttribute()]
        public long Tenor_Days;

        [DataMemberAttribute()]
        public long Year_Basis;

        [DataMemberAttribute()]
        public double No_Of_Shares;

        [DataMemberAttribute()]
        public double Nominal_Amt;

        [DataMemberAttribute()]
        public double Soft_Margin;

        [DataMemberAttribute()]
        public double Customer_Price;

        [DataMemberAttribute()]
        public double Dealer_Price;

        [DataMemberAttribute()]
        public double Settlement_Amt;

        [DataMemberAttribute()]
        public double Redemption_Amt;

        [DataMemberAttribute()]
        public double Dealer_Yield_PA;

        [DataMemberAttribute()]
        public double Customer_Yield_PA;

        [DataMemberAttribute()]
        public double Profit_Spread_PA;

        [DataMemberAttribute()]
        public double Note_Ccy_Profit;

        [DataMemberAttribute()]
        public double Base_Ccy_Profit;

        [DataMemberAttribute()]
        public double Accrued_Int_Amt;

        [DataMemberAttribute()]
        public long Accrued_Int_Days;

        [DataMemberAttribute()]
        public string Asset_Code;

        [DataMemberAttribute()]
        public string Asset_Long_Name;

        [DataMemberAttribute()]
        public string Exchange;

        [DataMemberAttribute()]
        public string Guarantor;

        [DataMemberAttribute()]
        public string Note_Issuer;

        [DataMemberAttribute()]
        public string Note_Ccy;

        [DataMemberAttribute()]
        public string Internal_Counterparty;

        [DataMemberAttribute()]
        public double Published_Spot;

        /// <summary>
        /// DateTime members have no nullable form, so an unset date travels as DateTime.MinValue.
        /// Each value is written according to its Kind: a Utc value gets a Z suffix, a Local one
        /// gets its offset and an Unspecified one gets no offset. The same instant can therefore
        /// arrive differently depending on how the sender built it.
        /// </summary>
        [DataMemberAttribute()]
        public System.DateTime Published_DateTime;

        [DataMemberAttribute()]
        public System.DateTime Trade_Date;

        [DataMemberAttribute()]
        public System.DateTime Settlement_Date;

        [DataMemberAttribute()]
        public System.DateTime Start_Date;

        [DataMemberAttribute()]
        public System.DateTime Fixing_Date;

        [DataMemberAttribute()]
        public System.DateTime Maturity_Date;

        [DataMemberAttribute()]
        public string Dealer_Name;

        /// <summary>
        /// Customer_Id is a long, while most other identifiers in this record are strings, so the
        /// two kinds of id cannot be copied into each other without a conversion.
        /// </summary>
        [DataMemberAttribute()]
        public long Customer_Id;

        [DataMemberAttribute()]
        public string Customer_Name;

        [DataMemberAttribute()]
        public string RM_Name;

        [DataMemberAttribute()]
        public string Book_Name;

        [DataMemberAttribute()]
        public string Note_Type;

        [DataMemberAttribute()]
        public string Sent_To;

        [DataMemberAttribute()]
        public System.DateTime Sent_At;

        [DataMemberAttribute()]
        public System.DateTime Received_At;

        [DataMemberAttribute()]
        public string Filled_By;

        [DataMemberAttribute()]
        public System.DateTime Filled_At;

        [DataMemberAttribute()]
        public string Filled_Status;

        [DataMemberAttribute()]
        public string Created_By;

        [DataMemberAttribute()]
        public System.DateTime Created_At;

        [DataMemberAttribute()]
        public string Verified_By;

        [DataMemberAttribute()]
        public System.DateTime Verified_At;

        [DataMemberAttribute()]
        public string Completed_By;

        [DataMemberAttribute()]
        public System.DateTime Completed_At;

        [DataMemberAttribute()]
        public string Acknowledged_By;

        [DataMemberAttribute()]
        public System.DateTime Acknowledged_At;

        [DataMemberAttribute()]
        public string Remark;

        [DataMemberAttribute()]
        public string BO_Reconciled_By;

        [DataMemberAttribute()]
        public System.DateTime BO_Reconciled_At;

        /// <summary>
        /// The Misc fields are free strings whose content this class neither constrains nor
        /// describes. Their meaning lives entirely in the code that writes and reads them.
        /// </summary>
        [DataMemberAttribute()]
        public string Misc1;

        [DataMemberAttribute()]
        public string Misc2;

        [DataMemberAttribute()]
        public string Misc3;

        [DataMemberAttribute()]
        public string Misc4;

        [DataMemberAttribute()]
        public string Misc5;

        [DataMemberAttribute()]
        public string Customer_Cash_AC_Type;

        [DataMemberAttribute()]
        public string Customer_Cash_AC_Sub_Type;

        [DataMemberAttribute()]
        public string Customer_Cash_AC_Name;

        [DataMemberAttribute()]
        public string Customer_Cash_AC_Number;

        [DataMemberAttribute()]
        public string Customer_Cash_AC_Ccy;

        /// <summary>
        /// Unlike the double amounts earlier in the record, this account amount and its sibling
        /// account amounts are strings. No numeric check or rounding happens here, so any parsing,
        /// including which decimal separator is expected, falls to the consumer.
        /// </summary>
        [DataMemberAttribute()]
        public string Customer_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string Customer_Cash_AC_FI_Bank;

        /// <summary>
        /// Each account group pairs its string details with one posting timestamp. That timestamp
        /// still serializes as DateTime.MinValue when the group was never posted, so readers cannot
        /// test it for null.
        /// </summary>
        [DataMemberAttribute()]
        public System.DateTime Customer_Cash_Posted_At;

        [DataMemberAttribute()]
        public string Customer_Sec_AC_Type;

        [DataMemberAttribute()]
        public string Customer_Sec_AC_Sub_Type;

        [DataMemberAttribute()]
        public string Customer_Sec_AC_Name;

        [DataMemberAttribute()]
        public string Customer_Sec_AC_Number;

        [DataMemberAttribute()]
        public string Customer_Sec_AC_Ccy;

        [DataMemberAttribute()]
        public string Customer_Sec_AC_Amount;

        [DataMemberAttribute()]
        public string Customer_Sec_AC_FI_Bank;

        [DataMemberAttribute()]
        public System.DateTime Customer_Sec_Posted_At;

        [DataMemberAttribute()]
        public string Bank_Cash_AC_Type;

        [DataMemberAttribute()]
        public string Bank_Cash_AC_Sub_Type;

        [DataMemberAttribute()]
        public string Bank_Cash_AC_Name;

        [DataMemberAttribute()]
        public string Bank_Cash_AC_Number;

        [DataMemberAttribute()]
        public string Bank_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public string Bank_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string Bank_Cash_AC_FI_Bank;

        [DataMemberAttribute()]
        public System.DateTime Bank_Cash_Posted_At;

        [DataMemberAttribute()]
        public string Bank_Sec_AC_Type;

        [DataMemberAttribute()]
        public string Bank_Sec_AC_Sub_Type;

        [DataMemberAttribute()]
        public string Bank_Sec_AC_Name;

        [DataMemberAttribute()]
        public string Bank_Sec_AC_Number;

        [DataMemberAttribute()]
        public string Bank_Sec_AC_Ccy;

        [DataMemberAttribute()]
        public string Bank_Sec_AC_Amount;

        [DataMemberAttribute()]
        public string Bank_Sec_AC_FI_Bank;

        [DataMemberAttribute()]
        public System.DateTime Bank_Sec_Posted_At;

        [DataMemberAttribute()]
        public string Customer_Remarks;

        [DataMemberAttribute()]
        public double Note_Delta;

        [DataMemberAttribute()]
        public string Notes_AC_No;

        /// <summary>
        /// This flag is a char, unlike most fields whose names end in YN, which are strings. It can
        /// never be null, an unset value is '\0' and it holds exactly one character.
        /// </summary>
        [DataMemberAttribute()]
        public char Active_YNFlag;

        [DataMemberAttribute()]
        public string TSM_Employee_Name;

        [DataMemberAttribute()]
        public string TSM_Employee_ID;

        [DataMemberAttribute()]
        public double Unwind_Cost;

        [DataMemberAttribute()]
        public double Unwind_Amount;

        [DataMemberAttribute()]
        public string Deletion_Reason;

        [DataMemberAttribute()]
        public double Unwind_Bank_PL;

        [DataMemberAttribute()]
        public string Unwind_Link_No;

        [DataMemberAttribute()]
        public string Deal_Link_No;

        [DataMemberAttribute()]
        public string Deletion_Remark;

        [DataMemberAttribute()]
        public string Deleted_By;

        [DataMemberAttribute()]
        public System.DateTime Deleted_At;

        [DataMemberAttribute()]
        public string Amended_By;

        [DataMemberAttribute()]
        public System.DateTime Amended_At;

        [DataMemberAttribute()]
        public string RM_ID;

        /// <summary>
        /// This flag has the same char form as Active_YNFlag. Moving a value between it and the
        /// string-typed YN fields needs an explicit conversion, since a char and a one-letter
        /// string are different types.
        /// </summary>
        [DataMemberAttribute()]
        public char Tranche_YN_Flag;

        /// <summary>
        /// The wire name keeps the capitalisation "AT" exactly. Data-contract names match
        /// case-sensitively, so an element named Rollover_At would not fill this field.
        /// </summary>
        [DataMemberAttribute()]
        public System.DateTime Rollover_AT;

        [DataMemberAttribute()]
        public string Deal_Closed_By;

        [DataMemberAttribute()]
        public string Misc6;

        [DataMemberAttribute()]
        public string Collateralised_YN;

        [DataMemberAttribute()]
        public string Prematured_YN_Flag;

        [DataMemberAttribute()]
        public System.DateTime Prematurity_Date;

        [DataMemberAttribute()]
        public string Prematured_By;

        [DataMemberAttribute()]
        public System.DateTime Prematured_At;

        /// <summary>
        /// There is no Misc7 to Misc10, and ordinal ordering interleaves these names with Misc1 to
        /// Misc6. For example, the wire order runs Misc1, Misc11, Misc12 … Misc19, Misc2, Misc20,
        /// Misc3, because each name is compared character by character.
        /// </summary>
        [DataMemberAttribute()]
        public string Misc11;

        [DataMemberAttribute()]
        public string Misc12;

        [DataMemberAttribute()]
        public string Misc13;

        [DataMemberAttribute()]
        public string Misc14;

        [DataMemberAttribute()]
        public string Misc15;

        [DataMemberAttribute()]
        public string Misc16;

        [DataMemberAttribute()]
        public string Misc17;

        [DataMemberAttribute()]
        public string Misc18;

        [DataMemberAttribute()]
        public string Misc19;

        [DataMemberAttribute()]
        public string Misc20;

        [DataMemberAttribute()]
        public string Matured_YN_Flag;

        [DataMemberAttribute()]
        public string Matured_By;

        [DataMemberAttribute()]
        public System.DateTime Matured_At;

        [DataMemberAttribute()]
        public string Customer_Cash_AC_Remark;

        /// <summary>
        /// This group is separate from the Customer_Sec_AC_* fields above despite the similar
        /// prefix. The two have distinct wire names, and nothing here keeps their values
        /// consistent.
        /// </summary>
        [DataMemberAttribute()]
        public string Customer_Sec_Cash_AC_Type;

        [DataMemberAttribute()]
        public string Customer_Sec_Cash_AC_Number;

        [DataMemberAttribute()]
        public string Customer_Sec_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public string Customer_Sec_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string Customer_Sec_Cash_AC_Remark;

        [DataMemberAttribute()]
        public string Customer_Payout_Cash_AC_Type;

        [DataMemberAttribute()]
        public string Customer_Payout_Cash_AC_Number;

        [DataMemberAttribute()]
        public string Customer_Payout_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public string Customer_Payout_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string Customer_Payout_Cash_AC_Remark;

        [DataMemberAttribute()]
        public string Customer_Credit_Cash_AC_Type;

        [DataMemberAttribute()]
        public string Customer_Credit_Cash_AC_Number;

        [DataMemberAttribute()]
        public string Customer_Credit_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public string Customer_Credit_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string Customer_Credit_Cash_AC_Remark;

        [DataMemberAttribute()]
        public string Customer_Residual_Cash_AC_Type;

        [DataMemberAttribute()]
        public string Customer_Residual_Cash_AC_Number;

        /// <summary>
        /// Here Amount is declared before Ccy, unlike the neighbouring groups. This has no effect
        /// on the wire, where elements follow alphabetical order regardless of declaration order.
        /// </summary>
        [DataMemberAttribute()]
        public string Customer_Residual_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string Customer_Residual_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public string Customer_Residual_Cash_AC_Remark;

        [DataMemberAttribute()]
        public System.DateTime Collateralised_At;

        [DataMemberAttribute()]
        public string Collateralised_By;

        [DataMemberAttribute()]
        public long ND_Entity_ID;

        [DataMemberAttribute()]
        public string Parent_Deal_ID;

        [DataMemberAttribute()]
        public string Customer_Credit_Cash_AC_Tenor;

        [DataMemberAttribute()]
        public string Primary_Debit_Uplift_Instruction;

        [DataMemberAttribute()]
        public string Secondary_Debit_Uplift_Instruction;

        [DataMemberAttribute()]
        public double Prematurity_Amt;

        /// <summary>
        /// Principal_Exchange_YN and the later Principal_Exchange are two independent string
        /// members. A record can carry different values in each, since this class does not link
        /// them.
        /// </summary>
        [DataMemberAttribute()]
        public string Principal_Exchange_YN;

        [DataMemberAttribute()]
        public string Sub_Entity_Code;

        [DataMemberAttribute()]
        public string AutoExport_CRB_YN;

        [DataMemberAttribute()]
        public string Pledge_Remarks;

        [DataMemberAttribute()]
        public string USD_Equivalent_Amt;

        [DataMemberAttribute()]
        public string USD_Equivalent;

        [DataMemberAttribute()]
        public string PaymentType;

        [DataMemberAttribute()]
        public string Product_Risk_profile;

        [DataMemberAttribute()]
        public string Customer_Risk_profile;

        [DataMemberAttribute()]
        public string Suspend_YN;

        [DataMemberAttribute()]
        public string Suspend_Reason;

        [DataMemberAttribute()]
        public string Suspend_Release_Remark;

        [DataMemberAttribute()]
        public System.DateTime Suspend_At;

        [DataMemberAttribute()]
        public string Suspend_By;

        [DataMemberAttribute()]
        public string Release_Remark;

        [DataMemberAttribute()]
        public System.DateTime Release_At;

        [DataMemberAttribute()]
        public string Release_By;

        [DataMemberAttribute()]
        public string Allow_Coupon_Payment_YN;

        [DataMemberAttribute()]
        public System.DateTime Aggregated_At;

        [DataMemberAttribute()]
        public string UseForPayment;

        [DataMemberAttribute()]
        public string ND_New_Agg_Type;

        /// <summary>
        /// A name starting with a lower-case letter sorts after every name starting with an
        /// upper-case letter in ordinal order. This element therefore follows Verified_YN and is
        /// the first of the lower-case names: before_value_Date, ccy1, ccy2, minimum_Coupon,
        /// minimumyield, region, reversal_code, reversal_code_Id, tax_Amount.
        /// </summary>
        [DataMemberAttribute()]
        public System.DateTime before_value_Date;

        [DataMemberAttribute()]
        public string Agg_Mirror;

        /// <summary>
        /// AGG_Deal_Type is the first element written. Its upper-case second letter sorts below the
        /// lower-case second letters of names like Accrued_Int_Amt or Agg_Mirror, and "G" is the
        /// lowest such letter among the names starting with A.
        /// </summary>
        [DataMemberAttribute()]
        public string AGG_Deal_Type;

        [DataMemberAttribute()]
        public string IPO_Order_Type;

        [DataMemberAttribute()]
        public string NDL_Customer_Credit_Cash_AC_Remark;

        [DataMemberAttribute()]
        public string NDL_Customer_Residual_Cash_AC_Remark;

        [DataMemberAttribute()]
        public string NDL_Collateralised_By;

        [DataMemberAttribute()]
        public string NDL_Customer_Sec_Cash_AC_Type;

        [DataMemberAttribute()]
        public string NDL_Customer_Sec_Cash_AC_Number;

        [DataMemberAttribute()]
        public string NDL_Customer_Sec_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public string NDL_Customer_Sec_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string NDL_Customer_Sec_Cash_AC_Remark;

        [DataMemberAttribute()]
        public string NDL_Customer_Payout_Cash_AC_Type;

        [DataMemberAttribute()]
        public string NDL_Customer_Payout_Cash_AC_Number;

        [DataMemberAttribute()]
        public string NDL_Customer_Payout_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public string NDL_Customer_Payout_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string NDL_Customer_Payout_Cash_AC_Remark;

        [DataMemberAttribute()]
        public string NDL_Customer_Credit_Cash_AC_Type;

        [DataMemberAttribute()]
        public string NDL_Customer_Credit_Cash_AC_Number;

        [DataMemberAttribute()]
        public string NDL_Customer_Credit_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public string NDL_Customer_Credit_Cash_AC_Amount;

        [DataMemberAttribute()]
        public string NDL_Customer_Residual_Cash_AC_Number;

        [DataMemberAttribute()]
        public string NDL_Customer_Residual_Cash_AC_Amount;

        [DataMemberAttribute()]
        public double ORD_INTEREST_PC_PA;

        [DataMemberAttribute()]
        public double ORD_INTEREST_AMT;

        [DataMemberAttribute()]
        public double DEPO_INTEREST_PC_PA;

        [DataMemberAttribute()]
        public double AMT_VOLATILITY_PC;

        [DataMemberAttribute()]
        public double STRIKE_VOLATILITY_PC;

        /// <summary>
        /// In ordinal order the character "2" sorts below "_", so AMT_VOLATILITY2_PC is written
        /// before AMT_VOLATILITY_PC even though it is declared after it.
        /// </summary>
        [DataMemberAttribute()]
        public double AMT_VOLATILITY2_PC;

        [DataMemberAttribute()]
        public long DEPO_DAYS;

        [DataMemberAttribute()]
        public string PAYMENT_APPROVED_YN;

        [DataMemberAttribute()]
        public string Principal_Exchange;

        [DataMemberAttribute()]
        public double Note_Unverified_Amount;

        [DataMemberAttribute()]
        public string Note_Cash_Verified_YN;

        [DataMemberAttribute()]
        public System.DateTime Last_Updated_At;

        [DataMemberAttribute()]
        public string MTM_Asset;

        [DataMemberAttribute()]
        public double MTM_Value;

        [DataMemberAttribute()]
        public string MTM_Status;

        /// <summary>
        /// The deletion flag, Deleted_By, Deleted_At, Deletion_Reason and Deletion_Remark are
        /// independent fields. A record with the flag set but no timestamp, or the reverse, can
        /// still be built and serialized.
        /// </summary>
        [DataMemberAttribute()]
        public string Deleted_YN_Flag;

        /// <summary>
        /// Link_No is a long, while Unwind_Link_No and Deal_Link_No are strings. Comparing or
        /// copying between them requires a conversion, and an unset Link_No reads as 0 rather than
        /// null.
        /// </summary>
        [DataMemberAttribute()]
        public long Link_No;

        [DataMemberAttribute()]
        public double Interest_Amount;

        [DataMemberAttribute()]
        public double Base_Equivalent_Margin;

        [DataMemberAttribute()]
        public double Base_Equivalent_Amount;

        [DataMemberAttribute()]
        public double USD_Margin;

        [DataMemberAttribute()]
        public string Option_cut;

        [DataMemberAttribute()]
        public string Note_Issuer_Type;

        [DataMemberAttribute()]
        public long ND_PC_Product_ID;

        [DataMemberAttribute()]
        public string Referral_Branch;

        [DataMemberAttribute()]
        public double ND_Referral_RM_Margin_Amt_Base_Ccy;

        [DataMemberAttribute()]
        public double ND_Main_RM_Margin_Amt_Base_Ccy;

        [DataMemberAttribute()]
        public string ND_Referral_Branch;

        [DataMemberAttribute()]
        public double PREM_PAYABLE_PC;

        [DataMemberAttribute()]
        public double PREM_PAYABLE_AMT;

        [DataMemberAttribute()]
        public double PREM_RECEIVABLE_PC;

        [DataMemberAttribute()]
        public double PREM_RECEIVABLE_AMT;

        [DataMemberAttribute()]
        public string NDL_Customer_Residual_Cash_AC_Ccy;

        [DataMemberAttribute()]
        public long ND_Referral_Branch_ID;

        [DataMemberAttribute()]
        public long ND_Referral_Branch_Entity_ID;

        [DataMemberAttribute()]
        public long ND_Fixing_Source;

        /// <summary>
        /// This is another single char that defaults to '\0' when unset; like every field here, it
        /// is written even when it holds that default.
        /// </summary>
        [DataMemberAttribute()]
        public char ND_IF;

        [DataMemberAttribute()]
        public string ND_PAIR;

        [DataMemberAttribute()]
        public double ND_FXRate;

        [DataMemberAttribute()]
        public string Customer_FD_AC_Type;

        [DataMemberAttribute()]
        public string Customer_FD_AC_Sub_Type;

        [DataMemberAttribute()]
        public string Customer_FD_AC_Name;

        [DataMemberAttribute()]
        public string Customer_FD_AC_Number;

        [DataMemberAttribute()]
        public string Customer_FD_AC_Ccy;

        [DataMemberAttribute()]
        public string Customer_FD_AC_Amount;

        [DataMemberAttribute()]
        public string Customer_FD_AC_FI_Bank;

        [DataMemberAttribute()]
        public System.DateTime Customer_FD_Posted_At;

        [DataMemberAttribute()]
        public string Customer_FD_NO;

        /// <summary>
        /// Both tax values are stored as sent, and nothing in this class derives one from the
        /// other.
        /// </summary>
        [DataMemberAttribute()]
        public double tax_Amount;

        [DataMemberAttribute()]
        public double Proceed_After_tax;

        [DataMemberAttribute()]
        public string C_Best_AccNo;

        [DataMemberAttribute()]
        public string HoldAmt_YN;

        [DataMemberAttribute()]
        public string Confirm_verify_YN;

        [DataMemberAttribute()]
        public string Hedging_Type;

        [DataMemberAttribute()]
        public string Deal_Type;

        [DataMemberAttribute()]
        public double Fee1_Amt;

        [DataMemberAttribute()]
        public double Initial_Notional;

        [DataMemberAttribute()]
        public double Current_Notional;

        [DataMemberAttribute()]
        public string Fee1_Ccy;

        [DataMemberAttribute()]
        public double Initial_MR_Pct;

        [DataMemberAttribute()]
        public double Initial_MR;

        [DataMemberAttribute()]
        public string Solicited_YN;

        [DataMemberAttribute()]
        public double Total_Prem;

        [DataMemberAttribute()]
        public long SubTemplate_ID;

        [DataMemberAttribute()]
        public string PB_Entity;

        [DataMemberAttribute()]
        public double CVA_Amt;

        [DataMemberAttribute()]
        public double PLE_Amt;

        [DataMemberAttribute()]
        public double IFFT_Amt;

        [DataMemberAttribute()]
        public double RDR_Amt;

        [DataMemberAttribute()]
        public string AuditType;

        [DataMemberAttribute()]
        public System.DateTime AuditTimestamp;

        /// <summary>
        /// These two are longs rather than flag strings, and this class enforces no range on them,
        /// so any 64-bit value, including negatives, round-trips unchanged.
        /// </summary>
        [DataMemberAttribute()]
        public long STP;

        [DataMemberAttribute()]
        public long Recommended;

        [DataMemberAttribute()]
        public double ND_Accrued_Int;

        [DataMemberAttribute()]
        public string RateSource;

        [DataMemberAttribute()]
        public System.DateTime ExecutionDateTime;

        [DataMemberAttribute()]
        public string region;

        [DataMemberAttribute()]
        public double Ccy1_Notional;

        [DataMemberAttribute()]
        public double Ccy2_Notional;

        [DataMemberAttribute()]
        public string Verified_YN;

        [DataMemberAttribute()]
        public string Deal_Customer_Type;

        [DataMemberAttribute()]
        public string BS_Direction;

        /// <summary>
        /// reversal_code_Id and the later reversal_code are separate members of different types,
        /// long and string. On the wire reversal_code comes first because it is a prefix of the
        /// longer name, and both follow region.
        /// </summary>
        [DataMemberAttribute()]
        public long reversal_code_Id;

        [DataMemberAttribute()]
        public string Fill_Reference_No;

        [DataMemberAttribute()]
        public double ND_Main_RM_Margin;

        [DataMemberAttribute()]
        public string Referral_RM;

        [DataMemberAttribute()]
        public double ND_Referral_RM_Margin;

        [DataMemberAttribute()]
        public string ND_NORM_Reference_No;

        [DataMemberAttribute()]
        public double ND_Main_RM_Margin_Amt;

        [DataMemberAttribute()]
        public double ND_Referral_RM_Margin_Amt;

        /// <summary>
        /// These lower-case names, ccy1 and ccy2, sort after every upper-case name. They are
        /// written after before_value_Date and ahead of minimum_Coupon, far from Ccy1_Notional and
        /// Ccy2_Notional, which sort among the C names.
        /// </summary>
        [DataMemberAttribute()]
        public string ccy1;

        [DataMemberAttribute()]
        public string ccy2;

        [DataMemberAttribute()]
        public string AuditorInteractionType;

        /// <summary>
        /// Yield, price, coupon and the external values that follow are strings, although other
        /// yields and prices in this record are doubles. Any arithmetic on them starts with a parse
        /// that this class does not perform.
        /// </summary>
        [DataMemberAttribute()]
        public string Indicative_Yield;

        [DataMemberAttribute()]
        public string Indicative_Price;

        [DataMemberAttribute()]
        public string minimum_Coupon;

        [DataMemberAttribute()]
        public string minimumyield;

        [DataMemberAttribute()]
        public string MaximumPrice;

        /// <summary>
        /// Case decides the ordinal order within this group: "X" sorts below "x", so the wire order
        /// is Daily_EXTERNAL_MTM, Daily_EXTERNAL_MTM_UPDATED_AT, Daily_EXTERNAL_MTM_UPDATED_BY,
        /// Daily_External_Mtm_Ccy, Daily_PREVIOUS_EXTERNAL_MTM, then
        /// Daily_Previous_External_MTM_Ccy.
        /// </summary>
        [DataMemberAttribute()]
        public string Daily_EXTERNAL_MTM;

        [DataMemberAttribute()]
        public string Daily_EXTERNAL_MTM_UPDATED_BY;

        [DataMemberAttribute()]
        public System.DateTime Daily_EXTERNAL_MTM_UPDATED_AT;

        [DataMemberAttribute()]
        public string Daily_PREVIOUS_EXTERNAL_MTM;

        [DataMemberAttribute()]
        public string Daily_Previous_External_MTM_Ccy;

        [DataMemberAttribute()]
        public string Daily_External_Mtm_Ccy;

        /// <summary>
        /// AUTO_INC_ID sorts among the earliest elements, before Accrued_Int_Amt, because its
        /// upper-case "U" sorts below the lower-case "c". As a long, an unset value is written as
        /// 0.
        /// </summary>
        [DataMemberAttribute()]
        public long AUTO_INC_ID;

        [DataMemberAttribute()]
        public string Deal_Amend_YN;

        [DataMemberAttribute()]
        public string reversal_code;

        [DataMemberAttribute()]
        public string Indicative_Coupon_Rate;

        [DataMemberAttribute()]
        public string Lead_Generator_Name;

        /// <summary>
        /// Lead_Generator_Id is a string, unlike Customer_Id, so values such as leading zeros
        /// survive unchanged, and no numeric form is checked.
        /// </summary>
        [DataMemberAttribute()]
        public string Lead_Generator_Id;

        [DataMemberAttribute()]
        public string NORM_Customer_Tier;

        [DataMemberAttribute()]
        public string BookId;

        [DataMemberAttribute()]
        public string AI_Per_Bond;

        /// <summary>
        /// Although declared last, this member is not written last. Ordinal order places it before
        /// RM_ID and RM_Name, since "A" sorts below "I" and "N", and every lower-case name such as
        /// tax_Amount comes after all of them.
        /// </summary>
        [DataMemberAttribute()]
        public string RM_Addon_Info;
    }
}
