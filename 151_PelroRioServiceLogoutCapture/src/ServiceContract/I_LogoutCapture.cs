/*
 * Defines one service operation, which takes a login id and returns a success flag.
 */
#region Namespaces

using System.ServiceModel;
using PelroRio.Service.LogoutCapture.DataContract;
using System.ServiceModel.Web;
#endregion

namespace PelroRio.Service.LogoutCapture.ServiceContract
{
    [ServiceContract]
    public interface I_LogoutCapture
    {


        [OperationContract]
        bool UpdateLogin(string Login_Id);
    }
}
