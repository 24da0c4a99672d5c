/*
 * Pairs two PelroRioUsers records, one named OldUser and one named NewUser, in a single
 * serializable message. Each nested record is serialized through its own DataContract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract()]
    public class PelroRioGroupID
    {
        public PelroRioGroupID() { }

    #region Properties

        private PelroRioUsers _OldUser;
        [DataMember()]
        public PelroRioUsers OldUser
        {
            get { return _OldUser; }
            set { _OldUser = value; }
        }

        /// <summary>
        /// Either member may be null; the contract does not require both.
        /// </summary>
        private PelroRioUsers _NewUser;
        [DataMember()]
        public PelroRioUsers NewUser
        {
            get { return _NewUser; }
            set { _NewUser = value; }
        }
        #endregion
    }

}
