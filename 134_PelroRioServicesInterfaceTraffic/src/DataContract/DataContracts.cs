/*
 * Defines the WCF data contracts that the traffic monitor service exchanges. There are small
 * lookup records for templates, entities and products, and wide row records for the EQO,
 * instrument, MIFID and EQD monitor grids. Every type is a plain property bag with no logic.
 * DataContractSerializer writes each [DataMember] property as an element named exactly like the
 * property, so the C# names, including their case and spelling, are the wire contract. Members
 * without an Order are written first, alphabetically; ordered members follow by ascending Order,
 * with ties broken alphabetically. Almost every value, dates and flags included, travels as a
 * string.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceTrafficMonitor.DataContract
{
    /// <summary>
    /// DataContract for returning the TemplateDetails
    /// </summary>
    [DataContract]
    public class TemplateDetails
    {
        /// <summary>
        /// - Template Id of the Template.
        /// </summary>
        [DataMember]
        public string TELVODEX_Template_Id { get; set; }

        /// <summary>
        /// - Template Name of the Template.
        /// </summary>
        [DataMember]
        public string TELVODEX_Template_Name { get; set; }

        /// <summary>
        /// - Template Code of the Template
        /// </summary>
        [DataMember]
        public string TELVODEX_Template_Code { get; set; }
    }

    /// <summary>
    /// Entity lookup row. With no Order set, the serializer emits its members by ordinal
    /// alphabetical comparison, whatever the declaration order: entity_code, then entity_id, then
    /// entity_name.
    /// </summary>
    [DataContract]
    public class EntityDetails
    {              
        /// <summary>
        /// No IsRequired is set, so an incoming message that lacks this element still deserializes,
        /// leaving the property null instead of failing.
        /// </summary>
        [DataMember]
        public string entity_id { get; set; }

        [DataMember]
        public string entity_name { get; set; }

        [DataMember]
        public string entity_code { get; set; }
    }

    /// <summary>
    /// Product lookup row whose properties carry the Template_ prefix, so the wire elements are
    /// Template_Code, Template_Id and Template_Name, written in that alphabetical order because no
    /// Order is given.
    /// </summary>
    [DataContract]
    public class ProductDetails
    {
        /// <summary>
        /// - Product Id of the Product.
        /// </summary>
        [DataMember]
        public string Template_Id { get; set; }

        /// <summary>
        /// - Product Code of the Product.
        /// </summary>
        [DataMember]
        public string Template_Code { get; set; }

        /// <summary>
        /// - Product Name of the Product
        /// </summary>
        [DataMember]
        public string Template_Name { get; set; }
    }

    /// <summary>
    /// Two-field product record; without Order values it serializes as Product_Id and then
    /// Product_Name.
    /// </summary>
    [DataContract]
    public class FXProductDetails
    {
        /// <summary>
        /// - Product Id of the Product.
        /// </summary>
        [DataMember]
        public string Product_Id { get; set; }

        /// <summary>
        /// - Product Name of the Product
        /// </summary>
        [DataMember]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// Row record for the EQO traffic monitor; the Order values fix the element sequence, so
    /// reordering the declarations alone changes nothing on the wire.
    /// </summary>
    [DataContract]
    public class EQO_Traffic_Monitor
    {
        /// <summary>
        /// FIM_ID is written first. No DataMember Name overrides the property name, so renaming any
        /// property here renames its XML element.
        /// </summary>
        [DataMember(Order = 1)]
        public string FIM_ID { get; set; }
        [DataMember(Order = 2)]
        public string FIM_Deal_No { get; set; }
        [DataMember(Order = 3)]
        public string FIM_Leg_Deal_No { get; set; }
        [DataMember(Order = 4)]
        public string FIM_File_Type { get; set; }
        [DataMember(Order = 5)]
        public string TELVODEX_Template_Code { get; set; }
        [DataMember(Order = 6)]
        public string entity_name { get; set; }
        [DataMember(Order = 7)]
        public string Product_Name { get; set; }
        /// <summary>
        /// Order 8 is never used, which is harmless: the serializer only compares Order values with
        /// each other, so this member simply follows Product_Name.
        /// </summary>
        [DataMember(Order = 9)]
        public string FIM_File_Creation_Mode { get; set; }
        [DataMember(Order = 10)]
        public string FIM_File_Sent_By { get; set; }
        [DataMember(Order = 11)]
        public string FIM_File_Sent_To { get; set; }
        /// <summary>
        /// Timestamps are strings, so their format is whatever the producer writes. A null value is
        /// still emitted, as a nil element, because EmitDefaultValue keeps its default of true.
        /// </summary>
        [DataMember(Order = 12)]
        public string FIM_Created_At { get; set; }
        [DataMember(Order = 13)]
        public string FIM_Created_By { get; set; }
        [DataMember(Order = 14)]
        public string FIM_STATUS { get; set; }
        [DataMember(Order = 15)]
        public string FIM_Active_YN { get; set; }
        [DataMember(Order = 16)]
        public string FIM_File_Exported_At { get; set; }
        [DataMember(Order = 17)]
        public string FIM_File_Exported_By { get; set; }
        [DataMember(Order = 18)]
        public string FIM_OutputFile_Path { get; set; }
        [DataMember(Order = 19)]
        public string TELVODEX_Event_Code { get; set; }
        /// <summary>
        /// Case matters: this contract writes FIM_Import_Ack_At, while
        /// EQO_Traffic_Monitor_Instrument writes FIM_IMPORT_ACK_AT, so a client reading both types
        /// must match two different element names.
        /// </summary>
        [DataMember(Order = 20)]
        public string FIM_Import_Ack_At { get; set; }
        [DataMember(Order = 21)]
        public string FIM_Import_Ack_By { get; set; }
        /// <summary>
        /// Flags such as this one and FIM_Active_YN are strings, so the serializer accepts any
        /// text; the allowed values are set by whatever code fills the row.
        /// </summary>
        [DataMember(Order = 22)]
        public string FIM_EXPORTED_FLAG { get; set; }
        [DataMember(Order = 23)]
        public string FIM_Deal_Book_ID { get; set; }
        [DataMember(Order = 24)]
        public string FIM_Rejection_Reason { get; set; }

        [DataMember(Order = 25)]
        public string FIM_Rejection_Code { get; set; }
        [DataMember(Order = 26)]
        public string FIM_RESEND_AT { get; set; }
        [DataMember(Order = 27)]
        public string FIM_Imported_Remark2 { get; set; }
        
    }

    /// <summary>
    /// Instrument-level variant of the EQO row. It has no FIM_Deal_No and moves FIM_Deal_Book_ID
    /// forward to Order 7, so its element sequence differs from EQO_Traffic_Monitor even for the
    /// fields they share.
    /// </summary>
    [DataContract]
    public class EQO_Traffic_Monitor_Instrument
    {
        [DataMember(Order = 1)]
        public string FIM_ID { get; set; }
        [DataMember(Order = 2)]
        public string FIM_Leg_Deal_No { get; set; }
        [DataMember(Order = 3)]
        public string FIM_File_Type { get; set; }
        [DataMember(Order = 4)]
        public string TELVODEX_Template_Code { get; set; }
        [DataMember(Order = 5)]
        public string entity_name { get; set; }
        [DataMember(Order = 6)]
        public string Product_Name { get; set; }
        [DataMember(Order = 7)]
        public string FIM_Deal_Book_ID { get; set; }
        [DataMember(Order = 8)]
        public string FIM_File_Creation_Mode { get; set; }
        [DataMember(Order = 9)]
        public string FIM_File_Sent_By { get; set; }
        [DataMember(Order = 10)]
        public string FIM_File_Sent_To { get; set; }
        [DataMember(Order = 11)]
        public string FIM_Created_At { get; set; }
        [DataMember(Order = 12)]
        public string FIM_Created_By { get; set; }
        [DataMember(Order = 13)]
        public string FIM_STATUS { get; set; }
        [DataMember(Order = 14)]
        public string FIM_Active_YN { get; set; }
        [DataMember(Order = 15)]
        public string FIM_File_Exported_At { get; set; }
        [DataMember(Order = 16)]
        public string FIM_File_Exported_By { get; set; }
        [DataMember(Order = 17)]
        public string FIM_OutputFile_Path { get; set; }
        [DataMember(Order = 18)]
        public string FIM_Imported_Remark2 { get; set; }
        [DataMember(Order = 19)]
        public string FIM_IMPORT_ACK_AT { get; set; }
        [DataMember(Order = 20)]
        public string FIM_IMPORT_ACK_BY { get; set; }
        [DataMember(Order = 21)]
        public string FIM_EXPORTED_FLAG { get; set; }
        [DataMember(Order = 22)]
        public string FIM_RESEND_AT { get; set; }
        [DataMember(Order = 23)]
        public string FIM_Rejection_Reason { get; set; }

        [DataMember(Order = 24)]
        public string FIM_Rejection_Code { get; set; }

    }

    /// <summary>
    /// Row record for the MIFID monitor. Several properties differ only in case, such as
    /// FIM_Active_YN and FIM_ACTIVE_YN, FIM_Deal_Book_ID and FIM_DEAL_BOOK_ID, and
    /// FIM_Exported_Flag and FIM_EXPORTED_FLAG. XML names are case-sensitive, so each pair is two
    /// separate elements that must be filled independently.
    /// </summary>
    [DataContract]
    public class EQO_Traffic_Monitor_MIFID
    {
        [DataMember(Order = 1)]
        public string FIM_ID { get; set; }
        [DataMember(Order = 2)]
        public string FIM_Deal_No { get; set; }
        [DataMember(Order = 3)]
        public string FIM_Leg_Deal_No { get; set; }
        [DataMember(Order = 4)]
        public string FIM_File_Type { get; set; }
        [DataMember(Order = 5)]
        public string TELVODEX_Template_Code { get; set; }
        [DataMember(Order = 6)]
        public string Parent_Ref { get; set; }
        [DataMember(Order = 7)]
        public string Entity_Code { get; set; }
        [DataMember(Order = 8)]
        public string FIM_Deal_Book_ID { get; set; }
        [DataMember(Order = 9)]
        public string FIM_Template_Code { get; set; }
        [DataMember(Order = 10)]
        public string FIF_Exported_At { get; set; }
        [DataMember(Order = 11)]
        public string FIM_Exported_Flag { get; set; }
        [DataMember(Order = 12)]
        public string FIF_Acknowledge_At { get; set; }
        [DataMember(Order = 13)]
        public string FIF_Acknowledge_By { get; set; }
        [DataMember(Order = 14)]
        public string Margin_IN_USD { get; set; }
        [DataMember(Order = 15)]
        public string Premium_payable { get; set; }
        [DataMember(Order = 16)]
        public string FIF_Exported_Remark2 { get; set; }
        [DataMember(Order = 17)]
        public string FIA_Rejection_Code1 { get; set; }
        [DataMember(Order = 18)]
        public string FIA_Rejection_Reason1 { get; set; }
        [DataMember(Order = 19)]
        public string FIM_Active_YN { get; set; }
        [DataMember(Order = 20)]
        public string FIM_Imported_Remark2 { get; set; }
        [DataMember(Order = 21)]
        public string FIM_File_Exported_By { get; set; }
        [DataMember(Order = 22)]
        public string FIM_IMPORT_ACK_AT { get; set; }
        [DataMember(Order = 23)]
        public string FIM_IMPORT_ACK_BY { get; set; }
        [DataMember(Order = 24)]
        public string FIM_File_Exported_At { get; set; }
        [DataMember(Order = 25)]
        public string FIM_EXPORTED_FLAG { get; set; }
        [DataMember(Order = 26)]
        public string FIM_ACTIVE_YN { get; set; }
        [DataMember(Order = 27)]
        public string FIM_Rejection_Reason { get; set; }
        [DataMember(Order = 28)]
        public string FIM_DEAL_BOOK_ID { get; set; }
        [DataMember(Order = 29)]
        public string FIM_STATUS { get; set; }
        [DataMember(Order = 30)]
        public string fwd_contract_No { get; set; }
        /// <summary>
        /// DEAL_COUNT is an int, so it is always written, and an absent element leaves it at 0;
        /// unlike a null string, it cannot signal an unknown value.
        /// </summary>
        [DataMember(Order = 31)]
        public int DEAL_COUNT { get; set; }
    }

    /// <summary>
    /// Row record for the EQD monitor, the widest contract here; the service contract's MIFID query
    /// also returns this type.
    /// </summary>
    [DataContract]
    public class EQD_Traffic_Monitor
    {
        [DataMember(Order = 1)]
        public string FIM_ID { get; set; }
        /// <summary>
        /// FIM_Deal_No and FIM_Leg_Deal_No share Order 2. The serializer breaks such ties
        /// alphabetically, so FIM_Deal_No is written before FIM_Leg_Deal_No, followed by Deal_Type
        /// at 3.
        /// </summary>
        [DataMember(Order = 2)]
        public string FIM_Deal_No { get; set; }
        [DataMember(Order = 2)]
        public string FIM_Leg_Deal_No { get; set; }
        [DataMember(Order = 3)]
        public string Deal_Type { get; set; }
        [DataMember(Order = 4)]
        public string Deal_Dir { get; set; }
        [DataMember(Order = 5)]
        public string Deal_Status { get; set; }
        [DataMember(Order = 6)]
        public string FIM_Deal_Book_ID { get; set; }
        [DataMember(Order = 7)]
        public string Product_Name { get; set; }
        [DataMember(Order = 8)]
        public string Product_Code { get; set; }

        [DataMember(Order = 9)]
        public string FTDP_Event_Description { get; set; }
        [DataMember(Order = 10)]
        public string TELVODEX_Template_Code { get; set; }
        [DataMember(Order = 11)]
        public string TELVODEX_Event_Code { get; set; }
        [DataMember(Order = 12)]
        public string Booking_Code { get; set; }
        [DataMember(Order = 13)]
        public string Trade_Status_Description { get; set; }
        [DataMember(Order = 14)]
        public string Booking_Status { get; set; }

        [DataMember(Order = 15)]
        public string FIM_File_Type { get; set; }
        [DataMember(Order = 16)]
        public string FIM_OutputFile_Path { get; set; }
        [DataMember(Order = 17)]
        public string FIM_Created_At { get; set; }
        [DataMember(Order = 18)]
        public string FIM_Created_By { get; set; }
        [DataMember(Order = 19)]
        public string FIM_File_Exported_At { get; set; }
        [DataMember(Order = 20)]
        public string FIM_File_Exported_By { get; set; }
        [DataMember(Order = 21)]
        public string FIM_File_Sent_By { get; set; }
        [DataMember(Order = 22)]
        public string FIM_File_Sent_To { get; set; }
        [DataMember(Order = 23)]
        public string FIM_EXPORTED_FLAG { get; set; }
        /// <summary>
        /// Low_Act_At shares Order 23 with FIM_EXPORTED_FLAG. Ordinal tie-breaking puts
        /// FIM_EXPORTED_FLAG first ('F' before 'L'), then Low_Act_At, then Low_Act_By at 24.
        /// </summary>
        [DataMember(Order = 23)]
        public string Low_Act_At { get; set; }
        [DataMember(Order = 24)]
        public string Low_Act_By { get; set; }
        [DataMember(Order = 25)]
        public string High_Act_At { get; set; }
        [DataMember(Order = 26)]
        public string High_Act_By { get; set; }
        [DataMember(Order = 27)]
        public string Entity_Name { get; set; }
        [DataMember(Order = 28)]
        public string Entity_Code { get; set; }
        [DataMember(Order = 29)]
        public string Rejection_Status { get; set; }
        [DataMember(Order = 30)]
        public string Rejected_At { get; set; }
        [DataMember(Order = 31)]
        public string Rejected_By { get; set; }

        [DataMember(Order = 32)]
        public string Rejection_Code { get; set; }
        [DataMember(Order = 33)]
        public string FIM_Rejection_Reason { get; set; }
        [DataMember(Order = 34)]
        public string FIM_Manual_Process_YN { get; set; }
        [DataMember(Order = 35)]
        public string FIM_Active_YN { get; set; }
        [DataMember(Order = 36)]
        public string FIM_Manual_Remark { get; set; }
        [DataMember(Order = 37)]
        public string Reason_Code { get; set; }
        
        /// <summary>
        /// Order 38 is skipped; FIM_STATUS still comes straight after Reason_Code because only the
        /// relative Order counts.
        /// </summary>
        [DataMember(Order = 39)]
        public string FIM_STATUS { get; set; }

        [DataMember(Order = 40)]
        public string FIA_Status { get; set; }

        [DataMember(Order = 41)]
        public int DEAL_COUNT { get; set; }
        
        [DataMember(Order = 42)]
        public string Rejection_Message { get; set; }


        /// <summary>
        /// FIM_UCP_Template_ID shares Order 42 with Rejection_Message; 'F' sorts before 'R', so
        /// FIM_UCP_Template_ID is emitted first.
        /// </summary>
        [DataMember(Order = 42)]
        public string FIM_UCP_Template_ID { get; set; }

        [DataMember(Order = 43)]
        public string FIM_SCTRSC_Ref_No { get; set; }

        /// <summary>
        /// Besides DEAL_COUNT, this is the only int in the row, so a missing value reads as 0 and
        /// cannot be told apart from zero retries.
        /// </summary>
        [DataMember(Order = 44)]
        public int FIM_SCTRSC_Retry { get; set; }

        [DataMember(Order = 45)]
        public string FIM_SCTRSC_Retry_Exceeded { get; set; }

        [DataMember(Order = 46)]
        public string FIM_SCTRSC_Manual_Retry { get; set; }

        /// <summary>
        /// The element names keep the spelling "Reuqested" exactly; changing the property name
        /// would rename the XML element and break clients bound to the current contract.
        /// </summary>
        [DataMember(Order = 47)]
        public string FIM_SCTRSC_Reuqested_At { get; set; }

        [DataMember(Order = 48)]
        public string FIM_SCTRSC_Reuqested_By { get; set; }

        [DataMember(Order = 49)]
        public string FIM_SCTRSC_Imported_At { get; set; }

        [DataMember(Order = 50)]
        public string FIM_SCTRSC_Imported_By { get; set; }
    }
}
