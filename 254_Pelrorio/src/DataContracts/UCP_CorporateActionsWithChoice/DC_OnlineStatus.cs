/*
 * Carries one status entry: entity, system object, key field and value, current and previous
 * values, action type and prompt, update time and user, a reason and three misc strings. Every
 * member is an optional string.
 */
using System.Runtime.Serialization;
using System.Web;


namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_OnlineStatus
    {
        [DataMember(Order = 1)]
        public string Entity_Id { set; get; }

        [DataMember(Order = 2)]
        public string System_Object { set; get; }

        [DataMember(Order = 3)]
        public string Key_Field { set; get; }

        [DataMember(Order = 4)]
        public string Key_Value { set; get; }

        /// <summary>
        /// The current and previous values are kept side by side, so one entry shows both states of
        /// the keyed field.
        /// </summary>
        [DataMember(Order = 5)]
        public string Current_Value { set; get; }

        [DataMember(Order = 6)]
        public string Prev_Value { set; get; }

        [DataMember(Order = 7)]
        public string Action_Type { set; get; }

        [DataMember(Order = 8)]
        public string Action_Prompt { set; get; }

        /// <summary>
        /// The update time is a string, not a DateTime, so its format is whatever the sender wrote.
        /// </summary>
        [DataMember(Order = 9)]
        public string Updated_At { set; get; }

        [DataMember(Order = 10)]
        public string Updated_By { set; get; }

        /// <summary>
        /// Reason and the misc strings have no fixed format in this contract.
        /// </summary>
        [DataMember(Order = 11)]
        public string Reason { set; get; }

        [DataMember(Order = 12)]
        public string Misc1 { set; get; }

        [DataMember(Order = 13)]
        public string Misc2 { set; get; }

        [DataMember(Order = 14)]
        public string Misc3 { set; get; }
    }
}
