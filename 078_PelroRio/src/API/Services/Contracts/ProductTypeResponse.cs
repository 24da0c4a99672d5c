// Not in the code: written from the service's use of it (GetProductTypeDetails).
using System.Collections.Generic;

namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties of ProductTypeResponse
    /// </summary>
    public class ProductTypeResponse
    {
        public PelroRio_MessageHeader Header;
        public List<ProductTypeInfo> Body;
        public PelroRio_MessageFooter Trailer;

        public ProductTypeResponse()
        {
            Header = new PelroRio_MessageHeader();
            Body = new List<ProductTypeInfo>();
            Trailer = new PelroRio_MessageFooter();
        }
    }

    /// <summary>
    /// Contains properties of ProductTypeInfo
    /// </summary>
    public class ProductTypeInfo
    {
        public int Product_ID;
        public string Product_Code;
        public string Product_Name;

        public ProductTypeInfo()
        {
        }
    }
}
