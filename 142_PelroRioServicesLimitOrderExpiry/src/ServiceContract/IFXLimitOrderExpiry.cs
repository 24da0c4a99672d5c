/*
 * Service contract with one operation that runs the limit-order expiry status procedure and
 * returns a row count as text.
 */
using PelroRio.Services.LimitOrderExpiry.DataContarct;
using System.ServiceModel;

namespace PelroRio.Services.LimitOrderExpiry.ServiceContract
{
    [ServiceContract]
    public interface IFXLimitOrderExpiry
    {
        [OperationContract]
        string Get_FXOrderExpiryStatusUpdate(DC_LimitOrderExpiry arrayobj);



    }
}
