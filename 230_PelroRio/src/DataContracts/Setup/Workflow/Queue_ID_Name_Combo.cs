/*
 * Pairs a numeric queue identifier with its name as a serializable record, and Order places the
 * identifier before the name on the wire.
 */
#region using

using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class Queue_ID_Name_Combo
    {
        [DataMember(Order = 1, Name = "QM_ID")]
        public int QM_ID { get; set; }
        [DataMember(Order = 2, Name = "QM_Name")]
        public string QM_Name { get; set; }
    }
}
