/*
 * Returns one yield-curve result per currency pair and tenor code. It carries an int ID, a float
 * day count and a float start point, along with an update timestamp. Apart from the pair and tenor
 * code, the members are typed values rather than text.
 */
using System;

using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_DateCalculationResponseForYieldCurve
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string YCCurrencyPair { get; set; }
        [DataMember]
        public string YCTenorCode { get; set; }
        [DataMember]
        public float YCTenorDays { get; set; }
        /// <summary>
        /// This is a DateTime rather than a string, so DataContractSerializer writes it in its own
        /// date format. If it is never set, it goes out as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime YCDayCount_UpdatedAt { get; set; }
        [DataMember]
        public float YCTenorStartPoint { get; set; }
    }
}
