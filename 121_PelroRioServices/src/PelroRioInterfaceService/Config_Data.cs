/*
 * Holds a flat set of configuration values as a data contract so they can be serialized, sent and
 * rebuilt as one object. Each setting is a private backing field wrapped by an internal property;
 * the properties are what the data contract serializer reads and writes, and each setter stores
 * the new value and raises PropertyChanged only when it differs from the old one. Most settings
 * are plain strings, with two ints and four bools, and the class does no parsing, validation or
 * defaulting of its own. ExtensionData carries any incoming elements that match no member, so they
 * can be written back out unchanged. Every setter goes through RaisePropertyChanged, which is the
 * only place the event is fired.
 */
namespace PelroRio.Services.PelroRioInterfaceService {
    
    
    /// <summary>
    /// Marks the type for formatter-based serialization as well; when the data contract serializer
    /// handles the type, the DataContract attribute below decides the wire shape and this attribute
    /// does not.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Config_Data", Namespace="http://PelroRio.com/DataContracts/Config_Data")]
    internal class Config_Data : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Excluded from formatter-based serialization; the extension data is only meaningful to
        /// the data contract serializer, which reaches it through the ExtensionData property.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// OptionalField means a formatter-based stream that lacks this field still deserializes,
        /// leaving the field at null; the same attribute pattern repeats on every backing field
        /// below.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_CARRIAGE_RETURN_CHARACTERField;
        
        /// <summary>
        /// Like every string setting here, this stays null until a value is set or deserialized, so
        /// readers of the property must be ready for null as well as empty text.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_CertificateFilePathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_ENABLETIMEZONEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGENField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_Email_Service_Call_From_InterfaceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_FILEGENDETAILSLOGField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_GENERATE_INTERFACE_BLANK_FILEField;
        
        /// <summary>
        /// The two heart-beat settings are strings, not numbers; any interval arithmetic needs the
        /// caller to parse them first, and this class does not check that they parse.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_HEART_BEAT_EXE_INTERVALField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_HEART_BEAT_SERVICE_INTERVALField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YNField;
        
        /// <summary>
        /// Held as raw text rather than a DateTime, so the date format is whatever the sender
        /// wrote; nothing in this class interprets or normalises it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_INTERFACE_GOLIVE_CUTOFF_DATEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_INTERFACE_LOGPATH_FROM_INTMAPField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_INTERFACE_METHODField;
        
        /// <summary>
        /// Despite the unit in its name, this is stored as a string, so a value such as "30" must
        /// be converted by whoever reads it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_Import_Receive_Time_Out_In_SecondsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_Interface_Export_Event_Based_MessageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_MASTER_DATE_FORMATField;
        
        /// <summary>
        /// The attempt count and the interval that follows are both strings, unlike the int retry
        /// settings further down; code handling both kinds must convert these two and not the
        /// others.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_MIFID_AttemptCountField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_MIFID_IntervalBtwAttemptField;
        
        /// <summary>
        /// An int field with no initializer, so it holds 0 when the value is absent from the
        /// payload or never set; callers cannot tell "absent" from an explicit 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CONFIG_NoOfRetryAttemptForFileGenField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_Send_AckNack_NotificationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_Send_Email_Alert_From_InterfaceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_TRADING_END_TIMEField;
        
        /// <summary>
        /// Also an int defaulting to 0; a reader that uses this as a wait between retries gets no
        /// delay when the setting is missing.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CONFIG_TimeLangBetweenRetryAttemptField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CONFIG_USETRISTATEOPTIONEXPORTField;
        
        /// <summary>
        /// The bool settings default to false when absent, so a missing element reads the same as
        /// an explicit false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CONFIG_UseProcessExternalAPIResponseField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CONFIG_Use_Option_DealNo_In_STP_TargetFileNameField;
        
        /// <summary>
        /// Fields and properties with the Config_ prefix sort after every CONFIG_ member under
        /// ordinal comparison, because 'O' (0x4F) comes before 'o' (0x6F); this is the order the
        /// serializer emits them in.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_SCTRSCRequestDefaultIntervalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_SCTRSCRequestProductsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_SCTRSCRequestRetryCountField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_SCTRSCRequestRetryIntervalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_SFTP_Archive_File_PathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_SFTP_Batch_Log_File_PathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_SFTP_ClientExePAthField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_SFTP_Template_File_PathField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_USE_MQ_Static_Connection_PoolField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_USE_Message_ExpiryField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_USE_Message_Expiry_In_SecondsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAMEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Config_USE_Save_Monitor_Transaction_DetailField;
        
