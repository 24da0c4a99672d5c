using PelroRio.DB_Provider.UCP_Entitlements;
using PelroRio.DataContracts.UCP_Entitlements;
using System;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.UCP_Entitlements
{
    /// <summary>
    /// Each call is forwarded to the DB_Entitlements instance built in the constructor. Any failure
    /// is rethrown wrapped in PelroRioServiceException, so callers get one exception type.
    /// </summary>
    public class UCP_Entitlements : PelroRio.ServiceContract.UCP_Entitlements.IUCP_Entitlements
    {
        DB_Entitlements oDB = null;
        public UCP_Entitlements()
        {
            oDB = new DB_Entitlements();
        }

        /// <summary>
        /// Method to refresh entitlement details
        /// </summary>
        public bool RefreshEntitlementDetails(string strNoteMasterId, string strCode, bool blnRecompute, string templateCode, string strQueueName, string LoginId, string StrCustomerID = "")
        {

            try
            {
                // Argument order differs from this method's signature: StrCustomerID is passed
                // before LoginId. Keep that order if either parameter changes.
                return oDB.DB_RefreshEntitlementDetails(strNoteMasterId, strCode, blnRecompute, templateCode, strQueueName, StrCustomerID, LoginId);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #region
        /// <summary>
        /// Method to get entitlement details based on notemaster Id
        /// </summary>
        public DC_Entitlements[] GetEntitlementDetails(long NoteMasterId,string TemplateCode, string Mode)
        {
            try
            {
                // The database result is copied into a list and then an array, so the service
                // contract returns a plain array.
                return oDB.DB_GetEntitlementDetails(NoteMasterId, TemplateCode, Mode).ToList<DC_Entitlements>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Method to save entitlement details
        /// </summary>
        public string SaveEntitlementDetails(DataContracts.UCP_Entitlements.DC_Entitlements UpdateContract, string LoginId, string Mode)
        {
            try
            {
                return oDB.DB_SaveEntitlementDetails(UpdateContract, LoginId, Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Method to get entitled quantities for NoteMaster Id
        /// </summary>
        public double GetCustodianEntitledQty(long NoteMasterId,string TemplateCode)
        {
            try
            {
                return oDB.DB_GetCustodianEntitledQty(NoteMasterId, TemplateCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Method to get share details for NoteMaster Id
        /// </summary>
        public DC_ShareDetails[] GetShareDetails(long NoteMasterId)
        {
            try
            {
                return oDB.DB_GetShareDetails(NoteMasterId).ToList<DC_ShareDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion
    }
}
