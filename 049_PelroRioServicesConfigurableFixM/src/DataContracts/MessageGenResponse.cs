using System.Runtime.Serialization;


namespace PelroRio.Services.ConfigurableFixMessageGen.DataContracts
{
    /// <summary>
    /// MessageGenResponse Datacontract.
    /// </summary>
    [DataContract]
    public class MessageGenResponse
    {
        /// <summary>
        /// MessageResponse : string
        /// </summary>
        [DataMember(Order = 1)]
        public string MessageResponse { get; set; }

        /// <summary>
        /// Error : PelroRioErrorMessage
        /// </summary>
        [DataMember(Order = 2)]
        public PelroRioErrorMessage Error { get; set; }
    }
}
