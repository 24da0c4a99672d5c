/*
 * Data contract wrapping one string, Data_Value; with a single member, its Order has no effect.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CustFilterType
    {
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public String Data_Value { get; set; }

    }
}
