/*
 * Declares a two-operation WCF contract for the country master. One operation reads all country
 * details; the other writes one record, taking an InsertUpdateOptions value as its mode and two
 * further switches as strings.
 */
using System.Xml.Serialization;
using System.ServiceModel;
using System.ServiceModel.Activation;
using PelroRio.DataContracts.Static.Common_Data;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.DataContracts.Static.Country_Setup;

namespace PelroRio.Services.Static.Country_Setup
{
    [ServiceContract]
    public interface ICountrySetup
    {
        [OperationContract]
        PelroRio_Country_Details[] DB_Get_Country_Master();
        [OperationContract]
        bool DB_Insert_Update_Country_Details(InsertUpdateOptions I_udtOption, PelroRio_Country_Details I_UdtCountryMaster, string strActive, string CaptureCountryIdInCountrySetup);
    }
}
