/*
 * Data contract pairing an Int64 Tenor_Days with a CCF string; any numeric use of CCF needs
 * parsing.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PFEDetails
    {
        [System.Runtime.Serialization.DataMember]
        public Int64 Tenor_Days { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String CCF { set; get; }
    }
}
