/*
 * Implements IUCP_ProductVisual by passing a note master id to a DB_UCP_ProductVisual and
 * returning its rows as an array of ResGetProductVisual. The constructor creates that database
 * object, so each service instance holds its own, and any failure in the lookup surfaces as
 * PelroRioServiceException.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DB_Provider.ProductVisual;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.UCP_ProductVisual;

namespace PelroRio.Services.UCP_ProdutVisual
{
    class UCP_ProductVisual : IUCP_ProductVisual
    {
        private DB_UCP_ProductVisual odb;
        public UCP_ProductVisual()
        {
            odb = new DB_UCP_ProductVisual();
        }
        public DataContracts.ProductVisual.ResGetProductVisual[] GetProductVisual(string sNoteMasterID)
        {
            try
            {
                // ToList runs the query inside the try, so errors raised while reading the rows
                // are caught and wrapped as well.
                return odb.DB_GetProductVisual(sNoteMasterID).ToList<DataContracts.ProductVisual.ResGetProductVisual>().ToArray();
            }
            catch (Exception ex)
            {
                // Wraps any failure in PelroRioServiceException, so callers get a single exception
                // type.
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
