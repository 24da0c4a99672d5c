/*
 * Declares the WCF contract for mapping products to customers: looking up a customer's name and
 * entity, updating an agreement date, checking a column, reading entity and customer products, and
 * processing a batch of mappings. Its data contracts come from
 * PelroRio.Services.ProductMapping.DataContract, apart from the customer manager data, which comes
 * from the shared Static contracts.
 */
namespace PelroRio.Services.ProductMapping.services {
    using System.ServiceModel;
    
    
    [System.ServiceModel.ServiceContractAttribute()]
    public interface IProductMapping {
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.ProductMapping.DataContract.DC_Get_CustomerNameAndEntity[] Get_CustomerNameAndEntity(string I_sCustomerId);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Update_Agreement_Date(string I_strCustomerId, string I_strAgreementDate, string I_strProductId, string UserID, bool bCP_Active_YN);
        
        [System.ServiceModel.OperationContractAttribute()]
        bool Is_Column_Exists(string I_sTableName);
        
        /// <summary>
        /// Uses the same input contract as Get_CustomerProduct, so both reads can be driven from
        /// one request object.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.ProductMapping.DataContract.DC_Get_EntityProducts[] Get_EntityProducts(PelroRio.Services.ProductMapping.DataContract.DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN);
        
        [System.ServiceModel.OperationContractAttribute()]
        PelroRio.Services.ProductMapping.DataContract.DC_Get_CustomerProduct[] Get_CustomerProduct(PelroRio.Services.ProductMapping.DataContract.DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN);
        
        /// <summary>
        /// Takes two arrays of the same product-info type in adjacent positions, named for mapping
        /// and for deletion; swapping them compiles, so check their order at each call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        bool Process_Mapping(PelroRio.Services.ProductMapping.DataContract.DC_PelroRio_Product_Info[] udtMapProduct_Info, PelroRio.Services.ProductMapping.DataContract.DC_PelroRio_Product_Info[] udtMapDeleteProduct_Info, PelroRio.Services.ProductMapping.DataContract.DC_Process_Mapping_Arg I_Process_Mapping_Arg, PelroRio.DataContracts.Static.CustomerAccount.CustomerManagerData custmgrdata);
    }
}
