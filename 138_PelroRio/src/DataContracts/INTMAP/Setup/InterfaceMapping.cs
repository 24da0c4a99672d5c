/*
 * Describes one interface mapping as a flat data contract of 69 string members, serialized in the
 * sequence of their Order values from 1 to 69. The members cover keys (entity, product, template,
 * event), export and file routing settings, heartbeat and channel detail fields, message-queue
 * endpoints, flags, numbered misc slots, SSL settings and numbered condition and object fields.
 * Every value is text, so the class does no parsing, defaulting or validation, and consumers
 * interpret each string themselves.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    /// <summary>
    /// No explicit Name is set, so the contract name is the class name; renaming the class or
    /// changing this namespace changes what serialized peers must match.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/InterfaceMapping")]
    public class InterfaceMapping
    {
        /// <summary>
        /// Unset strings are still written as null-valued elements, because EmitDefaultValue is
        /// left at its default of true.
        /// </summary>
        [DataMember(Order = 1)]
        public string Entity_Name { get; set; }
        [DataMember(Order = 2)]
        public string Product_Code { get; set; }
        [DataMember(Order = 3)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 4)]
        public string EventCode { get; set; }
        /// <summary>
        /// The format string is stored exactly as given; nothing in this class applies or checks
        /// it.
        /// </summary>
        [DataMember(Order = 5)]
        public string TradeIdFormat { get; set; }
        [DataMember(Order = 6)]
        public string Description { get; set; }
        [DataMember(Order = 7)]
        public string ExportChannel { get; set; }
        [DataMember(Order = 8)]
        public string MessageType { get; set; }
        [DataMember(Order = 9)]
        public string FileSentBy { get; set; }
        [DataMember(Order = 10)]
        public string FileSentTo { get; set; }
        [DataMember(Order = 11)]
        public string SourceFileExtension { get; set; }
        [DataMember(Order = 12)]
        public string OutputFileExtension { get; set; }
        [DataMember(Order = 13)]
        public string LocalFolderName { get; set; }
        [DataMember(Order = 14)]
        public string LocalFileName { get; set; }
        /// <summary>
        /// Paths and directories are plain strings with no normalization, so separators and
        /// trailing slashes reach consumers exactly as sent.
        /// </summary>
        [DataMember(Order = 15)]
        public string SourceFilePath { get; set; }
        [DataMember(Order = 16)]
        public string OutputFileDirectory { get; set; }
        [DataMember(Order = 17)]
        public string ArchiveFilePath { get; set; }
        [DataMember(Order = 18)]
        public string LogFilePath { get; set; }
        [DataMember(Order = 19)]
        public string HeartbeatApp { get; set; }
        [DataMember(Order = 20)]
        public string HeartbeatSourceFilePath { get; set; }
        /// <summary>
        /// The six channel detail fields are numbered slots whose meaning this class does not fix.
        /// </summary>
        [DataMember(Order = 21)]
        public string ChannelDetailsField1 { get; set; }
        [DataMember(Order = 22)]
        public string ChannelDetailsField2 { get; set; }
        [DataMember(Order = 23)]
        public string ChannelDetailsField3 { get; set; }
        [DataMember(Order = 24)]
        public string ChannelDetailsField4 { get; set; }
        [DataMember(Order = 25)]
        public string ChannelDetailsField5 { get; set; }
        [DataMember(Order = 26)]
        public string ChannelDetailsField6 { get; set; }
        /// <summary>
        /// Port and address are strings rather than numeric or address types, so any text
        /// deserializes here without a format check.
        /// </summary>
        [DataMember(Order = 27)]
        public string MQPortID { get; set; }
        [DataMember(Order = 28)]
        public string MQIP { get; set; }
        [DataMember(Order = 29)]
        public string DisplayName { get; set; }
        /// <summary>
        /// Flag members such as this one are strings, not booleans, so any value is accepted
        /// unchanged.
        /// </summary>
        [DataMember(Order = 30)]
        public string ActiveYN { get; set; }
        [DataMember(Order = 31)]
        public string DebugYN { get; set; }
        [DataMember(Order = 32)]
        public string GUI_YN { get; set; }
        /// <summary>
        /// Misc1 through Misc13 take Orders 33 to 45; adding a member between them means
        /// renumbering those that follow, which changes the serialized element sequence.
        /// </summary>
        [DataMember(Order = 33)]
        public string Misc1 { get; set; }
        [DataMember(Order = 34)]
        public string Misc2 { get; set; }
        [DataMember(Order = 35)]
        public string Misc3 { get; set; }
        [DataMember(Order = 36)]
        public string Misc4 { get; set; }
        [DataMember(Order = 37)]
        public string Misc5 { get; set; }
        [DataMember(Order = 38)]
        public string Misc6 { get; set; }
        [DataMember(Order = 39)]
        public string Misc7 { get; set; }
        [DataMember(Order = 40)]
        public string Misc8 { get; set; }
        [DataMember(Order = 41)]
        public string Misc9 { get; set; }
        [DataMember(Order = 42)]
        public string Misc10 { get; set; }
        [DataMember(Order = 43)]
        public string Misc11 { get; set; }
        [DataMember(Order = 44)]
        public string Misc12 { get; set; }
        [DataMember(Order = 45)]
        public string Misc13 { get; set; }
        [DataMember(Order = 46)]
        public string FTDP_NFC_MQ_PortID { get; set; }
        [DataMember(Order = 47)]
        public string FTDP_NFC_MQ_IP { get; set; }
        [DataMember(Order = 48)]
        public string UCP_Reference_template { get; set; }
        [DataMember(Order = 49)]
        public string Tag_Library { get; set; }
        [DataMember(Order = 50)]
        public string AutoExportYN { get; set; }
        [DataMember(Order = 51)]
        public string SSLValidateCertificate { get; set; }
        [DataMember(Order = 52)]
        public string SSLAuthScheme { get; set; }
        [DataMember(Order = 53)]
        public string SSLValidateCertificateDateYN { get; set; }
        /// <summary>
        /// Condition sets are numbered 2 to 4, each a YN, Type and Value triple in consecutive
        /// Orders; no set numbered 1 exists in this contract.
        /// </summary>
        [DataMember(Order = 54)]
        public string FTDP_Condition_YN2 { get; set; }
        [DataMember(Order = 55)]
        public string FTDP_Condition_Type2 { get; set; }
        [DataMember(Order = 56)]
        public string FTDP_Condition_Value2 { get; set; }
        [DataMember(Order = 57)]
        public string FTDP_Condition_YN3 { get; set; }
        [DataMember(Order = 58)]
        public string FTDP_Condition_Type3 { get; set; }
        [DataMember(Order = 59)]
        public string FTDP_Condition_Value3 { get; set; }
        [DataMember(Order = 60)]
        public string FTDP_Condition_YN4 { get; set; }
        [DataMember(Order = 61)]
        public string FTDP_Condition_Type4 { get; set; }
        [DataMember(Order = 62)]
        public string FTDP_Condition_Value4 { get; set; }
        [DataMember(Order = 63)]
        public string FTDP_Object_Type { get; set; }
        [DataMember(Order = 64)]
        public string FTDP_Object_Name { get; set; }
        [DataMember(Order = 65)]
        public string FTDP_Object_Value { get; set; }
        [DataMember(Order = 66)]
        public string FTDP_Object_Contract_Name { get; set; }
        [DataMember(Order = 67)]
        public string FTDP_AuthType_ID { get; set; }
        /// <summary>
        /// The count is a string, so any numeric use requires the reader to parse it.
        /// </summary>
        [DataMember(Order = 68)]
        public string recordcount { get; set; }
        [DataMember(Order = 69)]
        public string UCP_Template_Code { get; set; }

    }
}
