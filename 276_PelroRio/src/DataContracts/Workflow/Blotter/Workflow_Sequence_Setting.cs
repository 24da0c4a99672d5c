namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Workflow_Sequence_Setting
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Column_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Display_Priority { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Selection_Key { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Selection_Level { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Use_As_Filter { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WTM_ID { get; set; }
    }
}
