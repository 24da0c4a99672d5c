/*
 * Defines the data contract for one document-history row: the primary, secondary and tertiary
 * transaction numbers, the entity, product, template and event involved, who generated or attached
 * the document and when, where the output is stored, the tracking and image ids, and an export
 * flag. DataContract serialization writes the members in their Order values, 1 through 25. A new
 * member should take the next unused number so the existing order does not shift.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(Name = "DCDocumentHistory")]
    public class DCDocumentHistory
    {
        [DataMember(Order = 1)]
        public int SrNo { get; set; }
        [DataMember(Order = 2)]
        public string PrimaryTransactionNo { get; set; }
        [DataMember(Order = 3)]
        public string EntityName { get; set; }
        [DataMember(Order = 4)]
        public string TemplateName { get; set; }
        [DataMember(Order = 5)]
        public string ProductName { get; set; }
        [DataMember(Order = 6)]
        public string EventCode { get; set; }
        [DataMember(Order = 7)]
        public string TransactionType { get; set; }
        [DataMember(Order = 8)]
        public string DocumentOutputpath { get; set; }
        [DataMember(Order = 9)]
        public string GeneratedOrAttachedBy { get; set; }
        /// <summary>
        /// Because this is a non-nullable DateTime, it stays DateTime.MinValue when no value is
        /// supplied.
        /// </summary>
        [DataMember(Order = 10)]
        public DateTime GeneratedOrAttachedAt { get; set; }

        [DataMember(Order = 11)]

        public string ViewDocument { get; set; }


        [DataMember(Order = 12)]

        public string AttachedOrGenerated { get; set; }

        [DataMember(Order = 13)]
        public string GeneratedDocLocation { get; set; }

        [DataMember(Order = 14)]
        public string DGT_GeneratedByApplication { get; set; }

        [DataMember(Order = 15)]
        public string DocumentGenerationSystem { get; set; }

        [DataMember(Order = 16)]
        public string SecondaryTransactionNo { get; set; }

        [DataMember(Order = 17)]
        public string TertiaryTransactionNo { get; set; }

        /// <summary>
        /// DGT_Id and DGI_ID share their names with the tracking-row key and the image-row key that
        /// the queries in Databse join on.
        /// </summary>
        [DataMember(Order = 18)]
        public int DGT_Id { get; set; }

        [DataMember(Order = 19)]
        public int DGI_ID { get; set; }

        [DataMember(Order = 20)]
        public string Ageing { get; set; }

        [DataMember(Order = 21)]
        public int Version { get; set; }

        /// <summary>
        /// A flag with this name is written into the Misc5 column of the tracking row by
        /// Databse.DB_UpdateDocumentExportFlag.
        /// </summary>
        [DataMember(Order = 22)]
        public string DocumentExportYN { get; set; }

        [DataMember(Order = 23)]

        public string DocumentFullPath { get; set; }

        [DataMember(Order = 24)]

        public string Misc1 { get; set; }

        [DataMember(Order = 25)]

        public string EventName { get; set; }
    }
}
