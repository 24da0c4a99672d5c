/*
 * Defines the messages exchanged for document generation: a request naming the entity, user and
 * transaction to generate documents for, and a response carrying the generated file with the
 * transaction identifiers it belongs to. Both follow data contract serializer rules, where Order
 * fixes element order and IsRequired makes deserialization fail when a member is absent.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Serialized messages carry the contract name RequestParameter, not the class name, so
    /// renaming the class leaves the message format alone while changing Name does not.
    /// </summary>
    [DataContract(Name = "RequestParameter")]
    public class DocGenRequest
    {
        /// <summary>
        /// Members 1 to 10 are required, so a message missing any of them is rejected when
        /// deserialized; the later members may be left out.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int HomeEntityId { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string HomeEntityCode { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string HomeEntityName { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public int HomeEntityLanguageId { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string LoginId { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string BulkTransactionNumber { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public string TransactionType { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string TransactionEventCode { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string DocumentGenerationCallingFrom { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public string DocumentGenerationSourceSystem { get; set; }

        [DataMember(Order = 11)]
        public string AttchedFilePath { get; set; }
        /// <summary>
        /// The data contract serializer writes a byte array as base64 text, so an attachment grows
        /// by about a third inside the message.
        /// </summary>
        [DataMember(Order = 12)]
        public byte[] AttchedFileDetails { get; set; }
        [DataMember(Order = 13)]
        public string Misc1 { get; set; }
        [DataMember(Order = 14)]
        public string Misc2 { get; set; }
        [DataMember(Order = 15)]
        public string Misc3 { get; set; }
        [DataMember(Order = 16)]
        public string Misc4 { get; set; }
        [DataMember(Order = 17)]
        public string Misc5 { get; set; }

        /// <summary>
        /// New members placed after these should take Order 21 onward to keep the existing element
        /// order.
        /// </summary>
        [DataMember(Order = 18)]
        public string DocGenMode { get; set; }
        [DataMember(Order = 19)]
        public string DocumentSavingMode { get; set; }
        [DataMember(Order = 20)]
        public string OutputDirectory { get; set; }

    }

    /// <summary>
    /// Every member of the response is required, so each of the ten elements must appear in a
    /// message for it to deserialize.
    /// </summary>
    [DataContract(Name = "ResponseParameter")]
    public class DocGenResponse
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string PrimaryTransactionNumber { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string SecondaryTransactionNumber { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public string TertiaryTransactionNumber { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public string TransactionProductCode { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public string TransactionType { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public string TransactionEvent { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public byte[] GeneratedFileBytes { get; set; }
        [DataMember(Order = 8, IsRequired = true)]
        public string GeneratedFileExtension { get; set; }
        [DataMember(Order = 9, IsRequired = true)]
        public string GeneratedFilePath { get; set; }
        [DataMember(Order = 10, IsRequired = true)]
        public int GeneratedFileId { get; set; }
    }
}
