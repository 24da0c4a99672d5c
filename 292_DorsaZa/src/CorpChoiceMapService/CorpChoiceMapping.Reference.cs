#pragma warning disable 1591

namespace DorsaZa.CorpChoiceMapService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CorpChoiceMapClient : System.ServiceModel.ClientBase<ICorpChoiceMap>, ICorpChoiceMap {
        
        public DC_CorpChoiceMap[] DB_Get_CorpActionChoiceMapping_Data(string I_strNMID) {
            return base.Channel.DB_Get_CorpActionChoiceMapping_Data(I_strNMID);
        }
        
        public System.Threading.Tasks.Task<DC_CorpChoiceMap[]> DB_Get_CorpActionChoiceMapping_DataAsync(string I_strNMID) {
            return base.Channel.DB_Get_CorpActionChoiceMapping_DataAsync(I_strNMID);
        }
        
        public DC_CorpChoiceMap_OurCode[] DB_Get_ddlOurCode_Data(string I_strCode) {
            return base.Channel.DB_Get_ddlOurCode_Data(I_strCode);
        }
        
        public System.Threading.Tasks.Task<DC_CorpChoiceMap_OurCode[]> DB_Get_ddlOurCode_DataAsync(string I_strCode) {
            return base.Channel.DB_Get_ddlOurCode_DataAsync(I_strCode);
        }
        
        public DC_FIltersData[] DB_Get_filters_Data(string I_strNMID) {
            return base.Channel.DB_Get_filters_Data(I_strNMID);
        }
        
        public System.Threading.Tasks.Task<DC_FIltersData[]> DB_Get_filters_DataAsync(string I_strNMID) {
            return base.Channel.DB_Get_filters_DataAsync(I_strNMID);
        }
        
        public bool DB_Update_Code(string I_strNMID, string I_strOptionCode, string I_strOptionNo, string I_strCode) {
            return base.Channel.DB_Update_Code(I_strNMID, I_strOptionCode, I_strOptionNo, I_strCode);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Update_CodeAsync(string I_strNMID, string I_strOptionCode, string I_strOptionNo, string I_strCode) {
            return base.Channel.DB_Update_CodeAsync(I_strNMID, I_strOptionCode, I_strOptionNo, I_strCode);
        }
    }
}

#pragma warning restore 1591
