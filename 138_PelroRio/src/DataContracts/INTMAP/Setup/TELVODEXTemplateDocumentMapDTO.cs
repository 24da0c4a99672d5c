/*
 * Data contracts for a template document mapping and for five small lookup classes at the end of
 * the file. The main class carries one mapping row: long keys for entity, language, template,
 * event and product, file paths and extensions, export channel and MQ settings, SSL and
 * certificate options, four condition groups, an authentication link, and many free Misc and Field
 * string slots. Its members serialize in ascending Order starting at 0. The five trailing classes
 * each wrap one lookup value, or, in the tag case, a described tag with type and precision. None
 * of those five carries a DataContract attribute.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using PelroRio.DataContracts.INTMAP.Setup;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/TELVODEXTemplateDocumentMap")]
    public class TELVODEXTemplateDocumentMapDTO
    {
        /// <summary>
        /// Sets Use_Db_Template to "N" only for objects built with new. DataContractSerializer
        /// creates instances without running constructors, so a deserialized object holds what the
        /// message carries, or null when that member is absent.
        /// </summary>
        public TELVODEXTemplateDocumentMapDTO()
        {
            this.Use_Db_Template = "N";
        }

        //Fields
        [DataMember(Order = 0)]
        public long FTDP_ID { get; set; }
        /// <summary>
        /// FTDP_ID takes Order 0 and is written first. These long keys read 0 when not sent.
        /// </summary>
        [DataMember(Order = 1)]
        public long FTDP_Entity_ID { get; set; }
        [DataMember(Order = 2)]
        public long FTDP_Language_ID { get; set; }
        [DataMember(Order = 3)]
        public long FTDP_Template_ID { get; set; }
        [DataMember(Order = 4)]
        public long FTDP_Event_ID { get; set; }
        [DataMember(Order = 5)]
        public long FTDP_Product_ID { get; set; }  
        [DataMember(Order = 6)]
        public string FTDP_Event_Description { get; set; }
        [DataMember(Order = 7)]
        public string FTDP_Export_Trade_ID_Format { get; set; }  
        /// <summary>
        /// Executable name and the source and output extensions are plain strings with no format
        /// check in the contract.
        /// </summary>
        [DataMember(Order = 8)]
        public string FTDP_Exe_Name { get; set; }             
        [DataMember(Order = 9)]
        public string FTDP_Source_File_Extension { get; set; }  
        [DataMember(Order = 10)]
        public string FTDP_Output_File_Extension { get; set; }
        [DataMember(Order = 11)]
        public string FTDP_Template_Document_Path { get; set; } 
        [DataMember(Order = 12)]
        public string FTDP_HB_Template_Document_Path { get; set; }
        /// <summary>
        /// Members ending in _YN are strings rather than bool, so any text can arrive. The only
        /// default in the class is the "N" the constructor sets on Use_Db_Template.
        /// </summary>
        [DataMember(Order = 13)]
        public string FTDP_HB_Applicable_YN { get; set; } 
        [DataMember(Order = 14)]
        public string FTDP_Output_Document_Path { get; set; }
        /// <summary>
        /// Export channel ID, username, password and address are all plain strings grouped at
        /// Orders 15 to 18.
        /// </summary>
        [DataMember(Order = 15)]
        public string FTDP_Export_Channel_ID { get; set; }
        [DataMember(Order = 16)]
        public string FTDP_Export_Channel_Username { get; set; }
        [DataMember(Order = 17)]
        public string FTDP_Export_Channel_Password { get; set; }
        [DataMember(Order = 18)]
        public string FTDP_Export_Channel_Address { get; set; } 
        [DataMember(Order = 19)]
        public string FTDP_Sent_By { get; set; }
        [DataMember(Order = 20)]
        public string FTDP_Sent_To { get; set; }
        [DataMember(Order = 21)]
        public string FTDP_Created_By { get; set; }
        /// <summary>
        /// DateTime members are not nullable, so an unsent timestamp deserializes as
        /// DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 22)]
        public DateTime FTDP_Created_At { get; set; }
        [DataMember(Order = 23)]
        public string FTDP_Acknowledge_By { get; set; }
        [DataMember(Order = 24)]
        public DateTime FTDP_Acknowledge_At { get; set; }
        /// <summary>
        /// Misc1 to Misc5 and Field1 to Field10 are untyped string slots the contract gives no
        /// meaning. Further Misc slots continue at Orders 63 to 70 and 95 to 101.
        /// </summary>
        [DataMember(Order = 25)]
        public string FTDP_Misc1 { get; set; }
        [DataMember(Order = 26)]
        public string FTDP_Misc2 { get; set; }
        [DataMember(Order = 27)]
        public string FTDP_Misc3 { get; set; }
        [DataMember(Order = 28)]
        public string FTDP_Misc4 { get; set; }
        [DataMember(Order = 29)]
        public string FTDP_Misc5 { get; set; }
        [DataMember(Order = 30)]
        public string FTDP_Field1 { get; set; }
        [DataMember(Order = 31)]
        public string FTDP_Field2 { get; set; }
        [DataMember(Order = 32)]
        public string FTDP_Field3 { get; set; }
        [DataMember(Order = 33)]
        public string FTDP_Field4 { get; set; }
        [DataMember(Order = 34)]
        public string FTDP_Field5 { get; set; }
        [DataMember(Order = 35)]
        public string FTDP_Field6 { get; set; }
        [DataMember(Order = 36)]
        public string FTDP_Field7 { get; set; }
        [DataMember(Order = 37)]
        public string FTDP_Field8 { get; set; }
        [DataMember(Order = 38)]
        public string FTDP_Field9 { get; set; }
        [DataMember(Order = 39)]
        public string FTDP_Field10 { get; set; }
        [DataMember(Order = 40)]
        public string FTDP_Active_YN { get; set; }
        /// <summary>
        /// First of four condition groups, each a YN flag, a type and a value. Groups two to four
        /// follow at Orders 76 to 84.
        /// </summary>
        [DataMember(Order = 41)]
        public string FTDP_Condition_YN { get; set; }
        [DataMember(Order = 42)]
        public string FTDP_Condition_Type { get; set; }
        [DataMember(Order = 43)]
        public string FTDP_Condition_Value { get; set; }
        [DataMember(Order = 44)]
        public string FTDP_Debug_YN { get; set; }
        [DataMember(Order = 45)]
        public string FTDP_GUI_YN { get; set; }
        /// <summary>
        /// MQ port and IP are held as text, not as a number and an address type. The NFC pair at
        /// Orders 71 and 72 has the same shape.
        /// </summary>
        [DataMember(Order = 46)]
        public string FTDP_MQ_PORTID { get; set; }
        [DataMember(Order = 47)]
        public string FTDP_MQ_IP { get; set; }
        [DataMember(Order = 48)]
        public string FTDP_DisplayName { get; set; }
        /// <summary>
        /// IsSSL and SSLType are the only bool members in the class, so each reads false when not
        /// sent.
        /// </summary>
        [DataMember(Order = 49)]
        public bool IsSSL { get; set; }
        [DataMember(Order = 50)]
        public bool SSLType { get; set; }
        [DataMember(Order = 51)]
        public string Ciphersuite { get; set; }
        /// <summary>
        /// Trust store and key store location, type and password are separate strings, six members
        /// in all at Orders 52 to 57.
        /// </summary>
        [DataMember(Order = 52)]
        public string Truststorelocation { get; set; }
        [DataMember(Order = 53)]
        public string Truststoretype { get; set; }
        [DataMember(Order = 54)]
        public string Truststorepassword { get; set; }
        [DataMember(Order = 55)]
        public string Keystorelocation { get; set; }
        [DataMember(Order = 56)]
        public string Keystoretype { get; set; }
        [DataMember(Order = 57)]
        public string Keystorepassword { get; set; }
        [DataMember(Order = 58)]
        public string SSLpeername { get; set; }
        [DataMember(Order = 59)]
        public string FTDP_Message_Type { get; set; }
        [DataMember(Order = 60)]
        public string UCP_Reference_template { get; set; }
        [DataMember(Order = 61)]
        public string Tag_Library { get; set; }
        [DataMember(Order = 62)]
        public string FTDP_AutoExport_YN { get; set; }
        [DataMember(Order = 63)]
        public string FTDP_Misc6 { get; set; }
        [DataMember(Order = 64)]
        public string FTDP_Misc7 { get; set; }
        [DataMember(Order = 65)]
        public string FTDP_Misc8 { get; set; }
        [DataMember(Order = 66)]
        public string FTDP_Misc9 { get; set; }
        [DataMember(Order = 67)]
        public string FTDP_Misc10 { get; set; }
        [DataMember(Order = 68)]
        public string FTDP_Misc11 { get; set; }
        [DataMember(Order = 69)]
        public string FTDP_Misc12 { get; set; }
        [DataMember(Order = 70)]
        public string FTDP_Misc13 { get; set; }
        [DataMember(Order = 71)]
        public string FTDP_NFC_MQ_PortID { get; set; }
        [DataMember(Order = 72)]
        public string FTDP_NFC_MQ_IP { get; set; }
        /// <summary>
        /// SSL validation settings are strings like the _YN flags, not bool like IsSSL.
        /// </summary>
        [DataMember(Order = 73)]
        public string SSLValidateCertificate { get; set; }
        [DataMember(Order = 74)]
        public string SSLAuthScheme { get; set; }
        [DataMember(Order = 75)]
        public string SSLValidateCertificateDateYN { get; set; }
        [DataMember(Order = 76)]
        public string FTDP_Condition_YN2 { get; set; }
        [DataMember(Order = 77)]
        public string FTDP_Condition_Type2 { get; set; }
        [DataMember(Order = 78)]
        public string FTDP_Condition_Value2 { get; set; }
        [DataMember(Order = 79)]
        public string FTDP_Condition_YN3 { get; set; }
        [DataMember(Order = 80)]
        public string FTDP_Condition_Type3 { get; set; }
        [DataMember(Order = 81)]
        public string FTDP_Condition_Value3 { get; set; }
        [DataMember(Order = 82)]
        public string FTDP_Condition_YN4 { get; set; }
        [DataMember(Order = 83)]
        public string FTDP_Condition_Type4 { get; set; }
        [DataMember(Order = 84)]
        public string FTDP_Condition_Value4 { get; set; }
        [DataMember(Order = 85)]
        public string FTDP_EventBasedInterfaceYN { get; set; }
        /// <summary>
        /// Template body as text, with its own update time at Order 87.
        /// </summary>
        [DataMember(Order = 86)]
        public string FTDP_Template_Content { get; set; }
        [DataMember(Order = 87)]
        public DateTime FTDP_Template_Updated_At { get; set; }
        [DataMember(Order = 88)]
        public string Use_Db_Template { get; set; }
        /// <summary>
        /// Object type, name, value and contract name form a group of four strings at Orders 89 to
        /// 92.
        /// </summary>
        [DataMember(Order = 89)]
        public string FTDP_Object_Type { get; set; }
        [DataMember(Order = 90)]
        public string FTDP_Object_Name { get; set; }
        [DataMember(Order = 91)]
        public string FTDP_Object_Value { get; set; }
        [DataMember(Order = 92)]
        public string FTDP_Object_Contract_Name { get; set; }
        /// <summary>
        /// Stored as a string, unlike the long ID members elsewhere in this class.
        /// </summary>
        [DataMember(Order = 93)]
        public string FTDP_AuthType_ID { get; set; }
        [DataMember(Order = 94)]
        public string FTDP_Athentication_Applicable_YN { get; set; }

        [DataMember(Order = 95)]
        public string FTDP_Misc14 { get; set; }
        [DataMember(Order = 96)]
        public string FTDP_Misc15 { get; set; }
        [DataMember(Order = 97)]
        public string FTDP_Misc16 { get; set; }
        [DataMember(Order = 98)]
        public string FTDP_Misc17 { get; set; }
        [DataMember(Order = 99)]
        public string FTDP_Misc18 { get; set; }
        [DataMember(Order = 100)]
        public string FTDP_Misc19 { get; set; }
        [DataMember(Order = 101)]
        public string FTDP_Misc20 { get; set; }        
        /// <summary>
        /// Client certificate file and its password, at Orders 102 and 105, are both plain strings.
        /// </summary>
        [DataMember(Order = 102)]
        public string FTDP_ClientCertificateFile { get; set; }
        [DataMember(Order = 103)]
        public string FTDP_Use_Free_TagYN { get; set; }
        [DataMember(Order = 104)]
        public string FTDP_Response_FilePath { get; set; }
        [DataMember(Order = 105)]
        public string FTDP_ClientCertificatePassword { get; set; }
        /// <summary>
        /// Shares Order 106 with FTDP_CipherSuites. With equal Order the serializer places members
        /// by name, so FTDP_CipherSuites is written before this one.
        /// </summary>
        [DataMember(Order = 106)]
        public string FTDP_Validate_STPMessage_ParsingError_YN { get; set; }
        [DataMember(Order = 106)]
        public string FTDP_CipherSuites { get; set; }
    }

    /// <summary>
    /// Carries no DataContract attribute, unlike the class above, and its one DataMember gives no
    /// Order. The next three classes have the same shape.
    /// </summary>
    public class DBNamesForDesignPopupDTO
    {
        [DataMember]
        public string DBName { get; set; }
    }

    public class SchemaNamesForDesignPopupDTO
    {
        [DataMember]
        public string SchemaName { get; set; }
    }

    public class AliasDesignPopupDTO
    {
        [DataMember]
        public string Alias { get; set; }
    }

    public class TableNamesForDesignPopupDTO
    {
        [DataMember]
        public string TableName { get; set; }
    }

    

    /// <summary>
    /// Tag row holding a long ID plus strings for value, data type, description, template column
    /// and precision. Precision is held as text, not as a number.
    /// </summary>
    public class TagValuesForDesignPopupDTO
    {
        [DataMember]
        public long DTI_TAG_ID { get; set; }
        [DataMember]
        public string DTI_TAG_VALUE { get; set; }
        [DataMember]
        public string DTI_DATA_TYPE { get; set; }
        [DataMember]
        public string DTI_DESCRIPTION { get; set; }
        [DataMember]
        public string TemplateColumn { get; set; }
        [DataMember]
        public string DTI_Precision { get; set; }
    }
}
