using System.ServiceModel;

namespace PelroRio.Services.OrderLog
{
}
