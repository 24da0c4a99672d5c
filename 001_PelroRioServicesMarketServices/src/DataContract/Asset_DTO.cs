/*
 * Wraps one asset code string so it can travel as a serialized data contract.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract()]
    public class Asset_DTO
    {

        [DataMember()]
        public string code { get; set; }
    }
}
