/*
 * Wraps a single SerialNo string as its own data contract so it can be sent by itself.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    /// <summary>
    /// Summary description for DC_UDFSerialNo
    /// </summary>
    [DataContract]
    public class DC_UDFSerialNo
    {
        [DataMember]
        public string SerialNo { get; set; }
    }
}
