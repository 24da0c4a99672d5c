/*
 * Declares the WCF contract for listing databases, fetching rows for SQL text, and executing SQL
 * for an int status.
 */
using System.ServiceModel;

namespace PelroRio.Services.DataFetchV45
{
    [ServiceContract]
    public interface IDataFetch
    {
        [OperationContract]
        DataBaseName[] GetDatabaseNames();

        [OperationContract]
        DataFromSQL GetDataForSQL(string strSQLstring);

        [OperationContract]
        int InsertUpdateDataForSQL(string strSQLstring);
    }
}
