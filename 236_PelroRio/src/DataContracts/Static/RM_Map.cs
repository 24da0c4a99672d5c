/*
 * Holds one mapping row linking an RM and RM group to a customer and customer group, with access
 * type, main-RM flag, validity window and creation fields. Every member is a string auto-property
 * marked [DataMember] with no Order, so DataContractSerializer writes them alphabetically and
 * performs no conversion or checks.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class RM_Map
    {
        /// <summary>
        /// RCM_Id, LRM_Id, RM_ID and Customer_ID are text rather than numbers, so a blank or
        /// non-numeric id passes through unchanged.
        /// </summary>
        [DataMember]
        public string RCM_Id
        {
            get;
            set;
        }

        [DataMember]
        public string LoginID
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Group_Name
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Manager_Name
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Group_Key
        {
            get;
            set;
        }

        [DataMember]
        public string RM_Parent_Group_key
        {
            get;
            set;
        }

        [DataMember]
        public string RM_GS_Type
        {
            get;
            set;
        }

        [DataMember]
        public string Customer_GS_Type
        {
            get;
            set;
        }

        [DataMember]
        public string Customer_Group_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Customer_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Access_Type
        {
            get;
            set;
        }

        [DataMember]
        public string MainRM_YN
        {
            get;
            set;
        }

        /// <summary>
        /// Valid_From and Valid_To are strings. Neither the serializer nor this type checks that
        /// they parse as dates or that Valid_From comes before Valid_To.
        /// </summary>
        [DataMember]
        public string Valid_From
        {
            get;
            set;
        }

        [DataMember]
        public string Valid_To
        {
            get;
            set;
        }

        [DataMember]
        public string Created_By
        {
            get;
            set;
        }

        [DataMember]
        public string Created_At
        {
            get;
            set;
        }

        [DataMember]
        public string LRM_Id
        {
            get;
            set;
        }

        [DataMember]
        public string RM_ID
        {
            get;
            set;
        }

        [DataMember]
        public string Customer_ID
        {
            get;
            set;
        }
    }
}
