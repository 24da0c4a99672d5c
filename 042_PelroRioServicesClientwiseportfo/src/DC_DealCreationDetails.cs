/*
 * Data contract for the figures of a created deal, keyed by RO_ID.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_DealCreationDetails
    {
        [DataMember]
        public string RO_ID { get; set; }

        /// <summary>
        /// The amounts and prices are doubles, so a member missing from a deserialized payload
        /// reads as zero.
        /// </summary>
        [DataMember]
        public double Nominal_Amt { get; set; }

        [DataMember]
        public double ClientPrice { get; set; }

        [DataMember]
        public double Allocated { get; set; }

        [DataMember]
        public double ClientSpread { get; set; }

        [DataMember]
        public double SettlementAmt { get; set; }

        /// <summary>
        /// FX_Rate and total_proceeds are strings, unlike the other figures, so callers must parse
        /// them themselves.
        /// </summary>
        [DataMember]
        public string FX_Rate { get; set; }

        [DataMember]
        public string total_proceeds { get; set; }

        [DataMember]
        public double CustomerYield { get; set; }

        [DataMember]
        public double InterbankPrice { get; set; }

        [DataMember]
        public double NoOfShares { get; set; }
    }
}
