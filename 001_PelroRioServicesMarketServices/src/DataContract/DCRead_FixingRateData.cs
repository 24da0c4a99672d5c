/*
 * Holds one stored fixing rate record in name order, with the date and the time kept as two
 * separate DateTime members that default to DateTime.MinValue when absent.
 */
using System;

using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCRead_FixingRateData
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string DecimalRate { get; set; }

        [DataMember]
        public string CurrencySpotRate { get; set; }

        [DataMember]
        public DateTime CurrencyDate { get; set; }
        [DataMember]
        public DateTime CurrencyTime { get; set; }

        [DataMember]  // Identifies the fixing rate source cut-off
        public string FRC_Cut_Off_Time { get; set; }


    }
}
