namespace PelroRio.Services.RestAPISetupWorkflow.SetupWorkflowService {
    // The client's copy of the setup workflow service's WorkflowCombo (230's PelroRio.DataContracts.WorkflowBlotterMetadata.WorkflowCombo),
    // which the generated proxy left out.
    [System.Runtime.Serialization.DataContractAttribute(Name="WorkflowCombo", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.WorkflowBlotterMetadata")]
    public class WorkflowCombo {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string value { get; set; }
    }
}
