/*
 * Sends pricing and market-data requests to a remote SOAP service. Most operations come as a
 * blocking call plus an event-based asynchronous pair. A blocking method packs its arguments into
 * an object array in parameter order, sends it with Invoke, and unpacks the reply array, with the
 * return value first and any ref parameters after it. An async method creates its
 * SendOrPostCallback field once per instance and starts the request with InvokeAsync. When the
 * request ends, the private completion handler raises the matching Completed event with the
 * results, error, cancellation flag and caller state. Reply values and DataTables arrive only
 * through these arrays.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;

namespace PelroRio.Services.DCI.WR_MARKET {
    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseAsync(double S, double T, double r, double B, double V, double noOfOpt, double cumPayout, double opFunding, double CalcPrem, double[] Barrier, double[] eachPayout, string CallPutFlag) {
            // Forwards with a null user state, so every completion from this overload carries the
            // same UserState; to correlate several concurrent requests on one instance, use the
            // overload that takes userState.
            this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseAsync(S, T, r, B, V, noOfOpt, cumPayout, opFunding, CalcPrem, Barrier, eachPayout, CallPutFlag, null);
        }

        /// <remarks/>
        public void Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseAsync(double S, double T, double r, double B, double V, double noOfOpt, double cumPayout, double opFunding, double CalcPrem, double[] Barrier, double[] eachPayout, string CallPutFlag, object userState) {
            // The callback field is shared by every call on this instance. It is built on first
            // use and reused afterwards, so repeated calls do not allocate a new delegate.
            if ((this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseOperationCompleted == null)) {
                // Wraps the private handler in a SendOrPostCallback so the base class can post the
                // completion back through the synchronization context captured when the call
                // started.
                this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Premium_For_Digital_Options_EuroDigitalTouch_ReverseOperationCompleted);
            }
            // The operation name must match a method described by SOAP metadata on this proxy. The
            // twelve values are serialized by position in this order, so swapping two entries,
            // such as S and T, sends each value under the other's element name.
            this.InvokeAsync("Get_Premium_For_Digital_Options_EuroDigitalTouch_Reverse", new object[] {
                        S,
                        T,
                        r,
                        B,
                        V,
                        noOfOpt,
                        cumPayout,
                        opFunding,
                        CalcPrem,
                        Barrier,
                        eachPayout,
                        CallPutFlag}, this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the posted context once the request ends, whether it succeeded, failed or was
        /// cancelled. Its argument is the object the base class built for this call.
        /// </summary>
        private void OnGet_Premium_For_Digital_Options_EuroDigitalTouch_ReverseOperationCompleted(object arg) {
            // If nothing subscribes to the Completed event, the outcome is discarded here,
            // including any Error. A handler attached after the call has finished never sees it.
            if ((this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast matches
                // what the base class passes in.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the raw results array, the error, the cancelled flag and the caller's
                // state into the operation-specific event args, then raises the event with this
                // proxy as sender.
                this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseCompleted(this, new Get_Premium_For_Digital_Options_EuroDigitalTouch_ReverseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Premium_OptionPricing_For_American_European_Window", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double Get_Premium_OptionPricing_For_American_European_Window(string OptionType, string pricingType, double S, double X, double r, double q, double v, double T, double UB, double LB, double startday, double endday, double Basis) {
            // Blocks the calling thread until the reply arrives. A SOAP fault is thrown as
            // SoapException and a transport failure as WebException, so the return below is
            // reached only on success. The thirteen values go out in exactly this order.
            object[] results = this.Invoke("Get_Premium_OptionPricing_For_American_European_Window", new object[] {
                        OptionType,
                        pricingType,
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        UB,
                        LB,
                        startday,
                        endday,
                        Basis});
            // The operation has no ref parameters, so the reply array holds only the return value,
            // at index 0, unboxed here to double.
            return ((double)(results[0]));
        }

        /// <remarks/>
        public void Get_Premium_OptionPricing_For_American_European_WindowAsync(string OptionType, string pricingType, double S, double X, double r, double q, double v, double T, double UB, double LB, double startday, double endday, double Basis) {
            // Same forwarding pattern: the user state is null, so completions from this overload
            // cannot be told apart by UserState.
            this.Get_Premium_OptionPricing_For_American_European_WindowAsync(OptionType, pricingType, S, X, r, q, v, T, UB, LB, startday, endday, Basis, null);
        }

        /// <remarks/>
        public void Get_Premium_OptionPricing_For_American_European_WindowAsync(string OptionType, string pricingType, double S, double X, double r, double q, double v, double T, double UB, double LB, double startday, double endday, double Basis, object userState) {
            // Lazy creation of the shared completion callback, keyed to this operation only; each
            // operation keeps its own field so events never cross between operations.
            if ((this.Get_Premium_OptionPricing_For_American_European_WindowOperationCompleted == null)) {
                // The delegate targets the handler below, which turns the base-class callback into
                // the public Completed event.
                this.Get_Premium_OptionPricing_For_American_European_WindowOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Premium_OptionPricing_For_American_European_WindowOperationCompleted);
            }
            // Starts the request and returns at once. If the caller passes a userState already in
            // use by another pending call of this proxy, the base class rejects it with an
            // exception.
            this.InvokeAsync("Get_Premium_OptionPricing_For_American_European_Window", new object[] {
                        OptionType,
                        pricingType,
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        UB,
                        LB,
                        startday,
                        endday,
                        Basis}, this.Get_Premium_OptionPricing_For_American_European_WindowOperationCompleted, userState);
        }

        /// <summary>
        /// Called once per finished request of this operation. Cancellation is reported through the
        /// Cancelled flag rather than a separate path.
        /// </summary>
        private void OnGet_Premium_OptionPricing_For_American_European_WindowOperationCompleted(object arg) {
            // A null event means no listeners, and the reply is dropped, so subscribe before
            // calling the Async method.
            if ((this.Get_Premium_OptionPricing_For_American_European_WindowCompleted != null)) {
                // The cast relies on InvokeAsync handing this callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed unchanged; on a faulted call Error is set and the results
                // array does not hold a usable premium.
                this.Get_Premium_OptionPricing_For_American_European_WindowCompleted(this, new Get_Premium_OptionPricing_For_American_European_WindowCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Premium_For_Digital_EDT_New", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double Get_Premium_For_Digital_EDT_New(double lfI_strSpot, double lfI_strIR1, double lfI_strIR2, double lfI_strVOL, double lfI_strExpiry_Days, double lfI_strStrike, double lfI_strUpper_Barrier, double lfI_strLower_Barrier, double lfI_Basis) {
            // Nine doubles are sent positionally. Despite the str in their names, every one is
            // typed double here, so callers must convert text input before calling.
            object[] results = this.Invoke("Get_Premium_For_Digital_EDT_New", new object[] {
                        lfI_strSpot,
                        lfI_strIR1,
                        lfI_strIR2,
                        lfI_strVOL,
                        lfI_strExpiry_Days,
                        lfI_strStrike,
                        lfI_strUpper_Barrier,
                        lfI_strLower_Barrier,
                        lfI_Basis});
            // Index 0 is the only reply value, because no parameter is passed by ref.
            return ((double)(results[0]));
        }

        /// <remarks/>
        public void Get_Premium_For_Digital_EDT_NewAsync(double lfI_strSpot, double lfI_strIR1, double lfI_strIR2, double lfI_strVOL, double lfI_strExpiry_Days, double lfI_strStrike, double lfI_strUpper_Barrier, double lfI_strLower_Barrier, double lfI_Basis) {
            // Forwards with a null state, which is fine when only one request of this operation is
            // pending at a time.
            this.Get_Premium_For_Digital_EDT_NewAsync(lfI_strSpot, lfI_strIR1, lfI_strIR2, lfI_strVOL, lfI_strExpiry_Days, lfI_strStrike, lfI_strUpper_Barrier, lfI_strLower_Barrier, lfI_Basis, null);
        }

        /// <remarks/>
        public void Get_Premium_For_Digital_EDT_NewAsync(double lfI_strSpot, double lfI_strIR1, double lfI_strIR2, double lfI_strVOL, double lfI_strExpiry_Days, double lfI_strStrike, double lfI_strUpper_Barrier, double lfI_strLower_Barrier, double lfI_Basis, object userState) {
            // Reuses the same callback field across calls, so concurrent requests of this
            // operation share one handler and are distinguished only by userState.
            if ((this.Get_Premium_For_Digital_EDT_NewOperationCompleted == null)) {
                // Binds the handler that raises the EDT_New Completed event.
                this.Get_Premium_For_Digital_EDT_NewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Premium_For_Digital_EDT_NewOperationCompleted);
            }
            // The argument order mirrors the blocking method exactly, so both paths send identical
            // requests for the same inputs.
            this.InvokeAsync("Get_Premium_For_Digital_EDT_New", new object[] {
                        lfI_strSpot,
                        lfI_strIR1,
                        lfI_strIR2,
                        lfI_strVOL,
                        lfI_strExpiry_Days,
                        lfI_strStrike,
                        lfI_strUpper_Barrier,
                        lfI_strLower_Barrier,
                        lfI_Basis}, this.Get_Premium_For_Digital_EDT_NewOperationCompleted, userState);
        }

        /// <summary>
        /// Completion path for the EDT_New operation. It runs for success, failure and cancellation
        /// alike.
        /// </summary>
        private void OnGet_Premium_For_Digital_EDT_NewOperationCompleted(object arg) {
            // No subscribers means the computed value, or the error, is silently lost.
            if ((this.Get_Premium_For_Digital_EDT_NewCompleted != null)) {
                // Reads the base-class completion data; the cast matches what InvokeAsync
                // supplies.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args receive the whole results array, whose element 0 is the premium
                // when Error is null.
                this.Get_Premium_For_Digital_EDT_NewCompleted(this, new Get_Premium_For_Digital_EDT_NewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Premium_For_Digital_EDNT_New", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double Get_Premium_For_Digital_EDNT_New(double lfI_strSpot, double lfI_strIR1, double lfI_strIR2, double lfI_strVOL, double lfI_strExpiry_Days, double lfI_strStrike, double lfI_strUpper_Barrier, double lfI_strLower_Barrier, double lfI_Basis) {
            // Same parameter shape as the EDT_New call but a different operation name, so the
            // server picks the computation by this string. A typo here would target an unknown
            // operation.
            object[] results = this.Invoke("Get_Premium_For_Digital_EDNT_New", new object[] {
                        lfI_strSpot,
                        lfI_strIR1,
                        lfI_strIR2,
                        lfI_strVOL,
                        lfI_strExpiry_Days,
                        lfI_strStrike,
                        lfI_strUpper_Barrier,
                        lfI_strLower_Barrier,
                        lfI_Basis});
            // A single-element reply; element 0 is unboxed straight to double.
            return ((double)(results[0]));
        }

        /// <remarks/>
        public void Get_Premium_For_Digital_EDNT_NewAsync(double lfI_strSpot, double lfI_strIR1, double lfI_strIR2, double lfI_strVOL, double lfI_strExpiry_Days, double lfI_strStrike, double lfI_strUpper_Barrier, double lfI_strLower_Barrier, double lfI_Basis) {
            // Null user state: correlate results by call order only if one request is in flight.
            this.Get_Premium_For_Digital_EDNT_NewAsync(lfI_strSpot, lfI_strIR1, lfI_strIR2, lfI_strVOL, lfI_strExpiry_Days, lfI_strStrike, lfI_strUpper_Barrier, lfI_strLower_Barrier, lfI_Basis, null);
        }

        /// <remarks/>
        public void Get_Premium_For_Digital_EDNT_NewAsync(double lfI_strSpot, double lfI_strIR1, double lfI_strIR2, double lfI_strVOL, double lfI_strExpiry_Days, double lfI_strStrike, double lfI_strUpper_Barrier, double lfI_strLower_Barrier, double lfI_Basis, object userState) {
            // Creates this operation's callback on first use; the field is per instance, so two
            // proxy objects keep separate callbacks.
            if ((this.Get_Premium_For_Digital_EDNT_NewOperationCompleted == null)) {
                // Points the callback at the EDNT_New completion handler.
                this.Get_Premium_For_Digital_EDNT_NewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Premium_For_Digital_EDNT_NewOperationCompleted);
            }
            // Sends the nine values in declared order and returns immediately; the reply is
            // delivered through the Completed event.
            this.InvokeAsync("Get_Premium_For_Digital_EDNT_New", new object[] {
                        lfI_strSpot,
                        lfI_strIR1,
                        lfI_strIR2,
                        lfI_strVOL,
                        lfI_strExpiry_Days,
                        lfI_strStrike,
                        lfI_strUpper_Barrier,
                        lfI_strLower_Barrier,
                        lfI_Basis}, this.Get_Premium_For_Digital_EDNT_NewOperationCompleted, userState);
        }

        /// <summary>
        /// Raised once per finished EDNT_New request.
        /// </summary>
        private void OnGet_Premium_For_Digital_EDNT_NewOperationCompleted(object arg) {
            // Nothing happens when no handler is attached, so errors can go unnoticed.
            if ((this.Get_Premium_For_Digital_EDNT_NewCompleted != null)) {
                // Casting is valid because the base class supplies InvokeCompletedEventArgs to
                // every InvokeAsync callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes results, error, cancellation and state through to subscribers with this
                // proxy as sender.
                this.Get_Premium_For_Digital_EDNT_NewCompleted(this, new Get_Premium_For_Digital_EDNT_NewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_CashOrNothing_Delta", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double Get_CashOrNothing_Delta(string CallPutFlag, double Spot, double StrikeBarrier, double MaturityInYears, double r, double b, double vol) {
            // CallPutFlag is the only string argument and is sent as given. The seven values are
            // serialized in declared order.
            object[] results = this.Invoke("Get_CashOrNothing_Delta", new object[] {
                        CallPutFlag,
                        Spot,
                        StrikeBarrier,
                        MaturityInYears,
                        r,
                        b,
                        vol});
            // Returns the single reply value; a fault would already have thrown inside Invoke.
            return ((double)(results[0]));
        }

        /// <remarks/>
        public void Get_CashOrNothing_DeltaAsync(string CallPutFlag, double Spot, double StrikeBarrier, double MaturityInYears, double r, double b, double vol) {
            // Null-state overload; use the next overload to tag concurrent delta requests.
            this.Get_CashOrNothing_DeltaAsync(CallPutFlag, Spot, StrikeBarrier, MaturityInYears, r, b, vol, null);
        }

        /// <remarks/>
        public void Get_CashOrNothing_DeltaAsync(string CallPutFlag, double Spot, double StrikeBarrier, double MaturityInYears, double r, double b, double vol, object userState) {
            // The lazily built callback is stored so later delta requests reuse it.
            if ((this.Get_CashOrNothing_DeltaOperationCompleted == null)) {
                // Wraps the delta completion handler for posting on the captured context.
                this.Get_CashOrNothing_DeltaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_CashOrNothing_DeltaOperationCompleted);
            }
            // Same seven arguments in the same order as the blocking call.
            this.InvokeAsync("Get_CashOrNothing_Delta", new object[] {
                        CallPutFlag,
                        Spot,
                        StrikeBarrier,
                        MaturityInYears,
                        r,
                        b,
                        vol}, this.Get_CashOrNothing_DeltaOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the base-class completion into the public delta Completed event.
        /// </summary>
        private void OnGet_CashOrNothing_DeltaOperationCompleted(object arg) {
            // Without listeners the delta and any error are discarded.
            if ((this.Get_CashOrNothing_DeltaCompleted != null)) {
                // The argument is the base-class InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw results array to the typed event args; element 0 holds the delta
                // on success.
                this.Get_CashOrNothing_DeltaCompleted(this, new Get_CashOrNothing_DeltaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GetEntity_Tradable_Pair_DepoCcy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_GetEntity_Tradable_Pair_DepoCcy(int I_Asset_Identifier, string I_vntEntity_Id, ref System.Data.DataTable ds, string I_strEntityName, string I_strEntityNameId, string I_strUse_Entity_Basis, string I_strDeposit_Asset, string I_strCaptureLeapYearBasis, string strEnableSystemTradablePairs) {
            // ds is both sent and received. The current table goes out as the third argument, so a
            // large table enlarges the request as well as the reply.
            object[] results = this.Invoke("DB_GetEntity_Tradable_Pair_DepoCcy", new object[] {
                        I_Asset_Identifier,
                        I_vntEntity_Id,
                        ds,
                        I_strEntityName,
                        I_strEntityNameId,
                        I_strUse_Entity_Basis,
                        I_strDeposit_Asset,
                        I_strCaptureLeapYearBasis,
                        strEnableSystemTradablePairs});
            // Replies put the return value at index 0 and ref parameters after it in declared
            // order. The only ref parameter, ds, is therefore at index 1, and the caller's
            // variable is reassigned to the table read from the reply.
            ds = ((System.Data.DataTable)(results[1]));
            // The return value is a Database_Transaction_Response taken from index 0. It is cast
            // after ds is reassigned, so the table is updated even before the caller inspects the
            // response.
            return ((Database_Transaction_Response)(results[0]));
        }

        /// <remarks/>
        public void DB_GetEntity_Tradable_Pair_DepoCcyAsync(int I_Asset_Identifier, string I_vntEntity_Id, System.Data.DataTable ds, string I_strEntityName, string I_strEntityNameId, string I_strUse_Entity_Basis, string I_strDeposit_Asset, string I_strCaptureLeapYearBasis, string strEnableSystemTradablePairs) {
            // The async form takes ds by value, so the caller's variable is never reassigned. The
            // returned table can only come through the Completed event's results.
            this.DB_GetEntity_Tradable_Pair_DepoCcyAsync(I_Asset_Identifier, I_vntEntity_Id, ds, I_strEntityName, I_strEntityNameId, I_strUse_Entity_Basis, I_strDeposit_Asset, I_strCaptureLeapYearBasis, strEnableSystemTradablePairs, null);
        }

        /// <remarks/>
        public void DB_GetEntity_Tradable_Pair_DepoCcyAsync(int I_Asset_Identifier, string I_vntEntity_Id, System.Data.DataTable ds, string I_strEntityName, string I_strEntityNameId, string I_strUse_Entity_Basis, string I_strDeposit_Asset, string I_strCaptureLeapYearBasis, string strEnableSystemTradablePairs, object userState) {
            // Builds the shared callback once for this operation.
            if ((this.DB_GetEntity_Tradable_Pair_DepoCcyOperationCompleted == null)) {
                // Binds the DepoCcy completion handler.
                this.DB_GetEntity_Tradable_Pair_DepoCcyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GetEntity_Tradable_Pair_DepoCcyOperationCompleted);
            }
            // Sends the same nine values as the blocking call, including the table passed by
            // value.
            this.InvokeAsync("DB_GetEntity_Tradable_Pair_DepoCcy", new object[] {
                        I_Asset_Identifier,
                        I_vntEntity_Id,
                        ds,
                        I_strEntityName,
                        I_strEntityNameId,
                        I_strUse_Entity_Basis,
                        I_strDeposit_Asset,
                        I_strCaptureLeapYearBasis,
                        strEnableSystemTradablePairs}, this.DB_GetEntity_Tradable_Pair_DepoCcyOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once the DepoCcy request ends in success, error or cancellation.
        /// </summary>
        private void OnDB_GetEntity_Tradable_Pair_DepoCcyOperationCompleted(object arg) {
            // If no one listens, the response object and the returned table are both lost.
            if ((this.DB_GetEntity_Tradable_Pair_DepoCcyCompleted != null)) {
                // The cast uses the type the base class passes to InvokeAsync callbacks.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array keeps the same layout as the blocking call: the response at 0
                // and the table at 1.
                this.DB_GetEntity_Tradable_Pair_DepoCcyCompleted(this, new DB_GetEntity_Tradable_Pair_DepoCcyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Entity_Settlement_Days_Details", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_Entity_Settlement_Days_Details(string EntityId, string CcyPair, ref System.Data.DataTable dtDetails) {
            // dtDetails is sent in the request as well as filled from the reply. Passing null
            // sends an empty element for it.
            object[] results = this.Invoke("Get_Entity_Settlement_Days_Details", new object[] {
                        EntityId,
                        CcyPair,
                        dtDetails});
            // The only ref parameter sits right after the return value, so the table is at index
            // 1.
            dtDetails = ((System.Data.DataTable)(results[1]));
            // Index 0 is the response object describing the outcome of the server-side lookup.
            return ((Database_Transaction_Response)(results[0]));
        }

        /// <remarks/>
        public void Get_Entity_Settlement_Days_DetailsAsync(string EntityId, string CcyPair, System.Data.DataTable dtDetails) {
            // Forwards with no user state; the table is passed by value and comes back only
            // through the event.
            this.Get_Entity_Settlement_Days_DetailsAsync(EntityId, CcyPair, dtDetails, null);
        }

        /// <remarks/>
        public void Get_Entity_Settlement_Days_DetailsAsync(string EntityId, string CcyPair, System.Data.DataTable dtDetails, object userState) {
            // Lazy, once-per-instance creation of the settlement-days callback.
            if ((this.Get_Entity_Settlement_Days_DetailsOperationCompleted == null)) {
                // Targets the handler that raises the settlement-days Completed event.
                this.Get_Entity_Settlement_Days_DetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Entity_Settlement_Days_DetailsOperationCompleted);
            }
            // Three values in declared order, matching the blocking call.
            this.InvokeAsync("Get_Entity_Settlement_Days_Details", new object[] {
                        EntityId,
                        CcyPair,
                        dtDetails}, this.Get_Entity_Settlement_Days_DetailsOperationCompleted, userState);
        }

        /// <summary>
        /// Completion path for the settlement-days request.
        /// </summary>
        private void OnGet_Entity_Settlement_Days_DetailsOperationCompleted(object arg) {
            // Missing subscribers mean the table and any error are dropped.
            if ((this.Get_Entity_Settlement_Days_DetailsCompleted != null)) {
                // The argument is cast to the base-class completion type.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers get the same two-element results layout as the blocking method: the
                // response first, then the table.
                this.Get_Entity_Settlement_Days_DetailsCompleted(this, new Get_Entity_Settlement_Days_DetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Entity_Settlement_Days_Details_DCX", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_Entity_Settlement_Days_Details_DCX(string EntityId, string CcyPair, string Internal_Product_Class, ref System.Data.DataTable dtDetails) {
            // Like the plain settlement-days call, with Internal_Product_Class added before the
            // table. That inserts one position, so the table is the fourth value sent.
            object[] results = this.Invoke("Get_Entity_Settlement_Days_Details_DCX", new object[] {
                        EntityId,
                        CcyPair,
                        Internal_Product_Class,
                        dtDetails});
            // The table is still at index 1, because only ref parameters follow the return value
            // in the reply, whatever their position in the request.
            dtDetails = ((System.Data.DataTable)(results[1]));
            // Returns the response object from index 0.
            return ((Database_Transaction_Response)(results[0]));
        }

        /// <remarks/>
        public void Get_Entity_Settlement_Days_Details_DCXAsync(string EntityId, string CcyPair, string Internal_Product_Class, System.Data.DataTable dtDetails) {
            // Null-state forwarder for the DCX variant.
            this.Get_Entity_Settlement_Days_Details_DCXAsync(EntityId, CcyPair, Internal_Product_Class, dtDetails, null);
        }

        /// <remarks/>
        public void Get_Entity_Settlement_Days_Details_DCXAsync(string EntityId, string CcyPair, string Internal_Product_Class, System.Data.DataTable dtDetails, object userState) {
            // Creates the DCX callback once and keeps it for later calls.
            if ((this.Get_Entity_Settlement_Days_Details_DCXOperationCompleted == null)) {
                // Binds the DCX completion handler.
                this.Get_Entity_Settlement_Days_Details_DCXOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Entity_Settlement_Days_Details_DCXOperationCompleted);
            }
            // Four values in the same order as the blocking DCX call.
            this.InvokeAsync("Get_Entity_Settlement_Days_Details_DCX", new object[] {
                        EntityId,
                        CcyPair,
                        Internal_Product_Class,
                        dtDetails}, this.Get_Entity_Settlement_Days_Details_DCXOperationCompleted, userState);
        }

        /// <summary>
        /// Raised once per finished DCX request.
        /// </summary>
        private void OnGet_Entity_Settlement_Days_Details_DCXOperationCompleted(object arg) {
            // No handler means the result is discarded without notice.
            if ((this.Get_Entity_Settlement_Days_Details_DCXCompleted != null)) {
                // Reads the standard completion data supplied by the base class.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results and status flags to the DCX-specific event args.
                this.Get_Entity_Settlement_Days_Details_DCXCompleted(this, new Get_Entity_Settlement_Days_Details_DCXCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStrikeAndVol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetStrikeAndVol(double dSpot, string CPFlag, double IR1, double IR2, ref double Vol, double T_Set, double MaturityDays, double BoardRate, double RMMargin, double MMSpread, double OptionSpread, double CustomerYield, string PremSpreadBasedOn, string OptionPremBasedOn, string cfg_volType_Bid_Mid_Ask, string DepoCcy, string AltCcy, double Expiry, double CcyBasis1, double CcyBasis2, string cfg_GetVolSourceMode, string cfg_VolatilitySurfaceModel, string cfg_IRMethodToUseForInterpolation, string DBUser, string DBPassword, string APUser, string DCD_INI_PATH, string LOG_PATH, string strcfgMatchWithVB, bool cfgUseStrikeBackSolveinVolQuery, ref double FixingDays, ref double ForwardDays, ref double StrikeRate, ref double MidVol) {
            // Sends all thirty-four values in declared order, including the five ref parameters,
            // so their current values travel with the request. The method returns nothing, so
            // every output arrives through the ref parameters.
            object[] results = this.Invoke("GetStrikeAndVol", new object[] {
                        dSpot,
                        CPFlag,
                        IR1,
                        IR2,
                        Vol,
                        T_Set,
                        MaturityDays,
                        BoardRate,
                        RMMargin,
                        MMSpread,
                        OptionSpread,
                        CustomerYield,
                        PremSpreadBasedOn,
                        OptionPremBasedOn,
                        cfg_volType_Bid_Mid_Ask,
                        DepoCcy,
                        AltCcy,
                        Expiry,
                        CcyBasis1,
                        CcyBasis2,
                        cfg_GetVolSourceMode,
                        cfg_VolatilitySurfaceModel,
                        cfg_IRMethodToUseForInterpolation,
                        DBUser,
                        DBPassword,
                        APUser,
                        DCD_INI_PATH,
                        LOG_PATH,
                        strcfgMatchWithVB,
                        cfgUseStrikeBackSolveinVolQuery,
                        FixingDays,
                        ForwardDays,
                        StrikeRate,
                        MidVol});
            // With no return value, the reply array holds only the ref parameters, in declared
            // order, starting at index 0. For example, a caller's Vol of 0.12 is replaced by
            // whatever the service placed first.
            Vol = ((double)(results[0]));
            // FixingDays is the second ref parameter in the signature, so it is read from index 1.
            FixingDays = ((double)(results[1]));
            // ForwardDays comes third among the ref parameters, hence index 2.
            ForwardDays = ((double)(results[2]));
            // StrikeRate is fourth, at index 3; reordering the ref parameters in the signature
            // would shift every index here.
            StrikeRate = ((double)(results[3]));
            // MidVol is the last ref parameter, at index 4, so the reply array is expected to have
            // exactly five elements.
            MidVol = ((double)(results[4]));
        }

        /// <remarks/>
        public void GetStrikeAndVolAsync(double dSpot, string CPFlag, double IR1, double IR2, double Vol, double T_Set, double MaturityDays, double BoardRate, double RMMargin, double MMSpread, double OptionSpread, double CustomerYield, string PremSpreadBasedOn, string OptionPremBasedOn, string cfg_volType_Bid_Mid_Ask, string DepoCcy, string AltCcy, double Expiry, double CcyBasis1, double CcyBasis2, string cfg_GetVolSourceMode, string cfg_VolatilitySurfaceModel, string cfg_IRMethodToUseForInterpolation, string DBUser, string DBPassword, string APUser, string DCD_INI_PATH, string LOG_PATH, string strcfgMatchWithVB, bool cfgUseStrikeBackSolveinVolQuery, double FixingDays, double ForwardDays, double StrikeRate, double MidVol) {
            // Forwards all thirty-four values with a null state. The would-be outputs are passed
            // by value and only seed the request.
            this.GetStrikeAndVolAsync(dSpot, CPFlag, IR1, IR2, Vol, T_Set, MaturityDays, BoardRate, RMMargin, MMSpread, OptionSpread, CustomerYield, PremSpreadBasedOn, OptionPremBasedOn, cfg_volType_Bid_Mid_Ask, DepoCcy, AltCcy, Expiry, CcyBasis1, CcyBasis2, cfg_GetVolSourceMode, cfg_VolatilitySurfaceModel, cfg_IRMethodToUseForInterpolation, DBUser, DBPassword, APUser, DCD_INI_PATH, LOG_PATH, strcfgMatchWithVB, cfgUseStrikeBackSolveinVolQuery, FixingDays, ForwardDays, StrikeRate, MidVol, null);
        }

        /// <remarks/>
        public void GetStrikeAndVolAsync(double dSpot, string CPFlag, double IR1, double IR2, double Vol, double T_Set, double MaturityDays, double BoardRate, double RMMargin, double MMSpread, double OptionSpread, double CustomerYield, string PremSpreadBasedOn, string OptionPremBasedOn, string cfg_volType_Bid_Mid_Ask, string DepoCcy, string AltCcy, double Expiry, double CcyBasis1, double CcyBasis2, string cfg_GetVolSourceMode, string cfg_VolatilitySurfaceModel, string cfg_IRMethodToUseForInterpolation, string DBUser, string DBPassword, string APUser, string DCD_INI_PATH, string LOG_PATH, string strcfgMatchWithVB, bool cfgUseStrikeBackSolveinVolQuery, double FixingDays, double ForwardDays, double StrikeRate, double MidVol, object userState) {
            // Creates the strike-and-vol callback on first use; later calls reuse it.
            if ((this.GetStrikeAndVolOperationCompleted == null)) {
                // Binds the strike-and-vol completion handler.
                this.GetStrikeAndVolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStrikeAndVolOperationCompleted);
            }
            // Argument order is identical to the blocking call, so the server receives the seed
            // values of the five outputs in the same slots.
            this.InvokeAsync("GetStrikeAndVol", new object[] {
                        dSpot,
                        CPFlag,
                        IR1,
                        IR2,
                        Vol,
                        T_Set,
                        MaturityDays,
                        BoardRate,
                        RMMargin,
                        MMSpread,
                        OptionSpread,
                        CustomerYield,
                        PremSpreadBasedOn,
                        OptionPremBasedOn,
                        cfg_volType_Bid_Mid_Ask,
                        DepoCcy,
                        AltCcy,
                        Expiry,
                        CcyBasis1,
                        CcyBasis2,
                        cfg_GetVolSourceMode,
                        cfg_VolatilitySurfaceModel,
                        cfg_IRMethodToUseForInterpolation,
                        DBUser,
                        DBPassword,
                        APUser,
                        DCD_INI_PATH,
                        LOG_PATH,
                        strcfgMatchWithVB,
                        cfgUseStrikeBackSolveinVolQuery,
                        FixingDays,
                        ForwardDays,
                        StrikeRate,
                        MidVol}, this.GetStrikeAndVolOperationCompleted, userState);
        }

        /// <summary>
        /// Handles the end of a strike-and-vol request.
        /// </summary>
        private void OnGetStrikeAndVolOperationCompleted(object arg) {
            // Without subscribers, the five output values and any error are dropped.
            if ((this.GetStrikeAndVolCompleted != null)) {
                // The cast uses the type supplied by the base class.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array has the same five-element layout as the blocking call, with
                // Vol first and MidVol last.
                this.GetStrikeAndVolCompleted(this, new GetStrikeAndVolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/get_Strike_For_Given_Yield_And_Vol", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double get_Strike_For_Given_Yield_And_Vol(double S0, string CPFlag, double q, double r, ref double Vol, double T_set, double T_mat, double T_fwd, double FD, double RMMargin, double MMSpread, double PremSpread, double CustomerYield, double Premium, string PremSpreadBasedOn, string OptionPremBasedOn, string DepoCcy, string AltCcy, string TSDFlag, double Expiry, double CcyBasis1, double CcyBasis2, double FixingDays, double ForwardDays, string strcfgMatchWithVB, string DB_User, string DB_Password, string AP_User, string DCD_INI_PATH, string LOG_PATH, string PY_Flag) {
            // Thirty-one values go out in declared order, Vol among them as the fifth, so the
            // caller's current volatility is sent to the service.
            object[] results = this.Invoke("get_Strike_For_Given_Yield_And_Vol", new object[] {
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
                        PY_Flag});
            // The reply puts the return value at 0 and the single ref parameter after it, so the
            // updated Vol is at index 1 and overwrites the caller's variable.
            Vol = ((double)(results[1]));
            // Index 0 is the strike returned by the operation; Vol has already been written back
            // before this return.
            return ((double)(results[0]));
        }

        /// <remarks/>
        public void get_Strike_For_Given_Yield_And_VolAsync(double S0, string CPFlag, double q, double r, double Vol, double T_set, double T_mat, double T_fwd, double FD, double RMMargin, double MMSpread, double PremSpread, double CustomerYield, double Premium, string PremSpreadBasedOn, string OptionPremBasedOn, string DepoCcy, string AltCcy, string TSDFlag, double Expiry, double CcyBasis1, double CcyBasis2, double FixingDays, double ForwardDays, string strcfgMatchWithVB, string DB_User, string DB_Password, string AP_User, string DCD_INI_PATH, string LOG_PATH, string PY_Flag) {
            // Forwards every argument with a null user state. Vol is passed by value, so any
            // updated volatility arrives only through the completion results.
            this.get_Strike_For_Given_Yield_And_VolAsync(S0, CPFlag, q, r, Vol, T_set, T_mat, T_fwd, FD, RMMargin, MMSpread, PremSpread, CustomerYield, Premium, PremSpreadBasedOn, OptionPremBasedOn, DepoCcy, AltCcy, TSDFlag, Expiry, CcyBasis1, CcyBasis2, FixingDays, ForwardDays, strcfgMatchWithVB, DB_User, DB_Password, AP_User, DCD_INI_PATH, LOG_PATH, PY_Flag, null);
        }
    }
}
