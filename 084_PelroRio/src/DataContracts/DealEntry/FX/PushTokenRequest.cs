/*
 * Data contract naming a deal number, a login ID, a button name and a remark, all as strings,
 * while PushTokenResponse returns Deal_No as a long.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PushTokenRequest
    {
        [System.Runtime.Serialization.DataMember]
        public string  Deal_No { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string LoginID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string ButtonName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Remark { set; get; }
    }
}
