/*
 * Holds the inputs of one calibration call as plain properties: asset list, user, start values,
 * spot, integer tenor, day-basis and count settings, a connection-test flag, and calibration,
 * volatility, asset-class and currency strings.
 */
#region NAME SPACES
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

#endregion

namespace PelroRio.DataContract.PremiumCalculations
{
    public class SLVCalibrationRequest 
    {
        [DataMember(Order = 1)]
        public string AssetList { get; set; }
        [DataMember(Order = 2)]
        public string AP_User { get; set; }
        [DataMember(Order = 3)]
        public string StartValues { get; set; }
        /// <summary>
        /// Spot is a double while tenor, day basis and the counts are Int32; Calibration and
        /// Volatility are free-text strings that this class does not check.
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
        public string Calibration { get; set; }
        [DataMember(Order = 12)]
        public string Volatility { get; set; }
        [DataMember(Order = 13)]
        public string assetClass { get; set; }
        [DataMember(Order = 14)]
        public string CurrencyStr { get; set; }
    }
}
