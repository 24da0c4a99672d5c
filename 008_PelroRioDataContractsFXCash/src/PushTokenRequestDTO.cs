/*
 * Carries a deal number, login id, button name and remark; with no Order values, the members
 * serialize in alphabetical order under the default namespace.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract]
    public class PushTokenRequestDTO
    {
        #region"Data Contracts"

        [DataMember]
        public string Deal_No { set; get; }

        [DataMember]
        public string LoginID { set; get; }

        [DataMember]
        public string ButtonName { set; get; }

        [DataMember]
        public string Remark { set; get; }
        #endregion
    }
}
