/*
 * Returns two strings, a current value and an action prompt, as one serializable object with no
 * logic.
 */
namespace PelroRio.DataContracts.EntitySystemState
{
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Action_Prompt is written before Current_Value, because members without Order are sorted by
    /// ordinal name rather than by declaration.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_EntitySystemStatus : object
    {
        
        private string Current_ValueField;
        
        private string Action_PromptField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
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
    }
}
