namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    // The client's copy of the setup workflow service's Table (230's PelroRio.DataContracts.WorkflowBlotterMetadata.Table),
    // which the generated proxy left out.
    [System.Runtime.Serialization.DataContractAttribute(Name="Table", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata")]
    public class Table {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OBJECT_ID { get; set; }
    }
}
