/*
 * Maps a user group, and optionally a user, to a workflow. The workflow is identified by both ID
 * and code and is shown by title, and the record carries creation audit fields. Each DataMember
 * sets its wire name and order.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class Setup_rpt_WorkflowUsergroupMap
    {
        [DataMember(Order = 1, Name = "WTM_Title")]
        public string WTM_Title { get; set; }
        /// <summary>
        /// The row ID and the workflow ID are ints, and the workflow code is carried as text beside
        /// them.
        /// </summary>
        [DataMember(Order = 2, Name = "ID")]
        public int ID { get; set; }
        [DataMember(Order = 3, Name = "WorkflowID")]
        public int WorkflowID { get; set; }
        [DataMember(Order = 4, Name = "WorkflowCode")]
        public string WorkflowCode { get; set; }
        [DataMember(Order = 5, Name = "Usergrp")]
        public string Usergrp { get; set; }
        /// <summary>
        /// UserID sits alongside Usergrp as a separate string, and the contract does not require
        /// either one to be set.
        /// </summary>
        [DataMember(Order = 6, Name = "UserID")]
        public string UserID { get; set; }
        [DataMember(Order = 7, Name = "CreatedBy")]
        public string CreatedBy { get; set; }
        [DataMember(Order = 8, Name = "CreatedAt")]
        public DateTime CreatedAt { get; set; }
    }
}
