namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    // The client's copy of the setup workflow service's Column (230's PelroRio.DataContracts.WorkflowBlotterMetadata.Column),
    // which the generated proxy left out.
    [System.Runtime.Serialization.DataContractAttribute(Name="Column", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata")]
    public class Column {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string COLUMN_NAME { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DATA_TYPE { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ORDINAL_POSITION { get; set; }
    }
}
