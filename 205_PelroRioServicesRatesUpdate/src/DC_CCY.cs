namespace PelroRio.Services.RatesUpdate
{
    using System.Runtime.Serialization;

    /// <summary> Rates Update data contract</summary>
    [DataContract]
    public class DC_CCY
    {
        /// <summary>Gets or sets the ccy pair.</summary>
        /// <value>The ccy pair.</value>
        [DataMember]
        public string CurrencyPairMnemonic { get; set; }
    }
}
