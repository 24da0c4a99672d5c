/*
 * WCF data contract holding a pass/fail flag, a short message and a longer description, sent
 * inside FaultException<ValidationFault>.
 */
using System.Runtime.Serialization;
namespace PelroRio.Service.BasketEntry
{
    [DataContract]
    public class ValidationFault
    {
        [DataMember]
        public bool Result
        { get; set; }

        [DataMember]
        public string Message
        { get; set; }

        [DataMember]
        public string Description
        { get; set; }
    }
}
