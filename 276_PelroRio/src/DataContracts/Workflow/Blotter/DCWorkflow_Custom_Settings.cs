/*
 * Bundles string, int and DateTime settings into one data contract with no logic. The first eleven
 * members carry no Order and are written alphabetically by ordinal name. The remaining eighteen
 * carry Order 11 through 28 and follow in ascending order, so the wire sequence matches the
 * declaration sequence exactly.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// Written for the blotter service (not in the code): the members that 210's client of this service
    /// carries on the wire, filled by name from the columns of DB_Blotter's rows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DCWorkflow_Custom_Settings
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Action_Column { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Date_Filter { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Default_Scheme { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WCS_Default_Template { get; set; }

        /// <summary>
        /// A DateTime that is never set holds DateTime.MinValue rather than null and is still
        /// serialized. A receiver cannot tell it apart from a date deliberately set to that value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime WCS_From_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Login_Id { get; set; }

        /// <summary>
        /// These ints default to 0 when they are never set or are missing from an incoming message.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WCS_Page_Size { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WCS_QM_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WCS_Queue_View { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime WCS_To_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int WCS_WTM_ID { get; set; }

        /// <summary>
        /// DataContractSerializer writes members without Order before members with one, whatever
        /// the Order value. Order 11 therefore places Misc1 twelfth: WCS_WTM_ID is the eleventh
        /// element and Misc1 comes right after it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Misc1 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string Misc2 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string Misc3 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string Misc4 { get; set; }

        /// <summary>
        /// Orders rise by one with no gaps or repeats, which keeps declaration order and wire order
        /// the same. A new member at the end should take Order 29. A new member without Order would
        /// instead sort by name among the first eleven and shift the positions of every member
        /// after it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int WCS_GP_ZoomScale { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string WCS_GP_ConnectorColor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string WCS_GP_TraveledColor { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string WCS_Misc5 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string WCS_Misc6 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string WCS_Misc7 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string WCS_Misc8 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string WCS_Misc9 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string WCS_Misc10 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string WCS_Misc11 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string WCS_Misc12 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string WCS_Misc13 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public string WCS_Misc14 { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string WCS_Misc15 { get; set; }
    }
}
