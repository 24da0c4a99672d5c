/*
 * Holds the inputs of one calibration call as plain get/set properties with no logic: an asset
 * list, a user, a start-value string, a spot, integer tenor, day-basis and count settings, a
 * connection-test flag, and currency and asset-class strings.
 */
#region NAME SPACES
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

#endregion

namespace PelroRio.DataContract.PremiumCalculations
{
    public class ADoubleHestonCalibrationRequest 
    {
        [DataMember(Order = 1)]
        public string assetList { get; set; }
        [DataMember(Order = 2)]
        public string AP_User { get; set; }
        [DataMember(Order = 3)]
        public string StartValues { get; set; }
        /// <summary>
        /// Spot is the only floating-point input; tenor, day basis and the two counts are Int32, so
        /// fractional values cannot be carried.
        /// </summary>
        [DataMember(Order = 4)]
        public double Spot { get; set; }
        [DataMember(Order = 5)]
        public Int32 Abscissa2use { get; set; }
        [DataMember(Order = 6)]
        public Int32 TenorInDays { get; set; }
        [DataMember(Order = 7)]
        public Int32 DayBasis { get; set; }
        [DataMember(Order = 8)]
        public Boolean ConnectionTest { get; set; }
        [DataMember(Order = 9)]
        public Int32 NumbersOfGeneration { get; set; }
        [DataMember(Order = 10)]
        public Int32 NumbersOfPopulation { get; set; }
        [DataMember(Order = 11)]
        public string CurrencyStr { get; set; }
        [DataMember(Order = 11)]
        public string assetClass { get; set; }
    }
}
