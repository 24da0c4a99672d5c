/*
 * Data contract for one row with a currency, product, direction, account number and account type,
 * plus an AvailableBalance.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class SSIDetails
    {
        [System.Runtime.Serialization.DataMember]
        public String SICurrency { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Product { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String Direction { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String AccountNo { set; get; }
        [System.Runtime.Serialization.DataMember]
        public String AccountType { set; get; }
        /// <summary>
        /// AvailableBalance is a float, so a balance of 12345678.9 is stored as 12345679.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public float AvailableBalance { set; get; }
    }
}
