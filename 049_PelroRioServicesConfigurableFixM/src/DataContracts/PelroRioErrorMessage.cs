using System.Runtime.Serialization;


namespace PelroRio.Services.ConfigurableFixMessageGen.DataContracts
{
    /// <summary>
    /// Error Information.
    /// </summary>
    [DataContract]
    public class PelroRioErrorMessage
    {
        /// <summary>
        /// ErrorCode : string
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; }

        /// <summary>
        /// ErrorMessage : string
        /// </summary>
        [DataMember(Order = 2)]
        public string Message { get; set; }

        /// <summary>
        /// DetailError : string
        /// </summary>
        [DataMember(Order = 3)]
        public string DetailError { get; set; }
    }
}
