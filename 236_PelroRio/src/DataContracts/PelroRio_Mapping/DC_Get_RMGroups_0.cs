namespace PelroRio.DataContracts.PelroRio_Mapping
{
    using System.Runtime.Serialization;

    #region Types

    /// <summary> RM Groups List </summary>
    [DataContract]
    public class DC_Get_RMGroups_0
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

        /// <summary>Returns and Sets value of RGM_Target_Profit_Frequency</summary>
        [DataMember(Name = "RGM_Target_Profit_Frequency", Order = 4)]
        public long RGM_Target_Profit_Frequency { get; set; }

        /// <summary>Returns and Sets value of RGM_Target_Profit_Value</summary>
        [DataMember(Name = "RGM_Target_Profit_Value", Order = 5)]
        public long RGM_Target_Profit_Value { get; set; }
    }

    #endregion
}
