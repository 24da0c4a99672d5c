/*
 * Defines the serializable shapes that the customer profit-and-loss service returns: two wide
 * report row types, a one-field average-price type, and two small rate types, one keyed by
 * portfolio and one per customer. Every member is a string auto-property, so quantities, prices,
 * rates and dates cross the wire as text, and any parsing or rounding happens outside this
 * contract. No DataMember sets a Name, so each property name is used unchanged as its wire name,
 * and renaming a property changes what clients receive.
 */
namespace PelroRio.Services.CustomerPnL.DataContract
{
    /// <summary>
    /// One row of the stock profit-and-loss report, returned in arrays by GetProfitNLossData and
    /// GetProfitNLossDataByPortfolio. No DataMember sets Order, so the data-contract serializer
    /// writes members in alphabetical order rather than declaration order, and reordering the
    /// properties here leaves the XML layout unchanged. Unset properties stay null, and with the
    /// default EmitDefaultValue they still appear in the output as nil or null values.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_Stock_Pnl_Report
    {
        /// <summary>
        /// Leading key of this row type; the facility row type puts Cehdfh_id in this position
        /// instead.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CEHDH_ID
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string customer_ID
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Customer_Name
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Process_Date
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ledger
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMID
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tran_Type
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock
        {
            get;
            set;
        }

        /// <summary>
        /// Buy and sell quantities, prices and costs are strings, so the contract neither validates
        /// nor normalises them: a value such as "1,000.50" or an empty string reaches the client
        /// exactly as the producer set it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_Qty
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_Price
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_Cost
        {
            get;
            set;
        }

        /// <summary>
        /// The per-row sell members start with lowercase "sell" while Sell_QtyTotal starts with
        /// uppercase; member matching in JSON and XML is case-sensitive, so clients must use each
        /// spelling as declared.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sell_Qty
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sell_Price
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sell_Cost
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Header
        {
            get;
            set;
        }

        /// <summary>
        /// avg_price, avg_price2 and AvgPrice are three separate members with separate wire names,
        /// and nothing in this type ties their values together.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string avg_price
        {
            get;
            set;
        }

        /// <summary>
        /// PnL, PnL_SGD and fxrate are set independently; the type does no conversion between them,
        /// so whoever builds the row is responsible for keeping them consistent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PnL
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PnL_SGD
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fxrate
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MktPrice
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string avg_price2
        {
            get;
            set;
        }

        /// <summary>
        /// X through V are plain string members like the rest, and this contract places no rule on
        /// their contents.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string X
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Y
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Z
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string W
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string V
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NSP
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvgPrice
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_QtyTotal
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sell_QtyTotal
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LongName
        {
            get;
            set;
        }

        /// <summary>
        /// Settlement_Date, like Process_Date, is a string, so no date format is enforced and
        /// clients must parse whatever text the service puts here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Settlement_Date
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeAsset
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TypeMarket
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Wraps a single string member, which the data-contract serializer writes as one element or
    /// JSON property named CEHD_BUY_Settled_Avg_Price.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_getAvgStockPrice_Attatched_To_DT
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CEHD_BUY_Settled_Avg_Price
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Row type returned by Stock_PNLData_Rpt_BYFacility. It repeats most members of
    /// DC_Stock_Pnl_Report under the same names but has no shared base class: it uses Cehdfh_id as
    /// its first key, adds CEHDF_Facility_Code, and lacks LongName, Settlement_Date, TypeAsset and
    /// TypeMarket. A change to one type does not carry over to the other.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_Stock_PNLData_Rpt_BYFacility
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cehdfh_id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string customer_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Customer_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Process_Date
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Ledger
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NMID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Tran_Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Stock
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_Qty
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_Price
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_Cost
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sell_Qty
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sell_Price
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sell_Cost
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Header
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string avg_price
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PnL
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PnL_SGD
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string fxrate
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MktPrice
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string avg_price2
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string X
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Y
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Z
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string W
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string V
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NSP
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AvgPrice
        {
            get;
            set;
        }
        /// <summary>
        /// Facility code member found only in this row type and absent from DC_Stock_Pnl_Report.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CEHDF_Facility_Code
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Buy_QtyTotal
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sell_QtyTotal
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Unlike the report row types, this class has no DataContractAttribute, so the data-contract
    /// serializer treats it as a plain type and serializes every public read-write property; the
    /// DataMember marks on its properties have no effect. Get_TWRRMWRR returns it in arrays.
    /// </summary>
    public class DC_TWRRMWRR
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Portfolio
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TWRR
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWRR
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Same shape as DC_TWRRMWRR without Portfolio, and likewise without DataContractAttribute;
    /// Get_CustTWRRMWRR returns it as an array.
    /// </summary>
    public class DC_CustTWRRMWRR
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TWRR
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWRR
        {
            get;
            set;
        }
    }
}
