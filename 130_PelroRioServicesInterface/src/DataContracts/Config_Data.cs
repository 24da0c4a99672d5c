/*
 * Carries interface-wide configuration switches, paths, intervals and MIFID email values as one
 * WCF data contract, so a service can hand the whole settings set to a caller in a single object.
 * Nearly every value is a string, including flags and counts, so any reader must parse and compare
 * the text itself. Only a few members are typed as bool or Int32. The class holds no logic beyond
 * a constructor that sets three flags to false.
 */
using System;
using System.Runtime.Serialization;
namespace PelroRio.Services.Interface.DataContracts
{
    /// <summary>
    /// The namespace is part of the wire contract, so changing it makes existing serialized data or
    /// clients stop matching this type.
    /// </summary>
    [DataContract(Namespace = "http://tradeinterface.example/DataContracts/Config_Data")]
    public class Config_Data
    {
        [DataMember]
        public String CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE { get; set; }
        [DataMember]
        public String CONFIG_MASTER_DATE_FORMAT { get; set; }
        [DataMember]
        public String CONFIG_ENABLETIMEZONE { get; set; }
        [DataMember]
        public String CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN { get; set; }
        [DataMember]
        public String CONFIG_USETRISTATEOPTIONEXPORT { get; set; }
        [DataMember]
        public String CONFIG_FILEGENDETAILSLOG { get; set; }
        [DataMember]
        public String CONFIG_INTERFACE_METHOD { get; set; }
        [DataMember]
        public String CONFIG_HEART_BEAT_EXE_INTERVAL { get; set; }
        [DataMember]
        public String CONFIG_HEART_BEAT_SERVICE_INTERVAL { get; set; }
        [DataMember]
        public String CONFIG_INTERFACE_LOGPATH_FROM_INTMAP { get; set; }
        [DataMember]
        public String CONFIG_Interface_Export_Event_Based_Message { get; set; }
        [DataMember]
        public String CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN { get; set; }
        [DataMember]
        public String CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE { get; set; }
        [DataMember]
        public String CONFIG_TRADING_END_TIME { get; set; }
        [DataMember]
        public String CONFIG_GENERATE_INTERFACE_BLANK_FILE { get; set; }
        [DataMember]
        public String CONFIG_MIFID_AttemptCount { get; set; }
        [DataMember]
        public String CONFIG_MIFID_IntervalBtwAttempt { get; set; }
        [DataMember]
        public String CONFIG_Send_Email_Alert_From_Interface { get; set; }
        [DataMember]
        public String CONFIG_Email_Service_Call_From_Interface { get; set; }
        [DataMember]
        public String CONFIG_Import_Receive_Time_Out_In_Seconds { get; set; }
        [DataMember]
        public String CONFIG_Send_AckNack_Notification { get; set; }
        /// <summary>
        /// Member names are the element names on the wire and are case-sensitive, so the Config_
        /// and CONFIG_ prefixes must be kept exactly as written.
        /// </summary>
        [DataMember]
        public String Config_USE_Message_Expiry { get; set; }
        [DataMember]
        public String Config_USE_Message_Expiry_In_Seconds { get; set; }
        [DataMember]
        public String Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME { get; set; }
        [DataMember]
        public String CONFIG_CARRIAGE_RETURN_CHARACTER { get; set; }
        /// <summary>
        /// This flag is typed bool, unlike most flags here, so it serializes as true or false
        /// rather than as free text, and stays false when the element is missing.
        /// </summary>
        [DataMember]
        public bool Config_UseProductWiseStoredProcedure { get; set; }
        [DataMember]
        public String Config_USE_Save_Monitor_Transaction_Detail { get; set; }
        [DataMember]
        public String Config_USE_MQ_Static_Connection_Pool { get; set; }
        [DataMember]
        public string Config_SFTP_Batch_Log_File_Path { get; set; }
        [DataMember]
        public string Config_SFTP_Archive_File_Path { get; set; }
        [DataMember]
        public string Config_SFTP_Template_File_Path { get; set; }
        [DataMember]
        public string Config_SFTP_ClientExePAth { get; set; }
        /// <summary>
        /// The retry count and the wait between retries for file generation are Int32, so a missing
        /// element deserializes as 0 rather than null.
        /// </summary>
        [DataMember]
        public Int32 CONFIG_NoOfRetryAttemptForFileGen { get; set; }
        [DataMember]
        public Int32 CONFIG_TimeLangBetweenRetryAttempt { get; set; }
        [DataMember]
        public bool CONFIG_UseProcessExternalAPIResponse { get; set; }
        [DataMember]
        public string Config_SCTRSCRequestProducts { get; set; }
        [DataMember]
        public string Config_SCTRSCRequestDefaultInterval { get; set; }
        [DataMember]
        public string Config_SCTRSCRequestRetryInterval { get; set; }
        [DataMember]
        public string Config_SCTRSCRequestRetryCount { get; set; }
        [DataMember]
        public string CONFIG_CertificateFilePath { get; set; }

        [DataMember]
        public Boolean CONFIG_Use_Option_DealNo_In_STP_TargetFileName { get; set; }
        [DataMember]
        public Boolean CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID { get; set; }

        /// <summary>
        /// The three assignments match the default value of bool. DataContractSerializer does not
        /// run this constructor when it rebuilds an instance, so these lines only affect objects
        /// created with new.
        /// </summary>
        public Config_Data()
        {
            this.CONFIG_UseProcessExternalAPIResponse = false;
            this.CONFIG_Use_Option_DealNo_In_STP_TargetFileName = false;
            this.CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID = false;
        }
        /// <summary>
        /// MIFID_AttemptCount and MIFID_IntervalBtwAttempt are separate members from
        /// CONFIG_MIFID_AttemptCount and CONFIG_MIFID_IntervalBtwAttempt. Each is serialized under
        /// its own name, and setting one does not set the other.
        /// </summary>
        [DataMember]
        public String MIFID_AttemptCount { get; set; }
        [DataMember]
        public String MIFID_FromEmailID { get; set; }
        [DataMember]
        public String MIFID_ToEmailID { get; set; }
        [DataMember]
        public String MIFID_CCEmailID { get; set; }
        [DataMember]
        public String MIFID_EmailSubject { get; set; }
        [DataMember]
        public String MIFID_EmailBody { get; set; }
        [DataMember]
        public String Show_WebMethodCredentials { get; set; }
        [DataMember]
        public String MIFID_IntervalBtwAttempt { get; set; }
    }
}
