using System;
using System.Runtime;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Request data contract for Rollover Screen
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/22/NOV/2018/RolloverDTO")]
    public class RolloverDTO
    {
        /// <summary>
        /// Mapped to TBL_WEB_Contract_2_Close
        /// Column : PACK_DT_TM
        /// </summary> 
        [DataMember]
        public String Pair { get; set; }
        /// <summary>
        /// Mapped to TBL_WEB_Contract_2_Close
        /// Column : SWAP_TYPE_LEG1
        /// </summary> 
        [DataMember]
        public String NearLegDirection { get; set; }
        /// <summary>
        /// Mapped to TBL_WEB_Contract_2_Close
        /// Column : PRODUCT_CODE
        /// </summary> 
        [DataMember]
        public String ProductCode { get; set; }
        /// <summary>
        /// Mapped to TBL_WEB_Contract_2_Close
        /// Column : ENTITY_ID
        /// </summary> 
        [DataMember]
        public Int64 EntityId { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : TRADER_NAME
        /// </summary> 
        [DataMember]
        public String LoginID { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : PACK_DT_TM
        /// </summary> 
        [DataMember]
        public String Pricing_Rateset { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : ENTITY_NAME_PAKREF
        /// </summary> 
        [DataMember]
        public String bookingEntityName { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : TRADE_DATE
        /// </summary> 
        [DataMember]
        public String TradeDate { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : NEAR_LEG_TENOR
        /// </summary> 
        [DataMember]
        public String NearLegTenorCode { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : PRODUCT_ID
        /// </summary> 
        [DataMember]
        public Int64 ProductId { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : FAR_LEG_TENOR
        /// </summary> 
        [DataMember]
        public String FarLegTenorCode { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : VALUE_DATE
        /// </summary> 
        [DataMember]
        public String PelroRioValueDate { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : SPOT_FORWARD_RATE_LEG1
        /// </summary> 
        [DataMember]
        public Decimal DealRate { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column :SPOT_RATE
        /// </summary> 
        [DataMember]
        public Decimal SpotRate { get; set; }

        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : CUST_BUY_AMT
        /// </summary> 
        [DataMember]
        public Decimal CustBuyAmount { get; set; }
        /// <summary>
        /// TBL_WEB_Contract_2_Close
        /// Column : CUST_SELL_AMT
        /// </summary> 
        [DataMember]
        public Decimal CustSellAmount { get; set; }
        /// <summary>
        /// P/L currency
        /// </summary> 
        [DataMember]
        public String PLCcy { get; set; }


    }
}
