// The completion events of the asynchronous calls of the web reference, as the proxy generator writes them:
// the proxy in this folder raises them, and their types were not in the code.
namespace PelroRio.Services.DCI.WR_MARKETBARRIER {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Calculate_Delta_AmountCompletedEventHandler(object sender, Calculate_Delta_AmountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void DepoToYield_PelroRioCompletedEventHandler(object sender, DepoToYield_PelroRioCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void GetYearBasisForCcyCompletedEventHandler(object sender, GetYearBasisForCcyCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_DCX_DeltaPercentage_CALLCompletedEventHandler(object sender, Get_DCX_DeltaPercentage_CALLCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_DCX_DeltaPercentage_PUTCompletedEventHandler(object sender, Get_DCX_DeltaPercentage_PUTCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_Exotic_TypesCompletedEventHandler(object sender, Get_Exotic_TypesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_Exotic_Types_UserSubProductMappingCompletedEventHandler(object sender, Get_Exotic_Types_UserSubProductMappingCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Get_ProductDetailsCompletedEventHandler(object sender, Get_ProductDetailsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_Get_Premium_Spread_Exotic_MultCompletedEventHandler(object sender, PELRORIO_WEBMTD_Get_Premium_Spread_Exotic_MultCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_VB_PCall_FX_2TCompletedEventHandler(object sender, PELRORIO_WEBMTD_VB_PCall_FX_2TCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PELRORIO_WEBMTD_VegaBasedAdjustmentinVolCompletedEventHandler(object sender, PELRORIO_WEBMTD_VegaBasedAdjustmentinVolCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_WEBMTD_Barrier_PremiumCalculatorCompletedEventHandler(object sender, PelroRio_WEBMTD_Barrier_PremiumCalculatorCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_WEBMTD_Barrier_PremiumCalculator_V2CompletedEventHandler(object sender, PelroRio_WEBMTD_Barrier_PremiumCalculator_V2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void PelroRio_WEBMTD_Barrier_PremiumCalculator_V3CompletedEventHandler(object sender, PelroRio_WEBMTD_Barrier_PremiumCalculator_V3CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Save_Deal_BarrierCompletedEventHandler(object sender, Save_Deal_BarrierCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void Save_RFQLog_BarrierCompletedEventHandler(object sender, Save_RFQLog_BarrierCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void VB_OptionType_FX_BSCompletedEventHandler(object sender, VB_OptionType_FX_BSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public delegate void VB_OptionType_FX_BS_v2CompletedEventHandler(object sender, VB_OptionType_FX_BS_v2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Calculate_Delta_AmountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Calculate_Delta_AmountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class DepoToYield_PelroRioCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal DepoToYield_PelroRioCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public long Result { get { this.RaiseExceptionIfNecessary(); return ((long)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class GetYearBasisForCcyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetYearBasisForCcyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Get_DCX_DeltaPercentage_CALLCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get_DCX_DeltaPercentage_CALLCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Get_DCX_DeltaPercentage_PUTCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get_DCX_DeltaPercentage_PUTCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Get_Exotic_TypesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get_Exotic_TypesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Get_Exotic_Types_UserSubProductMappingCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get_Exotic_Types_UserSubProductMappingCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Get_ProductDetailsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Get_ProductDetailsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_WEBMTD_Get_Premium_Spread_Exotic_MultCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_WEBMTD_Get_Premium_Spread_Exotic_MultCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_WEBMTD_VB_PCall_FX_2TCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_WEBMTD_VB_PCall_FX_2TCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public double Result { get { this.RaiseExceptionIfNecessary(); return ((double)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PELRORIO_WEBMTD_VegaBasedAdjustmentinVolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PELRORIO_WEBMTD_VegaBasedAdjustmentinVolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PelroRio_WEBMTD_Barrier_PremiumCalculatorCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PelroRio_WEBMTD_Barrier_PremiumCalculatorCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PelroRio_WEBMTD_Barrier_PremiumCalculator_V2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PelroRio_WEBMTD_Barrier_PremiumCalculator_V2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class PelroRio_WEBMTD_Barrier_PremiumCalculator_V3CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal PelroRio_WEBMTD_Barrier_PremiumCalculator_V3CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Save_Deal_BarrierCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Save_Deal_BarrierCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class Save_RFQLog_BarrierCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal Save_RFQLog_BarrierCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class VB_OptionType_FX_BSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VB_OptionType_FX_BSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public double Result { get { this.RaiseExceptionIfNecessary(); return ((double)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    public class VB_OptionType_FX_BS_v2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal VB_OptionType_FX_BS_v2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }
        public Database_Transaction_Response Result { get { this.RaiseExceptionIfNecessary(); return ((Database_Transaction_Response)(this.results[0])); } }
    }
}
