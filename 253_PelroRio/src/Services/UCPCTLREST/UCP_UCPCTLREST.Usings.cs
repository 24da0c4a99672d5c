using System.Security;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Security.Principal;
using System.ServiceModel.Web;

namespace PelroRio.Services.UCPCTLREST
{
    public partial class UCP_UCPCTLREST : IUCP_UCPCTLREST
    {
    }
}
