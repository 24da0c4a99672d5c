/*
 * Defines the WCF data contract for one dealer pop-up price row, carried as eighteen members.
 * Order fixes each member's position in the serialized form, and IsRequired makes deserialization
 * fail when any member is absent. Renaming, reordering or dropping a property therefore changes
 * the wire contract for every client. All members are strings apart from the two DateTime
 * timestamps, so flags and the price travel as text.
 */
namespace PelroRio.Services.DealerRMPopUp.DataContract
{
    using System;
    using System.Runtime.Serialization;



    [DataContract]
    public class DC_Dealer_Pop_Up
    {
        #region Properties
        [DataMember(Order = 1, IsRequired = true)]
        public string ER_QuoteRequestId { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string EP_ER_PP_ID { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string PP_CODE { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string ER_SolveFor { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string EP_BestPrice_YN { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string EP_price { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string EP_Updated_At { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public string ER_Mode { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string ER_Product { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public string EP_RedirectYN { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public string EP_Lookup_YN { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public string EP_InterBankPriceSolve_YN { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public string EP_ExecReport_Sent_YN { get; set; }

        [DataMember(Order = 14, IsRequired = true)]
        public string EP_DealConfirmReason { get; set; }

        [DataMember(Order = 15, IsRequired = true)]
        public string EnquiryID { get; set; }

        [DataMember(Order = 16, IsRequired = true)]
        public string  Product_Name { get; set; }

        /// <summary>
        /// Both timestamps are non-nullable DateTime, so an unset value is serialized as
        /// DateTime.MinValue rather than left out.
        /// </summary>
        [DataMember(Order = 17, IsRequired = true)]
        public DateTime EP_Quote_Request_At { get; set; }

        [DataMember(Order = 18, IsRequired = true)]
        public DateTime EP_Quote_Response_At { get; set; }

        #endregion
    }
}
