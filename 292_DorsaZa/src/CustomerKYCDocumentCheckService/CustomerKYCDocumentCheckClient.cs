namespace DorsaZa.CustomerKYCDocumentCheckService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerKYCDocumentCheckClient : System.ServiceModel.ClientBase<ICustomerKYCDocumentCheck>, ICustomerKYCDocumentCheck {
        public DC_GetProduct[] GetProductData() {
            return Channel.GetProductData();
        }

        public System.Threading.Tasks.Task<DC_GetProduct[]> GetProductDataAsync() {
            return Channel.GetProductDataAsync();
        }

        public DC_GetCustomerKYCData[] GetCustomerKYCDocumentDetails(DC_GetCustomerKYCData_Parameter GetCustomerKYCData_Parameter) {
            return Channel.GetCustomerKYCDocumentDetails(GetCustomerKYCData_Parameter);
        }

        public System.Threading.Tasks.Task<DC_GetCustomerKYCData[]> GetCustomerKYCDocumentDetailsAsync(DC_GetCustomerKYCData_Parameter GetCustomerKYCData_Parameter) {
            return Channel.GetCustomerKYCDocumentDetailsAsync(GetCustomerKYCData_Parameter);
        }

        public DC_GetCustomerDetails[] GetCustomerDetails(string CustomerPAN) {
            return Channel.GetCustomerDetails(CustomerPAN);
        }

        public System.Threading.Tasks.Task<DC_GetCustomerDetails[]> GetCustomerDetailsAsync(string CustomerPAN) {
            return Channel.GetCustomerDetailsAsync(CustomerPAN);
        }

        public bool SaveCustomerKYCDetails(DC_SaveCustomerKYCDetails_Parameter SaveCustomerKYCDetails_Parameter) {
            return Channel.SaveCustomerKYCDetails(SaveCustomerKYCDetails_Parameter);
        }

        public System.Threading.Tasks.Task<bool> SaveCustomerKYCDetailsAsync(DC_SaveCustomerKYCDetails_Parameter SaveCustomerKYCDetails_Parameter) {
            return Channel.SaveCustomerKYCDetailsAsync(SaveCustomerKYCDetails_Parameter);
        }

        public string GetCustomerDetails_Verified(string CustomerPAN) {
            return Channel.GetCustomerDetails_Verified(CustomerPAN);
        }

        public System.Threading.Tasks.Task<string> GetCustomerDetails_VerifiedAsync(string CustomerPAN) {
            return Channel.GetCustomerDetails_VerifiedAsync(CustomerPAN);
        }

        public string Getentityhome_ccy(string EntityId) {
            return Channel.Getentityhome_ccy(EntityId);
        }

        public System.Threading.Tasks.Task<string> Getentityhome_ccyAsync(string EntityId) {
            return Channel.Getentityhome_ccyAsync(EntityId);
        }

        public bool GetCustomerProductMapped(long Customer_Id, long Product_ID, string EntityId) {
            return Channel.GetCustomerProductMapped(Customer_Id, Product_ID, EntityId);
        }

        public System.Threading.Tasks.Task<bool> GetCustomerProductMappedAsync(long Customer_Id, long Product_ID, string EntityId) {
            return Channel.GetCustomerProductMappedAsync(Customer_Id, Product_ID, EntityId);
        }
    }
}
