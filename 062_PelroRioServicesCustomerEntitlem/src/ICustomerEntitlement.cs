/*
 * Declares the WCF contract of the customer entitlement service. It has one synchronous
 * entitlement call and a last-updated lookup by login id. It also has two Begin/End asynchronous
 * pairs that take the same arguments as the synchronous call plus a callback and a state object.
 */
using Microsoft.SqlServer.Server;
using System;
using System.Data.SqlTypes;
using System.IO.Packaging;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.PeerResolvers;
using System.ServiceModel.Security;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;



namespace PelroRio.Services.CustomerEntitlementService
{
    [ServiceContract]
    public interface ICustomerEntitlement
    {
        /// <summary>
        /// The udtTEMPCUSTOMERDC array is optional in C#, so callers compiled against this
        /// interface may omit it and pass null.
        /// </summary>
        [OperationContract]
        string Get_Customer_Entitlement(string RequestID, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, string certificatePath, string strCustomerEntitlementURL,string EnableDevMode,string AllowToCreateNewCustomer, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC = null);

        [OperationContract]
        string Get_LastUpdated_Entitlement(string strLoginId);

        /// <summary>
        /// With AsyncPattern, WCF names the operation after the Begin method minus its Begin
        /// prefix, so this pair shares the name Get_Customer_Entitlement with the synchronous
        /// method above.
        /// </summary>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGet_Customer_Entitlement(string RequestID, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, string certificatePath, string strCustomerEntitlementURL,string EnableDevMode,string AllowToCreateNewCustomer,udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC, AsyncCallback callback, Object asyncState);
        /// <summary>
        /// End methods carry no OperationContract; WCF finds each one by the name that matches its
        /// Begin method.
        /// </summary>
        String EndGet_Customer_Entitlement(IAsyncResult result);

        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginServiceAsyncMethod(string RequestID, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, string certificatePath, string strCustomerEntitlementURL, string EnableDevMode, string AllowToCreateNewCustomer, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC, AsyncCallback callback, Object asyncState);
        String EndServiceAsyncMethod(IAsyncResult result);
    }
}
