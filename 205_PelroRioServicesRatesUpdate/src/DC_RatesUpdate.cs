namespace PelroRio.Services.RatesUpdate
{
    using System.Runtime.Serialization;

    /// <summary> Rates Update data contract</summary>
    [DataContract]
    public class DC_RatesUpdate
    {
        /// <summary>Gets or sets the RB r_ id.</summary>
        /// <value>The RB r_ id.</value>
        [DataMember]
        public string RBR_Id { get; set; }

        /// <summary>Gets or sets the ccy pair.</summary>
        /// <value>The ccy pair.</value>
        [DataMember]
        public string CurrencyPairMnemonic { get; set; }

        /// <summary>Gets or sets the RB r_ bid.</summary>
        /// <value>The RB r_ bid.</value>
        [DataMember]
        public string RBR_Bid { get; set; }

        /// <summary>Gets or sets the RB r_ ask.</summary>
        /// <value>The RB r_ ask.</value>
        [DataMember]
        public string RBR_Ask { get; set; }

        /// <summary>Gets or sets the RB r_ mid.</summary>
        /// <value>The RB r_ mid.</value>
        [DataMember]
        public string RBR_Mid { get; set; }

        /// <summary>Gets or sets the RB r_ decimal.</summary>
        /// <value>The RB r_ decimal.</value>
        [DataMember]
        public string RBR_Decimal { get; set; }

        /// <summary>Gets or sets the quote_ unit.</summary>
        /// <value>The quote_ unit.</value>
        [DataMember]
        public string Quote_Unit { get; set; }

        /// <summary>Gets or sets the RB r_ update at.</summary>
        /// <value>The RB r_ update at.</value>
        [DataMember]
        public string RBR_Updated_At { get; set; }

        /// <summary>Gets or sets the RB r_ update by.</summary>
        /// <value>The RB r_ update by.</value>
        [DataMember]
        public string RBR_Updated_By { get; set; }
    }
}
