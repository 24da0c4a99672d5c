using System.ServiceModel;
using PelroRio.SVCLib.Core.Util;
using System.Threading.Tasks;

namespace PelroRio.Services.WrapperPelriVo.ScriptExecutorService
{
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ScriptExecutorClient : System.ServiceModel.ClientBase<IScriptExecutor>, IScriptExecutor
    {
        #region Constructors
        public ScriptExecutorClient() : base()
        {
           
        }

        public ScriptExecutorClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ScriptExecutorClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ScriptExecutorClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ScriptExecutorClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }


        #endregion

        #region Public Methods

        public string ExecutePelriVo(string InitialExpression, string PathExpression, string OutputExpression)
        {
            return base.Channel.ExecutePelriVo(InitialExpression, PathExpression, OutputExpression);
        }

        public Task<string> ExecutePelriVoAsync(string InitialExpression, string PathExpression, string OutputExpression)
        {
            return base.Channel.ExecutePelriVoAsync(InitialExpression, PathExpression, OutputExpression);
        }

        #endregion
    }
}
