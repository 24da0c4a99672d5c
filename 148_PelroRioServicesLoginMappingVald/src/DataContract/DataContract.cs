/*
 * Defines the serializable row shapes returned by the LoginMapping service, one class per query in
 * DB_LoginMapping. Every member is a string whatever the column's database type, and each property
 * name matches a column name selected by the matching query. The Order values fix the element
 * order in the serialized output, so changing one changes the wire shape for existing clients.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.LoginMapping_Valdanix.DataContract
{
    /// <summary>
    /// DC_Logins' members carry no Order, so DataContractSerializer writes them alphabetically:
    /// L_Id, then U_Id.
    /// </summary>
    [DataContract]
    public class DC_Logins
    {
        [DataMember]
        public string L_Id { get; set; }

        [DataMember]
        public string U_Id { get; set; }
    }

    /// <summary>
    /// Orders 0 to 7 follow the column order of the db_getLoginRMMap SELECT. A new member needs an
    /// Order above 7 to leave existing positions unchanged.
    /// </summary>
    [DataContract]
    public class DC_LoginRMMap
    {
        [DataMember(Order = 0)]
        public string LoginID { get; set; }

        [DataMember(Order = 1)]
        public string Rel_Manager_Name { get; set; }

        [DataMember(Order = 2)]
        public string RM_Group_Key { get; set; }

        [DataMember(Order = 3)]
        public string  RM_Parent_Group_Key { get; set; }

        [DataMember(Order = 4)]
        public string LRM_Id { get; set; }

        [DataMember(Order = 5)]
        public string MainRM_YN { get; set; }

        [DataMember(Order = 6)]
        public string RM_GS_Type { get; set; }

        [DataMember(Order = 7)]
        public string RM_ID { get; set; }
    }

    /// <summary>
    /// Shape of a db_getLoginBookMap row. BookName and entity_name come from the joined BookDetails
    /// and entity_master tables rather than from Login_Book_Map itself.
    /// </summary>
    [DataContract]
    public class DC_LoginBookMap
    {
        [DataMember(Order = 0)]
        public string LBM_ID { get; set; }

        [DataMember(Order = 1)]
        public string LBM_LoginID { get; set; }

        [DataMember(Order = 2)]
        public string BookName { get; set; }

        /// <summary>
        /// Lower-case name kept so it matches the entity_name column selected by the join.
        /// </summary>
        [DataMember(Order = 3)]
        public string entity_name { get; set; }

        [DataMember(Order = 4)]
        public string Misc1 { get; set; }
        [DataMember(Order = 5)]
        public string Misc2 { get; set; }
        [DataMember(Order = 6)]
        public string Misc3 { get; set; }
    }

    /// <summary>
    /// Twenty members: the seven FieldCode/TextSetting pairs alternate at Orders 3 to 16, and
    /// entity_name at Order 19 comes from the entity_master join.
    /// </summary>
    [DataContract]
    public class DC_PersonalSettings
    {
        [DataMember(Order = 0)]
        public string PSId { get; set; }

        [DataMember(Order = 1)]
        public string ObjectName { get; set; }

        [DataMember(Order = 2)]
        public string LoginName { get; set; }

        [DataMember(Order = 3)]
        public string FieldCode1 { get; set; }

        [DataMember(Order = 4)]
        public string TextSetting1 { get; set; }

        [DataMember(Order = 5)]
        public string FieldCode2 { get; set; }

        [DataMember(Order = 6)]
        public string TextSetting2 { get; set; }

        [DataMember(Order = 7)]
        public string FieldCode3 { get; set; }

        [DataMember(Order = 8)]
        public string TextSetting3 { get; set; }

        [DataMember(Order = 9)]
        public string FieldCode4 { get; set; }

        [DataMember(Order = 10)]
        public string TextSetting4 { get; set; }

        [DataMember(Order = 11)]
        public string FieldCode5 { get; set; }

        [DataMember(Order = 12)]
        public string TextSetting5 { get; set; }

        [DataMember(Order = 13)]
        public string FieldCode6 { get; set; }

        [DataMember(Order = 14)]
        public string TextSetting6 { get; set; }

        [DataMember(Order = 15)]
        public string FieldCode7 { get; set; }

        [DataMember(Order = 16)]
        public string TextSetting7 { get; set; }

        [DataMember(Order = 17)]
        public string CustomerId { get; set; }

        [DataMember(Order = 18)]
        public string Show_Spot_Rate { get; set; }

        [DataMember(Order = 19)]
        public string entity_name { get; set; }
    }

    /// <summary>
    /// Shape of a db_getEntityMemberMap row. Member_Id holds the login id the query filters on, and
    /// entity_name is joined in from entity_master.
    /// </summary>
    [DataContract]
    public class DC_EntityMemberMap
    {
        [DataMember(Order = 0)]
        public string Entity_MemberMap_Id { get; set; }
        [DataMember(Order = 1)]
        public string entity_name { get; set; }
        [DataMember(Order = 2)]
        public string Member_Id { get; set; }
        [DataMember(Order = 3)]
        public string Member_Type { get; set; }
        [DataMember(Order = 4)]
        public string Misc1 { get; set; }
        [DataMember(Order = 5)]
        public string Misc2 { get; set; }
        [DataMember(Order = 6)]
        public string Misc3 { get; set; }
        [DataMember(Order = 7)]
        public string Misc4 { get; set; }
        [DataMember(Order = 8)]
        public string Misc5 { get; set; }
    }
    /// <summary>
    /// Shape of a db_getAppAccess row. Orders 0 to 10 track that SELECT's column order, from U_Id
    /// to RevokeAutby.
    /// </summary>
    [DataContract]
    public class DC_ApplicationAccess
    {
        [DataMember(Order = 0)]
        public string U_Id { get; set; }

        [DataMember(Order = 1)]
        public string L_Id { get; set; }

        [DataMember(Order = 2)]
        public string App_Id { get; set; }

        [DataMember(Order = 3)]
        public string Application_Access { get; set; }

        [DataMember(Order = 4)]
        public string Createdby { get; set; }
        [DataMember(Order = 5)]
        public string Createdat { get; set; }
        [DataMember(Order = 6)]
        public string AuthorisedBy { get; set; }
        [DataMember(Order = 7)]
        public string AuthorisedAt { get; set; }
        [DataMember(Order = 8)]
        public string New_Application_Access { get; set; }
        [DataMember(Order = 9)]
        public string Revokedby { get; set; }
        [DataMember(Order = 10)]
        public string RevokeAutby { get; set; }
    }
}
