/*
 * Carries one generated document to clients: its stored bytes and type, plus the event code and
 * deal reference of its tracking row. The property names match the column aliases in
 * DB_GetFileDetails.
 */
namespace PelroRio.Services.CustomerDocGeneration.DataContract
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class GetFileDetailsDTO
    {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] GeneratedFileBytes  { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GeneratedFileExtension { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TransactionEvent { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PrimaryTransactionNumber { get; set; }

    }
}
