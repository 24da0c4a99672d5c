/*
 * Declares contracts for mapping logins to RM groups: login and user-group listings, a full
 * mapping row, a dealer lookup, group records linked through parent keys, four read shapes that
 * add columns step by step, and a list of unmapped entries with dealer data. Groups point to their
 * parent through RM_Group_Key and a parent-key member. Several classes set member order with
 * DataMember.Order starting at 1, so the sequence on the wire follows those numbers and not the
 * order of declaration.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.LoginRMMap
{
    #region LoginUsers
    [DataContract]
    public class LoginUsers
    {
        [DataMember]
        public string Users { get; set; }

        [DataMember]
        public string Host { get; set; }
    }
    #endregion

    #region LoginUserGroups
    /// <summary>
    /// Every member is a string, including U_Status and Users_Entity_ID, so status and entity id
    /// travel as text and this contract enforces no set of allowed values.
    /// </summary>
    [DataContract]
    public class LoginUserGroups
    {

        [DataMember]
        public string LoginUsers { get; set; }
        [DataMember]
        public string U_Status { get; set; }

        [DataMember]
        public string NAME { get; set; }


        [DataMember]
        public string Group { get; set; }

        [DataMember]
        public string Address { get; set; }


        [DataMember]
        public string Mobile { get; set; }

        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public string Fax { get; set; }
        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string ROLE { get; set; }




        [DataMember]
        public string Users_Entity_ID { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }

    }
    #endregion

    #region RM_Map
    /// <summary>
    /// One mapping row. Every member is a string, including the ids, the MainRM_YN flag and the
    /// Valid_From, Valid_To and Created_At dates, so any parsing or range check belongs to the code
    /// that reads it.
    /// </summary>
    [DataContract]
    public class RM_Map
    {

        [DataMember]
        public string RCM_Id { get; set; }

        [DataMember]
        public string LoginID { get; set; }


        [DataMember]
        public string RM_Group_Name { get; set; }

        [DataMember]
        public string RM_Manager_Name { get; set; }

        [DataMember]
        public string RM_Group_Key { get; set; }
        /// <summary>
        /// Ends in lowercase "key" here and in DC_Get_RMGroups_0 and _2, but in uppercase "Key" in
        /// DC_Read_2, DC_Read_3 and UnmappedRMs. Member names are the wire names, so these are
        /// different elements.
        /// </summary>
        [DataMember]
        public string RM_Parent_Group_key { get; set; }

        [DataMember]
        public string RM_GS_Type { get; set; }


        [DataMember]
        public string Customer_GS_Type { get; set; }

        [DataMember]
        public string Customer_Group_Name { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Access_Type { get; set; }

        [DataMember]
        public string MainRM_YN { get; set; }
        [DataMember]
        public string Valid_From { get; set; }

        [DataMember]
        public string Valid_To { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string LRM_Id { get; set; }
        [DataMember]
        public string RM_ID { get; set; }
        [DataMember]
        public string Customer_ID { get; set; }


    }
    #endregion

    #region RM_GroupKey
    [DataContract]
    public class RM_GroupKey
    {
        /// <summary>
        /// The only member's wire name is Login_RM_Map, so a payload must use that name even though
        /// the class name speaks of a group key.
        /// </summary>
        [DataMember]
        public string Login_RM_Map { get; set; }
    }
    #endregion


    #region DealerDetails
    [DataContract]
    public class DealerDetails
    {
        /// <summary>
        /// int, the same type as the DealerId in DC_Read_3_Login_RM_Mapping and UnmappedRMs.
        /// </summary>
        [DataMember]
        public int DealerId { get; set; }

        [DataMember]
        public string DealerName { get; set; }
    }
    #endregion

    #region DC_Get_RMGroups_0
    /// <summary>
    /// Order runs from 1 to 5. When two members share an Order value, the serializer falls back to
    /// alphabetical order between them, so a new member needs a number that keeps its intended
    /// place.
    /// </summary>
    [DataContract]
    public class DC_Get_RMGroups_0
    {

        [DataMember(Order = 1)]
        public string RM_Group_Key { get; set; }

        [DataMember(Order = 2)]
        public string RM_Group_Name { get; set; }

        [DataMember(Order = 3)]
        public string RM_Parent_Group_key { get; set; }

        /// <summary>
        /// The frequency is a long, but the value beside it is a string, so this contract does not
        /// check the target profit value as a number.
        /// </summary>
        [DataMember(Order = 4)]
        public long RGM_Target_Profit_Frequency { get; set; }

        [DataMember(Order = 5)]
        public string RGM_Target_Profit_Value { get; set; }

    }
    #endregion


    #region DC_Get_RMGroups_2
    /// <summary>
    /// Shares its first three members with DC_Get_RMGroups_0 but replaces the profit target with
    /// RM_Key, Rel_Manager_Name and RM_ID, all of them strings.
    /// </summary>
    [DataContract]
    public class DC_Get_RMGroups_2
    {

        [DataMember(Order = 1)]
        public string RM_Group_Key { get; set; }

        [DataMember(Order = 2)]
        public string RM_Group_Name { get; set; }


        [DataMember(Order = 3)]
        public string RM_Parent_Group_key { get; set; }

        [DataMember(Order = 4)]
        public string RM_Key { get; set; }

        [DataMember(Order = 5)]
        public string Rel_Manager_Name { get; set; }



        [DataMember(Order = 6)]
        public string RM_ID { get; set; }
    }
    #endregion

    #region DC_Read_0_Login_RM_Mapping
    /// <summary>
    /// The DC_Read contracts grow step by step: 0 holds only LoginID, 1 adds group key, group name
    /// and RM_GS_Type, 2 adds RM_Parent_Group_Key, and 3 adds Rel_Manager_Name and DealerId.
    /// </summary>
    [DataContract]
    public class DC_Read_0_Login_RM_Mapping
    {

        [DataMember(Order = 1)]
        public string LoginID { get; set; }



    }
    #endregion

    #region DC_Read_1_Login_RM_Mapping
    [DataContract]
    public class DC_Read_1_Login_RM_Mapping
    {

        [DataMember(Order = 1)]
        public string LoginID { get; set; }

        [DataMember(Order = 2)]
        public string RM_Group_Key { get; set; }

        [DataMember(Order = 3)]
        public string RM_Group_Name { get; set; }

        [DataMember(Order = 4)]
        public string RM_GS_Type { get; set; }


    }
    #endregion

    #region DC_Read_2_Login_RM_Mapping
    [DataContract]
    public class DC_Read_2_Login_RM_Mapping
    {

        [DataMember(Order = 1)]
        public string LoginID { get; set; }


        [DataMember(Order = 2)]
        public string RM_Group_Key { get; set; }

        [DataMember(Order = 3)]
        public string RM_Group_Name { get; set; }


        
        /// <summary>
        /// Placed at Order 4, which moves RM_GS_Type to 5. RM_GS_Type is at Order 4 in DC_Read_1,
        /// so a member's position is not the same across these contracts.
        /// </summary>
        [DataMember(Order = 4)]
        public string RM_Parent_Group_Key { get; set; }

        [DataMember(Order = 5)]
        public string RM_GS_Type { get; set; }

    }
    #endregion

    #region DC_Read_3_Login_RM_Mapping
    [DataContract]
    public class DC_Read_3_Login_RM_Mapping
    {

        [DataMember(Order = 1)]
        public string LoginID { get; set; }


        [DataMember(Order = 2)]
        public string RM_Group_Key { get; set; }


        /// <summary>
        /// Rel_Manager_Name takes Order 3 here, which moves RM_Group_Name to Order 4, one place
        /// later than in DC_Read_1 and DC_Read_2.
        /// </summary>
        [DataMember(Order = 3)]
        public string Rel_Manager_Name { get; set; }


        [DataMember(Order = 4)]
        public string RM_Group_Name { get; set; }



        [DataMember(Order = 5)]
        public string RM_Parent_Group_Key { get; set; }

        [DataMember(Order = 6)]
        public string RM_GS_Type { get; set; }
        [DataMember(Order = 7)]
        public int DealerId { get; set; }
    }
    #endregion


    #region GetUnmappedRMs
    [DataContract]
    public class UnmappedRMs
    {
        [DataMember]
        public int RM_Entity_Id { get; set; }
        /// <summary>
        /// A string, so the contract accepts any text here and does not limit it to two values.
        /// </summary>
        [DataMember]
        public string DealerActivationFlag { get; set; }
        [DataMember]
        public string Rel_Manager_Name { get; set; }
        [DataMember]
        public string RM_Group_Name { get; set; }
        [DataMember]
        public string RM_Group_Key { get; set; }
        [DataMember]
        public string RM_Parent_Group_Key { get; set; }
        [DataMember]
        public int DealerId { get; set; }
    }
    #endregion


}
