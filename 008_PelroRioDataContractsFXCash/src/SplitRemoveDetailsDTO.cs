/*
 * Describes a deal to split or remove: its number, both currency amounts, direction, deal type,
 * deleting user and pair.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// With no Namespace given, the contract takes the default namespace built from the CLR
    /// namespace.
    /// </summary>
    [DataContract]
    public class SplitRemoveDetailsDTO
    {
        [DataMember(Order = 1)]
        public string Deal_No { get; set; }

        [DataMember(Order = 2)]
        public double? Ccy1_Amt { get; set; }

        [DataMember(Order = 3)]
        public double? Ccy2_Amt { get; set; }

        [DataMember(Order = 4)]
        public string Deal_Dir { get; set; }

        [DataMember(Order = 5)]
        public string Deal_Type_Code { get; set; }

        [DataMember(Order = 6)]
        public string Deal_Type { get; set; }

        [DataMember(Order = 7)]
        public string Deleted_By { get; set; }

        [DataMember(Order = 8)]
        public string CurrencyPair { get; set; }
    }
}
