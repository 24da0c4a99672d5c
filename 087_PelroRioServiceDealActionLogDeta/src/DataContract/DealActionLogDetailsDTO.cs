/*
 * Defines the serialized shape of one tranche deal row returned by DB_Get_TrancheDeals_Details. It
 * holds identifiers, customer and account fields, trade and life-cycle dates, nominal and unwind
 * figures, and several text flags. Every member is marked required, so deserializing a payload
 * that lacks any element fails. The Order values fix the sequence of the elements on the wire.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.DealActionLogDetails.DataContract
{
    /// <summary>
    /// With DataContract applied, only the members marked DataMember are serialized, and they are
    /// sorted by ascending Order.
    /// </summary>
    [DataContract()]
    public class DealActionLogDetailsDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public String ISIN { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public String NOTE_DEAL_ID { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string CUSTOMER_NAME { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public String Note_Ccy { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public String NOTE_PRODUCT_NAME { get; set; }

        /// <summary>
        /// Sent as a Double, unlike Unwind_Request_Price further down, which travels as text.
        /// </summary>
        [DataMember(IsRequired = true, Order = 6)]
        public Double NOMINAL_AMT { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public String Misc11 { get; set; }

        /// <summary>
        /// DateTime is a value type, so it is always emitted; a value never assigned goes out as
        /// DateTime.MinValue rather than being left out.
        /// </summary>
        [DataMember(IsRequired = true, Order = 8)]
        public DateTime Trade_Date { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public DateTime Start_Date { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public DateTime Maturity_Date { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public String DEALER_NAME { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public String RM_ID { get; set; }

        /// <summary>
        /// Held as a string, unlike the DateTime members around it, so the contract does not
        /// enforce any date or time format here.
        /// </summary>
        [DataMember(IsRequired = true, Order = 13)]
        public String NDM_Unwind_Validity_Time { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public String Remark { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public Double UNWIND_COST { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public Double UNWIND_AMOUNT { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public DateTime Prematurity_Date { get; set; }

        [DataMember(IsRequired = true, Order = 18)]
        public DateTime Settlement_Date { get; set; }

        [DataMember(IsRequired = true, Order = 19)]
        public DateTime Last_Unwind_Updated_At { get; set; }

        [DataMember(IsRequired = true, Order = 20)]
        public String BookName { get; set; }

        [DataMember(IsRequired = true, Order = 21)]
        public String BookId { get; set; }

        [DataMember(IsRequired = true, Order = 22)]
        public String CUSTOMER_ID { get; set; }

        [DataMember(IsRequired = true, Order = 23)]
        public String CDM_External_Id_1 { get; set; }

        [DataMember(IsRequired = true, Order = 24)]
        public String CDM_External_Id_2 { get; set; }

        [DataMember(IsRequired = true, Order = 25)]
        public String Customer_Cash_AC_Number { get; set; }

        [DataMember(IsRequired = true, Order = 26)]
        public String Customer_Credit_Cash_AC_Number { get; set; }

        [DataMember(IsRequired = true, Order = 27)]
        public String Customer_Payout_Cash_AC_Number { get; set; }

        [DataMember(IsRequired = true, Order = 28)]
        public DateTime CREATED_AT { get; set; }

        /// <summary>
        /// This member shares Order 28 with CREATED_AT. Members with equal Order are sorted by
        /// name, so ACTIVE_YNFLAG is written before CREATED_AT, and CALLABLE_YN follows at 29.
        /// </summary>
        [DataMember(IsRequired = true, Order = 28)]
        public String ACTIVE_YNFLAG { get; set; }

        [DataMember(IsRequired = true, Order = 29)]
        public String CALLABLE_YN { get; set; }

        [DataMember(IsRequired = true, Order = 30)]
        public String TDR_Processed_YN { get; set; }

        /// <summary>
        /// The timestamp is text rather than DateTime, so its format depends on the code that fills
        /// it.
        /// </summary>
        [DataMember(IsRequired = true, Order = 31)]
        public String AuditTimestamp { get; set; }

        [DataMember(IsRequired = true, Order = 32)]
        public String TDR_Request_Type { get; set; }

        [DataMember(IsRequired = true, Order = 33)]
        public String ProductType { get; set; }

        [DataMember(IsRequired = true, Order = 34)]
        public String Deletion_reason { get; set; }

        [DataMember(IsRequired = true, Order = 35)]
        public string Note_Master_ID { get; set; }

        [DataMember(IsRequired = true, Order = 36)]
        public string Product_Code { get; set; }

         /// <summary>
         /// The price is carried as a string, so the contract does not enforce any numeric format.
         /// </summary>
         [DataMember(IsRequired = true, Order = 37)]
        public string Unwind_Request_Price { get; set; }

        [DataMember(IsRequired = true, Order = 38)]
        public string BLKUWD_Requested_At { get; set; }

        /// <summary>
        /// This member has the highest Order, so it is always the last element written.
        /// </summary>
        [DataMember(IsRequired = true, Order = 39)]
        public String RM_NAME { get; set; }
    }
}
