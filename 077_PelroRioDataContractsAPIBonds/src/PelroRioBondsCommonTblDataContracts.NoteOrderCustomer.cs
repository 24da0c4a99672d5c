/*
 * Declares three nested serializable records inside PelroRioBondsCommonTblDataContracts: extra
 * members for Note_Order_Product, the full Note_Order_Customer record, and Note_Deals_log, which
 * repeats many customer-order fields under an NDL_ prefix and adds audit, settlement and account
 * fields. Every member declared here is a public auto-property with no logic, validation, defaults
 * or links between types, so callers that fill these objects must set any derived or matching
 * values themselves. Each member carries [DataMember] without Name or Order. The property name is
 * therefore the wire name, and DataContractSerializer orders members by ordinal name comparison,
 * not by declaration order. Unset members are still written: value types with their defaults (0,
 * '\0', DateTime.MinValue) and strings as nil elements.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    public partial class PelroRioBondsCommonTblDataContracts
    {
        public partial class Note_Order_Product
        {
            /// <summary>
            /// Note_Order_Product is partial, so these members join its other declarations in one
            /// type, and declaring the same name again in another part would not compile. Several
            /// members here (Note_Board_Rate, Ordinary_Int_Amt, Original_Dealer_Cost,
            /// Original_Dealer_Price, Settlement_Amt_Filled, RM_Dealer_ID, TSM_Dealer_ID,
            /// USD_Equivalent) have the same name and type as members of Note_Order_Customer.
            /// Nothing in this code copies values between the two types.
            /// </summary>
            [DataMember]
            public double Note_Board_Rate
            {
                set;
                get;
            }

            /// <summary>
            /// The wire name is exactly Note_Master_ID1, which differs from
            /// Note_Order_Customer.Note_Master_Id in case and in the trailing 1. A payload element
            /// named Note_Master_Id will not bind here, and this property stays 0.
            /// </summary>
            [DataMember]
            public long Note_Master_ID1
            {
                set;
                get;
            }

            [DataMember]
            public double Ordinary_Int_Amt
            {
                set;
                get;
            }

            [DataMember]
            public double Original_Dealer_Cost
            {
                set;
                get;
            }

            [DataMember]
            public double Original_Dealer_Price
            {
                set;
                get;
            }

            [DataMember]
            public double Prem_Payable_Amt
            {
                set;
                get;
            }

            /// <summary>
            /// The casing here (Prem_Receivable_Amt) differs from PREM_RECEIVABLE_AMT on
            /// Note_Order_Customer. XML element names are case-sensitive, so the two types do not
            /// read each other's element for this value.
            /// </summary>
            [DataMember]
            public double Prem_Receivable_Amt
            {
                set;
                get;
            }

            /// <summary>
            /// PREM_Receivable_PC mixes casing differently from
            /// Note_Order_Customer.PREM_RECEIVABLE_PC, so a payload written by one type leaves this
            /// member at 0 when read into the other.
            /// </summary>
            [DataMember]
            public double PREM_Receivable_PC
            {
                set;
                get;
            }

            /// <summary>
            /// This string defaults to null, and because EmitDefaultValue is left at true it is
            /// written as a nil element rather than left out.
            /// </summary>
            [DataMember]
            public string Product_ISIN_No
            {
                set;
                get;
            }

            /// <summary>
            /// DateTime is a value type and cannot be null. An order that never sets this timestamp
            /// carries DateTime.MinValue (year 1), and readers must treat that value as "not set"
            /// themselves.
            /// </summary>
            [DataMember]
            public DateTime Product_ISIN_Updated_At
            {
                set;
                get;
            }

            [DataMember]
            public string Product_ISIN_Updated_By
            {
                set;
                get;
            }

            /// <summary>
            /// This long defaults to 0 when unset, so 0 cannot be told apart from an ID that was
            /// never assigned.
            /// </summary>
            [DataMember]
            public long RM_Dealer_ID
            {
                set;
                get;
            }

            [DataMember]
            public double Settlement_Amt_Filled
            {
                set;
                get;
            }

            [DataMember]
            public long TSM_Dealer_ID
            {
                set;
                get;
            }

            [DataMember]
            public double USD_Equivalent
            {
                set;
                get;
            }
        }

        /// <summary>
        /// The class opts in with [DataContract], so only members marked [DataMember] are
        /// serialized. A new property added without the attribute would be left out of the payload
        /// without any error.
        /// </summary>
        [DataContract]
        public class Note_Order_Customer
        {
            /// <summary>
            /// Holds a plain long with no link to any other object. Note_Order_Product uses the
            /// differently cased Note_Master_ID1 for its own member.
            /// </summary>
            [DataMember]
            public long Note_Master_Id
            {
                set;
                get;
            }

            [DataMember]
            public string Note_Product_Name
            {
                set;
                get;
            }

            [DataMember]
            public string CO_Id
            {
                set;
                get;
            }

            [DataMember]
            public string Parent_RO_Id
            {
                set;
                get;
            }

            /// <summary>
            /// Spot_Price, Strike_Price and Strike_Price_Per are independent doubles. For example,
            /// setting Spot_Price to 100 and Strike_Price to 95 leaves Strike_Price_Per at whatever
            /// was assigned, or 0 if it was never set.
            /// </summary>
            [DataMember]
            public double Spot_Price
            {
                set;
                get;
            }

            [DataMember]
            public double Strike_Price
            {
                set;
                get;
            }

            [DataMember]
            public double Strike_Price_Per
            {
                set;
                get;
            }

            /// <summary>
            /// Tenor is a single string here. Note_Deals_log splits the same idea into
            /// NDL_Tenor_Code (string) and NDL_Tenor_Days (int), so copying between the two types
            /// needs an explicit conversion.
            /// </summary>
            [DataMember]
            public string Tenor
            {
                set;
                get;
            }

            /// <summary>
            /// An int with default 0. Nothing in this type checks it or uses it in a calculation.
            /// </summary>
            [DataMember]
            public int YearBasis
            {
                set;
                get;
            }

            [DataMember]
            public double No_Of_Shares
            {
                set;
                get;
            }

            /// <summary>
            /// No member of this type keeps Nominal_Amount consistent with No_Of_Shares,
            /// Issue_Price or Settlement_Amt. Any relation between them holds only if the caller
            /// computes it.
            /// </summary>
            [DataMember]
            public double Nominal_Amount
            {
                set;
                get;
            }

            [DataMember]
            public double Issue_Price
            {
                set;
                get;
            }

            [DataMember]
            public double Dealer_Price
            {
                set;
                get;
            }

            [DataMember]
            public double Settlement_Amt
            {
                set;
                get;
            }

            [DataMember]
            public double Redemption_Amt
            {
                set;
                get;
            }

            /// <summary>
            /// Barrier, Barrier1 and Barrier2 are three independent doubles with no ordering or
            /// range enforced. Unset values are serialized as 0, not omitted.
            /// </summary>
            [DataMember]
            public double Barrier
            {
                set;
                get;
            }

            [DataMember]
            public double Barrier1
            {
                set;
                get;
            }

            [DataMember]
            public double Barrier2
            {
                set;
                get;
            }

            [DataMember]
            public double Dealer_Cost_PA
            {
                set;
                get;
            }

            [DataMember]
            public double Profit_PA
            {
                set;
                get;
            }

            [DataMember]
            public string Asset
            {
                set;
                get;
            }

            [DataMember]
            public string Exchange
            {
                set;
                get;
            }

            [DataMember]
            public string Guarantor
            {
                set;
                get;
            }

            [DataMember]
            public string Note_Issuer
            {
                set;
                get;
            }

            [DataMember]
            public string Currency
            {
                set;
                get;
            }

            [DataMember]
            public string Internal_Counterparty
            {
                set;
                get;
            }

            [DataMember]
            public double Published_Spot
            {
                set;
                get;
            }

            [DataMember]
            public double Customer_Yield
            {
                set;
                get;
            }

            /// <summary>
            /// DataContractSerializer writes the DateTime Kind with the value: Utc adds a Z, Local
            /// adds the local offset, and Unspecified adds neither. A receiver in another time zone
            /// may therefore read these timestamps differently depending on how they were created.
            /// </summary>
            [DataMember]
            public DateTime Published_DateTime
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Trade_Date
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Start_Date
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Fixing_Date
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Maturity_Date
            {
                set;
                get;
            }

            [DataMember]
            public string Dealer_Name
            {
                set;
                get;
            }

            [DataMember]
            public string Customer_Name
            {
                set;
                get;
            }

            [DataMember]
            public string RM_Name
            {
                set;
                get;
            }

            [DataMember]
            public string Book_Name
            {
                set;
                get;
            }

            [DataMember]
            public string Note_Type
            {
                set;
                get;
            }

            [DataMember]
            public string Sent_To
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Sent_At
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Received_At
            {
                set;
                get;
            }

            [DataMember]
            public string Filled_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Filled_At
            {
                set;
                get;
            }

            [DataMember]
            public string Filled_Status
            {
                set;
                get;
            }

            /// <summary>
            /// NominalAmt_Pending and NoOfShares_Pending are not derived from Nominal_Amount and
            /// No_Of_Shares. A pending value larger than the total is not rejected here.
            /// </summary>
            [DataMember]
            public double NominalAmt_Pending
            {
                set;
                get;
            }

            [DataMember]
            public double NoOfShares_Pending
            {
                set;
                get;
            }

            [DataMember]
            public double Soft_Margin
            {
                set;
                get;
            }

            [DataMember]
            public double Hard_Margin
            {
                set;
                get;
            }

            [DataMember]
            public string Created_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Created_At
            {
                set;
                get;
            }

            [DataMember]
            public string Verified_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Verified_At
            {
                set;
                get;
            }

            [DataMember]
            public string Acknowledged_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Acknowledged_At
            {
                set;
                get;
            }

            [DataMember]
            public string Remark
            {
                set;
                get;
            }

            /// <summary>
            /// A char flag that defaults to '\0' when unset. DataContractSerializer writes a char
            /// as its numeric code, not as a letter, so 'A' goes on the wire as 65.
            /// </summary>
            [DataMember]
            public char Active_YNFlag
            {
                set;
                get;
            }

            [DataMember]
            public long Template_ID
            {
                set;
                get;
            }

            /// <summary>
            /// Misc1 through Misc5 are free-form strings, and nothing in this type gives them a
            /// meaning or checks their content.
            /// </summary>
            [DataMember]
            public string Misc1
            {
                set;
                get;
            }

            [DataMember]
            public string Misc2
            {
                set;
                get;
            }

            [DataMember]
            public string Misc3
            {
                set;
                get;
            }

            [DataMember]
            public string Misc4
            {
                set;
                get;
            }

            [DataMember]
            public string Misc5
            {
                set;
                get;
            }

            [DataMember]
            public DateTime DoneDeal_Locked_At
            {
                set;
                get;
            }

            [DataMember]
            public string DoneDeal_Locked_By
            {
                set;
                get;
            }

            [DataMember]
            public double Note_Delta
            {
                set;
                get;
            }

            [DataMember]
            public string Tag_Status
            {
                set;
                get;
            }

            [DataMember]
            public string RM_Employee_ID
            {
                set;
                get;
            }

            [DataMember]
            public string TSM_Employee_Name
            {
                set;
                get;
            }

            [DataMember]
            public string TSM_Employee_ID
            {
                set;
                get;
            }

            /// <summary>
            /// Same char handling as Active_YNFlag: the default is '\0', and the value is
            /// serialized as a number rather than as a character.
            /// </summary>
            [DataMember]
            public char Tranche_YN_Flag
            {
                set;
                get;
            }

            [DataMember]
            public long Link_No
            {
                set;
                get;
            }

            [DataMember]
            public string Misc6
            {
                set;
                get;
            }

            /// <summary>
            /// Ordinal ordering puts these members on the wire as Misc1, Misc11, Misc12 … Misc19,
            /// Misc2, Misc20, Misc3, and so on. Payload elements named Misc7 through Misc10 match
            /// no member here and are dropped on read.
            /// </summary>
            [DataMember]
            public string Misc11
            {
                set;
                get;
            }

            [DataMember]
            public string Misc12
            {
                set;
                get;
            }

            [DataMember]
            public string Misc13
            {
                set;
                get;
            }

            [DataMember]
            public string Misc14
            {
                set;
                get;
            }

            [DataMember]
            public string Misc15
            {
                set;
                get;
            }

            [DataMember]
            public string Misc16
            {
                set;
                get;
            }

            [DataMember]
            public string Misc17
            {
                set;
                get;
            }

            [DataMember]
            public string Misc18
            {
                set;
                get;
            }

            [DataMember]
            public string Misc19
            {
                set;
                get;
            }

            [DataMember]
            public string Misc20
            {
                set;
                get;
            }

            [DataMember]
            public long NOC_Entity_ID
            {
                set;
                get;
            }

            [DataMember]
            public string Parent_Deal_ID
            {
                set;
                get;
            }

            [DataMember]
            public string Sub_Entity_Code
            {
                set;
                get;
            }

            /// <summary>
            /// Principal_Exchange_YN and Share_Cust_Info_YN are strings, while Active_YNFlag and
            /// Tranche_YN_Flag are chars. The two kinds differ on the wire: strings default to nil
            /// and chars to the number 0.
            /// </summary>
            [DataMember]
            public string Principal_Exchange_YN
            {
                set;
                get;
            }

            [DataMember]
            public string Share_Cust_Info_YN
            {
                set;
                get;
            }

            /// <summary>
            /// Deleted_At and Deleted_By only carry values. Setting them removes nothing and does
            /// not exclude the object from serialization.
            /// </summary>
            [DataMember]
            public DateTime Deleted_At
            {
                set;
                get;
            }

            [DataMember]
            public string Deleted_By
            {
                set;
                get;
            }

            [DataMember]
            public string Reference_Number
            {
                set;
                get;
            }

            [DataMember]
            public long NOC_PC_Product_ID
            {
                set;
                get;
            }

            /// <summary>
            /// The margin and its _Amt counterpart are separate doubles. For example, a margin of
            /// 0.5 on a nominal of 1,000,000 does not fill NOC_Referral_RM_Margin_Amt, which stays
            /// 0 unless the caller sets it.
            /// </summary>
            [DataMember]
            public double NOC_Referral_RM_Margin
            {
                set;
                get;
            }

            [DataMember]
            public double NOC_Referral_RM_Margin_Amt
            {
                set;
                get;
            }

            /// <summary>
            /// NOC_Main_RM_Margin and NOC_Main_RM_Margin_Amt follow the same pattern as the
            /// referral pair above, with no calculation linking them.
            /// </summary>
            [DataMember]
            public double NOC_Main_RM_Margin
            {
                set;
                get;
            }

            [DataMember]
            public double NOC_Main_RM_Margin_Amt
            {
                set;
                get;
            }

            [DataMember]
            public string NOC_Referral_Branch
            {
                set;
                get;
            }

            [DataMember]
            public long NOC_Referral_Branch_ID
            {
                set;
                get;
            }

            [DataMember]
            public long NOC_Referral_Branch_Entity_ID
            {
                set;
                get;
            }

            [DataMember]
            public string Amended_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Amended_At
            {
                set;
                get;
            }

            /// <summary>
            /// These upper-case members sit beside the mixed-case Prem_Payable_Amt of
            /// Note_Order_Product. Only an exact-case match binds on read, so PREM_PAYABLE_AMT is a
            /// different wire element from Prem_Payable_Amt.
            /// </summary>
            [DataMember]
            public double PREM_PAYABLE_PC
            {
                set;
                get;
            }

            [DataMember]
            public double PREM_PAYABLE_AMT
            {
                set;
                get;
            }

            [DataMember]
            public double ORD_INTEREST_PC_PA
            {
                set;
                get;
            }

            [DataMember]
            public double ORD_INTEREST_AMT
            {
                set;
                get;
            }

            [DataMember]
            public double DEPO_INTEREST_PC_PA
            {
                set;
                get;
            }

            [DataMember]
            public double AMT_VOLATILITY_PC
            {
                set;
                get;
            }

            [DataMember]
            public double PREM_RECEIVABLE_PC
            {
                set;
                get;
            }

            [DataMember]
            public double PREM_RECEIVABLE_AMT
            {
                set;
                get;
            }

            [DataMember]
            public double STRIKE_VOLATILITY_PC
            {
                set;
                get;
            }

            /// <summary>
            /// Under ordinal ordering, AMT_VOLATILITY2_PC is written before AMT_VOLATILITY_PC
            /// because '2' sorts before '_'. Because of this, reordering the declarations here has
            /// no effect on wire order.
            /// </summary>
            [DataMember]
            public double AMT_VOLATILITY2_PC
            {
                set;
                get;
            }

            /// <summary>
            /// DEPO_DAYS is a long, while day counts in Note_Deals_log (NDL_Tenor_Days,
            /// NDL_Accrued_Int_Days) are int. Copying a value larger than int.MaxValue into those
            /// members would need a checked conversion.
            /// </summary>
            [DataMember]
            public long DEPO_DAYS
            {
                set;
                get;
            }

            [DataMember]
            public string Exotic_Type
            {
                set;
                get;
            }

            [DataMember]
            public string Exotic_Remark
            {
                set;
                get;
            }

            [DataMember]
            public string Exotic_Misc1
            {
                set;
                get;
            }

            [DataMember]
            public string Exotic_Misc2
            {
                set;
                get;
            }

            [DataMember]
            public string Exotic_Misc3
            {
                set;
                get;
            }

            [DataMember]
            public string Exotic_Misc4
            {
                set;
                get;
            }

            [DataMember]
            public string Exotic_Misc5
            {
                set;
                get;
            }

            /// <summary>
            /// Exotic_Date1 through Exotic_Date3 fall back to DateTime.MinValue when unused, so an
            /// unused date slot cannot be told apart from a date that was set to that minimum.
            /// </summary>
            [DataMember]
            public DateTime Exotic_Date1
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Exotic_Date2
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Exotic_Date3
            {
                set;
                get;
            }

            [DataMember]
            public string BS_Direction
            {
                set;
                get;
            }

            [DataMember]
            public double Interest_Amount
            {
                set;
                get;
            }

            /// <summary>
            /// USD_Equivalent_Amt is a string and USD_Equivalent is a double, and nothing keeps
            /// them in step. The string is never parsed here, so a value such as "1,250.00" is
            /// passed through exactly as given.
            /// </summary>
            [DataMember]
            public string USD_Equivalent_Amt
            {
                set;
                get;
            }

            [DataMember]
            public double USD_Equivalent
            {
                set;
                get;
            }

            /// <summary>
            /// Local_Business_Date is a string, unlike the DateTime timestamps around it. No format
            /// is enforced, and the serializer applies no time-zone handling to it.
            /// </summary>
            [DataMember]
            public string Local_Business_Date
            {
                set;
                get;
            }

            [DataMember]
            public DateTime Local_Creation_Time
            {
                set;
                get;
            }

            /// <summary>
            /// These members repeat names and types from Note_Order_Product, so each type
            /// serializes its own element with the same name. The values are not shared between
            /// objects.
            /// </summary>
            [DataMember]
            public double Note_Board_Rate
            {
                set;
                get;
            }

            [DataMember]
            public double Ordinary_Int_Amt
            {
                set;
                get;
            }

            [DataMember]
            public string Fill_Reference_No
            {
                set;
                get;
            }

            [DataMember]
            public double Original_Dealer_Cost
            {
                set;
                get;
            }

            [DataMember]
            public double Original_Dealer_Price
            {
                set;
                get;
            }

            /// <summary>
            /// Customer_Price_NR and Indicative_RM_Spread are plain doubles. No relation to
            /// Dealer_Price or Issue_Price is computed here.
            /// </summary>
            [DataMember]
            public double Customer_Price_NR
            {
                set;
                get;
            }

            [DataMember]
            public double Indicative_RM_Spread
            {
                set;
                get;
            }

            [DataMember]
            public double Settlement_Amt_Filled
            {
                set;
                get;
            }

            [DataMember]
            public string DSR_Info
            {
                set;
                get;
            }

            [DataMember]
            public string Action_Mode
            {
                set;
                get;
            }

            /// <summary>
            /// AUTO_INC_ID is only a long carried in the contract. This type does not generate or
            /// increment it, and it stays 0 until a caller assigns it.
            /// </summary>
            [DataMember]
            public long AUTO_INC_ID
            {
                set;
                get;
            }

            /// <summary>
            /// customer_id is the only lower-case name in this class. Because ordinal comparison
            /// puts lower-case letters after upper-case ones and '_', it is the last element on the
            /// wire, written after USD_Equivalent_Amt.
            /// </summary>
            [DataMember]
            public long customer_id
            {
                set;
                get;
            }

            [DataMember]
            public long RM_Dealer_ID
            {
                set;
                get;
            }

            /// <summary>
            /// Soft_Tenor is a second free-form tenor string beside Tenor. Neither is checked
            /// against the other or against Start_Date and Maturity_Date.
            /// </summary>
            [DataMember]
            public string Soft_Tenor
            {
                set;
                get;
            }

            [DataMember]
            public long TSM_Dealer_ID
            {
                set;
                get;
            }
        }

        [DataContract]
        public partial class Note_Deals_log
        {
            /// <summary>
            /// Note_Deals_log mirrors many customer-order fields under an NDL_ prefix, but with
            /// different names and types (Strike_Price_Per vs NDL_Strike_Price_PC, Currency vs
            /// NDL_Note_Ccy, Tenor vs NDL_Tenor_Code and NDL_Tenor_Days). Filling one from the
            /// other must therefore be mapped member by member.
            /// </summary>
            [DataMember]
            public long NDL_ID
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_AuditID and NDL_ID are separate longs, and neither is generated or checked for
            /// uniqueness here.
            /// </summary>
            [DataMember]
            public long NDL_AuditID
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_ActionDoneAt
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_ActionDoneBy
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_OldNewFlag is an unconstrained string, and this type does not restrict the
            /// values it can hold.
            /// </summary>
            [DataMember]
            public string NDL_OldNewFlag
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Note_Deal_Id
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Note_Ref
            {
                set;
                get;
            }

            [DataMember]
            public long NDL_Note_Master_Id
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Note_Product_Name
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_CO_Id
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Parent_RO_Id
            {
                set;
                get;
            }
            /// <summary>
            /// NDL_Parent_PO_Id has no matching member in Note_Order_Customer, so a log entry built
            /// from a customer order leaves it null unless it is set separately.
            /// </summary>
            [DataMember]
            public string NDL_Parent_PO_Id
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Spot_Price
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Strike_Price
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Strike_Price_PC
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Tenor_Code
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_Tenor_Days is not computed from NDL_Start_Date and NDL_Maturity_Date. A 90-day
            /// gap between those dates leaves this member at 0 unless the caller stores 90.
            /// </summary>
            [DataMember]
            public int NDL_Tenor_Days
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_Year_Basis is an int like Note_Order_Customer.YearBasis. The names differ, so
            /// the wire elements differ too.
            /// </summary>
            [DataMember]
            public int NDL_Year_Basis
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_No_Of_Shares
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Nominal_Amt
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Soft_Margin
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Customer_Price
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Dealer_Price
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Settlement_Amt
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Redemption_Amt
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Dealer_Yield_PA
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Customer_Yield_PA
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Profit_Spread_PA
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_Note_Ccy_Profit and NDL_Base_Ccy_Profit are stored independently. No exchange
            /// rate or conversion links them here.
            /// </summary>
            [DataMember]
            public double NDL_Note_Ccy_Profit
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Base_Ccy_Profit
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_Accrued_Int_Amt and NDL_Accrued_Int_Days are separate values, and neither is
            /// derived from the other or from the dates.
            /// </summary>
            [DataMember]
            public double NDL_Accrued_Int_Amt
            {
                set;
                get;
            }

            [DataMember]
            public int NDL_Accrued_Int_Days
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Asset_Code
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Asset_Long_Name
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Exchange
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Guarantor
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Note_Issuer
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Note_Ccy
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Internal_Counterparty
            {
                set;
                get;
            }

            [DataMember]
            public double NDL_Published_Spot
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Published_DateTime
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Trade_Date
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_Settlement_Date exists only on the log type, while Note_Order_Customer carries
            /// no settlement date. It stays DateTime.MinValue unless set.
            /// </summary>
            [DataMember]
            public DateTime NDL_Settlement_Date
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Start_Date
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Fixing_Date
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Maturity_Date
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Dealer_Name
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_Customer_Id is a long like Note_Order_Customer.customer_id, but the names differ
            /// in case and prefix, so each binds only to its own element.
            /// </summary>
            [DataMember]
            public long NDL_Customer_Id
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Name
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_RM_Name
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Book_Name
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Note_Type
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Sent_To
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Sent_At
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Received_At
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Filled_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Filled_At
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Filled_Status
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Created_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Created_At
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Verified_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Verified_At
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Completed_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Completed_At
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Acknowledged_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Acknowledged_At
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Remark
            {
                set;
                get;
            }

            [DataMember]
            public long NDL_Template_ID
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_BO_Reconciled_By
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_BO_Reconciled_At
            {
                set;
                get;
            }

            /// <summary>
            /// Writing "set; get;" on one line declares the same auto-property as the multi-line
            /// form, with identical serialization.
            /// </summary>
            [DataMember]
            public string NDL_Misc1
            {
                set; get;
            }

            [DataMember]
            public string NDL_Misc2
            {
                set; get;
            }

            [DataMember]
            public string NDL_Misc3
            {
                set; get;
            }

            [DataMember]
            public string NDL_Misc4
            {
                set; get;
            }

            [DataMember]
            public string NDL_Misc5
            {
                set; get;
            }

            /// <summary>
            /// The NDL_Customer_Cash_AC_ group describes one account with all-string members,
            /// including the amount. No numeric parsing or currency check happens in this type.
            /// </summary>
            [DataMember]
            public string NDL_Customer_Cash_AC_Type
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Cash_AC_Sub_Type
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Cash_AC_Name
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Cash_AC_Number
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Cash_AC_Ccy
            {
                set;
                get;
            }

            /// <summary>
            /// The amount is a string, unlike the double amounts elsewhere. A value like "1000.50"
            /// is carried exactly as written, and an unset value is nil rather than 0.
            /// </summary>
            [DataMember]
            public string NDL_Customer_Cash_AC_Amount
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Cash_AC_FI_Bank
            {
                set;
                get;
            }

            /// <summary>
            /// This is the only DateTime in the customer cash group. It defaults to
            /// DateTime.MinValue when nothing has been posted.
            /// </summary>
            [DataMember]
            public DateTime NDL_Customer_Cash_Posted_At
            {
                set;
                get;
            }

            /// <summary>
            /// The NDL_Customer_Sec_AC_ group repeats the cash group's shape (type, sub-type, name,
            /// number, currency, string amount, bank, posted-at) for a second account.
            /// </summary>
            [DataMember]
            public string NDL_Customer_Sec_AC_Type
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Sec_AC_Sub_Type
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Sec_AC_Name
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Sec_AC_Number
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Sec_AC_Ccy
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Sec_AC_Amount
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Customer_Sec_AC_FI_Bank
            {
                set;
                get;
            }

            [DataMember]
            public DateTime NDL_Customer_Sec_Posted_At
            {
                set;
                get;
            }

            /// <summary>
            /// The NDL_Bank_Cash_AC_ group declares type, sub-type, name, number and currency only.
            /// Unlike the two customer groups, it has no amount, bank or posted-at member on this
            /// type.
            /// </summary>
            [DataMember]
            public string NDL_Bank_Cash_AC_Type
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Bank_Cash_AC_Sub_Type
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Bank_Cash_AC_Name
            {
                set;
                get;
            }

            [DataMember]
            public string NDL_Bank_Cash_AC_Number
            {
                set;
                get;
            }

            /// <summary>
            /// NDL_Bank_Cash_AC_Ccy is a free-form string like the other currency members, with no
            /// code format enforced.
            /// </summary>
            [DataMember]
            public string NDL_Bank_Cash_AC_Ccy
            {
                set;
                get;
            }
        }
    }
}
