/*
 * Defines the row shape returned for a bond listing and a separate total-count contract beside it.
 * The row carries identifiers, ratings, limits, inventory figures, flags and dates. Most values,
 * including prices, amounts and identifiers, are strings; the yields are doubles, while the coupon
 * rate and face value are floats. Callers therefore parse and format numbers themselves. Each
 * member is serialized under its exact property name, so names that differ only in case, such as
 * misc2 and Misc1, are distinct wire fields. The count contract wraps a single string so that a
 * total can travel apart from the rows.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.DataContract
{
    /// <summary>
    /// The contract name and namespace come from the class and its CLR namespace because the
    /// attribute sets neither. No Order is given, so the XML form writes members in ordinal name
    /// order. Names starting with a lower-case letter sort after all upper-case ones.
    /// </summary>
    [DataContract]
    public class Pelrorio_Bonds_Browser_Data_DataContract
    {
        /// <summary>
        /// A string count. Nothing here requires it to be numeric, and an unset value is null.
        /// </summary>
        [DataMember]
        public string No_Of_Orders { get; set; }

        [DataMember]
        public string Bond_Contingent_Condition { get; set; }

        /// <summary>
        /// The wire name is the lower-case currency, so a client that sends Currency does not fill
        /// this member.
        /// </summary>
        [DataMember]
        public string currency { get; set; }

        [DataMember]
        public string Strategy_Code { get; set; }

        [DataMember]
        public string Secret_Key1 { get; set; }

        [DataMember]
        public string Note_Product_Rating { get; set; }

        [DataMember]
        public string CUSIP { get; set; }

        [DataMember]
        public string Recommandation_Direction { get; set; }

        [DataMember]
        public string Discrete_YN { get; set; }

        [DataMember]
        public string Note_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Misc4 { get; set; }

        [DataMember]
        public string VariablePriceYN { get; set; }

        [DataMember]
        public string Misc5 { get; set; }

        [DataMember]
        public string Remarks { get; set; }

        /// <summary>
        /// Here the note master id is a string, while the note price and template contracts carry
        /// it as a long. Moving a value between them needs a conversion that can fail on empty or
        /// non-numeric text.
        /// </summary>
        [DataMember]
        public string Note_master_ID { get; set; }

        [DataMember]
        public string ISIN { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Issuer_Name { get; set; }

        [DataMember]
        public string Denomination_CCY { get; set; }

        [DataMember]
        public string Fixing_frequency { get; set; }

        /// <summary>
        /// Yields are doubles and default to 0 when unset, but the bid and ask prices that follow
        /// are strings. A missing price therefore arrives as null, while a missing yield arrives as
        /// 0.
        /// </summary>
        [DataMember]
        public double Bid_Yield { get; set; }

        [DataMember]
        public double Ask_Yield { get; set; }

        [DataMember]
        public string Bid_Price { get; set; }

        [DataMember]
        public string Ask_Price { get; set; }

        /// <summary>
        /// A float holds about seven significant digits. 4.125 is stored exactly, but 4.1 becomes
        /// roughly 4.0999999, which can show up when the value is formatted.
        /// </summary>
        [DataMember]
        public float Coupon_Rate { get; set; }

        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Last_Active_YN_Flag { get; set; }

        [DataMember]
        public string Guarantor { get; set; }

        [DataMember]
        public string Issuer_ID { get; set; }

        [DataMember]
        public string NM_Custodian { get; set; }

        [DataMember]
        public string NM_Country { get; set; }

        [DataMember]
        public string Holiday_CCY { get; set; }

        /// <summary>
        /// These DateTime members cannot be null. An unset date serializes as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Last_Coupon_Date { get; set; }

        [DataMember]
        public DateTime Next_Coupon_Date { get; set; }

        [DataMember]
        public DateTime Maturity_Date { get; set; }

        [DataMember]
        public string Restructured_YN { get; set; }

        [DataMember]
        public string Limit_Amt { get; set; }

        /// <summary>
        /// trade_date and value_date start with a lower-case letter, so they are separate from
        /// Trade_Date in the template contract. In ordinal order they sort after the upper-case
        /// names.
        /// </summary>
        [DataMember]
        public DateTime trade_date { get; set; }

        [DataMember]
        public DateTime value_date { get; set; }

        [DataMember]
        public string Active_YN_Flag { get; set; }

        [DataMember]
        public string PreHedged_YN { get; set; }

        [DataMember]
        public DateTime Record_date { get; set; }

        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string Curve_Code { get; set; }

        [DataMember]
        public string Credit_Spread { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public DateTime Last_Updated_At { get; set; }

        [DataMember]
        public string Last_Updated_By { get; set; }

        [DataMember]
        public string Misc6 { get; set; }

        [DataMember]
        public string Bond_Fitch_Rating { get; set; }

        [DataMember]
        public string Bond_Primary_Rating { get; set; }

        [DataMember]
        public string Bond_Local_Rating { get; set; }

        [DataMember]
        public string Bond_Trader_Inventory { get; set; }

        [DataMember]
        public string NMP_Price_Provider { get; set; }

        [DataMember]
        public string PromotionYN { get; set; }

        [DataMember]
        public DateTime Open_Date { get; set; }

        [DataMember]
        public DateTime Close_Date { get; set; }

        [DataMember]
        public DateTime Valuation_Date { get; set; }

        [DataMember]
        public string YearBasis { get; set; }

        [DataMember]
        public string WITHHOLDING_TAX_YN { get; set; }

        /// <summary>
        /// Last_Offer_Price and last_bid_Price are strings here but doubles in the note price
        /// contract. Copying between the two needs parsing or formatting.
        /// </summary>
        [DataMember]
        public string Last_Offer_Price { get; set; }

        [DataMember]
        public string last_bid_Price { get; set; }

        [DataMember]
        public string CutOff_Time { get; set; }

        [DataMember]
        public string SoftLimit { get; set; }

        [DataMember]
        public string Denomination { get; set; }

        /// <summary>
        /// The wire name is the lower-case word type.
        /// </summary>
        [DataMember]
        public string type { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Template_Sr_No { get; set; }

        [DataMember]
        public string Minimum_Investment_Amount { get; set; }

        [DataMember]
        public string Maximum_Issue_Size { get; set; }

        [DataMember]
        public string Minimum_Issue_Size { get; set; }

        [DataMember]
        public string Minimum_Subsequent_Amount { get; set; }

        [DataMember]
        public string Coupon_PaymentType { get; set; }

        [DataMember]
        public string Index_Name { get; set; }

        [DataMember]
        public string Curve_Name { get; set; }

        [DataMember]
        public string Spread_bps { get; set; }

        [DataMember]
        public string Template_Name { get; set; }

        [DataMember]
        public string Number_Of_Units { get; set; }

        [DataMember]
        public string Bond_Cust_Buy_Limit { get; set; }

        [DataMember]
        public string Bond_Cust_Sell_Limit { get; set; }

        [DataMember]
        public string Asset { get; set; }

        [DataMember]
        public string HK_On_Shelf_YN { get; set; }

        /// <summary>
        /// A float represents every integer up to 16,777,216 exactly, but not 16,777,217. A larger
        /// face value can come back rounded.
        /// </summary>
        [DataMember]
        public float NM_FACE_VALUE { get; set; }

        [DataMember]
        public string Subordinated_YN { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string BBID { get; set; }

        [DataMember]
        public string Exotic_Misc3 { get; set; }

        /// <summary>
        /// The inventory figures are strings. Nothing here checks that a remaining amount is at
        /// most its total.
        /// </summary>
        [DataMember]
        public string Trader_Inventory { get; set; }

        [DataMember]
        public string Sales_Inventory { get; set; }

        [DataMember]
        public string Remaining_Trader_Inventory { get; set; }

        [DataMember]
        public string Remaining_Sales_Inventory { get; set; }

        [DataMember]
        public string NM_Bond_Type { get; set; }

        [DataMember]
        public string C_YN_Order_Input { get; set; }

        [DataMember]
        public string Exotic_Misc4 { get; set; }

        [DataMember]
        public string IPT { get; set; }

        [DataMember]
        public string Restricted_Nations { get; set; }

        [DataMember]
        public string Accrued_Int { get; set; }

        [DataMember]
        public string Prematured_YN { get; set; }

        [DataMember]
        public string C_YN_Auto_Rules { get; set; }

        [DataMember]
        public string Exotic_Misc7 { get; set; }

        [DataMember]
        public string IR_Callable_YN { get; set; }

        [DataMember]
        public string Product_Bundle_Code { get; set; }

        [DataMember]
        public string Exotic_Misc1 { get; set; }

        [DataMember]
        public string Exotic_Misc2 { get; set; }

        [DataMember]
        public string Call_Notification_Time { get; set; }

        [DataMember]
        public string Put_Notification_Time { get; set; }

        [DataMember]
        public string Coupon_Step_Up { get; set; }

        [DataMember]
        public string Step_Up_Coupon_Rate { get; set; }

        [DataMember]
        public string Step_Down_Coupon_Rate { get; set; }

        [DataMember]
        public string Sales_Inventory_Sell { get; set; }

        [DataMember]
        public string Trader_Inventory_Sell { get; set; }

        [DataMember]
        public string Accrued_Int_IND { get; set; }

        [DataMember]
        public string Dirty_price { get; set; }

        /// <summary>
        /// This member's wire name is misc2, which differs in case from Misc1 and the other Misc
        /// members. A client must match that case.
        /// </summary>
        [DataMember]
        public string misc2 { get; set; }
    }

    /// <summary>
    /// A separate contract holding only the total, so a count can be returned without any rows.
    /// </summary>
    [DataContract]
    public class Pelrorio_Bonds_Browser_Data_DataContract_Count
    {
        /// <summary>
        /// The total is a string, so a reader must parse it and allow for null.
        /// </summary>
        [DataMember]
        public string TotalCount { get; set; }
    }
}
