/*
 * Holds button-related values as a data contract with no behaviour, mixing strings, chars and
 * longs. No member sets Order, so members go on the wire sorted by ordinal name, which matches the
 * order they are declared in here.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ButtonDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string AcceptDocChanges { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Color { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FormName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MODE { get; set; }

        /// <summary>
        /// DataContractSerializer writes a char as its numeric code. An unset char is '\0', so it
        /// goes out as 0 rather than as a blank letter.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public char QBM_Enabled_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QBM_WB_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public char VisibleYN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Caption { get; set; }

        /// <summary>
        /// Long members cannot be null, so after deserialization an absent element and a real 0
        /// look the same.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WB_Display_Priority { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WB_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_Process_SP_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_SubType { get; set; }

        /// <summary>
        /// Ordinal sorting places lowercase after uppercase, so the WB_execution_ members follow
        /// WB_SubType on the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_execution_object_subtype { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WB_execution_object_type_sec { get; set; }
    }
}
