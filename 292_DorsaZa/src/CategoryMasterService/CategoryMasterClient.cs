#pragma warning disable 1591

namespace DorsaZa.CategoryMasterService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class CategoryMasterClient : System.ServiceModel.ClientBase<ICategoryMaster>, ICategoryMaster {
        public categoryTable[] getCategoryTable() {
            return base.Channel.getCategoryTable();
        }
        
        public System.Threading.Tasks.Task<categoryTable[]> getCategoryTableAsync() {
            return base.Channel.getCategoryTableAsync();
        }
        
        public categoryCode[] getCategoryList() {
            return base.Channel.getCategoryList();
        }
        
        public System.Threading.Tasks.Task<categoryCode[]> getCategoryListAsync() {
            return base.Channel.getCategoryListAsync();
        }
        
        public bool InsertCategoryRow(string categoryCode, string categoryName, string createdBy, string activeYN) {
            return base.Channel.InsertCategoryRow(categoryCode, categoryName, createdBy, activeYN);
        }
        
        public System.Threading.Tasks.Task<bool> InsertCategoryRowAsync(string categoryCode, string categoryName, string createdBy, string activeYN) {
            return base.Channel.InsertCategoryRowAsync(categoryCode, categoryName, createdBy, activeYN);
        }
        
        public bool UpdateCategoryRow(string categoryID, string categoryName, string updatedBy) {
            return base.Channel.UpdateCategoryRow(categoryID, categoryName, updatedBy);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateCategoryRowAsync(string categoryID, string categoryName, string updatedBy) {
            return base.Channel.UpdateCategoryRowAsync(categoryID, categoryName, updatedBy);
        }
    }
}

#pragma warning restore 1591
