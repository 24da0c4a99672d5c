/*
 * Declares the data contract for one login's workflow graph settings, with a fixed member order
 * and wire name for each field, plus an empty internal class. The WCS_GP_ZoomScale,
 * WCS_GP_ConnectorColor and WCS_GP_TraveledColor members carry the same three columns whose
 * existence DB_getWorkflowCustomSettings checks before it reads settings.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.WorkflowGraph.Class.DataContracts
{
    /// <summary>
    /// Empty and internal: it has no members and is not visible outside the assembly.
    /// </summary>
    class DC_WorkflowGraph
    {
    }

    /// <summary>
    /// Each DataMember fixes both its order in the serialized output and its wire name. The names
    /// match the property names, so renaming a property does not change the wire format.
    /// </summary>
    [DataContract]
    public class DCWorkflow_Custom_Settings
    {
        [DataMember(Order = 1, Name = "WCS_Login_Id")]
        public string WCS_Login_Id { get; set; }

        [DataMember(Order = 2, Name = "WCS_WTM_ID")]
        public int WCS_WTM_ID { get; set; }

        [DataMember(Order = 3, Name = "WCS_QM_ID")]
        public int WCS_QM_ID { get; set; }

        [DataMember(Order = 4, Name = "WCS_Queue_View")]
        public string WCS_Queue_View { get; set; }

        [DataMember(Order = 5, Name = "WCS_Page_Size")]
        public int WCS_Page_Size { get; set; }

        [DataMember(Order = 6, Name = "WCS_Date_Filter")]
        public string WCS_Date_Filter { get; set; }

        /// <summary>
        /// These are non-nullable DateTime fields, so a missing date is sent as DateTime.MinValue
        /// rather than null.
        /// </summary>
        [DataMember(Order = 7, Name = "WCS_From_Date")]
        public DateTime WCS_From_Date { get; set; }

        [DataMember(Order = 8, Name = "WCS_To_Date")]
        public DateTime WCS_To_Date { get; set; }

        [DataMember(Order = 9, Name = "WCS_Action_Column")]
        public string WCS_Action_Column { get; set; }

        [DataMember(Order = 10, Name = "WCS_Default_Template")]
        public int WCS_Default_Template { get; set; }

        [DataMember(Order = 11, Name = "WCS_Default_Scheme")]
        public string WCS_Default_Scheme { get; set; }

        [DataMember(Order = 12, Name = "Misc1")]
        public string Misc1 { get; set; }

        [DataMember(Order = 13, Name = "Misc2")]
        public string Misc2 { get; set; }

        [DataMember(Order = 14, Name = "Misc3")]
        public string Misc3 { get; set; }

        [DataMember(Order = 15, Name = "Misc4")]
        public string Misc4 { get; set; }

        /// <summary>
        /// Zoom scale, connector colour and travelled colour make up the graph-specific settings.
        /// Because their Order values are in the middle of the Misc fields, they are serialized
        /// between Misc4 and Misc5.
        /// </summary>
        [DataMember(Order = 16, Name = "WCS_GP_ZoomScale")]
        public int WCS_GP_ZoomScale { get; set; }

        [DataMember(Order = 17, Name = "WCS_GP_ConnectorColor")]
        public string WCS_GP_ConnectorColor { get; set; }

        [DataMember(Order = 18, Name = "WCS_GP_TraveledColor")]
        public string WCS_GP_TraveledColor { get; set; }

        [DataMember(Order = 19, Name = "Misc5")]
        public string Misc5 { get; set; }

        [DataMember(Order = 20, Name = "Misc6")]
        public string Misc6 { get; set; }

        [DataMember(Order = 21, Name = "Misc7")]
        public string Misc7 { get; set; }

        [DataMember(Order = 22, Name = "Misc8")]
        public string Misc8 { get; set; }

        [DataMember(Order = 23, Name = "Misc9")]
        public string Misc9 { get; set; } 

        [DataMember(Order=24, Name="Misc10")]
        public string Misc10 { get; set; }

        [DataMember(Order = 25, Name = "Misc11")]
        public string Misc11 { get; set; }

        [DataMember(Order = 26, Name = "Misc12")]
        public string Misc12 { get; set; }

        [DataMember(Order = 27, Name = "Misc13")]
        public string Misc13 { get; set; }

        [DataMember(Order =28, Name ="Misc14")]
        public string Misc14 { get; set; }
        
        [DataMember(Order=29, Name="Misc15")]
        public string Misc15 { get; set; }
        
    }
}
