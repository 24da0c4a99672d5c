/*
 * Holds a customer name with three Int64 identifiers for a lookup list; any absent identifier
 * deserializes as 0.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Get_Account_Names
    {
        [DataMember()]
        public Int64 CAH_Customer_Id { get; set; }
        [DataMember()]
        public string CustomerName { get; set; }
        [DataMember()]
        public Int64 CAH_Account_Holder_Id { get; set; }
        [DataMember()]
        public Int64 CAH_Sequence_Id { get; set; }
    }
}
