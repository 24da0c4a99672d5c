/*
 * Data contract types for the service. The file holds a listener response that carries every queue
 * setting plus the reply text, and three enums for message type, one-way or two-way mode, and
 * which identifiers are matched for correlation.
 */
using System.Runtime.Serialization;
namespace PelroRio.NDLib.MQService.DataContracts
{
    /// <summary>
    /// Inherits all of IIBMQProperties, so each response also carries the queue settings it was
    /// made with.
    /// </summary>
    public class ASyncListenerResponse : IIBMQProperties
    {
        [DataMember]
        public string MQResponseMessage { get; set; }
    }

    [DataContract]

    public enum IBMMessageType
    {
        [EnumMember]
        DATAGRAM,
        [EnumMember]
        REQUEST,
        [EnumMember]
        REPLY,
        [EnumMember]
        REPORT
    }

    [DataContract]

    public enum CommunicationMode
    {
        [EnumMember]
        ONEWAY,
        [EnumMember]
        TWOWAY
    }

    [DataContract]

    public enum MQCorrelationMethod
    {
        [EnumMember]
        MessageIDToCorrelationID,
        [EnumMember]
        CorrelationIDToCorrelationID,
        [EnumMember]
        MessageIDToMessageID
    }
}
