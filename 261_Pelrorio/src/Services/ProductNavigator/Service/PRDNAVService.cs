/*
 * WCF service implementation of IPRDNAV. Each operation creates a DB_PRDNAV, calls one provider
 * method and shapes the result. DataTables become contract arrays through the ToList extension,
 * and several lookups return null rather than an array when no rows came back. Failure handling
 * varies by method: some wrap the exception in the service exception type and others rethrow it as
 * received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.ProductNavigator.ServiceContract;
using PelroRio.Services.ProductNavigator.DataContract;
using PelroRio.Services.ProductNavigator.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.ProductNavigator.Service
{
    public class PRDNAVService : IPRDNAV 
    {
        #region Function
        /// <summary>
        /// Get_Product_template_Details
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="TradableYN"></param>
        /// <param name="UserGroup"></param>
        /// <returns></returns>
        public DC_Product_template_Details[] Get_Product_template_Details(string UserID, string TradableYN, string UserGroup, string EntityID)
        {
            // A new provider per call keeps its instance fields private to this request.
            DB_PRDNAV oDB = new DB_PRDNAV();
            try
            {

                // There is no row-count check here, so an empty result goes to ToList as is and is
                // not turned into null.
                return oDB.DB_FillProduct_Template_Details(UserID, TradableYN, UserGroup, EntityID).ToList<DC_Product_template_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }


        }

        /// <summary>
        /// GetTemplateWiseNM
        /// </summary>
        /// <param name="UserGroup"></param>
        /// <param name="TradableYN"></param>
        /// <returns></returns>
        public DC_Product_template_Details[] GetTemplateWiseNM(string UserGroup, string TradableYN, string fromDate, string toDate)
        {
            DB_PRDNAV oDB = new DB_PRDNAV();
            try
            {

                // The date strings are forwarded untouched, and the provider passes them on to its
                // procedure.
                return oDB.DB_GetTemplateWiseNM(UserGroup, TradableYN, fromDate, toDate).ToList<DC_Product_template_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oDB = null;
            }
        }

        /// <summary>
        /// Get_TemplateInformation
        /// </summary>
        /// <param name="Template"></param>
        /// <returns></returns>
        public User_Access_Logs[] Get_TemplateInformation(string Template)
        {
            System.Data.DataTable dtDetails = new System.Data.DataTable();
            DB_PRDNAV objDb = new DB_PRDNAV();

            try
            {
                // The empty table created above is replaced by the provider's result.
                dtDetails = objDb.DB_Get_TemplateInformation(Template);

                // Rows map to User_Access_Logs, the same contract Get_UserAcessLogs uses. No rows
                // gives null, so callers must treat null as nothing found.
                if (dtDetails.Rows.Count > 0)
                    return dtDetails.ToList<User_Access_Logs>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                // Unlike the PelroRioServiceException wrapping used above, this rethrows the raw
                // exception.
                throw ex;
            }
            finally
            {
                objDb = null;
            }
        }

        /// <summary>
        /// Get_UserAcessLogs
        /// </summary>
        /// <returns></returns>
        public User_Access_Logs[] Get_UserAcessLogs()
        {
            System.Data.DataTable dtDetails = new System.Data.DataTable();
            DB_PRDNAV objDb = new DB_PRDNAV();

            try
            {
                dtDetails = objDb.DB_Get_UserAcessLogs();

                // null when the log procedure returns no rows.
                if (dtDetails.Rows.Count > 0)
                    return dtDetails.ToList<User_Access_Logs>().ToArray();
                else
                    return null;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDb = null;
            }
        }

        /// <summary>
        /// User_Logs
        /// </summary>
        /// <param name="Redirected_From"></param>
        /// <param name="Product_Name"></param>
        /// <param name="Template_Name"></param>
        /// <param name="SetupPage_TemplateStatus"></param>
        /// <param name="UserID"></param>
        /// <param name="SetupChangedFlag"></param>
        /// <param name="Template_LockUnlockStatus"></param>
        /// <param name="TemplateLockUnlock_UpdatedBy"></param>
        /// <returns></returns>
        public bool Insert_User_Logs(string Redirected_From, string Product_Name, string Template_Name, string SetupPage_TemplateStatus, string UserID, string SetupChangedFlag, String Template_LockUnlockStatus, string TemplateLockUnlock_UpdatedBy)
        {
            DB_PRDNAV objDb = new DB_PRDNAV();

            try
            {
                // Returns the provider's boolean from the log insert procedure.
                return objDb.Insert_User_Logs(Redirected_From, Product_Name, Template_Name, SetupPage_TemplateStatus, UserID, SetupChangedFlag, Template_LockUnlockStatus, TemplateLockUnlock_UpdatedBy);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Execute Script.
        /// </summary>
        /// <param name="Version_No"></param>
        /// <param name="User_ID"></param>
        /// <returns></returns>
        public string Execute_Scripts(string Version_No, string User_ID, string TemplateName)
        {
            DB_PRDNAV objDb = new DB_PRDNAV();

            try
            {
                // Returns the deployment procedure's result text. If anything fails, the provider
                // has already rolled back before the exception arrives here.
                return objDb.DB_Execute_Scripts(Version_No, User_ID, TemplateName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get_ScriptAccess
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <returns></returns>
        public DC_ScriptInfo[] Get_ScriptAccess(string TemplateName)
        {
            System.Data.DataTable dtDetails = new System.Data.DataTable();
            DB_PRDNAV objDb = new DB_PRDNAV();

            try
            {
                dtDetails = objDb.DB_Get_ScriptAccess(TemplateName);
                // null when the template has no rows in the script access view.
                if (dtDetails.Rows.Count > 0)
                    return dtDetails.ToList<DC_ScriptInfo>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDb = null;
            }
        }


        /// <summary>
        /// Get_VersionNo
        /// </summary>
        /// <param name="TemplateName"></param>
        /// <returns></returns>
        public DC_ScriptInfo[] Get_VersionNo(string TemplateName, string TemplateID)
        {
            System.Data.DataTable dtDetails = new System.Data.DataTable();
            DB_PRDNAV objDb = new DB_PRDNAV();

            try
            {
                // The provider's MAX query always yields one row, so this returns a one-element
                // array even for a template with no scripts.
                dtDetails = objDb.DB_GetVersionNo(TemplateName, TemplateID);
                if (dtDetails.Rows.Count > 0)
                    return dtDetails.ToList<DC_ScriptInfo>().ToArray();
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDb = null;
            }
        }

        /// <summary>
        /// Get_SchemeTemplateDetails
        /// </summary>
        /// <param name="Version_No"></param>
        /// <returns></returns>
        public Dictionary<int, Dictionary<string, string>> GetSchemeTemplateDetails(string Version_No)
        {
            DB_PRDNAV oDB = new DB_PRDNAV();
            try
            {

                // The returned dictionary is keyed 1, 2, 3… in read order, with one string map per
                // script above Version_No.
                return oDB.DB_GetSchemeTemplateDetails(Version_No);
            }
            catch (Exception ex)
            {
                // Failures reach the client wrapped in the service exception type, not rethrown as
                // received.
                throw new PelroRioServiceException(ex);
            }
        }

        #endregion
    }
}
