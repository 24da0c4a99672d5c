/*
 * Describes one background action attached to a queue, with the workflow title, queue name and
 * button caption carried as text next to the action's own fields. The Name and Order on each
 * DataMember fix the element names and their sequence for serialization.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class SetUp_Report_Queue_Background_Actions
    {
        [DataMember(Order = 1, Name = "WTM_Title")]
        public string WTM_Title { get; set; }
        [DataMember(Order = 2, Name = "QM_Name")]
        public string QM_Name { get; set; }
        [DataMember(Order = 3, Name = "WB_Caption")]
        public string WB_Caption { get; set; }
        /// <summary>
        /// The action identifier travels as a string, so any text is accepted and any comparison is
        /// textual: "10" sorts before "9".
        /// </summary>
        [DataMember(Order = 4, Name = "QBA_ID")]
        public string QBA_ID { get; set; }
        [DataMember(Order = 5, Name = "QBA_Execution_constraint")]
        public string QBA_Execution_constraint { get; set; }
        /// <summary>
        /// The priority is a 64-bit long, and the contract puts no range or ordering rule on it.
        /// </summary>
        [DataMember(Order = 6, Name = "QBA_Excecution_Priority")]
        public long QBA_Excecution_Priority { get; set; }
        [DataMember(Order = 7, Name = "QBA_Created_at")]
        public DateTime QBA_Created_at { get; set; }
        [DataMember(Order = 8, Name = "QBA_Created_by")]
        public string QBA_Created_by { get; set; }
    }
}
