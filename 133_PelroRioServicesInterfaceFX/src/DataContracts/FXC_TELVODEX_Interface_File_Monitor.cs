/*
 * Describes one generated interface file for a deal leg: which deal, template, event, entity and
 * product produced it, where it was written, who sent and exported it, its status and rejection
 * details, acknowledgement data, flag fields and sales margin figures. Members carry explicit
 * Order values, so the serializer emits them in that numeric sequence instead of alphabetically,
 * and renumbering any of them changes the serialized layout.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/FXC_TELVODEX_Interface_File_Monitor")]    
    public class FXC_TELVODEX_Interface_File_Monitor
    {
        /// <summary>
        /// Ids are non-nullable int, so a missing element deserializes to 0 and cannot be told
        /// apart from an id of zero.
        /// </summary>
        [DataMember(Order = 0)]
        public int FIM_ID { get; set; }
        [DataMember(Order = 1)]
        public int FIM_Deal_No { get; set; }
        /// <summary>
        /// The leg deal number is a string while FIM_Deal_No is an int, so leg values are not
        /// limited to numbers.
        /// </summary>
        [DataMember(Order = 2)]
        public string FIM_Leg_Deal_No { get; set; }
        [DataMember(Order = 3)]
        public string FIM_Deal_Book_ID { get; set; }
        [DataMember(Order = 4)]
        public string FIM_File_Type { get; set; }
        [DataMember(Order = 5)]
        public int FIM_Template_ID { get; set; }
        [DataMember(Order = 6)]
        public int FIM_Event_ID { get; set; }
        [DataMember(Order = 7)]
        public int FIM_Entity_ID { get; set; }
        [DataMember(Order = 8)]
        public int FIM_Product_ID { get; set; }
        [DataMember(Order = 9)]
        public string FIM_OutputFile_Path { get; set; }
        [DataMember(Order = 10)]
        public string FIM_File_Creation_Mode { get; set; }
        [DataMember(Order = 11)]
        public string FIM_File_Sent_By { get; set; }
        [DataMember(Order = 12)]
        public string FIM_File_Sent_To { get; set; }
        /// <summary>
        /// DateTime is non-nullable, so a timestamp for an event that never happened shows up as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Order = 13)]
        public DateTime FIM_Created_At { get; set; }
        [DataMember(Order = 14)]
        public string FIM_Created_By { get; set; }
        [DataMember(Order = 15)]
        public DateTime FIM_File_Exported_At { get; set; }
        [DataMember(Order = 16)]
        public string FIM_File_Exported_By { get; set; }
        /// <summary>
        /// The export failure marker is a string, not a bool, so this class enforces no set of
        /// allowed values for it.
        /// </summary>
        [DataMember(Order = 17)]
        public string FIM_File_Exported_Failed { get; set; }
        [DataMember(Order = 18)]
        public string FIM_Status { get; set; }
        [DataMember(Order = 19)]
        public string FIM_Rejection_Code { get; set; }
        [DataMember(Order = 20)]
        public string FIM_Rejection_Reason { get; set; }
        /// <summary>
        /// The FML_ members sit in the same ordered sequence as the FIM_ ones; the prefix affects
        /// only the element name.
        /// </summary>
        [DataMember(Order = 21)]
        public DateTime FML_Import_Ack_At { get; set; }
        [DataMember(Order = 22)]
        public string FML_Import_Ack_By { get; set; }
        [DataMember(Order = 23)]
        public string FML_Import_Status { get; set; }
        [DataMember(Order = 24)]
        public string FIM_IP_Address { get; set; }
        /// <summary>
        /// The _YN members are strings rather than bools, so nothing here restricts them to two
        /// values.
        /// </summary>
        [DataMember(Order = 25)]
        public string FIM_Active_YN { get; set; }
        [DataMember(Order = 26)]
        public string FIM_Misc1 { get; set; }
        [DataMember(Order = 27)]
        public string FIM_Misc2 { get; set; }
        [DataMember(Order = 28)]
        public string FIM_Misc3 { get; set; }
        [DataMember(Order = 29)]
        public string FIM_Misc4 { get; set; }
        [DataMember(Order = 30)]
        public string FIM_Misc5 { get; set; }
        [DataMember(Order = 31)]
        public string FIM_Backup_File_Path { get; set; }
        [DataMember(Order = 32)]
        public string FIM_Never_Send_FlagYN { get; set; }
        /// <summary>
        /// This member and the next both use Order 33; the serializer breaks such ties
        /// alphabetically, so FIM_Never_Send_Flag_Updated_At is written before
        /// FIM_Never_Send_Flag_Updated_By even though it is declared after it.
        /// </summary>
        [DataMember(Order = 33)]
        public string FIM_Never_Send_Flag_Updated_By { get; set; }
        [DataMember(Order = 33)]
        public DateTime FIM_Never_Send_Flag_Updated_At { get; set; }
        [DataMember(Order = 34)]
        public string FIM_Never_Created_FlagYN { get; set; }
        [DataMember(Order = 35)]
        public string FIM_Never_Created_Flag_Updated_By { get; set; }
        [DataMember(Order = 36)]
        public DateTime FIM_Never_Created_Flag_Updated_At { get; set; }
        [DataMember(Order = 37)]
        public string FIM_Trade_Export_Message { get; set; }
        [DataMember(Order = 38)]
        public string FML_Trade_Export_Message { get; set; }
        [DataMember(Order = 39)]
        public string FIM_PreConfo_Status { get; set; }
        [DataMember(Order = 40)]
        public DateTime FIM_PreConfo_Received_At { get; set; }
        [DataMember(Order = 41)]
        public string FIM_PreConfo_Received_By { get; set; }
        [DataMember(Order = 42)]
        public string FIM_BTBDeal_Status { get; set; }
        [DataMember(Order = 43)]
        public DateTime FIM_BTBDeal_Received_At { get; set; }
        [DataMember(Order = 44)]
        public string FIM_BTBDeal_Received_By { get; set; }
        [DataMember(Order = 45)]
        public string FIM_SendMailOnDelayedResponse { get; set; }
        [DataMember(Order = 46)]
        public string FIM_SalesMarginCcy { get; set; }
        /// <summary>
        /// Amounts use decimal, which keeps exact base-10 values through serialization; absent
        /// values deserialize to 0.
        /// </summary>
        [DataMember(Order = 47)]
        public decimal FIM_SalesMarginAmount { get; set; }
        [DataMember(Order = 48)]
        public decimal FIM_SalesPoints { get; set; }

    }
}
