#pragma warning disable 1591

namespace DorsaZa.BarrierViewService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class Barrier_ViewClient : System.ServiceModel.ClientBase<IBarrier_View>, IBarrier_View {
        
        public Currency[] FillCcy() {
            return base.Channel.FillCcy();
        }
        
        public System.Threading.Tasks.Task<Currency[]> FillCcyAsync() {
            return base.Channel.FillCcyAsync();
        }
        
        public ProductDetails[] Get_Product_Details() {
            return base.Channel.Get_Product_Details();
        }
        
        public System.Threading.Tasks.Task<ProductDetails[]> Get_Product_DetailsAsync() {
            return base.Channel.Get_Product_DetailsAsync();
        }
        
        public Barrier_Watch_Details[] Get_Barrier_View_Data(string strFromdate, string strTOdate, string DateFilterType) {
            return base.Channel.Get_Barrier_View_Data(strFromdate, strTOdate, DateFilterType);
        }
        
        public System.Threading.Tasks.Task<Barrier_Watch_Details[]> Get_Barrier_View_DataAsync(string strFromdate, string strTOdate, string DateFilterType) {
            return base.Channel.Get_Barrier_View_DataAsync(strFromdate, strTOdate, DateFilterType);
        }
        
        public Template_Data[] Template_Data() {
            return base.Channel.Template_Data();
        }
        
        public System.Threading.Tasks.Task<Template_Data[]> Template_DataAsync() {
            return base.Channel.Template_DataAsync();
        }
    }
}
#pragma warning restore 1591
