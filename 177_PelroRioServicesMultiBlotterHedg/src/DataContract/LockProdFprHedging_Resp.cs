/*
 * Answers a lock request with whether the product was already locked, by whom and when. All three
 * are strings, the flag included.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class LockProdFprHedging_Resp
    {
        [DataMember]
        public string I_blnProductAlreadyLocked { get; set; }

        [DataMember]
        public string I_strProductAlreadyLocked_By { get; set; }

        [DataMember]
        public string I_strProductAlreadyLocked_At { get; set; }
    }
}
