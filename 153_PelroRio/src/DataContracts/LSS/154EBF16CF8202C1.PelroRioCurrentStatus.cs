/*
 * Serializable record of a user's current status with three fields: L_Status, UserRole and Active.
 * With no namespace given, the contract uses the default namespace derived from the CLR namespace,
 * so moving the class changes its wire contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract()]
    public class PelroRioCurrentStatus
    {
        public PelroRioCurrentStatus() { }

    #region Properties

        private string _L_Status;
        [DataMember()]
        public string L_Status
        {
            get { return _L_Status; }
            set { _L_Status = value; }
        }

        private string _UserRole;
        [DataMember()]
        public string UserRole
        {
            get { return _UserRole; }
            set { _UserRole = value; }
        }

        /// <summary>
        /// Being a bool, Active reads false when absent from the message.
        /// </summary>
        private bool _Active;
        [DataMember()]
        public bool Active
        {
            get { return _Active; }
            set { _Active = value; }
        }
        #endregion
    }

}
