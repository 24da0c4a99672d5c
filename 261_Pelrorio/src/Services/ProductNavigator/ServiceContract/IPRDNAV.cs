/*
 * Declares the WCF contract a client uses to read product templates, user access logs, script and
 * version details, to write a user log entry, and to run scripts for a version. Every parameter is
 * a string, and the results are data-contract arrays, a bool, a string or nested dictionaries, all
 * of which WCF must serialize.
 */
using PelroRio.Services.ProductNavigator.DataContract;

using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.ProductNavigator.ServiceContract
{
    [ServiceContract]
    public interface IPRDNAV
    {
        [OperationContract]
        DC_Product_template_Details[] Get_Product_template_Details(string UserID, string TradableYN, string UserGroup, string EntityID);
        [OperationContract]
        User_Access_Logs[] Get_UserAcessLogs();

        [OperationContract]
        User_Access_Logs[] Get_TemplateInformation(string Template);
        [OperationContract]
        DC_ScriptInfo[] Get_ScriptAccess(string TemplateName);
       
        /// <summary>
        /// One log entry is sent as eight separate strings, so the flags and the lock or status
        /// values also travel as text.
        /// </summary>
        [OperationContract]
        bool Insert_User_Logs(string Redirected_From,
                                 string Product_Name, string Template_Name,
                                 string SetupPage_TemplateStatus, string UserID, string SetupChangedFlag,
                                 string Template_LockUnlockStatus, string TemplateLockUnlock_UpdatedBy
                                 );
    /// <summary>
    /// The result holds a string-to-string dictionary under each int key.
    /// </summary>
    [OperationContract]
        Dictionary<int, Dictionary<string, string>> GetSchemeTemplateDetails(string Version_No);

        [OperationContract]
        String Execute_Scripts(string Version_No, string User_ID, string TemplateName);

        [OperationContract]
        DC_ScriptInfo[] Get_VersionNo(string TemplateName, string TemplateID);

        [OperationContract]
        DC_Product_template_Details[] GetTemplateWiseNM(string UserGroup, string TradableYN, string fromDate, string toDate);
    }
}
