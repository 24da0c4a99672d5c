namespace DorsaZa.BenchmarkAllocationService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BenAllocClient : System.ServiceModel.ClientBase<IBenAlloc>, IBenAlloc {
        public DC_DB_Get_Benchmark_Master[] DB_Get_Benchmark_Master() {
            return base.Channel.DB_Get_Benchmark_Master();
        }
        
        public System.Threading.Tasks.Task<DC_DB_Get_Benchmark_Master[]> DB_Get_Benchmark_MasterAsync() {
            return base.Channel.DB_Get_Benchmark_MasterAsync();
        }
        
        public DC_DB_Get_Benchmark_Allocation_Data[] DB_Get_Benchmark_Allocation_Data(string I_Benchmark_Id) {
            return base.Channel.DB_Get_Benchmark_Allocation_Data(I_Benchmark_Id);
        }
        
        public System.Threading.Tasks.Task<DC_DB_Get_Benchmark_Allocation_Data[]> DB_Get_Benchmark_Allocation_DataAsync(string I_Benchmark_Id) {
            return base.Channel.DB_Get_Benchmark_Allocation_DataAsync(I_Benchmark_Id);
        }
        
        public DC_DB_Get_Template_Master[] DB_Get_Template_Master(string SchemeCode) {
            return base.Channel.DB_Get_Template_Master(SchemeCode);
        }
        
        public System.Threading.Tasks.Task<DC_DB_Get_Template_Master[]> DB_Get_Template_MasterAsync(string SchemeCode) {
            return base.Channel.DB_Get_Template_MasterAsync(SchemeCode);
        }
        
        public bool DB_Save_Business_Allocation(string I_AppMode, DC_DB_Save_Business_Allocation[] I_udtBenchmark_Allocation, string userID) {
            return base.Channel.DB_Save_Business_Allocation(I_AppMode, I_udtBenchmark_Allocation, userID);
        }
        
        public System.Threading.Tasks.Task<bool> DB_Save_Business_AllocationAsync(string I_AppMode, DC_DB_Save_Business_Allocation[] I_udtBenchmark_Allocation, string userID) {
            return base.Channel.DB_Save_Business_AllocationAsync(I_AppMode, I_udtBenchmark_Allocation, userID);
        }
        
        public bool DeleteRecord(string BA_Id, string TC_Id) {
            return base.Channel.DeleteRecord(BA_Id, TC_Id);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteRecordAsync(string BA_Id, string TC_Id) {
            return base.Channel.DeleteRecordAsync(BA_Id, TC_Id);
        }
        
        public DC_DB_Get_SchemeCode[] DB_Get_SchemeCode() {
            return base.Channel.DB_Get_SchemeCode();
        }
        
        public System.Threading.Tasks.Task<DC_DB_Get_SchemeCode[]> DB_Get_SchemeCodeAsync() {
            return base.Channel.DB_Get_SchemeCodeAsync();
        }
        
        public DC_Get_BenchmarkComposition[] Get_BenchmarkComposition(string BenchmarkId) {
            return base.Channel.Get_BenchmarkComposition(BenchmarkId);
        }
        
        public System.Threading.Tasks.Task<DC_Get_BenchmarkComposition[]> Get_BenchmarkCompositionAsync(string BenchmarkId) {
            return base.Channel.Get_BenchmarkCompositionAsync(BenchmarkId);
        }
        
        public bool DB_SaveTemplateCategoryAllocation(DC_DB_Save_Business_Allocation[] I_udtBenchmark_Allocation) {
            return base.Channel.DB_SaveTemplateCategoryAllocation(I_udtBenchmark_Allocation);
        }
        
        public System.Threading.Tasks.Task<bool> DB_SaveTemplateCategoryAllocationAsync(DC_DB_Save_Business_Allocation[] I_udtBenchmark_Allocation) {
            return base.Channel.DB_SaveTemplateCategoryAllocationAsync(I_udtBenchmark_Allocation);
        }
    }
}
