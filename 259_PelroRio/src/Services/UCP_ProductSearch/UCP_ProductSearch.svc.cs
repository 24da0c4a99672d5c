/*
 * Implements the search operation by passing the search text to the data-layer class and turning
 * each returned row into a ProductDetails array; the constructor creates that data-layer object
 * once per service instance.
 */
#region Using
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.DataContracts.UCP_ProductSearch;
using PelroRio.DB_Provider.UCP_ProductSearch;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
#endregion

namespace PelroRio.Services.UCP_ProductSearch
{
    public class UCP_ProductSearch : IUCP_ProductSearch
    {
        DB_UCP_ProductSearch oDB;
        public UCP_ProductSearch()
        {
            oDB = new DB_UCP_ProductSearch();
        }

        public ProductDetails[] GetProductDetails(string sSearchLike)
        {

            DataTable oDataTable = new DataTable();
            try
            {
                oDataTable = oDB.DB_GetProductDetails(sSearchLike);

                // If the data layer returns null, this line throws, and the catch below wraps that
                // error.
                if (oDataTable.Rows.Count > 0)
                {
                    return oDataTable.ToList<ProductDetails>().ToArray();
                }
                else
                {
                    // A search with no matching rows returns null, not an empty array.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

    }
}
