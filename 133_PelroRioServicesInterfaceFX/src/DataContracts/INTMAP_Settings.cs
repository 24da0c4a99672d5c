/*
 * Bundles one product, entity, event and template mapping with what is needed to produce and
 * deliver its output: ids, codes and names, file paths and extensions, flags, condition settings,
 * a tag list and one nested settings object per delivery channel. No member sets an Order, so
 * members are written alphabetically, and each nested settings object is serialized as its own
 * contract in its own namespace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/INTMAP_Settings")]
    public class INTMAP_Settings
    {
        /// <summary>
        /// Int32 ids deserialize to 0 when absent, and the code and name strings beside each id are
        /// not checked against it.
        /// </summary>
        [DataMember]
        public Int32 FTDP_Id { get; set; }

        [DataMember]
        public Int32 Product_Id { get; set; }

        [DataMember]
        public String Product_Code { get; set; }

        [DataMember]
        public String Product_Name { get; set; }

        [DataMember]
        public Int32 Entity_Id { get; set; }

        [DataMember]
        public String Entity_Code { get; set; }

        [DataMember]
        public String Entity_Name { get; set; }

        [DataMember]
        public Int32 Event_Id { get; set; }

        [DataMember]
        public String Event_Code { get; set; }

        [DataMember]
        public String Event_Name { get; set; }

        [DataMember]
        public Int32 Template_Id { get; set; }

        [DataMember]
        public String Template_Code { get; set; }

        [DataMember]
        public String Template_Name { get; set; }

        [DataMember]
        public String Product_Event_Description { get; set; }

        [DataMember]
        public String Export_Trade_Id { get; set; }

        [DataMember]
        public String Export_Channel_Id { get; set; }

        [DataMember]
        public String Interface_MessageType { get; set; }

        /// <summary>
        /// The channel settings are reference members; nothing here requires any of them to be set,
        /// so each can be null after deserialization, and this class does not choose which channel
        /// applies.
        /// </summary>
        [DataMember]
        public PelroRio_HTTPPOST_Settings PelroRio_HTTPPOST_Settings { get; set; }

        [DataMember]
        public PelroRio_Email_Settings PelroRio_Email_Settings { get; set; }

        [DataMember]
        public PelroRio_FTP_Settings PelroRio_FTP_Settings { get; set; }

        [DataMember]
        public PelroRio_HardDrive_Settings PelroRio_HardDrive_Settings { get; set; }

        [DataMember]
        public PelroRio_MQSeries_Settings PelroRio_MQSeries_Settings { get; set; }

        [DataMember]
        public PelroRio_BrarariaAPI_Settings PelroRio_BrarariaAPI_Settings { get; set; }

        [DataMember]
        public PelroRio_SonicMQ_Settings PelroRio_SonicMQ_Settings { get; set; }

        /// <summary>
        /// IsValid is a plain settable flag: nothing in this class derives it from the other
        /// members, so it reflects only what the sender set.
        /// </summary>
        [DataMember]
        public Boolean IsValid { get; set; }

        [DataMember]
        public String File_Sent_By { get; set; }

        [DataMember]
        public String File_Sent_To { get; set; }

        [DataMember]
        public String Source_File_Extension { get; set; }

        [DataMember]
        public String Output_File_Extension { get; set; }

        [DataMember]
        public String Local_Folder_Name { get; set; }

        [DataMember]
        public String Local_File_Name { get; set; }

        [DataMember]
        public String Source_File_Path { get; set; }

        [DataMember]
        public String Output_Directory_Path { get; set; }

        [DataMember]
        public String Archive_Path { get; set; }

        [DataMember]
        public String Log_File_Path { get; set; }

        /// <summary>
        /// The _YN members are strings rather than bools, and this type does not limit them to two
        /// values.
        /// </summary>
        [DataMember]
        public String Heart_Beat_App_YN { get; set; }

        [DataMember]
        public String Heart_Beat_Source_File_Path { get; set; }

        [DataMember]
        public String GUI_YN { get; set; }

        [DataMember]
        public String Debug_Flag_YN { get; set; }

        [DataMember]
        public String Active_YN { get; set; }

        /// <summary>
        /// Condition_YN, Condition_Type and Condition_Value are three separate strings with no link
        /// enforced between them here.
        /// </summary>
        [DataMember]
        public String Condition_YN { get; set; }

        [DataMember]
        public String Condition_Type { get; set; }

        [DataMember]
        public String Condition_Value { get; set; }

        [DataMember]
        public String Auto_Export_YN { get; set; }

        [DataMember]
        public String File_Generation_Method { get; set; }

        /// <summary>
        /// The tag list can be null or empty after deserialization; each entry carries one tag with
        /// its type, value and formatting.
        /// </summary>
        [DataMember]
        public List<Tags_Info> Tags_Info { get; set; }

        /// <summary>
        /// The source file content travels inline as text, so the serialized message grows with the
        /// size of that file.
        /// </summary>
        [DataMember]
        public String sourceFileContent { get; set; }
    }
}
