/*
 * Data contract for one rebalancing row, merging equity holding fields and fund order fields into
 * a single flat shape. It holds no logic; each member is a data member, so all of them are
 * serialized even when a row fills only the equity or only the fund part. An unset DateTime, float
 * or long member is sent as its default value, such as DateTime.MinValue or 0, rather than being
 * left out.
 */
using System;

namespace PelroRio.Services.PortfolioRebalancing_equities
{
    using System.Runtime.Serialization;
    using System.ServiceModel;


    [DataContract()]
    public class DC_RebalancingPortfolio
    {
        //Equity
        [DataMember]
        public string spotAsk_Bid { get; set; }
        [DataMember]
        public string CEHD_Stock_Code { get; set; }
        [DataMember]
        public string CEHD_Available_Qty { get; set; }
        [DataMember]
        public string Economic_Sector { get; set; }
        /// <summary>
        /// A float here but a string in DC_RebalancingPortfolioAllocation, so moving a value
        /// between the two contracts needs a parse or a format.
        /// </summary>
        [DataMember]
        public float Current_Allocation { get; set; }
        [DataMember]
        public string RM { get; set; }

        //Funds    
        [DataMember]
        public string Customer_ID { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string Portfolio { get; set; }
        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Currency { get; set; }
        [DataMember]
        public string Dealer_Intervention { get; set; }
        /// <summary>
        /// Dealer_Price is a double while the other fractional members are float, so copying it
        /// into one of them narrows its precision.
        /// </summary>
        [DataMember]
        public double Dealer_Price { get; set; }
        [DataMember]
        public string Entity_Created_At { get; set; }
        [DataMember]
        public string Exchange { get; set; }
        [DataMember]
        public DateTime Fixing_Date { get; set; }
        [DataMember]
        public string Flow_Type { get; set; }
        [DataMember]
        public float Ind_Fx_Rate { get; set; }
        [DataMember]
        public DateTime Maturity_Date { get; set; }
        [DataMember]
        public string NA_ACC_No_Secondary { get; set; }
        [DataMember]
        public string NORM_Limit_price { get; set; }
        [DataMember]
        public string Order_Type { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string RM_Employee_ID { get; set; }
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public DateTime Start_Date { get; set; }
        [DataMember]
        public string Strategy_Type { get; set; }
        [DataMember]
        public DateTime TSOX_Expiry_date { get; set; }
        [DataMember]
        public string TSOX_Time_in_Force { get; set; }
        [DataMember]
        public long TSOX_settlement_type { get; set; }
        [DataMember]
        public DateTime Trade_Date { get; set; }
        [DataMember]
        public long LotSize { get; set; }
        [DataMember]
        public string Original_Investment_Amount { get; set; }

        [DataMember]
        public string BuySell { get; set; }
        [DataMember]
        public float Quantity { get; set; }
        [DataMember]
        public float InvAmt { get; set; }

        [DataMember]
        public float tarAllocation { get; set; }

        /// <summary>
        /// AccountType is a float, while the data layer's account-type lookup returns a string, so
        /// storing that result here takes a parse.
        /// </summary>
        [DataMember]
        public float AccountType { get; set; }
        [DataMember]
        public string CIFNumber { get; set; }
        [DataMember]
        public string LongName { get; set; }
    }
}
