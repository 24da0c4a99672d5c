/*
 * Proxy members that send SOAP requests to a remote market-data service for interest-rate
 * compounding, date and holiday lookups, interest amounts, option delta and mid rates, each in a
 * blocking and a non-blocking form. A blocking member packs its arguments into an object array in
 * signature order, calls Invoke, and copies the reply array back: the return value sits at index 0
 * and each ref parameter follows in declaration order. A non-blocking member lazily caches one
 * SendOrPostCallback per operation, calls InvokeAsync, and that callback later raises the matching
 * Completed event with the raw results, error, cancel flag and caller state. The string passed to
 * Invoke or InvokeAsync must match a SOAP-attributed method of this class, because that method's
 * signature fixes how the array is serialized.
 */
namespace PelroRio.Services.DCI.WR_MARKET {
    /// <remarks/>
    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void get_Strike_For_Given_Yield_And_VolAsync(double S0, string CPFlag, double q, double r, double Vol, double T_set, double T_mat, double T_fwd, double FD, double RMMargin, double MMSpread, double PremSpread, double CustomerYield, double Premium, string PremSpreadBasedOn, string OptionPremBasedOn, string DepoCcy, string AltCcy, string TSDFlag, double Expiry, double CcyBasis1, double CcyBasis2, double FixingDays, double ForwardDays, string strcfgMatchWithVB, string DB_User, string DB_Password, string AP_User, string DCD_INI_PATH, string LOG_PATH, string PY_Flag, object userState) {
            // The callback delegate is built only on the first non-blocking call made on this
            // instance, and the same delegate is reused for every later call of this operation.
            if ((this.get_Strike_For_Given_Yield_And_VolOperationCompleted == null)) {
                // The delegate points at the private completion handler below, which turns the
                // generic completion object into this operation's typed event arguments.
                this.get_Strike_For_Given_Yield_And_VolOperationCompleted = new System.Threading.SendOrPostCallback(this.Onget_Strike_For_Given_Yield_And_VolOperationCompleted);
            }
            // The 31 arguments must stay in the exact order of the blocking method of the same
            // name, because InvokeAsync serializes them by position against that signature, so
            // swapping two doubles here would silently send wrong values. Errors are not thrown
            // here; they arrive later in the Error property of the completion arguments. userState
            // comes back unchanged in the event's UserState, so a handler can tell concurrent
            // calls apart.
            this.InvokeAsync("get_Strike_For_Given_Yield_And_Vol", new object[] {
                        S0,
                        CPFlag,
                        q,
                        r,
                        Vol,
                        T_set,
                        T_mat,
                        T_fwd,
                        FD,
                        RMMargin,
                        MMSpread,
                        PremSpread,
                        CustomerYield,
                        Premium,
                        PremSpreadBasedOn,
                        OptionPremBasedOn,
                        DepoCcy,
                        AltCcy,
                        TSDFlag,
                        Expiry,
                        CcyBasis1,
                        CcyBasis2,
                        FixingDays,
                        ForwardDays,
                        strcfgMatchWithVB,
                        DB_User,
                        DB_Password,
                        AP_User,
                        DCD_INI_PATH,
                        LOG_PATH,
                        PY_Flag}, this.get_Strike_For_Given_Yield_And_VolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when InvokeAsync finishes, on the synchronization context captured when the call
        /// was started where one exists, so UI handlers can touch controls directly.
        /// </summary>
        private void Onget_Strike_For_Given_Yield_And_VolOperationCompleted(object arg) {
            // With no subscriber on the Completed event, the reply is dropped and nothing else
            // observes the outcome, including any error.
            if ((this.get_Strike_For_Given_Yield_And_VolCompleted != null)) {
                // The cast holds because InvokeAsync always reports its completion with an
                // InvokeCompletedEventArgs instance.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is the same object array a blocking call would return, so the typed
                // event arguments read the return value at index 0 and any ref values after it.
                this.get_Strike_For_Given_Yield_And_VolCompleted(this, new get_Strike_For_Given_Yield_And_VolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCompoundedIR", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetCompoundedIR(double Time_Days, double YearBasis, double IR_Annualized, ref double IR_Compounded) {
            // The current value of IR_Compounded is sent to the service along with the inputs
            // because it is a ref parameter. A SOAP fault or transport failure surfaces as an
            // exception from Invoke, so the caller's variable is left untouched in that case.
            object[] results = this.Invoke("GetCompoundedIR", new object[] {
                        Time_Days,
                        YearBasis,
                        IR_Annualized,
                        IR_Compounded});
            // The method returns void, so the reply array holds only the ref value and its new
            // value sits at index 0; for example, a reply array of {0.0123} leaves IR_Compounded
            // equal to 0.0123.
            IR_Compounded = ((double)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompoundedIRAsync(double Time_Days, double YearBasis, double IR_Annualized, double IR_Compounded) {
            // Passing null as userState means the completion event's UserState will be null, so
            // callers starting several of these at once need the other overload to match replies
            // to requests.
            this.GetCompoundedIRAsync(Time_Days, YearBasis, IR_Annualized, IR_Compounded, null);
        }
        
        /// <remarks/>
        public void GetCompoundedIRAsync(double Time_Days, double YearBasis, double IR_Annualized, double IR_Compounded, object userState) {
            // The same lazy one-time creation of the callback delegate as the other non-blocking
            // members, kept per operation in its own field.
            if ((this.GetCompoundedIROperationCompleted == null)) {
                this.GetCompoundedIROperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompoundedIROperationCompleted);
            }
            // IR_Compounded is taken by value here, so the computed rate never flows back to the
            // caller's variable; it is only available from the Completed event arguments.
            this.InvokeAsync("GetCompoundedIR", new object[] {
                        Time_Days,
                        YearBasis,
                        IR_Annualized,
                        IR_Compounded}, this.GetCompoundedIROperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the generic completion data into GetCompoundedIRCompletedEventArgs for subscribers
        /// of GetCompoundedIRCompleted.
        /// </summary>
        private void OnGetCompoundedIROperationCompleted(object arg) {
            if ((this.GetCompoundedIRCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results holds the single compounded rate at index 0, matching the blocking
                // member's layout.
                this.GetCompoundedIRCompleted(this, new GetCompoundedIRCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCompoundedIR_V2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetCompoundedIR_V2(double Time_Days, double YearBasis, double IR_Annualized, ref double IR_Compounded) {
            // Identical in shape to GetCompoundedIR but bound to a separate service operation and
            // SOAPAction, so the two can return different values for the same inputs and must not
            // be swapped.
            object[] results = this.Invoke("GetCompoundedIR_V2", new object[] {
                        Time_Days,
                        YearBasis,
                        IR_Annualized,
                        IR_Compounded});
            // As with the first compounding call, the void return leaves the ref value as the only
            // element, at index 0.
            IR_Compounded = ((double)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompoundedIR_V2Async(double Time_Days, double YearBasis, double IR_Annualized, double IR_Compounded) {
            // Forwards to the userState overload with null, so UserState in the completion event
            // is null.
            this.GetCompoundedIR_V2Async(Time_Days, YearBasis, IR_Annualized, IR_Compounded, null);
        }
        
        /// <remarks/>
        public void GetCompoundedIR_V2Async(double Time_Days, double YearBasis, double IR_Annualized, double IR_Compounded, object userState) {
            // This operation keeps its own cached delegate, separate from GetCompoundedIR, so
            // completions of the two calls raise different events.
            if ((this.GetCompoundedIR_V2OperationCompleted == null)) {
                this.GetCompoundedIR_V2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompoundedIR_V2OperationCompleted);
            }
            // The fourth argument is sent as the incoming value of the ref parameter declared on
            // the blocking member; its updated value comes back only through the Completed event.
            this.InvokeAsync("GetCompoundedIR_V2", new object[] {
                        Time_Days,
                        YearBasis,
                        IR_Annualized,
                        IR_Compounded}, this.GetCompoundedIR_V2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCompoundedIR_V2Completed only when it has at least one subscriber.
        /// </summary>
        private void OnGetCompoundedIR_V2OperationCompleted(object arg) {
            if ((this.GetCompoundedIR_V2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments receive the raw reply array, whose index 0 holds the
                // compounded rate.
                this.GetCompoundedIR_V2Completed(this, new GetCompoundedIR_V2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string cfg_UseDateLookupInDCDQuickEntry, string cgf_UseDateLookupInDCDSolverEntry, string cfg_EnableMonthEndConcept, string EntityID, string Tenor_Code, string cfg_UseSoftTenorForCalculation, string Prem_Settlement_Days, ref string SpotDate, ref string ValueDate, ref string FixingDate, ref string MaturityDate, ref string ExpiryDays, ref string FwdDays, ref string DepositDays) {
            // Sends 25 values: 18 inputs followed by the 7 ref strings in the order SpotDate,
            // ValueDate, FixingDate, MaturityDate, ExpiryDays, FwdDays, DepositDays. The service
            // therefore sees whatever those ref strings hold on entry, including null.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based", new object[] {
                        DepoCcy,
                        AltCcy,
                        BaseCcy,
                        TradeDate,
                        Tenor,
                        DR_Settlement_Date,
                        CR_Settlement_Date,
                        DateCalculationLogic,
                        IsRollOverMode,
                        RollOver_ValueDate,
                        PageMode,
                        cfg_UseDateLookupInDCDQuickEntry,
                        cgf_UseDateLookupInDCDSolverEntry,
                        cfg_EnableMonthEndConcept,
                        EntityID,
                        Tenor_Code,
                        cfg_UseSoftTenorForCalculation,
                        Prem_Settlement_Days,
                        SpotDate,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        ExpiryDays,
                        FwdDays,
                        DepositDays});
            // The reply array has 8 elements: index 0 is the response object and indexes 1 to 7
            // are the ref strings in declaration order, so SpotDate is read from 1 and DepositDays
            // from 7.
            SpotDate = ((string)(results[1]));
            ValueDate = ((string)(results[2]));
            FixingDate = ((string)(results[3]));
            MaturityDate = ((string)(results[4]));
            ExpiryDays = ((string)(results[5]));
            FwdDays = ((string)(results[6]));
            DepositDays = ((string)(results[7]));
            // The response object is returned after all ref values are written, so a caller
            // inspecting it sees the dates already filled in; an exception from Invoke would
            // prevent any of these writes.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedAsync(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string cfg_UseDateLookupInDCDQuickEntry, string cgf_UseDateLookupInDCDSolverEntry, string cfg_EnableMonthEndConcept, string EntityID, string Tenor_Code, string cfg_UseSoftTenorForCalculation, string Prem_Settlement_Days, string SpotDate, string ValueDate, string FixingDate, string MaturityDate, string ExpiryDays, string FwdDays, string DepositDays) {
            // Forwards to the userState overload with null, keeping the 25 values in the same
            // order as the blocking member.
            this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedAsync(DepoCcy, AltCcy, BaseCcy, TradeDate, Tenor, DR_Settlement_Date, CR_Settlement_Date, DateCalculationLogic, IsRollOverMode, RollOver_ValueDate, PageMode, cfg_UseDateLookupInDCDQuickEntry, cgf_UseDateLookupInDCDSolverEntry, cfg_EnableMonthEndConcept, EntityID, Tenor_Code, cfg_UseSoftTenorForCalculation, Prem_Settlement_Days, SpotDate, ValueDate, FixingDate, MaturityDate, ExpiryDays, FwdDays, DepositDays, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedAsync(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string cfg_UseDateLookupInDCDQuickEntry, string cgf_UseDateLookupInDCDSolverEntry, string cfg_EnableMonthEndConcept, string EntityID, string Tenor_Code, string cfg_UseSoftTenorForCalculation, string Prem_Settlement_Days, string SpotDate, string ValueDate, string FixingDate, string MaturityDate, string ExpiryDays, string FwdDays, string DepositDays, object userState) {
            // The callback field for this operation is created on first use and reused afterward.
            if ((this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedOperationCompleted);
            }
            // The seven date strings are passed by value here, so their computed values never
            // reach the caller's variables and must be read from the Completed event's results
            // instead.
            this.InvokeAsync("PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based", new object[] {
                        DepoCcy,
                        AltCcy,
                        BaseCcy,
                        TradeDate,
                        Tenor,
                        DR_Settlement_Date,
                        CR_Settlement_Date,
                        DateCalculationLogic,
                        IsRollOverMode,
                        RollOver_ValueDate,
                        PageMode,
                        cfg_UseDateLookupInDCDQuickEntry,
                        cgf_UseDateLookupInDCDSolverEntry,
                        cfg_EnableMonthEndConcept,
                        EntityID,
                        Tenor_Code,
                        cfg_UseSoftTenorForCalculation,
                        Prem_Settlement_Days,
                        SpotDate,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        ExpiryDays,
                        FwdDays,
                        DepositDays}, this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion data for subscribers of the date-calculation Completed event;
        /// without a subscriber the reply is discarded.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw reply array keeps the blocking layout: the response object at index 0,
                // then the seven date and day-count strings.
                this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedCompleted(this, new PELRORIO_WEBMTD_GetCalculatedDates_MetaData_BasedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string cfg_UseDateLookupInDCDQuickEntry, string cgf_UseDateLookupInDCDSolverEntry, string cfg_EnableMonthEndConcept, string EntityID, string Tenor_Code, string cfg_UseSoftTenorForCalculation, string Prem_Settlement_Days, ref string SpotDate, ref string ValueDate, ref string FixingDate, ref string MaturityDate, ref string ExpiryDays, ref string FwdDays, ref string DepositDays, ref string DateLookUpUsedYN) {
            // Takes the same 25 values as the first date-calculation call plus DateLookUpUsedYN as
            // a 26th, trailing ref string, so its position must remain last to match the service
            // operation.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2", new object[] {
                        DepoCcy,
                        AltCcy,
                        BaseCcy,
                        TradeDate,
                        Tenor,
                        DR_Settlement_Date,
                        CR_Settlement_Date,
                        DateCalculationLogic,
                        IsRollOverMode,
                        RollOver_ValueDate,
                        PageMode,
                        cfg_UseDateLookupInDCDQuickEntry,
                        cgf_UseDateLookupInDCDSolverEntry,
                        cfg_EnableMonthEndConcept,
                        EntityID,
                        Tenor_Code,
                        cfg_UseSoftTenorForCalculation,
                        Prem_Settlement_Days,
                        SpotDate,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        ExpiryDays,
                        FwdDays,
                        DepositDays,
                        DateLookUpUsedYN});
            // The reply array has 9 elements; indexes 1 to 7 match the first date-calculation
            // call, so code moving between the two versions can keep those positions.
            SpotDate = ((string)(results[1]));
            ValueDate = ((string)(results[2]));
            FixingDate = ((string)(results[3]));
            MaturityDate = ((string)(results[4]));
            ExpiryDays = ((string)(results[5]));
            FwdDays = ((string)(results[6]));
            DepositDays = ((string)(results[7]));
            // The extra ref value sits at index 8, the slot after DepositDays, which is what
            // differs from the first date-calculation call.
            DateLookUpUsedYN = ((string)(results[8]));
            // Returned after all eight ref strings are assigned, so the caller's variables reflect
            // the reply by the time the response object is seen.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2Async(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string cfg_UseDateLookupInDCDQuickEntry, string cgf_UseDateLookupInDCDSolverEntry, string cfg_EnableMonthEndConcept, string EntityID, string Tenor_Code, string cfg_UseSoftTenorForCalculation, string Prem_Settlement_Days, string SpotDate, string ValueDate, string FixingDate, string MaturityDate, string ExpiryDays, string FwdDays, string DepositDays, string DateLookUpUsedYN) {
            // Forwards to the userState overload with null, passing all 26 values in the blocking
            // member's order.
            this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2Async(DepoCcy, AltCcy, BaseCcy, TradeDate, Tenor, DR_Settlement_Date, CR_Settlement_Date, DateCalculationLogic, IsRollOverMode, RollOver_ValueDate, PageMode, cfg_UseDateLookupInDCDQuickEntry, cgf_UseDateLookupInDCDSolverEntry, cfg_EnableMonthEndConcept, EntityID, Tenor_Code, cfg_UseSoftTenorForCalculation, Prem_Settlement_Days, SpotDate, ValueDate, FixingDate, MaturityDate, ExpiryDays, FwdDays, DepositDays, DateLookUpUsedYN, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2Async(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string PageMode, string cfg_UseDateLookupInDCDQuickEntry, string cgf_UseDateLookupInDCDSolverEntry, string cfg_EnableMonthEndConcept, string EntityID, string Tenor_Code, string cfg_UseSoftTenorForCalculation, string Prem_Settlement_Days, string SpotDate, string ValueDate, string FixingDate, string MaturityDate, string ExpiryDays, string FwdDays, string DepositDays, string DateLookUpUsedYN, object userState) {
            // Lazily creates the callback delegate for this version, kept apart from the first
            // version's delegate so each raises its own event.
            if ((this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2OperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2OperationCompleted);
            }
            // All 26 values, including the eight ref strings passed by value, are serialized
            // positionally against the blocking member of the same name.
            this.InvokeAsync("PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2", new object[] {
                        DepoCcy,
                        AltCcy,
                        BaseCcy,
                        TradeDate,
                        Tenor,
                        DR_Settlement_Date,
                        CR_Settlement_Date,
                        DateCalculationLogic,
                        IsRollOverMode,
                        RollOver_ValueDate,
                        PageMode,
                        cfg_UseDateLookupInDCDQuickEntry,
                        cgf_UseDateLookupInDCDSolverEntry,
                        cfg_EnableMonthEndConcept,
                        EntityID,
                        Tenor_Code,
                        cfg_UseSoftTenorForCalculation,
                        Prem_Settlement_Days,
                        SpotDate,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        ExpiryDays,
                        FwdDays,
                        DepositDays,
                        DateLookUpUsedYN}, this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of the second date-calculation version and raises its own Completed
        /// event, separate from the first version's.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2OperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2Completed(this, new PELRORIO_WEBMTD_GetCalculatedDates_MetaData_Based_V2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Get_Holiday_Check_Details", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_Get_Holiday_Check_Details(string sDataMode, string EntityId, ref System.Data.DataTable dtHolidayDetails) {
            // The DataTable is sent as the incoming value of a ref parameter, so whatever the
            // caller's table holds is serialized into the request along with the two strings.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Get_Holiday_Check_Details", new object[] {
                        sDataMode,
                        EntityId,
                        dtHolidayDetails});
            // The caller's variable is replaced with the table deserialized from the reply at
            // index 1 rather than filled in place, so other references to the original table do
            // not see the new rows.
            dtHolidayDetails = ((System.Data.DataTable)(results[1]));
            // Index 0 holds the response object, making a reply array of 2 elements for this call.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Get_Holiday_Check_DetailsAsync(string sDataMode, string EntityId, System.Data.DataTable dtHolidayDetails) {
            // Forwards to the userState overload with null, so the completion event carries no
            // caller state.
            this.PELRORIO_WEBMTD_Get_Holiday_Check_DetailsAsync(sDataMode, EntityId, dtHolidayDetails, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Get_Holiday_Check_DetailsAsync(string sDataMode, string EntityId, System.Data.DataTable dtHolidayDetails, object userState) {
            // Creates the holiday-check completion delegate on first use only.
            if ((this.PELRORIO_WEBMTD_Get_Holiday_Check_DetailsOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Get_Holiday_Check_DetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Get_Holiday_Check_DetailsOperationCompleted);
            }
            // The table is passed by value here, so the reply table reaches the caller only
            // through the Completed event arguments.
            this.InvokeAsync("PELRORIO_WEBMTD_Get_Holiday_Check_Details", new object[] {
                        sDataMode,
                        EntityId,
                        dtHolidayDetails}, this.PELRORIO_WEBMTD_Get_Holiday_Check_DetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the holiday-check Completed event only when a subscriber exists.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Get_Holiday_Check_DetailsOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_Get_Holiday_Check_DetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_Get_Holiday_Check_DetailsCompleted(this, new PELRORIO_WEBMTD_Get_Holiday_Check_DetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_CLSFUN_CalculateAmounts_NonAllualised", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_CLSFUN_CalculateAmounts_NonAllualised(double Investment_Amount, double Interest_Rate_Percent_PA, string Rounding_Method, int Rounding_Decimals, ref double Non_Rounded_Interest_Amount, ref double Rounded_Interest_Amount) {
            // Both ref amounts are sent with their current values as inputs and overwritten from
            // the reply afterwards; Rounding_Method and Rounding_Decimals are passed through
            // unchanged for the service to apply.
            object[] results = this.Invoke("PELRORIO_CLSFUN_CalculateAmounts_NonAllualised", new object[] {
                        Investment_Amount,
                        Interest_Rate_Percent_PA,
                        Rounding_Method,
                        Rounding_Decimals,
                        Non_Rounded_Interest_Amount,
                        Rounded_Interest_Amount});
            // The reply array holds 3 elements: the double return value at index 0, then the
            // non-rounded amount at 1 and the rounded amount at 2, matching the order of the ref
            // parameters.
            Non_Rounded_Interest_Amount = ((double)(results[1]));
            Rounded_Interest_Amount = ((double)(results[2]));
            // The return value is read last, after both ref amounts have been written, so the
            // caller receives three figures from one round trip.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedAsync(double Investment_Amount, double Interest_Rate_Percent_PA, string Rounding_Method, int Rounding_Decimals, double Non_Rounded_Interest_Amount, double Rounded_Interest_Amount) {
            // Forwards to the userState overload with null, passing the two amounts as plain input
            // values.
            this.PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedAsync(Investment_Amount, Interest_Rate_Percent_PA, Rounding_Method, Rounding_Decimals, Non_Rounded_Interest_Amount, Rounded_Interest_Amount, null);
        }
        
        /// <remarks/>
        public void PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedAsync(double Investment_Amount, double Interest_Rate_Percent_PA, string Rounding_Method, int Rounding_Decimals, double Non_Rounded_Interest_Amount, double Rounded_Interest_Amount, object userState) {
            // Caches the completion delegate for the amount calculation on first use.
            if ((this.PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedOperationCompleted == null)) {
                this.PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_CLSFUN_CalculateAmounts_NonAllualisedOperationCompleted);
            }
            // The two amounts are taken by value, so the computed figures come back only through
            // the Completed event, laid out as in the blocking member.
            this.InvokeAsync("PELRORIO_CLSFUN_CalculateAmounts_NonAllualised", new object[] {
                        Investment_Amount,
                        Interest_Rate_Percent_PA,
                        Rounding_Method,
                        Rounding_Decimals,
                        Non_Rounded_Interest_Amount,
                        Rounded_Interest_Amount}, this.PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the amount-calculation Completed event when subscribed; the reply is otherwise
        /// dropped.
        /// </summary>
        private void OnPELRORIO_CLSFUN_CalculateAmounts_NonAllualisedOperationCompleted(object arg) {
            if ((this.PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedCompleted(this, new PELRORIO_CLSFUN_CalculateAmounts_NonAllualisedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalculateDeltaFromVol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double CalculateDeltaFromVol(string isGoodOrderYN, double SpotRate, double StrikeRate, double IR1, double IR2, double ForwardDays, double ExpiryDays, double DepoYearBasis, double AltYearBasis, double Vol) {
            // Has no ref parameters, so only the return value comes back and every argument is
            // input only; the ten values must keep this order for the positional serialization.
            object[] results = this.Invoke("CalculateDeltaFromVol", new object[] {
                        isGoodOrderYN,
                        SpotRate,
                        StrikeRate,
                        IR1,
                        IR2,
                        ForwardDays,
                        ExpiryDays,
                        DepoYearBasis,
                        AltYearBasis,
                        Vol});
            // With no ref parameters the reply array holds just the return value at index 0.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void CalculateDeltaFromVolAsync(string isGoodOrderYN, double SpotRate, double StrikeRate, double IR1, double IR2, double ForwardDays, double ExpiryDays, double DepoYearBasis, double AltYearBasis, double Vol) {
            // Forwards to the userState overload with null, leaving UserState empty in the
            // completion event.
            this.CalculateDeltaFromVolAsync(isGoodOrderYN, SpotRate, StrikeRate, IR1, IR2, ForwardDays, ExpiryDays, DepoYearBasis, AltYearBasis, Vol, null);
        }
        
        /// <remarks/>
        public void CalculateDeltaFromVolAsync(string isGoodOrderYN, double SpotRate, double StrikeRate, double IR1, double IR2, double ForwardDays, double ExpiryDays, double DepoYearBasis, double AltYearBasis, double Vol, object userState) {
            // Creates and caches the delta calculation's completion delegate on first use.
            if ((this.CalculateDeltaFromVolOperationCompleted == null)) {
                this.CalculateDeltaFromVolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalculateDeltaFromVolOperationCompleted);
            }
            // Sends the same ten values in the same order as the blocking member of the same name.
            this.InvokeAsync("CalculateDeltaFromVol", new object[] {
                        isGoodOrderYN,
                        SpotRate,
                        StrikeRate,
                        IR1,
                        IR2,
                        ForwardDays,
                        ExpiryDays,
                        DepoYearBasis,
                        AltYearBasis,
                        Vol}, this.CalculateDeltaFromVolOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the delta Completed event, whose results hold the single double at index 0.
        /// </summary>
        private void OnCalculateDeltaFromVolOperationCompleted(object arg) {
            if ((this.CalculateDeltaFromVolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalculateDeltaFromVolCompleted(this, new CalculateDeltaFromVolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMidRate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetMidRate(string DepoCcy, string AltCcy, ref double SpotRate, ref double DecimatRate, ref double NumberSpot) {
            // The three ref doubles are sent with their incoming values and replaced from the
            // reply, so callers may pass any starting value.
            object[] results = this.Invoke("GetMidRate", new object[] {
                        DepoCcy,
                        AltCcy,
                        SpotRate,
                        DecimatRate,
                        NumberSpot});
            // Reply layout is 4 elements: the response object at 0 followed by the three ref
            // values in declaration order at 1, 2 and 3.
            SpotRate = ((double)(results[1]));
            DecimatRate = ((double)(results[2]));
            NumberSpot = ((double)(results[3]));
            // Returned after the three rates are assigned, as in the other members that combine a
            // response object with ref outputs.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void GetMidRateAsync(string DepoCcy, string AltCcy, double SpotRate, double DecimatRate, double NumberSpot) {
            // Forwards to the userState overload with null.
            this.GetMidRateAsync(DepoCcy, AltCcy, SpotRate, DecimatRate, NumberSpot, null);
        }
        
        /// <remarks/>
        public void GetMidRateAsync(string DepoCcy, string AltCcy, double SpotRate, double DecimatRate, double NumberSpot, object userState) {
            // Caches the mid-rate completion delegate on first use.
            if ((this.GetMidRateOperationCompleted == null)) {
                this.GetMidRateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMidRateOperationCompleted);
            }
            // The three doubles are passed by value, so updated rates reach the caller only
            // through the Completed event arguments.
            this.InvokeAsync("GetMidRate", new object[] {
                        DepoCcy,
                        AltCcy,
                        SpotRate,
                        DecimatRate,
                        NumberSpot}, this.GetMidRateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the mid-rate Completed event when a subscriber exists.
        /// </summary>
        private void OnGetMidRateOperationCompleted(object arg) {
            if ((this.GetMidRateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMidRateCompleted(this, new GetMidRateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMidRate_NonRounded", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetMidRate_NonRounded(string DepoCcy, string AltCcy, ref double MidRate_NR, ref double DecimatRate, ref double NumberSpot) {
            // Same shape as GetMidRate but bound to its own service operation; the first ref value
            // is named MidRate_NR instead of SpotRate and sits in the same position.
            object[] results = this.Invoke("GetMidRate_NonRounded", new object[] {
                        DepoCcy,
                        AltCcy,
                        MidRate_NR,
                        DecimatRate,
                        NumberSpot});
            // As in GetMidRate, indexes 1 to 3 carry the three ref doubles and index 0 the
            // response object.
            MidRate_NR = ((double)(results[1]));
            DecimatRate = ((double)(results[2]));
            NumberSpot = ((double)(results[3]));
            // The response object comes from index 0 after the ref values are written.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void GetMidRate_NonRoundedAsync(string DepoCcy, string AltCcy, double MidRate_NR, double DecimatRate, double NumberSpot) {
            // Forwards to the userState overload with null, so concurrent calls through this
            // overload cannot be told apart by UserState.
            this.GetMidRate_NonRoundedAsync(DepoCcy, AltCcy, MidRate_NR, DecimatRate, NumberSpot, null);
        }
        
        /// <remarks/>
        public void GetMidRate_NonRoundedAsync(string DepoCcy, string AltCcy, double MidRate_NR, double DecimatRate, double NumberSpot, object userState) {
            // This operation keeps its own cached delegate, separate from GetMidRate, so each
            // raises its own Completed event.
            if ((this.GetMidRate_NonRoundedOperationCompleted == null)) {
                this.GetMidRate_NonRoundedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMidRate_NonRoundedOperationCompleted);
            }
            // Sends the two currency strings and the three doubles in the blocking member's order;
            // the doubles are inputs only in this form.
            this.InvokeAsync("GetMidRate_NonRounded", new object[] {
                        DepoCcy,
                        AltCcy,
                        MidRate_NR,
                        DecimatRate,
                        NumberSpot}, this.GetMidRate_NonRoundedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles completion of the non-rounded mid-rate call for subscribers of its Completed
        /// event.
        /// </summary>
        private void OnGetMidRate_NonRoundedOperationCompleted(object arg) {
            if ((this.GetMidRate_NonRoundedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event arguments receive the same four-element reply array the blocking
                // member reads.
                this.GetMidRate_NonRoundedCompleted(this, new GetMidRate_NonRoundedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
