namespace DorsaZa.CustomerIDFormatService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelrorioEntityCustomerIdClient : System.ServiceModel.ClientBase<IPelrorioEntityCustomerId>, IPelrorioEntityCustomerId {
        public CustomerID_DB_Get_Customer_Id_Format_Data[] DB_Get_Customer_Id_Format_Data(string I_Entity_Id) {
            return Channel.DB_Get_Customer_Id_Format_Data(I_Entity_Id);
        }
        
        public System.Threading.Tasks.Task<CustomerID_DB_Get_Customer_Id_Format_Data[]> DB_Get_Customer_Id_Format_DataAsync(string I_Entity_Id) {
            return Channel.DB_Get_Customer_Id_Format_DataAsync(I_Entity_Id);
        }
        
        public CustomerID_DB_Get_Entity[] DB_Get_Entity(string EntityName, string CSV_MappedEntities) {
            return Channel.DB_Get_Entity(EntityName, CSV_MappedEntities);
        }
        
        public System.Threading.Tasks.Task<CustomerID_DB_Get_Entity[]> DB_Get_EntityAsync(string EntityName, string CSV_MappedEntities) {
            return Channel.DB_Get_EntityAsync(EntityName, CSV_MappedEntities);
        }
        
        public CustomerID_DB_Get_Code[] DB_Get_Doc_Code(string CSV_MappedEntities) {
            return Channel.DB_Get_Doc_Code(CSV_MappedEntities);
        }
        
        public System.Threading.Tasks.Task<CustomerID_DB_Get_Code[]> DB_Get_Doc_CodeAsync(string CSV_MappedEntities) {
            return Channel.DB_Get_Doc_CodeAsync(CSV_MappedEntities);
        }
        
        public bool DB_IsValueExist(AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format) {
            return Channel.DB_IsValueExist(I_AppMode, I_udtCustomer_Id_Format);
        }
        
        public System.Threading.Tasks.Task<bool> DB_IsValueExistAsync(AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format) {
            return Channel.DB_IsValueExistAsync(I_AppMode, I_udtCustomer_Id_Format);
        }
        
        public bool DB_IsValidForDelete(CustomerIDFormat I_udtCustomer_Id_Format) {
            return Channel.DB_IsValidForDelete(I_udtCustomer_Id_Format);
        }
        
        public System.Threading.Tasks.Task<bool> DB_IsValidForDeleteAsync(CustomerIDFormat I_udtCustomer_Id_Format) {
            return Channel.DB_IsValidForDeleteAsync(I_udtCustomer_Id_Format);
        }
        
        public System.Threading.Tasks.Task DB_InsertUpdateDelete_Customer_Id_Format_DataAsync(AppMode I_AppMode, CustomerIDFormat I_udtCustomer_Id_Format, string UserID, string ipAddress) {
            return Channel.DB_InsertUpdateDelete_Customer_Id_Format_DataAsync(I_AppMode, I_udtCustomer_Id_Format, UserID, ipAddress);
        }
    }
}
