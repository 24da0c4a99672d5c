/*
 * Carries one cron scheduler row as a DataContractSerializer contract; its attributes fix the wire
 * order, the three members without an Order first and then Order 3 to 19 ascending, so reordering
 * or renumbering members changes the shape that existing clients read.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    // Written after the wire form of this contract that 209's client of the setup workflow service holds
    // (209_PelroRioServicesRestAPISetupWork/src/SetupWorkflowService/CronSchedulerDetail.cs).
    [DataContract]
    public class CronSchedulerDetail
    {
        /// <summary>
        /// Members with no Order are written before all ordered ones, alphabetically by ordinal
        /// comparison: CS_ID, CS_Target_STP_code, CS_Workflow_ID.
        /// </summary>
        [DataMember]
        public long CS_ID { get; set; }
        [DataMember]
        public string CS_Target_STP_code { get; set; }
        [DataMember]
        public long CS_Workflow_ID { get; set; }
        /// <summary>
        /// Order 3 puts this member directly after the three unordered ones; the numbers then rise
        /// by one up to CS_DealLevelUpdateProc at 19.
        /// </summary>
        [DataMember(Order=3)]
        public long CS_FromQueueID { get; set; }
        [DataMember(Order=4)]
        public string CS_StartTime { get; set; }
        [DataMember(Order=5)]
        public string CS_RepeatTime { get; set; }
        [DataMember(Order=6)]
        public string CS_EndTime { get; set; }
        [DataMember(Order=7)]
        public string CS_FloodGateEffect_YN { get; set; }
        [DataMember(Order=8)]
        public string CS_PostEOD_YN { get; set; }
        [DataMember(Order=9)]
        public string CS_Weekend_YN { get; set; }
        [DataMember(Order=10)]
        public string CS_LocalHoliday_YN { get; set; }
        [DataMember(Order=11)]
        public long CS_ToQueueID { get; set; }
        [DataMember(Order=12)]
        public string CS_UpUntill { get; set; }
        [DataMember(Order=13)]
        public string CS_Created_By { get; set; }
        [DataMember(Order=14)]
        public string CS_Created_At { get; set; }
        [DataMember(Order=15)]
        public string CS_Updated_By { get; set; }
        [DataMember(Order=16)]
        public string CS_Updated_At { get; set; }
        [DataMember(Order=17)]
        public string CS_SPName { get; set; }
        [DataMember(Order=18)]
        public long CS_ExceptionID { get; set; }
        [DataMember(Order=19)]
        public string CS_DealLevelUpdateProc { get; set; }
    }
}
