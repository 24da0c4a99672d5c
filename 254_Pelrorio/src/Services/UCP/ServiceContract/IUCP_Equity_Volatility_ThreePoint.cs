/*
 * Declares an empty internal class that has no members.
 */
using System.ServiceModel;
using PelroRio.Services.UCP.DataContract;

namespace PelroRio.Services.UCP.ServiceContract
{
    class IUCP_Equity_Volatility_ThreePoint
    {
    }
}
