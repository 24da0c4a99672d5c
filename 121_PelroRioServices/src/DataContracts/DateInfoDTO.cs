/*
 * Holds the spot, value and fixing dates for one pair as nullable dates. It also exposes each date
 * as a formatted string, so callers receive ready-made text beside the raw values.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContracts
{
    [Serializable]
    [DataContract(Namespace = "http://PelroRio/DataContracts/27/APR/2018/DateInfoDTO")]
    public class DateInfoDTO
    {
        [DataMember(Order = 1)]
        public string Pair { get; set; }
        [DataMember(Order = 2)]
        public DateTime? SpotDate { get; set; }
        [DataMember(Order = 3)]
        public DateTime? ValueDate { get; set; }
        [DataMember(Order = 4)]
        public DateTime? FixingDate { get; set; }

        /// <summary>
        /// Computed from SpotDate. An unset date gives an empty string; otherwise the format is a
        /// two-digit day, the current culture's abbreviated month name and a four-digit year,
        /// joined by hyphens.
        /// </summary>
        [DataMember(Order = 5)]
        public string PelroRioSpotDate
        {
            get
            {
                if (!this.SpotDate.HasValue)
                    return string.Empty;

                return this.SpotDate.Value.ToString("dd-MMM-yyyy");
            }
            // The empty setter lets the serializer accept the property. A value arriving during
            // deserialization is discarded, and the getter recomputes from the date.
            set
            {
            }
        }
        [DataMember(Order = 6)]
        public string PelroRioValueDate
        {
            get
            {
                if (!this.ValueDate.HasValue)
                    return string.Empty;

                return this.ValueDate.Value.ToString("dd-MMM-yyyy");
            }
            set
            {
            }
        }
        [DataMember(Order = 7)]
        public string PelroRioFixingDate
        {
            get
            {
                if (!this.FixingDate.HasValue)
                    return string.Empty;

                return this.FixingDate.Value.ToString("dd-MMM-yyyy");
            }
            set
            {
            }
        }
    }
}
