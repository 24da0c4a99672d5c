namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class WfIdCodeTitleCombo
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DisplayTitle { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Title { get; set; }
    }
}
