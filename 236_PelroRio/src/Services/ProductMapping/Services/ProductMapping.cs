/*
 * Exposes product-mapping operations as a service class implementing IProductMapping, each method
 * handing its arguments to a DP_ProductMapping instance created in the constructor. Sequence
 * results are copied into arrays via ToList and ToArray. Any exception from the data layer is
 * replaced by a FaultException carrying only the innermost exception's message, so callers get the
 * text without the original type or stack trace.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;

using PelroRio.Services.ProductMapping.services;
using PelroRio.Services.ProductMapping.DataContract;
using PelroRio.Services.ProductMapping.DB_DataProvider;
using PelroRio.DataContracts.Static.CustomerAccount;

namespace PelroRio.Services.ProductMapping.Services
{
    public class ProductMapping : IProductMapping
    {
        /// <summary>
        /// Public field holding the data provider every method calls; the constructor sets it once.
        /// </summary>
        public DP_ProductMapping oDB;
		/// <summary>
		/// The constructor is private, so code outside this class cannot create instances with new.
		/// </summary>
		private ProductMapping()
        {
            oDB = new DB_DataProvider.DP_ProductMapping();
        }

        public DataContract.DC_Get_CustomerNameAndEntity[] Get_CustomerNameAndEntity(string I_sCustomerId)
        {
            try
            {
                // ToList then ToArray copies whatever sequence the provider returns into an array;
                // a null result would throw and be reported as a fault.
                return oDB.DB_Get_CustomerNameAndEntity(I_sCustomerId).ToList<DataContract.DC_Get_CustomerNameAndEntity>().ToArray();
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
        }

        public bool Update_Agreement_Date(string I_strCustomerId, string I_strAgreementDate, string I_strProductId, string UserID, bool bCP_Active_YN)
        {

            try
            {
                // The provider's boolean is returned unchanged; false is not turned into a fault.
                return oDB.DB_Update_Agreement_Date(I_strCustomerId, I_strAgreementDate, I_strProductId, UserID, bCP_Active_YN);

            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
        }

        public bool Is_Column_Exists(string I_sTableName)
        {

            try
            {
                return oDB.DB_Is_Column_Exists(I_sTableName);

            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
        }

        public DataContract.DC_Get_EntityProducts[] Get_EntityProducts(DataContract.DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN)
        {
            try
            {
                return oDB.DB_Get_EntityProducts(I_DC_Get_EntityProductsIN).ToList<DataContract.DC_Get_EntityProducts>().ToArray();
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
        }

        public DataContract.DC_Get_CustomerProduct[] Get_CustomerProduct(DataContract.DC_Get_EntityProductsIN I_DC_Get_EntityProductsIN)
        {
            try
            {
                return oDB.DB_Get_CustomerProduct(I_DC_Get_EntityProductsIN).ToList<DataContract.DC_Get_CustomerProduct>().ToArray();
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both product arrays, the argument object and the customer manager data pass through
        /// unchanged; how they are applied is left to DB_Process_Mapping.
        /// </summary>
        public bool Process_Mapping(DC_PelroRio_Product_Info[] udtMapProduct_Info, DC_PelroRio_Product_Info[] udtMapDeleteProduct_Info, DC_Process_Mapping_Arg I_Process_Mapping_Arg, CustomerManagerData custmgrdata)
        {
            try
            {
                return oDB.DB_Process_Mapping(udtMapProduct_Info, udtMapDeleteProduct_Info, I_Process_Mapping_Arg, custmgrdata);
            }
            catch (Exception err)
            {
                throw new FaultException(err.GetBaseException().Message);
            }
        }

    }

}
