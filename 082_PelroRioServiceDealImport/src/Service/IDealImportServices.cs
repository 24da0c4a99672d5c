/*
 * Declares the WCF operations. Each CheckDeals variant takes an array of parsed rows for its file
 * layout and returns a DataTable, and ReadConfig maps a setting name to a string.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data;
using PelroRio.Service.Deal_Import.DataContract;
namespace PelroRio.Service.Deal_Import.Service
{
    [ServiceContract]
    internal interface IDealImportServices
    {
        [OperationContract]
        DataTable CheckDeals(DC_ParsedFile[] ObjparseFile);
        [OperationContract]
        DataTable CheckDeals_GMP(DC_ParsedFile_GMP[] ObjparseFile);
        [OperationContract]
        string ReadConfig(string setting_name);
    }
}
