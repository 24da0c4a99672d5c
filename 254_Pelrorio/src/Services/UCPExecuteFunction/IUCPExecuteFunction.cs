/*
 * Defines the WCF service contract for the three database operations; every argument and result is
 * a string, carrying XML text or a single value as produced by UCPExecuteFunction.
 */
using System.Web;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.SVCLib.Core.Com;


namespace PelroRio.Services.UCPExecuteFunction
{
    [ServiceContract]
    public interface IUCPExecuteFunction
    {
        [OperationContract]
        string ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam);

        [OperationContract]
        string ExecuteFunctionScalar(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam);

        [OperationContract]
        string ExecuteStoredProc(string sFunctionName, string sDBname, string sParameters);


    }

  
}
