/*
 * Declares the WCF service contract for currency cut-off maintenance: reading an entity's rows and
 * the selectable currencies, checking for a duplicate currency, saving a batch, and deleting rows
 * by an ID list.
 */
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContract.Services;
using PelroRio.DataContract.Services.CurrencyCutOff;

namespace PelroRio.Services.CurrencyCutOff
{
    [ServiceContract]
    interface ICurrencyCutOff
    {
        [OperationContract]
        CurrencyCutOffDetail[] GetCurrencyCutOffDetail(string EntityID);

        [OperationContract]
        CurrencyCutOffCurrencyCode[] GetCurrencyCutOffCurrencyCode();

        [OperationContract]
        bool CheckDuplicate(string ID, string Ccy, string EntityID);

        [OperationContract]
        bool InsertUpdateCurrencyCutOff(CurrencyCutOffDetail[] strAddQueue);

        [OperationContract]
        bool DeleteCurrencyCutOff(string Id, string EntityID);

    }
}
