/*
 * Data contract for one building-block record: template ids, a UDF pointer, mode and type strings,
 * creation info, misc slots and field names. Each property is a DataMember without Order, so the
 * wire order is alphabetical by property name, and each element name equals its property name;
 * renaming a property changes the contract that other endpoints must match.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class UCP_Building_Blocks_Get_Data
    {

        [DataMember]

        public long UBB_ID { get; set; }

        [DataMember]

        public long UBB_Parent_Template_Id { get; set; }
        /// <summary>
        /// UBB_ID, both template ids, UBB_Scheme_Id and UBB_Child_Template_Count are longs that
        /// stay 0 when absent from incoming data, so a 0 cannot be told apart from a missing value.
        /// </summary>
        [DataMember]
        public long UBB_BB_Template_Id { get; set; }

        [DataMember]

        public string UBB_UDF_Pointer { get; set; }


        /// <summary>
        /// Flag-named members such as UBB_Active_YN are plain strings; the contract accepts any
        /// text, including null.
        /// </summary>
        [DataMember]
        public string UBB_Active_YN { get; set; }
        [DataMember]
        public string UBB_ManualMode_YN { get; set; }
        [DataMember]

        public string UBB_Created_By { get; set; }


        /// <summary>
        /// UBB_Created_At is a string rather than a DateTime, so serialization neither parses nor
        /// checks a date format.
        /// </summary>
        [DataMember]


        public string UBB_Created_At { get; set; }
        [DataMember]

        public string UBB_Misc1 { get; set; }
        [DataMember]

        public string UBB_Misc2 { get; set; }
        [DataMember]

        public string UBB_Misc3 { get; set; }

        [DataMember]

        public string UBB_Misc4 { get; set; }
        [DataMember]

        public long UBB_Scheme_Id { get; set; }
        [DataMember]

        public string UBB_Mode { get; set; }
        [DataMember]

        public string UBB_UDF_Parent { get; set; }
        [DataMember]

        public string UBB_Type { get; set; }
        [DataMember]

        public long UBB_Child_Template_Count { get; set; }
        [DataMember]

        public string UBB_Action_Class { get; set; }
        [DataMember]

        public string UBB_Field_Type { get; set; }
        [DataMember]

        public string UBB_ROH_Mode { get; set; }
        [DataMember]

        public string UBB_Rule_Level { get; set; }
        [DataMember]

        public string UBB_Recipe_Type { get; set; }
        [DataMember]

        public string UBB_Aggr_Unit { get; set; }
        [DataMember]

        public string Field_Display_Name { get; set; }
        [DataMember]

        public string Field_Name { get; set; }
        [DataMember]

        public string UBB_ReadOnly_YN { get; set; }
        [DataMember]

        public string UBB_UniqueKey_YN { get; set; }
        [DataMember]
        public string UBB_DealSavingMode { get; set; }
        [DataMember]
        public string UBB_Workflow { get; set; }
        [DataMember]
        public string UBB_WFLButton { get; set; }
        [DataMember]
        public string UBB_UCPMode { get; set; }

    }
}
