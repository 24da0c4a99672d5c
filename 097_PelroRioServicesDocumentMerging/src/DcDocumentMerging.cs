/*
 * Carries one merge request: the user and home entity, a ':'-separated list of
 * "Event$Primary#Secondary#Tertiary" source entries, and the '#'-separated number, type and event
 * code under which the merged PDF is stored. DocumentMerging parses these two formats. All nine
 * members are required and serialised in order 1 to 9.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocumentMerging
{
    /// <summary>
    /// DataContractSerializer uses the contract name RequestParameter and the member names given
    /// here, so renaming the class or its properties does not change the serialised form.
    /// </summary>
    [DataContract(Name = "RequestParameter")]
    class DcDocumentMerging
    {
        [DataMember(Name = "UserId", Order = 1, IsRequired = true)]
        public string UserId { get; set; }

        [DataMember(Name = "HomeEntityId", Order = 2, IsRequired = true)]
        public int HomeEntityId { get; set; }

        [DataMember(Name = "HomeEntityCodeOrName", Order = 3, IsRequired = true)]
        public string HomeEntityCodeOrName { get; set; }

        [DataMember(Name = "CsvTransactionDetails", Order = 4, IsRequired = true)]
        public string CsvTransactionDetails { get; set; }

        [DataMember(Name = "MergedDocumentTransactionNumber", Order = 5, IsRequired = true)]
        public string MergedDocumentTransactionNumber { get; set; }

        [DataMember(Name = "MergedDocumentTransactionType", Order = 6, IsRequired = true)]
        public string MergedDocumentTransactionType { get; set; }

        [DataMember(Name = "MergedDocumentTransactionEventCode", Order = 7, IsRequired = true)]
        public string MergedDocumentTransactionEventCode { get; set; }

        [DataMember(Name = "PdfMergingCallingFrom", Order = 8, IsRequired = true)]
        public string PdfMergingCallingFrom { get; set; }

        [DataMember(Name = "PdfMergingSourceSystem", Order = 9, IsRequired = true)]
        public string PdfMergingSourceSystem { get; set; }
    }
}
