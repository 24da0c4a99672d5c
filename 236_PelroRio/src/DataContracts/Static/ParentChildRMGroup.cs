/*
 * Pairs a parent group with a child group, both strings, as one parent-child link between RM
 * groups.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class ParentChildRMGroup
    {
        [DataMember]
        public string ParentGroup
        {
            get;
            set;
        }

        [DataMember]
        public string ChildGroup
        {
            get;
            set;
        }
    }
}
