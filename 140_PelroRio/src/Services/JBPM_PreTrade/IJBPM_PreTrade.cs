/*
 * WCF service contract for the pre-trade service. Its five operations save counterparty details,
 * fetch template mappings, list counterparty codes, read log settings from the INI file and read
 * the API key. All but GetINIParams take a request whose audit block configures logging.
 */
using System.ServiceModel;

using System.ServiceModel.Description;

using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;

using PelroRio.DataContracts.JBPM_PreTrade;

using System.Security.Cryptography;


namespace PelroRio.Services.JBPM_PreTrade
{
    [ServiceContract]
    public interface IJBPM_PreTrade
    {
        [OperationContract]
        bool SaveCounterpartyDetails(JBPM_PreTradeReq preTradeRequest, PreTradeResponse preTradeResponse, string murexCode);

        [OperationContract]
        DC_INTMAPDetails[] Get_JBPMPreTrade_TemplateMapping(JBPM_PreTradeReq preTradeRequest, string TemplateCode, string EventCode, string ProductCode, long EntityID);

        [OperationContract]
        string[] GetCounterpartyDetailsList(JBPM_PreTradeReq preTradeRequest);

        [OperationContract]
        INIParameters GetINIParams();

        [OperationContract]
        string GetJBPM_PreTrade_ApiKey(JBPM_PreTradeReq preTradeRequest);
    }
}
