/*
 * Defines the WCF data contracts exchanged for note subscription settings and their lookup lists.
 * SubscriptionData is the full settings record for one note. Every member of SubscriptionData is
 * marked IsRequired, so a message that leaves out any of them fails to deserialize. The smaller
 * classes carry rows for lookups such as product groups, issuers, asset classes, customer
 * segments, mappings, tradability and risk profiles. SubScriptionDefaultData carries default
 * values, mostly as strings. No member sets a Name, so each property name is also its serialized
 * element name, and Order fixes the element sequence.
 */
using System.Runtime.Serialization;

namespace Pelrorio.DataContract.UCP_Subscription
{
    /// <summary>
    /// Holds all 56 members, each with a distinct Order from 1 to 56. A sender must supply every
    /// one of them, because DataContractSerializer throws a SerializationException when a required
    /// element is missing.
    /// </summary>
    [DataContract]
    public class SubscriptionData
    {
        /// <summary>
        /// The note key that the other settings belong to.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int Note_Master_Id { get; set; }
        /// <summary>
        /// Money amounts and rates are doubles here, while the matching fields in
        /// SubScriptionDefaultData are strings.
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public double Minimum_Investment_Amount { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public double PerUnit_Equivalent_Amount { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public double Trigger_Amount_Warning { get; set; }
        /// <summary>
        /// Issue sizes are strings, unlike the neighbouring amounts, so a caller must parse them
        /// before any arithmetic.
        /// </summary>
        [DataMember(Order = 5, IsRequired = true)]
        public string Minimum_Issue_Size { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string Maximum_Issue_Size { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public double Minimum_Tolerence_Amount { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public double Maximum_Tolerence_Amount { get; set; }
        /// <summary>
        /// The only long in the contract.
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public long Max_Orders_Per_Product { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public double NM_Watch_Level_Target { get; set; }
        [DataMember(Order = 11, IsRequired = true)]
        public double NM_Watch_Level_Market { get; set; }
        [DataMember(Order = 12, IsRequired = true)]
        public string Note_Product_Rating { get; set; }
        /// <summary>
        /// DateTime cannot be null, so a date the sender never set goes out as DateTime.MinValue
        /// instead of being left out.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true)]
        public System.DateTime Open_Date { get; set; }
        [DataMember(Order = 14, IsRequired = true)]
        public System.DateTime Close_Date { get; set; }
        [DataMember(Order = 15, IsRequired = true)]
        public double Participation_Rate { get; set; }
        [DataMember(Order = 16, IsRequired = true)]
        public string ISIN { get; set; }
        [DataMember(Order = 17, IsRequired = true)]
        public string Restructured_YN { get; set; }
        [DataMember(Order = 18, IsRequired = true)]
        public string Transferable_YN_Flag { get; set; }
        [DataMember(Order = 19, IsRequired = true)]
        public string Issuer { get; set; }
        [DataMember(Order = 20, IsRequired = true)]
        public string AssetClass { get; set; }
        [DataMember(Order = 21, IsRequired = true)]
        public string Guarantor { get; set; }
        [DataMember(Order = 22, IsRequired = true)]
        public double Minimum_Subsequent_Amount { get; set; }
        [DataMember(Order = 23, IsRequired = true)]
        public double Capital_Guaranteed_Amount { get; set; }
        [DataMember(Order = 24, IsRequired = true)]
        public double Capital_Protected_PC { get; set; }
        [DataMember(Order = 25, IsRequired = true)]
        public double Indicative_Participation_Rate { get; set; }
        [DataMember(Order = 26, IsRequired = true)]
        public double Actual_Participation_Rate { get; set; }
        /// <summary>
        /// AllowExtensionOfOffer_YN and AllowOfferExtension (Order 30) are separate members and are
        /// serialized independently.
        /// </summary>
        [DataMember(Order = 27, IsRequired = true)]
        public string AllowExtensionOfOffer_YN { get; set; }
        [DataMember(Order = 28, IsRequired = true)]
        public double Customer_Yield { get; set; }
        [DataMember(Order = 29, IsRequired = true)]
        public string Strategy_Code { get; set; }
        [DataMember(Order = 30, IsRequired = true)]
        public string AllowOfferExtension { get; set; }
        [DataMember(Order = 31, IsRequired = true)]
        public string Redemption_Formula { get; set; }
        [DataMember(Order = 32, IsRequired = true)]
        public double Internal_Cost { get; set; }
        [DataMember(Order = 33, IsRequired = true)]
        public double upfront { get; set; }
        [DataMember(Order = 34, IsRequired = true)]
        public string Certificate_YN { get; set; }
        [DataMember(Order = 35, IsRequired = true)]
        public string PreHedged_YN { get; set; }
        [DataMember(Order = 36, IsRequired = true)]
        public string Discounted_YN { get; set; }
        [DataMember(Order = 37, IsRequired = true)]
        public string Coupon_Payment_YN { get; set; }
        [DataMember(Order = 38, IsRequired = true)]
        public string Coupon_PaymentType { get; set; }
        [DataMember(Order = 39, IsRequired = true)]
        public string CustomerSegment { get; set; }
        [DataMember(Order = 40, IsRequired = true)]
        public string RM_Mapping { get; set; }
        /// <summary>
        /// The lower-case name is part of the wire contract. Renaming the property changes the
        /// element name and breaks peers that use the old one.
        /// </summary>
        [DataMember(Order = 41, IsRequired = true)]
        public System.DateTime holding_date { get; set; }
        [DataMember(Order = 42, IsRequired = true)]
        public string Product_risk_profile { get; set; }
        [DataMember(Order = 43, IsRequired = true)]
        public System.DateTime Date_Of_SC_Approval { get; set; }
        [DataMember(Order = 44, IsRequired = true)]
        public System.DateTime Debit_CutOff_Date { get; set; }
        [DataMember(Order = 45, IsRequired = true)]
        public string CutOff_Time { get; set; }
        [DataMember(Order = 46, IsRequired = true)]
        public string Note_Issuer_Date_Offset { get; set; }
        [DataMember(Order = 47, IsRequired = true)]
        public string Dealing_Online_From { get; set; }
        [DataMember(Order = 48, IsRequired = true)]
        public string Minimum_Redemption { get; set; }
        [DataMember(Order = 49, IsRequired = true)]
        public string Redemption_CutoffTime { get; set; }
        /// <summary>
        /// Tradability is a free string here; Customer_Tradability and CustomerTradability below
        /// carry lookup values of the same kind.
        /// </summary>
        [DataMember(Order = 50, IsRequired = true)]
        public string CustomTypeTradability { get; set; }
        [DataMember(Order = 51, IsRequired = true)]
        public string Redemption_Settlement { get; set; }
        [DataMember(Order = 52, IsRequired = true)]
        public string SoftLimit { get; set; }
        [DataMember(Order = 53, IsRequired = true)]
        public string Secret_key1 { get; set; }
        [DataMember(Order = 54, IsRequired = true)]
        public string Product_type { get; set; }
        /// <summary>
        /// The spelling is the element name on the wire, so it must stay as is to keep matching
        /// other parties.
        /// </summary>
        [DataMember(Order = 55, IsRequired = true)]
        public string product_catagory { get; set; }
        [DataMember(Order = 56, IsRequired = true)]
        public string Flow_YN { get; set; }
    }

    /// <summary>
    /// None of the lookup classes from here on mark members as required, so a missing element just
    /// leaves the property at its default.
    /// </summary>
    [DataContract]
    public class Product_Group
    {
        [DataMember(Order = 1)]
        public string PGM_Product_Group_Name { get; set; }
        /// <summary>
        /// The rating is an int, unlike the string values elsewhere.
        /// </summary>
        [DataMember(Order = 2)]
        public int PGM_Product_Group_Rating { get; set; }
    }

    [DataContract]
    public class Note_Issuer
    {
        /// <summary>
        /// The issuer id is a long, while RMClass_Mapping keeps its id as a string.
        /// </summary>
        [DataMember(Order = 1)]
        public long Issuer_ID { get; set; }
        [DataMember(Order = 2)]
        public string Issuer_Name { get; set; }
    }

    [DataContract]
    public class Asset_Class
    {
        /// <summary>
        /// A type and value pair, one row per asset-class entry.
        /// </summary>
        [DataMember(Order = 1)]
        public string Data_Type { get; set; }
        [DataMember(Order = 2)]
        public string Data_Value { get; set; }
    }

    /// <summary>
    /// The only request class in the file, with two string inputs, appUser and g_strLRCMode.
    /// </summary>
    [DataContract]
    public class ReqCustomerSegment
    {
        [DataMember(Order = 1)]
        public string appUser { get; set; }
        [DataMember(Order = 2)]
        public string g_strLRCMode { get; set; }
    }

    /// <summary>
    /// One customer-segment row, with a numeric id, a code, a name, a behaviour and an active flag.
    /// </summary>
    [DataContract]
    public class Customer_Segment
    {
        [DataMember(Order = 1)]
        public long CM_ID { get; set; }
        [DataMember(Order = 2)]
        public string CM_Code { get; set; }
        [DataMember(Order = 3)]
        public string CM_Name { get; set; }
        [DataMember(Order = 4)]
        public string CM_Behaviour { get; set; }
        /// <summary>
        /// The active flag is a string rather than a bool.
        /// </summary>
        [DataMember(Order = 5)]
        public string CM_Active_YN { get; set; }
    }

    [DataContract]
    public class RMClass_Mapping
    {
        /// <summary>
        /// Name comes before ID in Order here, the reverse of Note_Issuer.
        /// </summary>
        [DataMember(Order = 1)]
        public string RCM_Name { get; set; }
        [DataMember(Order = 2)]
        public string RCM_ID { get; set; }
    }

    [DataContract]
    public class Customer_Tradability
    {
        /// <summary>
        /// This class has a name and id pair; CustomerTradability below has a single data_value
        /// member.
        /// </summary>
        [DataMember(Order = 1)]
        public string trade_Name { get; set; }
        [DataMember(Order = 2)]
        public string trade_ID { get; set; }
    }

    /// <summary>
    /// Holds 69 optional members. Four are DateTime (value, maturity, approval and debit cut-off
    /// dates) and every other one is a string, including amounts and the open and close dates.
    /// </summary>
    [DataContract]
    public class SubScriptionDefaultData
    {
        [DataMember(Order = 1)]
        public string NTD_Product_Name { get; set; }
        [DataMember(Order = 2)]
        public string NTD_Strategy_Code { get; set; }
        [DataMember(Order = 3)]
        public string NTD_Issuer { get; set; }
        [DataMember(Order = 4)]
        public string NTD_Asset_Class { get; set; }
        [DataMember(Order = 5)]
        public string NTD_Currency { get; set; }
        [DataMember(Order = 6)]
        public string NTD_Guarantor { get; set; }
        [DataMember(Order = 7)]
        public string NTD_PerUnit_Equivalent_Amount { get; set; }
        [DataMember(Order = 8)]
        public string NTD_Open_Date { get; set; }
        [DataMember(Order = 9)]
        public string NTD_Close_Date { get; set; }
        /// <summary>
        /// Because the class is deserialized without running a constructor, a missing date element
        /// leaves default(DateTime).
        /// </summary>
        [DataMember(Order = 10)]
        public System.DateTime NTD_Value_Date { get; set; }
        [DataMember(Order = 11)]
        public System.DateTime NTD_Maturity_Date { get; set; }
        [DataMember(Order = 12)]
        public string NTD_Tenor { get; set; }
        [DataMember(Order = 13)]
        public string NTD_Minimum_Issue_Size { get; set; }
        [DataMember(Order = 14)]
        public string NTD_Maximum_Issue_Size { get; set; }
        [DataMember(Order = 15)]
        public string NTD_Minimum_Investment_Amount { get; set; }
        [DataMember(Order = 16)]
        public string NTD_Minimum_Tolerence_Amount { get; set; }
        [DataMember(Order = 17)]
        public string NTD_Maximum_Tolerence_Amount { get; set; }
        [DataMember(Order = 18)]
        public string NTD_ThresholdAmountForNonAICustomer { get; set; }
        [DataMember(Order = 19)]
        public string NTD_Trigger_Amount_Warning { get; set; }
        [DataMember(Order = 20)]
        public string NTD_Withholding_Tax_Applicable_YN { get; set; }
        [DataMember(Order = 21)]
        public string NTD_Organization_Code1 { get; set; }
        [DataMember(Order = 22)]
        public string NTD_Organization_Code2 { get; set; }
        [DataMember(Order = 23)]
        public System.DateTime NTD_Date_Of_SC_Approval { get; set; }
        [DataMember(Order = 24)]
        public string NTD_Secret_Key2 { get; set; }
        [DataMember(Order = 25)]
        public string NTD_Secret_Key1 { get; set; }
        [DataMember(Order = 26)]
        public string NTD_Product_Type { get; set; }
        [DataMember(Order = 27)]
        public System.DateTime NTD_Debit_CutOff_Date { get; set; }
        [DataMember(Order = 28)]
        public string NTD_Capital_Guaranteed_Amount { get; set; }
        [DataMember(Order = 29)]
        public string NTD_Principal_Protected_Amount { get; set; }
        [DataMember(Order = 30)]
        public string NTD_Capital_Protected_PC { get; set; }
        [DataMember(Order = 31)]
        public string NTD_Indicative_Participation_Rate { get; set; }
        [DataMember(Order = 32)]
        public string NTD_Minimum_Subsequent_Amount { get; set; }
        [DataMember(Order = 33)]
        public string NTD_Actual_Participation_Rate { get; set; }
        [DataMember(Order = 34)]
        public string NTD_AllowExtensionOfOffer_YN { get; set; }
        [DataMember(Order = 35)]
        public string NTD_Redemption_Formula { get; set; }
        [DataMember(Order = 36)]
        public string NTD_Transferable_YN_Flag { get; set; }
        [DataMember(Order = 37)]
        public string NTD_Callable_YN { get; set; }
        [DataMember(Order = 38)]
        public string NTD_Customer_Yield { get; set; }
        [DataMember(Order = 39)]
        public string NTD_Internal_Cost { get; set; }
        [DataMember(Order = 40)]
        public string NTD_Remarks { get; set; }
        [DataMember(Order = 41)]
        public string NTD_Denomination { get; set; }
        [DataMember(Order = 42)]
        public string NTD_Maximum_Certificate_Amount { get; set; }
        [DataMember(Order = 43)]
        public string NTD_Created_At { get; set; }
        [DataMember(Order = 44)]
        public string NTD_Created_By { get; set; }
        /// <summary>
        /// CustomerSegment, RMMapping and SoftLimit have no NTD_ prefix but sit in the same record.
        /// </summary>
        [DataMember(Order = 45)]
        public string CustomerSegment { get; set; }
        [DataMember(Order = 46)]
        public string RMMapping { get; set; }
        [DataMember(Order = 47)]
        public string SoftLimit { get; set; }
        /// <summary>
        /// Product_Type is a different member from NTD_Product_Type (Order 26), since the names
        /// differ in case and prefix.
        /// </summary>
        [DataMember(Order = 48)]
        public string Product_Type { get; set; }
        [DataMember(Order = 49)]
        public string NTD_Updated_At { get; set; }
        /// <summary>
        /// The five Misc members are plain strings with no shape fixed by this contract.
        /// </summary>
        [DataMember(Order = 50)]
        public string NTD_Misc1 { get; set; }
        [DataMember(Order = 51)]
        public string NTD_Misc2 { get; set; }
        [DataMember(Order = 52)]
        public string NTD_Misc3 { get; set; }
        [DataMember(Order = 53)]
        public string NTD_Misc4 { get; set; }
        [DataMember(Order = 54)]
        public string NTD_Misc5 { get; set; }
        [DataMember(Order = 55)]
        public string NTD_Max_Orders_Per_Product { get; set; }
        [DataMember(Order = 56)]
        public string NTD_Minimum_Redemption_Amount { get; set; }
        [DataMember(Order = 57)]
        public string NTD_Watch_Level_Target { get; set; }
        [DataMember(Order = 58)]
        public string Coupon_Payment_YN { get; set; }
        [DataMember(Order = 59)]
        public string Certificate_YN { get; set; }
        /// <summary>
        /// Open_Date and Close_Date at Orders 61–62 exist alongside NTD_Open_Date and
        /// NTD_Close_Date, and all four are strings.
        /// </summary>
        [DataMember(Order = 60)]
        public string Special_Payment_YN { get; set; }
        [DataMember(Order = 61)]
        public string Open_Date { get; set; }
        [DataMember(Order = 62)]
        public string Close_Date { get; set; }
        [DataMember(Order = 63)]
        public string NTD_Holding_date { get; set; }
        [DataMember(Order = 64)]
        public string NTD_Payment_TAT { get; set; }
        [DataMember(Order = 65)]
        public string NTD_Order_Start_Time { get; set; }
        [DataMember(Order = 66)]
        public string NTD_Offer_CutOff_Time { get; set; }
        [DataMember(Order = 67)]
        public string NTD_Offer_Close_CutOff_Time { get; set; }
        [DataMember(Order = 68)]
        public string NTD_Redemption_CutOff_Time { get; set; }
        /// <summary>
        /// This is the last member at Order 69; a new member needs an Order above it to keep the
        /// current sequence.
        /// </summary>
        [DataMember(Order = 69)]
        public string NTD_Product_risk_profile { get; set; }
    }

    /// <summary>
    /// A single-string lookup row.
    /// </summary>
    [DataContract]
    public class RiskProfile
    {
        [DataMember(Order = 1)]
        public string data_value { get; set; }
    }

    /// <summary>
    /// It has the same one-member shape as RiskProfile, but its type name differs from
    /// Customer_Tradability.
    /// </summary>
    [DataContract]
    public class CustomerTradability
    {
        [DataMember(Order = 1)]
        public string data_value { get; set; }
    }
}
