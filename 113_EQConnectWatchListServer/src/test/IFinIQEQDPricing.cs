using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace EQConnectWatchListServer.test
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(ConfigurationName = "test.IFinIQEQDPricing")]
    public interface IFinIQEQDPricing
    {
        [OperationContract(Action = "http://tempuri.org/IFinIQEQDPricing/Simulator_Solve_For_Anything", ReplyAction = "http://tempuri.org/IFinIQEQDPricing/Simulator_Solve_For_AnythingResponse")]
        string Simulator_Solve_For_Anything(DCFinIQEQDPricing iRequest);

        [OperationContract(Action = "http://tempuri.org/IFinIQEQDPricing/Simulator_Solve_For_Anything", ReplyAction = "http://tempuri.org/IFinIQEQDPricing/Simulator_Solve_For_AnythingResponse")]
        Task<string> Simulator_Solve_For_AnythingAsync(DCFinIQEQDPricing iRequest);
    }
}
