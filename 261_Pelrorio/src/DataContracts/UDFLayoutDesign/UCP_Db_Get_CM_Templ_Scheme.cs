/*
 * Holds one UBB_ building-block row: block template and scheme ids, child count, rule level,
 * action class, recipe type, parent, flags, workflow settings and modes. The template id, scheme
 * id and child count are long? so each can be null, while UBB_ID is a string. This is the reverse
 * of UCP_Building_Blocks_Insert_Update_Data, where UBB_ID is long? and the template id and count
 * are strings, so copying between the two types needs conversion.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UCP_Db_Get_CM_Templ_Scheme
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? UBB_BB_Template_Id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? UBB_Scheme_Id
        {
            get;
            set;
        }
        /// <summary>
        /// The count is numeric and nullable here, while the insert type keeps it as a string; null
        /// and 0 are distinct values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? UBB_Child_Template_Count
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Rule_Level
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Action_Class
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Recipe_Type
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_UDF_Parent
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Active_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_ManualMode_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Misc1
        {
            get;
            set;
        }
        /// <summary>
        /// This id is a string, so code copying it into the insert type's long? UBB_ID must parse
        /// it first.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_ROH_Mode
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_DealSavingMode
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Workflow
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_WFLButton
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_UCPMode
        {
            get;
            set;
        }

        /// <summary>
        /// Empty; DataContractSerializer skips constructors when deserializing, so defaults set
        /// here would not reach received objects.
        /// </summary>
        public UCP_Db_Get_CM_Templ_Scheme()
        {
        }
    }
}
