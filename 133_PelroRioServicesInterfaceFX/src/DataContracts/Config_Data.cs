/*
 * Carries a set of configuration values across the service boundary as a serializable data
 * contract; because no member sets an Order, the serializer writes them alphabetically rather than
 * in declaration order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Config_Data")]
    public class Config_Data
    {
        /// <summary>
        /// Every setting is a string, so flags, intervals and formats arrive unparsed and any
        /// conversion happens where they are read; an element absent from the message deserializes
        /// to null.
        /// </summary>
        [DataMember]
        public string FXC_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE { get; set; }
        [DataMember]
        public string FXC_MASTER_DATE_FORMAT { get; set; }       
        [DataMember]
        public string ENABLETIMEZONE { get; set; }
        [DataMember]
        public string FXC_EXPORT_TRADE_MESSAGE_FROM_FILEGEN { get; set; }
        [DataMember]
        public string FXC_USETRISTATEOPTIONEXPORT { get; set; }
        [DataMember]
        public string FXC_FILEGENDETAILSLOG { get; set; }
        [DataMember]
        public string FXC_INTERFACE_METHOD { get; set; }
        [DataMember]
        public string FXC_HEART_BEAT_EXE_INTERVAL { get; set; }
        [DataMember]
        public string FXC_HEART_BEAT_SERVICE_INTERVAL { get; set; }
        [DataMember]
        public string FXC_USE_FXC_INTERFACE_LOGPATH_FROM_INTMAP { get; set; }
        [DataMember]
        public string FXC_Interface_Export_Event_Based_Message { get; set; }
    }
}
