namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WorkflowAdvRefSearch
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WTM_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Title { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int QM_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string QM_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int Count { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string QueueChart { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string WorkflowGraph { get; set; }
    }
}
