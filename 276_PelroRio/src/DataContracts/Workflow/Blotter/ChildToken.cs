namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ChildToken
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TI_DealNo { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TI_Id { get; set; }
    }
}
