namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This gets the information about the Workflow Queue count.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WorkflowQueueCount
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QueueName { get; set; }           

        /// <summary>
        /// The count and the id are strings here. Elsewhere queue ids are int or long.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QueueCount { get; set; }          

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Queueid { get; set; }  
    }
}
