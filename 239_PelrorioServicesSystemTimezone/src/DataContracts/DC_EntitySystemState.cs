/*
 * Defines two entity system state contracts. DC_EntSys_State_Load is the element type of the array
 * that Load_Entity_Data returns. DC_EntSys_State_Update has the same fields except Updated_At.
 * Every member is a string, so timestamps and YN flags travel as text and any parsing is left to
 * the receiver.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.SystemTimezone.DataContracts
{
    /// <summary>
    /// No DataMember here sets a Name, so each wire name is the property name. Renaming a property
    /// changes what clients see.
    /// </summary>
    [DataContract]
    public class DC_EntSys_State_Load
    {
        [DataMember]
        public string entity_name { get; set; }

        [DataMember]
        public string Entity_Id { get; set; }

        [DataMember]
        public string System_Object { get; set; }

        [DataMember]
        public string Key_Field { get; set; }

        [DataMember]
        public string Key_Value { get; set; }

        [DataMember]
        public string Current_Value { get; set; }

        [DataMember]
        public string Prev_Value { get; set; }

        [DataMember]
        public string Action_Type { get; set; }

        [DataMember]
        public string Action_Prompt { get; set; }

        /// <summary>
        /// Only the load shape has Updated_At; the update contract has no such member.
        /// </summary>
        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string System_State_Manual_YN { get; set; }
    }

    /// <summary>
    /// Matches DC_EntSys_State_Load field for field, apart from Updated_At. The two classes share
    /// no base type, so a member added to one is not added to the other.
    /// </summary>
    [DataContract]
    public class DC_EntSys_State_Update
    {
        [DataMember]
        public string entity_name { get; set; }

        [DataMember]
        public string Entity_Id { get; set; }

        [DataMember]
        public string System_Object { get; set; }

        [DataMember]
        public string Key_Field { get; set; }

        [DataMember]
        public string Key_Value { get; set; }

        [DataMember]
        public string Current_Value { get; set; }

        [DataMember]
        public string Prev_Value { get; set; }

        [DataMember]
        public string Action_Type { get; set; }

        [DataMember]
        public string Action_Prompt { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string System_State_Manual_YN { get; set; }
    }
}
