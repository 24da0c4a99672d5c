/*
 * Carries the fields of a delete request for an industry-to-customer-group mapping: the mapping's
 * id and code, the group's id and name, and the verifier and time. The contract name defaults to
 * the class name, deleteIndustry, with that casing.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerGroup_Industry_Map
{
    [DataContract]
    public class deleteIndustry
    {
        [DataMember]
        public string mapIndustry_ID
        {
            get;
            set;
        }

        [DataMember]
        public string mapIndustry_Code
        {
            get;
            set;
        }

        [DataMember]
        public string CustGroup_ID
        {
            get;
            set;
        }

        [DataMember]
        public string CustGroup_Name
        {
            get;
            set;
        }

        /// <summary>
        /// VerifiedAt is text, so any string is accepted here without a format check.
        /// </summary>
        [DataMember]
        public string VerifiedAt
        {
            get;
            set;
        }

        [DataMember]
        public string VerifiedBy
        {
            get;
            set;
        }
    }
}
