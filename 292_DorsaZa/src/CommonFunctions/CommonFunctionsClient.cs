namespace DorsaZa.CommonFunctions
{
    using ServiceModel = System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CommonFunctionsClient : ServiceModel.ClientBase<ICommonFunctions>, ICommonFunctions
    {
        public DC_GetRMListFromSelectedRM[] Get_RM_List_From_SelectedRM(DC_GetRMListFromSelectedRMParam oDC_GetRMListFromSelectedRMParam)
        {
            return base.Channel.Get_RM_List_From_SelectedRM(oDC_GetRMListFromSelectedRMParam);
        }
        
        public System.Threading.Tasks.Task<DC_GetRMListFromSelectedRM[]> Get_RM_List_From_SelectedRMAsync(DC_GetRMListFromSelectedRMParam oDC_GetRMListFromSelectedRMParam)
        {
            return base.Channel.Get_RM_List_From_SelectedRMAsync(oDC_GetRMListFromSelectedRMParam);
        }
        
        public DC_GetBookDetails[] GetBookDetails(DC_GetBookDetailsParam oDC_GetBookDetailsParam)
        {
            return base.Channel.GetBookDetails(oDC_GetBookDetailsParam);
        }
        
        public System.Threading.Tasks.Task<DC_GetBookDetails[]> GetBookDetailsAsync(DC_GetBookDetailsParam oDC_GetBookDetailsParam)
        {
            return base.Channel.GetBookDetailsAsync(oDC_GetBookDetailsParam);
        }
        
        public DC_GetRMGroupListFromSelectedRM[] Get_RM_GroupList_From_SelectedRM(DC_GetRMGroupListFromSelectedRMParam oDC_GetRMGroupListFromSelectedRMParam)
        {
            return base.Channel.Get_RM_GroupList_From_SelectedRM(oDC_GetRMGroupListFromSelectedRMParam);
        }
        
        public System.Threading.Tasks.Task<DC_GetRMGroupListFromSelectedRM[]> Get_RM_GroupList_From_SelectedRMAsync(DC_GetRMGroupListFromSelectedRMParam oDC_GetRMGroupListFromSelectedRMParam)
        {
            return base.Channel.Get_RM_GroupList_From_SelectedRMAsync(oDC_GetRMGroupListFromSelectedRMParam);
        }
    }
}
