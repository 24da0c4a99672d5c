/*
 * Record holding a long CUG_ID and CUG_Column_ID, a string CUG_Group_ID, a NAME and a U_Id, all
 * marked as data members.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    public class ColumnUserGrp
    {
        [DataMember]
        public long CUG_ID { get; set; }

        [DataMember]
        public string CUG_Group_ID { get; set; }
       
        [DataMember]
        public long CUG_Column_ID { get; set; }
        
        [DataMember]
        public string NAME { get; set; }

        [DataMember]
        public string U_Id { get; set; }
    }
}
