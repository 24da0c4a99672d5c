namespace PelroRio.Services.DCI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator"+
        "", "15.0.1.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/PelroRioWeb_WebService/DCDDealEntry/PELRORIO_WEBSRV_StaticData.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_STATIC_PELRORIO_WEBSRV_StaticData {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_STATIC_PELRORIO_WEBSRV_StaticData"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/PelroRioWeb_WebService/RM_Log/RM_Log.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_RMLOG_RM_Log {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_RMLOG_RM_Log"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/finiqweb_webservice/Web_DCDDealEntry/Web_DCD_Deal_Entry.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_DEALENTRY_Web_DCD_Deal_Entry {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_DEALENTRY_Web_DCD_Deal_Entry"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/finiqweb_webService/APIFunction/Validator/PelroRio_Validator.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_VALIDATOR_PelroRio_Validator {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_VALIDATOR_PelroRio_Validator"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/finiqweb_webservice/PublishMatrix/PublishMatrix.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_PUBLISHMATRIX_PublishMatrix {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_PUBLISHMATRIX_PublishMatrix"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/PelroRioWeb_WebService/DCDDealEntry/PELRORIO_WEBSRV_MarketData.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_MARKET_PELRORIO_WEBSRV_MarketData {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_MARKET_PELRORIO_WEBSRV_MarketData"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/finiqweb_webservice/DCDBarrierEntry/PELRORIO_WEBSRV_MarketDataBarrier." +
            "asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_MARKETBARRIER_PELRORIO_WEBSRV_MarketDataBarrier {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_MARKETBARRIER_PELRORIO_WEBSRV_MarketDataBarrier"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/finiqweb_webService/APIFunction/APIFunction.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_DCDCALC_APIFunction {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_DCDCALC_APIFunction"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/PelroRioWeb_WebService/API_ExternalPricing/PELRORIO_WEBSRV_ExternalPricin" +
            "gAPI.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_ExternalPricingAPI_PELRORIO_WEBSRV_ExternalPricingAPI {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_ExternalPricingAPI_PELRORIO_WEBSRV_ExternalPricingAPI"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/PelroRioWeb_WebService/API_ExternalPricing_VSL/PELRORIO_WEBSRV_External" +
            "PricingAPI_VSL.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string PelroRio_Services_DCI_WR_ExternalPricingAPI_VSL_PELRORIO_WEBSRV_ExternalPricingAPI_VSL {
            get {
                return ((string)(this["PelroRio_Services_DCI_WR_ExternalPricingAPI_VSL_PELRORIO_WEBSRV_ExternalPricingAPI_VSL"]));
            }
        }
    }
}
