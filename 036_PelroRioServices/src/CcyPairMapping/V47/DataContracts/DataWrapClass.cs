using PelroRio.Services.V47.CcyPairMapping;
using System.Runtime.Serialization;

namespace PelroRio.Services.CcyPairMapping.V47.DataContracts
{
    #region Datacontracts for Entity ID and Entity Name
    /// <summary>
    /// DataContract for fill entity data in grid.
    /// </summary>
    [DataContract]
    public class DCFillEntity
    {

        #region Implementation

        /// <summary>DTO for Entity ID based on the value in mapping table</summary>        
        [DataMember]
        public string Entity_ID { get; set; }
        /// <summary>DTO for Entity Code based on the value in mapping table</summary>
        [DataMember]
        public string Entity_Code { get; set; }
        /// <summary> DTO for Entity Name based on the value in mapping table</summary>
        [DataMember]
        public string Entity_Name { get; set; }
        #endregion
    }
    #endregion

    #region CheckTemplateMapping
    /// <summary>
    /// DataContract for CheckTemplateMapping and map with data in the database
    /// </summary>
    [DataContract]
    public class DCCheckTemplateMapping
    {

        #region Implementation

        /// <summary>Define the template mapping id </summary>
        [DataMember]
        public int FXCRT_Id { get; set; }

        #endregion

    }
    #endregion

    #region CcyGroupDetails
    /// <summary>
    /// DataContract for CcyGroupDetails and map with data in the database
    /// </summary>
    [DataContract]
    public class DCCcyGroupDetails
    {

        #region Implementation

        /// <summary>Define the  group id </summary>
        [DataMember]
        public int FCPG_Group_Id { get; set; }
        /// <summary>Define the  group code</summary>
        [DataMember]
        public string FCPG_Group_Code { get; set; }
        /// <summary>Define the  group name</summary>
        [DataMember]
        public string FCPG_Group_Name { get; set; }
         /// <summary>Define the  group created by</summary>
        [DataMember]
        public string FCPG_Created_By { get; set; }
         /// <summary>Define the  group create date</summary>
        [DataMember]
        public string FCPG_Created_At { get; set; }
        /// <summary>Define the  group updated  by</summary>
        [DataMember]
        public string FCPG_Updated_By { get; set; }
        /// <summary>Define the  group updated date</summary>
        [DataMember]
        public string FCPG_Updated_At { get; set; }
        #endregion

    }
    #endregion

    #region CheckGroupMapping
    /// <summary>
    /// DataContract for CheckGroupMapping and map with data in the database
    /// </summary>
    [DataContract]
    public class DCCheckGroupMapping
    {

        #region Implementation

        /// <summary>Define the group mapping id </summary>
        [DataMember]
        public int FXCPM_Id { get; set; }
        #endregion

    }
    #endregion

    #region TranMappingData
    /// <summary>
    /// DataContract for TranMappingData and map with data in the database
    /// </summary>
    [DataContract]
    public class DCCcyTranTypeMapping
    {

        #region Implementation

        /// <summary>Define the group name </summary>
        [DataMember]
        public string FCPG_Group_Name { get; set; }
        /// <summary>Define the Active Yes or No </summary>
        [DataMember]
        public string FXCPM_ActiveYN { get; set; }
         /// <summary>Define the Default Flag Yes or No</summary>
        [DataMember]
        public string FXCPM_DefaultYN { get; set; }
         /// <summary>Define the created by</summary>
        [DataMember]
        public string FXCPM_CreatedBy { get; set; }
         /// <summary>Define the create date</summary>
        [DataMember]
        public string FXCPM_CreatedAt { get; set; }
        /// <summary>Define the updated by</summary>
        [DataMember]
        public string FXCPM_UpdatedBy { get; set; }
         /// <summary>Define the updated date</summary>
        [DataMember]
        public string FXCPM_UpdatedAt { get; set; }
        /// <summary>Define the mapping id</summary>
        [DataMember]
        public string FXCPM_Id { get; set; }
           /// <summary>Define the Group ID</summary>
        [DataMember]
        public string FXCPM_FCPG_Group_Id { get; set; }

        #endregion
    }
    #endregion

    #region DCGroupName
    /// <summary>
    /// DataContract for GroupName and map with data in the database
    /// </summary>
    [DataContract]
    public class DCFillGroupName
    {

        #region Implementation

        /// <summary>Define the template group ID </summary>
        [DataMember]
        public int FCPG_Group_Id { get; set; }
        /// <summary>Define the template group name </summary>
        [DataMember]
        public string FCPG_Group_Name { get; set; }

        #endregion

    }
    #endregion
}
