/*
 * Data contracts for three request messages of the special-day service: an expiry check for one
 * pair, the table and volatility-mode settings sent with a save, and the key for a delete. Every
 * member is marked IsRequired, so deserialization fails when a member is absent.
 */
using System.Data.SqlClient;

using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.VolSurf.SpecialDays
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CheckSpecialDayOfTraderCurrencyRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "ExpiryDate", IsRequired = true)]
        public string ExpiryDate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Pair", IsRequired = true)]
        public string Pair { get; set; }
    }

    /// <summary>
    /// UserCalculatingVolsLocal picks the trader or sales table for the save, and DailyVolMode
    /// supplies the Misc3 value.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class InserUpdatePairHolRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "UserCalculatingVolsLocal", IsRequired = true)]
        public string UserCalculatingVolsLocal { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "DailyVolMode", IsRequired = true)]
        public string DailyVolMode { get; set; }
    }

    /// <summary>
    /// An empty CcyPair deletes that date and definition type for every pair in the trader table.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class DeleteSpecialDaysOfCurrencyPairRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "Date", IsRequired = true)]
        public string Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "CcyPair", IsRequired = true)]
        public string CcyPair { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Name = "DefinitionType", IsRequired = true)]
        public string DefinitionType { get; set; }
    }
}
