/*
 * Data contract mapping a template code and event to a document, with its mandatory and EDMS_YN
 * flags, full path and upload details.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_ProductEvtmapping
    {
        [DataMember]
        public string TemplateCode { get; set; }

        [DataMember]
        public string Event { get; set; }

        /// <summary>
        /// Mandatory_YN and EDMS_YN are strings, not booleans, so their allowed values are set by
        /// whoever fills them.
        /// </summary>
        [DataMember]
        public string Mandatory_YN { get; set; }

        [DataMember]
        public string EDMS_YN { get; set; }

        [DataMember]
        public string Document { get; set; }

        [DataMember]
        public string DocumentFullPath { get; set; }

        [DataMember]
        public string UploadedBy { get; set; }
        
        [DataMember]
        public string UploadedAt { get; set; }
        
        [DataMember]
        public string DGT_ID { get; set; }
    }
}
