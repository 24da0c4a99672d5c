/*
 * Calls nine remote SOAP operations for asset, metal currency, settlement, exception and
 * market-rate data through the inherited SoapHttpClientProtocol, and offers each as one blocking
 * method plus two asynchronous overloads. A blocking method packs its arguments, ref values
 * included, into an object array in parameter order and calls Invoke. It then copies results[1]
 * onward back into the ref parameters and returns results[0]. The asynchronous path creates one
 * SendOrPostCallback per operation on first use, caches it, and passes the same array to
 * InvokeAsync. On completion the base class's InvokeCompletedEventArgs is wrapped in an
 * operation-specific args object, raised only if a handler is attached.
 */
namespace PelroRio.Services.DCI.WR_MARKET {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.Data;
    
    
    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute binds the call to document/literal SOAP with wrapped parameters. The
        /// request body is one element named after the operation in the request namespace, with one
        /// child per parameter, and the reply is read from the response namespace. The first
        /// argument is the SOAPAction header value, so changing the action or either namespace
        /// without a matching service change stops requests or replies from matching.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_AdvanceOptionCut", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_AdvanceOptionCut(string EntityID, string ValueDays, ref string AdvancedOptionCut) {
            // Invoke blocks until the reply arrives. It returns an array whose slot 0 is the
            // return value and whose later slots are the ref values in declaration order. The
            // current AdvancedOptionCut is sent too, because ref parameters travel both ways. An
            // error reply (SoapException) or a transport error is thrown from here, so neither the
            // ref parameter nor the return value is set in that case.
            object[] results = this.Invoke("Get_AdvanceOptionCut", new object[] {
                        EntityID,
                        ValueDays,
                        AdvancedOptionCut});
            // Slot 1 holds the only ref value of this operation. For example, a reply of
            // [response, "X"] leaves the caller's AdvancedOptionCut holding "X" whatever it held
            // before. A null element stays null through the string cast.
            AdvancedOptionCut = ((string)(results[1]));
            // Casting slot 0 throws InvalidCastException if it holds another type, and by then the
            // ref write above has already happened.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Here AdvancedOptionCut is passed by value, so the caller's variable is not updated. The
        /// reply's value reaches the caller only through the Get_AdvanceOptionCutCompleted event.
        /// </summary>
        public void Get_AdvanceOptionCutAsync(string EntityID, string ValueDays, string AdvancedOptionCut) {
            // A null userState means calls started through this overload all report the same
            // UserState and cannot be told apart in the handler.
            this.Get_AdvanceOptionCutAsync(EntityID, ValueDays, AdvancedOptionCut, null);
        }
        
