/*
 * Reports whether a user is logged on, when, and from what IP. LogOnTime is nullable, so it is
 * serialised as nil when unset, while IsLoggedOn defaults to false.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioUserLogonInfo/")]
    public class PelroRioUserLogonInfo
    {
        #region "Private data Members"

        private string _LogOnIP;
        #endregion

        #region "Public Data Members"
        [DataMemberAttribute]
        public DateTime? LogOnTime;
        [DataMemberAttribute]
        public bool IsLoggedOn;
        [DataMemberAttribute]
        public string LogOnIP { get => _LogOnIP; set => _LogOnIP = value; }
        #endregion
    }
}