        /// <summary>
        /// The last backing field and one of four bools; like the others it starts false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool Config_UseProductWiseStoredProcedureField;
        
        /// <summary>
        /// Hidden from designers and property grids. The serializer fills this on read with any
        /// elements it could not match to a DataMember, and writes them back on output, so a newer
        /// sender's extra settings are not lost when this object is passed on.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                // Returns null until the serializer has stored something or a caller has assigned
                // it.
                return this.extensionDataField;
            }
            set {
                // No change notification is raised here, unlike the setting properties, so
                // listeners are not told when extension data is replaced.
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// With no Name given, the element name on the wire is the property name exactly as
        /// spelled, including case; renaming the property renames the element and breaks exchange
        /// with any peer using the old name. With no Order given, members are written in ordinal
        /// name order, so CONFIG_CARRIAGE_RETURN_CHARACTER precedes CONFIG_CertificateFilePath
        /// because 'A' sorts before 'e'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_CARRIAGE_RETURN_CHARACTER {
            get {
                return this.CONFIG_CARRIAGE_RETURN_CHARACTERField;
            }
            set {
                // Strings are compared by reference, not by content: assigning "X" when the field
                // already holds a different string object that also reads "X" still stores it and
                // raises the event, while assigning null over null, or the same instance again,
                // does neither.
                if ((object.ReferenceEquals(this.CONFIG_CARRIAGE_RETURN_CHARACTERField, value) != true)) {
                    this.CONFIG_CARRIAGE_RETURN_CHARACTERField = value;
                    // The name passed must match the property name exactly; listeners filter on
                    // this text, and a mismatch would make them miss the change.
                    this.RaisePropertyChanged("CONFIG_CARRIAGE_RETURN_CHARACTER");
                }
            }
        }
        
        /// <summary>
        /// Member is internal, yet the data contract serializer still reads and writes it because
        /// it carries DataMember; access modifiers do not hide data members from the serializer.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_CertificateFilePath {
            get {
                return this.CONFIG_CertificateFilePathField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_CertificateFilePathField, value) != true)) {
                    this.CONFIG_CertificateFilePathField = value;
                    this.RaisePropertyChanged("CONFIG_CertificateFilePath");
                }
            }
        }
        
        /// <summary>
        /// Same getter and setter pattern as above: read the backing field, write it only on a
        /// reference change, then notify.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_ENABLETIMEZONE {
            get {
                return this.CONFIG_ENABLETIMEZONEField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_ENABLETIMEZONEField, value) != true)) {
                    this.CONFIG_ENABLETIMEZONEField = value;
                    this.RaisePropertyChanged("CONFIG_ENABLETIMEZONE");
                }
            }
        }
        
        /// <summary>
        /// During deserialization the serializer assigns through this setter, but the new object
        /// has no subscribers yet, so RaisePropertyChanged finds a null handler and fires nothing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN {
            get {
                return this.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGENField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGENField, value) != true)) {
                    this.CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGENField = value;
                    this.RaisePropertyChanged("CONFIG_EXPORT_TRADE_MESSAGE_FROM_FILEGEN");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_Email_Service_Call_From_Interface {
            get {
                return this.CONFIG_Email_Service_Call_From_InterfaceField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_Email_Service_Call_From_InterfaceField, value) != true)) {
                    this.CONFIG_Email_Service_Call_From_InterfaceField = value;
                    this.RaisePropertyChanged("CONFIG_Email_Service_Call_From_Interface");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_FILEGENDETAILSLOG {
            get {
                return this.CONFIG_FILEGENDETAILSLOGField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_FILEGENDETAILSLOGField, value) != true)) {
                    this.CONFIG_FILEGENDETAILSLOGField = value;
                    this.RaisePropertyChanged("CONFIG_FILEGENDETAILSLOG");
                }
            }
        }
        
        /// <summary>
        /// A string holding a setting whose name reads like a switch; the class imposes no fixed
        /// set of values, so any text, including empty, is accepted as is.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_GENERATE_INTERFACE_BLANK_FILE {
            get {
                return this.CONFIG_GENERATE_INTERFACE_BLANK_FILEField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_GENERATE_INTERFACE_BLANK_FILEField, value) != true)) {
                    this.CONFIG_GENERATE_INTERFACE_BLANK_FILEField = value;
                    this.RaisePropertyChanged("CONFIG_GENERATE_INTERFACE_BLANK_FILE");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_HEART_BEAT_EXE_INTERVAL {
            get {
                return this.CONFIG_HEART_BEAT_EXE_INTERVALField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_HEART_BEAT_EXE_INTERVALField, value) != true)) {
                    this.CONFIG_HEART_BEAT_EXE_INTERVALField = value;
                    this.RaisePropertyChanged("CONFIG_HEART_BEAT_EXE_INTERVAL");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_HEART_BEAT_SERVICE_INTERVAL {
            get {
                return this.CONFIG_HEART_BEAT_SERVICE_INTERVALField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_HEART_BEAT_SERVICE_INTERVALField, value) != true)) {
                    this.CONFIG_HEART_BEAT_SERVICE_INTERVALField = value;
                    this.RaisePropertyChanged("CONFIG_HEART_BEAT_SERVICE_INTERVAL");
                }
            }
        }
        
        /// <summary>
        /// The trailing YN in the name is kept verbatim because it is the element name; consumers
        /// decide what text counts as yes.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN {
            get {
                return this.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YNField, value) != true)) {
                    this.CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YNField = value;
                    this.RaisePropertyChanged("CONFIG_INTERFACE_CHECK_CUT_OFF_TIME_YN");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE {
            get {
                return this.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATEField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATEField, value) != true)) {
                    this.CONFIG_INTERFACE_GOLIVE_CUTOFF_DATEField = value;
                    this.RaisePropertyChanged("CONFIG_INTERFACE_GOLIVE_CUTOFF_DATE");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_INTERFACE_LOGPATH_FROM_INTMAP {
            get {
                return this.CONFIG_INTERFACE_LOGPATH_FROM_INTMAPField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_INTERFACE_LOGPATH_FROM_INTMAPField, value) != true)) {
                    this.CONFIG_INTERFACE_LOGPATH_FROM_INTMAPField = value;
                    this.RaisePropertyChanged("CONFIG_INTERFACE_LOGPATH_FROM_INTMAP");
                }
            }
        }
        
        /// <summary>
        /// Setting this to a new string raises PropertyChanged with "CONFIG_INTERFACE_METHOD" once
        /// per distinct assignment, following the reference rule described for the first property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_INTERFACE_METHOD {
            get {
                return this.CONFIG_INTERFACE_METHODField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_INTERFACE_METHODField, value) != true)) {
                    this.CONFIG_INTERFACE_METHODField = value;
                    this.RaisePropertyChanged("CONFIG_INTERFACE_METHOD");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_Import_Receive_Time_Out_In_Seconds {
            get {
                return this.CONFIG_Import_Receive_Time_Out_In_SecondsField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_Import_Receive_Time_Out_In_SecondsField, value) != true)) {
                    this.CONFIG_Import_Receive_Time_Out_In_SecondsField = value;
                    this.RaisePropertyChanged("CONFIG_Import_Receive_Time_Out_In_Seconds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_Interface_Export_Event_Based_Message {
            get {
                return this.CONFIG_Interface_Export_Event_Based_MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_Interface_Export_Event_Based_MessageField, value) != true)) {
                    this.CONFIG_Interface_Export_Event_Based_MessageField = value;
                    this.RaisePropertyChanged("CONFIG_Interface_Export_Event_Based_Message");
                }
            }
        }
        
        /// <summary>
        /// Held as plain text; the class applies no format check, so an invalid pattern surfaces
        /// only where a consumer uses it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_MASTER_DATE_FORMAT {
            get {
                return this.CONFIG_MASTER_DATE_FORMATField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_MASTER_DATE_FORMATField, value) != true)) {
                    this.CONFIG_MASTER_DATE_FORMATField = value;
                    this.RaisePropertyChanged("CONFIG_MASTER_DATE_FORMAT");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_MIFID_AttemptCount {
            get {
                return this.CONFIG_MIFID_AttemptCountField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_MIFID_AttemptCountField, value) != true)) {
                    this.CONFIG_MIFID_AttemptCountField = value;
                    this.RaisePropertyChanged("CONFIG_MIFID_AttemptCount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_MIFID_IntervalBtwAttempt {
            get {
                return this.CONFIG_MIFID_IntervalBtwAttemptField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_MIFID_IntervalBtwAttemptField, value) != true)) {
                    this.CONFIG_MIFID_IntervalBtwAttemptField = value;
                    this.RaisePropertyChanged("CONFIG_MIFID_IntervalBtwAttempt");
                }
            }
        }
        
        /// <summary>
        /// Value-type properties compare with Equals instead of ReferenceEquals, so notification
        /// depends on the numeric value alone.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int CONFIG_NoOfRetryAttemptForFileGen {
            get {
                return this.CONFIG_NoOfRetryAttemptForFileGenField;
            }
            set {
                // Worked example: with the field at 0, setting 3 stores 3 and raises one event;
                // setting 3 again compares 3.Equals(3), finds them equal and does nothing.
                if ((this.CONFIG_NoOfRetryAttemptForFileGenField.Equals(value) != true)) {
                    this.CONFIG_NoOfRetryAttemptForFileGenField = value;
                    this.RaisePropertyChanged("CONFIG_NoOfRetryAttemptForFileGen");
                }
            }
        }
        
        /// <summary>
        /// Back to the string pattern; mixing int and string settings means a consumer must know
        /// each member's type rather than treating all settings alike.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE {
            get {
                return this.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASEField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASEField, value) != true)) {
                    this.CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASEField = value;
                    this.RaisePropertyChanged("CONFIG_SAVE_EXPORT_TRADE_MESSAGE_TO_DATABASE");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_Send_AckNack_Notification {
            get {
                return this.CONFIG_Send_AckNack_NotificationField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_Send_AckNack_NotificationField, value) != true)) {
                    this.CONFIG_Send_AckNack_NotificationField = value;
                    this.RaisePropertyChanged("CONFIG_Send_AckNack_Notification");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_Send_Email_Alert_From_Interface {
            get {
                return this.CONFIG_Send_Email_Alert_From_InterfaceField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_Send_Email_Alert_From_InterfaceField, value) != true)) {
                    this.CONFIG_Send_Email_Alert_From_InterfaceField = value;
                    this.RaisePropertyChanged("CONFIG_Send_Email_Alert_From_Interface");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_TRADING_END_TIME {
            get {
                return this.CONFIG_TRADING_END_TIMEField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_TRADING_END_TIMEField, value) != true)) {
                    this.CONFIG_TRADING_END_TIMEField = value;
                    this.RaisePropertyChanged("CONFIG_TRADING_END_TIME");
                }
            }
        }
        
        /// <summary>
        /// The spelling of this member is the contract name and must stay as it stands; correcting
        /// it would rename the wire element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int CONFIG_TimeLangBetweenRetryAttempt {
            get {
                return this.CONFIG_TimeLangBetweenRetryAttemptField;
            }
            set {
                // Equals on an int is a value comparison, so only a real change in the number
                // reaches the event.
                if ((this.CONFIG_TimeLangBetweenRetryAttemptField.Equals(value) != true)) {
                    this.CONFIG_TimeLangBetweenRetryAttemptField = value;
                    this.RaisePropertyChanged("CONFIG_TimeLangBetweenRetryAttempt");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string CONFIG_USETRISTATEOPTIONEXPORT {
            get {
                return this.CONFIG_USETRISTATEOPTIONEXPORTField;
            }
            set {
                if ((object.ReferenceEquals(this.CONFIG_USETRISTATEOPTIONEXPORTField, value) != true)) {
                    this.CONFIG_USETRISTATEOPTIONEXPORTField = value;
                    this.RaisePropertyChanged("CONFIG_USETRISTATEOPTIONEXPORT");
                }
            }
        }
        
        /// <summary>
        /// For bools the same Equals test applies: true over true or false over false raises
        /// nothing, a flip raises exactly one event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool CONFIG_UseProcessExternalAPIResponse {
            get {
                return this.CONFIG_UseProcessExternalAPIResponseField;
            }
            set {
                if ((this.CONFIG_UseProcessExternalAPIResponseField.Equals(value) != true)) {
                    this.CONFIG_UseProcessExternalAPIResponseField = value;
                    this.RaisePropertyChanged("CONFIG_UseProcessExternalAPIResponse");
                }
            }
        }
        
        /// <summary>
        /// Another bool; when the element is missing from an incoming payload the field keeps its
        /// default false and no setter runs, so no event either.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID {
            get {
                return this.CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDField;
            }
            set {
                if ((this.CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDField.Equals(value) != true)) {
                    this.CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFIDField = value;
                    this.RaisePropertyChanged("CONFIG_Use_PelroRio_Logic_To_Generate_Control_Id_For_New_Trade_MIFID");
                }
            }
        }
        
        /// <summary>
        /// Setter follows the bool pattern above; only a real flip of the value is stored and
        /// announced.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool CONFIG_Use_Option_DealNo_In_STP_TargetFileName {
            get {
                return this.CONFIG_Use_Option_DealNo_In_STP_TargetFileNameField;
            }
            set {
                if ((this.CONFIG_Use_Option_DealNo_In_STP_TargetFileNameField.Equals(value) != true)) {
                    this.CONFIG_Use_Option_DealNo_In_STP_TargetFileNameField = value;
                    this.RaisePropertyChanged("CONFIG_Use_Option_DealNo_In_STP_TargetFileName");
                }
            }
        }
        
        /// <summary>
        /// First of the Config_ members in ordinal order; its element is emitted after
        /// CONFIG_Use_Option_DealNo_In_STP_TargetFileName because uppercase letters sort before
        /// lowercase.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_SCTRSCRequestDefaultInterval {
            get {
                return this.Config_SCTRSCRequestDefaultIntervalField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_SCTRSCRequestDefaultIntervalField, value) != true)) {
                    this.Config_SCTRSCRequestDefaultIntervalField = value;
                    this.RaisePropertyChanged("Config_SCTRSCRequestDefaultInterval");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_SCTRSCRequestProducts {
            get {
                return this.Config_SCTRSCRequestProductsField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_SCTRSCRequestProductsField, value) != true)) {
                    this.Config_SCTRSCRequestProductsField = value;
                    this.RaisePropertyChanged("Config_SCTRSCRequestProducts");
                }
            }
        }
        
        /// <summary>
        /// Both the retry count and retry interval here are strings, unlike the int retry fields
        /// above, so the two retry groups need different handling by readers.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_SCTRSCRequestRetryCount {
            get {
                return this.Config_SCTRSCRequestRetryCountField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_SCTRSCRequestRetryCountField, value) != true)) {
                    this.Config_SCTRSCRequestRetryCountField = value;
                    this.RaisePropertyChanged("Config_SCTRSCRequestRetryCount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_SCTRSCRequestRetryInterval {
            get {
                return this.Config_SCTRSCRequestRetryIntervalField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_SCTRSCRequestRetryIntervalField, value) != true)) {
                    this.Config_SCTRSCRequestRetryIntervalField = value;
                    this.RaisePropertyChanged("Config_SCTRSCRequestRetryInterval");
                }
            }
        }
        
        /// <summary>
        /// The SFTP path settings are plain text; no path joining, trimming or existence check
        /// happens in this class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_SFTP_Archive_File_Path {
            get {
                return this.Config_SFTP_Archive_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_SFTP_Archive_File_PathField, value) != true)) {
                    this.Config_SFTP_Archive_File_PathField = value;
                    this.RaisePropertyChanged("Config_SFTP_Archive_File_Path");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_SFTP_Batch_Log_File_Path {
            get {
                return this.Config_SFTP_Batch_Log_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_SFTP_Batch_Log_File_PathField, value) != true)) {
                    this.Config_SFTP_Batch_Log_File_PathField = value;
                    this.RaisePropertyChanged("Config_SFTP_Batch_Log_File_Path");
                }
            }
        }
        
        /// <summary>
        /// The mixed case in "PAth" is part of the element name on the wire and must be kept as is
        /// for the member to bind.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_SFTP_ClientExePAth {
            get {
                return this.Config_SFTP_ClientExePAthField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_SFTP_ClientExePAthField, value) != true)) {
                    this.Config_SFTP_ClientExePAthField = value;
                    this.RaisePropertyChanged("Config_SFTP_ClientExePAth");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_SFTP_Template_File_Path {
            get {
                return this.Config_SFTP_Template_File_PathField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_SFTP_Template_File_PathField, value) != true)) {
                    this.Config_SFTP_Template_File_PathField = value;
                    this.RaisePropertyChanged("Config_SFTP_Template_File_Path");
                }
            }
        }
        
        /// <summary>
        /// Although named like a flag, this is a string, not a bool; whoever reads it decides which
        /// text means on.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_USE_MQ_Static_Connection_Pool {
            get {
                return this.Config_USE_MQ_Static_Connection_PoolField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_USE_MQ_Static_Connection_PoolField, value) != true)) {
                    this.Config_USE_MQ_Static_Connection_PoolField = value;
                    this.RaisePropertyChanged("Config_USE_MQ_Static_Connection_Pool");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_USE_Message_Expiry {
            get {
                return this.Config_USE_Message_ExpiryField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_USE_Message_ExpiryField, value) != true)) {
                    this.Config_USE_Message_ExpiryField = value;
                    this.RaisePropertyChanged("Config_USE_Message_Expiry");
                }
            }
        }
        
        /// <summary>
        /// Stored as text even though the name carries a unit; converting it to a number or
        /// TimeSpan is left to the reader.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_USE_Message_Expiry_In_Seconds {
            get {
                return this.Config_USE_Message_Expiry_In_SecondsField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_USE_Message_Expiry_In_SecondsField, value) != true)) {
                    this.Config_USE_Message_Expiry_In_SecondsField = value;
                    this.RaisePropertyChanged("Config_USE_Message_Expiry_In_Seconds");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME {
            get {
                return this.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAMEField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAMEField, value) != true)) {
                    this.Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAMEField = value;
                    this.RaisePropertyChanged("Config_USE_STP_ADD_OFFSET_TIME_IN_FILE_NAME");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Config_USE_Save_Monitor_Transaction_Detail {
            get {
                return this.Config_USE_Save_Monitor_Transaction_DetailField;
            }
            set {
                if ((object.ReferenceEquals(this.Config_USE_Save_Monitor_Transaction_DetailField, value) != true)) {
                    this.Config_USE_Save_Monitor_Transaction_DetailField = value;
                    this.RaisePropertyChanged("Config_USE_Save_Monitor_Transaction_Detail");
                }
            }
        }
        
        /// <summary>
        /// Last data member in ordinal order and one of the bool settings; its setter uses the same
        /// value comparison as the other bools.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool Config_UseProductWiseStoredProcedure {
            get {
                return this.Config_UseProductWiseStoredProcedureField;
            }
            set {
                // Stores and notifies only on a real change, so repeated assignments of the same
                // bool stay silent.
                if ((this.Config_UseProductWiseStoredProcedureField.Equals(value) != true)) {
                    this.Config_UseProductWiseStoredProcedureField = value;
                    this.RaisePropertyChanged("Config_UseProductWiseStoredProcedure");
                }
            }
        }
        
        /// <summary>
        /// Raised after every effective change to a setting property, never for ExtensionData;
        /// subscribers get the property name, not the old or new value, and must read the property
        /// to see it.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected so a derived type can announce changes to its own members through the same
        /// event; it does not itself check that the name refers to a real property.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a subscriber removed on another thread
            // between the check and the call cannot leave a null to be invoked.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // No subscribers means nothing to do; without this test invoking the empty event would
            // throw a NullReferenceException.
            if ((propertyChanged != null)) {
                // Passes this object as sender, so one handler attached to several instances can
                // tell which one changed.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
