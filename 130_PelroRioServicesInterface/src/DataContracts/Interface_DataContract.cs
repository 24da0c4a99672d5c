/*
 * Defines the data contracts that DataContractSerializer (or WCF) uses to move interface
 * configuration, file-tracking records, requests and responses as XML. Each contract has its own
 * XML namespace. Wire names and order come only from the attributes. There is no logic beyond
 * constructors and property initializers. INTMAP_Settings is the widest record: it groups
 * per-channel settings objects, condition triplets, paths and field-mapping lists for one mapping.
 * InterfaceParams is the request, with renamed, required and defaulted members. InterfaceResponse
 * carries the result back, either as text or as the same FixedLengthFieldMapping list type used in
 * INTMAP_Settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.Interface.DataContracts
{
    /// <summary>
    /// No member here has an Order, so the serializer writes them alphabetically by name rather
    /// than in declaration order. Renaming a member can move its element, while adding one leaves
    /// the others in place.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/INTMAP_Settings")]
    public class INTMAP_Settings
    {
        [DataMember]
        public int FTDP_Id { get; set; }
        [DataMember]
        public int Product_Id { get; set; }
        [DataMember]
        public string Product_Code { get; set; }
        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public int Entity_Id { get; set; }
        [DataMember]
        public string Entity_Code { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public int Event_Id { get; set; }
        [DataMember]
        public string Event_Code { get; set; }
        [DataMember]
        public string Event_Name { get; set; }
        [DataMember]
        public int Template_Id { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string Product_Event_Description { get; set; }
        [DataMember]
        public string Export_Trade_Id { get; set; }
        [DataMember]
        public string Export_Channel_Id { get; set; }
        [DataMember]
        public string Interface_MessageType { get; set; }
        [DataMember]
        public PelroRio_HTTPPOST_Settings PelroRio_HTTPPOST_Settings{ get; set; }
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
        [DataMember]
        public PelroRio_WebMethod_Settings PelroRio_WebMethod_Settings { get; set; }
        /// <summary>
        /// A plain bool that starts false. Nothing in this class sets or checks it.
        /// </summary>
        [DataMember]
        public bool IsValid { get; set; }
        [DataMember]
        public string File_Sent_By { get; set; }
        [DataMember]
        public string File_Sent_To { get; set; }
        [DataMember]
        public string Source_File_Extension { get; set; }
        [DataMember]
        public string Output_File_Extension { get; set; }
        [DataMember]
        public string Local_Folder_Name { get; set; }
        [DataMember]
        public string Local_File_Name { get; set; }
        [DataMember]
        public string Source_File_Path { get; set; }
        [DataMember]
        public string Output_Directory_Path { get; set; }
        [DataMember]
        public string Archive_Path { get; set; }
        [DataMember]
        public string Log_File_Path { get; set; }
        /// <summary>
        /// The _YN members are strings, not bools. The contract accepts any text, so callers must
        /// agree on the values; the defaults in InterfaceParams use "N".
        /// </summary>
        [DataMember]
        public string Heart_Beat_App_YN { get; set; }
        [DataMember]
        public string Heart_Beat_Source_File_Path { get; set; }
        [DataMember]
        public string GUI_YN { get; set; }
        [DataMember]
        public string Debug_Flag_YN { get; set; }
        [DataMember]
        public string Active_YN { get; set; }
        /// <summary>
        /// Conditions come as four parallel triplets of flag, type and value, suffixed "", 2, 3 and
        /// 4. A fifth condition would need three new members, not a list entry.
        /// </summary>
        [DataMember]
        public string Condition_YN { get; set; }
        [DataMember]
        public string Condition_Type { get; set; }
        [DataMember]
        public string Condition_Value { get; set; }
        [DataMember]
        public string Condition_YN2 { get; set; }
        [DataMember]
        public string Condition_Type2 { get; set; }
        [DataMember]
        public string Condition_Value2 { get; set; }
        [DataMember]
        public string Condition_YN3 { get; set; }
        [DataMember]
        public string Condition_Type3 { get; set; }
        [DataMember]
        public string Condition_Value3 { get; set; }
        [DataMember]
        public string Condition_YN4 { get; set; }
        [DataMember]
        public string Condition_Type4 { get; set; }
        [DataMember]
        public string Condition_Value4 { get; set; }
        [DataMember]
        public string Auto_Export_YN { get; set; }
        [DataMember]
        public string File_Generation_Method { get; set; }
        [DataMember]
        public List<Tags_Info> Tags_Info { get; set;}
        /// <summary>
        /// Request and response mappings share the FixedLengthFieldMapping element type with
        /// InterfaceResponse.ResponseContentList, so mapped content can move between these
        /// contracts without conversion.
        /// </summary>
        [DataMember]
        public List<FixedLengthFieldMapping> FixedLengthFiledMappingRequest { get; set; }
        [DataMember]
        public List<FixedLengthFieldMapping> FixedLengthFiledMappingResponse { get; set; }
        /// <summary>
        /// Name ordering is ordinal, so this lower-case name sorts after every capitalised member.
        /// It is written last among this class's elements.
        /// </summary>
        [DataMember]
        public string sourceFileContent { get; set; }
        [DataMember]
        public int UCP_Template_Id { get; set; }
        [DataMember]
        public string Use_Db_Template { get; set; }
        [DataMember]
        public string Db_Template_Content { get; set; }
        [DataMember]
        public string FTDP_Field2 { get; set; }
        [DataMember]
        public string FTDP_Field3 { get; set; }
        [DataMember]
        public string FTDP_Field4 { get; set; }
        [DataMember]
        public string FTDP_Field5 { get; set; }
        [DataMember]
        public string FTDP_Field6 { get; set; }
        /// <summary>
        /// Unlike the string _YN flags above, these three are real bools, so on the wire they
        /// appear as true or false rather than as text.
        /// </summary>
        [DataMember]
        public bool FTDP_Use_FreeFormat_Tag_YN { get; set; }
        [DataMember]
        public bool FTDP_ExtEncryptionToDataYN { get; set; }
        [DataMember]
        public string FTDP_ExtEncryptionKey { get; set; }
        [DataMember]
        public bool ValidateSTPMessageParsingErrorYN { get; set; }
        /// <summary>
        /// DataContractSerializer builds objects without running constructors. A deserialized
        /// instance gets these two bools from the message, or bool's default false if they are
        /// absent, never from here.
        /// </summary>
        public INTMAP_Settings()
        {
            // Both assignments equal the bool default, so calling the constructor in code gives
            // the same values as an uninitialised instance.
            FTDP_ExtEncryptionToDataYN = false;
            ValidateSTPMessageParsingErrorYN = false;
        }
    }

    /// <summary>
    /// Explicit Order values fix the element order for the WebMethod channel settings, independent
    /// of declaration order.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/PelroRio_WebMethod_Settings")]
    public class PelroRio_WebMethod_Settings
    {
        [DataMember(Order = 0)]
        public string URL { get; set; }
        /// <summary>
        /// Export_Topic_Name and Import_Topic_Name share Order 1. Within one Order value the
        /// serializer sorts by name, so Export_Topic_Name is written first, then Import_Topic_Name,
        /// then ConnectionFactory at Order 2.
        /// </summary>
        [DataMember(Order = 1)]
        public string Export_Topic_Name { get; set; }
        [DataMember(Order = 1)]
        public string Import_Topic_Name { get; set; }
        [DataMember(Order = 2)]
        public string ConnectionFactory { get; set; }
        [DataMember(Order = 3)]
        public string ClientGroup { get; set; }
        [DataMember(Order = 4)]
        public string UserName { get; set; }
        [DataMember(Order = 5)]
        public string Password { get; set; }
        [DataMember(Order = 6)]
        public string Destination { get; set; }
        [DataMember(Order = 7)]
        public string Entity_Name { get; set; }
        [DataMember(Order = 8)]
        public string SSL { get; set; }
        [DataMember(Order = 9)]
        public string SSL_Trust_Store_Directory { get; set; }
        [DataMember(Order = 10)]
        public string DomainName { get; set; }
        [DataMember(Order = 11)]
        public string CountryCode { get; set; }
        public PelroRio_WebMethod_Settings()
        {
        }
    }

    /// <summary>
    /// Orders run 0 through 61, one per member, in declaration order, so the XML follows the
    /// listing exactly. A new member should take 62 to leave existing positions unchanged. The
    /// FML_-prefixed members sit among the FIM_ ones only because of their Order numbers.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/FXC_TELVODEX_Interface_File_Monitor")]
    public class FXC_TELVODEX_Interface_File_Monitor
    {
        [DataMember(Order = 0)]
        public int FIM_ID { get; set; }
        [DataMember(Order = 1)]
        public string FIM_Deal_No { get; set; }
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
        /// The DateTime members are not nullable. A timestamp never assigned is serialized as
        /// DateTime.MinValue, and readers can only tell "not yet happened" by that value.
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
        /// Status-like members such as this one, FIM_Status and the FlagYN members are free
        /// strings. Neither this class nor the constructor limits their values.
        /// </summary>
        [DataMember(Order = 17)]
        public string FIM_File_Exported_Failed { get; set; }
        [DataMember(Order = 18)]
        public string FIM_Status { get; set; }
        [DataMember(Order = 19)]
        public string FIM_Rejection_Code { get; set; }
        [DataMember(Order = 20)]
        public string FIM_Rejection_Reason { get; set; }
        [DataMember(Order = 21)]
        public DateTime FML_Import_Ack_At { get; set; }
        [DataMember(Order = 22)]
        public string FML_Import_Ack_By { get; set; }
        [DataMember(Order = 23)]
        public string FML_Import_Status { get; set; }
        [DataMember(Order = 24)]
        public string FIM_IP_Address { get; set; }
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
        [DataMember(Order = 33)]
        public string FIM_Never_Send_Flag_Updated_By { get; set; }
        [DataMember(Order = 34)]
        public DateTime FIM_Never_Send_Flag_Updated_At { get; set; }
        [DataMember(Order = 35)]
        public string FIM_Never_Created_FlagYN { get; set; }
        [DataMember(Order = 36)]
        public string FIM_Never_Created_Flag_Updated_By { get; set; }
        [DataMember(Order = 37)]
        public DateTime FIM_Never_Created_Flag_Updated_At { get; set; }
        [DataMember(Order = 38)]
        public string FIM_Trade_Export_Message { get; set; }
        [DataMember(Order = 39)]
        public string FML_Trade_Export_Message { get; set; }
        [DataMember(Order = 40)]
        public string FIM_PreConfo_Status { get; set; }
        [DataMember(Order = 41)]
        public DateTime FIM_PreConfo_Received_At { get; set; }
        [DataMember(Order = 42)]
        public string FIM_PreConfo_Received_By { get; set; }
        [DataMember(Order = 43)]
        public string FIM_BTBDeal_Status { get; set; }
        [DataMember(Order = 44)]
        public DateTime FIM_BTBDeal_Received_At { get; set; }
        [DataMember(Order = 45)]
        public string FIM_BTBDeal_Received_By { get; set; }
        [DataMember(Order = 46)]
        public string FIM_SendMailOnDelayedResponse { get; set; }
        [DataMember(Order = 47)]
        public string FIM_SalesMarginCcy { get; set; }
        /// <summary>
        /// Margin amount and points use decimal, so values round-trip exactly rather than through
        /// binary floating point.
        /// </summary>
        [DataMember(Order = 48)]
        public decimal FIM_SalesMarginAmount { get; set; }
        [DataMember(Order = 49)]
        public decimal FIM_SalesPoints { get; set; }
        [DataMember(Order = 50)]
        public int FIM_UCP_Template_ID { get; set; }
        [DataMember(Order = 51)]
        public string FIM_Message_Header_Id { get; set; }
        [DataMember(Order = 52)]
        public string FIM_UCPTokenID { get; set; }
        [DataMember(Order = 53)]
        public string FIM_UCPButtonID { get; set; }
        [DataMember(Order = 54)]
        public string FIM_SCTRSC_Ref_No { get; set; }
        /// <summary>
        /// The retry count is an int and the exceeded marker a string. They pair by name with
        /// SCTRSCRetry and SCTRSCRetryExceeded in InterfaceParams, which hold the same two kinds of
        /// value for a request.
        /// </summary>
        [DataMember(Order = 55)]
        public int FIM_SCTRSC_Retry { get; set; }
        [DataMember(Order = 56)]
        public DateTime FIM_SCTRSC_Reuqested_At { get; set; }
        [DataMember(Order = 57)]
        public string FIM_SCTRSC_Reuqested_By { get; set; }
        [DataMember(Order = 58)]
        public DateTime FIM_SCTRSC_Imported_At { get; set; }
        [DataMember(Order = 59)]
        public string FIM_SCTRSC_Imported_By { get; set; }
        [DataMember(Order = 60)]
        public string FIM_SCTRSC_Retry_Exceeded { get; set; }
        [DataMember(Order = 61)]
        public string FIM_SCTRSC_Manual_Retry { get; set; }

        public FXC_TELVODEX_Interface_File_Monitor()
        {
        }
    }

    /// <summary>
    /// The four internal classes below each hold one string per named option and have no
    /// initializers, so every property starts null. Being internal, they cannot be used from
    /// outside this assembly.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_File_Type")]
    internal class Interface_File_Type
    {
        [DataMember]
        public string File_Data { get; set; }
        [DataMember]
        public string File_Heartbeat { get; set; }
        public Interface_File_Type()
        {
            
        }
    }

    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_File_Creation_Type")]
    internal class Interface_File_Creation_Type
    {
        [DataMember]
        public string File_System { get; set; }
        [DataMember]
        public string File_Manual { get; set; }
        public Interface_File_Creation_Type()
        {
            
        }
    }

    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_File_Modes")]
    internal class Interface_File_Modes
    {
        [DataMember]
        public string File_Creation { get; set; }
        [DataMember]
        public string File_Export { get; set; }
        [DataMember]
        public string File_Import { get; set; }
        [DataMember]
        public string File_Ackonledge {  get; set; }
        public Interface_File_Modes()
        {
        }
    }

    /// <summary>
    /// One string slot per export channel name. The set here (HardDrive, MQSeries, HTTPPOST, FTP,
    /// SFTP, EMAIL) does not match the channel settings objects referenced by INTMAP_Settings one
    /// for one.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_Export_Channel")]
    internal class Interface_Export_Channel
    {
        [DataMember]
        public string HardDrive { get; set; }
        [DataMember]
        public string MQSeries { get; set; }
        [DataMember]
        public string HTTPPOST { get; set; }
        [DataMember]
        public string FTP { get; set; }
        [DataMember]
        public string SFTP { get; set; }
        [DataMember]
        public string EMAIL { get; set; }
        public Interface_Export_Channel()
        {
        }
    }

    /// <summary>
    /// Property initializers give defaults only to instances created with new in code. A
    /// deserialized request skips them, so an omitted optional member arrives as null, 0 or false,
    /// not as the default shown.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/InterfaceParams")]
    public class InterfaceParams
    {
        /// <summary>
        /// Name makes the wire element App_ID while the property is App_UID. Renaming the property
        /// is invisible to callers, but changing Name breaks them. With IsRequired, an incoming
        /// message lacking App_ID fails deserialization with a SerializationException.
        /// </summary>
        [DataMember(Order = 1, EmitDefaultValue = true, IsRequired = true, Name = "App_ID")]
        public string App_UID { get; set; }
        [DataMember(Order = 2, EmitDefaultValue = true, IsRequired = true, Name = "Template_Code")]
        public string Template_Code { get; set; }
        [DataMember(Order = 3, EmitDefaultValue = true, IsRequired = true, Name = "Product_Code")]
        public string Product_Code { get; set; }
        /// <summary>
        /// A required int is always written, including 0, and must be present when read. For
        /// example, a request without Home_Entity_ID is rejected rather than read as entity 0.
        /// </summary>
        [DataMember(Order = 4, EmitDefaultValue = true, IsRequired = true, Name = "Home_Entity_ID")]
        public int Home_Entity_ID { get; set; }
        [DataMember(Order = 5, EmitDefaultValue = true, IsRequired = true, Name = "CSVMappedEntityIDs")]
        public string CSVMappedEntityIDs { get; set; }
        [DataMember(Order = 6, EmitDefaultValue = true, IsRequired = true, Name = "InterfaceType")]
        public string InterfaceType { get; set; } = "";
        /// <summary>
        /// EmitDefaultValue=false means a null list writes no Deal_No element at all. An empty list
        /// is still written, as an empty element.
        /// </summary>
        [DataMember(Order = 7, EmitDefaultValue = false, IsRequired = false, Name = "Deal_No")]
        public List<string> Deal_No { get; set; }
        /// <summary>
        /// When built in code, the request defaults to "N" here. When deserialized from a message
        /// without Export_Pending_Flag, the value is null, so code reading it must handle both.
        /// </summary>
        [DataMember(Order = 8, EmitDefaultValue = true, IsRequired = false, Name = "Export_Pending_Flag")]
        public string Export_Pending_Flag { get; set; } = "N";
        [DataMember(Order = 9, EmitDefaultValue = true, IsRequired = false, Name = "Event_Code")]
        public string Event_Code { get; set; } = "";
        [DataMember(Order = 10, EmitDefaultValue = true, IsRequired = false, Name = "Documnet_Generation_Type")]
        public string Documnet_Generation_Type { get; set; } = "";
        [DataMember(Order = 11, EmitDefaultValue = true, IsRequired = false, Name = "Interval")]
        public string Interval { get; set; }
        [DataMember(Order = 12, EmitDefaultValue = true, IsRequired = false, Name = "Interface_Method")]
        public string Interface_Method { get; set; }
        /// <summary>
        /// BusinessDate is a required string, not a DateTime. Its text passes through the contract
        /// unparsed, and only its presence is enforced.
        /// </summary>
        [DataMember(Order = 13, EmitDefaultValue = true, IsRequired = true, Name = "BusinessDate")]
        public string BusinessDate { get; set; }
        [DataMember(Order = 14, EmitDefaultValue = true, IsRequired = true, Name = "IsAllEntityFlag")]
        public string IsAllEntityFlag { get; set; } = "";
        /// <summary>
        /// The wire name CutOffTime differs from the property name Cutofftime only in case. XML
        /// matching is case-sensitive, so incoming elements must use CutOffTime. The "17:30"
        /// default applies only to instances created in code.
        /// </summary>
        [DataMember(Order = 15, EmitDefaultValue = true, IsRequired = false, Name = "CutOffTime")]
        public string Cutofftime { get; set; } = "17:30";
        [DataMember(Order = 16, EmitDefaultValue = true, IsRequired = false, Name = "UseCutOffTime")]
        public string UseCutOffTime { get; set; } = "N";
        [DataMember(Order = 17, EmitDefaultValue = true, IsRequired = false, Name = "UCPTemplateRef")]
        public string UCPTemplateRef { get; set; } = "";
        [DataMember(Order = 18, EmitDefaultValue = true, IsRequired = false, Name = "AutoSTPFlag")]
        public string AutoSTPFlag { get; set; }
        [DataMember(Order = 19, EmitDefaultValue = true, IsRequired = false, Name = "EventBasedInterfaceYN")]
        public string EventBasedInterfaceYN { get; set; }  = "N";
        /// <summary>
        /// Members from here to EntityCode have no Name, so their wire names are the property names
        /// themselves. They are not marked required.
        /// </summary>
        [DataMember(Order = 20)]
        public string MessageType { get; set; } = "";
        [DataMember(Order = 21)]
        public string CCSID { get; set; } = "";
        [DataMember(Order = 22)]
        public string Product_Type { get; set; } = "";
        /// <summary>
        /// UCPTokenId and UCPButtonId both use Order 23. Ties sort by name, so UCPButtonId is
        /// written before UCPTokenId, followed by InterfaceDealType at 24.
        /// </summary>
        [DataMember(Order = 23)]
        public string UCPTokenId { get; set; } = "";
        [DataMember(Order = 23)]
        public string UCPButtonId { get; set; } = "";
        [DataMember(Order = 24)]
        public string InterfaceDealType { get; set; } = "";
        [DataMember(Order = 25, EmitDefaultValue = true, IsRequired = false, Name = "SCTRSCMode")]
        public string SCTRSCMode { get; set; }
        /// <summary>
        /// EmitDefaultValue=false drops the element when the count is 0. A reader that finds
        /// nothing leaves the int at 0, so a zero retry count round-trips without appearing on the
        /// wire.
        /// </summary>
        [DataMember(Order = 26, EmitDefaultValue = false, IsRequired = false, Name = "SCTRSCRetry")]
        public int SCTRSCRetry { get; set; }
        [DataMember(Order = 27, EmitDefaultValue = true, IsRequired = false, Name = "SCTRSCRetryExceeded")]
        public string SCTRSCRetryExceeded { get; set; }
        [DataMember(Order = 28, EmitDefaultValue = true, IsRequired = false, Name = "ResponseEventCode")]
        public string ResponseEventCode { get; set; }        
        /// <summary>
        /// Defaults to true in code. A message that omits this element deserializes to false, so
        /// the result depends on whether the sender includes it.
        /// </summary>
        [DataMember(Order = 29)]
        public bool UseDbToExtractDealData { get; set; } = true;
        /// <summary>
        /// Both bound types start at 1 in code but read as 0 when absent from an incoming message.
        /// A handler that treats 1 as the baseline would see 0 from such senders.
        /// </summary>
        [DataMember(Order = 30)]
        public int InterfaceBoundType { get; set; } = 1;
        [DataMember(Order = 31)]
        public int InterfaceSubBoundType { get; set; } = 1;
        [DataMember(Order = 32)]
        public bool IsChildMsgGeneration { get; set; } = false;
        [DataMember(Order = 33)]
        public string SourceApplicationMode { get; set; }
        /// <summary>
        /// 131's EQC driver: the entity's code, whose id (looked up) then stands for the home and
        /// mapped entities; "" leaves them as given.
        /// </summary>
        [DataMember(Order = 34)]
        public string EntityCode { get; set; } = "";
    }

    /// <summary>
    /// Carries a login user id, a deal-number string and an entity name. It has no DataContract
    /// attribute and no initializers, so all three properties start null. LoginUserID and
    /// Entity_Name both name Order 1.
    /// </summary>
    public class EventDriven_InterfaceParms
    {
        [DataMember(Order = 1, EmitDefaultValue = true, IsRequired = true, Name = "LoginUserID")]
        public string LoginUserID { get; set; }
        [DataMember(Order = 7, EmitDefaultValue = false, IsRequired = false, Name = "Deals_No")]
        public string Deals_No { get; set; }
        [DataMember(Order = 1, EmitDefaultValue = true, IsRequired = true, Name = "Entity_Name")]
        public string Entity_Name { get; set; }
    }
    /// <summary>
    /// Returned result: an exception code and message when something fails, the deal number as a
    /// single string, and content either as raw text or as a parsed list. No initializers, so unset
    /// members are null.
    /// </summary>
    public class InterfaceResponse
    {
        [DataMember]
        public string ExceptionCode { get; set; }
        [DataMember]
        public string ExceptionMessage { get; set; }
        [DataMember]
        public string Deal_No { get; set; }
        [DataMember]
        public string ResponseContent { get; set; }
        /// <summary>
        /// Uses the same element type as the request and response mappings in INTMAP_Settings, so a
        /// response can be checked against those configured field lists directly.
        /// </summary>
        [DataMember]
        public List<FixedLengthFieldMapping> ResponseContentList { get; set; }
    }           
}