        /// <summary>
        /// Returns once the call is queued. The userState comes back unchanged in the completion
        /// event's UserState, and it can be passed to the inherited CancelAsync to cancel this
        /// particular call.
        /// </summary>
        public void Get_AdvanceOptionCutAsync(string EntityID, string ValueDays, string AdvancedOptionCut, object userState) {
            // The delegate is built on the first asynchronous call and cached in a field, so later
            // calls on this client instance reuse one delegate.
            if ((this.Get_AdvanceOptionCutOperationCompleted == null)) {
                this.Get_AdvanceOptionCutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_AdvanceOptionCutOperationCompleted);
            }
            // The operation name and argument order here must match the blocking method's, because
            // the framework uses that method's metadata to build the request. When the call ends,
            // the base class posts the cached callback through the synchronization context that
            // was current when the call started.
            this.InvokeAsync("Get_AdvanceOptionCut", new object[] {
                        EntityID,
                        ValueDays,
                        AdvancedOptionCut}, this.Get_AdvanceOptionCutOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion data as a plain object. If no handler is subscribed to
        /// Get_AdvanceOptionCutCompleted when the call ends, the reply, including any error, is
        /// dropped.
        /// </summary>
        private void OnGet_AdvanceOptionCutOperationCompleted(object arg) {
            if ((this.Get_AdvanceOptionCutCompleted != null)) {
                // The cast holds because the base class passes its InvokeCompletedEventArgs as the
                // callback argument.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the operation-specific
                // args, so a failed call shows up as a non-null Error on the event rather than as
                // a thrown exception.
                this.Get_AdvanceOptionCutCompleted(this, new Get_AdvanceOptionCutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// In wrapped style the parameter names below become the XML element names in the request,
        /// so renaming a parameter changes what the service receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_Metal_CurrencyPair_Details", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_Get_Metal_CurrencyPair_Details(string EntityID, string Cfg_SpecialMetalGroupNameForDCD, string sProductCode, ref System.Data.DataTable dtDetails) {
            // The caller's dtDetails is serialized into the request along with the three strings,
            // and is then replaced from the reply.
            object[] results = this.Invoke("DB_Get_Metal_CurrencyPair_Details", new object[] {
                        EntityID,
                        Cfg_SpecialMetalGroupNameForDCD,
                        sProductCode,
                        dtDetails});
            // The variable is pointed at the table deserialized from slot 1. The table the caller
            // passed is not filled in place, so any other reference to the old table still sees
            // its old rows.
            dtDetails = ((System.Data.DataTable)(results[1]));
            // The response object comes from slot 0 and is returned after the table is assigned,
            // so the caller can inspect both together.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Passes dtDetails by value. The table from the reply is delivered only through
        /// DB_Get_Metal_CurrencyPair_DetailsCompleted.
        /// </summary>
        public void DB_Get_Metal_CurrencyPair_DetailsAsync(string EntityID, string Cfg_SpecialMetalGroupNameForDCD, string sProductCode, System.Data.DataTable dtDetails) {
            this.DB_Get_Metal_CurrencyPair_DetailsAsync(EntityID, Cfg_SpecialMetalGroupNameForDCD, sProductCode, dtDetails, null);
        }
        
        /// <summary>
        /// Several calls of this operation may be in flight at once. Distinct userState values are
        /// what let the handler match each completion to its call.
        /// </summary>
        public void DB_Get_Metal_CurrencyPair_DetailsAsync(string EntityID, string Cfg_SpecialMetalGroupNameForDCD, string sProductCode, System.Data.DataTable dtDetails, object userState) {
            // This cached delegate field is shared by every asynchronous call of this operation on
            // this client instance.
            if ((this.DB_Get_Metal_CurrencyPair_DetailsOperationCompleted == null)) {
                this.DB_Get_Metal_CurrencyPair_DetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_Get_Metal_CurrencyPair_DetailsOperationCompleted);
            }
            // The serializer binds array elements to parameters by position, so swapping EntityID
            // and sProductCode here would send each value under the other's element name.
            this.InvokeAsync("DB_Get_Metal_CurrencyPair_Details", new object[] {
                        EntityID,
                        Cfg_SpecialMetalGroupNameForDCD,
                        sProductCode,
                        dtDetails}, this.DB_Get_Metal_CurrencyPair_DetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The handler runs only if DB_Get_Metal_CurrencyPair_DetailsCompleted has a subscriber
        /// when the call completes, not when it started.
        /// </summary>
        private void OnDB_Get_Metal_CurrencyPair_DetailsOperationCompleted(object arg) {
            if ((this.DB_Get_Metal_CurrencyPair_DetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The wrapped Results array keeps the blocking layout: Results[0] is the response
                // and Results[1] is the returned table.
                this.DB_Get_Metal_CurrencyPair_DetailsCompleted(this, new DB_Get_Metal_CurrencyPair_DetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation has a single parameter, a ref DataTable that is both request content and
        /// the reply's output.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_Metal_Currency", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_Get_Metal_Currency(ref System.Data.DataTable dtAsset) {
            // The request array has one element, so the reply array is read as two slots: the
            // response and the table.
            object[] results = this.Invoke("DB_Get_Metal_Currency", new object[] {
                        dtAsset});
            // If slot 1 holds something other than a DataTable, the cast throws
            // InvalidCastException before the return value is read.
            dtAsset = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Overload with a null user state. The caller's dtAsset is sent but is not replaced on
        /// this path.
        /// </summary>
        public void DB_Get_Metal_CurrencyAsync(System.Data.DataTable dtAsset) {
            this.DB_Get_Metal_CurrencyAsync(dtAsset, null);
        }
        
        public void DB_Get_Metal_CurrencyAsync(System.Data.DataTable dtAsset, object userState) {
            // Built once and reused for every later DB_Get_Metal_Currency asynchronous call on
            // this instance.
            if ((this.DB_Get_Metal_CurrencyOperationCompleted == null)) {
                this.DB_Get_Metal_CurrencyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_Get_Metal_CurrencyOperationCompleted);
            }
            // Sends the single table argument, and reports completion through
            // OnDB_Get_Metal_CurrencyOperationCompleted.
            this.InvokeAsync("DB_Get_Metal_Currency", new object[] {
                        dtAsset}, this.DB_Get_Metal_CurrencyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base-class completion into the DB_Get_Metal_CurrencyCompleted event, with this
        /// client as the sender.
        /// </summary>
        private void OnDB_Get_Metal_CurrencyOperationCompleted(object arg) {
            if ((this.DB_Get_Metal_CurrencyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DB_Get_Metal_CurrencyCompleted(this, new DB_Get_Metal_CurrencyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The Asset_Identifier argument is serialized by XmlSerializer as a nested element
        /// alongside the three strings and the ref table.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetAllAssetDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetAllAssetDetails(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, string sDCDDEN_UseEntityCcyBasisInCalcutions, ref System.Data.DataTable dtAssests) {
            // Five arguments go out in declaration order. Only dtAssests comes back, so the reply
            // array has two slots.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetAllAssetDetails", new object[] {
                        EntityId,
                        AssetIdentifier,
                        DepoCcy,
                        sDCDDEN_UseEntityCcyBasisInCalcutions,
                        dtAssests});
            // dtAssests now refers to the table from slot 1, whatever table or null it held
            // before.
            dtAssests = ((System.Data.DataTable)(results[1]));
            // The Database_Transaction_Response is the return value, while the asset rows
            // themselves are in dtAssests.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void PELRORIO_WEBMTD_GetAllAssetDetailsAsync(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, string sDCDDEN_UseEntityCcyBasisInCalcutions, System.Data.DataTable dtAssests) {
            // Forwards all five inputs with a null user state.
            this.PELRORIO_WEBMTD_GetAllAssetDetailsAsync(EntityId, AssetIdentifier, DepoCcy, sDCDDEN_UseEntityCcyBasisInCalcutions, dtAssests, null);
        }
        
        /// <summary>
        /// Starts the asset query without blocking. The returned table is reachable only through
        /// PELRORIO_WEBMTD_GetAllAssetDetailsCompleted.
        /// </summary>
        public void PELRORIO_WEBMTD_GetAllAssetDetailsAsync(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, string sDCDDEN_UseEntityCcyBasisInCalcutions, System.Data.DataTable dtAssests, object userState) {
            if ((this.PELRORIO_WEBMTD_GetAllAssetDetailsOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetAllAssetDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetAllAssetDetailsOperationCompleted);
            }
            // The argument order matches the blocking method exactly, with AssetIdentifier in the
            // second position.
            this.InvokeAsync("PELRORIO_WEBMTD_GetAllAssetDetails", new object[] {
                        EntityId,
                        AssetIdentifier,
                        DepoCcy,
                        sDCDDEN_UseEntityCcyBasisInCalcutions,
                        dtAssests}, this.PELRORIO_WEBMTD_GetAllAssetDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises PELRORIO_WEBMTD_GetAllAssetDetailsCompleted when a handler is attached; otherwise
        /// the result is discarded.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetAllAssetDetailsOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetAllAssetDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetAllAssetDetailsCompleted(this, new PELRORIO_WEBMTD_GetAllAssetDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a book name and reports its value through a ref string rather than inside the
        /// response object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_GetCrSettlementDaysMappedToBook", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response DB_GetCrSettlementDaysMappedToBook(string sBookName, ref string sCrSettlementDays) {
            // Both sBookName and the current sCrSettlementDays are sent, and the reply carries the
            // response plus the string.
            object[] results = this.Invoke("DB_GetCrSettlementDaysMappedToBook", new object[] {
                        sBookName,
                        sCrSettlementDays});
            // The settlement-days value stays a string as received. Nothing is parsed here, so any
            // conversion to a number is the caller's work.
            sCrSettlementDays = ((string)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void DB_GetCrSettlementDaysMappedToBookAsync(string sBookName, string sCrSettlementDays) {
            // Null user state; sCrSettlementDays is passed by value, so the caller's variable is
            // left unchanged.
            this.DB_GetCrSettlementDaysMappedToBookAsync(sBookName, sCrSettlementDays, null);
        }
        
        public void DB_GetCrSettlementDaysMappedToBookAsync(string sBookName, string sCrSettlementDays, object userState) {
            // Lazily creates the cached callback for this operation.
            if ((this.DB_GetCrSettlementDaysMappedToBookOperationCompleted == null)) {
                this.DB_GetCrSettlementDaysMappedToBookOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_GetCrSettlementDaysMappedToBookOperationCompleted);
            }
            // The two arguments are sent in the same order as the blocking call.
            this.InvokeAsync("DB_GetCrSettlementDaysMappedToBook", new object[] {
                        sBookName,
                        sCrSettlementDays}, this.DB_GetCrSettlementDaysMappedToBookOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion to DB_GetCrSettlementDaysMappedToBookCompleted if anyone is
        /// subscribed.
        /// </summary>
        private void OnDB_GetCrSettlementDaysMappedToBookOperationCompleted(object arg) {
            if ((this.DB_GetCrSettlementDaysMappedToBookCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DB_GetCrSettlementDaysMappedToBookCompleted(this, new DB_GetCrSettlementDaysMappedToBookCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the neighbouring operations, this one returns a plain bool and reports a second
        /// bool through blnflag, so there is no response object to inspect.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolve", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolve(string DataType, string Data_Value, ref bool blnflag) {
            // blnflag's current value is sent with DataType and Data_Value, so the reply has two
            // bool slots.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolve", new object[] {
                        DataType,
                        Data_Value,
                        blnflag});
            // This is an unboxing cast: slot 1 must hold a boxed bool, or InvalidCastException is
            // thrown before the return value is read.
            blnflag = ((bool)(results[1]));
            // Slot 0 is the method's own result, separate from blnflag. For example, a reply
            // [true, false] returns true and leaves blnflag false.
            return ((bool)(results[0]));
        }
        
        public void PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveAsync(string DataType, string Data_Value, bool blnflag) {
            // Null user state; blnflag is passed by value, so the second bool from the reply
            // arrives only in the completion event.
            this.PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveAsync(DataType, Data_Value, blnflag, null);
        }
        
        public void PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveAsync(string DataType, string Data_Value, bool blnflag, object userState) {
            // The delegate is cached after the first call.
            if ((this.PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveOperationCompleted);
            }
            // DataType, Data_Value and blnflag go out in the same order as the blocking call.
            this.InvokeAsync("PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolve", new object[] {
                        DataType,
                        Data_Value,
                        blnflag}, this.PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveCompleted, whose Results[0]
        /// and Results[1] mirror the return value and blnflag.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveCompleted(this, new PELRORIO_WEBMTD_GetCommonDataPairstoRestrictBackSolveCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The fifteen inputs are all strings, including numeric-looking ones such as Notional,
        /// Tenor and CalculatedYield, so their number formatting is fixed by the caller before this
        /// call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetExceptionsForProduct", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetExceptionsForProduct(string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string CounterpartyCode, string BookName, string DealerName, string CustomerName, string CustomerGroup, string CustomerType, string EntityID, string Accredited_Investor_YN, string ProductCode, ref string Return_MessageReason, ref string Return_Password, ref string Return_msg) {
            // All eighteen values go out in declaration order, and the three ref strings come last
            // with their current contents.
            object[] results = this.Invoke("GetExceptionsForProduct", new object[] {
                        DepoCcy,
                        AltCcy,
                        Notional,
                        Tenor,
                        CalculatedYield,
                        EnteredDelta,
                        CounterpartyCode,
                        BookName,
                        DealerName,
                        CustomerName,
                        CustomerGroup,
                        CustomerType,
                        EntityID,
                        Accredited_Investor_YN,
                        ProductCode,
                        Return_MessageReason,
                        Return_Password,
                        Return_msg});
            // The three outputs come back in slots 1 to 3 in the order of the ref parameters. A
            // reply [resp, "r", "p", "m"] sets Return_MessageReason to "r", Return_Password to "p"
            // and Return_msg to "m".
            Return_MessageReason = ((string)(results[1]));
            Return_Password = ((string)(results[2]));
            Return_msg = ((string)(results[3]));
            // The response is read after all three strings are assigned.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetExceptionsForProductAsync(string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string CounterpartyCode, string BookName, string DealerName, string CustomerName, string CustomerGroup, string CustomerType, string EntityID, string Accredited_Investor_YN, string ProductCode, string Return_MessageReason, string Return_Password, string Return_msg) {
            // Passes the three output strings by value with a null user state. Their new values
            // appear only in GetExceptionsForProductCompleted.
            this.GetExceptionsForProductAsync(DepoCcy, AltCcy, Notional, Tenor, CalculatedYield, EnteredDelta, CounterpartyCode, BookName, DealerName, CustomerName, CustomerGroup, CustomerType, EntityID, Accredited_Investor_YN, ProductCode, Return_MessageReason, Return_Password, Return_msg, null);
        }
        
        public void GetExceptionsForProductAsync(string DepoCcy, string AltCcy, string Notional, string Tenor, string CalculatedYield, string EnteredDelta, string CounterpartyCode, string BookName, string DealerName, string CustomerName, string CustomerGroup, string CustomerType, string EntityID, string Accredited_Investor_YN, string ProductCode, string Return_MessageReason, string Return_Password, string Return_msg, object userState) {
            // The cached delegate is shared by all GetExceptionsForProduct asynchronous calls on
            // this instance.
            if ((this.GetExceptionsForProductOperationCompleted == null)) {
                this.GetExceptionsForProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExceptionsForProductOperationCompleted);
            }
            // The order of these eighteen elements must stay identical to the blocking method's
            // parameter list, or values bind to the wrong element names.
            this.InvokeAsync("GetExceptionsForProduct", new object[] {
                        DepoCcy,
                        AltCcy,
                        Notional,
                        Tenor,
                        CalculatedYield,
                        EnteredDelta,
                        CounterpartyCode,
                        BookName,
                        DealerName,
                        CustomerName,
                        CustomerGroup,
                        CustomerType,
                        EntityID,
                        Accredited_Investor_YN,
                        ProductCode,
                        Return_MessageReason,
                        Return_Password,
                        Return_msg}, this.GetExceptionsForProductOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetExceptionsForProductCompleted with Results[1] to Results[3] holding the three
        /// strings.
        /// </summary>
        private void OnGetExceptionsForProductOperationCompleted(object arg) {
            if ((this.GetExceptionsForProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExceptionsForProductCompleted(this, new GetExceptionsForProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a QECapture deal by ref together with two strings, so the deal returned by the
        /// service replaces the caller's object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetExceptionsDCD", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetExceptionsDCD(string EnableMultiEntity, string I_vntEntity_Id, ref QECapture deal, ref string Return_MessageReason, ref string Return_Password) {
            // The deal is serialized into the request along with its current state, and the two
            // ref strings follow it.
            object[] results = this.Invoke("GetExceptionsDCD", new object[] {
                        EnableMultiEntity,
                        I_vntEntity_Id,
                        deal,
                        Return_MessageReason,
                        Return_Password});
            // deal now points at a newly deserialized QECapture. Changes are not merged into the
            // object the caller passed, and other references to the old deal keep its old state.
            deal = ((QECapture)(results[1]));
            // Slots 2 and 3 hold the two strings, in the same order as the ref parameters.
            Return_MessageReason = ((string)(results[2]));
            Return_Password = ((string)(results[3]));
            // If any cast above throws, the ref parameters assigned before it have already
            // changed.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void GetExceptionsDCDAsync(string EnableMultiEntity, string I_vntEntity_Id, QECapture deal, string Return_MessageReason, string Return_Password) {
            // Null user state; the deal and strings are passed by value, so the returned deal
            // comes only through GetExceptionsDCDCompleted.
            this.GetExceptionsDCDAsync(EnableMultiEntity, I_vntEntity_Id, deal, Return_MessageReason, Return_Password, null);
        }
        
        public void GetExceptionsDCDAsync(string EnableMultiEntity, string I_vntEntity_Id, QECapture deal, string Return_MessageReason, string Return_Password, object userState) {
            // Creates the completion delegate on first use.
            if ((this.GetExceptionsDCDOperationCompleted == null)) {
                this.GetExceptionsDCDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExceptionsDCDOperationCompleted);
            }
            // The five arguments are sent in the blocking method's order, with the deal in the
            // third position.
            this.InvokeAsync("GetExceptionsDCD", new object[] {
                        EnableMultiEntity,
                        I_vntEntity_Id,
                        deal,
                        Return_MessageReason,
                        Return_Password}, this.GetExceptionsDCDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards to GetExceptionsDCDCompleted, where Results[1] is the returned deal.
        /// </summary>
        private void OnGetExceptionsDCDOperationCompleted(object arg) {
            if ((this.GetExceptionsDCDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetExceptionsDCDCompleted(this, new GetExceptionsDCDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This is the widest operation in this client: sixty parameters, twenty-seven of them ref
        /// arrays or ref doubles, with an int result instead of a response object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetMarketRates_FromVolQuery", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PELRORIO_WEBMTD_GetMarketRates_FromVolQuery(string VolType, string TSDFlag, string CcyPair, string CPFlag, string BSFlag, 
                string SDFlag, ref double[] SDValue, double ExpiryDays, double S0, ref double[] IR1, 
                ref double[] IR2, double CcyBasis1, double CcyBasis2, string Vol_InterpolationMethod, string IR_InterpolationMethod, 
                string ActivateFlag, ref double[] FixingDays, ref double[] ForwardDays, double StrikeCount, ref double[] TdCall, 
                ref double[] TFdCall, ref double[] ATM, ref double[] TFdPut, ref double[] TdPut, string BidAsk_ATMVol_Spread, 
                ref double[] O_MidVol, ref double[] O_BidVol, ref double[] O_AskVol, ref double[] O_MidPrem, ref double[] O_BidPrem, 
                ref double[] O_AskPrem, ref double[] Raw_Delta, ref double[] Market_Delta, ref double[] Gamma, ref double[] Vega, 
                string PremCcy, string DeltaCcy, ref double PremCcy_Position, ref double DeltaCcy_Position, ref double[] DailyVol, 
                ref double[] PeriodVol, string DBUser, string DBPassword, string DBType, string APUser, string APPassword, 
                string APMode, string APPath, string SSTime, string SSIP, string SSOS, string ID_1, string ID_2, 
                string ID_3_StalenessCheck, ref double Misc1, ref double Misc2, ref double Rate_Interpolation_Basis, string DCD_INI_PATH, string LOG_PATH, 
                string LegType) {
            // All sixty values are sent in declaration order, including the current contents of
            // every ref array, so passing large pre-filled arrays makes the request larger.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetMarketRates_FromVolQuery", new object[] {
                        VolType,
                        TSDFlag,
                        CcyPair,
                        CPFlag,
                        BSFlag,
                        SDFlag,
                        SDValue,
                        ExpiryDays,
                        S0,
                        IR1,
                        IR2,
                        CcyBasis1,
                        CcyBasis2,
                        Vol_InterpolationMethod,
                        IR_InterpolationMethod,
                        ActivateFlag,
                        FixingDays,
                        ForwardDays,
                        StrikeCount,
                        TdCall,
                        TFdCall,
                        ATM,
                        TFdPut,
                        TdPut,
                        BidAsk_ATMVol_Spread,
                        O_MidVol,
                        O_BidVol,
                        O_AskVol,
                        O_MidPrem,
                        O_BidPrem,
                        O_AskPrem,
                        Raw_Delta,
                        Market_Delta,
                        Gamma,
                        Vega,
                        PremCcy,
                        DeltaCcy,
                        PremCcy_Position,
                        DeltaCcy_Position,
                        DailyVol,
                        PeriodVol,
                        DBUser,
                        DBPassword,
                        DBType,
                        APUser,
                        APPassword,
                        APMode,
                        APPath,
                        SSTime,
                        SSIP,
                        SSOS,
                        ID_1,
                        ID_2,
                        ID_3_StalenessCheck,
                        Misc1,
                        Misc2,
                        Rate_Interpolation_Basis,
                        DCD_INI_PATH,
                        LOG_PATH,
                        LegType});
            // Slots 1 to 27 follow only the ref parameters, in declaration order, and skip every
            // by-value input. SDValue is slot 1, IR1 slot 2, and so on up to
            // Rate_Interpolation_Basis at slot 27, so a reply with fewer than 28 elements throws
            // IndexOutOfRangeException.
            SDValue = ((double[])(results[1]));
            IR1 = ((double[])(results[2]));
            IR2 = ((double[])(results[3]));
            FixingDays = ((double[])(results[4]));
            ForwardDays = ((double[])(results[5]));
            // TdCall is the sixth ref parameter, so it reads slot 6 even though it is the
            // twentieth parameter overall.
            TdCall = ((double[])(results[6]));
            TFdCall = ((double[])(results[7]));
            ATM = ((double[])(results[8]));
            TFdPut = ((double[])(results[9]));
            TdPut = ((double[])(results[10]));
            // The arrays are replaced rather than copied into, so each output array's length is
            // whatever the reply contains, not the length the caller passed.
            O_MidVol = ((double[])(results[11]));
            O_BidVol = ((double[])(results[12]));
            O_AskVol = ((double[])(results[13]));
            O_MidPrem = ((double[])(results[14]));
            O_BidPrem = ((double[])(results[15]));
            O_AskPrem = ((double[])(results[16]));
            Raw_Delta = ((double[])(results[17]));
            Market_Delta = ((double[])(results[18]));
            Gamma = ((double[])(results[19]));
            Vega = ((double[])(results[20]));
            // Slots 21 and 22 are scalar doubles between the array outputs. Their casts unbox, so
            // an element of another type throws InvalidCastException, leaving the later ref
            // parameters unassigned while the earlier ones are already set.
            PremCcy_Position = ((double)(results[21]));
            DeltaCcy_Position = ((double)(results[22]));
            DailyVol = ((double[])(results[23]));
            PeriodVol = ((double[])(results[24]));
            // Misc1, Misc2 and Rate_Interpolation_Basis are the last three outputs, in slots 25 to
            // 27.
            Misc1 = ((double)(results[25]));
            Misc2 = ((double)(results[26]));
            Rate_Interpolation_Basis = ((double)(results[27]));
            // The int in slot 0 is read last, after every ref parameter has been overwritten.
            return ((int)(results[0]));
        }
        
        public void PELRORIO_WEBMTD_GetMarketRates_FromVolQueryAsync(string VolType, string TSDFlag, string CcyPair, string CPFlag, string BSFlag, string SDFlag, double[] SDValue, double ExpiryDays, double S0, double[] IR1, double[] IR2, double CcyBasis1, double CcyBasis2, string Vol_InterpolationMethod, string IR_InterpolationMethod, string ActivateFlag, double[] FixingDays, double[] ForwardDays, double StrikeCount, double[] TdCall, double[] TFdCall, double[] ATM, double[] TFdPut, double[] TdPut, string BidAsk_ATMVol_Spread, double[] O_MidVol, double[] O_BidVol, double[] O_AskVol, double[] O_MidPrem, double[] O_BidPrem, double[] O_AskPrem, double[] Raw_Delta, double[] Market_Delta, double[] Gamma, double[] Vega, string PremCcy, string DeltaCcy, double PremCcy_Position, double DeltaCcy_Position, double[] DailyVol, double[] PeriodVol, string DBUser, string DBPassword, string DBType, string APUser, string APPassword, string APMode, string APPath, string SSTime, string SSIP, string SSOS, string ID_1, string ID_2, string ID_3_StalenessCheck, double Misc1, double Misc2, double Rate_Interpolation_Basis, string DCD_INI_PATH, string LOG_PATH, string LegType) {
            // Forwards all sixty values with a null user state. The ref arrays are passed by
            // value, so the outputs reach the caller only through
            // PELRORIO_WEBMTD_GetMarketRates_FromVolQueryCompleted.
            this.PELRORIO_WEBMTD_GetMarketRates_FromVolQueryAsync(VolType, TSDFlag, CcyPair, CPFlag, BSFlag, SDFlag, SDValue, ExpiryDays, S0, IR1, IR2, CcyBasis1, CcyBasis2, Vol_InterpolationMethod, IR_InterpolationMethod, ActivateFlag, FixingDays, ForwardDays, StrikeCount, TdCall, TFdCall, ATM, TFdPut, TdPut, BidAsk_ATMVol_Spread, O_MidVol, O_BidVol, O_AskVol, O_MidPrem, O_BidPrem, O_AskPrem, Raw_Delta, Market_Delta, Gamma, Vega, PremCcy, DeltaCcy, PremCcy_Position, DeltaCcy_Position, DailyVol, PeriodVol, DBUser, DBPassword, DBType, APUser, APPassword, APMode, APPath, SSTime, SSIP, SSOS, ID_1, ID_2, ID_3_StalenessCheck, Misc1, Misc2, Rate_Interpolation_Basis, DCD_INI_PATH, LOG_PATH, LegType, null);
        }
        
        /// <summary>
        /// Starts the market-rate call without blocking, with userState identifying this call in
        /// the completion event.
        /// </summary>
        public void PELRORIO_WEBMTD_GetMarketRates_FromVolQueryAsync(string VolType, string TSDFlag, string CcyPair, string CPFlag, string BSFlag, string SDFlag, double[] SDValue, double ExpiryDays, double S0, double[] IR1, double[] IR2, double CcyBasis1, double CcyBasis2, string Vol_InterpolationMethod, string IR_InterpolationMethod, string ActivateFlag, double[] FixingDays, double[] ForwardDays, double StrikeCount, double[] TdCall, double[] TFdCall, double[] ATM, double[] TFdPut, double[] TdPut, string BidAsk_ATMVol_Spread, double[] O_MidVol, double[] O_BidVol, double[] O_AskVol, double[] O_MidPrem, double[] O_BidPrem, double[] O_AskPrem, double[] Raw_Delta, double[] Market_Delta, double[] Gamma, double[] Vega, string PremCcy, string DeltaCcy, double PremCcy_Position, double DeltaCcy_Position, double[] DailyVol, double[] PeriodVol, string DBUser, string DBPassword, string DBType, string APUser, string APPassword, string APMode, string APPath, string SSTime, string SSIP, string SSOS, string ID_1, string ID_2, string ID_3_StalenessCheck, double Misc1, double Misc2, double Rate_Interpolation_Basis, string DCD_INI_PATH, string LOG_PATH, string LegType, object userState) {
            if ((this.PELRORIO_WEBMTD_GetMarketRates_FromVolQueryOperationCompleted == null)) {
                // The delegate is created once per client instance and reused for every later call
                // of this operation.
                this.PELRORIO_WEBMTD_GetMarketRates_FromVolQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetMarketRates_FromVolQueryOperationCompleted);
            }
            // This sixty-element ordering must match the blocking call; reordering one without the
            // other binds values to the wrong parameter names.
            this.InvokeAsync("PELRORIO_WEBMTD_GetMarketRates_FromVolQuery", new object[] {
                        VolType,
                        TSDFlag,
                        CcyPair,
                        CPFlag,
                        BSFlag,
                        SDFlag,
                        SDValue,
                        ExpiryDays,
                        S0,
                        IR1,
                        IR2,
                        CcyBasis1,
                        CcyBasis2,
                        Vol_InterpolationMethod,
                        IR_InterpolationMethod,
                        ActivateFlag,
                        FixingDays,
                        ForwardDays,
                        StrikeCount,
                        TdCall,
                        TFdCall,
                        ATM,
                        TFdPut,
                        TdPut,
                        BidAsk_ATMVol_Spread,
                        O_MidVol,
                        O_BidVol,
                        O_AskVol,
                        O_MidPrem,
                        O_BidPrem,
                        O_AskPrem,
                        Raw_Delta,
                        Market_Delta,
                        Gamma,
                        Vega,
                        PremCcy,
                        DeltaCcy,
                        PremCcy_Position,
                        DeltaCcy_Position,
                        DailyVol,
                        PeriodVol,
                        DBUser,
                        DBPassword,
                        DBType,
                        APUser,
                        APPassword,
                        APMode,
                        APPath,
                        SSTime,
                        SSIP,
                        SSOS,
                        ID_1,
                        ID_2,
                        ID_3_StalenessCheck,
                        Misc1,
                        Misc2,
                        Rate_Interpolation_Basis,
                        DCD_INI_PATH,
                        LOG_PATH,
                        LegType}, this.PELRORIO_WEBMTD_GetMarketRates_FromVolQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the base class posts completion, and does nothing if no handler is subscribed.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetMarketRates_FromVolQueryOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetMarketRates_FromVolQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // In the event args the outputs keep the blocking layout: Results[0] is the int
                // and Results[1] to Results[27] are the ref values.
                this.PELRORIO_WEBMTD_GetMarketRates_FromVolQueryCompleted(this, new PELRORIO_WEBMTD_GetMarketRates_FromVolQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
