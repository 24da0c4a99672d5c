namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SearchedTokensDetail
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QI_ID_Current { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TI_Template_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TI_Trade_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TS_LastModified { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WTM_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WTM_Id { get; set; }
    }
}
