/*
 * Describes one row of customer holding details returned by GetCustomerHoldingsData, and WCF
 * serializes it through its DataMember properties. The properties fall into CEHD_-prefixed
 * columns, CEHDH_-prefixed columns, and unprefixed ones covering names, market quotes, values and
 * contact details. Most are strings, but a few are value types, which are always written and hold
 * their defaults when never set. No Order is given, so members go out alphabetically.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    [DataContract]
    public class DC_CustomerShareHoldingDetails
    {
           [DataMember]
        public string CEHD_Stock_Code { get; set; }

        [DataMember]
        public string ParentID { get; set; }

        [DataMember]
        public string CEHD_ID { get; set; }

        [DataMember]
        public string longName { get; set; }

        [DataMember]
        public string CEHD_Customer_ID { get; set; }
        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CEHD_Facility_Code { get; set; }


        [DataMember]
        public string CEHD_Available_Qty { get; set; }


        [DataMember]
        public string CEHD_Pending_receive_Qty { get; set; }


        [DataMember]
        public string CEHD_Pending_pay_Qty { get; set; }


        [DataMember]
        public string CEHD_BUY_Settled_Quantity { get; set; }


        [DataMember]
        public string CEHD_BUY_Settled_Avg_Price { get; set; }


        [DataMember]
        public string CEHD_BUY_Outstanding_Quantity { get; set; }


        [DataMember]
        public string CEHD_BUY_Outstanding_Avg_Price { get; set; }


        [DataMember]
        public string CEHD_SELL_Settled_Quantity { get; set; }


        [DataMember]
        public string CEHD_SELL_Settled_Avg_Price { get; set; }


        [DataMember]
        public string CEHD_SELL_Outstanding_Quantity { get; set; }


        [DataMember]
        public string CEHD_SELL_Outstanding_Avg_Price { get; set; }


        [DataMember]
        public string CEHD_Earmark_Qty { get; set; }


        [DataMember]
        public string CEHD_PledgedIn_Qty { get; set; }


        [DataMember]
        public string CEHD_PledgedOut_Qty { get; set; }


        [DataMember]
        public string CEHD_Holding_Group_Name { get; set; }


        [DataMember]
        public string CEHD_Active_YN_Flag { get; set; }


        [DataMember]
        public string CEHD_LastUpdated_By { get; set; }


        /// <summary>
        /// This is a DateTime, not a string, so when never assigned it holds DateTime.MinValue and
        /// is still serialized as a real date.
        /// </summary>
        [DataMember]
        public DateTime CEHD_LastUpdated_At { get; set; }


        [DataMember]
        public string CEHDH_Note_Deal_ID { get; set; }


        [DataMember]
        public string CEHDH_Stock_Code { get; set; }



        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string CEHDH_Transaction_Code { get; set; }


        /// <summary>
        /// CEHDH_quantity is a double while the CEHD_ quantities above are strings, so clients
        /// receive this one as a number.
        /// </summary>
        [DataMember]
        public double CEHDH_quantity { get; set; }


        [DataMember]
        public string CEHDH_Available_qty { get; set; }


        [DataMember]
        public string CEHDH_CEHD_Settled_Avg_Price { get; set; }


        [DataMember]
        public string CEHDH_BS_Direction { get; set; }


        [DataMember]
        public string Cehdh_description { get; set; }


        [DataMember]
        public string cehdh_remark { get; set; }


        [DataMember]
        public string CEHDH_Report_Type { get; set; }


        [DataMember]
        public string CEHDH_Holding_Group_Name { get; set; }


        [DataMember]
        public string CEHDH_Active_YN_Flag { get; set; }


        [DataMember]
        public string CEHDH_LastUpdated_By { get; set; }


        [DataMember]
        public DateTime CEHDH_LastUpdated_At { get; set; }


        [DataMember]
        public string CEHDH_Note_Master_ID { get; set; }


        [DataMember]
        public string CEHDH_CEHD_ID { get; set; }

        /// <summary>
        /// CEHDH_ID is a long while CEHD_ID and CEHDH_CEHD_ID are strings, so the IDs do not share
        /// one type across this contract.
        /// </summary>
        [DataMember]
        public long CEHDH_ID { get; set; }


        /// <summary>
        /// trade_date and settlement_date are non-nullable, so a row cannot express a missing date
        /// here except through the DateTime default.
        /// </summary>
        [DataMember]
        public DateTime trade_date { get; set; }


        [DataMember]
        public DateTime settlement_date { get; set; }


        [DataMember]
        public string TypeAsset { get; set; }

        [DataMember]
        public string TypeMarket { get; set; }


        [DataMember]
        public string Link_Name { get; set; }

        [DataMember]
        public string QuotedAgainst { get; set; }

        [DataMember]
        public string SettlementMode { get; set; }

        [DataMember]
        public string SpotBidQuote { get; set; }

        [DataMember]
        public string SpotAskQuote { get; set; }

        [DataMember]
        public string Trade_Price { get; set; }

        /// <summary>
        /// Market_Value_LCYE and Holdings are decimal and keep exact values, whereas
        /// CurrentMarketValue and UnrealizedPnl travel as text.
        /// </summary>
        [DataMember]
        public decimal Market_Value_LCYE { get; set; }

        [DataMember]
        public string Exchange_rate { get; set; }

        [DataMember]
        public decimal Holdings { get; set; }

        [DataMember]
        public string CurrentMarketValue { get; set; }

        [DataMember]
        public string ISIN { get; set; }

        [DataMember]
        public string UnrealizedPnl { get; set; }


        [DataMember]
        public string Contact { get; set; }


        [DataMember]
        public string EmailID { get; set; }




    }
}
