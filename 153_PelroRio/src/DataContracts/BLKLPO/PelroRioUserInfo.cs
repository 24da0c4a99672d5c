/*
 * Carries one user's group, id, name and role as four independent strings for the data-contract
 * serializer. Nothing validates or links them, and any member left unset stays null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.BLKLPO
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/BLKLPO/22/JAN/2016/PelroRioUserInfo/")]
    public class PelroRioUserInfo
    {
        private string _Group;
        private string _UserID;
        private string _UserName;
        private string _Role;

        public PelroRioUserInfo()
        {
            //* Default Constructor *//
        }

        /// <summary>
        /// Holds the group as a plain string; nothing here ties it to a PelroRioGroupInfo record.
        /// </summary>
        [DataMember()]
        public string Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        /// <summary>
        /// No Order is given, so the serializer writes these members alphabetically by name: Group,
        /// Role, UserID, UserName, regardless of their order in the class.
        /// </summary>
        [DataMember()]
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        [DataMember()]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        [DataMember()]
        public string Role
        {
            get { return _Role; }
            set { _Role = value; }
        }
    }

}
