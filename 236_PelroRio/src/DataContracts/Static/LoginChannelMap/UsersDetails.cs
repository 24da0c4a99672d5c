/*
 * Wraps a single string, Users, as a data contract with no logic.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.LoginChannelMap
{
    [DataContract]
    public class UsersDetails
    {
        [DataMember]
        public string Users
        {
            get;
            set;
        }
    }
}
