/*
 * Reads, saves and deletes rows of the recommended product list through one stored procedure,
 * USP_RecommendedProductList, whose @Mode parameter picks the operation: SELECT to read, INSERT or
 * UPDATE to save, DELETE to remove. Each method gets an accessor for the common database from the
 * factory, builds its parameter array from that accessor and runs the procedure. Saving and
 * deleting read the PSL_ fields of a DC_ProductList.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;

namespace PelroRio.Services.ProductList
{
    public class DB_ProductList
    {
        /// <summary>
        /// Accessor shared by the methods; each one assigns it anew before building parameters, so
        /// no call depends on a value left by an earlier one.
        /// </summary>
        IFINIQDBAccess obj;
        /// <summary>
        /// Returns the Product List
        /// </summary>
        public DataTable DB_GetProductList()
        {
            try
            {
                obj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only @Mode is passed, so no product fields go with a read.
                IDbDataParameter[] ProductParam = { obj.GetINParameter("@Mode", "SELECT", DbType.String) };
                return obj.GetDataTableFromStProc("USP_RecommendedProductList", ProductParam);
            }
            catch(Exception exe)
            {
                throw exe;
            }
        }

        /// <summary>
        /// Insert or Update Product
        /// </summary>
        public bool DB_InsertUpdateProduct(DC_ProductList Product)
        {
            try
            {
                obj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // An empty or null PSL_ID means a new row: with PSL_ID "" the array gets
                // @Created_By and @Mode INSERT, while with PSL_ID "17" it gets @Updated_By and
                // @Mode UPDATE, so only one of the two user fields is sent per call.
                IDbDataParameter[] ProductParam = {
                    obj.GetINParameter("@ID",Product.PSL_ID,DbType.String),
                    obj.GetINParameter("@ISIN",Product.PSL_ISIN,DbType.String),
                    obj.GetINParameter("@Product_Name",Product.PSL_Product_Name,DbType.String),
                    obj.GetINParameter("@Asset_Class",Product.PSL_Asset_Class,DbType.String),
                    obj.GetINParameter("@Note_Master_ID",Product.PSL_Note_Master_ID,DbType.String),
                    obj.GetINParameter("@Sector",Product.PSL_Sector,DbType.String),
                    obj.GetINParameter("@Active_YN",Product.PSL_Active_YN,DbType.String),
                    obj.GetINParameter("@Currency",Product.PSL_Currency,DbType.String),
                    (String.IsNullOrEmpty(Product.PSL_ID))? obj.GetINParameter("@Created_By",Product.PSL_Created_By,DbType.String):obj.GetINParameter("@Updated_By",Product.PSL_Updated_By,DbType.String),
                    (String.IsNullOrEmpty(Product.PSL_ID))? obj.GetINParameter("@Mode","INSERT",DbType.String):obj.GetINParameter("@Mode","UPDATE",DbType.String),
                    obj.GetINParameter("@RiskRating",Product.PSL_Underlying_Risk_Rating,DbType.String),
                    obj.GetINParameter("@Code",Product.PSL_Code,DbType.String)
                };
                return obj.ExecuteStoredProc("USP_RecommendedProductList", ProductParam);
            }
            catch (Exception exe)
            {
                throw exe;
            }
        }

        /// <summary>
        /// Delete Product
        /// </summary>
        public bool DB_DeleteProduct(DC_ProductList Product)
        {
            try
            {
                obj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only the ID and the mode go with a delete, so the other fields of Product are
                // not read here.
                IDbDataParameter[] ProductParam = { obj.GetINParameter("@ID", Product.PSL_ID, DbType.String), obj.GetINParameter("@Mode", "DELETE", DbType.String) };
                return obj.ExecuteStoredProc("USP_RecommendedProductList", ProductParam);
            }
            catch (Exception exe)
            {
                throw exe;
            }
        }
    }
}
