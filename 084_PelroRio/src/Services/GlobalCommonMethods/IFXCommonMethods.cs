/*
 * Exposes one operation that turns an amount string into a double and hands an error message back
 * through a ref parameter.
 */
using System.ServiceModel;



namespace PelroRio.Services.GlobalCommonMethods
{
    [ServiceContract()]
    public interface IFXCommonMethods
    {
        [OperationContract()]
        double PELRORIO_CLSFUN_FormatNotional(string Amount, ref string errMsg);
      
      
    }
}
