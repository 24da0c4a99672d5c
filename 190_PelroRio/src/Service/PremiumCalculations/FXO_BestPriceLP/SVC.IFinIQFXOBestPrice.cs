#pragma warning disable 1591

namespace PelroRio.Service.PremiumCalculations.FXO_BestPriceLP {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="FXO_BestPriceLP.IFinIQFXOBestPrice")]
    public interface IFinIQFXOBestPrice {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFinIQFXOBestPrice/GetFXOPriceFromExternalProviders", ReplyAction="http://tempuri.org/IFinIQFXOBestPrice/GetFXOPriceFromExternalProvidersResponse")]
        ResponseParameters[] GetFXOPriceFromExternalProviders(RequestParameters oRequestParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFinIQFXOBestPrice/GetFXOPriceFromExternalProviders", ReplyAction="http://tempuri.org/IFinIQFXOBestPrice/GetFXOPriceFromExternalProvidersResponse")]
        System.Threading.Tasks.Task<ResponseParameters[]> GetFXOPriceFromExternalProvidersAsync(RequestParameters oRequestParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFinIQFXOBestPrice/FXOBookTradeAndGetExternalTradeNumber", 
                                                        ReplyAction="http://tempuri.org/IFinIQFXOBestPrice/FXOBookTradeAndGetExternalTradeNumberRespon" +
            "se")]
        ResponseTradeBookParameters FXOBookTradeAndGetExternalTradeNumber(RequestTradeBookParameters oRequestParameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFinIQFXOBestPrice/FXOBookTradeAndGetExternalTradeNumber", 
                                                        ReplyAction="http://tempuri.org/IFinIQFXOBestPrice/FXOBookTradeAndGetExternalTradeNumberRespon" +
            "se")]
        System.Threading.Tasks.Task<ResponseTradeBookParameters> FXOBookTradeAndGetExternalTradeNumberAsync(RequestTradeBookParameters oRequestParameters);
    }
}

#pragma warning restore 1591
