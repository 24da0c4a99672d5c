/*
 * Declares the WCF operations of the internal FIX mapping service: ten lookups, one update that
 * also stores secret entries, and one salt-and-key read. Most return typed arrays.
 * GetBuySideEntityID, GetPPID and GetExistingSaltandKey return a raw DataTable whose columns
 * follow the SQL in the database layer.
 */
using System.Data;
using System.ServiceModel;
using PelroRio.Services.InternalFixMappingDetails.DataContract;

namespace PelroRio.Services.InternalFixMappingDetails.Service
{
    [ServiceContract]
    public interface IServiceInternalFixMapping
    {
        [OperationContract]
        DCInternalFixMapping[] GetInternalFixMappingDetails(string Buyer, string Asset);
        [OperationContract]
        DCCommonData[] GetAssetClass();
        [OperationContract]
        DCBuySideCode[] GetBuySideCode();
        [OperationContract]
        DataTable GetBuySideEntityID(string BuySideCode);
        [OperationContract]
        DCSellSideCode[] GetSellSideCode();
        [OperationContract]
        DataTable GetPPID(string PPCode);
        [OperationContract]
        DCCommonData[] GetPriceOrder();
        [OperationContract]
        DCCommonData[] GetPayOff();
        [OperationContract]
        DCCommonData[] GetIntegrationMode();
        [OperationContract]
        DCCommonData[] GetPasswordType();
        /// <summary>
        /// Returns false when a database procedure reports failure; thrown errors reach the client
        /// as a FaultException instead.
        /// </summary>
        [OperationContract]
        bool UpdateInternalFixMappingDetails(DCInternalFixMapping arrInternalFixMappingDetails, string UserName);
        [OperationContract]
        DataTable GetExistingSaltandKey(string ID, string CredentialType);

    }
}
