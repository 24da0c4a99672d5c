/*
 * Carries a save request that maps an industry to a customer group. It holds the industry's
 * numeric id and code, the group's id and name, I_strCustGroup, and the creator and creation time.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerGroup_Industry_Map
{
    [DataContract]
    public class saveIndustry
    {
        [DataMember]
        public string I_strCustGroup
        {
            get;
            set;
        }

        [DataMember]
        public long IndustryId
        {
            get;
            set;
        }

        [DataMember]
        public string Industry_Code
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
        /// CreatedAt is a string, so the serializer enforces no date format. IndustryId, the only
        /// numeric member, deserializes as 0 when absent.
        /// </summary>
        [DataMember]
        public string CreatedAt
        {
            get;
            set;
        }

        [DataMember]
        public string CreatedBy
        {
            get;
            set;
        }
    }
}
