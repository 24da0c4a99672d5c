/*
 * Carries trading time settings for one entity: a long id plus four time or date values, all held
 * as strings.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No member sets Order, so the wire order is Biz_Date_Rollover_Local_Time, ETM_EntityID,
    /// ETM_OffSet_TimeHr, ETM_Trading_StartTime, Next_Local_Rollover_Date.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_Get_Trading_Time : object
    {
        
        /// <summary>
        /// ETM_EntityID is a long, so a missing element reads as 0 and non-numeric text fails
        /// deserialization.
        /// </summary>
        private long ETM_EntityIDField;
        
        /// <summary>
        /// The offset and the three time and date values are strings and are not parsed here, so a
        /// value such as "+7" or "07:00" is kept exactly as sent.
        /// </summary>
        private string ETM_OffSet_TimeHrField;
        
        private string ETM_Trading_StartTimeField;
        
        private string Biz_Date_Rollover_Local_TimeField;
        
        private string Next_Local_Rollover_DateField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ETM_EntityID
        {
            get
            {
                return this.ETM_EntityIDField;
            }
            set
            {
                this.ETM_EntityIDField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ETM_OffSet_TimeHr
        {
            get
            {
                return this.ETM_OffSet_TimeHrField;
            }
            set
            {
                this.ETM_OffSet_TimeHrField = value;
            }
        }
        
        /// <summary>
        /// ETM_Trading_StartTime is a string in this contract but a required DateTime in
        /// DC_Get_System_State_Details, so the same value cannot pass between the two without a
        /// conversion.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ETM_Trading_StartTime
        {
            get
            {
                return this.ETM_Trading_StartTimeField;
            }
            set
            {
                this.ETM_Trading_StartTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Biz_Date_Rollover_Local_Time
        {
            get
            {
                return this.Biz_Date_Rollover_Local_TimeField;
            }
            set
            {
                this.Biz_Date_Rollover_Local_TimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Next_Local_Rollover_Date
        {
            get
            {
                return this.Next_Local_Rollover_DateField;
            }
            set
            {
                this.Next_Local_Rollover_DateField = value;
            }
        }
    }
}
