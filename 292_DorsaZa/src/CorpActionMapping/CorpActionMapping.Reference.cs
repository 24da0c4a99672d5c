#pragma warning disable 1591

namespace DorsaZa.CorpActionMapping {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CorpActionMappingClient : System.ServiceModel.ClientBase<ICorpActionMapping>, ICorpActionMapping {
        
        public ModuleData[] Get_Module() {
            return base.Channel.Get_Module();
        }
        
        public System.Threading.Tasks.Task<ModuleData[]> Get_ModuleAsync() {
            return base.Channel.Get_ModuleAsync();
        }
        
        public SchemeData[] Get_Scheme_Codes(string ModuleID) {
            return base.Channel.Get_Scheme_Codes(ModuleID);
        }
        
        public System.Threading.Tasks.Task<SchemeData[]> Get_Scheme_CodesAsync(string ModuleID) {
            return base.Channel.Get_Scheme_CodesAsync(ModuleID);
        }
        
        public TemplateData[] Get_Template(int Scheme_ID) {
            return base.Channel.Get_Template(Scheme_ID);
        }
        
        public System.Threading.Tasks.Task<TemplateData[]> Get_TemplateAsync(int Scheme_ID) {
            return base.Channel.Get_TemplateAsync(Scheme_ID);
        }
        
        public CorporateActionMapping[] Get_Corporate_Action_Mapping(long TemplateID) {
            return base.Channel.Get_Corporate_Action_Mapping(TemplateID);
        }
        
        public System.Threading.Tasks.Task<CorporateActionMapping[]> Get_Corporate_Action_MappingAsync(long TemplateID) {
            return base.Channel.Get_Corporate_Action_MappingAsync(TemplateID);
        }
        
        public UDFNames[] Get_UDF_Names(long TemplateID) {
            return base.Channel.Get_UDF_Names(TemplateID);
        }
        
        public System.Threading.Tasks.Task<UDFNames[]> Get_UDF_NamesAsync(long TemplateID) {
            return base.Channel.Get_UDF_NamesAsync(TemplateID);
        }
        
        public NoteDealsFieldNames[] Get_NoteDeals_Field_Names() {
            return base.Channel.Get_NoteDeals_Field_Names();
        }
        
        public System.Threading.Tasks.Task<NoteDealsFieldNames[]> Get_NoteDeals_Field_NamesAsync() {
            return base.Channel.Get_NoteDeals_Field_NamesAsync();
        }
        
        public bool Save_Corporate_Action_Mapping(CorporateActionMapping[] objCorpActionMapData) {
            return base.Channel.Save_Corporate_Action_Mapping(objCorpActionMapData);
        }
        
        public System.Threading.Tasks.Task<bool> Save_Corporate_Action_MappingAsync(CorporateActionMapping[] objCorpActionMapData) {
            return base.Channel.Save_Corporate_Action_MappingAsync(objCorpActionMapData);
        }
        
        public bool Delete_Corporate_Action_Map(DeleteData[] objDeleteData, long Template_ID) {
            return base.Channel.Delete_Corporate_Action_Map(objDeleteData, Template_ID);
        }
        
        public System.Threading.Tasks.Task<bool> Delete_Corporate_Action_MapAsync(DeleteData[] objDeleteData, long Template_ID) {
            return base.Channel.Delete_Corporate_Action_MapAsync(objDeleteData, Template_ID);
        }
        
        public NoteMasterFieldNames[] Get_NoteMaster_Field_Names() {
            return base.Channel.Get_NoteMaster_Field_Names();
        }
        
        public System.Threading.Tasks.Task<NoteMasterFieldNames[]> Get_NoteMaster_Field_NamesAsync() {
            return base.Channel.Get_NoteMaster_Field_NamesAsync();
        }
    }
}

#pragma warning restore 1591
