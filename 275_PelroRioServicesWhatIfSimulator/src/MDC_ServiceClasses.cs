/*
 * Defines plain property bags that carry simulator data between the service and its callers
 * through System.Runtime.Serialization. No class holds logic, validation or shared state, so every
 * value is whatever the producer assigned. Unset numbers read as zero, strings as null and dates
 * as DateTime.MinValue. The classes from DC_AccounType to DC_CollID are small lookup records. Each
 * later class holds one row of a wider result: FD data, exposure, collateral, closing balances,
 * outstanding, third-party, simulated, draft or collateral deals. No member sets an explicit Name,
 * so renaming a property changes the element name that callers see.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.WhatIfSimulator
{
    /// <summary>
    /// Holds a single rule string. With only one member, Order = 0 does not yet change the element
    /// order, but it pins this member first if more members are added.
    /// </summary>
    [DataContract]
    public class DC_AccounType
    {

        /// <summary>
        /// SIRule stays a raw string, and nothing here checks its content, so null or empty text
        /// passes through unchanged.
        /// </summary>
        [DataMember(Order = 0)]
        public string SIRule { get; set; }

    }

    [DataContract]
    public class DC_Facility
    {

        /// <summary>
        /// Order 0 and 1 fix FacDesc before PortfolioName on the wire, whatever their alphabetical
        /// order.
        /// </summary>
        [DataMember(Order = 0)]
        public string FacDesc { get; set; }
        [DataMember(Order = 1)]
        public string PortfolioName { get; set; }
        
    }

    [DataContract]
    public class DC_CustomerDetails
    {
        /// <summary>
        /// DisabledFlag is a non-nullable bool, so a record built without setting it reports false,
        /// which cannot be told apart from an explicit false.
        /// </summary>
        [DataMember(Order = 0)]
        public bool DisabledFlag { get; set; }
        [DataMember(Order = 1)]
        public string CustomerName { get; set; } 

    }

    /// <summary>
    /// These members have no Order, so the serializer writes them sorted by name: CCY goes out
    /// before Exchange_Name even though it is declared second.
    /// </summary>
    [DataContract]
    public class DC_ExchangeName
    {
        [DataMember]
        public string Exchange_Name { get; set; }

        /// <summary>
        /// CCY is a free string; no length or code format is enforced here.
        /// </summary>
        [DataMember]
        public string CCY { get; set; }
    }

    /// <summary>
    /// With no Order on any member, elements go out alphabetically (Code, LongName, QuotedAgainst,
    /// SettlementMode, TypeAsset, TypeMarket), not in declaration order.
    /// </summary>
    [DataContract]
    public class DC_ShareCode
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string LongName { get; set; }


        /// <summary>
        /// SettlementMode is also a string on DC_OutstandingDeals and DC_SimulationDeals, so values
        /// copied between them need no conversion.
        /// </summary>
        [DataMember]
        public string SettlementMode { get; set; }


        [DataMember]
        public string TypeMarket { get; set; }


        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string QuotedAgainst { get; set; }
    }

    /// <summary>
    /// The lower-case property names are the element names, and XML names are case-sensitive, so a
    /// client sending "SICurrency" would not fill sicurrency. Sorted by name, accountno is written
    /// first.
    /// </summary>
    [DataContract]
    public class DC_settlementCcy
    {
        [DataMember]
        public string sicurrency { get; set; }
        [DataMember]
        public string accountno { get; set; }


    }

    [DataContract]
    public class DC_CollID
    {
        [DataMember]
        public string ID { get; set; }
        /// <summary>
        /// colAmt and ColRef are long, so a fractional amount cannot be held here and an unset one
        /// reads as 0.
        /// </summary>
        [DataMember]
        public long colAmt { get; set; }
        [DataMember]
        public string currency { get; set; }
        /// <summary>
        /// ColRef is a long here but a string in DC_FDData and DC_CollateralDeals, so matching
        /// across these classes needs a conversion, such as 123 to "123".
        /// </summary>
        [DataMember]
        public long ColRef { get; set; }
        [DataMember]
        public string CollateralDesc { get; set; }
        [DataMember]
        public string char4 { get; set; }
        /// <summary>
        /// ExchRate is a string here, a float in DC_CollateralData and a double in
        /// DC_CollateralDeals, so moving a rate between them means parsing, which fails on
        /// non-numeric text.
        /// </summary>
        [DataMember]
        public string ExchRate { get; set; }
        [DataMember]
        public string num2 { get; set; }
    }
    /// <summary>
    /// Holds one FD row that combines customer, facility, collateral and exposure values.
    /// </summary>
    public class DC_FDData
    {
        [DataMember(Order = 0)]
        public long Customer_id { get; set; }

        [DataMember(Order = 1)]
        public string CustomerName { get; set; }

        [DataMember(Order = 2)]
        public string Char5 { get; set; }

        [DataMember(Order = 3)]
        public string FacType { get; set; }

        [DataMember(Order = 4)]
        public string Char2 { get; set; }

        [DataMember(Order = 5)]
        public string char3 { get; set; }

        /// <summary>
        /// ColRef is a string in this class.
        /// </summary>
        [DataMember(Order = 6)]
        public string ColRef { get; set; }

        [DataMember(Order = 7)]
        public string Collateral_code { get; set; }

        [DataMember(Order = 8)]
        public string Currency { get; set; }

        /// <summary>
        /// MOF and Revised_MOF are independent floats; nothing here keeps them related.
        /// </summary>
        [DataMember(Order = 9)]
        public float MOF { get; set; }

        [DataMember(Order = 10)]
        public float Revised_MOF { get; set; }

        /// <summary>
        /// ExposureAmount is a float with about seven significant digits, while ExposureAmountSGD
        /// is a double. A value such as 123456789.12 would read back as 123456792 in the float
        /// field.
        /// </summary>
        [DataMember(Order = 11)]
        public float ExposureAmount { get; set; }
        [DataMember(Order = 12)]
        public double ExposureAmountSGD { get; set; }

        [DataMember(Order = 13)]
        public double Revised_Collateral { get; set; }

        [DataMember(Order = 14)]
        public float Ask_Rate { get; set; }

        [DataMember(Order = 15)]
        public string Remark { get; set; }
    }
    /// <summary>
    /// Holds one exposure row with paired Before and After amounts, each in its own currency and in
    /// SGD. Every field is set on its own, so nothing here ensures that ExposureAmountSGDAfter
    /// agrees with ExposureAmountAfter.
    /// </summary>
    public class DC_ExposureData
    {

        [DataMember(Order = 0)]
        public long Customer_id { get; set; }

        [DataMember(Order = 1)]
        public string CustomerName { get; set; }

        [DataMember(Order = 2)]
        public string FacType { get; set; }

        [DataMember(Order = 3)]
        public string Sec_Group { get; set; }

        [DataMember(Order = 4)]
        public float MOF { get; set; }

        [DataMember(Order = 5)]
        public string ExpoCcy { get; set; }

        [DataMember(Order = 6)]
        public float LimitAmount { get; set; }

        [DataMember(Order = 7)]
        public float LimitAmountSGD { get; set; }

        [DataMember(Order = 8)]
        public float ExposureAmountBefore { get; set; }

        [DataMember(Order = 9)]
        public float ExposureAmountSGDBefore { get; set; }

        [DataMember(Order = 10)]
        public float ExposureAmountAfter { get; set; }

        [DataMember(Order = 11)]
        public float ExposureAmountSGDAfter { get; set; }

        /// <summary>
        /// Drawing_Limit, Revised_Collateral, TotalExposureAmountSGD and the top-up and sell-down
        /// amounts are double, while the limit and exposure amounts above are float. C# widens the
        /// float operand, so expressions that mix them are evaluated in double.
        /// </summary>
        [DataMember(Order = 12)]
        public double Drawing_Limit { get; set; }

        [DataMember(Order = 13)]
        public double Revised_Collateral { get; set; }

        [DataMember(Order = 14)]
        public double TotalExposureAmountSGD { get; set; }

        [DataMember(Order = 15)]
        public string Account_type { get; set; }

        [DataMember(Order = 16)]
        public float Revised_MOF { get; set; }

        [DataMember(Order = 17)]
        public double Cash_TopUp { get; set; }

        [DataMember(Order = 18)]
        public double Sec_TopUp { get; set; }

        [DataMember(Order = 19)]
        public double Sec_SellDown { get; set; }

        /// <summary>
        /// Margin_Call and Marginstatus are free strings, and no set of allowed values is enforced
        /// here.
        /// </summary>
        [DataMember(Order = 20)]
        public string Margin_Call { get; set; }

        [DataMember(Order = 21)]
        public string Marginstatus { get; set; }

        /// <summary>
        /// ShortfallAmount is a float that reads 0 when unset, the same as a real zero shortfall.
        /// </summary>
        [DataMember(Order = 22)]
        public float ShortfallAmount { get; set; }
    }
    /// <summary>
    /// Holds one collateral position row: raw quantity and price, their caps, market and collateral
    /// values in own currency and SGD, and several computation results. Every field is assigned by
    /// the producer; none is derived inside this class.
    /// </summary>
    public class DC_CollateralData
    {
         [DataMember(Order = 0)]
        public long Customer_id { get; set; }
        
        [DataMember(Order = 1)]
        public string FacilityType { get; set; }
        
        [DataMember(Order = 2)]
        public string Sec_Group { get; set; }
        
        [DataMember(Order = 3)]
        public string StockCode { get; set; }
        
        [DataMember(Order = 4)]
        public string StockName { get; set; }
        
        /// <summary>
        /// SCL_YN, Margin_YN and Suspended_YN are strings rather than bools, so they can carry any
        /// text, including null, not just two states.
        /// </summary>
        [DataMember(Order = 5)]
        public string SCL_YN { get; set; }
        
        [DataMember(Order = 6)]
        public float ValueCap { get; set; }
        
        [DataMember(Order = 7)]
        public string Margin_YN { get; set; }
        
        /// <summary>
        /// Quantity is a float, so counts above 16,777,216 are not all exact; 16,777,217, for
        /// example, is stored as 16,777,216.
        /// </summary>
        [DataMember(Order = 8)]
        public float Quantity { get; set; }
        
        [DataMember(Order = 9)]
        public float VolumeCap { get; set; }
        
        [DataMember(Order = 10)]
        public float Market_Price { get; set; }
        
        [DataMember(Order = 11)]
        public float PriceCap { get; set; }
        
        [DataMember(Order = 12)]
        public string currency { get; set; }
        
        [DataMember(Order = 13)]
        public float ExchRate { get; set; }
        
        [DataMember(Order = 14)]
        public float Market_Value { get; set; }
        
        [DataMember(Order = 15)]
        public float Market_Value_SGD { get; set; }
        
        [DataMember(Order = 16)]
        public float Coll_Price { get; set; }
        
        [DataMember(Order = 17)]
        public float CollateralValue { get; set; }
        
        [DataMember(Order = 18)]
        public float CollateralValue_SGD { get; set; }
        
        /// <summary>
        /// CollateralValue_SGD_FOR_SCLValueCap is a separate float from CollateralValue_SGD, and
        /// the class keeps no link between the two.
        /// </summary>
        [DataMember(Order = 19)]
        public float CollateralValue_SGD_FOR_SCLValueCap { get; set; }
        
        [DataMember(Order = 20)]
        public double TotalExposureAmountSGD { get; set; }
        
        [DataMember(Order = 21)]
        public float SCL { get; set; }
        
        [DataMember(Order = 22)]
        public float SCL_ComputatedValue { get; set; }
        
        [DataMember(Order = 23)]
        public float SCL_Computation { get; set; }
        
        [DataMember(Order = 24)]
        public float ValueCap_Computation { get; set; }
        
        [DataMember(Order = 25)]
        public string Suspended_YN { get; set; }
        
        [DataMember(Order = 26)]
        public string DeListed { get; set; }
        
        [DataMember(Order = 27)]
        public string Country_Exposure_Code { get; set; }
        
        /// <summary>
        /// Unlike the float collateral values above, AdjustedCollateralValue is a double.
        /// </summary>
        [DataMember(Order = 28)]
        public double AdjustedCollateralValue { get; set; }
    }
    /// <summary>
    /// Holds one account balance row. Closing, simulated and draft amounts come as own-currency and
    /// SGD pairs, with Total_Closing_Balance_SGD as a double.
    /// </summary>
    public class DC_AccClosingBal
    {

        /// <summary>
        /// CEHDC_Customer_ID is a long, so a row with no customer set reports 0.
        /// </summary>
        [DataMember(Order = 0)]
        public long CEHDC_Customer_ID { get; set; }

        [DataMember(Order = 1)]
        public string Facility_Description { get; set; }

        [DataMember(Order = 2)]
        public string Account_No { get; set; }

        [DataMember(Order = 3)]
        public string AccountType { get; set; }

        [DataMember(Order = 4)]
        public string SICurrency { get; set; }

        [DataMember(Order = 5)]
        public float Closing_Balance { get; set; }

        [DataMember(Order = 6)]
        public float Closing_Balance_SGD { get; set; }

        [DataMember(Order = 7)]
        public float Simulated_ClosingBalance { get; set; }

        [DataMember(Order = 8)]
        public float Simulated_ClosingBalanceSGD { get; set; }

        [DataMember(Order = 9)]
        public double Total_Closing_Balance_SGD { get; set; }
        /// <summary>
        /// Ledger_bal, Unclear_Trans and Earmark_Amt are separate floats; nothing here requires
        /// Closing_Balance to equal any combination of them.
        /// </summary>
        [DataMember(Order = 10)]
        public float Ledger_bal { get; set; }
        [DataMember(Order = 11)]
        public float Unclear_Trans { get; set; }
        [DataMember(Order = 12)]
        public float Earmark_Amt { get; set; }
        [DataMember(Order = 13)]
        public float Draft_Trans_Amt { get; set; }
        [DataMember(Order = 14)]
        public float Draft_Trans_Amt_SGD { get; set; }
    }
    /// <summary>
    /// Holds one outstanding deal row. Qty, Price, Amount, Exch_Rate and AmountSGD are all floats
    /// set independently, so Amount is not recomputed from Qty and Price here.
    /// </summary>
    public class DC_OutstandingDeals
    {
        [DataMember(Order = 0)]
        public long Customer_Id { get; set; }
        [DataMember(Order = 1)]
        public string Portfolio { get; set; }
        [DataMember(Order = 2)]
        public string AccNo { get; set; }
        [DataMember(Order = 3)]
        public string AccType { get; set; }
        [DataMember(Order = 4)]
        public string Sec_Group { get; set; }
        [DataMember(Order = 5)]
        public string Template_Name { get; set; }
        [DataMember(Order = 6)]
        public string Tran_Code { get; set; }
        [DataMember(Order = 7)]
        public string Deal_Ref { get; set; }
        [DataMember(Order = 8)]
        public string Status { get; set; }
        /// <summary>
        /// Direction and Status are plain strings with no enforced values.
        /// </summary>
        [DataMember(Order = 9)]
        public string Direction { get; set; }
        [DataMember(Order = 10)]
        public string Stock_Code { get; set; }
        [DataMember(Order = 11)]
        public string Stock_Name { get; set; }
        [DataMember(Order = 12)]
        public float Qty { get; set; }
        [DataMember(Order = 13)]
        public float Price { get; set; }
        [DataMember(Order = 14)]
        public string Currency { get; set; }
        [DataMember(Order = 15)]
        public float Amount { get; set; }
        [DataMember(Order = 16)]
        public string SettlementMode { get; set; }
        /// <summary>
        /// DealID and Deal_Ref are separate strings that travel unchanged, with no link kept
        /// between them.
        /// </summary>
        [DataMember(Order = 17)]
        public string DealID { get; set; }
        [DataMember(Order = 18)]
        public float Exch_Rate { get; set; }
        [DataMember(Order = 19)]
        public float AmountSGD { get; set; }
    }
    /// <summary>
    /// Holds one third-party transaction row. Its three DateTime fields are non-nullable, so a
    /// missing date is sent as DateTime.MinValue rather than omitted.
    /// </summary>
    public class DC_ThirdPartyTransactions
    {
        [DataMember(Order = 0)]
        public string Customer_Name { get; set; }
        [DataMember(Order = 1)]
        public long Customer_Id { get; set; }
        [DataMember(Order = 2)]
        public string Portfolio { get; set; }
        [DataMember(Order = 3)]
        public string Asset_Code { get; set; }
        [DataMember(Order = 4)]
        public string LongName { get; set; }
        [DataMember(Order = 5)]
        public string Sec_Group { get; set; }
        [DataMember(Order = 6)]
        public DateTime Start_Date { get; set; }
        [DataMember(Order = 7)]
        public DateTime Fixing_Date { get; set; }
        [DataMember(Order = 8)]
        public DateTime Maturity_Date { get; set; }
        [DataMember(Order = 9)]
        public float Qty { get; set; }

    }
    /// <summary>
    /// Holds one simulated deal row. AMTSGD is not tied to AMT times Exch_Rate: AMT 1000 at
    /// Exch_Rate 1.35 gives AMTSGD 1350 only if the producer set it that way.
    /// </summary>
    public class DC_SimulationDeals
    {
        [DataMember(Order = 0)]
        public string Portfolio { get; set; }
        [DataMember(Order = 1)]
        public string Sec_Group { get; set; }
        [DataMember(Order = 2)]
        public string TransCode { get; set; }
        [DataMember(Order = 3)]
        public string StockCode { get; set; }
        [DataMember(Order = 4)]
        public string StockName { get; set; }
        [DataMember(Order = 5)]
        public float Quantity { get; set; }
        [DataMember(Order = 6)]
        public float Price { get; set; }
        [DataMember(Order = 7)]
        public string Ccy { get; set; }
        [DataMember(Order = 8)]
        public float AMT { get; set; }
        [DataMember(Order = 9)]
        public long Customer_ID { get; set; }
        [DataMember(Order = 10)]
        public string SettlementMode { get; set; }
        [DataMember(Order = 11)]
        public string char8 { get; set; }
        [DataMember(Order = 12)]
        public string Acc_No { get; set; }
        [DataMember(Order = 13)]
        public float Exch_Rate { get; set; }
        [DataMember(Order = 14)]
        public float AMTSGD { get; set; }

        
    }
    /// <summary>
    /// Holds identifier links for a draft deal. Five of the ids are long, so an unset one reads as
    /// 0, while TI_DealNo is a string and can be null.
    /// </summary>
    public class DC_DraftDeals
    {
        [DataMember(Order = 0)]
        public long CD_ID { get; set; }
        [DataMember(Order = 1)]
        public long ed_id { get; set; }
        [DataMember(Order = 2)]
        public long char9 { get; set; }
        [DataMember(Order = 3)]
        public long Note_Deal_Id { get; set; }
        [DataMember(Order = 4)]
        public long Note_Master_Id { get; set; }
        [DataMember(Order = 5)]
        public string TI_DealNo { get; set; }
    }
    /// <summary>
    /// Holds a full collateral deal record with audit fields. Flags such as LiquidYN, Active_YN,
    /// Draft_YN and Verified_YN are strings rather than bools.
    /// </summary>
    public class DC_CollateralDeals
    {
        [DataMember(Order = 0)]
        public long CD_CM_ID { get; set; }
        [DataMember(Order = 1)]
        public string Collateral_Code { get; set; }
        [DataMember(Order = 2)]
        public string ColType { get; set; }
        [DataMember(Order = 3)]
        public string ColRef { get; set; }
        [DataMember(Order = 4)]
        public string AccNo { get; set; }
        [DataMember(Order = 5)]
        public string Currency { get; set; }
        [DataMember(Order = 6)]
        public string Num1 { get; set; }
        [DataMember(Order = 7)]
        public float ColAmt { get; set; }
        [DataMember(Order = 8)]
        public string CollateralDesc { get; set; }
        /// <summary>
        /// Date1, Date2, Inserted_At and Updated_At are non-nullable DateTime values, so any left
        /// unset carry DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 9)]
        public DateTime Date1 { get; set; }
        [DataMember(Order = 10)]
        public DateTime Date2 { get; set; }
        [DataMember(Order = 11)]
        public string char5 { get; set; }
        [DataMember(Order = 12)]
        public string char10 { get; set; }
        [DataMember(Order = 13)]
        public DateTime Inserted_At { get; set; }
        [DataMember(Order = 14)]
        public string Inserted_By { get; set; }
        [DataMember(Order = 15)]
        public DateTime Updated_At { get; set; }
        [DataMember(Order = 16)]
        public string Updated_By { get; set; }
        [DataMember(Order = 17)]
        public string LiquidYN { get; set; }
        [DataMember(Order = 18)]
        public string Active_YN { get; set; }
        [DataMember(Order = 19)]
        public string Draft_YN { get; set; }
        [DataMember(Order = 20)]
        public long Customer_ID { get; set; }
        [DataMember(Order = 21)]
        public string SysCode { get; set; }
        [DataMember(Order = 22)]
        public string Verified_YN { get; set; }
        [DataMember(Order = 23)]
        public string Char8 { get; set; }
        [DataMember(Order = 24)]
        public string Char7 { get; set; }
        [DataMember(Order = 25)]
        public string Num10 { get; set; }
        [DataMember(Order = 26)]
        public string Char9 { get; set; }
        /// <summary>
        /// ExchRate is a double in this class.
        /// </summary>
        [DataMember(Order = 27)]
        public double ExchRate { get; set; }
        [DataMember(Order = 28)]
        public string Char2 { get; set; }
        [DataMember(Order = 29)]
        public string PledgeShareCode { get; set; }
        [DataMember(Order = 30)]
        public string PledgeOutTransCode { get; set; }
        [DataMember(Order = 31)]
        public string pledgedInSimID { get; set; }
        [DataMember(Order = 32)]
        public string Num2 { get; set; }
        [DataMember(Order = 33)]
        public string Char4 { get; set; }
        /// <summary>
        /// quantity and unitPrice are floats, and this class does not combine them into ColAmt.
        /// </summary>
        [DataMember(Order = 34)]
        public float quantity { get; set; }
        [DataMember(Order = 35)]
        public float unitPrice { get; set; }
        [DataMember(Order = 36)]
        public string Facility_Type { get; set; }








    }
  
}
