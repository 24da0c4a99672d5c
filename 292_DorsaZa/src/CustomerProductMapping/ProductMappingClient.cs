namespace DorsaZa.CustomerProductMapping {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProductMappingClient : System.ServiceModel.ClientBase<IProductMapping>, IProductMapping {

        public DC_Get_CustomerNameAndEntity[] Get_CustomerNameAndEntity(string I_sCustomerId) {
            return base.Channel.Get_CustomerNameAndEntity(I_sCustomerId);
        }

        public System.Threading.Tasks.Task<DC_Get_CustomerNameAndEntity[]> Get_CustomerNameAndEntityAsync(string I_sCustomerId) {
            return base.Channel.Get_CustomerNameAndEntityAsync(I_sCustomerId);
        }

        public bool Update_Agreement_Date(string I_strCustomerId, string I_strAgreementDate, string I_strProductId, string UserID, bool bCP_Active_YN) {
            return base.Channel.Update_Agreement_Date(I_strCustomerId, I_strAgreementDate, I_strProductId, UserID, bCP_Active_YN);
        }

        public System.Threading.Tasks.Task<bool> Update_Agreement_DateAsync(string I_strCustomerId, string I_strAgreementDate, string I_strProductId, string UserID, bool bCP_Active_YN) {
            return base.Channel.Update_Agreement_DateAsync(I_strCustomerId, I_strAgreementDate, I_strProductId, UserID, bCP_Active_YN);
        }

        public bool Is_Column_Exists(string I_sTableName) {
            return base.Channel.Is_Column_Exists(I_sTableName);
        }

        public System.Threading.Tasks.Task<bool> Is_Column_ExistsAsync(string I_sTableName) {
            return base.Channel.Is_Column_ExistsAsync(I_sTableName);
        }

        public DC_Get_EntityProducts[] Get_EntityProducts(DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN) {
            return base.Channel.Get_EntityProducts(I_DC_Get_EntityProductsIN);
        }

        public System.Threading.Tasks.Task<DC_Get_EntityProducts[]> Get_EntityProductsAsync(DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN) {
            return base.Channel.Get_EntityProductsAsync(I_DC_Get_EntityProductsIN);
        }

        public DC_Get_CustomerProduct[] Get_CustomerProduct(DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN) {
            return base.Channel.Get_CustomerProduct(I_DC_Get_EntityProductsIN);
        }

        public System.Threading.Tasks.Task<DC_Get_CustomerProduct[]> Get_CustomerProductAsync(DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN) {
            return base.Channel.Get_CustomerProductAsync(I_DC_Get_EntityProductsIN);
        }

        public bool Process_Mapping(DC_PelroRio_Product_Info[] udtMapProduct_Info, DC_PelroRio_Product_Info[] udtMapDeleteProduct_Info, DC_Process_Mapping_Arg I_Process_Mapping_Arg, CustomerManagerData custmgrdata) {
            return base.Channel.Process_Mapping(udtMapProduct_Info, udtMapDeleteProduct_Info, I_Process_Mapping_Arg, custmgrdata);
        }

        public System.Threading.Tasks.Task<bool> Process_MappingAsync(DC_PelroRio_Product_Info[] udtMapProduct_Info, DC_PelroRio_Product_Info[] udtMapDeleteProduct_Info, DC_Process_Mapping_Arg I_Process_Mapping_Arg, CustomerManagerData custmgrdata) {
            return base.Channel.Process_MappingAsync(udtMapProduct_Info, udtMapDeleteProduct_Info, I_Process_Mapping_Arg, custmgrdata);
        }
    }
}
