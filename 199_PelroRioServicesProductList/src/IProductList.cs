using System.ServiceModel;

namespace PelroRio.Services.ProductList
{
    /// <summary>
    /// The product list service's contract (not in the code; written from ProductList's operations): the
    /// recommended product list, a product's insert or update, and its deletion.
    /// </summary>
    [ServiceContract]
    public interface IProductList
    {
        [OperationContract]
        DC_ProductList[] GetProductList();

        [OperationContract]
        bool InsertUpdateProduct(DC_ProductList Product);

        [OperationContract]
        bool DeleteProduct(DC_ProductList Product);
    }
}
