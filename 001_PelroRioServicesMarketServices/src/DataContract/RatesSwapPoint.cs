/*
 * Carries one currency maturity row; TenureDays is a string, so a day count arrives as text and
 * needs parsing before arithmetic.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class RatesSwapPoint
    {
        [DataMember]
        public string CCy { get; set; }
        [DataMember]
        public string Maturity { get; set; }
        [DataMember]
        public string TenureDays { get; set; }
       
    }
}
