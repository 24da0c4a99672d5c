/*
 * Declares the WCF data contracts that return equity holdings, holding history entries, share and
 * market lookups, and point-in-time holding snapshots. Every member is a string, including
 * quantities, prices, identifiers and timestamps, so any numeric or date conversion happens
 * outside these types. No DataMember sets Order or Name, so DataContractSerializer writes members
 * in alphabetical order of their property names. Renaming a property therefore changes both the
 * element name and its position on the wire. The contracts hold no logic and share no state.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization;



namespace PelroRio.Services.UCP_Holdings
{
    /// <summary>
    /// One holding row for a customer and stock. It carries the CEHD holding columns together with
    /// ParentID, Parent2ID and ExpandSign, plus LongName, SettlementMode and CustomerName, which
    /// also appear on the lookup and history contracts.
    /// </summary>
    [DataContract]
    public class DC_GetHoldings
    {
        [DataMember]
        public string ParentID { get; set; }
        [DataMember]
        public string Parent2ID { get; set; }
        [DataMember]
        public string ExpandSign { get; set; }
       
        [DataMember]
        public string CEHD_Stock_Code { get; set; }
        [DataMember]
        public string CEHD_Customer_ID { get; set; }
        [DataMember]
        public string CEHD_Holding_Group_Name { get; set; }
        [DataMember]
        public string CEHD_Active_YN_Flag { get; set; }
        /// <summary>
        /// Buy and sell sides each have settled and outstanding quantity and average-price pairs,
        /// eight fields in all; this type does not derive any of them from the others.
        /// </summary>
        [DataMember]
        public string CEHD_BUY_Outstanding_Quantity { get; set; }
        [DataMember]
        public string CEHD_SELL_Outstanding_Quantity { get; set; }
        [DataMember]
        public string CEHD_BUY_Settled_Quantity { get; set; }
        [DataMember]
        public string CEHD_BUY_Settled_Avg_Price { get; set; }
        [DataMember]
        public string CEHD_BUY_Outstanding_Avg_Price { get; set; }
        [DataMember]
        public string CEHD_SELL_Settled_Quantity { get; set; }
        [DataMember]
        public string CEHD_SELL_Settled_Avg_Price { get; set; }
        [DataMember]
        public string CEHD_SELL_Outstanding_Avg_Price { get; set; }
        [DataMember]
        public string CEHD_Facility_Code { get; set; }
        [DataMember]
        public string CEHD_LastUpdated_By { get; set; }
        /// <summary>
        /// The timestamp is text, so its format is whatever the producer writes.
        /// </summary>
        [DataMember]
        public string CEHD_LastUpdated_At { get; set; }

        /// <summary>
        /// Earmark, pledged, available and pending quantities are independent strings; this type
        /// enforces no sum or balance between them.
        /// </summary>
        [DataMember]
        public string CEHD_Earmark_Qty { get; set; }
        [DataMember]
        public string CEHD_PledgedIn_Qty { get; set; }
        [DataMember]
        public string CEHD_PledgedOut_Qty { get; set; }
        [DataMember]
        public string CEHD_Available_Qty { get; set; }
        [DataMember]
        public string CEHD_Pending_receive_Qty { get; set; }
        [DataMember]
        public string CEHD_Pending_pay_Qty { get; set; }
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string SettlementMode { get; set; }
        [DataMember]
        public string CustomerName { get; set; }


    }

    /// <summary>
    /// One holding history entry. Several members differ only in letter case, and data member names
    /// are case-sensitive, so each such pair serializes as two separate elements that a reader must
    /// keep apart.
    /// </summary>
    [DataContract]
    public class DC_Get_Holding_History_Details
    {
        [DataMember]
        public string trade_date { get; set; }
        [DataMember]
        public string settlement_date { get; set; }
        [DataMember]
        public string DealId { get; set; }
        [DataMember]
        public string Start_Date { get; set; }
        
        [DataMember]
        public string CEHDH_ID { get; set; }
        [DataMember]
        public string CEHDH_Note_Deal_Id { get; set; }
        [DataMember]
        public string CEHDH_Transaction_Code { get; set; }
        [DataMember]
        public string CEHDH_Holding_Group_Name { get; set; }
        [DataMember]
        public string CEHDH_BS_Direction { get; set; }
        [DataMember]
        public string CEHDH_Stock_Code { get; set; }
        [DataMember]
        public string CEHDH_quantity { get; set; }
        [DataMember]
        public string CEHDH_CEHD_Settled_Avg_Price { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string CEHDH_Available_Qty { get; set; }
        [DataMember]
        public string CEHDH_Pending_receive_Qty { get; set; }
        [DataMember]
        public string CEHDH_Pending_pay_Qty { get; set; }
        [DataMember]
        public string CEHDH_Earmark_Qty { get; set; }
        [DataMember]
        public string CEHDH_PledgedIn_Qty { get; set; }
        [DataMember]
        public string CEHDH_PledgedOut_Qty { get; set; }
        /// <summary>
        /// Distinct from Cehdh_description further down; only the case differs, and both are
        /// serialized.
        /// </summary>
        [DataMember]
        public string CEHDH_Description { get; set; }
        [DataMember]
        public string cehdh_remark { get; set; }
        /// <summary>
        /// Distinct from CEHDH_Report_Type below; only the case differs.
        /// </summary>
        [DataMember]
        public string CEHDH_Report_type { get; set; }
        [DataMember]
        public string CEHDH_Active_YN_Flag { get; set; }
        [DataMember]
        public string CEHDH_LastUpdated_At { get; set; }
        [DataMember]
        public string CEHDH_LastUpdated_By { get; set; }
        /// <summary>
        /// Distinct from CEHDH_Note_Master_ID two members below, which has its own value.
        /// </summary>
        [DataMember]
        public string CEHDH_Note_Master_Id { get; set; }
        [DataMember]
        public string CEHDH_CEHD_ID { get; set; }
        [DataMember]
        public string CEHDH_Note_Master_ID { get; set; }
        [DataMember]
        public string CEHDH_Price { get; set; }
        [DataMember]
        public string CEHDH_CEHD_Holding_Quantity_Settled { get; set; }
        [DataMember]
        public string CEHDH_CEHD_Holding_Quantity_Outstanding { get; set; }
        [DataMember]
        public string CEHDH_Facility_Type { get; set; }
        [DataMember]
        public string CEHDH_Customer_ID { get; set; }
        [DataMember]
        public string CEHDH_Currency { get; set; }
        [DataMember]
        public string CEHDH_Report_Type { get; set; }
        [DataMember]
        public string CEHDH_FX_Rate { get; set; }
        [DataMember]
        public string CEHDH_External_Earmark_Qty { get; set; }
        [DataMember]
        public string CEHDH_Sell_Avg_Price { get; set; }
        [DataMember]
        public string CEHDH_RH_ID { get; set; }
        [DataMember]
        public string CEHDH_PnL { get; set; }
        [DataMember]
        public string SettlementMode { get; set; }
        [DataMember]
        public string Cehdh_description { get; set; }
        /// <summary>
        /// Input, enrichment and verification each have an at and by pair, all held as text.
        /// </summary>
        [DataMember]
        public string input_at { get; set; }
        [DataMember]
        public string input_by { get; set; }
        [DataMember]
        public string Enrichment_done_at { get; set; }
        [DataMember]
        public string Enrichment_done_by { get; set; }
        [DataMember]
        public string verified_at { get; set; }
        [DataMember]
        public string verified_by { get; set; }


    }

    /// <summary>
    /// Minimal lookup shape that pairs a share's LongName with its Code.
    /// </summary>
    [DataContract]
    public class DC_Get_Shares_Holding
    {
        [DataMember]
        public string LongName { get; set; }
        [DataMember]
        public string Code { get; set; }
    }

    /// <summary>
    /// Single-member lookup carrying a SettlementMode value, the same member name used on the
    /// holding and history contracts.
    /// </summary>
    [DataContract]
    public class DC_Get_Market_Holding
    {
        [DataMember]
        public string SettlementMode { get; set; }
    }


    /// <summary>
    /// Snapshot of a holding row tied to CEHDS_Record_Date. Most members repeat the CEHD holding
    /// columns behind a CEHDS_CEHD_ prefix, with CustomerName added alongside.
    /// </summary>
    [DataContract]
    public class DC_Get_Holdings_SnapShot
    {
        [DataMember]
        public string CEHDS_ID { get; set; }
        [DataMember]
        public string CEHDS_Record_Date { get; set; }
        [DataMember]
        public string CEHDS_CEHD_ID { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Customer_ID { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Stock_Code { get; set; }
        [DataMember]
        public string CEHDS_CEHD_BUY_Settled_Quantity { get; set; }
        [DataMember]
        public string CEHDS_CEHD_BUY_Settled_Avg_Price { get; set; }
        [DataMember]
        public string CEHDS_CEHD_BUY_Outstanding_Quantity { get; set; }
        [DataMember]
        public string CEHDS_CEHD_BUY_Outstanding_Avg_Price { get; set; }
        [DataMember]
        public string CEHDS_CEHD_SELL_Settled_Quantity { get; set; }
        [DataMember]
        public string CEHDS_CEHD_SELL_Settled_Avg_Price { get; set; }
        [DataMember]
        public string CEHDS_CEHD_SELL_Outstanding_Quantity { get; set; }
        [DataMember]
        public string CEHDS_CEHD_SELL_Outstanding_Avg_Price { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Active_YN_Flag { get; set; }
        [DataMember]
        public string CEHDS_CEHD_LastUpdated_At { get; set; }
        [DataMember]
        public string CEHDS_CEHD_LastUpdated_By { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Holding_Group_Name { get; set; }
        /// <summary>
        /// CEHDS_Eamark_Qty and CEHDS_PledgedOut_Qty sit beside the prefixed CEHDS_CEHD_Eamark_Qty
        /// and CEHDS_CEHD_PledgedOut_Qty as separate members with independent values.
        /// </summary>
        [DataMember]
        public string CEHDS_Eamark_Qty { get; set; }
        [DataMember]
        public string CEHDS_PledgedOut_Qty { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Available_Qty { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Eamark_Qty { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Pending_pay_Qty { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Pending_receive_Qty { get; set; }
        [DataMember]
        public string CEHDS_CEHD_Pledgedln_Qty { get; set; }
        [DataMember]
        public string CEHDS_CEHD_PledgedOut_Qty { get; set; }
        [DataMember]
        public string CEHDS_CEHD_External_Eamark_Qty { get; set; }
        /// <summary>
        /// CustomerName is the only unprefixed member, carried next to CEHDS_CEHD_Customer_ID in
        /// the same snapshot.
        /// </summary>
        [DataMember]
        public string CustomerName { get; set; }
    }
}
