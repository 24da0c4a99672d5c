#pragma warning disable 1591

namespace DorsaZa.ConfirmationTemplateService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ConfirmationTemplateClient : System.ServiceModel.ClientBase<IConfirmationTemplate>, IConfirmationTemplate {
        
        public bool SaveTemplates(string strTemplate, string entityId) {
            return base.Channel.SaveTemplates(strTemplate, entityId);
        }
        
        public System.Threading.Tasks.Task<bool> SaveTemplatesAsync(string strTemplate, string entityId) {
            return base.Channel.SaveTemplatesAsync(strTemplate, entityId);
        }
        
        public DC_getData[] getData(string entityID) {
            return base.Channel.getData(entityID);
        }
        
        public System.Threading.Tasks.Task<DC_getData[]> getDataAsync(string entityID) {
            return base.Channel.getDataAsync(entityID);
        }
    }
}

#pragma warning restore 1591
