/*
 * Data contract matching PushTokenRequest field for field, except that an RFQID string replaces
 * Deal_No; LoginID, ButtonName and Remark keep their names.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PushTokenRequestForRFQ
    {
        [System.Runtime.Serialization.DataMember]
        public string RFQID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string LoginID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string ButtonName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string Remark { set; get; }
    }
}
