/*
 * Declares the WCF data contracts that the bond order-entry service exchanges with its callers: a
 * bond's note-master record, one deal's details, several single-value amount, inventory and
 * issue-size results, and template figures. The types hold no logic and do not reference one
 * another. Each is a flat set of auto-properties, and DataContractSerializer reads and writes only
 * the members marked [DataMember]. Most quantities travel as strings and dates as DateTime, while
 * the template figures use Double.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    #region SVC Application Layer

    #region Bond PelroRio.Bonds.Get.Bond.Note.master.Data
    /// <summary>
    /// No DataMember sets Order or Name, so the serializer writes these members alphabetically by
    /// property name rather than in the order declared here. Reordering the properties leaves the
    /// wire format unchanged, but renaming one changes its element name and breaks callers that
    /// send or expect the old name.
    /// </summary>
    [DataContract]
    public class PelroRio_Bonds_Get_Bond_Note_master_Data
    {
        /// <summary>
        /// ISIN, CUSIP and Note_Master_ID are plain strings with no checks attached, so the
        /// contract accepts any text, or null when the element is omitted.
        /// </summary>
        [DataMember]
        public string ISIN { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        /// <summary>
        /// Rates, prices, limits, sizes and inventory figures in this class are strings, so a value
        /// such as "5.25" arrives unparsed and any arithmetic on it needs a parse first.
        /// </summary>
        [DataMember]
        public string Interest_Rate { get; set; }

        [DataMember]
        public string Template_Sr_No { get; set; }

        /// <summary>
        /// The flags whose names end in YN or _YN are strings, not bools, so nothing in the
        /// contract limits them to two values.
        /// </summary>
        [DataMember]
        public string C_YN_Note_Master { get; set; }

        /// <summary>
        /// DateTime is a value type, so if a message omits this element the property keeps
        /// default(DateTime), 0001-01-01 00:00, instead of null. The same holds for every other
        /// date in this class.
        /// </summary>
        [DataMember]
        public DateTime NM_Last_Coupon_Date { get; set; }

        [DataMember]
        public DateTime Value_Date { get; set; }

        [DataMember]
        public DateTime Close_Date { get; set; }

        [DataMember]
        public string CutOff_Time { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public DateTime NM_Next_Coupon_Date { get; set; }

        [DataMember]
        public string Asset { get; set; }

        [DataMember]
        public string Misc5 { get; set; }

        [DataMember]
        public string Note_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string CUSIP { get; set; }

        [DataMember]
        public string Coupon_Frequency { get; set; }

        [DataMember]
        public string Curve_Code { get; set; }

        [DataMember]
        public string Note_Product_Rating { get; set; }

        /// <summary>
        /// The buy and sell limits are separate members, and nothing in this type relates one to
        /// the other.
        /// </summary>
        [DataMember]
        public string Bond_Cust_Buy_Limit { get; set; }

        [DataMember]
        public string Bond_Cust_Sell_Limit { get; set; }

        [DataMember]
        public string Coupon_PaymentType { get; set; }

        [DataMember]
        public string Restructured_YN { get; set; }

        [DataMember]
        public string NMP_Price_Provider { get; set; }

        [DataMember]
        public string Strategy_Code { get; set; }

        [DataMember]
        public DateTime Maturity_Date { get; set; }

        [DataMember]
        public string Misc6 { get; set; }

        [DataMember]
        public string Note_Master_ID { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Denomination { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string Template_ID { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public string Maximum_Issue_Size { get; set; }

        [DataMember]
        public string Minimum_Investment_Amount { get; set; }

        [DataMember]
        public string Minimum_Issue_Size { get; set; }

        [DataMember]
        public string Verify_YN_Flag { get; set; }

        [DataMember]
        public string NMP_Ask_Price { get; set; }

        [DataMember]
        public string NMP_Bid_Price { get; set; }

        [DataMember]
        public string NMP_Ask_Yield { get; set; }

        [DataMember]
        public string NMP_Bid_Yield { get; set; }

        [DataMember]
        public string Bond_Status { get; set; }

        [DataMember]
        public string Rebate { get; set; }

        [DataMember]
        public DateTime Valuation_Date { get; set; }

        [DataMember]
        public string NM_FACE_VALUE { get; set; }

        [DataMember]
        public DateTime NMP_NXT_CALL_DT { get; set; }

        [DataMember]
        public DateTime NMP_NXT_PUT_DT { get; set; }

        [DataMember]
        public DateTime NMP_NXT_REFIX_DT { get; set; }

        [DataMember]
        public string Bond_Fitch_Rating { get; set; }

        [DataMember]
        public string Trader_Inventory { get; set; }

        [DataMember]
        public string Sales_Inventory { get; set; }

        /// <summary>
        /// These four remaining-inventory strings are independent members. Setting one neither
        /// derives nor updates any other, nor Trader_Inventory or Sales_Inventory.
        /// </summary>
        [DataMember]
        public string Remaining_Trader_Inventory { get; set; }

        [DataMember]
        public string Remaining_Sales_Inventory { get; set; }

        [DataMember]
        public string Remaining_Trader_Inventory_Sell { get; set; }

        [DataMember]
        public string Remaining_Sales_Inventory_Sell { get; set; }

        [DataMember]
        public string RetapYN { get; set; }

        [DataMember]
        public string RetapID { get; set; }

        [DataMember]
        public string subordinated_YN { get; set; }

        [DataMember]
        public string Order_Ipt { get; set; }

        [DataMember]
        public string Order_Onr { get; set; }

        [DataMember]
        public string Order_BookingType { get; set; }

        [DataMember]
        public string Exotic_Misc3 { get; set; }

        [DataMember]
        public string Restricted_Nations { get; set; }

        [DataMember]
        public string Custodian { get; set; }
    }

    #endregion


    #region Bond PelroRio.Bonds.Get.Bond.Deal.Details
    /// <summary>
    /// Carries one deal's customer, dealer, pricing and account fields. Only Maturity_Date and
    /// Start_Date are DateTime, and every other member is a string.
    /// </summary>
    [DataContract]
    public class PelroRio_Bonds_Get_Bond_Deal_Details
    {

        [DataMember] public string Indicative_Yield { get; set; }

        [DataMember] public string Lead_Generator_Id { get; set; }

        [DataMember] public string AI_Per_Bond { get; set; }

        [DataMember] public string NORM_Customer_Tier { get; set; }

        [DataMember] public string Parent_RO_Id { get; set; }

        [DataMember] public string RM_Addon_Info { get; set; }

        [DataMember] public string Lead_Generator_Name { get; set; }

        [DataMember] public string minimum_Coupon { get; set; }

        [DataMember] public string Indicative_Coupon_Rate { get; set; }

        [DataMember] public string Indicative_Price { get; set; }

        [DataMember] public string minimumyield { get; set; }

        [DataMember] public string MaximumPrice { get; set; }

        [DataMember] public string Customer_Id { get; set; }

        [DataMember] public string Customer_Name { get; set; }

        /// <summary>
        /// Customer accounts come in groups: cash, secondary cash, credit cash and security each
        /// carry type, number, currency and amount members, while the payout group carries type,
        /// number and amount only. The members of each group are set independently.
        /// </summary>
        [DataMember] public string Customer_Cash_AC_Type { get; set; }

        [DataMember] public string Nominal_Amount { get; set; }

        [DataMember] public string Book_Name { get; set; }

        [DataMember] public string Dealer_Name { get; set; }

        [DataMember] public string Profit_Spread_PA { get; set; }

        [DataMember] public string Interest_Amount { get; set; }

        [DataMember] public string BS_Direction { get; set; }

        [DataMember] public string Customer_Yield_PA { get; set; }

        [DataMember] public string Misc20 { get; set; }

        [DataMember] public string DirtyPrice { get; set; }

          

        [DataMember] public string Dealer_Yield_PA { get; set; }

        [DataMember] public string BankCost { get; set; }

        [DataMember] public string Dealer_Price { get; set; }

        [DataMember] public string YieldToCall { get; set; }

        [DataMember] public string MarginPrice { get; set; }

        [DataMember] public string ND_Main_RM_Margin { get; set; }

        [DataMember] public string ND_Main_RM_Margin_Amt { get; set; }

        [DataMember] public string ND_Accrued_Int { get; set; }

        [DataMember] public string Cust_Clean_Price { get; set; }

        /// <summary>
        /// Customer_Price and CustomerPrice are distinct members and therefore distinct XML
        /// elements. A value written to one does not appear in the other.
        /// </summary>
        [DataMember] public string Customer_Price { get; set; }

        [DataMember] public string CustomerCost { get; set; }

        [DataMember] public string Customer_Cash_AC_Number { get; set; }

        [DataMember] public string Customer_Cash_AC_Ccy { get; set; }

        [DataMember] public string Customer_Cash_AC_Amount { get; set; }

        [DataMember] public string Customer_Sec_Cash_AC_Type { get; set; }

        [DataMember] public string Margin_Amount { get; set; }

        [DataMember] public string Customer_Sec_Cash_AC_Number { get; set; }

        [DataMember] public string Customer_Sec_Cash_AC_Ccy { get; set; }

        [DataMember] public string Customer_Sec_Cash_AC_Amount { get; set; }

        [DataMember] public string Customer_Credit_Cash_AC_Type { get; set; }

        [DataMember] public string Customer_Credit_Cash_AC_Number { get; set; }

        [DataMember] public string Customer_Credit_Cash_AC_Ccy { get; set; }

        [DataMember] public string Customer_Credit_Cash_AC_Amount { get; set; }

        [DataMember] public string Customer_Sec_AC_Type { get; set; }

        [DataMember] public string Customer_Payout_Cash_AC_Type { get; set; }

        [DataMember] public string Customer_Payout_Cash_AC_Number { get; set; }

        [DataMember] public string Customer_Payout_Cash_AC_Amount { get; set; }

        [DataMember] public string Tenor_Days { get; set; }

        [DataMember] public string CustomerPrice { get; set; }

        [DataMember] public string Fill_Reference_No { get; set; }

        [DataMember] public string Customer_Sec_AC_Number { get; set; }

        [DataMember] public string Customer_Sec_AC_Ccy { get; set; }

        [DataMember] public string Customer_Sec_AC_Amount { get; set; }

        [DataMember] public string Remark { get; set; }

        [DataMember] public string Note_Product_Name { get; set; }

        [DataMember] public string Note_Ccy { get; set; }

        /// <summary>
        /// As DateTime values, Maturity_Date and Start_Date fall back to 0001-01-01 rather than
        /// null when a message leaves them out.
        /// </summary>
        [DataMember] public DateTime Maturity_Date { get; set; }

        [DataMember] public DateTime Start_Date { get; set; }

        [DataMember] public string Misc5 { get; set; }


    }

    #endregion


    #region Bond Get.Note.Amount.Sell.Bond
    /// <summary>
    /// Both this type and the next expose a member named Net_Nominal_Amount. The default data
    /// contract name is the class name, so the two results stay distinct on the wire even though
    /// the member names match.
    /// </summary>
    [DataContract]
    public class PelroRio_Bonds_Get_Note_Amount_Sell_Bond
    {
        [DataMember]
        public string Net_Nominal_Amount { get; set; }

    }

    #endregion

    #region Bond PelroRio.Bonds.Get.Total.Remaining.Inventory.Bond
    /// <summary>
    /// Holds a single string amount, null if the element is absent, so a caller must parse it
    /// before any comparison with other amounts.
    /// </summary>
    [DataContract]
    public class PelroRio_Bonds_Get_Total_Remaining_Inventory_Bond
    {
        [DataMember]
        public string Net_Nominal_Amount { get; set; }

    }

    #endregion

    #region Bond PelroRio.Bonds.Get.Total.Limit.Inventory
    [DataContract]
    public class PelroRio_Bonds_Get_Total_Limit_Inventory
    {
        [DataMember]
        public string Total_Limit_Inventory { get; set; }

    }

    #endregion

    #region Bond PelroRio.Bonds.Get.Note.Remaining.Issue.Size
    /// <summary>
    /// Remaining_Issue and Maximum_Issue_Size are both strings, so comparing the remaining amount
    /// with the maximum means parsing both first.
    /// </summary>
    [DataContract]
    public class PelroRio_Bonds_Get_Note_Remaining_Issue_Size
    {
        [DataMember]
        public string Remaining_Issue { get; set; }
        [DataMember]
        public string Maximum_Issue_Size { get; set; }

    }

    #endregion

    #region PelroRio_Bonds_Get_Template_Data
    /// <summary>
    /// Unlike the other contracts, this one types its yields, spreads, rates and conversion figures
    /// as Double. An omitted element therefore yields 0.0, which cannot be told apart from a real
    /// zero. underlying_Asset, Reference_Share_Price, Coversion_Premium and Face_Value remain
    /// strings.
    /// </summary>
    [DataContract]
    public class PelroRio_Bonds_Get_Template_Data
    {
        [DataMember]
        public Double Bid_YTC { get; set; }

        [DataMember]
        public Double  Offer_YTC { get; set; }

        [DataMember]
        public Double Initial_Spread { get; set; }

        [DataMember]
        public Double Step_Up_Margin { get; set; }

        [DataMember]
        public Double Swap_Offer_Rate { get; set; }

        /// <summary>
        /// First_Call_Date, Step_Up_Date and Distribution_Payment_Date are DateTime, so a missing
        /// value reads as 0001-01-01.
        /// </summary>
        [DataMember]
        public DateTime First_Call_Date { get; set; }

        [DataMember]
        public string underlying_Asset { get; set; }

        [DataMember]
        public DateTime Step_Up_Date { get; set; }

        [DataMember]
        public DateTime Distribution_Payment_Date { get; set; }

        [DataMember]
        public Double Initial_Distribution_Rate { get; set; }

        [DataMember]
        public string Reference_Share_Price { get; set; }

        [DataMember]
        public string Coversion_Premium { get; set; }

        [DataMember]
        public Double Conversion_Ratio { get; set; }

        [DataMember]
        public Double Conversion_Price { get; set; }

        [DataMember]
        public string Face_Value { get; set; }
             

    }

    #endregion

    #endregion

}
