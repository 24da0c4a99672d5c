/*
 * Turns remote SOAP operations for pricing and deal-entry lookups into local method calls. Most
 * operations have a blocking method that calls Invoke and unpacks the returned object array, plus
 * a pair of Async overloads that call InvokeAsync and return at once. The result of an async call
 * comes back through a private completion method. That method casts the framework's
 * InvokeCompletedEventArgs to a typed args object and raises the matching public event, but only
 * when a handler is attached. The only state these methods write is one lazily created
 * SendOrPostCallback per operation, which later async calls of that operation reuse.
 */
namespace PelroRio.Services.DCI.WR_DEALENTRY {
    public partial class Web_DCD_Deal_Entry : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Background form of the vanilla strike request with no caller state. It returns at once;
        /// the result comes only through the PELRORIO_Get_Vanilla_BS_StrikeCompleted event.
        /// </summary>
        public void PELRORIO_Get_Vanilla_BS_StrikeAsync(double S, double X, double r, double q, double v, double T, double price, string strCallPut, double O_Strike) {
            // With a null userState the completion event cannot tell this call apart from other
            // pending calls of the same operation, so use the other overload with a distinct state
            // object when several calls may overlap.
            this.PELRORIO_Get_Vanilla_BS_StrikeAsync(S, X, r, q, v, T, price, strCallPut, O_Strike, null);
        }
        
