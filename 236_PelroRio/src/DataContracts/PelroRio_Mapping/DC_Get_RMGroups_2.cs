namespace PelroRio.DataContracts.PelroRio_Mapping
{
    using System.Runtime.Serialization;

    #region Types

    /// <summary> RM Groups List </summary>
    [DataContract]
    public class DC_Get_RMGroups_2
    {
        /// <summary>Returns and Sets value of RM_Group_Key</summary>
        [DataMember(Name = "RM_Group_Key", Order = 1)]
        public string RM_Group_Key { get; set; }

        /// <summary>Returns and Sets value of RM_Group_Name</summary>
        [DataMember(Name = "RM_Group_Name", Order = 2)]
        public string RM_Group_Name { get; set; }

        /// <summary>Returns and Sets value of RM_Parent_Group_key</summary>
        [DataMember(Name = "RM_Parent_Group_key", Order = 3)]
        public string RM_Parent_Group_key { get; set; }

        /// <summary>Returns and Sets value of RM_Key</summary>
        [DataMember(Name = "RM_Key", Order = 4)]
        public string RM_Key { get; set; }

        /// <summary>Returns and Sets value of Rel_Manager_Name</summary>
        [DataMember(Name = "Rel_Manager_Name", Order = 5)]
        public string Rel_Manager_Name { get; set; }

        /// <summary>Returns and Sets value of RM_ID</summary>
        [DataMember(Name = "RM_ID", Order = 6)]
        public string RM_ID { get; set; }
    }
    #endregion
}
