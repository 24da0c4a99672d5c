/*
 * Answers share-name lookups for the IShareSearch contract by passing all five filter arguments
 * unchanged to a DB_ShareSearch object, then returning its result as a ShareContract array. Any
 * failure reaches callers as a PelroRioServiceException.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DB_Provider.ShareSearchEngine;
using PelroRio.SVCLib.Core.Com;

using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.ShareSearchEngine;
using PelroRio.Services.ShareSearch;

namespace PelroRio.Services.ShareSearchEngine
{
    public class ShareSearchEngine : IShareSearch
    {
        #region Private Variable
        /// <summary>
        /// Created once in the constructor and reused by every lookup on this instance.
        /// </summary>
        DB_ShareSearch oDB;
        #endregion

        #region Contructor Method
        public ShareSearchEngine()
        {
            oDB = new DB_ShareSearch();
        }
        #endregion

        #region  IShareSearch Members

        public ShareContract[] GetShareNames(string I_MarketType, string I_exchange, string I_sLike, string I_ShareVAl, int I_entityID)
        {
            DataTable oObjData = new DataTable();
            try
            {
                // ToList<ShareContract>() converts the lookup result into ShareContract items, and
                // ToArray gives the array form the return type requires.
                return oDB.Db_Get_Share_Details_Like(I_MarketType, I_exchange, I_sLike, I_ShareVAl, I_entityID).ToList<ShareContract>().ToArray();
            }
            catch (Exception ex)
            {
                // Any exception from the lookup or the list conversion is wrapped here, so callers
                // always receive a PelroRioServiceException with the original as its cause.
                throw new PelroRioServiceException(ex);
            }
        }


        #endregion

    }
}