        /// <summary>
        /// The caller-chosen userState is not sent to the service; it comes back unchanged in the
        /// completion event's UserState so the handler can match a reply to its request.
        /// </summary>
        public void PELRORIO_Get_Vanilla_BS_StrikeAsync(double S, double X, double r, double q, double v, double T, double price, string strCallPut, double O_Strike, object userState) {
            // The callback delegate is built on the first async call only and stored in the field,
            // so later calls reuse the same instance instead of allocating a new one each time.
            if ((this.PELRORIO_Get_Vanilla_BS_StrikeOperationCompleted == null)) {
                this.PELRORIO_Get_Vanilla_BS_StrikeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Get_Vanilla_BS_StrikeOperationCompleted);
            }
            // InvokeAsync looks up the proxy method of this name to read its SOAP metadata, so the
            // string must match that method's name. The array must follow that method's parameter
            // order, because values are matched by position, not by name; O_Strike fills its slot
            // in the request like any other input.
            this.InvokeAsync("PELRORIO_Get_Vanilla_BS_Strike", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        price,
                        strCallPut,
                        O_Strike}, this.PELRORIO_Get_Vanilla_BS_StrikeOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once the reply or error is in, on the SynchronizationContext that was current when
        /// InvokeAsync was called, for example the UI thread of a forms application.
        /// </summary>
        private void OnPELRORIO_Get_Vanilla_BS_StrikeOperationCompleted(object arg) {
            // With no subscriber the reply, including any error, is dropped without trace.
            if ((this.PELRORIO_Get_Vanilla_BS_StrikeCompleted != null)) {
                // The cast holds because InvokeAsync hands this callback an
                // InvokeCompletedEventArgs; Results is the raw object array, with the return value
                // at index 0 and any out values after it.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failed or cancelled call still raises the event, with Error or Cancelled set,
                // instead of throwing from the Async method that started it.
                this.PELRORIO_Get_Vanilla_BS_StrikeCompleted(this, new PELRORIO_Get_Vanilla_BS_StrikeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document/literal wrapped style puts each argument in a child element named after its
        /// parameter, inside one wrapper element named after the operation. Renaming a parameter
        /// therefore changes what is sent on the wire. The attribute's first argument is the
        /// SOAPAction value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Get_Boosted_DCD_Premium", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Get_Boosted_DCD_Premium(double Spot, double Strike, double IR1, double IR2, double vol, double Expiry_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double LowerBarrier, double fundingPerc, double Notional, string strCallPut, ref double Customer_Yield, ref double Internal_Cost, ref double Customer_Interst_Amount, ref double Boosted_Premium) {
            // Invoke blocks until the reply arrives and throws on a SOAP fault or transport error,
            // and then none of the ref parameters below are touched. The four ref values are sent
            // too, so their current contents go out with the request.
            object[] results = this.Invoke("PELRORIO_Get_Boosted_DCD_Premium", new object[] {
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Expiry_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        UpperBarrier,
                        LowerBarrier,
                        fundingPerc,
                        Notional,
                        strCallPut,
                        Customer_Yield,
                        Internal_Cost,
                        Customer_Interst_Amount,
                        Boosted_Premium});
            // The reply array holds five entries: index 0 is the return value and indexes 1 to 4
            // are the ref parameters in declaration order, so Customer_Yield, Internal_Cost,
            // Customer_Interst_Amount and Boosted_Premium map to 1, 2, 3 and 4. Reordering the ref
            // parameters without changing these indexes would swap values with no error.
            Customer_Yield = ((double)(results[1]));
            // Each (double) cast unboxes, so a null or non-double entry would throw here, and the
            // assignments above would already have taken effect.
            Internal_Cost = ((double)(results[2]));
            Customer_Interst_Amount = ((double)(results[3]));
            Boosted_Premium = ((double)(results[4]));
            // The status object at index 0 is returned as is; this method does not inspect it, so
            // callers must read it together with the ref values.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// The four output names are taken as plain doubles here only to fill their request slots;
        /// the computed values come back solely through the completion event, never through these
        /// arguments.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_PremiumAsync(double Spot, double Strike, double IR1, double IR2, double vol, double Expiry_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double LowerBarrier, double fundingPerc, double Notional, string strCallPut, double Customer_Yield, double Internal_Cost, double Customer_Interst_Amount, double Boosted_Premium) {
            this.PELRORIO_Get_Boosted_DCD_PremiumAsync(Spot, Strike, IR1, IR2, vol, Expiry_In_Days, TotalTenor_In_Days, CcyBasis, BoardRate, PremSpread, MMSpread, RMMargin, UpperBarrier, LowerBarrier, fundingPerc, Notional, strCallPut, Customer_Yield, Internal_Cost, Customer_Interst_Amount, Boosted_Premium, null);
        }
        
        /// <summary>
        /// userState travels with the call locally and returns in the event args; it is not part of
        /// the request.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_PremiumAsync(double Spot, double Strike, double IR1, double IR2, double vol, double Expiry_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double LowerBarrier, double fundingPerc, double Notional, string strCallPut, double Customer_Yield, double Internal_Cost, double Customer_Interst_Amount, double Boosted_Premium, object userState) {
            // Created lazily on first use, like the callbacks of the other operations, and then
            // reused for every later call on this instance.
            if ((this.PELRORIO_Get_Boosted_DCD_PremiumOperationCompleted == null)) {
                this.PELRORIO_Get_Boosted_DCD_PremiumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Get_Boosted_DCD_PremiumOperationCompleted);
            }
            // The 21 values must stay in the same order as the blocking method's parameters,
            // because the framework serializes them by position against that method's metadata.
            this.InvokeAsync("PELRORIO_Get_Boosted_DCD_Premium", new object[] {
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Expiry_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        UpperBarrier,
                        LowerBarrier,
                        fundingPerc,
                        Notional,
                        strCallPut,
                        Customer_Yield,
                        Internal_Cost,
                        Customer_Interst_Amount,
                        Boosted_Premium}, this.PELRORIO_Get_Boosted_DCD_PremiumOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the premium completion event. On this path the handler gets the output values
        /// only from the typed args, since there are no ref parameters to fill.
        /// </summary>
        private void OnPELRORIO_Get_Boosted_DCD_PremiumOperationCompleted(object arg) {
            if ((this.PELRORIO_Get_Boosted_DCD_PremiumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Get_Boosted_DCD_PremiumCompleted(this, new PELRORIO_Get_Boosted_DCD_PremiumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The one leading string, CustYield_Funding_Direction, is sent as plain text, and the
        /// proxy does not check its value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Get_Boosted_DCD_LowerBarrier", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Get_Boosted_DCD_LowerBarrier(string CustYield_Funding_Direction, double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double Boosted_Premium, double CustYield_and_fundingPerc, double Notional, string strCallPut, ref double O_LowerBarrier) {
            // Nineteen values go out in declaration order; O_LowerBarrier's current value is among
            // them because a ref parameter is sent as well as received.
            object[] results = this.Invoke("PELRORIO_Get_Boosted_DCD_LowerBarrier", new object[] {
                        CustYield_Funding_Direction,
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Maturity_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        UpperBarrier,
                        Boosted_Premium,
                        CustYield_and_fundingPerc,
                        Notional,
                        strCallPut,
                        O_LowerBarrier});
            // The reply has two entries: index 0 is the status object and index 1 is the lower
            // barrier, which is written into O_LowerBarrier only if Invoke returned normally.
            O_LowerBarrier = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that forwards with a null userState.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_LowerBarrierAsync(string CustYield_Funding_Direction, double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double Boosted_Premium, double CustYield_and_fundingPerc, double Notional, string strCallPut, double O_LowerBarrier) {
            this.PELRORIO_Get_Boosted_DCD_LowerBarrierAsync(CustYield_Funding_Direction, Spot, Strike, IR1, IR2, vol, Maturity_In_Days, TotalTenor_In_Days, CcyBasis, BoardRate, PremSpread, MMSpread, RMMargin, UpperBarrier, Boosted_Premium, CustYield_and_fundingPerc, Notional, strCallPut, O_LowerBarrier, null);
        }
        
        /// <summary>
        /// Takes O_LowerBarrier by value only to fill its request slot; the barrier reaches the
        /// caller through the completion event.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_LowerBarrierAsync(string CustYield_Funding_Direction, double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double Boosted_Premium, double CustYield_and_fundingPerc, double Notional, string strCallPut, double O_LowerBarrier, object userState) {
            if ((this.PELRORIO_Get_Boosted_DCD_LowerBarrierOperationCompleted == null)) {
                this.PELRORIO_Get_Boosted_DCD_LowerBarrierOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Get_Boosted_DCD_LowerBarrierOperationCompleted);
            }
            // The order mirrors the blocking method, so moving UpperBarrier or Boosted_Premium
            // would send each value under the other's element name.
            this.InvokeAsync("PELRORIO_Get_Boosted_DCD_LowerBarrier", new object[] {
                        CustYield_Funding_Direction,
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Maturity_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        UpperBarrier,
                        Boosted_Premium,
                        CustYield_and_fundingPerc,
                        Notional,
                        strCallPut,
                        O_LowerBarrier}, this.PELRORIO_Get_Boosted_DCD_LowerBarrierOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the outcome to the lower-barrier event only when a handler is attached; otherwise
        /// the result is discarded.
        /// </summary>
        private void OnPELRORIO_Get_Boosted_DCD_LowerBarrierOperationCompleted(object arg) {
            if ((this.PELRORIO_Get_Boosted_DCD_LowerBarrierCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Get_Boosted_DCD_LowerBarrierCompleted(this, new PELRORIO_Get_Boosted_DCD_LowerBarrierCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes LowerBarrier as input and returns the upper barrier. All other arguments sit in
        /// the same positions as in the lower-barrier request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Get_Boosted_DCD_UpperBarrier", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Get_Boosted_DCD_UpperBarrier(string CustYield_Funding_Direction, double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double LowerBarrier, double Boosted_Premium, double CustYield_and_fundingPerc, double Notional, string strCallPut, ref double O_UpperBarrier) {
            // Blocks for the reply; a fault throws and leaves O_UpperBarrier at the value the
            // caller passed in.
            object[] results = this.Invoke("PELRORIO_Get_Boosted_DCD_UpperBarrier", new object[] {
                        CustYield_Funding_Direction,
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Maturity_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        LowerBarrier,
                        Boosted_Premium,
                        CustYield_and_fundingPerc,
                        Notional,
                        strCallPut,
                        O_UpperBarrier});
            // Index 1 holds the upper barrier; index 0 is the status object returned on the next
            // line.
            O_UpperBarrier = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Overload without caller state; it forwards null, so the completion args carry a null
        /// UserState.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_UpperBarrierAsync(string CustYield_Funding_Direction, double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double LowerBarrier, double Boosted_Premium, double CustYield_and_fundingPerc, double Notional, string strCallPut, double O_UpperBarrier) {
            this.PELRORIO_Get_Boosted_DCD_UpperBarrierAsync(CustYield_Funding_Direction, Spot, Strike, IR1, IR2, vol, Maturity_In_Days, TotalTenor_In_Days, CcyBasis, BoardRate, PremSpread, MMSpread, RMMargin, LowerBarrier, Boosted_Premium, CustYield_and_fundingPerc, Notional, strCallPut, O_UpperBarrier, null);
        }
        
        /// <summary>
        /// Starts the upper-barrier request and returns at once; O_UpperBarrier is only an input
        /// here.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_UpperBarrierAsync(string CustYield_Funding_Direction, double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double LowerBarrier, double Boosted_Premium, double CustYield_and_fundingPerc, double Notional, string strCallPut, double O_UpperBarrier, object userState) {
            if ((this.PELRORIO_Get_Boosted_DCD_UpperBarrierOperationCompleted == null)) {
                this.PELRORIO_Get_Boosted_DCD_UpperBarrierOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Get_Boosted_DCD_UpperBarrierOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_Get_Boosted_DCD_UpperBarrier", new object[] {
                        CustYield_Funding_Direction,
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Maturity_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        LowerBarrier,
                        Boosted_Premium,
                        CustYield_and_fundingPerc,
                        Notional,
                        strCallPut,
                        O_UpperBarrier}, this.PELRORIO_Get_Boosted_DCD_UpperBarrierOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the framework args to the upper-barrier typed args and raises the event on the
        /// captured context.
        /// </summary>
        private void OnPELRORIO_Get_Boosted_DCD_UpperBarrierOperationCompleted(object arg) {
            if ((this.PELRORIO_Get_Boosted_DCD_UpperBarrierCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Get_Boosted_DCD_UpperBarrierCompleted(this, new PELRORIO_Get_Boosted_DCD_UpperBarrierCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns both barrier values through ref parameters. The argument order differs from the
        /// premium operation: fundingPerc comes before Boosted_Premium, and Notional follows them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Get_Boosted_DCD_BothBarrier", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Get_Boosted_DCD_BothBarrier(double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double fundingPerc, double Boosted_Premium, double Notional, string strCallPut, ref double O_UpperBarrier, ref double O_LowerBarrier) {
            // Both ref barriers are sent with their current values and are then replaced from the
            // reply.
            object[] results = this.Invoke("PELRORIO_Get_Boosted_DCD_BothBarrier", new object[] {
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Maturity_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        fundingPerc,
                        Boosted_Premium,
                        Notional,
                        strCallPut,
                        O_UpperBarrier,
                        O_LowerBarrier});
            // Three entries come back: index 1 goes to O_UpperBarrier and index 2 to
            // O_LowerBarrier, following the ref parameter order. Swapping the two indexes would
            // swap the barriers without any error.
            O_UpperBarrier = ((double)(results[1]));
            O_LowerBarrier = ((double)(results[2]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState; the two barrier arguments only fill request slots.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_BothBarrierAsync(double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double fundingPerc, double Boosted_Premium, double Notional, string strCallPut, double O_UpperBarrier, double O_LowerBarrier) {
            this.PELRORIO_Get_Boosted_DCD_BothBarrierAsync(Spot, Strike, IR1, IR2, vol, Maturity_In_Days, TotalTenor_In_Days, CcyBasis, BoardRate, PremSpread, MMSpread, RMMargin, fundingPerc, Boosted_Premium, Notional, strCallPut, O_UpperBarrier, O_LowerBarrier, null);
        }
        
        /// <summary>
        /// On this path both barrier outputs come back only through the completion event's args.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_BothBarrierAsync(double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double fundingPerc, double Boosted_Premium, double Notional, string strCallPut, double O_UpperBarrier, double O_LowerBarrier, object userState) {
            if ((this.PELRORIO_Get_Boosted_DCD_BothBarrierOperationCompleted == null)) {
                this.PELRORIO_Get_Boosted_DCD_BothBarrierOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Get_Boosted_DCD_BothBarrierOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_Get_Boosted_DCD_BothBarrier", new object[] {
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Maturity_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        fundingPerc,
                        Boosted_Premium,
                        Notional,
                        strCallPut,
                        O_UpperBarrier,
                        O_LowerBarrier}, this.PELRORIO_Get_Boosted_DCD_BothBarrierOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the both-barrier completion event when someone listens; an unhandled completion
        /// is dropped.
        /// </summary>
        private void OnPELRORIO_Get_Boosted_DCD_BothBarrierOperationCompleted(object arg) {
            if ((this.PELRORIO_Get_Boosted_DCD_BothBarrierCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Get_Boosted_DCD_BothBarrierCompleted(this, new PELRORIO_Get_Boosted_DCD_BothBarrierCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a value in O_FundingPerc from a request that supplies both barriers and
        /// Boosted_Premium as inputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Get_Boosted_DCD_FundingPercentage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Get_Boosted_DCD_FundingPercentage(double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double LowerBarrier, double Boosted_Premium, double Notional, string strCallPut, ref double O_FundingPerc) {
            // Eighteen values are sent in declaration order, with O_FundingPerc included as a
            // request value.
            object[] results = this.Invoke("PELRORIO_Get_Boosted_DCD_FundingPercentage", new object[] {
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Maturity_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        UpperBarrier,
                        LowerBarrier,
                        Boosted_Premium,
                        Notional,
                        strCallPut,
                        O_FundingPerc});
            // Index 1 overwrites O_FundingPerc, but only after a normal return from Invoke.
            O_FundingPerc = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload, so the completion handler sees UserState as null.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_FundingPercentageAsync(double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double LowerBarrier, double Boosted_Premium, double Notional, string strCallPut, double O_FundingPerc) {
            this.PELRORIO_Get_Boosted_DCD_FundingPercentageAsync(Spot, Strike, IR1, IR2, vol, Maturity_In_Days, TotalTenor_In_Days, CcyBasis, BoardRate, PremSpread, MMSpread, RMMargin, UpperBarrier, LowerBarrier, Boosted_Premium, Notional, strCallPut, O_FundingPerc, null);
        }
        
        /// <summary>
        /// Queues the same request for background completion; O_FundingPerc is sent, not filled.
        /// </summary>
        public void PELRORIO_Get_Boosted_DCD_FundingPercentageAsync(double Spot, double Strike, double IR1, double IR2, double vol, double Maturity_In_Days, double TotalTenor_In_Days, double CcyBasis, double BoardRate, double PremSpread, double MMSpread, double RMMargin, double UpperBarrier, double LowerBarrier, double Boosted_Premium, double Notional, string strCallPut, double O_FundingPerc, object userState) {
            if ((this.PELRORIO_Get_Boosted_DCD_FundingPercentageOperationCompleted == null)) {
                this.PELRORIO_Get_Boosted_DCD_FundingPercentageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Get_Boosted_DCD_FundingPercentageOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_Get_Boosted_DCD_FundingPercentage", new object[] {
                        Spot,
                        Strike,
                        IR1,
                        IR2,
                        vol,
                        Maturity_In_Days,
                        TotalTenor_In_Days,
                        CcyBasis,
                        BoardRate,
                        PremSpread,
                        MMSpread,
                        RMMargin,
                        UpperBarrier,
                        LowerBarrier,
                        Boosted_Premium,
                        Notional,
                        strCallPut,
                        O_FundingPerc}, this.PELRORIO_Get_Boosted_DCD_FundingPercentageOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes Results, Error, Cancelled and UserState through unchanged into the typed args.
        /// </summary>
        private void OnPELRORIO_Get_Boosted_DCD_FundingPercentageOperationCompleted(object arg) {
            if ((this.PELRORIO_Get_Boosted_DCD_FundingPercentageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Get_Boosted_DCD_FundingPercentageCompleted(this, new PELRORIO_Get_Boosted_DCD_FundingPercentageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the scalar operations, this one sends double arrays, which the literal binding
        /// writes as repeated child elements. The proxy checks neither their lengths nor whether
        /// the lengths agree with one another.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PelroRio_Get_MCD_MC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PelroRio_Get_MCD_MC(double nAltCurr, double pivotRate, double nSimulation, string productType, string randType, string BasketCallPut, double[] S0, double[] K, double[] vol, double[] ir, double[] corr, double[] T_days, double[] yearBasis, ref double O_Premium) {
            // Invoke blocks for the whole remote call, and O_Premium's current value is sent with
            // the request.
            object[] results = this.Invoke("PelroRio_Get_MCD_MC", new object[] {
                        nAltCurr,
                        pivotRate,
                        nSimulation,
                        productType,
                        randType,
                        BasketCallPut,
                        S0,
                        K,
                        vol,
                        ir,
                        corr,
                        T_days,
                        yearBasis,
                        O_Premium});
            // Index 1 carries the premium; a null entry there would make the unboxing cast throw
            // before the status object is returned.
            O_Premium = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void PelroRio_Get_MCD_MCAsync(double nAltCurr, double pivotRate, double nSimulation, string productType, string randType, string BasketCallPut, double[] S0, double[] K, double[] vol, double[] ir, double[] corr, double[] T_days, double[] yearBasis, double O_Premium) {
            this.PelroRio_Get_MCD_MCAsync(nAltCurr, pivotRate, nSimulation, productType, randType, BasketCallPut, S0, K, vol, ir, corr, T_days, yearBasis, O_Premium, null);
        }
        
        /// <summary>
        /// Queues the request and returns at once; O_Premium is only an input slot here, and the
        /// result arrives in the completion args.
        /// </summary>
        public void PelroRio_Get_MCD_MCAsync(double nAltCurr, double pivotRate, double nSimulation, string productType, string randType, string BasketCallPut, double[] S0, double[] K, double[] vol, double[] ir, double[] corr, double[] T_days, double[] yearBasis, double O_Premium, object userState) {
            if ((this.PelroRio_Get_MCD_MCOperationCompleted == null)) {
                this.PelroRio_Get_MCD_MCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPelroRio_Get_MCD_MCOperationCompleted);
            }
            this.InvokeAsync("PelroRio_Get_MCD_MC", new object[] {
                        nAltCurr,
                        pivotRate,
                        nSimulation,
                        productType,
                        randType,
                        BasketCallPut,
                        S0,
                        K,
                        vol,
                        ir,
                        corr,
                        T_days,
                        yearBasis,
                        O_Premium}, this.PelroRio_Get_MCD_MCOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the completion event for this operation, with the framework's results passed
        /// through unchanged.
        /// </summary>
        private void OnPelroRio_Get_MCD_MCOperationCompleted(object arg) {
            if ((this.PelroRio_Get_MCD_MCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PelroRio_Get_MCD_MCCompleted(this, new PelroRio_Get_MCD_MCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one string and receives another through O_AssetOrder, so no unboxing is involved
        /// in reading the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GET_AssetOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_GET_AssetOrder(string I_Pair, ref string O_AssetOrder) {
            // O_AssetOrder's current value, which may be null, is sent along as a ref parameter.
            object[] results = this.Invoke("DB_GET_AssetOrder", new object[] {
                        I_Pair,
                        O_AssetOrder});
            // A string cast of a null entry gives null instead of throwing, so if index 1 is null,
            // O_AssetOrder becomes null.
            O_AssetOrder = ((string)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void DB_GET_AssetOrderAsync(string I_Pair, string O_AssetOrder) {
            this.DB_GET_AssetOrderAsync(I_Pair, O_AssetOrder, null);
        }
        
        /// <summary>
        /// Queues the lookup; the string result comes back only in the completion args.
        /// </summary>
        public void DB_GET_AssetOrderAsync(string I_Pair, string O_AssetOrder, object userState) {
            if ((this.DB_GET_AssetOrderOperationCompleted == null)) {
                this.DB_GET_AssetOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GET_AssetOrderOperationCompleted);
            }
            this.InvokeAsync("DB_GET_AssetOrder", new object[] {
                        I_Pair,
                        O_AssetOrder}, this.DB_GET_AssetOrderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the asset-order event when a handler is subscribed.
        /// </summary>
        private void OnDB_GET_AssetOrderOperationCompleted(object arg) {
            if ((this.DB_GET_AssetOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DB_GET_AssetOrderCompleted(this, new DB_GET_AssetOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The ref DataTable is serialized as XML together with its schema, so the table the caller
        /// passes in goes out with the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GET_YearBasis", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_GET_YearBasis(string I_DepoCcy, string I_Pair1, string I_Pair2, ref System.Data.DataTable O_dtYearBasis) {
            // The caller's table, if any, is written into the request as the fourth element.
            object[] results = this.Invoke("DB_GET_YearBasis", new object[] {
                        I_DepoCcy,
                        I_Pair1,
                        I_Pair2,
                        O_dtYearBasis});
            // The reference is replaced by the table read from the reply, so the caller's original
            // table is not filled in place, and other references to it keep the old contents.
            O_dtYearBasis = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload; the table argument is only sent, never filled.
        /// </summary>
        public void DB_GET_YearBasisAsync(string I_DepoCcy, string I_Pair1, string I_Pair2, System.Data.DataTable O_dtYearBasis) {
            this.DB_GET_YearBasisAsync(I_DepoCcy, I_Pair1, I_Pair2, O_dtYearBasis, null);
        }
        
        /// <summary>
        /// The resulting table reaches the caller only through the completion event args.
        /// </summary>
        public void DB_GET_YearBasisAsync(string I_DepoCcy, string I_Pair1, string I_Pair2, System.Data.DataTable O_dtYearBasis, object userState) {
            if ((this.DB_GET_YearBasisOperationCompleted == null)) {
                this.DB_GET_YearBasisOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GET_YearBasisOperationCompleted);
            }
            this.InvokeAsync("DB_GET_YearBasis", new object[] {
                        I_DepoCcy,
                        I_Pair1,
                        I_Pair2,
                        O_dtYearBasis}, this.DB_GET_YearBasisOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the year-basis event, if a handler is attached, on the captured context.
        /// </summary>
        private void OnDB_GET_YearBasisOperationCompleted(object arg) {
            if ((this.DB_GET_YearBasisCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DB_GET_YearBasisCompleted(this, new DB_GET_YearBasisCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the other blocking methods here, this one returns a plain double at results[0]
        /// and has no ref parameters, so no status object comes back with the premium.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PelroRio_Get_Prem_OptionType_FX_2T", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PelroRio_Get_Prem_OptionType_FX_2T(double S, double X, double r, double q, double v, double T_Set, double T_Mat, double r_yield, double q_yield, double T_Set_inDays, double r_basis, double q_basis, double l_barrier, double u_barrier, string opt_type) {
            // Fifteen values are sent in declaration order; the proxy passes opt_type as free text
            // and does not check it.
            object[] results = this.Invoke("PelroRio_Get_Prem_OptionType_FX_2T", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T_Set,
                        T_Mat,
                        r_yield,
                        q_yield,
                        T_Set_inDays,
                        r_basis,
                        q_basis,
                        l_barrier,
                        u_barrier,
                        opt_type});
            // A null or non-double entry at index 0 would make this unboxing cast throw.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload.
        /// </summary>
        public void PelroRio_Get_Prem_OptionType_FX_2TAsync(double S, double X, double r, double q, double v, double T_Set, double T_Mat, double r_yield, double q_yield, double T_Set_inDays, double r_basis, double q_basis, double l_barrier, double u_barrier, string opt_type) {
            this.PelroRio_Get_Prem_OptionType_FX_2TAsync(S, X, r, q, v, T_Set, T_Mat, r_yield, q_yield, T_Set_inDays, r_basis, q_basis, l_barrier, u_barrier, opt_type, null);
        }
        
        /// <summary>
        /// Starts the request in the background; the double result arrives only through the
        /// completion callback registered below.
        /// </summary>
        public void PelroRio_Get_Prem_OptionType_FX_2TAsync(double S, double X, double r, double q, double v, double T_Set, double T_Mat, double r_yield, double q_yield, double T_Set_inDays, double r_basis, double q_basis, double l_barrier, double u_barrier, string opt_type, object userState) {
            // Caches the callback delegate lazily, as for the other operations.
            if ((this.PelroRio_Get_Prem_OptionType_FX_2TOperationCompleted == null)) {
                this.PelroRio_Get_Prem_OptionType_FX_2TOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPelroRio_Get_Prem_OptionType_FX_2TOperationCompleted);
            }
            // Names the same operation as the blocking method above, whose metadata InvokeAsync
            // uses to build the request.
            this.InvokeAsync("PelroRio_Get_Prem_OptionType_FX_2T", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T_Set,
                        T_Mat,
                        r_yield,
                        q_yield,
                        T_Set_inDays,
                        r_basis,
                        q_basis,
                        l_barrier,
                        u_barrier,
                        opt_type}, this.PelroRio_Get_Prem_OptionType_FX_2TOperationCompleted, userState);
        }
    }
}
