/*
 * Data contract describing one function definition: name, description, prototype and output form,
 * type, target field and its datatype, CSV inputs and outputs, five output slots, execution and
 * event settings, tab placement, a sample request and response, and audit strings. Members have no
 * Order, so DataContractSerializer emits them alphabetically by name. Because IsRequired is left
 * false, a member absent from incoming data keeps its default, which is null for strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [DataContract]
    public class ucp_Function_Definition_data
    {

        [DataMember]

        public String UFD_Function_Name { get; set; }

        [DataMember]

        public String UFD_Function_Description { get; set; }

        [DataMember]
        public String UFD_Function_Output_Form { get; set; }
        [DataMember]
        public String UFD_Function_Prototype { get; set; }
        [DataMember]

        public String UFD_Function_Type { get; set; }


        [DataMember]

        public String UFD_Mode { get; set; }

        [DataMember]

        public String UFD_Cascade_YN { get; set; }



        [DataMember]
        public String UFD_Target_Field_Datatype { get; set; }
        [DataMember]
        public String UFD_Active_YN { get; set; }

        /// <summary>
        /// UFD_ID is a nullable long, so the id can be sent as null instead of being forced to 0.
        /// </summary>
        [DataMember]

        public Nullable<long> UFD_ID { get; set; }

        [DataMember]
        public String UFD_DB_Name { get; set; }

        [DataMember]

        public String UFD_Class_Name { get; set; }
        [DataMember]

        public String UFD_Event { get; set; }

        [DataMember]
        public String UFD_Tab_Type { get; set; }

        [DataMember]

        public String UFD_Tab_Name { get; set; }

        [DataMember]

        public String UFD_Execution { get; set; }

        [DataMember]

        public String UFD_Target_Field { get; set; }

        /// <summary>
        /// UFD_CSV_Input, UFD_CSV_Output, UFD_Reference_Object_CSV and UFD_Mandatory_CSV hold CSV
        /// text as single strings; this class neither splits nor validates them.
        /// </summary>
        [DataMember]

        public String UFD_CSV_Input { get; set; }

        [DataMember]

        public string UFD_Reference_Object_CSV { get; set; }

        [DataMember]

        public String UFD_Output_1 { get; set; }



        [DataMember]

        public String UFD_Output_2 { get; set; }


        [DataMember]

        public String UFD_Output_3 { get; set; }
        [DataMember]

        public String UFD_Output_4 { get; set; }

        [DataMember]

        public String UFD_Output_5 { get; set; }

        /// <summary>
        /// The misc members are UFD_Misc1, UFD_Misc2 and UFD_Misc4 only.
        /// </summary>
        [DataMember]

        public string UFD_Misc1 { get; set; }
        [DataMember]

        public string UFD_Misc2 { get; set; }

        [DataMember]

        public string UFD_Misc4 { get; set; }

        [DataMember]

        public String Restrict_WFL_Button { get; set; }

        [DataMember]
        public String UFD_cacheYN { get; set; }
        [DataMember]
        public String UFD_Reference_Pointer { get; set; }
        [DataMember]
        public String Circular_UDF_Field { get; set; }

        [DataMember]
        public String UFD_CSV_Output { get; set; }

        /// <summary>
        /// The created and updated timestamps are strings, not DateTime values, so no date
        /// conversion happens during serialization.
        /// </summary>
        [DataMember]
        public string UFD_Created_At { get; set; }

        [DataMember]
        public string UFD_Created_By { get; set; }
        [DataMember]
        public string UFD_Updated_At { get; set; }
        [DataMember]
        public string UFD_Updated_By { get; set; }
        /// <summary>
        /// UFD_SampleRequest and UFD_SampleResponse are free-text strings, and the contract sets no
        /// length limit on them.
        /// </summary>
        [DataMember]
        public string UFD_SampleRequest { get; set; }
        [DataMember]
        public string UFD_SampleResponse { get; set; }
        [DataMember]
        public string UFD_OverrideEditRightsYN { get; set; }

        [DataMember]
        public string UFD_Mandatory_CSV { get; set; }
        [DataMember]
        public string UFD_ScheduleCode { get; set; }
        [DataMember]
        public string UFD_PageCycle { get; set; }

    }
}
