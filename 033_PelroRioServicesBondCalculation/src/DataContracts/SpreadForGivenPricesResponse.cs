/*
 * Returns a single margin spread, as a string, paired by name with SpreadForGivenPricesRequest.
 */
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.BondCalculation.DataContracts
{
    [DataContract]
    public class SpreadForGivenPricesResponse
    {
        [DataMember]
        public string MarginSpread { get; set; }
    }
}
