/*
 * Wraps five remote operations as static calls: four against the customer search service and one
 * against the configuration service. Each method asks the proxy-parameter factory for a binding
 * and address by service file name, builds a new client from them, opens it, makes a single call
 * and returns the reply as it comes. No client or channel is kept between calls, so the methods
 * share no state and can run in any order. Each method's finally block releases its channel after
 * the return value has been computed.
 */
using System;
using System.ServiceModel;
using PelroRio.NDLib.CPDLIB.SVCCustomerSearch;
using PelroRio.NDLib.CPDLIB.SVCConfiguration;
using PelroRio.NDLib.WCFBNE;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.NDLib.CPDLIB.ProxyWrapper
{
    internal class CustomerSearchClientWrapper
    {
        internal static CustomerSearchQueryReponse GetSearchResult(CustomerSearchRequest Request)
        {
            // Declared outside the try so the finally block can reach it. It stays null if the
            // factory or the constructor throws, and the null check then skips cleanup.
            ICustomerSearchService objCustomerSearchService = null;
            try
            {
                // The service file name picks the endpoint. The returned parameters supply both
                // the binding and the address the client is built with.
                WCFProxyCreationParams objWCFProxyParams = WCFProxyCreationParamsFactory.Instance().CreateWCFPCP("CustomerSearchService.svc");
                objCustomerSearchService = new CustomerSearchServiceClient(objWCFProxyParams.Binding, objWCFProxyParams.Address);
                (objCustomerSearchService as CustomerSearchServiceClient).Open();
                // The reply is evaluated before finally runs, so the channel is released only
                // after the result is in hand. If Open or the call throws, finally still runs.
                return objCustomerSearchService.GetSearchResult(Request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The interface variable is cast back to the concrete client and then to
                // ICommunicationObject so the CloseOrAbortServiceChannel extension can be applied
                // to it.
                if (objCustomerSearchService != null) ((ICommunicationObject)(objCustomerSearchService as CustomerSearchServiceClient)).CloseOrAbortServiceChannel();
            }
        }

        /// <summary>
        /// Sends only the entity ID and hands back the service's boolean reply. It uses the same
        /// create, open, call and release sequence as GetSearchResult.
        /// </summary>
        internal static bool CaptureAdditionalCustomerDetails(int EntityID)
        {
            ICustomerSearchService objCustomerSearchService = null;
            try
            {
                WCFProxyCreationParams objWCFProxyParams = WCFProxyCreationParamsFactory.Instance().CreateWCFPCP("CustomerSearchService.svc");
                objCustomerSearchService = new CustomerSearchServiceClient(objWCFProxyParams.Binding, objWCFProxyParams.Address);
                (objCustomerSearchService as CustomerSearchServiceClient).Open();
                return objCustomerSearchService.CaptureAdditionalCustomerDetails(EntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objCustomerSearchService != null) ((ICommunicationObject)(objCustomerSearchService as CustomerSearchServiceClient)).CloseOrAbortServiceChannel();
            }
        }

        internal static CustomerSearchFieldResponse SearchFieldList(CustomerSearchFieldRequest Request)
        {
            ICustomerSearchService objCustomerSearchService = null;
            try
            {
                WCFProxyCreationParams objWCFProxyParams = WCFProxyCreationParamsFactory.Instance().CreateWCFPCP("CustomerSearchService.svc");
                objCustomerSearchService = new CustomerSearchServiceClient(objWCFProxyParams.Binding, objWCFProxyParams.Address);
                (objCustomerSearchService as CustomerSearchServiceClient).Open();
                return objCustomerSearchService.SearchFieldList(Request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objCustomerSearchService != null) ((ICommunicationObject)(objCustomerSearchService as CustomerSearchServiceClient)).CloseOrAbortServiceChannel();
            }
        }

        internal static SearchResultFieldNamesResponse CustomColumnNameList(SearchResultFieldNamesRequest Request)
        {
            ICustomerSearchService objCustomerSearchService = null;
            try
            {
                WCFProxyCreationParams objWCFProxyParams = WCFProxyCreationParamsFactory.Instance().CreateWCFPCP("CustomerSearchService.svc");
                objCustomerSearchService = new CustomerSearchServiceClient(objWCFProxyParams.Binding, objWCFProxyParams.Address);
                (objCustomerSearchService as CustomerSearchServiceClient).Open();
                return objCustomerSearchService.CustomColumnNameList(Request);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objCustomerSearchService != null) ((ICommunicationObject)(objCustomerSearchService as CustomerSearchServiceClient)).CloseOrAbortServiceChannel();
            }
        }

        /// <summary>
        /// Reads a boolean setting from the configuration endpoint rather than the search endpoint,
        /// so it holds a different client type with the same lifetime handling.
        /// </summary>
        internal static bool UseCustomNamesInCustomerSearchGridColumns(int EntityID)
        {
            IPelroRioConfigurationProviderService objIFinancialServicesConfigProxy = null;
            try
            {
                WCFProxyCreationParams objWCFProxyParams = WCFProxyCreationParamsFactory.Instance().CreateWCFPCP("ConfigurationService.svc");
                objIFinancialServicesConfigProxy = new PelroRioConfigurationProviderServiceClient(objWCFProxyParams.Binding, objWCFProxyParams.Address);
                (objIFinancialServicesConfigProxy as PelroRioConfigurationProviderServiceClient).Open();
                // The setting name is fixed here. EntityID is passed along with it, so the lookup
                // is made per entity and the service's answer is returned directly.
                return objIFinancialServicesConfigProxy.GetBoolValue("UseCustomNamesInCustomerSearchGridColumns", EntityID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (objIFinancialServicesConfigProxy != null) ((ICommunicationObject)(objIFinancialServicesConfigProxy as PelroRioConfigurationProviderServiceClient)).CloseOrAbortServiceChannel();
            }
        }
    }
}
