using System.Xml.Serialization;

namespace PelroRio.NDLib.BrarariaService
{
    /// <summary>
    /// Asynchroous Message Listner Will Return this type of response when it receives any message from the Endpoint
    /// </summary>
    public class ASyncListenerResponse : BrarariaProperties    
    {
        /// <summary>
        /// Response from Brararia message queue
        /// </summary>
        /// <value>The M Q xml document.</value>
        public string MQResponseMessage { get; set; }
    }
}
