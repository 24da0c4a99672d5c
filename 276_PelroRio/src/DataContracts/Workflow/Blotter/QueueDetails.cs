/*
 * A data contract for one queue row, which getQueues and getQueuesArchivedData return as an array,
 * or as null when the data layer gives no table. It mixes members that set an Order with members
 * that do not, and DataContractSerializer sends the ones without an Order first.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class QueueDetails
    {
        /// <summary>
        /// The four members without an Order go out alphabetically by ordinal comparison:
        /// Display_Name, QM_ID, QM_Name, QM_Screen_Caption. A new member added without an Order
        /// would land among them by name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Display_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string QM_Screen_Caption { get; set; }

        /// <summary>
        /// The explicit orders follow, 4 through 14 in sequence. A member added with Order=15 would
        /// be written after Queue_Forecolor, and reusing a number already taken would sort the tied
        /// pair by name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string ProcessBtnCaption { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string BackBtnCaption { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string QM_Process_Button_Enabled_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string QM_Back_Button_Enabled_YN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public long QM_Back_Success_Queue { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string QM_Select_Multiple_Tokens { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string QM_Accept_Document_Changes { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public long QM_Priority { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public long TokenCount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public long Queue_Colour { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public long Queue_Forecolor { get; set; }
    }
}
