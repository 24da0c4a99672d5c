/*
 * Defines a single serializable record of one bond order, carried by a WCF-style data contract. It
 * holds identifiers, prices, amounts, parties, workflow timestamps and free-text slots as public
 * fields, with no methods, constructor or validation. Every field is a `[DataMember]` with default
 * settings, so all of them are optional on input and written on output even when left at their
 * default. Callers fill or read the fields directly. Nothing here keeps related fields consistent
 * with one another.
 */
namespace PelroRio.Services.Bonds.DataContract
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// With no Name or Namespace given, the contract name is the class name and the contract
    /// namespace is derived from the CLR namespace. Renaming the class or moving it to another
    /// namespace changes what serialized payloads must carry to be read back.
    /// </summary>
    [DataContract]
    internal class PelroRio_Bonds_Order_DataMember
    {
        /// <summary>
        /// Members are written in alphabetical order of their names because none sets Order, so the
        /// order of fields in this source has no effect on the wire. The field name itself is the
        /// element name, so renaming any field breaks compatibility with stored or exchanged
        /// payloads.
        /// </summary>
        [DataMember]
        public Int64 Note_Master_ID;
        [DataMember]
        public String Note_Product_Name;
        [DataMember]
        public String Parent_PO_ID;
        [DataMember]
        public String RO_Id;
        [DataMember]
        public Double Spot_Price;
        [DataMember]
        public Double Strike_Price;
        /// <summary>
        /// This field and Strike_Price are independent members. No code in this class derives one
        /// from the other or checks that they agree.
        /// </summary>
        [DataMember]
        public Double Strike_Price_Per;
        [DataMember]
        public String Tenor;
        /// <summary>
        /// YearBasis is carried as a 64-bit integer and stays 0 when it is not supplied. Any caller
        /// that divides by it must handle that zero itself.
        /// </summary>
        [DataMember]
        public Int64 YearBasis;
        [DataMember]
        public Double No_Of_Shares;
        [DataMember]
        public Double Nominal_Amount;
        [DataMember]
        public Double Issue_Price;
        [DataMember]
        public Double Dealer_Price;
        [DataMember]
        public Double Settlement_Amt;
        [DataMember]
        public Double Redemption_Amt;
        [DataMember]
        public Double Barrier;
        [DataMember]
        public Double Barrier1;
        [DataMember]
        public Double Barrier2;
        [DataMember]
        public Double Dealer_Cost_PA;
        [DataMember]
        public Double Profit_PA;
        [DataMember]
        public String Asset;
        [DataMember]
        public String Exchange;
        [DataMember]
        public String Guarantor;
        [DataMember]
        public String Note_Issuer;
        [DataMember]
        public String Currency;
        [DataMember]
        public String Internal_Counterparty;
        [DataMember]
        public Double Published_Spot;
        [DataMember]
        public Double Customer_Yield;
        /// <summary>
        /// Any DateTime field that is never set holds DateTime.MinValue. EmitDefaultValue defaults
        /// to true, so that value is still serialized. The serializer keeps the DateTime Kind, and
        /// no time-zone handling is done here.
        /// </summary>
        [DataMember]
        public DateTime Published_DateTime;
        [DataMember]
        public DateTime Trade_Date;
        [DataMember]
        public DateTime Start_Date;
        [DataMember]
        public DateTime Fixing_Date;
        [DataMember]
        public DateTime Maturity_Date;
        [DataMember]
        public String Dealer_Name;
        [DataMember]
        public String Customer_Name;
        [DataMember]
        public String RM_Name;
        [DataMember]
        public String Book_Name;
        [DataMember]
        public String Included_In_Position;
        [DataMember]
        public String Note_Type;
        [DataMember]
        public String Sent_To;
        /// <summary>
        /// Sent_At is typed String while the neighbouring Received_At is a DateTime. This member is
        /// therefore carried as text, with no parsing or format check in this class.
        /// </summary>
        [DataMember]
        public String Sent_At;
        [DataMember]
        public DateTime Received_At;
        [DataMember]
        public String Filled_By;
        [DataMember]
        public DateTime Filled_At;
        [DataMember]
        public String Filled_Status;
        [DataMember]
        public Double NominalAmt_Pending;
        [DataMember]
        public Double NoOfShares_Pending;
        [DataMember]
        public Double Soft_Margin;
        [DataMember]
        public Double Hard_Margin;
        [DataMember]
        public String Created_By;
        [DataMember]
        public DateTime Created_At;
        [DataMember]
        public String Verified_By;
        [DataMember]
        public DateTime Verified_At;
        [DataMember]
        public String Acknowledged_By;
        [DataMember]
        public DateTime Acknowledged_At;
        [DataMember]
        public String Remark;
        [DataMember]
        public String Active_YNFlag;
        [DataMember]
        public Int64 Template_ID;
        /// <summary>
        /// The numbered Misc fields are separate string members, and their numbering is not
        /// contiguous (Misc6 is followed by Misc11). Each one is matched by its own name, so adding
        /// another slot does not shift the existing ones.
        /// </summary>
        [DataMember]
        public String Misc1;
        [DataMember]
        public String Misc2;
        [DataMember]
        public String Misc3;
        [DataMember]
        public String Misc4;
        [DataMember]
        public String Misc5;
        [DataMember]
        public Double Note_Delta;
        [DataMember]
        public DateTime DoneDeal_Locked_At;
        [DataMember]
        public String DoneDeal_Locked_By;
        [DataMember]
        public String Tag_Status;
        [DataMember]
        public Int64 RM_Employee_ID;
        [DataMember]
        public String TSM_Employee_Name;
        [DataMember]
        public Int64 TSM_Employee_ID;
        [DataMember]
        public String Tranche_YN_Flag;
        /// <summary>
        /// Link_No is an Int64 that defaults to 0. This class does not check whether it refers to
        /// another order.
        /// </summary>
        [DataMember]
        public Int64 Link_No;
        [DataMember]
        public String Deal_Closed_By;
        [DataMember]
        public String Misc6;
        [DataMember]
        public String Misc11;
        [DataMember]
        public String Misc12;
        [DataMember]
        public String Misc13;
        [DataMember]
        public String Misc14;
        [DataMember]
        public String Misc15;
        [DataMember]
        public String Misc16;
        [DataMember]
        public String Misc17;
        [DataMember]
        public String Misc18;
        [DataMember]
        public String Misc19;
        [DataMember]
        public String Misc20;
        [DataMember]
        public Int64 NOR_Entity_ID;
        [DataMember]
        public String Parent_Deal_ID;
        [DataMember]
        public String Order_Status_Flag;
        [DataMember]
        public String Beneficiary_Party;
        [DataMember]
        public Int64 Beneficiary_Book_Id;
        [DataMember]
        public String Lead_Generator_Name;
        [DataMember]
        public String Lead_Generator_Id;
        [DataMember]
        public Int64 Lead_Generator_Branch_Id;
        [DataMember]
        public DateTime Documents_Received_At;
        [DataMember]
        public String Documents_Received_By;
        [DataMember]
        public DateTime Documents_Verified_At;
        [DataMember]
        public String Documents_Verified_By;
        [DataMember]
        public DateTime Debiting_Date1;
        [DataMember]
        public DateTime Debiting_Date2;
        [DataMember]
        public DateTime Funding_Verified_At;
        [DataMember]
        public String Funding_Verified_By;
        [DataMember]
        public DateTime Order_Confirmed_At;
        [DataMember]
        public String Order_Confirmed_By;
        [DataMember]
        public String Order_Rejection_Remark;
        [DataMember]
        public DateTime Order_Rejected_At;
        [DataMember]
        public String Order_Rejected_By;
        [DataMember]
        public String Sub_Entity_Code;
        [DataMember]
        public String Principal_Exchange_YN;
        [DataMember]
        public String Order_Source;
        [DataMember]
        public String Legacy_Order_No;
        [DataMember]
        public String Share_Cust_Info_YN;
        [DataMember]
        public String Product_Risk_profile;
        [DataMember]
        public String Customer_Risk_profile;
        [DataMember]
        public String Order_Confirm_Remark;
        [DataMember]
        public DateTime Order_Confirm_Remark_At;
        [DataMember]
        public String Order_Confirm_Remark_By;
        /// <summary>
        /// Element names are case-sensitive, so this all-capitals name has to match exactly on the
        /// other side, as do the lower-case names further down.
        /// </summary>
        [DataMember]
        public Int64 NOOFCERTIFICATES;
        [DataMember]
        public String SolveCertificateBy;
        [DataMember]
        public String Exotic_Misc1;
        /// <summary>
        /// Message text is held as an ordinary string and is not parsed here. When the serializer
        /// writes it as XML, it escapes any markup characters in the string, and it reads them back
        /// unchanged.
        /// </summary>
        [DataMember]
        public String Incoming_FIX_Message;
        [DataMember]
        public String LinkedOrderId;
        [DataMember]
        public String Outgoing_FIX_Message;
        [DataMember]
        public Int64 NORM_PC_Product_ID;
        /// <summary>
        /// These margins are Single, which keeps about seven significant digits. For example,
        /// 1.23456789 comes back as roughly 1.234568. Changing the type to Double would alter the
        /// contract's schema type as well as the precision.
        /// </summary>
        [DataMember]
        public Single NORM_Referral_RM_Margin;
        [DataMember]
        public Single NORM_Main_RM_Margin;
        [DataMember]
        public String NORM_Referral_Branch;
        [DataMember]
        public Int64 NORM_Referral_Branch_ID;
        [DataMember]
        public Int64 NORM_Referral_Branch_Entity_ID;
        [DataMember]
        public Int64 NORM_Fixing_Source;
        [DataMember]
        public String NORM_Reference_Note;
        [DataMember]
        public DateTime NORM_HoldExpiryDate;
        [DataMember]
        public Double NORM_AddOnSettlementAmount;
        [DataMember]
        public String NORM_IF;
        [DataMember]
        public String NORM_PAIR;
        [DataMember]
        public Double NORM_FXRate;
        [DataMember]
        public String Campaign_Code;
        [DataMember]
        public String RM_Group_Name;
        [DataMember]
        public Double OMS_Order_Level;
        [DataMember]
        public Double OMS_Customer_Level;
        [DataMember]
        public Double OMS_Profit_Spread;
        [DataMember]
        public String OMS_Watch_Type;
        [DataMember]
        public Double OMS_Watch_Level;
        [DataMember]
        public Double OMS_Watch_PC;
        [DataMember]
        public String OMS_Expiry_Type;
        /// <summary>
        /// The expiry dates and their _Local counterparts are four independent DateTime members.
        /// Nothing here converts between them or keeps them in step, so whoever sets one must set
        /// the other.
        /// </summary>
        [DataMember]
        public DateTime OMS_Expiry_Date1;
        [DataMember]
        public DateTime OMS_Expiry_Date2;
        [DataMember]
        public DateTime OMS_Expiry_Date1_Local;
        [DataMember]
        public DateTime OMS_Expiry_Date2_Local;
        [DataMember]
        public Int64 OMS_Issue_Date_Offset;
        [DataMember]
        public Int64 OMS_Payment_Lag;
        [DataMember]
        public String OMS_Unit;
        [DataMember]
        public String PICOP;
        [DataMember]
        public String Exotic_Misc3;
        [DataMember]
        public String Exotic_Misc2;
        [DataMember]
        public String Exotic_Misc4;
        [DataMember]
        public String Soft_Tenor;
        [DataMember]
        public String Order_Type;
        [DataMember]
        public String Hedging_Type;
        [DataMember]
        public String Deal_Customer_Type;
        [DataMember]
        public String Deleted_By;
        [DataMember]
        public DateTime Deleted_At;
        [DataMember]
        public String Amended_By;
        [DataMember]
        public DateTime Amended_At;
        [DataMember]
        public String Exotic_Type;
        [DataMember]
        public String Exotic_Remark;
        [DataMember]
        public String Exotic_Misc5;
        [DataMember]
        public DateTime Exotic_Date1;
        [DataMember]
        public DateTime Exotic_Date2;
        [DataMember]
        public DateTime Exotic_Date3;
        [DataMember]
        public DateTime Debiting_Date;
        /// <summary>
        /// USD_Equivalent_Amt is a String, while USD_Equivalent further down is a Double. The two
        /// are separate members, and neither is computed from the other in this class.
        /// </summary>
        [DataMember]
        public String USD_Equivalent_Amt;
        [DataMember]
        public Double IPO_Bid_Price;
        [DataMember]
        public String Strike_Calc_By;
        [DataMember]
        public String Strike_Points;
        [DataMember]
        public Double Base_Equivalent_Amount;
        [DataMember]
        public Double Commission_PC;
        [DataMember]
        public Double Financing_PC;
        [DataMember]
        public Double USD_Equivalent;
        [DataMember]
        public String Order_Expiry;
        [DataMember]
        public String Order_Trigger_Price;
        /// <summary>
        /// PFO_ID is an Int64 that defaults to 0 when it is absent from the input.
        /// </summary>
        [DataMember]
        public Int64 PFO_ID;
        [DataMember]
        public String Local_Business_Date;
        [DataMember]
        public DateTime Local_Creation_Time;
        [DataMember]
        public String Note_Issuer_Type;
        [DataMember]
        public Double Note_Board_Rate;
        [DataMember]
        public Double Ordinary_Int_Amt;
        [DataMember]
        public String NORM_Price_Updated_YN;
        [DataMember]
        public String Fill_Reference_No;
        [DataMember]
        public Double Indicative_RM_Spread;
        [DataMember]
        public Double Settlement_Amt_Filled;
        [DataMember]
        public String DSR_Info;
        [DataMember]
        public String Action_Mode;
        /// <summary>
        /// ExecutionDateTime is DateTime.MinValue unless a value is assigned or received.
        /// </summary>
        [DataMember]
        public DateTime ExecutionDateTime;
        [DataMember]
        public String PB_Entity;
        [DataMember]
        public Double CVA_Amt;
        [DataMember]
        public Double PLE_Amt;
        [DataMember]
        public Double IFFT_Amt;
        [DataMember]
        public Double RDR_Amt;
        [DataMember]
        public String AuditType;
        [DataMember]
        public DateTime AuditTimestamp;
        [DataMember]
        public String AuditorInteractionType;
        [DataMember]
        public String STP;
        [DataMember]
        public String Recommended;
        [DataMember]
        public String RateSource;
        /// <summary>
        /// The lower-case name is the wire name as it stands. Changing its case would produce a
        /// different element and drop the value on deserialization.
        /// </summary>
        [DataMember]
        public String region;
        /// <summary>
        /// Although the name suggests a counter, the member is a String. No value is generated for
        /// it here, and it stays null unless it is set or received.
        /// </summary>
        [DataMember]
        public String AUTO_INC_ID;
        [DataMember]
        public String Rejection_Remark;
        [DataMember]
        public String NORM_Interface_Field1;
        [DataMember]
        public String NORM_Interface_Field2;
        [DataMember]
        public String NORM_Interface_Field3;
        [DataMember]
        public String NORM_Interface_Field4;
        [DataMember]
        public String NORM_Interface_Field5;
        [DataMember]
        public String NORM_Interface_StatusFlags;
        [DataMember]
        public String minimum_Coupon;
        [DataMember]
        public String NORM_HoldFundOverideRemark;
        [DataMember]
        public String BS_Direction;
        [DataMember]
        public String Indicative_Coupon_Rate;
        [DataMember]
        public String Reference_Code;
        [DataMember]
        public String Insufficient_Funds_YN;
        /// <summary>
        /// These amount fields use Single, the same as the margin fields above. Their seven-digit
        /// precision limit applies to amounts as well, so large values lose their lower digits.
        /// </summary>
        [DataMember]
        public Single NORM_Main_RM_Margin_Amt;
        [DataMember]
        public Single NORM_Referral_RM_Margin_Amt;
        [DataMember]
        public Int64 NORM_Domicile_Branch_ID;
        [DataMember]
        public String NORM_Domicile_Branch_Name;
        [DataMember]
        public String NORM_Domicile_RM_ID;
        [DataMember]
        public String NORM_Domicile_RM_Name;
        [DataMember]
        public Double PREM_PAYABLE_PC;
        [DataMember]
        public Double PREM_PAYABLE_AMT;
        [DataMember]
        public Double PREM_RECEIVABLE_PC;
        [DataMember]
        public Double PREM_RECEIVABLE_AMT;
        [DataMember]
        public Double ORD_INTEREST_PC_PA;
        [DataMember]
        public Double DEPO_INTEREST_PC_PA;
        [DataMember]
        public Double AMT_VOLATILITY_PC;
        [DataMember]
        public Double STRIKE_VOLATILITY_PC;
        [DataMember]
        public Double AMT_VOLATILITY2_PC;
        /// <summary>
        /// DEPO_DAYS is a whole-number count held as Int64. It is not computed here from any of the
        /// date fields.
        /// </summary>
        [DataMember]
        public Int64 DEPO_DAYS;
        [DataMember]
        public Double ORD_INTEREST_AMT;
        [DataMember]
        public Double Interest_Amount;
        [DataMember]
        public Double Base_Equivalent_Margin;
        [DataMember]
        public Double Original_Dealer_Cost;
        [DataMember]
        public Double Original_Dealer_Price;
        [DataMember]
        public Double Customer_Price_NR;
        [DataMember]
        public Double Margin_PC;
        [DataMember]
        public String Reference_Number;
        [DataMember]
        public Double NORM_Tax_Amount;
        [DataMember]
        public Double NORM_Proceed_After_tax;
        [DataMember]
        public Double NORM_Acc_Int;
        [DataMember]
        public String Indicative_Yield;
        [DataMember]
        public String Indicative_Price;
        [DataMember]
        public String minimumyield;
        [DataMember]
        public String MaximumPrice;
        [DataMember]
        public String IPO_Order_Type;
        [DataMember]
        public String AI_Per_Bond;
        [DataMember]
        public String Bond_Trade_Type;
        [DataMember]
        public Double Cancelled_Nominal_Amt;
        [DataMember]
        public Double Cancelled_NominalAmt_Pending;
        /// <summary>
        /// customer_id is an Int64 with a lower-case wire name, and it defaults to 0 when absent.
        /// </summary>
        [DataMember]
        public Int64 customer_id;
        [DataMember]
        public String NORM_Customer_Tier;
        [DataMember]
        public String norm_overdraft_reason;
        [DataMember]
        public String RM_Addon_Info;
        [DataMember]
        public Int64 RM_Dealer_ID;
        /// <summary>
        /// Because IsRequired is false on every member, a payload produced before a field existed
        /// still deserializes. The missing field then keeps its default: 0 for numbers, null for
        /// strings and DateTime.MinValue for dates.
        /// </summary>
        [DataMember]
        public Int64 TSM_Dealer_ID;
    }
}
