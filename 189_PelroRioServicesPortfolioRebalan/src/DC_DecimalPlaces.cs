/*
 * Serializable pair carrying an asset's decimal-place settings for amounts and for rates, both as
 * strings.
 */
namespace PelroRio.Services.PortfolioRebalancing_equities
{
    using System.Runtime.Serialization;
    using System.ServiceModel;


    [DataContract()]
    public class DC_DecimalPlaces
    {
        [DataMember]
        public string decimalAmount { get; set; }
        [DataMember]
        public string decimalRate { get; set; }

    }

    
}
