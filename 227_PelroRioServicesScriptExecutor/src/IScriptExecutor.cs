/*
 * WCF service contract with two operations: run a rule script from three expression strings, and
 * run a note's stored script and save its result.
 */
using System.ServiceModel;

namespace PelroRio.Services.ScriptExecutor
{
    [ServiceContract]
    public interface IScriptExecutor
    {
        [OperationContract]
        string ExecutePelriVo(string InitialExpression, string PathExpression, string OutputExpression );

        [OperationContract]
        bool InsertNoteMasterUsingPelriVo(string AppCode, string SR_NO, string NoteMasterID, string TokenID, string LoginID, string ButtonName, string Misc1 );
    }      
}
