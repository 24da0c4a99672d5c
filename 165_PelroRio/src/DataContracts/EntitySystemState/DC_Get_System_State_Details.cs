/*
 * Describes the system state of one entity: its name and id, trading start and end times, current
 * and previous values, an action prompt, and the time and author of the last update. Every member
 * sets Name, IsRequired and Order, so element names, their presence and their sequence are all
 * fixed explicitly.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Order runs from 0 to 8 in declaration order, so members are written as declared rather than
    /// alphabetically. A new member needs an Order value that places it where readers expect it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_Get_System_State_Details : object
    {
        
        private string Entity_NameField;
        
        private string Entity_IdField;
        
        private System.DateTime ETM_Trading_StartTimeField;
        
        private System.DateTime ETM_Trading_EndTimeField;
        
        private string Current_ValueField;
        
        private string Prev_ValueField;
        
        private string Action_PromptField;
        
        private System.DateTime Updated_AtField;
        
        private string Updated_ByField;
        
        /// <summary>
        /// Setting Name equal to the property name lets the C# property be renamed later without
        /// changing the element name.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Entity_Name", IsRequired=true, Order=0)]
        public string Entity_Name
        {
            get
            {
                return this.Entity_NameField;
            }
            set
            {
                this.Entity_NameField = value;
            }
        }
        
        /// <summary>
        /// IsRequired=true makes deserialization fail with a SerializationException when this
        /// element is absent, instead of leaving the member null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Entity_Id", IsRequired=true, Order=1)]
        public string Entity_Id
        {
            get
            {
                return this.Entity_IdField;
            }
            set
            {
                this.Entity_IdField = value;
            }
        }
        
        /// <summary>
        /// Both trading times must be present, but their values are never compared, so a start time
        /// later than ETM_Trading_EndTime is accepted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="ETM_Trading_StartTime", IsRequired=true, Order=2)]
        public System.DateTime ETM_Trading_StartTime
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ETM_Trading_EndTime", IsRequired=true, Order=3)]
        public System.DateTime ETM_Trading_EndTime
        {
            get
            {
                return this.ETM_Trading_EndTimeField;
            }
            set
            {
                this.ETM_Trading_EndTimeField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Current_Value", IsRequired=true, Order=4)]
        public string Current_Value
        {
            get
            {
                return this.Current_ValueField;
            }
            set
            {
                this.Current_ValueField = value;
            }
        }
        
        /// <summary>
        /// Prev_Value is required just like Current_Value. Even a state with no earlier value must
        /// send the element, although it may be empty or nil.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Prev_Value", IsRequired=true, Order=5)]
        public string Prev_Value
        {
            get
            {
                return this.Prev_ValueField;
            }
            set
            {
                this.Prev_ValueField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Action_Prompt", IsRequired=true, Order=6)]
        public string Action_Prompt
        {
            get
            {
                return this.Action_PromptField;
            }
            set
            {
                this.Action_PromptField = value;
            }
        }
        
        /// <summary>
        /// Updated_At is required too, so a payload cannot fall back on DateTime.MinValue by
        /// leaving it out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Name="Updated_At", IsRequired=true, Order=7)]
        public System.DateTime Updated_At
        {
            get
            {
                return this.Updated_AtField;
            }
            set
            {
                this.Updated_AtField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="Updated_By", IsRequired=true, Order=8)]
        public string Updated_By
        {
            get
            {
                return this.Updated_ByField;
            }
            set
            {
                this.Updated_ByField = value;
            }
        }
    }
}
