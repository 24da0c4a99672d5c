/*
 * Implements the customer entitlement service contract. Each entitlement call first makes sure a
 * logger exists, then hands every argument plus that logger to a CustomerEntitlementDB instance
 * and returns its string result. The logger is built lazily from INI log settings and kept in
 * oLogger for the life of the service instance. The Begin methods do the same work synchronously
 * and wrap the string in a CompletedAsyncResult, which the matching End method unwraps.
 */
using Microsoft.SqlServer.Server;
using System;
using System.Data.SqlTypes;
using System.IO;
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
    public class CustomerEntitlementService : ICustomerEntitlement
    {
        /// <summary>
        /// Created once in the constructor and shared by every call on this instance.
        /// </summary>
        public CustomerEntitlementDB oDB;
        Logger oLogger;
    private CustomerEntitlementService()
        {
            this.oDB = new CustomerEntitlementDB();

        }
        /// <summary>
        /// Builds the logger only when oLogger is null and otherwise returns the existing one. The
        /// log folder is the directory part of ServiceLogPath, so a value such as Logs\svc.log
        /// yields Logs. Growth control is turned on only for the exact strings YES or Y, with a
        /// size limit in kilobytes that defaults to 1024.
        /// </summary>
        Logger InitializeClassObject(string LoginId)
        {
            if (oLogger == null)
            {
                try
                {
                    oLogger = new Logger(LoginId, "Customer Entitlement", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    if ((PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO")) == "YES" || (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO")) == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;

                }
                catch (Exception)
                {
                    // Any failure above, including a non-numeric size limit, falls back to a
                    // logger with no login id, DEBUG level and INTERNAL format. This fallback
                    // reads ServiceLogPath again, so an error there is not caught.
                    oLogger = new Logger("", "Customer Entitlement", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");

                }
                return oLogger;
            }
            else
            {
                return oLogger;
            }
        }


        public string Get_Customer_Entitlement(string RequestID, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, string certificatePath, string strCustomerEntitlementURL,string EnableDevMode,string AllowToCreateNewCustomer, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC = null)
        {
            // The logger is named after the UserID of whichever call creates it, and later calls
            // on the same instance reuse it even with a different UserID.
            oLogger = (oLogger == null ?  InitializeClassObject(UserID) : oLogger);   
            return oDB.Get_Customer_Entitlement(RequestID, ExternalID, UserID, BookCenter, CustomerCode, strCust_GroupName, strLRCIMP_AppendCustBookToCustName, strRM_GroupName, ip_address, certificatePath, strCustomerEntitlementURL, EnableDevMode, AllowToCreateNewCustomer, oLogger, dtTEMPCUSTOMERDC);
        }

        public string Get_LastUpdated_Entitlement(string strLoginId)
        {
            // Unlike the entitlement calls, this path neither creates nor passes the logger.
            return oDB.Get_LastUpdated_Entitlement(strLoginId);
        }



        /// <summary>
        /// The database call finishes on the calling thread before this returns. Callback and
        /// asyncState are not used; the result is simply stored for EndGet_Customer_Entitlement.
        /// </summary>
        public IAsyncResult BeginGet_Customer_Entitlement(string RequestID, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, string certificatePath, string strCustomerEntitlementURL, string EnableDevMode, string AllowToCreateNewCustomer, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC, AsyncCallback callback, Object asyncState)
        {
            oLogger = (oLogger == null ? InitializeClassObject(UserID) : oLogger);  
            return new CompletedAsyncResult<string>(oDB.Get_Customer_Entitlement(RequestID, ExternalID, UserID, BookCenter, CustomerCode, strCust_GroupName, strLRCIMP_AppendCustBookToCustName, strRM_GroupName, ip_address, certificatePath, strCustomerEntitlementURL, EnableDevMode, AllowToCreateNewCustomer, oLogger, dtTEMPCUSTOMERDC));
        }

        public String EndGet_Customer_Entitlement(IAsyncResult r)
        {
            // Expects the object returned by the matching Begin method; the as cast gives null for
            // any other IAsyncResult type.
            CompletedAsyncResult<String> result = r as CompletedAsyncResult<String>;
            return result.Data;
        }

        /// <summary>
        /// Same body as BeginGet_Customer_Entitlement, exposed under a second operation name and
        /// paired with EndServiceAsyncMethod.
        /// </summary>
        public IAsyncResult BeginServiceAsyncMethod(string RequestID, string ExternalID, string UserID, string BookCenter, string CustomerCode, string strCust_GroupName, string strLRCIMP_AppendCustBookToCustName, string strRM_GroupName, string ip_address, string certificatePath, string strCustomerEntitlementURL, string EnableDevMode, string AllowToCreateNewCustomer, udtTEMPCUSTOMERDC[] dtTEMPCUSTOMERDC, AsyncCallback callback, Object asyncState)
        {
            oLogger = (oLogger == null ? InitializeClassObject(UserID) : oLogger);  
            return new CompletedAsyncResult<string>(oDB.Get_Customer_Entitlement(RequestID, ExternalID, UserID, BookCenter, CustomerCode, strCust_GroupName, strLRCIMP_AppendCustBookToCustName, strRM_GroupName, ip_address, certificatePath, strCustomerEntitlementURL, EnableDevMode, AllowToCreateNewCustomer, oLogger, dtTEMPCUSTOMERDC));
        }

        public String EndServiceAsyncMethod(IAsyncResult r)
        {
            CompletedAsyncResult<String> result = r as CompletedAsyncResult<String>;
            return result.Data;
        }
    }

    /// <summary>
    /// an IAsyncResult that completed synchronously.
    /// </summary>
    class CompletedAsyncResult<T> : IAsyncResult
    {
        /// <summary>
        /// Holds the finished result, which serves as both Data and AsyncState, so the caller's own
        /// asyncState object is never handed back.
        /// </summary>
        T data;

        public CompletedAsyncResult(T data) { this.data = data; }

        public T Data { get { return data; } }

        #region IAsyncResult Members
        public object AsyncState { get { return (object)data; } }

        public System.Threading.WaitHandle AsyncWaitHandle { get { throw new Exception("The method or operation is not implemented."); } }

        /// <summary>
        /// Both flags are fixed at true, so a caller that polls or checks for synchronous
        /// completion can go straight to End without waiting.
        /// </summary>
        public bool CompletedSynchronously { get { return true; } }

        public bool IsCompleted { get { return true; } }
        #endregion
    }
}
