/*
 * Logs a workflow action: when it happened, the reference, the login, the action type, the queue
 * and the workflow, all as plain strings for serialization.
 */
#region using

using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class Setup_rpt_Workflow_Actions_Time_Stamp
    {
        /// <summary>
        /// The timestamp is a string, not a DateTime, so the serializer does no date parsing or
        /// time zone conversion, and sorting these values compares text.
        /// </summary>
        [DataMember(Order = 1, Name = "TimeStamp")]
        public string TimeStamp { get; set; }
        [DataMember(Order = 2, Name = "RefId")]
        public string RefId { get; set; }
        [DataMember(Order = 3, Name = "LoginId")]
        public string LoginId { get; set; }
        [DataMember(Order = 4, Name = "ActionType")]
        public string ActionType { get; set; }
        [DataMember(Order = 5, Name = "QueueName")]
        public string QueueName { get; set; }
        [DataMember(Order = 6, Name = "WorkflowName")]
        public string WorkflowName { get; set; }
    }
}
