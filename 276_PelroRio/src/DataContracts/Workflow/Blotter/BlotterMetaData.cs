/*
 * Holds a flat set of string values as a data contract with no logic, so DataContractSerializer
 * alone decides how it looks on the wire. Every member is a public string auto-property marked as
 * a data member with no Name or Order. Each element therefore takes the property's exact name, and
 * the elements appear in ordinal alphabetical order, which here is also the declaration order.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BlotterMetaData
    {
        /// <summary>
        /// With no Order set, renaming a property changes both its element name and its place in
        /// the sequence. The sending side must keep the same sequence, or the serializer leaves
        /// members that arrive out of order unset.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Size { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Blotter_Header { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Column_Data_type { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Misc1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Misc2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Sequence { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_Target_Value { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WBM_UseForFilter { get; set; }

        /// <summary>
        /// No member is IsRequired, so a missing element leaves its property null rather than
        /// empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Active_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc4 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Misc5 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_UseForFilter { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_Visible_YN { get; set; }

        /// <summary>
        /// Ordinal sorting puts WSS_Visible_YN before these two because 'V' precedes 'W', so they
        /// stay last on the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_WBM_Blotter_Header { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WSS_WBM_Column_Data_type { get; set; }
    }
}
