/*
 * Data contract for one queue-to-document-event mapping row, used when mappings are read and when
 * they are saved or deleted.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowDocMapping
{
    [DataContract]
    public class DC_Fill_QObjEventMapDeails
    {
        [DataMember]
        public string QM_Id { get; set; }

        /// <summary>
        /// An empty QDE_ID makes DB_Insert_PriceDetails insert a new row, and any other value
        /// updates the row with that ID.
        /// </summary>
        [DataMember]
        public string QDE_ID { get; set; }

        [DataMember]
        public string QM_Name { get; set; }

        [DataMember]
        public string Event_Code { get; set; }

        [DataMember]
        public string Workflow_Object_type { get; set; }

        [DataMember]
        public string DOc_Event_ID { get; set; }

        [DataMember]
        public string Active_YN { get; set; }

        [DataMember]
        public string WorkFlow_Type_Code { get; set; }

        [DataMember]
        public string Workflow_TYPE_ID { get; set; }

        [DataMember]
        public string Document_Object_Type { get; set; }

        /// <summary>
        /// Filled on read but never written on save, because the insert stamps Getdate() instead.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }

        [DataMember]
        public string Created_By { get; set; }
    }
}
