/*
 * Data contract holding a list of tenor day counts as doubles; when absent, the list is null, not
 * empty.
 */
using System.Collections.Generic;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class TenorCodesForAllTenors
    {
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public List<double> RSP_TenorDays { get; set; }
}
}
