/*
 * Declares the WCF service contract, exposing one operation that updates an application's shell
 * type and returns success.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;

namespace PelroRio.Service.UserControls.ServiceContract
{
    [ServiceContract]
    public interface I_UserControls
    {
        [OperationContract]
        bool UpdateShellType(string ShellType, string App_Id, string App_Name);
    }
}
