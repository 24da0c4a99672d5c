/*
 * Carries one RFQ identifier, as a string, under the default contract namespace.
 */
namespace PelroRio.DataContracts.FXCash
{
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class RFQInsertResponseDTO
    {
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RFQID { get; set; }
    }
}
