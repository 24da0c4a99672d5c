/*
 * Describes one industry row: its numeric id, code, English description and customer group, as a
 * data contract with no logic.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerGroup_Industry_Map
{
    [DataContract]
    public class IndustryDetails
    {
        [DataMember]
        public long IndustryID
        {
            get;
            set;
        }

        [DataMember]
        public string Code
        {
            get;
            set;
        }

        [DataMember]
        public string Description_ENG
        {
            get;
            set;
        }

        [DataMember]
        public string CustomerGroup
        {
            get;
            set;
        }

        /// <summary>
        /// Group_ID is a non-nullable long, so an absent element deserializes as 0. The group name
        /// travels separately as the CustomerGroup string.
        /// </summary>
        [DataMember]
        public long Group_ID
        {
            get;
            set;
        }
    }
}
