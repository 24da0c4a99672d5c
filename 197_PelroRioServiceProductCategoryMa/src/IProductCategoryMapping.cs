/*
 * Defines the WCF operations that clients call to list, add, change and remove product category
 * mappings, and to fetch the lookup lists used to fill them. ProductCategoryMapping implements it
 * by forwarding each operation to the data layer. A mapping row's id travels as a string in insert
 * and update, but as a long in delete and in lookup by id.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using System;
using System.ServiceModel;

namespace PelroRio.Service.ProductCategoryMapping
{
    [ServiceContract]
    public interface IProductCategoryMapping
    {
        [OperationContract]
        Product[] GetProductCategoryData();

        [OperationContract]
        bool UpdateProductRecord(string PCM_Id, string PCM_Entity_Id, string PCM_ProductCategory, string SubTemplate_Id, string PCM_Template_Code, String PCM_Updated_By, string PCM_Email_Subject, string PCM_Misc1, string PCM_Misc2, string PCM_Misc3);

        [OperationContract]
        bool InsertProductRecord(string PCM_Id, string PCM_Entity_Id, string PCM_ProductCategory, string SubTemplate_Id, string PCM_Template_Code, string PCM_Created_By, String PCM_Updated_By, string PCM_Email_Subject, string PCM_Misc1, string PCM_Misc2, string PCM_Misc3);

        [OperationContract]
        ProductCategory[] GetProductCategoryList();

        [OperationContract]
        EntityId[] Get_EntityIDs();

        /// <summary>
        /// Takes the numeric id, which the data layer sends to SQL as text.
        /// </summary>
        [OperationContract]
        bool DeleteProduct(long PCM_ID);

        [OperationContract]
        ProductName[] GetProductList();
        [OperationContract]
        ProductName[] GetProductListMapped();
        [OperationContract]
        Product[] Get_PCMCodes(long PCM_ID);
        [OperationContract]
        ProductVariation[] GetProductVariationList(String TemplateCode);

    }
}
