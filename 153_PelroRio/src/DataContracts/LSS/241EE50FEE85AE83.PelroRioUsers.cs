/*
 * Serializable pair of identifiers, L_Id and U_Id. They travel as element names identical to the
 * property names, so renaming either property changes the wire format.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    [DataContract()]
    public class PelroRioUsers
    {
        public PelroRioUsers() { }

    #region Properties

        private string _L_Id;
        [DataMember()]
        public string L_Id
        {
            get { return _L_Id; }
            set { _L_Id = value; }
        }

        private string _U_Id;
        [DataMember()]
        public string U_Id
        {
            get { return _U_Id; }
            set { _U_Id = value; }
        }
        #endregion
    }

}
