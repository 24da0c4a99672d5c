/*
 * Carries a workflow-code master record for an update. Its fields are code, long name, type and
 * parent-level ids, remark and creation stamp, then nine pairs of Natural_Sort_Key and
 * Sort_Key_AscDsc values. Level specifier, active flag, date-filter column, graph settings and
 * view follow. Explicit Order values fix the wire sequence, which follows those numbers rather
 * than the declaration order or the key numbering.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{    
    [DataContract]
    public class DC_MPG_Workflow_Code_Master_Update
    {
        [DataMember(Order = 1)]
        public string BCM_Code { get; set; }
        [DataMember(Order = 2)]
        public string BCM_long_name { get; set; }
        [DataMember(Order = 3)]
        public string BCM_WTM_id { get; set; }
        [DataMember(Order = 4)]
        public string BCM_Parent_level_id { get; set; }
        [DataMember(Order = 5)]
        public string BCM_Remark { get; set; }
        /// <summary>
        /// BCM_Created_At is a non-nullable DateTime, so if the caller leaves it unset it
        /// serializes as DateTime.MinValue rather than being left out.
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime BCM_Created_At { get; set; }
        [DataMember(Order = 7)]
        public string BCM_created_By { get; set; }
        [DataMember(Order = 8)]
        public string Natural_Sort_Key1 { get; set; }
        [DataMember(Order = 9)]
        public string Sort_Key_AscDsc1 { get; set; }
        [DataMember(Order = 10)]
        public string Natural_Sort_Key2 { get; set; }
        [DataMember(Order = 11)]
        public string Sort_Key_AscDsc2 { get; set; }
        [DataMember(Order = 12)]
        public string Natural_Sort_Key3 { get; set; }
        [DataMember(Order = 13)]
        public string Sort_Key_AscDsc3 { get; set; }
        /// <summary>
        /// Sort key pair 4 is split: Sort_Key_AscDsc4 has Order 14, so on the wire it sits between
        /// pair 3 and pair 5. Its Natural_Sort_Key4 partner has Order 27 and appears only after
        /// BCM_ActiveYN.
        /// </summary>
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
        /// Natural_Sort_Key4 must keep Order 27 to keep the present wire sequence; moving it beside
        /// Sort_Key_AscDsc4 changes the element order that peers receive.
        /// </summary>
        [DataMember(Order = 27)]
        public string Natural_Sort_Key4 { get; set; }
        [DataMember(Order = 28)]
        public string BCM_DateFilterOn { get; set; }
        [DataMember(Order = 29)]
        public string BCM_GraphYN { get; set; }
        [DataMember(Order = 30)]
        public string BCM_XAxis1 { get; set; }
        [DataMember(Order = 31)]
        public string BCM_XAxis2 { get; set; }
        [DataMember(Order = 32)]
        public string BCM_GraphType { get; set; }
        [DataMember(Order = 33)]
        public string BCM_YAxis { get; set; }
        [DataMember(Order = 34)]
        public string BCM_View { get; set; }
    }
}
