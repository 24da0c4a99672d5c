/*
 * Holds the values of one UBB_ record: parent, scheme and block template ids, the UDF pointer and
 * parent, type, rule level, action class, field type, recipe type, modes, flags, workflow
 * settings, creator and spare Misc slots. The two leading ids are long and default to 0 when
 * unset, while UBB_ID is long? and can be null; most other values, counts included, travel as
 * strings. No DataContract attribute is applied, so the serializer treats the type as plain and
 * picks its public read/write properties rather than going by the DataMember markers.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    public class UCP_Building_Blocks_Insert_Update_Data
    {
        /// <summary>
        /// The type is long, not long?, so an unset parent template id is sent as 0 rather than
        /// omitted or null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UBB_Parent_Template_Id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UBB_Scheme_Id
        {
            get;
            set;
        }
        /// <summary>
        /// Unlike the two ids above, the block template id is a string here, while
        /// UCP_Db_Get_CM_Templ_Scheme carries the same name as long?; moving a value between them
        /// needs a parse.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_BB_Template_Id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_UDF_Pointer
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
        public string UBB_Mode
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
        public string UBB_Type
        {
            get;
            set;
        }
        /// <summary>
        /// The count is carried as text; nothing here checks that it is a number.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Child_Template_Count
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
        public string UBB_Field_Type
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
        public string UBB_Recipe_Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Aggr_Unit
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable, so a missing id can be told apart from an id of 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long? UBB_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Created_By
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
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_Misc4
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_ReadOnly_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UBB_UniqueKey_YN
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
        /// Empty; a DataContractSerializer does not run constructors when it builds objects during
        /// deserialization, so setup placed here would not apply to received instances.
        /// </summary>
        public UCP_Building_Blocks_Insert_Update_Data()
        {
        }



    }
}
