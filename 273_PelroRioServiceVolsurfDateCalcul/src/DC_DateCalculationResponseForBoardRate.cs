/*
 * Returns one result per currency pair and tenor code. The tenor length is a float day count and
 * the row key is an int ID. With no Order set, the members serialize alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_DateCalculationResponseForBoardRate
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public string RMY_CurrencyPair { get; set; }
        [DataMember]
        public string RMY_TenorCode { get; set; }
        [DataMember]
        public float RMY_Tenor_Days { get; set; }
    }
}
