namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class NewRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string L_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Popup_message { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestNo { get; set; }
    }
}
