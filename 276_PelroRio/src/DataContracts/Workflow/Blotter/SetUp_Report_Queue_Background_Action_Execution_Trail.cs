/*
 * Carries one execution trail entry for a queue background action as a data contract. Every member
 * sets an explicit Name and Order, so the serializer writes elements in the numbered order from 1
 * to 10 instead of alphabetically, and renaming a property leaves its wire name unchanged.
 */
namespace PelroRio.DataContracts.Workflow.Blotter
{
    /// <summary>
    /// This Get the log trial...
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SetUp_Report_Queue_Background_Action_Execution_Trail
    {
        [System.Runtime.Serialization.DataMemberAttribute(Name = "AET_ID", Order = 1)]
        public long AET_ID { get; set; }                               

        [System.Runtime.Serialization.DataMemberAttribute(Name = "TI_Name", Order = 2)]
        public string TI_Name { get; set; }                            

        [System.Runtime.Serialization.DataMemberAttribute(Name = "QM_Name", Order = 3)]
        public string QM_Name { get; set; }                            

        [System.Runtime.Serialization.DataMemberAttribute(Name = "WB_Caption", Order = 4)]
        public string WB_Caption { get; set; }                         

        /// <summary>
        /// A DateTime, so the element must hold a valid date; a missing element leaves
        /// DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "AET_Executed_At", Order = 5)]
        public System.DateTime AET_Executed_At { get; set; }           

        [System.Runtime.Serialization.DataMemberAttribute(Name = "AET_Executed_By", Order = 6)]
        public string AET_Executed_By { get; set; }                    

        /// <summary>
        /// The wire name spells successful in lower case while the property uses upper case; the
        /// serializer matches element names case-sensitively, so both sides must use the lower-case
        /// form.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "AET_successful_YN", Order = 7)]
        public string AET_Successful_YN { get; set; }                  

        [System.Runtime.Serialization.DataMemberAttribute(Name = "AET_Entry_At", Order = 8)]
        public System.DateTime AET_Entry_At { get; set; }              

        [System.Runtime.Serialization.DataMemberAttribute(Name = "TI_ID", Order = 9)]
        public long TI_ID { get; set; }                                

        [System.Runtime.Serialization.DataMemberAttribute(Name = "Ref_No", Order = 10)]
        public string Ref_No { get; set; }                            

    }
}
