/*
 * Pairs an Int64 CM_ID with its CM_Name for a code list; an absent id reads 0.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Get_Counterparty_Codes
    {
        [DataMember()]
        public Int64 CM_ID { get; set; }
        [DataMember()]
        public string CM_Name { get; set; }
    }
}
