/*
 * Implements IProductList by passing each call to a new DB_ProductList and returning its result,
 * so no accessor state carries over from one call to the next. Reads come back as a DataTable and
 * are turned into an array of DC_ProductList.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;

namespace PelroRio.Services.ProductList
{
    public class ProductList : IProductList
    {
        /// <summary>
        /// Returns the Product List
        /// </summary>
        public DC_ProductList[] GetProductList()
        {
            DB_ProductList DBObject = new DB_ProductList();
            try
            {
                // DataExtendedMethods.ToList turns the table's rows into DC_ProductList objects,
                // which ToArray then copies into an array for the caller.
                return DataExtendedMethods.ToList<DC_ProductList>(DBObject.DB_GetProductList()).ToArray();
            }
            catch (Exception exe)
            {
                throw exe;
            }
        }

        /// <summary>
        /// Insert or Update Product
        /// </summary>
        public bool InsertUpdateProduct(DC_ProductList Product)
        {
            DB_ProductList DBObject = new DB_ProductList();
            try
            {
                // Whether this inserts or updates depends only on whether Product.PSL_ID is empty.
                return DBObject.DB_InsertUpdateProduct(Product);
            }
            catch (Exception exe)
            {
                throw exe;
            }
        }

        /// <summary>
        /// Delete Product
        /// </summary>
        public bool DeleteProduct(DC_ProductList Product)
        {
            DB_ProductList DBObject = new DB_ProductList();
            try
            {
                return DBObject.DB_DeleteProduct(Product);
            }
            catch (Exception exe)
            {
                throw exe;
            }
        }
    }
}
