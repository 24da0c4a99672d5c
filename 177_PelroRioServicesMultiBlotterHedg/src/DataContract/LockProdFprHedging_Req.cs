/*
 * Request to lock a product for hedging, naming the note, object type, user, caller, server date
 * and host address. Every field except blnCloseConn is a string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
    [DataContract]
    public class LockProdFprHedging_Req
    {
        [DataMember]
        public string I_lngNote_Master_ID { get; set; }

        [DataMember]
        public string I_strObjectType { get; set; }

        [DataMember]
        public string I_strUser { get; set; }

        /// <summary>
        /// A bool, so it becomes false when the payload omits it.
        /// </summary>
        [DataMember]
        public bool blnCloseConn { get; set; }

        [DataMember]
        public string I_strCallFrom { get; set; }

        [DataMember]
        public string Global_Server_Date { get; set; }

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string CurrentHostIPAddress { get; set; }
    }
}
