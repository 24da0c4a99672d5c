/*
 * Data contract for one helpdesk issue, sent between the troubleshoot service and its callers.
 * DB_Troubleshoot reads its fields to build the parameters of the insert/update procedure.
 */
using System;
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Com;




namespace PelroRio.Services.Troubleshoot.DataContract
{
    [DataContract]
    public class DC_UCP_TroubleshootHelpdesk
    {
        #region Properties

        /// <summary>
        /// Being an int, an unset id is sent as 0 to UCP_InsertUpdateTroubleshootRecords.
        /// </summary>
        [DataMember]
        public int Issue_ID { get; set; } 

        [DataMember]
        public string Issue { get; set; } 

        [DataMember]
        public string Label { get; set; } 

        [DataMember]
        public string Type { get; set; } 

        /// <summary>
        /// A null Solution1 is what DB_Troubleshoot_UnsolvedIssues counts as unsolved. The other
        /// nine solution slots play no part in that count.
        /// </summary>
        [DataMember]
        public string Solution1 { get; set; } 
        
        [DataMember]
        public string Solution2 { get; set; } 

        [DataMember]
        public string Solution3 { get; set; } 

        [DataMember]
        public string Solution4 { get; set; } 

        [DataMember]
        public string Solution5 { get; set; } 

        [DataMember]
        public string Solution6 { get; set; } 
        
        [DataMember]
        public string Solution7 { get; set; } 

        [DataMember]
        public string Solution8 { get; set; } 

        [DataMember]
        public string Solution9 { get; set; } 

        [DataMember]
        public string Solution10 { get; set; } 

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Held as a string, not a DateTime, so no date parsing or format check takes place here.
        /// </summary>
        [DataMember]
        public string Created_at { get; set; } 

        #endregion
    }
}
