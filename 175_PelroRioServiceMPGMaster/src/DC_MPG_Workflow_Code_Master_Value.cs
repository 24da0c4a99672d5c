/*
 * Holds the same workflow-code master members as the user-permission contract, with identical
 * names and Order values, but without UserPermission and PartnerMPG. Both contracts therefore
 * produce the same element sequence up to BCM_View, and a change to one member's Order here breaks
 * that match.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{    
    [DataContract]
    public class DC_MPG_Workflow_Code_Master_Value
    {
        [DataMember(Order = 1)]
        public string BCM_Code { get; set; }
        [DataMember(Order = 2)]
        public string BCM_long_name { get; set; }
        /// <summary>
        /// WTM_code and BPLM_Long_Name carry text, while the update contract puts BCM_WTM_id and
        /// BCM_Parent_level_id in the same Order slots 3 and 4.
        /// </summary>
        [DataMember(Order = 3)]
        public string WTM_code { get; set; }
        [DataMember(Order = 4)]
        public string BPLM_Long_Name { get; set; }
        [DataMember(Order = 5)]
        public string BCM_Remark { get; set; }
        [DataMember(Order = 6)]
        public string Natural_Sort_Key1 { get; set; }
        [DataMember(Order = 7)]
        public string Sort_Key_AscDsc1 { get; set; }
        [DataMember(Order = 8)]
        public string Natural_Sort_Key2 { get; set; }
        [DataMember(Order = 9)]
        public string Sort_Key_AscDsc2 { get; set; }
        [DataMember(Order = 10)]
        public string Natural_Sort_Key3 { get; set; }
        [DataMember(Order = 11)]
        public string Sort_Key_AscDsc3 { get; set; }
        /// <summary>
        /// BCM_ID is text here, so code that compares it with a long BCM_ID from other contracts
        /// must convert it first.
        /// </summary>
        [DataMember(Order = 12)]
        public string BCM_ID { get; set; }
        [DataMember(Order = 13)]
        public string Natural_Sort_Key4 { get; set; }
        [DataMember(Order = 14)]
        public string Sort_Key_AscDsc4 { get; set; }
        [DataMember(Order = 15)]
        public string Natural_Sort_Key5 { get; set; }
        [DataMember(Order = 16)]
        public string Sort_Key_AscDsc5 { get; set; }
        [DataMember(Order = 17)]
        public string Natural_Sort_Key6 { get; set; }
        [DataMember(Order = 18)]
        public string Sort_Key_AscDsc6 { get; set; }
        [DataMember(Order = 19)]
        public string Natural_Sort_Key7 { get; set; }
        [DataMember(Order = 20)]
        public string Sort_Key_AscDsc7 { get; set; }
        [DataMember(Order = 21)]
        public string Natural_Sort_Key8 { get; set; }
        [DataMember(Order = 22)]
        public string Sort_Key_AscDsc8 { get; set; }
        [DataMember(Order = 23)]
        public string Natural_Sort_Key9 { get; set; }
        [DataMember(Order = 24)]
        public string Sort_Key_AscDsc9 { get; set; }
        [DataMember(Order = 25)]
        public string BCM_Level_Specifier { get; set; }
        [DataMember(Order = 26)]
        public string BCM_ActiveYN { get; set; }
        /// <summary>
        /// The six Order 27 members are written alphabetically: BCM_DateFilterOn, BCM_GraphType,
        /// BCM_GraphYN, BCM_XAxis1, BCM_XAxis2, BCM_YAxis. Their declaration order here has no
        /// effect on the wire.
        /// </summary>
        [DataMember(Order = 27)]
        public string BCM_DateFilterOn { get; set; }
        [DataMember(Order = 27)]
        public string BCM_GraphYN { get; set; }
        [DataMember(Order = 27)]
        public string BCM_GraphType { get; set; }
        [DataMember(Order = 27)]
        public string BCM_XAxis1 { get; set; }
        [DataMember(Order = 27)]
        public string BCM_XAxis2 { get; set; }
        [DataMember(Order = 27)]
        public string BCM_YAxis { get; set; }
        /// <summary>
        /// BCM_View has Order 28, so it always follows the whole Order 27 group.
        /// </summary>
        [DataMember(Order = 28)]
        public string BCM_View { get; set; }
    }
}
