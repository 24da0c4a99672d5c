/*
 * Holds serializable shapes for language, rate set and configuration view data, plus
 * entity-to-login mapping rows. Each class is a flat property bag with [DataContract], and
 * DataContractSerializer reads and writes only its [DataMember] properties by name, so renaming
 * one changes the serialized form. Several classes describe the same data with different types or
 * casing. LanguageMaster carries both language_id and LID. Rate set ids are Int64 in
 * RatesetMaster_GetData but int in RateSet_Columns and RatesetMaster_Get_Properties, so code
 * copying between them must convert and check range. No class holds logic or shared state.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.EntityMaster
{
    #region Get_Language_Details

    /// <summary>
    /// Two pairs name the same kind of value: language_id with language_name, and LID with LName.
    /// Each is a separate member, so filling one pair leaves the other at 0 or null.
    /// </summary>
    [DataContract]
    public class LanguageMaster
    {
        [DataMember]
        public int language_id { get; set; }
        [DataMember]
        public string language_name { get; set; }
        [DataMember]
        public string misc1 { get; set; }
        [DataMember]
        public string misc2 { get; set; }
        [DataMember]
        public string misc3 { get; set; }
        [DataMember]
        public int LID { get; set; }
        [DataMember]
        public string LName { get; set; }
    }

    #endregion Get_Language_Details

    #region Property_Language

    /// <summary>
    /// Every member, LngName included, is an int, so this class carries numbers only. The Columns
    /// region groups all members except Selection.
    /// </summary>
    [DataContract]
    public class LanguageMasterStrings
    {
         [DataMember]
        public int Selection { get; set; }
        #region Columns
        [DataMember]
        public int Lng_Id { get; set; }

        [DataMember]
        public int LngName { get; set; }

        [DataMember]
        public int Misc_1 { get; set; }

        [DataMember]
        public int Misc_2 { get; set; }

        [DataMember]
        public int Misc_3 { get; set; }

        #endregion Columns

    }
    #endregion Property_Language

    #region Get_Language_Property

    /// <summary>
    /// This shares LID and LName with LanguageMaster but uses Misc_1 to Misc_3 instead of misc1 to
    /// misc3. Because the serialized names differ in case and underscores, those members do not
    /// match between the two classes.
    /// </summary>
    [DataContract]
    public class Languageproperty
    {
        [DataMember]
        public int LID { get; set; }
        [DataMember]
        public string LName { get; set; }
        [DataMember]
        public string Misc_1 { get; set; }
        [DataMember]
        public string Misc_2 { get; set; }
        [DataMember]
        public string Misc_3 { get; set; }
    }
    #endregion Get_Language_Property

    #region RatesetFind

    [DataContract]
    public class RatesetMaster_GetData
    {
        /// <summary>
        /// RateSet_Id is Int64 here. Assigning it to the int RateSet_Id of RateSet_Columns or to
        /// _RS_Id needs an explicit cast, which wraps above 2,147,483,647, or throws in a checked
        /// context.
        /// </summary>
        [DataMember]
        public Int64 RateSet_Id { get; set; }
        [DataMember]
        public string RateSet_Name { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public DateTime CreatedAt { get; set; }
        [DataMember]
        public string ActiveYN { get; set; }
    }
    #endregion RatesetFind

    #region Get_Ratesetmaster_Properties
    /// <summary>
    /// Creation values are strings here, while RateSet_Columns and RatesetMaster_GetData hold
    /// CreatedAt as DateTime. A date must be formatted or parsed when moving between them.
    /// </summary>
    [DataContract]
    public class RatesetMaster_Get_Properties
    {
        [DataMember]
        public string _rsName { get; set; }
        [DataMember]
        public string _rsCreatedAt { get; set; }
        [DataMember]
        public string _rsCreatedBy { get; set; }
        [DataMember]
        public int _RS_Id { get; set; }
        [DataMember]
        public int Selection { get; set; }
    }
    #endregion Get_RatesetMaster_Properites

    #region Rate_Set_Column
    /// <summary>
    /// VerifiedAt and DeactivatedAt are non-nullable DateTime. A rate set whose filler never set
    /// them still carries DateTime.MinValue rather than null.
    /// </summary>
    [DataContract]
    public class RateSet_Columns
    {
        [DataMember]
        public int RateSet_Id { get; set; }
        [DataMember]
        public string RateSet_Name { get; set; }
        [DataMember]
        public string CreatedBy { get; set; }
        [DataMember]
        public DateTime CreatedAt { get; set; }
        [DataMember]
        public string ActiveYN { get; set; }
        [DataMember]
        public string VerifyYN { get; set; }
        [DataMember]
        public string VerifiedBy { get; set; }
        [DataMember]
        public DateTime VerifiedAt { get; set; }
        [DataMember]
        public string DeactivatedBy { get; set; }
        [DataMember]
        public DateTime DeactivatedAt { get; set; }
    }
    #endregion Rate_Set_Column
    
    #region CFGVIW_Get_Entity
    [DataContract]
    public class CFGVIW_Entity
    {
        [DataMember]
        public Int64 Event_Id { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Config_Help { get; set; }
        /// <summary>
        /// Valid_From and Valid_To are non-nullable DateTime, so an unset bound comes through as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Valid_From { get; set; }
        [DataMember]
        public DateTime Valid_To { get; set; }
    }
    #endregion CFGVIW_Get_Entity

    #region CFGVIW_DB_Get_Entity
    [DataContract]
    public class CFGVIW_DB_Get_No_Of_Entity
    {
        [DataMember]
        public Int64 Entity_Id { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string CONFIG_NAME { get; set; }
    }
    #endregion CFGVIW_DB_Get_Entity

    #region CFGVIW_DB_Get_EntitySystemData
    [DataContract]
    public class CFGVIW_DB_Get_No_Of_Config_EntitySystemData
    {
        [DataMember]
        public Int64 Setting_Id { get; set; }
        [DataMember]
        public string CONFIG_NAME { get; set; }
        [DataMember]
        public string Current_Value { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        /// <summary>
        /// Records is a string, so any numeric meaning it has must be parsed by the reader.
        /// </summary>
        [DataMember]
        public string Records { get; set; }
    }
    #endregion CFGVIW_DB_Get_EntitySystemData

    #region SuperEntity_Login_Mapping_Download{
    /// <summary>
    /// Entity ids are Int64 while Login_Id is a string, so login keys here are not limited to
    /// numbers.
    /// </summary>
    [DataContract]
    public class SuperEntity_Login_Map
    {
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Login_Name { get; set; }
        [DataMember]
        public Int64 Entity_Id { get; set; }
        [DataMember]
        public Int64 EntityMemberMap_Id { get; set; }
        [DataMember]
        public string Login_Id { get; set; }
    }

    #endregion SuperEntity_Login_Mapping_Download

    #region SuperEntityLoginMap_GetData
    /// <summary>
    /// This uses lowercase entity_id and entity_name, while SuperEntity_Login_Map uses Entity_Id
    /// and Entity_Name. The serialized names differ in case, so neither class reads the other's
    /// data.
    /// </summary>
    [DataContract]
    public class SuperEntity_Get_SuperEntityLoginMap_Data
    {
        [DataMember]
        public string L_ID { get; set; }
        [DataMember]
        public Int64 entity_id { get; set; }
        [DataMember]
        public string entity_name { get; set; }
        [DataMember]
        public Int64 Entity_MemberMap_Id { get; set; }
        [DataMember]
        public string Member_Id { get; set; }
        [DataMember]
        public string Flag { get; set; }
        [DataMember]
        public string Member_Type { get; set; }
    }
    #endregion SuperEntityLoginMap_GetData

    #region SuperEntity_Get_SuperLogin_Data
    [DataContract]
    public class SuperEntity_Get_SuperLogin_Data
    {
        [DataMember]
        public string L_ID { get; set; }
    }
    #endregion SuperEntity_Get_SuperLogin_Data

    #region DCFillAllEntity
    /// <summary>
    /// This has the same two fields as DCFillAllEntity in the template contracts, but with
    /// lowercase names, so their serialized elements differ.
    /// </summary>
    [DataContract]
    public class SuperEntity_Get_SuperEntity_All
    {
        [DataMember]
        public Int64 entity_id { get; set; }
        [DataMember]
        public string entity_name { get; set; }
    }
    #endregion DCFillAllEntity
}
