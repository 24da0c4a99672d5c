/*
 * Contract pairing a string Id with ColumnUserGrp, a plain string rather than a ColumnUserGrp
 * object.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    [DataContract]
    public class ColumnUsrGrpInput
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string ColumnUserGrp { get; set; }
    }
}
