/*
 * Declares a WCF service contract with three operations. Each takes JSON text plus a second or
 * third string argument and returns a string.
 */
using System.ServiceModel;

namespace PelroRio.Services.JSONTransformer
{
    [ServiceContract]
    public interface IJSONTransformer
    {
        [OperationContract]
        string TransformJSON(string inputJSON, string jsonTemplate);

        [OperationContract]
        string JSONExpandoPelriVoExecutor(string inputJSON, string inputPelriVo);

        [OperationContract]
        string JSONModifier(string inputJSON, string dataJSON, string modJSONTemplate);
    }
}
