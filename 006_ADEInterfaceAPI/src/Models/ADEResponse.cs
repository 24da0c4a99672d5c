/*
 * Data contracts for the controller's JSON replies. DataContractJsonSerializer writes only
 * DataMember properties and uses their names as JSON keys, so renaming a property changes the wire
 * format. OpenOrderResponseDTO can nest an array of Error entries, and BasketResponseDTO carries
 * only the generated basket name.
 */
using System;
using System.Runtime.Serialization;

namespace ADEInterfaceAPI.Models
{
    [DataContract]
    public class OpenOrderResponseDTO
    {
        [DataMember]
        public String code { get; set; }
        [DataMember]
        public String errorCode { get; set; }
        [DataMember]
        public String message { get; set; }
        [DataMember]
        public String requestId { get; set; }
        [DataMember]
        public String timestamp { get; set; }
        [DataMember]
        public Error[] errors { get; set; }

    }

    [DataContract]
    public class Error
    {
        [DataMember]
        public String type { get; set; }
        [DataMember]
        public String actor { get; set; }
        [DataMember]
        public String reason { get; set; }
        [DataMember]
        public String message { get; set; }
    }

    [DataContract]
    public class BasketResponseDTO
    {
        [DataMember]
        public String BaketName { get; set; }
    }
}
