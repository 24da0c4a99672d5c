#pragma warning disable 1591

namespace PelroRio.Services.DCI.WR_MARKET {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldAsync(double EnhancedYield, double MMRate, double MMSprd, double SalesSprd, object userState) {
            // The completion delegate is built only on the first async call and kept in a field.
            // Every later call of this operation reuses the same SendOrPostCallback instead of
            // allocating a new one per request.
            if ((this.PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldOperationCompleted);
            }
            // InvokeAsync returns at once. The four doubles are serialized in this array order,
            // which must match the operation's parameter order. The reply later reaches the
            // private handler below through the stored callback, along with userState, so callers
            // can tell overlapping requests apart.
            this.InvokeAsync("PELRORIO_WEBMTD_CalcAnnPremiumPctfrYield", new object[] {
                        EnhancedYield,
                        MMRate,
                        MMSprd,
                        SalesSprd}, this.PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the raw completion object that the base class posts through the cached
        /// delegate, typically on the synchronization context that was current when the call
        /// started. If nothing is subscribed to the Completed event, the reply is dropped,
        /// including any error.
        /// </summary>
        private void OnPELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldCompleted != null)) {
                // The cast relies on the base class always handing an InvokeCompletedEventArgs to
                // this callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results holds the decoded reply array, while Error and Cancelled report a
                // failure or cancellation that happened instead of a result. All four are passed
                // unchanged into the typed event args, so subscribers must check Error before
                // reading any result.
                this.PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldCompleted(this, new PELRORIO_WEBMTD_CalcAnnPremiumPctfrYieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// XmlElement on the return value names the response element that carries the result. The
        /// SoapDocumentMethod attribute sets the SOAPAction, the request and response namespaces,
        /// and literal wrapped encoding. Under that encoding each C# parameter name becomes a child
        /// element name on the wire, so renaming a parameter changes the message the server
        /// receives.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_CalcPremiumPctfrYieldResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_CalcPremiumPctfrYield", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object PELRORIO_WEBMTD_CalcPremiumPctfrYield(ref double AnnPremium, ref double T, ref double OptionSprd) {
            // Invoke blocks until the reply arrives and throws on a SOAP fault or a transport
            // failure. When it throws, the assignments below never run and the caller's ref
            // variables keep the values they were sent with.
            object[] results = this.Invoke("PELRORIO_WEBMTD_CalcPremiumPctfrYield", new object[] {
                        AnnPremium,
                        T,
                        OptionSprd});
            // The reply array puts the return value first and then every ref parameter in
            // declaration order. AnnPremium, T and OptionSprd therefore come from indexes 1, 2 and
            // 3.
            AnnPremium = ((double)(results[1]));
            T = ((double)(results[2]));
            OptionSprd = ((double)(results[3]));
            // The declared return type is object, so whatever the serializer produced for the
            // result element is passed on with no numeric conversion.
            return ((object)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_CalcPremiumPctfrYieldAsync(double AnnPremium, double T, double OptionSprd) {
            // Convenience overload that passes a null userState. Completions of several concurrent
            // calls made through this overload cannot be told apart by their state.
            this.PELRORIO_WEBMTD_CalcPremiumPctfrYieldAsync(AnnPremium, T, OptionSprd, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_CalcPremiumPctfrYieldAsync(double AnnPremium, double T, double OptionSprd, object userState) {
            // The field is separate for each operation, so this delegate raises only the
            // premium-from-yield event and never another operation's event.
            if ((this.PELRORIO_WEBMTD_CalcPremiumPctfrYieldOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_CalcPremiumPctfrYieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_CalcPremiumPctfrYieldOperationCompleted);
            }
            // The values that the synchronous form takes by ref travel here as plain inputs.
            // Updated values come back only inside the event args' Results array, never into the
            // caller's variables.
            this.InvokeAsync("PELRORIO_WEBMTD_CalcPremiumPctfrYield", new object[] {
                        AnnPremium,
                        T,
                        OptionSprd}, this.PELRORIO_WEBMTD_CalcPremiumPctfrYieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after the asynchronous premium-from-yield request finishes. It forwards the reply
        /// only when a subscriber exists.
        /// </summary>
        private void OnPELRORIO_WEBMTD_CalcPremiumPctfrYieldOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_CalcPremiumPctfrYieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array passed here has the same layout as in the synchronous method:
                // the object result first, then the three echoed doubles.
                this.PELRORIO_WEBMTD_CalcPremiumPctfrYieldCompleted(this, new PELRORIO_WEBMTD_CalcPremiumPctfrYieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DepoToYield returns an int from index 0 and writes back all four doubles. Return_Yield
        /// is also sent as input, so its current value goes out in the request and callers should
        /// set it before the call.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_DepoToYieldResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_DepoToYield", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PELRORIO_WEBMTD_DepoToYield(ref double Depo, ref double Tenure, ref double Basis, ref double Return_Yield) {
            // Request order is Depo, Tenure, Basis, Return_Yield. Adding, removing or reordering a
            // parameter shifts both this array and every reply index below.
            object[] results = this.Invoke("PELRORIO_WEBMTD_DepoToYield", new object[] {
                        Depo,
                        Tenure,
                        Basis,
                        Return_Yield});
            // Indexes 1 to 4 follow the declaration order. Depo comes from results[1] and
            // Return_Yield from results[4].
            Depo = ((double)(results[1]));
            Tenure = ((double)(results[2]));
            Basis = ((double)(results[3]));
            Return_Yield = ((double)(results[4]));
            // The unboxing cast needs the decoded element to be exactly an int. A double or a null
            // at index 0 would throw here, after the ref parameters have already been updated.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_DepoToYieldAsync(double Depo, double Tenure, double Basis, double Return_Yield) {
            // Forwards with a null userState. The four inputs are sent as they are.
            this.PELRORIO_WEBMTD_DepoToYieldAsync(Depo, Tenure, Basis, Return_Yield, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_DepoToYieldAsync(double Depo, double Tenure, double Basis, double Return_Yield, object userState) {
            if ((this.PELRORIO_WEBMTD_DepoToYieldOperationCompleted == null)) {
                // Wraps the DepoToYield completion handler once. Later requests reuse this
                // delegate.
                this.PELRORIO_WEBMTD_DepoToYieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_DepoToYieldOperationCompleted);
            }
            // Starts the request without blocking. The int status and the four echoed doubles
            // arrive later in the event args' Results array.
            this.InvokeAsync("PELRORIO_WEBMTD_DepoToYield", new object[] {
                        Depo,
                        Tenure,
                        Basis,
                        Return_Yield}, this.PELRORIO_WEBMTD_DepoToYieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the DepoToYield Completed event. When no handler is attached, the result is lost.
        /// </summary>
        private void OnPELRORIO_WEBMTD_DepoToYieldOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_DepoToYieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed event args receive the full reply array, so an async caller reads the
                // status and Return_Yield from it instead of from ref parameters.
                this.PELRORIO_WEBMTD_DepoToYieldCompleted(this, new PELRORIO_WEBMTD_DepoToYieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// YieldToDepo returns the converted value as a double at index 0. Yield, Tenure and Basis
        /// are ref, so the values the server sends back overwrite the caller's variables.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_YieldToDepoResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_YieldToDepo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_YieldToDepo(ref double Yield, ref double Tenure, ref double Basis) {
            // Sends Yield, Tenure and Basis in that order. The element names come from these
            // parameter names.
            object[] results = this.Invoke("PELRORIO_WEBMTD_YieldToDepo", new object[] {
                        Yield,
                        Tenure,
                        Basis});
            // Example layout for a call with three ref parameters: results holds [depo result,
            // Yield, Tenure, Basis], so the echoed values sit at 1 to 3.
            Yield = ((double)(results[1]));
            Tenure = ((double)(results[2]));
            Basis = ((double)(results[3]));
            // Unboxed as a double. An int or a null at index 0 would throw InvalidCastException or
            // NullReferenceException.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_YieldToDepoAsync(double Yield, double Tenure, double Basis) {
            // Overload without state. It forwards null as userState.
            this.PELRORIO_WEBMTD_YieldToDepoAsync(Yield, Tenure, Basis, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_YieldToDepoAsync(double Yield, double Tenure, double Basis, object userState) {
            if ((this.PELRORIO_WEBMTD_YieldToDepoOperationCompleted == null)) {
                // Caches the YieldToDepo completion handler for every later asynchronous call.
                this.PELRORIO_WEBMTD_YieldToDepoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_YieldToDepoOperationCompleted);
            }
            // Queues the request and returns immediately. The caller learns the result only
            // through the YieldToDepo Completed event.
            this.InvokeAsync("PELRORIO_WEBMTD_YieldToDepo", new object[] {
                        Yield,
                        Tenure,
                        Basis}, this.PELRORIO_WEBMTD_YieldToDepoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the raw YieldToDepo completion into typed event args when someone is listening.
        /// </summary>
        private void OnPELRORIO_WEBMTD_YieldToDepoOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_YieldToDepoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are passed through untouched, so a failed call
                // still reaches subscribers, with Error set.
                this.PELRORIO_WEBMTD_YieldToDepoCompleted(this, new PELRORIO_WEBMTD_YieldToDepoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// In SwapPointsToDepo only r and q are ref. S, SwapPoints, Tenure, Basis1 and basis2 are
        /// sent but never read back. The lowercase basis2 is used as its element name exactly as
        /// written.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_SwapPointsToDepoResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_SwapPointsToDepo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_SwapPointsToDepo(double S, double SwapPoints, double Tenure, double Basis1, double basis2, ref double r, ref double q) {
            // All seven values go out in declaration order, including the current values of r and
            // q.
            object[] results = this.Invoke("PELRORIO_WEBMTD_SwapPointsToDepo", new object[] {
                        S,
                        SwapPoints,
                        Tenure,
                        Basis1,
                        basis2,
                        r,
                        q});
            // The reply counts only ref parameters after the return value. So r and q take indexes
            // 1 and 2 even though they are the sixth and seventh parameters: the reply is [result,
            // r, q].
            r = ((double)(results[1]));
            q = ((double)(results[2]));
            // The double return value at index 0 is read last, after both ref outputs have been
            // assigned.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_SwapPointsToDepoAsync(double S, double SwapPoints, double Tenure, double Basis1, double basis2, double r, double q) {
            // Null-state overload. r and q are passed by value, so they are never updated.
            this.PELRORIO_WEBMTD_SwapPointsToDepoAsync(S, SwapPoints, Tenure, Basis1, basis2, r, q, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_SwapPointsToDepoAsync(double S, double SwapPoints, double Tenure, double Basis1, double basis2, double r, double q, object userState) {
            if ((this.PELRORIO_WEBMTD_SwapPointsToDepoOperationCompleted == null)) {
                // Caches the SwapPointsToDepo completion handler the first time it is needed.
                this.PELRORIO_WEBMTD_SwapPointsToDepoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_SwapPointsToDepoOperationCompleted);
            }
            // The seven inputs keep the same order as in the synchronous call. The returned r and
            // q are available only in the event args.
            this.InvokeAsync("PELRORIO_WEBMTD_SwapPointsToDepo", new object[] {
                        S,
                        SwapPoints,
                        Tenure,
                        Basis1,
                        basis2,
                        r,
                        q}, this.PELRORIO_WEBMTD_SwapPointsToDepoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the SwapPointsToDepo Completed event for asynchronous callers.
        /// </summary>
        private void OnPELRORIO_WEBMTD_SwapPointsToDepoOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_SwapPointsToDepoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array passed here has the same three-item layout as in the
                // synchronous method.
                this.PELRORIO_WEBMTD_SwapPointsToDepoCompleted(this, new PELRORIO_WEBMTD_SwapPointsToDepoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// CalcForwardRate sends S and SwapPoints as ref doubles and returns a double at index 0.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_CalcForwardRateResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_CalcForwardRate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_CalcForwardRate(ref double S, ref double SwapPoints) {
            // Two-item request in declaration order: S, then SwapPoints.
            object[] results = this.Invoke("PELRORIO_WEBMTD_CalcForwardRate", new object[] {
                        S,
                        SwapPoints});
            // S and SwapPoints are overwritten with whatever the server echoes. A caller passing
            // fields by ref will see those fields change after the call.
            S = ((double)(results[1]));
            SwapPoints = ((double)(results[2]));
            // The forward rate itself is the return value and is unboxed from index 0.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_CalcForwardRateAsync(double S, double SwapPoints) {
            // Forwards to the full overload with a null userState.
            this.PELRORIO_WEBMTD_CalcForwardRateAsync(S, SwapPoints, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_CalcForwardRateAsync(double S, double SwapPoints, object userState) {
            if ((this.PELRORIO_WEBMTD_CalcForwardRateOperationCompleted == null)) {
                // Built once per proxy instance and reused by every later CalcForwardRate async
                // call.
                this.PELRORIO_WEBMTD_CalcForwardRateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_CalcForwardRateOperationCompleted);
            }
            // Queues S and SwapPoints. The echoed pair and the rate come back together in the
            // event args.
            this.InvokeAsync("PELRORIO_WEBMTD_CalcForwardRate", new object[] {
                        S,
                        SwapPoints}, this.PELRORIO_WEBMTD_CalcForwardRateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the CalcForwardRate result only when the Completed event has subscribers.
        /// </summary>
        private void OnPELRORIO_WEBMTD_CalcForwardRateOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_CalcForwardRateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The reply array, error, cancellation flag and user state go into the typed event
                // args in that order.
                this.PELRORIO_WEBMTD_CalcForwardRateCompleted(this, new PELRORIO_WEBMTD_CalcForwardRateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// PctAmountToPctDollar has one ref parameter, Return_PctDollar, which sits third, ahead of
        /// the by-value T.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_PctAmountToPctDollarResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_PctAmountToPctDollar", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PELRORIO_WEBMTD_PctAmountToPctDollar(double FullAmount, double PctAmount, ref double Return_PctDollar, double T) {
            // The request still follows declaration order, FullAmount, PctAmount,
            // Return_PctDollar, T. The ref marker affects only which items come back.
            object[] results = this.Invoke("PELRORIO_WEBMTD_PctAmountToPctDollar", new object[] {
                        FullAmount,
                        PctAmount,
                        Return_PctDollar,
                        T});
            // As the only ref parameter, Return_PctDollar is index 1 even though it is the third
            // argument. FullAmount, PctAmount and T are not read back.
            Return_PctDollar = ((double)(results[1]));
            // The int at index 0 is the operation's return value. Its unboxing cast fails if the
            // element is not exactly an int.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_PctAmountToPctDollarAsync(double FullAmount, double PctAmount, double Return_PctDollar, double T) {
            // Null-state overload. Return_PctDollar is sent as a plain input.
            this.PELRORIO_WEBMTD_PctAmountToPctDollarAsync(FullAmount, PctAmount, Return_PctDollar, T, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_PctAmountToPctDollarAsync(double FullAmount, double PctAmount, double Return_PctDollar, double T, object userState) {
            if ((this.PELRORIO_WEBMTD_PctAmountToPctDollarOperationCompleted == null)) {
                // Caches the PctAmountToPctDollar completion handler on first use.
                this.PELRORIO_WEBMTD_PctAmountToPctDollarOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_PctAmountToPctDollarOperationCompleted);
            }
            // Starts the four-value request. The int result and the updated Return_PctDollar are
            // read later from the event args.
            this.InvokeAsync("PELRORIO_WEBMTD_PctAmountToPctDollar", new object[] {
                        FullAmount,
                        PctAmount,
                        Return_PctDollar,
                        T}, this.PELRORIO_WEBMTD_PctAmountToPctDollarOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the PctAmountToPctDollar Completed event when it has listeners.
        /// </summary>
        private void OnPELRORIO_WEBMTD_PctAmountToPctDollarOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_PctAmountToPctDollarCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands over the same two-item reply, result then Return_PctDollar, that the
                // synchronous form reads.
                this.PELRORIO_WEBMTD_PctAmountToPctDollarCompleted(this, new PELRORIO_WEBMTD_PctAmountToPctDollarCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_FillAmountControl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PELRORIO_WEBMTD_FillAmountControl(ref double FullAmount, ref double PctAmount, ref double Return_ctlPctDollar, ref double T) {
            // FillAmountControl returns void, so the reply has no return element and starts
            // directly with the ref parameters.
            object[] results = this.Invoke("PELRORIO_WEBMTD_FillAmountControl", new object[] {
                        FullAmount,
                        PctAmount,
                        Return_ctlPctDollar,
                        T});
            // With no return value, the indexes begin at 0: FullAmount 0, PctAmount 1,
            // Return_ctlPctDollar 2, T 3. Each is one lower than in the methods that return a
            // value.
            FullAmount = ((double)(results[0]));
            PctAmount = ((double)(results[1]));
            Return_ctlPctDollar = ((double)(results[2]));
            // All four ref doubles are overwritten, including T, which in other methods here is
            // only an input.
            T = ((double)(results[3]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_FillAmountControlAsync(double FullAmount, double PctAmount, double Return_ctlPctDollar, double T) {
            // Forwards with null userState. All four values are passed by value.
            this.PELRORIO_WEBMTD_FillAmountControlAsync(FullAmount, PctAmount, Return_ctlPctDollar, T, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_FillAmountControlAsync(double FullAmount, double PctAmount, double Return_ctlPctDollar, double T, object userState) {
            if ((this.PELRORIO_WEBMTD_FillAmountControlOperationCompleted == null)) {
                // Caches the FillAmountControl completion handler for reuse.
                this.PELRORIO_WEBMTD_FillAmountControlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_FillAmountControlOperationCompleted);
            }
            // Queues the request. Because the operation is void, the event args carry only the
            // four updated doubles.
            this.InvokeAsync("PELRORIO_WEBMTD_FillAmountControl", new object[] {
                        FullAmount,
                        PctAmount,
                        Return_ctlPctDollar,
                        T}, this.PELRORIO_WEBMTD_FillAmountControlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Even for a void operation this handler forwards Results, so an async caller can still
        /// read the updated amounts.
        /// </summary>
        private void OnPELRORIO_WEBMTD_FillAmountControlOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_FillAmountControlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error should be checked before using Results, since a failed call supplies an
                // error instead of the four values.
                this.PELRORIO_WEBMTD_FillAmountControlCompleted(this, new PELRORIO_WEBMTD_FillAmountControlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Get_Converted_Amount takes only by-value inputs: three strings naming the currencies and
        /// entity, a double amount, two strings and a boolean flag. It returns a double.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_Get_Converted_AmountResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Get_Converted_Amount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_Get_Converted_Amount(string I_strCcy1, string I_strCcy2, string I_strEntityID, double I_Amount, string I_strCcy2_DecimalAmount, string I_DepoCcyDecimalAmount, bool Cfg_UseSpotTwoWayQuoteForEquivalentAmounts) {
            // The strings I_strCcy2_DecimalAmount and I_DepoCcyDecimalAmount are sent as text, not
            // numbers. Their content is not checked here.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Get_Converted_Amount", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        I_strEntityID,
                        I_Amount,
                        I_strCcy2_DecimalAmount,
                        I_DepoCcyDecimalAmount,
                        Cfg_UseSpotTwoWayQuoteForEquivalentAmounts});
            // With no ref parameters, index 0 is the only reply item read.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Get_Converted_AmountAsync(string I_strCcy1, string I_strCcy2, string I_strEntityID, double I_Amount, string I_strCcy2_DecimalAmount, string I_DepoCcyDecimalAmount, bool Cfg_UseSpotTwoWayQuoteForEquivalentAmounts) {
            // Null-state overload with the same seven inputs.
            this.PELRORIO_WEBMTD_Get_Converted_AmountAsync(I_strCcy1, I_strCcy2, I_strEntityID, I_Amount, I_strCcy2_DecimalAmount, I_DepoCcyDecimalAmount, Cfg_UseSpotTwoWayQuoteForEquivalentAmounts, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Get_Converted_AmountAsync(string I_strCcy1, string I_strCcy2, string I_strEntityID, double I_Amount, string I_strCcy2_DecimalAmount, string I_DepoCcyDecimalAmount, bool Cfg_UseSpotTwoWayQuoteForEquivalentAmounts, object userState) {
            if ((this.PELRORIO_WEBMTD_Get_Converted_AmountOperationCompleted == null)) {
                // Caches the Get_Converted_Amount completion handler the first time an async call
                // is made.
                this.PELRORIO_WEBMTD_Get_Converted_AmountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Get_Converted_AmountOperationCompleted);
            }
            // Sends the seven values in declaration order, the boolean last.
            this.InvokeAsync("PELRORIO_WEBMTD_Get_Converted_Amount", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        I_strEntityID,
                        I_Amount,
                        I_strCcy2_DecimalAmount,
                        I_DepoCcyDecimalAmount,
                        Cfg_UseSpotTwoWayQuoteForEquivalentAmounts}, this.PELRORIO_WEBMTD_Get_Converted_AmountOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the Get_Converted_Amount Completed event for async callers.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Get_Converted_AmountOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_Get_Converted_AmountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The converted amount is the first item of the Results array passed to the event
                // args.
                this.PELRORIO_WEBMTD_Get_Converted_AmountCompleted(this, new PELRORIO_WEBMTD_Get_Converted_AmountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ValidatePairOnlineOffline returns a Database_Transaction_Response at index 0 and a
        /// status string through the ref parameter O_strPair_Status.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_ValidatePairOnlineOfflineResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_ValidatePairOnlineOffline", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_ValidatePairOnlineOffline(string I_strPair, bool I_blnClose_CbCon, ref string O_strPair_Status) {
            // The current O_strPair_Status is sent along with the pair and the boolean, although
            // it is declared as an output.
            object[] results = this.Invoke("PELRORIO_WEBMTD_ValidatePairOnlineOffline", new object[] {
                        I_strPair,
                        I_blnClose_CbCon,
                        O_strPair_Status});
            // The status string arrives at index 1. A null from the server leaves the caller's
            // variable null, because casting a null reference to string succeeds.
            O_strPair_Status = ((string)(results[1]));
            // This is a reference-type cast, so a null at index 0 becomes a null return instead of
            // an exception, unlike the int and double casts elsewhere.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_ValidatePairOnlineOfflineAsync(string I_strPair, bool I_blnClose_CbCon, string O_strPair_Status) {
            // Forwards with null userState. The status string is sent by value.
            this.PELRORIO_WEBMTD_ValidatePairOnlineOfflineAsync(I_strPair, I_blnClose_CbCon, O_strPair_Status, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_ValidatePairOnlineOfflineAsync(string I_strPair, bool I_blnClose_CbCon, string O_strPair_Status, object userState) {
            if ((this.PELRORIO_WEBMTD_ValidatePairOnlineOfflineOperationCompleted == null)) {
                // Caches the ValidatePairOnlineOffline completion handler.
                this.PELRORIO_WEBMTD_ValidatePairOnlineOfflineOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_ValidatePairOnlineOfflineOperationCompleted);
            }
            // Starts the request. The returned status string is available only in the event args
            // afterwards.
            this.InvokeAsync("PELRORIO_WEBMTD_ValidatePairOnlineOffline", new object[] {
                        I_strPair,
                        I_blnClose_CbCon,
                        O_strPair_Status}, this.PELRORIO_WEBMTD_ValidatePairOnlineOfflineOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the ValidatePairOnlineOffline Completed event when it has subscribers.
        /// </summary>
        private void OnPELRORIO_WEBMTD_ValidatePairOnlineOfflineOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_ValidatePairOnlineOfflineCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the two-item reply (response object, then status) into the typed event
                // args.
                this.PELRORIO_WEBMTD_ValidatePairOnlineOfflineCompleted(this, new PELRORIO_WEBMTD_ValidatePairOnlineOfflineCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ValidateSystemState takes four input strings and three ref strings, and returns a
        /// Database_Transaction_Response.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_ValidateSystemStateResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_ValidateSystemState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_ValidateSystemState(string I_vntEntityId, string I_vntCurrencyPair, string I_PricerMode, string I_AppMode, ref string O_strAction_Type, ref string O_strAction_Prompt, ref string O_strCurrentValue) {
            // All seven strings go out in order, including the three outputs' current values.
            object[] results = this.Invoke("PELRORIO_WEBMTD_ValidateSystemState", new object[] {
                        I_vntEntityId,
                        I_vntCurrencyPair,
                        I_PricerMode,
                        I_AppMode,
                        O_strAction_Type,
                        O_strAction_Prompt,
                        O_strCurrentValue});
            // Indexes 1 to 3 follow the declaration order O_strAction_Type, O_strAction_Prompt,
            // O_strCurrentValue. Reordering those parameters would swap which string lands where.
            O_strAction_Type = ((string)(results[1]));
            O_strAction_Prompt = ((string)(results[2]));
            O_strCurrentValue = ((string)(results[3]));
            // Read after the three outputs. A null response object is returned as null without an
            // exception.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_ValidateSystemStateAsync(string I_vntEntityId, string I_vntCurrencyPair, string I_PricerMode, string I_AppMode, string O_strAction_Type, string O_strAction_Prompt, string O_strCurrentValue) {
            // Null-state overload that forwards all seven strings.
            this.PELRORIO_WEBMTD_ValidateSystemStateAsync(I_vntEntityId, I_vntCurrencyPair, I_PricerMode, I_AppMode, O_strAction_Type, O_strAction_Prompt, O_strCurrentValue, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_ValidateSystemStateAsync(string I_vntEntityId, string I_vntCurrencyPair, string I_PricerMode, string I_AppMode, string O_strAction_Type, string O_strAction_Prompt, string O_strCurrentValue, object userState) {
            if ((this.PELRORIO_WEBMTD_ValidateSystemStateOperationCompleted == null)) {
                // Caches the ValidateSystemState completion handler for reuse.
                this.PELRORIO_WEBMTD_ValidateSystemStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_ValidateSystemStateOperationCompleted);
            }
            // Queues the request. The three output strings come back in Results at indexes 1 to 3.
            this.InvokeAsync("PELRORIO_WEBMTD_ValidateSystemState", new object[] {
                        I_vntEntityId,
                        I_vntCurrencyPair,
                        I_PricerMode,
                        I_AppMode,
                        O_strAction_Type,
                        O_strAction_Prompt,
                        O_strCurrentValue}, this.PELRORIO_WEBMTD_ValidateSystemStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the ValidateSystemState Completed event when listeners exist.
        /// </summary>
        private void OnPELRORIO_WEBMTD_ValidateSystemStateOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_ValidateSystemStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The same four-item reply layout as the synchronous method is passed to
                // subscribers.
                this.PELRORIO_WEBMTD_ValidateSystemStateCompleted(this, new PELRORIO_WEBMTD_ValidateSystemStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// GetOtherInterestRates_byEntity takes a long day count and four strings by value, and
        /// returns a single double.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_GetOtherInterestRates_byEntityResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetOtherInterestRates_byEntity", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_GetOtherInterestRates_byEntity(string CurrencyPair, long Days, string RateType, string RateSetName, string strEntityID) {
            // Days is boxed as a long, so it is serialized as a long element, not an int.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetOtherInterestRates_byEntity", new object[] {
                        CurrencyPair,
                        Days,
                        RateType,
                        RateSetName,
                        strEntityID});
            // Only the return value is read, from index 0.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetOtherInterestRates_byEntityAsync(string CurrencyPair, long Days, string RateType, string RateSetName, string strEntityID) {
            // Forwards with a null userState.
            this.PELRORIO_WEBMTD_GetOtherInterestRates_byEntityAsync(CurrencyPair, Days, RateType, RateSetName, strEntityID, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetOtherInterestRates_byEntityAsync(string CurrencyPair, long Days, string RateType, string RateSetName, string strEntityID, object userState) {
            if ((this.PELRORIO_WEBMTD_GetOtherInterestRates_byEntityOperationCompleted == null)) {
                // Caches the GetOtherInterestRates_byEntity completion handler on first use.
                this.PELRORIO_WEBMTD_GetOtherInterestRates_byEntityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetOtherInterestRates_byEntityOperationCompleted);
            }
            // Sends the five inputs in order. The rate arrives through the operation's Completed
            // event.
            this.InvokeAsync("PELRORIO_WEBMTD_GetOtherInterestRates_byEntity", new object[] {
                        CurrencyPair,
                        Days,
                        RateType,
                        RateSetName,
                        strEntityID}, this.PELRORIO_WEBMTD_GetOtherInterestRates_byEntityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the GetOtherInterestRates_byEntity Completed event if anything is subscribed.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetOtherInterestRates_byEntityOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetOtherInterestRates_byEntityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The rate is the first item of the Results array handed to the event args.
                this.PELRORIO_WEBMTD_GetOtherInterestRates_byEntityCompleted(this, new PELRORIO_WEBMTD_GetOtherInterestRates_byEntityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Get_Tier_Based_Board_Rate takes seven by-value inputs: currency, long day count, entity,
        /// a double amount, login, mode and customer id. It returns a double.
        /// </summary>
        [return: System.Xml.Serialization.XmlElementAttribute("PELRORIO_WEBMTD_Get_Tier_Based_Board_RateResult")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Get_Tier_Based_Board_Rate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_Get_Tier_Based_Board_Rate(string sDepoCcy, long Days, string strEntityID, double dDepoAmt, string strLogin, string Mode, string CustomerID) {
            // Request order follows the parameter list. dDepoAmt is sent as a double between the
            // entity and login strings.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Get_Tier_Based_Board_Rate", new object[] {
                        sDepoCcy,
                        Days,
                        strEntityID,
                        dDepoAmt,
                        strLogin,
                        Mode,
                        CustomerID});
            // Unboxed from index 0. The cast needs exactly a double element.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Get_Tier_Based_Board_RateAsync(string sDepoCcy, long Days, string strEntityID, double dDepoAmt, string strLogin, string Mode, string CustomerID) {
            // Null-state overload that forwards all seven inputs.
            this.PELRORIO_WEBMTD_Get_Tier_Based_Board_RateAsync(sDepoCcy, Days, strEntityID, dDepoAmt, strLogin, Mode, CustomerID, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Get_Tier_Based_Board_RateAsync(string sDepoCcy, long Days, string strEntityID, double dDepoAmt, string strLogin, string Mode, string CustomerID, object userState) {
            if ((this.PELRORIO_WEBMTD_Get_Tier_Based_Board_RateOperationCompleted == null)) {
                // The delegate wraps this operation's completion handler and is kept for later
                // calls, as with every other operation here.
                this.PELRORIO_WEBMTD_Get_Tier_Based_Board_RateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Get_Tier_Based_Board_RateOperationCompleted);
            }
            // Starts the request without blocking. The board rate reaches the caller only through
            // the completion delegate and the event it raises.
            this.InvokeAsync("PELRORIO_WEBMTD_Get_Tier_Based_Board_Rate", new object[] {
                        sDepoCcy,
                        Days,
                        strEntityID,
                        dDepoAmt,
                        strLogin,
                        Mode,
                        CustomerID}, this.PELRORIO_WEBMTD_Get_Tier_Based_Board_RateOperationCompleted, userState);
        }
    }
}

#pragma warning restore 1591
