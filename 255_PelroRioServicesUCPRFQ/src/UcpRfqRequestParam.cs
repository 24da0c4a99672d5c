namespace PelroRio.Services.UCP_RFQ
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Its contract name is RequestParameter, so renaming the class leaves the wire format
    /// unchanged. Member Order values fix the element sequence, so reordering them breaks existing
    /// callers.
    /// </summary>
    [DataContract(Name = "RequestParameter")]
    internal class UcpRfqRequestParam
    {
        /// <summary>
        ///Home entity id. 
        /// </summary>
        [DataMember(Order = 1)]
        internal int HomeEntityId { get; set; }

        /// <summary>
        ///Home entity code. 
        /// </summary>
        [DataMember(Order = 2)]
        internal string HomeEntityCode { get; set; }

        /// <summary>
        /// HomeEntityName.
        /// </summary>
        [DataMember(Order = 3)]
        internal string HomeEntityName { get; set; }

        /// <summary>
        /// Login Id.
        /// </summary>
        [DataMember(Order = 4)]
        internal string LoginId { get; set; }

        /// <summary>
        /// NoteMasterId.
        /// </summary>
        [DataMember(Order = 5, Name = "Note_Master_Id", IsRequired = true)]
        internal string Param5 { get; set; }

        /// <summary>
        /// Next Action required..
        /// </summary>
        [DataMember(Order = 6)]
        internal string Param6 { get; set; }

        /// <summary>
        /// Reference Remarks..
        /// </summary>
        [DataMember(Order = 7)]
        internal string Param7 { get; set; }

        /// <summary>
        /// Reference Message..
        /// </summary>
        [DataMember(Order = 8)]
        internal string Param8 { get; set; }

        /// <summary>
        /// Order Booking Leg..
        /// </summary>
        [DataMember(Order = 9)]
        internal string Param9 { get; set; }

        /// <summary>
        /// OrderBookingLegs To Be Generated.
        /// </summary>
        [DataMember(Order = 10)]
        internal string Param10 { get; set; }

        /// <summary>
        /// OrderBookingLegProcessed.
        /// </summary>
        [DataMember(Order = 11)]
        internal string Param11{ get; set; }

        /// <summary>
        /// Input XML.
        /// </summary>
        [DataMember(Order = 12)]
        internal string Param12 { get; set; }

        /// <summary>
        /// Input XML.
        /// </summary>
        [DataMember(Order = 13)]
        internal string Param13 { get; set; }
    }

    /// <summary>
    /// The two members are serialized in Order sequence, PP_ID then PP_CODE.
    /// </summary>
    [DataContract]
    internal class BuyerIssuerMap
    {
        /// <summary>
        /// PP_ID.
        /// </summary>
        [DataMember(Order = 1)]
        internal int PP_ID { get; set; }

        /// <summary>
        /// PP_CODE.
        /// </summary>
        [DataMember(Order = 2)]
        internal string PP_CODE { get; set; }
    }
}
