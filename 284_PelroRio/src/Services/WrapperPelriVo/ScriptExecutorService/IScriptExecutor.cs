namespace PelroRio.Services.WrapperPelriVo.ScriptExecutorService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ScriptExecutorService.IScriptExecutor")]
    public interface IScriptExecutor {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScriptExecutor/ExecutePelriVo", ReplyAction="http://tempuri.org/IScriptExecutor/ExecutePelriVoResponse")]
        string ExecutePelriVo(string InitialExpression, string PathExpression, string OutputExpression);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IScriptExecutor/ExecutePelriVo", ReplyAction="http://tempuri.org/IScriptExecutor/ExecutePelriVoResponse")]
        System.Threading.Tasks.Task<string> ExecutePelriVoAsync(string InitialExpression, string PathExpression, string OutputExpression);
    }
}
