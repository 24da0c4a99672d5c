/*
 * Holds minimum and maximum bounds for five slider filters: tenor, KI, upfront, strike percentage
 * and target coupon.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class GetMinMaxValuesForRMWSliderFilters
    {
        /// <summary>
        /// Every bound is a string, so callers must parse them before comparing. The serializer
        /// does not check that they are numeric, and a missing element leaves null.
        /// </summary>
        [DataMember]
        public string MinTenor { get; set; }

        [DataMember]
        public string MaxTenor { get; set; }

        [DataMember]
        public string MinKI { get; set; }

        [DataMember]
        public string MaxKI { get; set; }

        [DataMember]
        public string MinUpfront { get; set; }

        [DataMember]
        public string MaxUpfront { get; set; }

        [DataMember]
        public string MinStrikePercentage { get; set; }

        [DataMember]
        public string MaxStrikePercentage { get; set; }

        [DataMember]
        public string MinTargetCoupon { get; set; }

        [DataMember]
        public string MaxTargetCoupon { get; set; }
    }

   
}
