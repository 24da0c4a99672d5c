/*
 * Serializable mapping of an RM group and manager to a customer or customer group, with access
 * type, a main-RM flag, a validity window, creation audit and several ids.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class RM_Map
    {
        [DataMember]
        public String RCM_Id { get; set; }
        [DataMember]
        public String LoginID { get; set; }
        [DataMember]
        public String RM_Group_Name { get; set; }
        [DataMember]
        public String RM_Manager_Name { get; set; }
        [DataMember]
        public String RM_Group_Key { get; set; }
        [DataMember]
        public String RM_Parent_Group_key { get; set; }
        /// <summary>
        /// RM_GS_Type and Customer_GS_Type are free text whose allowed values this class does not
        /// fix.
        /// </summary>
        [DataMember]
        public String RM_GS_Type { get; set; }
        [DataMember]
        public String Customer_GS_Type { get; set; }
        [DataMember]
        public String Customer_Group_Name { get; set; }
        [DataMember]
        public String Customer_Name { get; set; }
        [DataMember]
        public String Access_Type { get; set; }
        [DataMember]
        public String MainRM_YN { get; set; }
        /// <summary>
        /// Valid_From and Valid_To are strings, so the window's format is up to the producer and
        /// nothing here checks that From precedes To.
        /// </summary>
        [DataMember]
        public String Valid_From { get; set; }
        [DataMember]
        public String Valid_To { get; set; }
        [DataMember]
        public String Created_By { get; set; }
        [DataMember]
        public String Created_At { get; set; }
       
        [DataMember]
        public String LRM_Id { get; set; }
        [DataMember]
        public String RM_ID { get; set; }
        [DataMember]
        public String Customer_ID { get; set; }
    }
}
