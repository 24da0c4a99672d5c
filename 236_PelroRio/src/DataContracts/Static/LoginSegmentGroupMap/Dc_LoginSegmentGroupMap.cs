/*
 * Defines contracts for mapping logins to customer segment groups and to staff indicators, plus
 * lookups for the segments, the indicator values and the users offered to a checker. The two
 * mapping rows carry created and verified audit fields, with their times kept as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.LoginSegmentGroupMap
{
    #region LoginSegmentGroupDC
    [DataContract]
    public class LoginSegmentGroupMapDC
    {
        /// <summary>
        /// Ids and entity ids are int, but the audit times are strings, so this contract enforces
        /// no date format.
        /// </summary>
        [DataMember]
        public int LSG_Id { get; set; }
        [DataMember]
        public string LSG_LoginID { get; set; }
        [DataMember]
        public int LSG_Group_Id { get; set; }
        [DataMember]
        public int LSG_Entity_ID { get; set; }
        [DataMember]
        public string Customer_Segment_Group { get; set; }
        [DataMember]
        public string created_by { get; set; }
        [DataMember]
        public string created_At { get; set; }
        [DataMember]
        public string verified_by { get; set; }
        [DataMember]
        public string verified_At { get; set; }
    }
    #endregion

    #region LoginStaffIndicatorMapDC
    /// <summary>
    /// Follows LoginSegmentGroupMapDC but holds Staff_Indicator_Value in place of a segment group,
    /// and adds updated_by and verified_YN.
    /// </summary>
    [DataContract]
    public class LoginStaffIndicatorMapDC
    {
        [DataMember]
        public int LSI_Id { get; set; }
        [DataMember]
        public string LSI_LoginID { get; set; }
        [DataMember]
        public int LSI_Group_Id { get; set; }
        [DataMember]
        public int LSI_Entity_ID { get; set; }
        [DataMember]
        public string Staff_Indicator_Value { get; set; }
        [DataMember]
        public string created_by { get; set; }
        [DataMember]
        public string updated_by { get; set; }
        [DataMember]
        public string created_At { get; set; }
        [DataMember]
        public string verified_by { get; set; }
        [DataMember]
        public string verified_At { get; set; }
        /// <summary>
        /// A string, so any text is accepted; the contract does not limit it to Y or N.
        /// </summary>
        [DataMember]
        public string verified_YN { get; set; }
    }
    #endregion


    #region CustomerSegmentsDC
    [DataContract]
    public class CustomerSegmentsDC
    {
        [DataMember]
        public string Customer_Segment_Group { get; set; }
        [DataMember]
        public string Group_Name { get; set; }
        [DataMember]
        public int Group_Id { get; set; }
    }
    #endregion



    #region StaffIndiactorsDC
    /// <summary>
    /// A generic row of Data_Type, Data_Value and Misc1 text, keyed by a long CommonData_ID.
    /// </summary>
    [DataContract]
    public class StaffIndiactorsDC
    {
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public long CommonData_ID { get; set; }
    }
    #endregion

    #region GetAllUserforChecker
    /// <summary>
    /// Has the same two members as LoginUsers in the LoginRMMap namespace, but it is a separate
    /// contract in another namespace, so the two do not match on the wire.
    /// </summary>
    [DataContract]
    public class GetAllUserforChecker
    {
        [DataMember]
        public string Users { get; set; }

        [DataMember]
        public string Host { get; set; }
    }
    #endregion


}
