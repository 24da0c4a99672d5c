/*
 * Pairs a template code and title with a workflow type, name and hedging type as seven strings
 * serialized in Order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class Template_Workflow_Map
    {
        /// <summary>
        /// Ids travel as strings, so an id of 7 arrives as "7" and any numeric comparison needs
        /// parsing first.
        /// </summary>
        [DataMember(Order = 1)]
        public string WT_ID { get; set; }

        [DataMember(Order = 2)]
        public string WT_Workflow_Type_ID { get; set; }

        [DataMember(Order = 3)]
        public string WTM_Code { get; set; }

        [DataMember(Order = 4)]
        public string WTM_Title { get; set; }

        [DataMember(Order = 5)]
        public string WT_Workflow_Name { get; set; }

        [DataMember(Order = 6)]
        public string WT_Hedging_Type { get; set; }

        [DataMember(Order = 7)]
        public string WT_Active_YN { get; set; }
    }
}
