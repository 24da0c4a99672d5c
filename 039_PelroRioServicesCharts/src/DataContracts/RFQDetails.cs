/*
 * Serializable record carrying one RFQ's RIC code, filled from the RFQ details query.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Charts.DataContracts
{
    [DataContract(Name = "RFQDetails")]
    public class RFQDetails
    {
        [DataMember(Order = 0, Name = "RIC_CODE")]
        public string RIC_CODE { get; set; }


    }
}
