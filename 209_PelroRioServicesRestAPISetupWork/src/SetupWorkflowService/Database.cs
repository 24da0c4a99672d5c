namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    // The client's copy of the setup workflow service's Database (230's PelroRio.DataContracts.WorkflowBlotterMetadata.Database),
    // which the generated proxy left out.
    [System.Runtime.Serialization.DataContractAttribute(Name="Database", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata")]
    public class Database {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
    }
}
