namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Workflow_Sequence_Master
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSM_Display_Priority { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_Id { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSM_Selection_key { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSM_Selection_level { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_Selection_rank { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WSM_WTM_ID { get; set; }
    }
}
