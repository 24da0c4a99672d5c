/*
 * Carries an id, code and value triple. Its bare DataMember attributes keep the property names as
 * element names and order the elements alphabetically: code, id, value.
 */
#region using

using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.WorkflowBlotterMetadata
{
    [DataContract()]
    public class WorkflowCombo
    {
        [DataMember]
        public int id { get; set; }
        [DataMember]
        public string code { get; set; }
        [DataMember]
        public string value { get; set; }
    }
}
