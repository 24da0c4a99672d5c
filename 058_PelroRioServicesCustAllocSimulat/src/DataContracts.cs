/*
 * Declares the WCF data contracts for customer allocation, target portfolio, limit and rebalancing
 * records exchanged between the service and its callers. Each class is a property bag with no
 * logic, and DataContractSerializer reads and writes only members marked [DataMember]. Nearly
 * every value, including amounts, dates and balances, travels as a string, so callers parse and
 * format numbers and dates themselves. Two classes nest arrays of other contracts:
 * DC_TargetGroupByCustomer groups DC_TargetPortfolio rows and DC_RebalancingStrategies groups
 * DC_RebalancingData rows.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
namespace PelroRio.Services.CustAllocSimulation
{
    #region DataContracts
    #region
    /// <summary>
    /// Every member is a string, so empty or null values pass through unchecked, and the numeric or
    /// date meaning of fields such as Net_Worth and Investment_Date is left to the code that fills
    /// or reads them.
    /// </summary>
    [DataContract]
    public class Customer_Allocation
    {
        [DataMember]
        public string Customer_Id { get; set; }
        [DataMember]
        public string Net_Worth { get; set; }
        [DataMember]
        public string Target_AUM { get; set; }
        [DataMember]
        public string Investment_Date { get; set; }
        [DataMember]
        public string Investment_Objective { get; set; }
        [DataMember]
        public string PM_Id { get; set; }
        [DataMember]
        public string BM_Id { get; set; }
        [DataMember]
        public string Template_Id { get; set; }
        [DataMember]
        public string Client_Target { get; set; }
        [DataMember]
        public string Client_Actual { get; set; }
        [DataMember]
        public string Simulation_Topup { get; set; }
        [DataMember]
        public string Imbalance { get; set; }
        [DataMember]
        public string Benchmark { get; set; }
        [DataMember]
        public string CA_Created_By { get; set; }
        [DataMember]
        public string CA_Created_At { get; set; }


    }
    #endregion

    [DataContract]
    public class Product_Recommendation
    {
        [DataMember]
        public string Asset_Code { get; set; }
        [DataMember]
        public string BS_Direction { get; set; }
        /// <summary>
        /// Amount is the only non-string member in these contracts; as a float it keeps about seven
        /// significant digits, so 12345678.9 is stored as 12345679.
        /// </summary>
        [DataMember]
        public float Amount { get; set; }
        [DataMember]
        public string Product_Type { get; set; }
        [DataMember]
        public string Risk_Score { get; set; }

    }

    #region
    [DataContract]
    public class DC_InvestmentObjective
    {
        [DataMember]
        public string CDM_Misc2 { get; set; }
    }
    #endregion

    #region
    /// <summary>
    /// One holding row keyed by CIF and PSH_Product_Code, with Balance, Payable and Receivable kept
    /// as strings.
    /// </summary>
    [DataContract]
    public class DC_TargetPortfolio
    {
        [DataMember]
        public string CIF { get; set; }

        [DataMember]
        public string PSH_Misc1 { get; set; }

        [DataMember]
        public string PSH_Product_Code { get; set; }

        [DataMember]
        public string Balance { get; set; }

        [DataMember]
        public string Payable { get; set; }

        [DataMember]
        public string Receivable { get; set; }

    }
    #endregion

    #region
    /// <summary>
    /// Groups a customer's target portfolio rows under one CustomerId; the array defaults to null
    /// until set and is written as a nested list.
    /// </summary>
    [DataContract]
    public class DC_TargetGroupByCustomer
    {
        [DataMember]
        public string CustomerId { get; set; }

        [DataMember]
        public DC_TargetPortfolio[] objTargetPortfolio { get; set; }

    }
    #endregion

    #region
    [DataContract]
    public class DC_TargetAllocationChart
    {
        [DataMember]
        public string TargetAllocation { get; set; }

        [DataMember]
        public string Scheme { get; set; }

    }
    #endregion


    #region DataContract LimitData

    /// <summary>
    /// Order pins the serialized sequence to Benchmark, BenchmarkId, Investment_Objective,
    /// PortfolioName, ShowCategory, so renaming a member cannot reshuffle the element order clients
    /// read.
    /// </summary>
    [DataContract]
    public class DC_LimitData
    {
        [DataMember(Order = 0)]
        public string Benchmark { get; set; }

        [DataMember(Order = 1)]
        public string BenchmarkId { get; set; }

        [DataMember(Order = 2)]
        public string Investment_Objective { get; set; }

        [DataMember(Order = 3)]
        public string PortfolioName { get; set; }

        [DataMember(Order = 4)]
        public string ShowCategory { get; set; }

    }
    #endregion

    /// <summary>
    /// Order keeps FacDesc ahead of LD_ID on the wire regardless of member names.
    /// </summary>
    [DataContract]
    public class DC_FacDesc
    {
        [DataMember(Order = 0)]
        public string FacDesc { get; set; }

        [DataMember(Order = 1)]
        public string LD_ID { get; set; }

    }
    #endregion

    #region DataContracts
    /// <summary>
    /// One category row of a target allocation, pairing TC_ALLOCATION and BA_ALLOCATION with market
    /// value, payable and receivable figures, all as strings.
    /// </summary>
    public class DC_TargetAllocationCategory
    {
        [DataMember]
        public String SCHEME_NAME { get; set; }

        [DataMember]
        public String TEMPLATE_NAME { get; set; }

        [DataMember]
        public String SUBTEMPLATE { get; set; }

        [DataMember]
        public String CATEGORY { get; set; }

        [DataMember]
        public String TC_ALLOCATION { get; set; }

        [DataMember]
        public String BA_ALLOCATION { get; set; }

        [DataMember]
        public String MARKET_VALUE_LCYE { get; set; }

        [DataMember]
        public String PAYABLE { get; set; }

        [DataMember]
        public String RECEIVABLE { get; set; }

        [DataMember]
        public String TEMPLATE_ID { get; set; }

        [DataMember]
        public String PRODUCT_CODE { get; set; }
    }

    /// <summary>
    /// One row per StockCode carrying initial, current and rebalancing amounts as strings, plus the
    /// template and scheme names it belongs to.
    /// </summary>
    [DataContract]
    public class DC_RebalancingData
    {
        [DataMember]
        public String StockCode { get; set; }

        [DataMember]
        public String InitialValue { get; set; }

        [DataMember]
        public String CurrentValue { get; set; }

        [DataMember]
        public String TypeAsset { get; set; }

        [DataMember]
        public String Template_Code { get; set; }

        [DataMember]
        public String Payable { get; set; }

        [DataMember]
        public String Receivable { get; set; }

        [DataMember]
        public String Template_Name { get; set; }

        [DataMember]
        public String Scheme_Name { get; set; }

        [DataMember]
        public String RebalancingAmount { get; set; }

    }

    /// <summary>
    /// InputString travels beside the RebalancingData array as a separate string; the type does not
    /// link the two, so their relation is set by whoever builds the object.
    /// </summary>
    [DataContract]
    public class DC_RebalancingStrategies
    {
        [DataMember]
        public string InputString { get; set; }

        [DataMember]
        public DC_RebalancingData[] RebalancingData { get; set; }
    }
    #endregion
}
