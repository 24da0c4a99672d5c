/*
 * Describes one order row as a serializable data contract, holding identifiers, amounts, statuses
 * and timestamps as DataMember auto-properties with no logic. Its DateTime members are
 * non-nullable, so an order whose assignment or approval never happened still carries a date,
 * which is DateTime.MinValue when left unset or missing from an incoming message.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContractAttribute]
    public class POID_Details
    {
        [DataMember]
        public string Order_No { get; set; }

        /// <summary>
        /// Amounts and prices here are double, so decimal fractions such as 0.1 are binary
        /// approximations, unlike the decimal Strike_Price_Percentage of
        /// DC_Get_Aggregation_Monitor.
        /// </summary>
        [DataMember]
        public double Order_Amount { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public double Price { get; set; }

        [DataMember]
        public string Order_Status { get; set; }

        [DataMember]
        public double Strike_Price_Per { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        /// <summary>
        /// A 64-bit value, so references above int.MaxValue (2,147,483,647) fit; an unset value
        /// reads back as 0.
        /// </summary>
        [DataMember]
        public long Hedge_Ref { get; set; }

        [DataMember]
        public string Discretionary_YN { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string Product_Id { get; set; }

        [DataMember]
        public DateTime Confirmed_At { get; set; }

        [DataMember]
        public string Confirmed_By { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Filled_Amt is a string while Pending_Amt_After_Filling beside it is a double, so any
        /// arithmetic between them needs a parse step first.
        /// </summary>
        [DataMember]
        public string Filled_Amt { get; set; }

        [DataMember]
        public double Pending_Amt_After_Filling { get; set; }

        [DataMember]
        public double Customer_Price_NR { get; set; }

        [DataMember]
        public DateTime Assigned_At { get; set; }

        [DataMember]
        public string Assigned_by { get; set; }

        [DataMember]
        public string Sub_Investment_Code { get; set; }

        [DataMember]
        public DateTime Approved_At { get; set; }

        [DataMember]
        public string Approved_By { get; set; }

        [DataMember]
        public string Deal_Customer_Type { get; set; }

        [DataMember]
        public string BS_Direction { get; set; }

        [DataMember]
        public string Lockedby { get; set; }

        /// <summary>
        /// The TSOX leaves and filled amounts are doubles, while TSOX_Partial_YN is a free-form
        /// string; nothing in the class ties the three together.
        /// </summary>
        [DataMember]
        public double TSOX_Leaves_Amount { get; set; }

        [DataMember]
        public double TSOX_Filled_Amount { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string TSOX_Partial_YN { get; set; }

        [DataMember]
        public string LimitPrice { get; set; }

        [DataMember]
        public string OrderType { get; set; }

        [DataMember]
        public string IncrementAmt { get; set; }

        [DataMember]
        public string MinimumNominal { get; set; }

        [DataMember]
        public string No_Of_Shares { get; set; }

        [DataMember]
        public string NoOfShares_pending { get; set; }

        [DataMember]
        public string Dirty_Clean { get; set; }

        [DataMember]
        public string Order_Category { get; set; }

        /// <summary>
        /// An int here but a string on DC_Get_Aggregation_Monitor, so values copied between the two
        /// classes need conversion, and an absent value reads back as 0.
        /// </summary>
        [DataMember]
        public int Note_Issuer_Date_Offset { get; set; }

        [DataMember]
        public string Laddered_ID { get; set; }

        [DataMember]
        public string Laddered_YN { get; set; }

        [DataMember]
        public string CptyOrderType { get; set; }

        [DataMember]
        public string Dealer_Price { get; set; }

        [DataMember]
        public DateTime Trade_Date { get; set; }

        [DataMember]
        public DateTime Settlement_Date { get; set; }
    }
}
