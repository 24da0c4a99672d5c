namespace DorsaZa.DocSignatureViewerService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class DocSignatureViewerClient : System.ServiceModel.ClientBase<IDocSignatureViewer>, IDocSignatureViewer {
        
        public DC_DocSignatureViewer[] Get_DocumentDetails(string Id) {
            return base.Channel.Get_DocumentDetails(Id);
        }
        
        public System.Threading.Tasks.Task<DC_DocSignatureViewer[]> Get_DocumentDetailsAsync(string Id) {
            return base.Channel.Get_DocumentDetailsAsync(Id);
        }
    }
}
