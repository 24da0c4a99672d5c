namespace DorsaZa.CustomerTypeService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class PelroRioEntityCustomerTypeClient : System.ServiceModel.ClientBase<IPelroRioEntityCustomerType>, IPelroRioEntityCustomerType {
        
        public CustomerType_DB_Get_Customer_Type_Data[] DB_Get_Customer_Type_Data(int I_Entity_Id, string strEntityName) {
            return base.Channel.DB_Get_Customer_Type_Data(I_Entity_Id, strEntityName);
        }
        
        public System.Threading.Tasks.Task<CustomerType_DB_Get_Customer_Type_Data[]> DB_Get_Customer_Type_DataAsync(int I_Entity_Id, string strEntityName) {
            return base.Channel.DB_Get_Customer_Type_DataAsync(I_Entity_Id, strEntityName);
        }
        
        public System.Threading.Tasks.Task DB_InsertUpdateDelete_Event_CustomerTypeAsync(AppMode I_AppMode, CustomerType I_udtCustomer_Type, CustomerType_StrUseDynamicCustomer CustomerType_StrUseDynamicCustomer, string strUserID, string ip_address) {
            return base.Channel.DB_InsertUpdateDelete_Event_CustomerTypeAsync(I_AppMode, I_udtCustomer_Type, CustomerType_StrUseDynamicCustomer, strUserID, ip_address);
        }
        
        public bool DB_IsValueExist(CustomerType I_udtCustomer_Type) {
            return base.Channel.DB_IsValueExist(I_udtCustomer_Type);
        }
        
        public System.Threading.Tasks.Task<bool> DB_IsValueExistAsync(CustomerType I_udtCustomer_Type) {
            return base.Channel.DB_IsValueExistAsync(I_udtCustomer_Type);
        }
        
        public bool DB_IsValidForDelete(CustomerDetails I_udtCustomer_Type) {
            return base.Channel.DB_IsValidForDelete(I_udtCustomer_Type);
        }
        
        public System.Threading.Tasks.Task<bool> DB_IsValidForDeleteAsync(CustomerDetails I_udtCustomer_Type) {
            return base.Channel.DB_IsValidForDeleteAsync(I_udtCustomer_Type);
        }
        
        public CustomerType_DB_Get_Entity[] DB_Get_Entity(string strEntityName, string strCSV_MappedEntities) {
            return base.Channel.DB_Get_Entity(strEntityName, strCSV_MappedEntities);
        }
        
        public System.Threading.Tasks.Task<CustomerType_DB_Get_Entity[]> DB_Get_EntityAsync(string strEntityName, string strCSV_MappedEntities) {
            return base.Channel.DB_Get_EntityAsync(strEntityName, strCSV_MappedEntities);
        }
    }
}
