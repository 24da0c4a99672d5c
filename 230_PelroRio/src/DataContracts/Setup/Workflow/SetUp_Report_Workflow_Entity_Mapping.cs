/*
 * Records which named entity belongs to a workflow and its display priority, with creation and
 * update audit fields. It is shaped for data contract serialization with explicit element names
 * and order.
 */
#region using

using System;
using System.Runtime.Serialization;

#endregion

namespace PelroRio.DataContracts.Setup.Workflow
{
    [DataContract()]
    public class SetUp_Report_Workflow_Entity_Mapping
    {
        /// <summary>
        /// The ID and the display priority are 64-bit longs, unlike the int and short IDs used by
        /// the other workflow records.
        /// </summary>
        [DataMember(Order = 1, Name = "WEM_ID")]
        public long WEM_ID { get; set; }
        [DataMember(Order = 2, Name = "WTM_Title")]
        public string WTM_Title { get; set; }
        /// <summary>
        /// The element name is lowercase entity_name, and XML element names are case-sensitive, so
        /// clients must use exactly that spelling.
        /// </summary>
        [DataMember(Order = 3, Name = "entity_name")]
        public string entity_name { get; set; }
        [DataMember(Order = 4, Name = "WEM_Display_Priority")]
        public long WEM_Display_Priority { get; set; }
        /// <summary>
        /// These audit members carry no table prefix in their names, unlike the prefixed audit
        /// fields of the sibling records.
        /// </summary>
        [DataMember(Order = 5, Name = "Created_At")]
        public DateTime Created_At { get; set; }
        [DataMember(Order = 6, Name = "Created_By")]
        public string Created_By { get; set; }
        [DataMember(Order = 7, Name = "Updated_At")]
        public DateTime Updated_At { get; set; }
        [DataMember(Order = 8, Name = "Updated_By")]
        public string Updated_By { get; set; }
    }
}
