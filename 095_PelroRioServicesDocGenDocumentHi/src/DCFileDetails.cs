/*
 * Carries one stored document's bytes and file extension, together with the event code and primary
 * transaction number of its tracking row. The explicit member names match the column aliases
 * produced by Databse's single-file query and by DB_ReturnDocumentDetailsToRender.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(Name = "DCFileDetails")]
    public class DCFileDetails
    {
        [DataMember(Name = "GeneratedFileBytes", Order = 1)]
        public byte[] GeneratedFileBytes { get; set; }
        [DataMember(Name = "GeneratedFileExtension", Order = 2)]
        public String GeneratedFileExtension { get; set; }
        [DataMember(Name = "TransactionEvent", Order = 3)]
        public String TransactionEvent { get; set; }
        [DataMember(Name = "PrimaryTransactionNumber", Order = 4)]
        public String PrimaryTransactionNumber { get; set; }
       
    }
}
