/*
 * Pairs a customer-group id with its name for DataContractSerializer; both are strings, so the id
 * is never parsed or range-checked.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerGroup_Industry_Map
{
    [DataContract]
    public class CustGroupDetails
    {
        [DataMember]
        public string Group_Id
        {
            get;
            set;
        }

        [DataMember]
        public string Group_Name
        {
            get;
            set;
        }
    }
}
