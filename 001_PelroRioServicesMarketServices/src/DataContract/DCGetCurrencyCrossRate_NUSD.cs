/*
 * Returns a computed cross rate as a double with a free-text status, serialized in name order.
 */
using System.Runtime.Serialization;
namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCGetCurrencyCrossRate_NUSD
    {
        [DataMember]
        public double dblCrossRate { get; set; }
        [DataMember]
        public string status { get; set; }

    }
}
