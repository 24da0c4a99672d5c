/*
 * Defines the XML message bodies for a set of request/response operations, each class serialized
 * by XmlSerializer as its own root element in the shared service namespace, with the root element
 * named after the class. Request classes carry the arguments of one call and response classes wrap
 * its single return value. Value-typed members (long, int, bool) each come paired with an
 * XmlIgnore'd "Specified" flag. The serializer writes such a value only when its flag is true, and
 * sets the flag when it reads the element. Reference-typed members are declared nillable, so a
 * null value is written as an explicit nil element instead of being dropped.
 */
namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes
{
    /// <summary>
    /// Request body for the paged export query. A caller fills the filter array and string
    /// criteria, then sets rowsPerPage and pageNo together with their Specified flags so the paging
    /// values actually reach the wire.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getDataFromUSPCustomFilterExportToExcel
    {
        
        /// <summary>
        /// Holds the caller's array as given, with no copy or validation, so later changes to the
        /// array by the caller show up in what gets serialized.
        /// </summary>
        private Filter[] filterField;
        
        private string loginField;
        
        /// <summary>
        /// Paging values start at zero and have no range check here. Any bounds rules are left to
        /// whoever reads the message.
        /// </summary>
        private long rowsPerPageField;
        
        /// <summary>
        /// Starts false, so a fresh instance sends no rowsPerPage element even after rowsPerPage is
        /// assigned, until this flag is set to true.
        /// </summary>
        private bool rowsPerPageFieldSpecified;
        
        private long pageNoField;
        
        private bool pageNoFieldSpecified;
        
        private string customFilterField;
        
        private string dateFilterNameField;
        
        private string product_IdField;
        
        private string paymentTypeField;
        
        private string i_strApplyDealCreatedByFilterField;
        
        private string includeAllDateField;
        
        /// <summary>
        /// A null array becomes a single nil wrapper element and an empty array becomes an empty
        /// wrapper. Each Filter item is written in the data-contract namespace named here, not in
        /// the root's namespace.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
        public Filter[] filter
        {
            get
            {
                return this.filterField;
            }
            set
            {
                this.filterField = value;
            }
        }
        
        /// <summary>
        /// Because IsNullable is true, a null login still produces an element marked xsi:nil rather
        /// than being left out, so the receiver can see an explicit null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string login
        {
            get
            {
                return this.loginField;
            }
            set
            {
                this.loginField = value;
            }
        }
        
        /// <summary>
        /// Written only when rowsPerPageSpecified is true. For example, rowsPerPage = 50 with the
        /// flag left false serializes no rowsPerPage element at all.
        /// </summary>
        public long rowsPerPage
        {
            get
            {
                return this.rowsPerPageField;
            }
            set
            {
                this.rowsPerPageField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps this flag off the wire. When a message is read, the serializer sets it
        /// to true only if a rowsPerPage element was present, which tells an explicit 0 apart from
        /// an absent value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rowsPerPageSpecified
        {
            get
            {
                return this.rowsPerPageFieldSpecified;
            }
            set
            {
                this.rowsPerPageFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Same pairing as rowsPerPage: pageNo = 3 is only sent if pageNoSpecified is also set to
        /// true.
        /// </summary>
        public long pageNo
        {
            get
            {
                return this.pageNoField;
            }
            set
            {
                this.pageNoField = value;
            }
        }
        
        /// <summary>
        /// Reads back false when the incoming XML had no pageNo element, in which case pageNo keeps
        /// its default of 0.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pageNoSpecified
        {
            get
            {
                return this.pageNoFieldSpecified;
            }
            set
            {
                this.pageNoFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Passed through as an opaque string. This class does not parse or check its content.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string customFilter
        {
            get
            {
                return this.customFilterField;
            }
            set
            {
                this.customFilterField = value;
            }
        }
        
        /// <summary>
        /// Like the other string criteria, null is sent as a nil element and an empty string as an
        /// empty element, so the two reach the receiver differently.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string dateFilterName
        {
            get
            {
                return this.dateFilterNameField;
            }
            set
            {
                this.dateFilterNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string product_Id
        {
            get
            {
                return this.product_IdField;
            }
            set
            {
                this.product_IdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string paymentType
        {
            get
            {
                return this.paymentTypeField;
            }
            set
            {
                this.paymentTypeField = value;
            }
        }
        
        /// <summary>
        /// The element name is taken from the property name exactly, including the leading capital
        /// I, even though the backing field is lower-case. Renaming this property changes the wire
        /// name.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_strApplyDealCreatedByFilter
        {
            get
            {
                return this.i_strApplyDealCreatedByFilterField;
            }
            set
            {
                this.i_strApplyDealCreatedByFilterField = value;
            }
        }
        
        /// <summary>
        /// Kept as a string rather than a bool, so it has no Specified flag and whatever text is
        /// assigned is sent unchanged.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IncludeAllDate
        {
            get
            {
                return this.includeAllDateField;
            }
            set
            {
                this.includeAllDateField = value;
            }
        }
    }


    /// <summary>
    /// Response body for the export call. It carries back a single string result in the same
    /// namespace as the request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getDataFromUSPCustomFilterExportToExcelResponse
    {
        
        private string getDataFromUSPCustomFilterExportToExcelResultField;
        
        /// <summary>
        /// A null result is carried as a nil element, so callers must expect null here as well as
        /// empty text.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string getDataFromUSPCustomFilterExportToExcelResult
        {
            get
            {
                return this.getDataFromUSPCustomFilterExportToExcelResultField;
            }
            set
            {
                this.getDataFromUSPCustomFilterExportToExcelResultField = value;
            }
        }
    }

    /// <summary>
    /// Request body that mixes nillable strings with two value-typed members, buttonid and
    /// noteMasterID, each gated by its own Specified flag.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getModeButtonDetails_AddOn
    {
        
        private string functionNameField;
        
        private string tokenidField;
        
        private string entityidField;
        
        /// <summary>
        /// Field pair read through buttonid and buttonidSpecified. The value defaults to 0 and the
        /// flag to false.
        /// </summary>
        private long buttonidField;
        
        private bool buttonidFieldSpecified;
        
        /// <summary>
        /// Declared as bool, so the element carries true/false text, and it only appears when
        /// noteMasterIDSpecified is true.
        /// </summary>
        private bool noteMasterIDField;
        
        private bool noteMasterIDFieldSpecified;
        
        private string userIDField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string functionName
        {
            get
            {
                return this.functionNameField;
            }
            set
            {
                this.functionNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tokenid
        {
            get
            {
                return this.tokenidField;
            }
            set
            {
                this.tokenidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string entityid
        {
            get
            {
                return this.entityidField;
            }
            set
            {
                this.entityidField = value;
            }
        }
        
        /// <summary>
        /// Omitted from the output unless buttonidSpecified is true. Setting buttonid = 12 alone
        /// sends nothing for this member.
        /// </summary>
        public long buttonid
        {
            get
            {
                return this.buttonidField;
            }
            set
            {
                this.buttonidField = value;
            }
        }
        
        /// <summary>
        /// Set on deserialization when a buttonid element is present, so it is the only way to tell
        /// a sent 0 from a missing value.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buttonidSpecified
        {
            get
            {
                return this.buttonidFieldSpecified;
            }
            set
            {
                this.buttonidFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Left false and unsent unless its flag is raised. An unsent value reads back as false on
        /// the other side as well.
        /// </summary>
        public bool noteMasterID
        {
            get
            {
                return this.noteMasterIDField;
            }
            set
            {
                this.noteMasterIDField = value;
            }
        }
        
        /// <summary>
        /// Must be set to true alongside noteMasterID for the value to be included in the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool noteMasterIDSpecified
        {
            get
            {
                return this.noteMasterIDFieldSpecified;
            }
            set
            {
                this.noteMasterIDFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// The element name follows the property's capitalization (UserID), not the field's, so the
        /// receiver must expect this exact spelling.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }
    }

    /// <summary>
    /// Single-argument request. A null loginId is still sent, as a nil element.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getFavWorkflowList
    {
        
        private string loginIdField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string loginId
        {
            get
            {
                return this.loginIdField;
            }
            set
            {
                this.loginIdField = value;
            }
        }
    }

    /// <summary>
    /// Request carrying two nillable strings. Their element names are TokenId and loginID, with the
    /// mixed casing taken as-is from the properties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getQueuesforToken
    {
        
        private string tokenIdField;
        
        private string loginIDField;
        
        /// <summary>
        /// Capital-T element name. It differs in casing from the tokenId members of other classes
        /// in this file, and XML element names are case-sensitive.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TokenId
        {
            get
            {
                return this.tokenIdField;
            }
            set
            {
                this.tokenIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string loginID
        {
            get
            {
                return this.loginIDField;
            }
            set
            {
                this.loginIDField = value;
            }
        }
    }

    /// <summary>
    /// Request body of four nillable strings. It has no value-typed members, so nothing here
    /// depends on Specified flags.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class pushTokenQueue
    {
        
        private string tokenIdField;
        
        private string qI_ID_CurrentField;
        
        private string loginField;
        
        private string remarkField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tokenId
        {
            get
            {
                return this.tokenIdField;
            }
            set
            {
                this.tokenIdField = value;
            }
        }
        
        /// <summary>
        /// Serialized under the property's exact name, QI_ID_Current, which includes its
        /// underscores and capitals.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QI_ID_Current
        {
            get
            {
                return this.qI_ID_CurrentField;
            }
            set
            {
                this.qI_ID_CurrentField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string login
        {
            get
            {
                return this.loginField;
            }
            set
            {
                this.loginField = value;
            }
        }
        
        /// <summary>
        /// Null and empty remarks are sent differently, as a nil element and as an empty element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string remark
        {
            get
            {
                return this.remarkField;
            }
            set
            {
                this.remarkField = value;
            }
        }
    }

    /// <summary>
    /// Request with two nillable strings, strQueue and tokenid. The class does no trimming or
    /// matching of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class CheckQueueDuplicate
    {
        
        private string strQueueField;
        
        private string tokenidField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQueue
        {
            get
            {
                return this.strQueueField;
            }
            set
            {
                this.strQueueField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string tokenid
        {
            get
            {
                return this.tokenidField;
            }
            set
            {
                this.tokenidField = value;
            }
        }
    }

    /// <summary>
    /// Response wrapper whose only payload is a bool. Readers should check
    /// CheckQueueDuplicateResultSpecified before trusting the value.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class CheckQueueDuplicateResponse
    {
        
        /// <summary>
        /// Backing pair for the result and its presence flag. Both default to false.
        /// </summary>
        private bool checkQueueDuplicateResultField;
        
        private bool checkQueueDuplicateResultFieldSpecified;
        
        /// <summary>
        /// If the response XML lacks this element, the value stays false, which looks the same as
        /// an explicit false unless the Specified flag is checked.
        /// </summary>
        public bool CheckQueueDuplicateResult
        {
            get
            {
                return this.checkQueueDuplicateResultField;
            }
            set
            {
                this.checkQueueDuplicateResultField = value;
            }
        }
        
        /// <summary>
        /// Becomes true only when the result element was actually present in the deserialized
        /// response.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CheckQueueDuplicateResultSpecified
        {
            get
            {
                return this.checkQueueDuplicateResultFieldSpecified;
            }
            set
            {
                this.checkQueueDuplicateResultFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// One-argument request keyed by loginID, sent as a nil element when null.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class deletePersonalSetting
    {
        
        private string loginIDField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string loginID
        {
            get
            {
                return this.loginIDField;
            }
            set
            {
                this.loginIDField = value;
            }
        }
    }

    /// <summary>
    /// Response wrapper carrying a single bool result with the same presence-flag pattern as
    /// CheckQueueDuplicateResponse.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class deletePersonalSettingResponse
    {
        
        private bool deletePersonalSettingResultField;
        
        private bool deletePersonalSettingResultFieldSpecified;
        
        /// <summary>
        /// Defaults to false when the element is missing, so pair it with
        /// deletePersonalSettingResultSpecified to tell a missing result from a false result.
        /// </summary>
        public bool deletePersonalSettingResult
        {
            get
            {
                return this.deletePersonalSettingResultField;
            }
            set
            {
                this.deletePersonalSettingResultField = value;
            }
        }
        
        /// <summary>
        /// Kept out of the XML. It reflects only whether the result element was read, or whether a
        /// writer chose to emit it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool deletePersonalSettingResultSpecified
        {
            get
            {
                return this.deletePersonalSettingResultFieldSpecified;
            }
            set
            {
                this.deletePersonalSettingResultFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Paging-only request. Both members are longs that are sent only when their flags are set, so
    /// a bare new instance serializes as an empty root element.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getDB_QBA_Execution_Trail_Details
    {
        
        private long pageNumberField;
        
        private bool pageNumberFieldSpecified;
        
        private long rowsPerPageField;
        
        private bool rowsPerPageFieldSpecified;
        
        /// <summary>
        /// No lower bound is enforced. A value of 0 or less is serialized as given once
        /// pageNumberSpecified is true.
        /// </summary>
        public long pageNumber
        {
            get
            {
                return this.pageNumberField;
            }
            set
            {
                this.pageNumberField = value;
            }
        }
        
        /// <summary>
        /// Must be raised for pageNumber to appear. For example, pageNumber = 2 with this flag true
        /// yields a pageNumber element with text 2.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pageNumberSpecified
        {
            get
            {
                return this.pageNumberFieldSpecified;
            }
            set
            {
                this.pageNumberFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Uses the same name as the export request's rowsPerPage but is a separate member, each
        /// with its own Specified flag.
        /// </summary>
        public long rowsPerPage
        {
            get
            {
                return this.rowsPerPageField;
            }
            set
            {
                this.rowsPerPageField = value;
            }
        }
        
        /// <summary>
        /// Left false, the element is skipped and the receiver gets no page size from this message.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rowsPerPageSpecified
        {
            get
            {
                return this.rowsPerPageFieldSpecified;
            }
            set
            {
                this.rowsPerPageFieldSpecified = value;
            }
        }
    }

    /// <summary>
    /// Request holding a single reference number string, nillable like the other strings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getDB_QBA_Execution_Trail_Particular_Ref_No
    {
        
        private string refNoField;
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string refNo
        {
            get
            {
                return this.refNoField;
            }
            set
            {
                this.refNoField = value;
            }
        }
    }

    /// <summary>
    /// Request pairing a login with a reference number. Both are nillable strings named after the
    /// capitalized properties, LoginId and PelroRioRefNo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetAllProductButtons
    {
        
        private string loginIdField;
        
        private string pelroRioRefNoField;
        
        /// <summary>
        /// Capital-L element name. It is distinct from the loginId elements used by
        /// getFavWorkflowList and getCustomViewData.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginId
        {
            get
            {
                return this.loginIdField;
            }
            set
            {
                this.loginIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PelroRioRefNo
        {
            get
            {
                return this.pelroRioRefNoField;
            }
            set
            {
                this.pelroRioRefNoField = value;
            }
        }
    }


    /// <summary>
    /// Request combining an int id with a login string. The int follows the same Specified gating
    /// as the long members elsewhere.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class getCustomViewData {
        
        /// <summary>
        /// Declared as int rather than long, so values above Int32.MaxValue (2147483647) cannot be
        /// held or sent.
        /// </summary>
        private int wtmIdField;
        
        private bool wtmIdFieldSpecified;
        
        private string loginIdField;
        
        /// <summary>
        /// Serialized only when wtmIdSpecified is true, so wtmId = 7 alone produces no wtmId
        /// element.
        /// </summary>
        public int wtmId {
            get {
                return this.wtmIdField;
            }
            set {
                this.wtmIdField = value;
            }
        }
        
        /// <summary>
        /// Set to true when a wtmId element is read, which lets a sent 0 be told apart from an
        /// absent one.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wtmIdSpecified {
            get {
                return this.wtmIdFieldSpecified;
            }
            set {
                this.wtmIdFieldSpecified = value;
            }
        }
        
        /// <summary>
        /// Lower-case loginId element, sent as nil when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string loginId {
            get {
                return this.loginIdField;
            }
            set {
                this.loginIdField = value;
            }
        }
    }
}
