/*
 * Chooses which exception rules to read: all (0), dealer-intervention rules (1) or
 * non-dealer-intervention rules (2).
 */
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
   public enum ReadExceptionRulesMode
    {
        ALLRules = 0,
        DealerInterventionRules = 1,
        NONDealerInterventionRules = 2
    }
}
