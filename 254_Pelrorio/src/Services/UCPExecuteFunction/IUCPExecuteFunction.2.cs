/*
 * Declares an internal WCF contract whose three operations take a function or procedure name, a
 * database name and string parameters and return a string; ExecuteFunction and ExecuteStoredProc
 * have the same signatures as the operations with those names on IUCP_UCPCTL.
 */
namespace PelroRio.Services.UCPExecuteFunction
{
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Web;

    [ServiceContract]
    internal interface IUCPExecuteFunction
    {
        [OperationContract]
        string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam);

        [OperationContract]
        string ExecuteFunctionScalar(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam);

        [OperationContract]
        string ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters);
    }
}
