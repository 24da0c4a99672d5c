/*
 * Links a user group to a workflow queue. Along with the group and queue, it carries the workflow
 * title, the queue name and creation audit fields as a serializable record.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class Setup_rpt_QueueUserGroup
    {
        [DataMember(Order = 1, Name = "WTM_Title")]
        public string WTM_Title { get; set; }
        [DataMember(Order = 2, Name = "QM_Name")]
        public string QM_Name { get; set; }
        /// <summary>
        /// The row ID is a 16-bit short, while the queue ID it points to is an int.
        /// </summary>
        [DataMember(Order = 3, Name = "QUG_ID")]
        public short QUG_ID { get; set; }
        [DataMember(Order = 4, Name = "QUG_Queue_ID")]
        public int QUG_Queue_ID { get; set; }
        /// <summary>
        /// The group ID is a string, matching the group ID fields of the other group mapping
        /// records.
        /// </summary>
        [DataMember(Order = 5, Name = "QUG_Group_ID")]
        public string QUG_Group_ID { get; set; }
        [DataMember(Order = 6, Name = "QUG_Created_By")]
        public string QUG_Created_By { get; set; }
        [DataMember(Order = 7, Name = "QUG_Created_At")]
        public DateTime QUG_Created_At { get; set; }
    }
}
