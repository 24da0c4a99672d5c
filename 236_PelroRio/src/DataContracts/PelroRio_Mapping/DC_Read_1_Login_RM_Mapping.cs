namespace PelroRio.DataContracts.PelroRio_Mapping
{
    using System.Runtime.Serialization;

    #region Types

    /// <summary> Login RM Mapping List </summary>
    [DataContract]
    public class DC_Read_1_Login_RM_Mapping
    {
        /// <summary>Returns and Sets value of LoginID</summary>
        [DataMember(Name = "LoginID", Order = 1)]
        public string LoginID { get; set; }

        /// <summary>Returns and Sets value of RM_Group_Key</summary>
        [DataMember(Name = "RM_Group_Key", Order = 2)]
        public long RM_Group_Key { get; set; }

        /// <summary>Returns and Sets value of RM_Group_Name</summary>
        [DataMember(Name = "RM_Group_Name", Order = 3)]
        public string RM_Group_Name { get; set; }

        /// <summary>Returns and Sets value of RM_GS_Type</summary>
        [DataMember(Name = "RM_GS_Type", Order = 4)]
        public string RM_GS_Type { get; set; }
    }
    #endregion
}
