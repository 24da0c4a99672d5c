/*
 * Client-side SOAP bindings for a set of barrier, rate and premium operations, sent as
 * document/literal wrapped calls in the tempuri.org namespace. The blocking methods put their
 * arguments, including the current values of ref parameters, into an object array for Invoke. They
 * then copy results[1] onward back into the ref parameters in declaration order and return
 * results[0] as the Database_Transaction_Response. The Async overloads post the same array through
 * InvokeAsync, using a callback created on first use and cached in a field. When a call ends, its
 * handler wraps InvokeCompletedEventArgs in a typed args object and raises the Completed event if
 * one is subscribed.
 */
namespace PelroRio.Services.DCI.WR_DEALENTRY {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class Web_DCD_Deal_Entry : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion side of the PelroRio_Get_Prem_OptionType_FX_2T asynchronous call: InvokeAsync
        /// passes an InvokeCompletedEventArgs as the object argument. Results, Error, Cancelled and
        /// UserState are handed on unchanged, so a failed or cancelled call still raises the event
        /// and carries those values.
        /// </summary>
        private void OnPelroRio_Get_Prem_OptionType_FX_2TOperationCompleted(object arg) {
            if ((this.PelroRio_Get_Prem_OptionType_FX_2TCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PelroRio_Get_Prem_OptionType_FX_2TCompleted(this, new PelroRio_Get_Prem_OptionType_FX_2TCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that waits for the reply on the calling thread. Invoke matches array
        /// values to this method's parameters by position, so the array must follow the parameter
        /// order exactly. With U in the seventh slot it mirrors the BSU method below, which carries
        /// L there.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Barrier_BSL_FXDoubleBarrier", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Barrier_BSL_FXDoubleBarrier(double S, double X, double r, double q, double v, double T, double U, double price, string strCallPut, ref double O_result) {
            // Invoke resolves this method's SOAP description by the string name, so renaming the
            // C# method without changing the string breaks the call; an error reply from the
            // service or a network failure surfaces here as an exception rather than as a return
            // code.
            object[] results = this.Invoke("PELRORIO_Barrier_BSL_FXDoubleBarrier", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        U,
                        price,
                        strCallPut,
                        O_result});
            // The reply array holds the return code at index 0 and the ref output at index 1: for
            // a reply of {Db_Successful, 1.25}, O_result becomes 1.25 and Db_Successful is
            // returned. The value O_result held before the call was only sent, not kept.
            O_result = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null userState; since O_result is passed by value here, the
        /// answer reaches the caller only through PELRORIO_Barrier_BSL_FXDoubleBarrierCompleted.
        /// </summary>
        public void PELRORIO_Barrier_BSL_FXDoubleBarrierAsync(double S, double X, double r, double q, double v, double T, double U, double price, string strCallPut, double O_result) {
            this.PELRORIO_Barrier_BSL_FXDoubleBarrierAsync(S, X, r, q, v, T, U, price, strCallPut, O_result, null);
        }
        
        /// <summary>
        /// Returns as soon as the request is queued; userState stays on the client, travels with
        /// the request and comes back in the event args, so a subscriber can tell overlapping calls
        /// apart.
        /// </summary>
        public void PELRORIO_Barrier_BSL_FXDoubleBarrierAsync(double S, double X, double r, double q, double v, double T, double U, double price, string strCallPut, double O_result, object userState) {
            // The callback delegate is built on the first asynchronous call and kept in the field,
            // so later calls reuse that instance instead of allocating a new one.
            if ((this.PELRORIO_Barrier_BSL_FXDoubleBarrierOperationCompleted == null)) {
                this.PELRORIO_Barrier_BSL_FXDoubleBarrierOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Barrier_BSL_FXDoubleBarrierOperationCompleted);
            }
            // Same ten values in the same order as the blocking form; InvokeAsync posts the cached
            // delegate when the reply, an error or a cancellation arrives.
            this.InvokeAsync("PELRORIO_Barrier_BSL_FXDoubleBarrier", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        U,
                        price,
                        strCallPut,
                        O_result}, this.PELRORIO_Barrier_BSL_FXDoubleBarrierOperationCompleted, userState);
        }
        
        /// <summary>
        /// The null check lets a call started with no subscriber finish silently; the typed args
        /// receive the raw results array, so the return code and O_result are read from it there.
        /// </summary>
        private void OnPELRORIO_Barrier_BSL_FXDoubleBarrierOperationCompleted(object arg) {
            if ((this.PELRORIO_Barrier_BSL_FXDoubleBarrierCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Barrier_BSL_FXDoubleBarrierCompleted(this, new PELRORIO_Barrier_BSL_FXDoubleBarrierCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking twin of PELRORIO_Barrier_BSL_FXDoubleBarrier with the same ten parameters and
        /// types; only the action URI and the Invoke name differ, so the service tells the two
        /// apart by the SOAPAction and wrapper element alone.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Barrier_BSL_FXDoubleBarrier_DKIC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Barrier_BSL_FXDoubleBarrier_DKIC(double S, double X, double r, double q, double v, double T, double U, double price, string strCallPut, ref double O_result) {
            // The string here, the SOAPAction suffix in the attribute and the C# method name must
            // agree, because Invoke resolves the name against this class's methods.
            object[] results = this.Invoke("PELRORIO_Barrier_BSL_FXDoubleBarrier_DKIC", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        U,
                        price,
                        strCallPut,
                        O_result});
            // results[1] is unboxed to double; the ref parameter ends the call holding the
            // service's value, while the return code comes from results[0].
            O_result = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the DKIC call without a userState; completion arrives through
        /// PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompleted, not through the O_result argument.
        /// </summary>
        public void PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICAsync(double S, double X, double r, double q, double v, double T, double U, double price, string strCallPut, double O_result) {
            this.PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICAsync(S, X, r, q, v, T, U, price, strCallPut, O_result, null);
        }
        
        /// <summary>
        /// Uses its own cached callback field and its own completion handler, separate from the
        /// non-DKIC BSL ones, so subscribers to one event hear nothing about the other call.
        /// </summary>
        public void PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICAsync(double S, double X, double r, double q, double v, double T, double U, double price, string strCallPut, double O_result, object userState) {
            if ((this.PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICOperationCompleted == null)) {
                // The field keeps its value between calls on this proxy instance, so this branch
                // runs on the first asynchronous DKIC call only.
                this.PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Barrier_BSL_FXDoubleBarrier_DKICOperationCompleted);
            }
            // The O_result given to this overload is still sent as the ref part of the request,
            // just as in the blocking form.
            this.InvokeAsync("PELRORIO_Barrier_BSL_FXDoubleBarrier_DKIC", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        U,
                        price,
                        strCallPut,
                        O_result}, this.PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the raw Results array, Error, Cancelled flag and UserState to the DKIC event-args
        /// type; no unpacking of results[0] or results[1] happens here.
        /// </summary>
        private void OnPELRORIO_Barrier_BSL_FXDoubleBarrier_DKICOperationCompleted(object arg) {
            if ((this.PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompleted(this, new PELRORIO_Barrier_BSL_FXDoubleBarrier_DKICCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as the BSL methods except that the seventh argument is named L instead of U;
        /// both are doubles, so calling the wrong method still compiles and sends the value, only
        /// under the L element of the BSU request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Barrier_BSU_FXDoubleBarrier", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Barrier_BSU_FXDoubleBarrier(double S, double X, double r, double q, double v, double T, double L, double price, string strCallPut, ref double O_result) {
            // Positions in this array map to the parameters above one to one; adding a parameter
            // means updating this array, both Async overloads and their array together.
            object[] results = this.Invoke("PELRORIO_Barrier_BSU_FXDoubleBarrier", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        L,
                        price,
                        strCallPut,
                        O_result});
            // The return code is not inspected before the copy: with a reply of {Db_No_Data, 0.0},
            // the caller sees O_result set to 0.0 and Db_No_Data returned.
            O_result = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the overload below with a null userState; the O_result passed here never
        /// changes the caller's variable.
        /// </summary>
        public void PELRORIO_Barrier_BSU_FXDoubleBarrierAsync(double S, double X, double r, double q, double v, double T, double L, double price, string strCallPut, double O_result) {
            this.PELRORIO_Barrier_BSU_FXDoubleBarrierAsync(S, X, r, q, v, T, L, price, strCallPut, O_result, null);
        }
        
        /// <summary>
        /// Non-blocking BSU request; the caller's thread continues while the reply is awaited, and
        /// the outcome is reported through PELRORIO_Barrier_BSU_FXDoubleBarrierCompleted.
        /// </summary>
        public void PELRORIO_Barrier_BSU_FXDoubleBarrierAsync(double S, double X, double r, double q, double v, double T, double L, double price, string strCallPut, double O_result, object userState) {
            if ((this.PELRORIO_Barrier_BSU_FXDoubleBarrierOperationCompleted == null)) {
                this.PELRORIO_Barrier_BSU_FXDoubleBarrierOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Barrier_BSU_FXDoubleBarrierOperationCompleted);
            }
            // userState is not part of the SOAP body; it is kept on the client side and returned
            // with the completion.
            this.InvokeAsync("PELRORIO_Barrier_BSU_FXDoubleBarrier", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        L,
                        price,
                        strCallPut,
                        O_result}, this.PELRORIO_Barrier_BSU_FXDoubleBarrierOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the event only if a handler is attached when the call completes; a handler added
        /// after that point does not see this result.
        /// </summary>
        private void OnPELRORIO_Barrier_BSU_FXDoubleBarrierOperationCompleted(object arg) {
            if ((this.PELRORIO_Barrier_BSU_FXDoubleBarrierCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Barrier_BSU_FXDoubleBarrierCompleted(this, new PELRORIO_Barrier_BSU_FXDoubleBarrierCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// BSU variant sent under the _DKIC action; its parameter list matches
        /// PELRORIO_Barrier_BSU_FXDoubleBarrier, so a caller can switch between the two by method
        /// name alone.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Barrier_BSU_FXDoubleBarrier_DKIC", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Barrier_BSU_FXDoubleBarrier_DKIC(double S, double X, double r, double q, double v, double T, double L, double price, string strCallPut, ref double O_result) {
            // The request carries the caller's current O_result as its tenth value, so whatever
            // the variable held before the call reaches the service.
            object[] results = this.Invoke("PELRORIO_Barrier_BSU_FXDoubleBarrier_DKIC", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        L,
                        price,
                        strCallPut,
                        O_result});
            // The ref output is copied before the return code is read, so O_result is overwritten
            // even when the reply code is Db_Error or DB_Unsuccessful.
            O_result = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the BSU DKIC call with a null userState; overlapping calls started this way
        /// cannot be told apart in the completion handler, because all of them carry null.
        /// </summary>
        public void PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICAsync(double S, double X, double r, double q, double v, double T, double L, double price, string strCallPut, double O_result) {
            this.PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICAsync(S, X, r, q, v, T, L, price, strCallPut, O_result, null);
        }
        
        /// <summary>
        /// Takes its callback from PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICOperationCompleted, a
        /// field separate from the non-DKIC BSU one.
        /// </summary>
        public void PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICAsync(double S, double X, double r, double q, double v, double T, double L, double price, string strCallPut, double O_result, object userState) {
            if ((this.PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICOperationCompleted == null)) {
                this.PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Barrier_BSU_FXDoubleBarrier_DKICOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_Barrier_BSU_FXDoubleBarrier_DKIC", new object[] {
                        S,
                        X,
                        r,
                        q,
                        v,
                        T,
                        L,
                        price,
                        strCallPut,
                        O_result}, this.PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion of the BSU DKIC request; the cast relies on arg being the
        /// InvokeCompletedEventArgs that InvokeAsync supplies.
        /// </summary>
        private void OnPELRORIO_Barrier_BSU_FXDoubleBarrier_DKICOperationCompleted(object arg) {
            if ((this.PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompleted(this, new PELRORIO_Barrier_BSU_FXDoubleBarrier_DKICCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Nine-value request with inputs named IR1, IR2, Vol and premium; the single output is
        /// O_UpperBarrier, returned through results[1].
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAI", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAI(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, ref double O_UpperBarrier) {
            // Unlike the barrier pricing calls above, this array has no seventh barrier value and
            // only nine entries, so the ref output sits at index 8 of the request but at index 1
            // of the reply.
            object[] results = this.Invoke("PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAI", new object[] {
                        S,
                        X,
                        IR1,
                        IR2,
                        Vol,
                        T,
                        premium,
                        strCallPut,
                        O_UpperBarrier});
            // For a reply of {Db_Successful, 1.4}, O_UpperBarrier becomes 1.4; with a single ref
            // parameter, only two reply entries are read.
            O_UpperBarrier = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null userState; O_UpperBarrier here is an input value sent with
        /// the request, not a place to receive the answer.
        /// </summary>
        public void PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIAsync(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, double O_UpperBarrier) {
            this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIAsync(S, X, IR1, IR2, Vol, T, premium, strCallPut, O_UpperBarrier, null);
        }
        
        /// <summary>
        /// Queues the UAI request and returns; the result or failure comes later through
        /// PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompleted.
        /// </summary>
        public void PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIAsync(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, double O_UpperBarrier, object userState) {
            if ((this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIOperationCompleted == null)) {
                this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAI", new object[] {
                        S,
                        X,
                        IR1,
                        IR2,
                        Vol,
                        T,
                        premium,
                        strCallPut,
                        O_UpperBarrier}, this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the whole reply to the UAI event args, leaving the extraction of results[0] and
        /// results[1] to that type.
        /// </summary>
        private void OnPELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAIOperationCompleted(object arg) {
            if ((this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompleted(this, new PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same nine inputs and one output as the UAI call; only the action name and the Invoke
        /// name differ, so a caller can swap one for the other without changing its arguments.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAO", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAO(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, ref double O_UpperBarrier) {
            // Invoke blocks until the SOAP reply is parsed; the proxy's Timeout property bounds
            // the wait, and an expired timeout raises a WebException.
            object[] results = this.Invoke("PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAO", new object[] {
                        S,
                        X,
                        IR1,
                        IR2,
                        Vol,
                        T,
                        premium,
                        strCallPut,
                        O_UpperBarrier});
            // The wrapped reply lists the return element first and the ref element second, which
            // gives the indexes 0 and 1 used here.
            O_UpperBarrier = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the UAO call with no userState; as with the other Async overloads, the output
        /// parameter is passed by value.
        /// </summary>
        public void PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOAsync(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, double O_UpperBarrier) {
            this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOAsync(S, X, IR1, IR2, Vol, T, premium, strCallPut, O_UpperBarrier, null);
        }
        
        /// <summary>
        /// Returns right after queuing; the completion callback for UAO is built once and cached in
        /// its own field.
        /// </summary>
        public void PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOAsync(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, double O_UpperBarrier, object userState) {
            if ((this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOOperationCompleted == null)) {
                this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAO", new object[] {
                        S,
                        X,
                        IR1,
                        IR2,
                        Vol,
                        T,
                        premium,
                        strCallPut,
                        O_UpperBarrier}, this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no subscriber to PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompleted, the
        /// completed call is discarded, including any error it carried.
        /// </summary>
        private void OnPELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOOperationCompleted(object arg) {
            if ((this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompleted(this, new PELRORIO_Barrier_BS_Backsolve_UpperBarrier_UAOCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call with the same nine inputs as the upper-barrier calls, returning
        /// O_LowerBarrier; the action name has no Backsolve segment, and Invoke must use that exact
        /// name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Barrier_BS_LowerBarrier_DAO", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Barrier_BS_LowerBarrier_DAO(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, ref double O_LowerBarrier) {
            object[] results = this.Invoke("PELRORIO_Barrier_BS_LowerBarrier_DAO", new object[] {
                        S,
                        X,
                        IR1,
                        IR2,
                        Vol,
                        T,
                        premium,
                        strCallPut,
                        O_LowerBarrier});
            // For a reply of {DB_Unsuccessful, 0.0}, O_LowerBarrier is set to 0.0 and
            // DB_Unsuccessful is returned, so the return code, not the barrier value,
            // distinguishes success from failure.
            O_LowerBarrier = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the DAO call with a null userState; its result is available only in the
        /// completion event.
        /// </summary>
        public void PELRORIO_Barrier_BS_LowerBarrier_DAOAsync(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, double O_LowerBarrier) {
            this.PELRORIO_Barrier_BS_LowerBarrier_DAOAsync(S, X, IR1, IR2, Vol, T, premium, strCallPut, O_LowerBarrier, null);
        }
        
        /// <summary>
        /// Registers PELRORIO_Barrier_BS_LowerBarrier_DAOOperationCompleted on first use, then
        /// queues the nine-value request.
        /// </summary>
        public void PELRORIO_Barrier_BS_LowerBarrier_DAOAsync(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, double O_LowerBarrier, object userState) {
            if ((this.PELRORIO_Barrier_BS_LowerBarrier_DAOOperationCompleted == null)) {
                this.PELRORIO_Barrier_BS_LowerBarrier_DAOOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Barrier_BS_LowerBarrier_DAOOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_Barrier_BS_LowerBarrier_DAO", new object[] {
                        S,
                        X,
                        IR1,
                        IR2,
                        Vol,
                        T,
                        premium,
                        strCallPut,
                        O_LowerBarrier}, this.PELRORIO_Barrier_BS_LowerBarrier_DAOOperationCompleted, userState);
        }
        
        /// <summary>
        /// A failed call sets Error and a cancelled one sets Cancelled in
        /// PELRORIO_Barrier_BS_LowerBarrier_DAOCompleted, instead of throwing on this thread.
        /// </summary>
        private void OnPELRORIO_Barrier_BS_LowerBarrier_DAOOperationCompleted(object arg) {
            if ((this.PELRORIO_Barrier_BS_LowerBarrier_DAOCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Barrier_BS_LowerBarrier_DAOCompleted(this, new PELRORIO_Barrier_BS_LowerBarrier_DAOCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DAI counterpart of the DAO call with identical inputs and output; on the wire the two
        /// differ only in the SOAPAction and wrapper element names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_Barrier_BS_LowerBarrier_DAI", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_Barrier_BS_LowerBarrier_DAI(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, ref double O_LowerBarrier) {
            object[] results = this.Invoke("PELRORIO_Barrier_BS_LowerBarrier_DAI", new object[] {
                        S,
                        X,
                        IR1,
                        IR2,
                        Vol,
                        T,
                        premium,
                        strCallPut,
                        O_LowerBarrier});
            // The unboxing cast needs the reply slot to hold a double; the XML serializer produces
            // one from the response element, whose type follows the ref parameter's double.
            O_LowerBarrier = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the userState overload with null, so completions of concurrent DAI calls
        /// arrive with UserState set to null.
        /// </summary>
        public void PELRORIO_Barrier_BS_LowerBarrier_DAIAsync(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, double O_LowerBarrier) {
            this.PELRORIO_Barrier_BS_LowerBarrier_DAIAsync(S, X, IR1, IR2, Vol, T, premium, strCallPut, O_LowerBarrier, null);
        }
        
        /// <summary>
        /// Queues the DAI request with its own cached callback, separate from the DAO one, so each
        /// operation reports through its own completion event.
        /// </summary>
        public void PELRORIO_Barrier_BS_LowerBarrier_DAIAsync(double S, double X, double IR1, double IR2, double Vol, double T, double premium, string strCallPut, double O_LowerBarrier, object userState) {
            if ((this.PELRORIO_Barrier_BS_LowerBarrier_DAIOperationCompleted == null)) {
                this.PELRORIO_Barrier_BS_LowerBarrier_DAIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_Barrier_BS_LowerBarrier_DAIOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_Barrier_BS_LowerBarrier_DAI", new object[] {
                        S,
                        X,
                        IR1,
                        IR2,
                        Vol,
                        T,
                        premium,
                        strCallPut,
                        O_LowerBarrier}, this.PELRORIO_Barrier_BS_LowerBarrier_DAIOperationCompleted, userState);
        }
        
        /// <summary>
        /// Typed wrapper for the DAI completion; the cast to InvokeCompletedEventArgs matches what
        /// InvokeAsync passes to the callback.
        /// </summary>
        private void OnPELRORIO_Barrier_BS_LowerBarrier_DAIOperationCompleted(object arg) {
            if ((this.PELRORIO_Barrier_BS_LowerBarrier_DAICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_Barrier_BS_LowerBarrier_DAICompleted(this, new PELRORIO_Barrier_BS_LowerBarrier_DAICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Four-value request made of a day count, a year basis, an annualized rate and the
        /// incoming O_IR; the service answers with a return code and the converted rate.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_IR_Annualized2Compounding", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_IR_Annualized2Compounding(double Time_Days, double YearBasis, double IR_Annualized, ref double O_IR) {
            object[] results = this.Invoke("PELRORIO_IR_Annualized2Compounding", new object[] {
                        Time_Days,
                        YearBasis,
                        IR_Annualized,
                        O_IR});
            // For Time_Days 90, YearBasis 360 and a reply of {Db_Successful, 0.0498}, O_IR ends at
            // 0.0498; the proxy does no rate arithmetic itself and only copies the service's
            // figure.
            O_IR = ((double)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the rate conversion asynchronously with a null userState; O_IR is only sent here
        /// and is never updated.
        /// </summary>
        public void PELRORIO_IR_Annualized2CompoundingAsync(double Time_Days, double YearBasis, double IR_Annualized, double O_IR) {
            this.PELRORIO_IR_Annualized2CompoundingAsync(Time_Days, YearBasis, IR_Annualized, O_IR, null);
        }
        
        /// <summary>
        /// Creates PELRORIO_IR_Annualized2CompoundingOperationCompleted on first use and posts the
        /// four values.
        /// </summary>
        public void PELRORIO_IR_Annualized2CompoundingAsync(double Time_Days, double YearBasis, double IR_Annualized, double O_IR, object userState) {
            if ((this.PELRORIO_IR_Annualized2CompoundingOperationCompleted == null)) {
                this.PELRORIO_IR_Annualized2CompoundingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_IR_Annualized2CompoundingOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_IR_Annualized2Compounding", new object[] {
                        Time_Days,
                        YearBasis,
                        IR_Annualized,
                        O_IR}, this.PELRORIO_IR_Annualized2CompoundingOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises PELRORIO_IR_Annualized2CompoundingCompleted with the raw results, in which index
        /// 0 is the return code and index 1 the converted rate.
        /// </summary>
        private void OnPELRORIO_IR_Annualized2CompoundingOperationCompleted(object arg) {
            if ((this.PELRORIO_IR_Annualized2CompoundingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_IR_Annualized2CompoundingCompleted(this, new PELRORIO_IR_Annualized2CompoundingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Twenty values go out: fourteen doubles, the three strings CPFlag, PremSpreadBasedOn and
        /// OptionPremBasedOn, and the current values of the three ref outputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYield", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYield(double SpotRate, double StrikeRate, double FwdDays, double OptionDays, double DepositDays, double YearBasisDepo, double YearBasisAlt, double Vol, double IR1, double IR2, double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, string CPFlag, string PremSpreadBasedOn, string OptionPremBasedOn, ref double O_Premium, ref double O_TotalYield, ref double O_CustomerYield) {
            // Position matters here: O_Premium, O_TotalYield and O_CustomerYield fill request
            // slots 17, 18 and 19 but reply slots 1, 2 and 3.
            object[] results = this.Invoke("PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYield", new object[] {
                        SpotRate,
                        StrikeRate,
                        FwdDays,
                        OptionDays,
                        DepositDays,
                        YearBasisDepo,
                        YearBasisAlt,
                        Vol,
                        IR1,
                        IR2,
                        PremiumSpread,
                        BoardRate,
                        MMSpread,
                        RMMargin,
                        CPFlag,
                        PremSpreadBasedOn,
                        OptionPremBasedOn,
                        O_Premium,
                        O_TotalYield,
                        O_CustomerYield});
            // The ref outputs come back in declaration order after the return code: a reply of
            // {Db_Successful, 2.5, 4.1, 3.6} sets O_Premium to 2.5, O_TotalYield to 4.1 and
            // O_CustomerYield to 3.6.
            O_Premium = ((double)(results[1]));
            O_TotalYield = ((double)(results[2]));
            O_CustomerYield = ((double)(results[3]));
            // The return code is read last, after all three outputs have already been overwritten.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null userState; the three output values given here are sent, but
        /// the caller's variables are left untouched.
        /// </summary>
        public void PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldAsync(double SpotRate, double StrikeRate, double FwdDays, double OptionDays, double DepositDays, double YearBasisDepo, double YearBasisAlt, double Vol, double IR1, double IR2, double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, string CPFlag, string PremSpreadBasedOn, string OptionPremBasedOn, double O_Premium, double O_TotalYield, double O_CustomerYield) {
            this.PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldAsync(SpotRate, StrikeRate, FwdDays, OptionDays, DepositDays, YearBasisDepo, YearBasisAlt, Vol, IR1, IR2, PremiumSpread, BoardRate, MMSpread, RMMargin, CPFlag, PremSpreadBasedOn, OptionPremBasedOn, O_Premium, O_TotalYield, O_CustomerYield, null);
        }
        
        /// <summary>
        /// Non-blocking form; the three outputs and the return code reach the subscriber through
        /// PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompleted.
        /// </summary>
        public void PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldAsync(double SpotRate, double StrikeRate, double FwdDays, double OptionDays, double DepositDays, double YearBasisDepo, double YearBasisAlt, double Vol, double IR1, double IR2, double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, string CPFlag, string PremSpreadBasedOn, string OptionPremBasedOn, double O_Premium, double O_TotalYield, double O_CustomerYield, object userState) {
            // The first call builds the callback; later calls find the field already set and reuse
            // it.
            if ((this.PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldOperationCompleted == null)) {
                this.PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldOperationCompleted);
            }
            // This array must match the blocking method's twenty values in the same order, since
            // both paths use the same SOAP method description.
            this.InvokeAsync("PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYield", new object[] {
                        SpotRate,
                        StrikeRate,
                        FwdDays,
                        OptionDays,
                        DepositDays,
                        YearBasisDepo,
                        YearBasisAlt,
                        Vol,
                        IR1,
                        IR2,
                        PremiumSpread,
                        BoardRate,
                        MMSpread,
                        RMMargin,
                        CPFlag,
                        PremSpreadBasedOn,
                        OptionPremBasedOn,
                        O_Premium,
                        O_TotalYield,
                        O_CustomerYield}, this.PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Error and Cancelled along with Results, so a failed premium request still
        /// raises an event as long as a handler is subscribed.
        /// </summary>
        private void OnPelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldOperationCompleted(object arg) {
            if ((this.PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompleted(this, new PelroRio_Vanilla_Get_FS_PremiumAndEnhancedYieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Seventeen inputs, including the strings CPFlag, CcyPair and AP_User, and three ref
        /// outputs: two double arrays and the strike rate.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PelroRio_Vanilla_Get_BS_Strike_Using_Iterations", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PelroRio_Vanilla_Get_BS_Strike_Using_Iterations(double SpotRate, string CPFlag, double IR1, double IR2, double Vol, double T_settlement, double T_maturity, double FixDepo, double RMMargin, double MMSpread, double PremSpread, double CustomerYield, string CcyPair, double ExpiryDays, double YearBasisDepo, double YearBasisAlt, string AP_User, ref double[] FixingDays, ref double[] ForwardDays, ref double O_StrikeRate) {
            // FixingDays and ForwardDays are sent with their current contents as request values 17
            // and 18, and O_StrikeRate follows as value 19.
            object[] results = this.Invoke("PelroRio_Vanilla_Get_BS_Strike_Using_Iterations", new object[] {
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
                        O_StrikeRate});
            // The caller's array variables are reassigned to the arrays read from the reply, so a
            // reply with three fixing days leaves FixingDays with length 3, whatever length was
            // sent.
            FixingDays = ((double[])(results[1]));
            ForwardDays = ((double[])(results[2]));
            // O_StrikeRate comes from reply slot 3, after the two arrays; the return code at slot
            // 0 is read last.
            O_StrikeRate = ((double)(results[3]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Starts the strike search asynchronously with a null userState; the arrays and
        /// O_StrikeRate passed here go out as inputs only, since none of them is ref in this
        /// overload.
        /// </summary>
        public void PelroRio_Vanilla_Get_BS_Strike_Using_IterationsAsync(double SpotRate, string CPFlag, double IR1, double IR2, double Vol, double T_settlement, double T_maturity, double FixDepo, double RMMargin, double MMSpread, double PremSpread, double CustomerYield, string CcyPair, double ExpiryDays, double YearBasisDepo, double YearBasisAlt, string AP_User, double[] FixingDays, double[] ForwardDays, double O_StrikeRate) {
            this.PelroRio_Vanilla_Get_BS_Strike_Using_IterationsAsync(SpotRate, CPFlag, IR1, IR2, Vol, T_settlement, T_maturity, FixDepo, RMMargin, MMSpread, PremSpread, CustomerYield, CcyPair, ExpiryDays, YearBasisDepo, YearBasisAlt, AP_User, FixingDays, ForwardDays, O_StrikeRate, null);
        }
    }
}
