namespace DorsaZa.DCIProductMasterService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DCIProductMasterClient : System.ServiceModel.ClientBase<IDCIProductMaster>, IDCIProductMaster {
        
        public DC_GetProductInformations[] GetProduct_Informations(string EntityID) {
            return base.Channel.GetProduct_Informations(EntityID);
        }
        
        public System.Threading.Tasks.Task<DC_GetProductInformations[]> GetProduct_InformationsAsync(string EntityID) {
            return base.Channel.GetProduct_InformationsAsync(EntityID);
        }
        
        public DC_GetOptionBasedOnTypes[] GetOptionBasedOnTypes() {
            return base.Channel.GetOptionBasedOnTypes();
        }
        
        public System.Threading.Tasks.Task<DC_GetOptionBasedOnTypes[]> GetOptionBasedOnTypesAsync() {
            return base.Channel.GetOptionBasedOnTypesAsync();
        }
        
        public DC_GetSettlementTypes[] GetSettlementTypes() {
            return base.Channel.GetSettlementTypes();
        }
        
        public System.Threading.Tasks.Task<DC_GetSettlementTypes[]> GetSettlementTypesAsync() {
            return base.Channel.GetSettlementTypesAsync();
        }
        
        public bool DeleteProduct_Informations(string ProductIds) {
            return base.Channel.DeleteProduct_Informations(ProductIds);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteProduct_InformationsAsync(string ProductIds) {
            return base.Channel.DeleteProduct_InformationsAsync(ProductIds);
        }
        
        public int DB_CheckDuplicate(string ProductIds, string sProductName, string sProductCode) {
            return base.Channel.DB_CheckDuplicate(ProductIds, sProductName, sProductCode);
        }
        
        public System.Threading.Tasks.Task<int> DB_CheckDuplicateAsync(string ProductIds, string sProductName, string sProductCode) {
            return base.Channel.DB_CheckDuplicateAsync(ProductIds, sProductName, sProductCode);
        }
        
        public DC_GetApplicationUserGroups[] DB_GetApplicationUserGroups() {
            return base.Channel.DB_GetApplicationUserGroups();
        }
        
        public System.Threading.Tasks.Task<DC_GetApplicationUserGroups[]> DB_GetApplicationUserGroupsAsync() {
            return base.Channel.DB_GetApplicationUserGroupsAsync();
        }
        
        public bool DB_InsertUpdate_Product_Class(DC_ProductMaster_In[] IProductMasterIn) {
            return base.Channel.DB_InsertUpdate_Product_Class(IProductMasterIn);
        }
        
        public System.Threading.Tasks.Task<bool> DB_InsertUpdate_Product_ClassAsync(DC_ProductMaster_In[] IProductMasterIn) {
            return base.Channel.DB_InsertUpdate_Product_ClassAsync(IProductMasterIn);
        }
        
        public DC_GetSubProductCode[] GetSubProductCode() {
            return base.Channel.GetSubProductCode();
        }
        
        public System.Threading.Tasks.Task<DC_GetSubProductCode[]> GetSubProductCodeAsync() {
            return base.Channel.GetSubProductCodeAsync();
        }
    }
}
