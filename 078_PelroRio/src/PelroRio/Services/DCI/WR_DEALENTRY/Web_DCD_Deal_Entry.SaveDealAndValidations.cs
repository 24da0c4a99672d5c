/*
 * Client-side wrappers for SOAP operations of a remote deal-entry service, covering volatility
 * lookup, strike iteration, enhanced yield, asset details, greeks, pair and system-state checks,
 * exception rules and saving a deal. Most operations come in a blocking form and an event-based
 * form. The blocking form calls Invoke, waits, copies each ref value back out of the returned
 * array and returns element 0 as the Database_Transaction_Response. The event-based form calls
 * InvokeAsync with a per-operation callback field, which is set up on first use. The matching
 * private handler then turns the framework's completion arguments into a typed event.
 */
namespace PelroRio.Services.DCI.WR_DEALENTRY {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class Web_DCD_Deal_Entry : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the strike-iteration call without blocking and returns at once; the outcome
        /// arrives only through PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompleted.
        /// O_StrikeRate is sent as an ordinary request value, and nothing is written back to the
        /// caller's variables. userState travels unchanged to the completed event and can also be
        /// passed to CancelAsync to cancel this one pending call.
        /// </summary>
        public void PelroRio_Vanilla_Get_BS_Strike_Using_IterationsAsync(double SpotRate, string CPFlag, double IR1, double IR2, double Vol, double T_settlement, double T_maturity, double FixDepo, double RMMargin, double MMSpread, double PremSpread, double CustomerYield, string CcyPair, double ExpiryDays, double YearBasisDepo, double YearBasisAlt, string AP_User, double[] FixingDays, double[] ForwardDays, double O_StrikeRate, object userState) {
            // The callback delegate is built on the first call and kept in the field, so later
            // calls reuse the same instance instead of allocating a new one each time.
            if ((this.PelroRio_Vanilla_Get_BS_Strike_Using_IterationsOperationCompleted == null)) {
                this.PelroRio_Vanilla_Get_BS_Strike_Using_IterationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPelroRio_Vanilla_Get_BS_Strike_Using_IterationsOperationCompleted);
            }
            // The array order must match the operation's parameter order: 20 values here, running
            // from SpotRate through O_StrikeRate. The two double arrays are serialized as repeated
            // elements.
            this.InvokeAsync("PelroRio_Vanilla_Get_BS_Strike_Using_Iterations", new object[] {
                        SpotRate,
                        CPFlag,
                        IR1,
                        IR2,
                        Vol,
                        T_settlement,
                        T_maturity,
                        FixDepo,
                        RMMargin,
                        MMSpread,
                        PremSpread,
                        CustomerYield,
                        CcyPair,
                        ExpiryDays,
                        YearBasisDepo,
                        YearBasisAlt,
                        AP_User,
                        FixingDays,
                        ForwardDays,
                        O_StrikeRate}, this.PelroRio_Vanilla_Get_BS_Strike_Using_IterationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the framework posts the completion back through the SendOrPostCallback created
        /// above. The post goes through the synchronization context captured when InvokeAsync was
        /// called, so UI-bound subscribers run on their own thread.
        /// </summary>
        private void OnPelroRio_Vanilla_Get_BS_Strike_Using_IterationsOperationCompleted(object arg) {
            // With no subscriber the result and any error are dropped silently; nothing is thrown
            // back to the caller of the Async method.
            if ((this.PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompleted != null)) {
                // The framework always passes an InvokeCompletedEventArgs here, so the direct cast
                // relies on that contract rather than on a type check.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are handed on unchanged. A failed or
                // cancelled call still raises the event, with Error or Cancelled set.
                this.PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompleted(this, new PelroRio_Vanilla_Get_BS_Strike_Using_IterationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document/literal wrapped binding: the request body is one element named after the
        /// operation, with one child per parameter, and the same shape is used for the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_VolQueryValues", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_VolQueryValues(string oEntityID, string CfgVolType, string CfgGetVolSourceMode, string CfgVolatilitySurfaceModel, string CfgIRMethodToUseForInterpolation, string CfgVolTypeToUseForInterpolation, double oSpotRate, double oStrikeRate, string oCPFlag, string oDepoCcy, string oAltCcy, double oForwardDays, double oExpiryDays, double oYearBasisDepoCcy, double oYearBasisAltCcy, string oAPUser, string oVolQuery_ReadVolatilityMode, ref string oErrorMsg, ref double oVolatility, ref double oIR1, ref double oIR2, ref double oDelta) {
            // Blocks until the response arrives or the call fails; a SOAP fault or transport error
            // surfaces as an exception from Invoke. The ref parameters are sent with their current
            // values as well as read back.
            object[] results = this.Invoke("Get_VolQueryValues", new object[] {
                        oEntityID,
                        CfgVolType,
                        CfgGetVolSourceMode,
                        CfgVolatilitySurfaceModel,
                        CfgIRMethodToUseForInterpolation,
                        CfgVolTypeToUseForInterpolation,
                        oSpotRate,
                        oStrikeRate,
                        oCPFlag,
                        oDepoCcy,
                        oAltCcy,
                        oForwardDays,
                        oExpiryDays,
                        oYearBasisDepoCcy,
                        oYearBasisAltCcy,
                        oAPUser,
                        oVolQuery_ReadVolatilityMode,
                        oErrorMsg,
                        oVolatility,
                        oIR1,
                        oIR2,
                        oDelta});
            // results[0] holds the return value and the ref parameters follow in declaration
            // order. For this call, oErrorMsg is at 1, oVolatility at 2, oIR1 at 3, oIR2 at 4 and
            // oDelta at 5.
            oErrorMsg = ((string)(results[1]));
            // The double elements are unboxed with a direct cast, so each slot must hold a boxed
            // double for the cast to succeed.
            oVolatility = ((double)(results[2]));
            oIR1 = ((double)(results[3]));
            oIR2 = ((double)(results[4]));
            oDelta = ((double)(results[5]));
            // The response object is returned last, after every ref value has been overwritten;
            // the caller sees all outputs together even if the response reports a failure.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. A null state cannot be told apart in
        /// the completed event, and CancelAsync cannot target it.
        /// </summary>
        public void Get_VolQueryValuesAsync(string oEntityID, string CfgVolType, string CfgGetVolSourceMode, string CfgVolatilitySurfaceModel, string CfgIRMethodToUseForInterpolation, string CfgVolTypeToUseForInterpolation, double oSpotRate, double oStrikeRate, string oCPFlag, string oDepoCcy, string oAltCcy, double oForwardDays, double oExpiryDays, double oYearBasisDepoCcy, double oYearBasisAltCcy, string oAPUser, string oVolQuery_ReadVolatilityMode, string oErrorMsg, double oVolatility, double oIR1, double oIR2, double oDelta) {
            // Delegates to the full overload below, so both paths share one callback field and one
            // handler.
            this.Get_VolQueryValuesAsync(oEntityID, CfgVolType, CfgGetVolSourceMode, CfgVolatilitySurfaceModel, CfgIRMethodToUseForInterpolation, CfgVolTypeToUseForInterpolation, oSpotRate, oStrikeRate, oCPFlag, oDepoCcy, oAltCcy, oForwardDays, oExpiryDays, oYearBasisDepoCcy, oYearBasisAltCcy, oAPUser, oVolQuery_ReadVolatilityMode, oErrorMsg, oVolatility, oIR1, oIR2, oDelta, null);
        }
        
        /// <summary>
        /// The last five values are the blocking method's ref parameters, taken here by value. They
        /// are sent in the request, but results reach the caller only through
        /// Get_VolQueryValuesCompletedEventArgs and never through these arguments.
        /// </summary>
        public void Get_VolQueryValuesAsync(string oEntityID, string CfgVolType, string CfgGetVolSourceMode, string CfgVolatilitySurfaceModel, string CfgIRMethodToUseForInterpolation, string CfgVolTypeToUseForInterpolation, double oSpotRate, double oStrikeRate, string oCPFlag, string oDepoCcy, string oAltCcy, double oForwardDays, double oExpiryDays, double oYearBasisDepoCcy, double oYearBasisAltCcy, string oAPUser, string oVolQuery_ReadVolatilityMode, string oErrorMsg, double oVolatility, double oIR1, double oIR2, double oDelta, object userState) {
            // Callback is created lazily and cached, as with every other event-based operation in
            // this class.
            if ((this.Get_VolQueryValuesOperationCompleted == null)) {
                this.Get_VolQueryValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_VolQueryValuesOperationCompleted);
            }
            // Same 22 values and the same order as the blocking call, so the server sees an
            // identical request whichever form is used.
            this.InvokeAsync("Get_VolQueryValues", new object[] {
                        oEntityID,
                        CfgVolType,
                        CfgGetVolSourceMode,
                        CfgVolatilitySurfaceModel,
                        CfgIRMethodToUseForInterpolation,
                        CfgVolTypeToUseForInterpolation,
                        oSpotRate,
                        oStrikeRate,
                        oCPFlag,
                        oDepoCcy,
                        oAltCcy,
                        oForwardDays,
                        oExpiryDays,
                        oYearBasisDepoCcy,
                        oYearBasisAltCcy,
                        oAPUser,
                        oVolQuery_ReadVolatilityMode,
                        oErrorMsg,
                        oVolatility,
                        oIR1,
                        oIR2,
                        oDelta}, this.Get_VolQueryValuesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the volatility query, called through the cached callback once the
        /// asynchronous call ends.
        /// </summary>
        private void OnGet_VolQueryValuesOperationCompleted(object arg) {
            // Raised only when something has subscribed; otherwise the returned volatility and
            // rates are discarded.
            if ((this.Get_VolQueryValuesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is wrapped in its typed event-args class, which is where
                // subscribers read the response and the ref outputs.
                this.Get_VolQueryValuesCompleted(this, new Get_VolQueryValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Declares the SOAP action and namespaces that the service matches this request against;
        /// the method name and parameter names form the wire element names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetEnhancedYieldFromPremium", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetEnhancedYieldFromPremium(double premium, double BoardRate, double T_days, double CcyBasis, double PremiumSpread, double MMSpread, double RMMargin, ref double EnhancedYield, ref double ScaledUpPremium, ref double ScalingFactor, ref double Misc1, ref double Misc2) {
            // Twelve values are sent: seven inputs, then the five ref slots with whatever the
            // caller passed in, possibly zero.
            object[] results = this.Invoke("GetEnhancedYieldFromPremium", new object[] {
                        premium,
                        BoardRate,
                        T_days,
                        CcyBasis,
                        PremiumSpread,
                        MMSpread,
                        RMMargin,
                        EnhancedYield,
                        ScaledUpPremium,
                        ScalingFactor,
                        Misc1,
                        Misc2});
            // Copied in order from results[1] to results[5]: EnhancedYield, ScaledUpPremium,
            // ScalingFactor, Misc1, Misc2. Swapping two parameters in the signature would silently
            // swap these values.
            EnhancedYield = ((double)(results[1]));
            ScaledUpPremium = ((double)(results[2]));
            ScalingFactor = ((double)(results[3]));
            Misc1 = ((double)(results[4]));
            Misc2 = ((double)(results[5]));
            // Element 0 is the operation's own return value, cast to the shared response type used
            // by every operation here.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, leaving the call neither traceable in the event nor cancellable
        /// on its own.
        /// </summary>
        public void GetEnhancedYieldFromPremiumAsync(double premium, double BoardRate, double T_days, double CcyBasis, double PremiumSpread, double MMSpread, double RMMargin, double EnhancedYield, double ScaledUpPremium, double ScalingFactor, double Misc1, double Misc2) {
            this.GetEnhancedYieldFromPremiumAsync(premium, BoardRate, T_days, CcyBasis, PremiumSpread, MMSpread, RMMargin, EnhancedYield, ScaledUpPremium, ScalingFactor, Misc1, Misc2, null);
        }
        
        /// <summary>
        /// The five trailing doubles are sent as request values only; the computed yield and
        /// factors come back through GetEnhancedYieldFromPremiumCompleted.
        /// </summary>
        public void GetEnhancedYieldFromPremiumAsync(double premium, double BoardRate, double T_days, double CcyBasis, double PremiumSpread, double MMSpread, double RMMargin, double EnhancedYield, double ScaledUpPremium, double ScalingFactor, double Misc1, double Misc2, object userState) {
            // First use creates and stores the callback; it is never cleared, so it lives as long
            // as this client object.
            if ((this.GetEnhancedYieldFromPremiumOperationCompleted == null)) {
                this.GetEnhancedYieldFromPremiumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEnhancedYieldFromPremiumOperationCompleted);
            }
            // Argument order mirrors the blocking call so both forms produce the same message.
            this.InvokeAsync("GetEnhancedYieldFromPremium", new object[] {
                        premium,
                        BoardRate,
                        T_days,
                        CcyBasis,
                        PremiumSpread,
                        MMSpread,
                        RMMargin,
                        EnhancedYield,
                        ScaledUpPremium,
                        ScalingFactor,
                        Misc1,
                        Misc2}, this.GetEnhancedYieldFromPremiumOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the framework's completion notice to the typed
        /// GetEnhancedYieldFromPremiumCompleted event.
        /// </summary>
        private void OnGetEnhancedYieldFromPremiumOperationCompleted(object arg) {
            // Skipped when nothing has subscribed, so an unhandled failure of this call goes
            // unnoticed.
            if ((this.GetEnhancedYieldFromPremiumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded as given, so subscribers must check them
                // before reading any result.
                this.GetEnhancedYieldFromPremiumCompleted(this, new GetEnhancedYieldFromPremiumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same document/literal wrapped binding as the other operations; only the action and
        /// element names differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_AssetDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_Get_AssetDetails(string sAssetIdentifier, string EntityId, string sDepoCcy, ref System.Data.DataTable dtAsset) {
            // dtAsset is sent as well as returned, so the table passed in is serialized into the
            // request.
            object[] results = this.Invoke("DB_Get_AssetDetails", new object[] {
                        sAssetIdentifier,
                        EntityId,
                        sDepoCcy,
                        dtAsset});
            // The table is replaced by the one deserialized from the response, a separate object
            // from the one passed in. A DataTable the caller still holds elsewhere is not updated.
            dtAsset = ((System.Data.DataTable)(results[1]));
            // Returned after dtAsset has been reassigned, so the caller has both the table and the
            // status together.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void DB_Get_AssetDetailsAsync(string sAssetIdentifier, string EntityId, string sDepoCcy, System.Data.DataTable dtAsset) {
            this.DB_Get_AssetDetailsAsync(sAssetIdentifier, EntityId, sDepoCcy, dtAsset, null);
        }
        
        /// <summary>
        /// dtAsset is serialized into the request; the returned table is available only from
        /// DB_Get_AssetDetailsCompletedEventArgs.
        /// </summary>
        public void DB_Get_AssetDetailsAsync(string sAssetIdentifier, string EntityId, string sDepoCcy, System.Data.DataTable dtAsset, object userState) {
            // Lazily creates the shared callback for this operation, as in every other event-based
            // method here.
            if ((this.DB_Get_AssetDetailsOperationCompleted == null)) {
                this.DB_Get_AssetDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_Get_AssetDetailsOperationCompleted);
            }
            // Four values, in the same order as the blocking call.
            this.InvokeAsync("DB_Get_AssetDetails", new object[] {
                        sAssetIdentifier,
                        EntityId,
                        sDepoCcy,
                        dtAsset}, this.DB_Get_AssetDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that raises DB_Get_AssetDetailsCompleted.
        /// </summary>
        private void OnDB_Get_AssetDetailsOperationCompleted(object arg) {
            // No subscriber means the returned table is lost.
            if ((this.DB_Get_AssetDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw results array, cancel flag and error without inspecting them.
                this.DB_Get_AssetDetailsCompleted(this, new DB_Get_AssetDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The deal is sent as one string in xmelString along with flag and context strings. The
        /// server returns the assigned numbers and a message through the three ref parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveDeal", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response SaveDeal(string xmelString, string AutoGenOptionExportDetailsYN, string SaveAdditionalFields, string OptionExportCustomerPremiumValue, string EntityID, string UserId, string sReferenceNoPrefix, ref string Deal_No, ref string Fx_deal_No, ref string ErrorMsg) {
            // Deal_No, Fx_deal_No and ErrorMsg are included as request values too, so any text
            // already in them is sent to the server.
            object[] results = this.Invoke("SaveDeal", new object[] {
                        xmelString,
                        AutoGenOptionExportDetailsYN,
                        SaveAdditionalFields,
                        OptionExportCustomerPremiumValue,
                        EntityID,
                        UserId,
                        sReferenceNoPrefix,
                        Deal_No,
                        Fx_deal_No,
                        ErrorMsg});
            // Output order: results[1] is Deal_No, results[2] is Fx_deal_No, results[3] is
            // ErrorMsg. Each is a plain cast, so a null from the response stays null.
            Deal_No = ((string)(results[1]));
            Fx_deal_No = ((string)(results[2]));
            // The message is read back even on success, so a caller checking it must allow for an
            // empty or null value.
            ErrorMsg = ((string)(results[3]));
            // The response object is returned after the numbers and message have been copied into
            // the caller's variables.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState; two concurrent saves started this way cannot
        /// be told apart in the completed event.
        /// </summary>
        public void SaveDealAsync(string xmelString, string AutoGenOptionExportDetailsYN, string SaveAdditionalFields, string OptionExportCustomerPremiumValue, string EntityID, string UserId, string sReferenceNoPrefix, string Deal_No, string Fx_deal_No, string ErrorMsg) {
            this.SaveDealAsync(xmelString, AutoGenOptionExportDetailsYN, SaveAdditionalFields, OptionExportCustomerPremiumValue, EntityID, UserId, sReferenceNoPrefix, Deal_No, Fx_deal_No, ErrorMsg, null);
        }
        
        /// <summary>
        /// Deal_No, Fx_deal_No and ErrorMsg are sent but never updated here; the saved deal's
        /// numbers must be read from SaveDealCompletedEventArgs.
        /// </summary>
        public void SaveDealAsync(string xmelString, string AutoGenOptionExportDetailsYN, string SaveAdditionalFields, string OptionExportCustomerPremiumValue, string EntityID, string UserId, string sReferenceNoPrefix, string Deal_No, string Fx_deal_No, string ErrorMsg, object userState) {
            // Callback created once and cached for every later save.
            if ((this.SaveDealOperationCompleted == null)) {
                this.SaveDealOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveDealOperationCompleted);
            }
            // Ten values in the same order as the blocking SaveDeal, so either form sends the same
            // request.
            this.InvokeAsync("SaveDeal", new object[] {
                        xmelString,
                        AutoGenOptionExportDetailsYN,
                        SaveAdditionalFields,
                        OptionExportCustomerPremiumValue,
                        EntityID,
                        UserId,
                        sReferenceNoPrefix,
                        Deal_No,
                        Fx_deal_No,
                        ErrorMsg}, this.SaveDealOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler that raises SaveDealCompleted on the context captured when the save
        /// was started.
        /// </summary>
        private void OnSaveDealOperationCompleted(object arg) {
            // Without a subscriber the outcome of the save, including any error, is not reported
            // to anyone.
            if ((this.SaveDealCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The cancelled flag and error pass through unchanged; a save cancelled through
                // CancelAsync still raises this event.
                this.SaveDealCompleted(this, new SaveDealCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// One numeric result comes back per call, so computing several greeks takes one round trip
        /// each.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Get_CalculatedGreeks", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Get_CalculatedGreeks(string GreekType, string optionType, double Spot, double Strike, double ExpiryInYears, double Vol, double IR1, double IR2, double LB, double UB, ref double GreekResult) {
            // Eleven values are sent, ending with GreekResult's current value.
            object[] results = this.Invoke("PELRORIO_Get_CalculatedGreeks", new object[] {
                        GreekType,
                        optionType,
                        Spot,
                        Strike,
                        ExpiryInYears,
                        Vol,
                        IR1,
                        IR2,
                        LB,
                        UB,
                        GreekResult});
            // The single output sits at results[1]; the double is unboxed directly.
            GreekResult = ((double)(results[1]));
            // Returns the status object after GreekResult has been set.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload passing a null userState.
        /// </summary>
        public void PELRORIO_Get_CalculatedGreeksAsync(string GreekType, string optionType, double Spot, double Strike, double ExpiryInYears, double Vol, double IR1, double IR2, double LB, double UB, double GreekResult) {
            this.PELRORIO_Get_CalculatedGreeksAsync(GreekType, optionType, Spot, Strike, ExpiryInYears, Vol, IR1, IR2, LB, UB, GreekResult, null);
        }
        
        /// <summary>
        /// GreekResult is sent as an input only; the computed value comes back in
        /// PELRORIO_Get_CalculatedGreeksCompletedEventArgs.
        /// </summary>
        public void PELRORIO_Get_CalculatedGreeksAsync(string GreekType, string optionType, double Spot, double Strike, double ExpiryInYears, double Vol, double IR1, double IR2, double LB, double UB, double GreekResult, object userState) {
            // Cached callback, created on first use.
            if ((this.PELRORIO_Get_CalculatedGreeksOperationCompleted == null)) {
                this.PELRORIO_Get_CalculatedGreeksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Get_CalculatedGreeksOperationCompleted);
            }
            // Same eleven values and order as the blocking call.
            this.InvokeAsync("PELRORIO_Get_CalculatedGreeks", new object[] {
                        GreekType,
                        optionType,
                        Spot,
                        Strike,
                        ExpiryInYears,
                        Vol,
                        IR1,
                        IR2,
                        LB,
                        UB,
                        GreekResult}, this.PELRORIO_Get_CalculatedGreeksOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the greeks call.
        /// </summary>
        private void OnPELRORIO_Get_CalculatedGreeksOperationCompleted(object arg) {
            // Raised only for subscribers; otherwise the result is dropped.
            if ((this.PELRORIO_Get_CalculatedGreeksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw completion data in the typed event args for this operation.
                this.PELRORIO_Get_CalculatedGreeksCompleted(this, new PELRORIO_Get_CalculatedGreeksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the two currencies of a pair and returns a status string through sPair_Status.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GET_ValidatePairOnlineOffline", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_GET_ValidatePairOnlineOffline(string sDepoCcy, string sAltCcy, ref string sPair_Status) {
            // Sends both currencies and the current sPair_Status value.
            object[] results = this.Invoke("DB_GET_ValidatePairOnlineOffline", new object[] {
                        sDepoCcy,
                        sAltCcy,
                        sPair_Status});
            // Overwrites sPair_Status with results[1]; a null in the response yields a null
            // status.
            sPair_Status = ((string)(results[1]));
            // Status object returned after the ref value is copied.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void DB_GET_ValidatePairOnlineOfflineAsync(string sDepoCcy, string sAltCcy, string sPair_Status) {
            this.DB_GET_ValidatePairOnlineOfflineAsync(sDepoCcy, sAltCcy, sPair_Status, null);
        }
        
        /// <summary>
        /// sPair_Status is sent only; the returned status comes through
        /// DB_GET_ValidatePairOnlineOfflineCompleted.
        /// </summary>
        public void DB_GET_ValidatePairOnlineOfflineAsync(string sDepoCcy, string sAltCcy, string sPair_Status, object userState) {
            // Lazily creates and caches the callback delegate.
            if ((this.DB_GET_ValidatePairOnlineOfflineOperationCompleted == null)) {
                this.DB_GET_ValidatePairOnlineOfflineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GET_ValidatePairOnlineOfflineOperationCompleted);
            }
            // Three values, in blocking-call order.
            this.InvokeAsync("DB_GET_ValidatePairOnlineOffline", new object[] {
                        sDepoCcy,
                        sAltCcy,
                        sPair_Status}, this.DB_GET_ValidatePairOnlineOfflineOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the pair-status check.
        /// </summary>
        private void OnDB_GET_ValidatePairOnlineOfflineOperationCompleted(object arg) {
            // Skipped when no handler is attached.
            if ((this.DB_GET_ValidatePairOnlineOfflineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancel flag and state unchanged.
                this.DB_GET_ValidatePairOnlineOfflineCompleted(this, new DB_GET_ValidatePairOnlineOfflineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as the pair check above, but the status comes back in sHedge_Status and the
        /// request goes to its own operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ValidateHegdePairOnlineOffline", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response ValidateHegdePairOnlineOffline(string sDepoCcy, string sAltCcy, ref string sHedge_Status) {
            // Sends both currencies and the incoming sHedge_Status value.
            object[] results = this.Invoke("ValidateHegdePairOnlineOffline", new object[] {
                        sDepoCcy,
                        sAltCcy,
                        sHedge_Status});
            // results[1] replaces sHedge_Status.
            sHedge_Status = ((string)(results[1]));
            // Returns the status object after the ref value is set.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void ValidateHegdePairOnlineOfflineAsync(string sDepoCcy, string sAltCcy, string sHedge_Status) {
            this.ValidateHegdePairOnlineOfflineAsync(sDepoCcy, sAltCcy, sHedge_Status, null);
        }
        
        /// <summary>
        /// sHedge_Status is an input only; the answer arrives in
        /// ValidateHegdePairOnlineOfflineCompletedEventArgs.
        /// </summary>
        public void ValidateHegdePairOnlineOfflineAsync(string sDepoCcy, string sAltCcy, string sHedge_Status, object userState) {
            // Callback created once and reused.
            if ((this.ValidateHegdePairOnlineOfflineOperationCompleted == null)) {
                this.ValidateHegdePairOnlineOfflineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateHegdePairOnlineOfflineOperationCompleted);
            }
            // Three values, same order as the blocking call.
            this.InvokeAsync("ValidateHegdePairOnlineOffline", new object[] {
                        sDepoCcy,
                        sAltCcy,
                        sHedge_Status}, this.ValidateHegdePairOnlineOfflineOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the hedge-status check.
        /// </summary>
        private void OnValidateHegdePairOnlineOfflineOperationCompleted(object arg) {
            // No subscriber means the hedge status is discarded.
            if ((this.ValidateHegdePairOnlineOfflineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Typed event args built from the raw completion data.
                this.ValidateHegdePairOnlineOfflineCompleted(this, new ValidateHegdePairOnlineOfflineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four context strings go in, and three strings come back: sAction_Type, sAction_Prompt
        /// and sCurrentValue.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GET_ValidateSystemState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_GET_ValidateSystemState(string EntityId, string sCurrencyPair, string sPricerMode, string sAppMode, ref string sAction_Type, ref string sAction_Prompt, ref string sCurrentValue) {
            // The three ref strings are sent with their incoming values after the four inputs.
            object[] results = this.Invoke("DB_GET_ValidateSystemState", new object[] {
                        EntityId,
                        sCurrencyPair,
                        sPricerMode,
                        sAppMode,
                        sAction_Type,
                        sAction_Prompt,
                        sCurrentValue});
            // Outputs are read in order from results[1] to results[3]. Reordering these ref
            // parameters would mix up action, prompt and value.
            sAction_Type = ((string)(results[1]));
            sAction_Prompt = ((string)(results[2]));
            sCurrentValue = ((string)(results[3]));
            // Returned after all three strings are written back.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void DB_GET_ValidateSystemStateAsync(string EntityId, string sCurrencyPair, string sPricerMode, string sAppMode, string sAction_Type, string sAction_Prompt, string sCurrentValue) {
            this.DB_GET_ValidateSystemStateAsync(EntityId, sCurrencyPair, sPricerMode, sAppMode, sAction_Type, sAction_Prompt, sCurrentValue, null);
        }
        
        /// <summary>
        /// The last three strings are only sent; the returned action, prompt and value are read
        /// from DB_GET_ValidateSystemStateCompletedEventArgs.
        /// </summary>
        public void DB_GET_ValidateSystemStateAsync(string EntityId, string sCurrencyPair, string sPricerMode, string sAppMode, string sAction_Type, string sAction_Prompt, string sCurrentValue, object userState) {
            // Callback cached on first use.
            if ((this.DB_GET_ValidateSystemStateOperationCompleted == null)) {
                this.DB_GET_ValidateSystemStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GET_ValidateSystemStateOperationCompleted);
            }
            // Seven values, same order as the blocking form.
            this.InvokeAsync("DB_GET_ValidateSystemState", new object[] {
                        EntityId,
                        sCurrencyPair,
                        sPricerMode,
                        sAppMode,
                        sAction_Type,
                        sAction_Prompt,
                        sCurrentValue}, this.DB_GET_ValidateSystemStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the system-state check.
        /// </summary>
        private void OnDB_GET_ValidateSystemStateOperationCompleted(object arg) {
            // Raised only when subscribed.
            if ((this.DB_GET_ValidateSystemStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data unchanged inside the typed event args.
                this.DB_GET_ValidateSystemStateCompleted(this, new DB_GET_ValidateSystemStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four input strings and one output message, O_strErrMsg.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GET_NonTradable_Ccy_Check_On_Individual_Accounts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_GET_NonTradable_Ccy_Check_On_Individual_Accounts(string I_strPAN, string I_strDepoCcy, string I_strAltCcy, string I_strNonTradableCcyCodeForIndiAC, ref string O_strErrMsg) {
            // O_strErrMsg's incoming value is sent along with the four inputs.
            object[] results = this.Invoke("DB_GET_NonTradable_Ccy_Check_On_Individual_Accounts", new object[] {
                        I_strPAN,
                        I_strDepoCcy,
                        I_strAltCcy,
                        I_strNonTradableCcyCodeForIndiAC,
                        O_strErrMsg});
            // results[1] becomes O_strErrMsg.
            O_strErrMsg = ((string)(results[1]));
            // Status object returned after the message is copied back.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsAsync(string I_strPAN, string I_strDepoCcy, string I_strAltCcy, string I_strNonTradableCcyCodeForIndiAC, string O_strErrMsg) {
            this.DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsAsync(I_strPAN, I_strDepoCcy, I_strAltCcy, I_strNonTradableCcyCodeForIndiAC, O_strErrMsg, null);
        }
        
        /// <summary>
        /// O_strErrMsg is sent only; the returned message must be read from the completed event
        /// args.
        /// </summary>
        public void DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsAsync(string I_strPAN, string I_strDepoCcy, string I_strAltCcy, string I_strNonTradableCcyCodeForIndiAC, string O_strErrMsg, object userState) {
            // Callback created once per client object.
            if ((this.DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsOperationCompleted == null)) {
                this.DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GET_NonTradable_Ccy_Check_On_Individual_AccountsOperationCompleted);
            }
            // Five values in blocking-call order.
            this.InvokeAsync("DB_GET_NonTradable_Ccy_Check_On_Individual_Accounts", new object[] {
                        I_strPAN,
                        I_strDepoCcy,
                        I_strAltCcy,
                        I_strNonTradableCcyCodeForIndiAC,
                        O_strErrMsg}, this.DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for this check.
        /// </summary>
        private void OnDB_GET_NonTradable_Ccy_Check_On_Individual_AccountsOperationCompleted(object arg) {
            // Skipped if nothing has subscribed.
            if ((this.DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps results, error, cancel flag and state in the typed args.
                this.DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompleted(this, new DB_GET_NonTradable_Ccy_Check_On_Individual_AccountsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The longest input list here: 16 values, mostly strings, two of them bools. Numbers such
        /// as Notional and CalculatedYield are passed as strings, so their formatting is left to
        /// the caller. Three strings come back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GET_Exceptions", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_GET_Exceptions(string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string BookName, string DealerName, string CustomerName, string CustomerGroup, string CustomerType, string EntityID, string Accredited_Investor_YN, bool IsMultiEntityEnabled, bool DCDDEN_CaptureExceptionsByProduct, string ProductCode, ref string Return_MessageReason, ref string Return_Password, ref string Return_msg) {
            // All nineteen values are sent, including the current contents of the three ref
            // strings.
            object[] results = this.Invoke("DB_GET_Exceptions", new object[] {
                        DepoCcy,
                        AltCcy,
                        Notional,
                        Tenor,
                        CalculatedYield,
                        EnteredDelta,
                        BookName,
                        DealerName,
                        CustomerName,
                        CustomerGroup,
                        CustomerType,
                        EntityID,
                        Accredited_Investor_YN,
                        IsMultiEntityEnabled,
                        DCDDEN_CaptureExceptionsByProduct,
                        ProductCode,
                        Return_MessageReason,
                        Return_Password,
                        Return_msg});
            // Return_MessageReason is results[1], Return_Password is results[2] and Return_msg is
            // results[3].
            Return_MessageReason = ((string)(results[1]));
            Return_Password = ((string)(results[2]));
            Return_msg = ((string)(results[3]));
            // The status object is returned only after all three strings are copied.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload with a null userState.
        /// </summary>
        public void DB_GET_ExceptionsAsync(string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string BookName, string DealerName, string CustomerName, string CustomerGroup, string CustomerType, string EntityID, string Accredited_Investor_YN, bool IsMultiEntityEnabled, bool DCDDEN_CaptureExceptionsByProduct, string ProductCode, string Return_MessageReason, string Return_Password, string Return_msg) {
            this.DB_GET_ExceptionsAsync(DepoCcy, AltCcy, Notional, Tenor, CalculatedYield, EnteredDelta, BookName, DealerName, CustomerName, CustomerGroup, CustomerType, EntityID, Accredited_Investor_YN, IsMultiEntityEnabled, DCDDEN_CaptureExceptionsByProduct, ProductCode, Return_MessageReason, Return_Password, Return_msg, null);
        }
        
        /// <summary>
        /// The trailing three strings are sent but not updated; the returned values come through
        /// DB_GET_ExceptionsCompletedEventArgs.
        /// </summary>
        public void DB_GET_ExceptionsAsync(string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string BookName, string DealerName, string CustomerName, string CustomerGroup, string CustomerType, string EntityID, string Accredited_Investor_YN, bool IsMultiEntityEnabled, bool DCDDEN_CaptureExceptionsByProduct, string ProductCode, string Return_MessageReason, string Return_Password, string Return_msg, object userState) {
            // Lazily creates the callback, which is kept for later calls.
            if ((this.DB_GET_ExceptionsOperationCompleted == null)) {
                this.DB_GET_ExceptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GET_ExceptionsOperationCompleted);
            }
            // Nineteen values, the bools included, in the same order as the blocking call.
            this.InvokeAsync("DB_GET_Exceptions", new object[] {
                        DepoCcy,
                        AltCcy,
                        Notional,
                        Tenor,
                        CalculatedYield,
                        EnteredDelta,
                        BookName,
                        DealerName,
                        CustomerName,
                        CustomerGroup,
                        CustomerType,
                        EntityID,
                        Accredited_Investor_YN,
                        IsMultiEntityEnabled,
                        DCDDEN_CaptureExceptionsByProduct,
                        ProductCode,
                        Return_MessageReason,
                        Return_Password,
                        Return_msg}, this.DB_GET_ExceptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the exceptions lookup.
        /// </summary>
        private void OnDB_GET_ExceptionsOperationCompleted(object arg) {
            // No subscriber means the returned strings and any error are dropped.
            if ((this.DB_GET_ExceptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the completion data in the typed event args, the last of this class's
                // handlers, all of which share this pattern.
                this.DB_GET_ExceptionsCompleted(this, new DB_GET_ExceptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
