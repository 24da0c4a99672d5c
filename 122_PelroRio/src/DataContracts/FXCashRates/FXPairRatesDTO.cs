/*
 * Serializable per-pair pricing result holding spot, swap-point and forward rates, the rounded
 * spot and forward variants, a spot factor, a mid forward, upper and lower pillar points with day
 * counts, and ON and TN points with days. Every field is nullable, so an unset value stays null
 * rather than zero. Equals compares values, not references, and GetHashCode returns a constant so
 * it stays consistent with that comparison.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.FXCashRates
{
    /// <summary>
    /// FXAllRatesDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/20/MAR/2018/FXPairRatesDTO")]
    public class FXPairRatesDTO
    {
        [DataMember(Order = 1)] 
        public string CurrencyPair { get; set; }
        
        [DataMember(Order = 2)] 
        public decimal? SpotRate { get; set; }

        [DataMember(Order = 3)] 
        public decimal? SwapPoint { get; set; }
                                
        [DataMember(Order = 4)] 
        public decimal? ForwardRate { get; set; }

        [DataMember(Order = 5)] 
        public int? SpotFactor { get; set; }

        [DataMember(Order = 6)] 
        public decimal? SpotRateRounded { get; set; }

        [DataMember(Order = 7)] 
        public decimal? ForwardRateRounded { get; set; }

        [DataMember(Order = 8)] 
        public decimal? MidForwardRate { get; set; }

        [DataMember(Order = 9)]
        public decimal? upperPillarSwapPoints { get; set; }

        [DataMember(Order = 10)]
        public decimal? upperPillarDayCount { get; set; }

        [DataMember(Order = 11)]
        public decimal? lowerPillarSwapPoints { get; set; }

        [DataMember(Order = 12)]
        public decimal? lowerPillarDayCount { get; set; }

        [DataMember(Order = 13)]
        public decimal? ONSwapPoint { get; set; }

        [DataMember(Order = 14)]
        public decimal? TNSwapPoint { get; set; }

        [DataMember(Order = 15)]
        public decimal? ONDays { get; set; }

        [DataMember(Order = 16)]
        public decimal? TNDays { get; set; }

        /// <summary>
        /// Two objects are equal only if they have the same runtime type and every compared field
        /// matches. SpotRateRounded and ForwardRateRounded are not compared, so objects differing
        /// only in those fields are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool returnValue = false;

            if (obj == null)
                return returnValue;

            if (this.GetType() != obj.GetType())
                return returnValue;

            FXPairRatesDTO dto = ((FXPairRatesDTO)obj);

            // Lifted == on nullable values is true when both are null and false when only one is.
            // For example, a SpotRate of null against 1.2345 makes the objects unequal.
            if ((this.CurrencyPair == dto.CurrencyPair) && (this.SpotRate == dto.SpotRate) && (this.SwapPoint == dto.SwapPoint) && (this.ForwardRate == dto.ForwardRate) &&
                (this.SpotFactor == dto.SpotFactor) && (this.MidForwardRate == dto.MidForwardRate) && (this.upperPillarSwapPoints == dto.upperPillarSwapPoints) && (this.upperPillarDayCount == dto.upperPillarDayCount) &&
                (this.lowerPillarSwapPoints == dto.lowerPillarSwapPoints) && (this.lowerPillarDayCount == dto.lowerPillarDayCount) && (this.ONSwapPoint == dto.ONSwapPoint)  &&
                (this.TNSwapPoint == dto.TNSwapPoint) && (this.ONDays == dto.ONDays) && (this.TNDays == dto.TNDays))
                returnValue = true;

            return returnValue;
        }

        /// <summary>
        /// A constant hash gives equal objects equal hashes whatever their field values, so
        /// hash-based collections rely on Equals for every lookup.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
