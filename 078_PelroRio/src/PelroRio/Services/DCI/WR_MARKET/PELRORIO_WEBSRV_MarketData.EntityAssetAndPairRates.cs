/*
 * Client calls to a SOAP market-data service, where each remote operation appears as a blocking
 * method, a pair of Async overloads and a private completion handler. The blocking method packs
 * its arguments, including the current values of ref arguments, into an object array in parameter
 * order and hands it to Invoke. It then reads the reply array: index 0 is the operation's return
 * value and indexes 1 onward are the ref arguments in their declared order. The Async overloads
 * send the same array through InvokeAsync with a per-operation SendOrPostCallback that is created
 * on first use and kept in a field. When the reply arrives, that handler raises the operation's
 * Completed event, so an asynchronous caller gets outputs only from the event and never from its
 * own variables.
 */
namespace PelroRio.Services.DCI.WR_MARKET {
    /// <remarks/>
    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Runs when an asynchronous Tier_Based_Board_Rate call finishes and re-raises the outcome
        /// on that operation's Completed event.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Get_Tier_Based_Board_RateOperationCompleted(object arg) {
            // With no subscriber attached, the finished call's results, including any error it
            // carries, are dropped without notice.
            if ((this.PELRORIO_WEBMTD_Get_Tier_Based_Board_RateCompleted != null)) {
                // The callback parameter is typed object, so this cast depends on InvokeAsync
                // always handing its callback an InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed straight through, so the
                // subscriber sees the reply array, any failure, whether the call was cancelled,
                // and the token it supplied when starting the call.
                this.PELRORIO_WEBMTD_Get_Tier_Based_Board_RateCompleted(this, new PELRORIO_WEBMTD_Get_Tier_Based_Board_RateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetEntityDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetEntityDetails(string appUser, ref System.Data.DataTable dtEntity) {
            // Sends appUser and the caller's current table, because a ref parameter is serialized
            // into the request as well as read back from the reply. If the service answers with a
            // SOAP fault or the transport fails, Invoke throws before the next line runs, and
            // dtEntity keeps the caller's original reference.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetEntityDetails", new object[] {
                        appUser,
                        dtEntity});
            // The table is the only ref parameter, so it is reply index 1; afterwards the caller's
            // variable points at the deserialized table rather than at the one it passed in.
            dtEntity = ((System.Data.DataTable)(results[1]));
            // Index 0 is the operation's Database_Transaction_Response status. It is read after
            // the output so that the caller receives both the status and the table.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetEntityDetailsAsync(string appUser, System.Data.DataTable dtEntity) {
            // Forwards with a null userState. A caller that starts several GetEntityDetails calls
            // this way gets completions that carry no token to tell them apart.
            this.PELRORIO_WEBMTD_GetEntityDetailsAsync(appUser, dtEntity, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetEntityDetailsAsync(string appUser, System.Data.DataTable dtEntity, object userState) {
            // The callback delegate is built once per proxy instance and reused by every later
            // GetEntityDetails async call; it targets this instance's handler, so completions
            // return to this object.
            if ((this.PELRORIO_WEBMTD_GetEntityDetailsOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetEntityDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetEntityDetailsOperationCompleted);
            }
            // Returns without waiting for the reply. dtEntity is a plain value argument here, so
            // the service's table arrives only in the Completed event and never in the caller's
            // variable. The completion is posted through the synchronization context that was
            // current when the call started.
            this.InvokeAsync("PELRORIO_WEBMTD_GetEntityDetails", new object[] {
                        appUser,
                        dtEntity}, this.PELRORIO_WEBMTD_GetEntityDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Same hand-off as the Tier_Based_Board_Rate handler, raising the GetEntityDetails
        /// Completed event with the reply array, error, cancel flag and user state.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetEntityDetailsOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetEntityDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetEntityDetailsCompleted(this, new PELRORIO_WEBMTD_GetEntityDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetAssetDetails_V2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetAssetDetails_V2(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, bool UseProductTradablePair, string sProductID, string sDCDDEN_UseEntityCcyBasisInCalcutions, ref System.Data.DataTable dtAssests) {
            // Differs from PELRORIO_WEBMTD_GetAssetDetails only by
            // sDCDDEN_UseEntityCcyBasisInCalcutions, sent sixth and ahead of the table. With the
            // wrapped literal style, each parameter name becomes an XML element name on the wire,
            // so renaming a parameter here changes the message the service receives.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetAssetDetails_V2", new object[] {
                        EntityId,
                        AssetIdentifier,
                        DepoCcy,
                        UseProductTradablePair,
                        sProductID,
                        sDCDDEN_UseEntityCcyBasisInCalcutions,
                        dtAssests});
            // Only dtAssests comes back, so the reply has two elements. The six by-value inputs
            // are not echoed and stay as the caller passed them.
            dtAssests = ((System.Data.DataTable)(results[1]));
            // The status at index 0 is cast after the table is assigned, so a caller holding the
            // ref variable sees the new table even before it inspects the status.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetAssetDetails_V2Async(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, bool UseProductTradablePair, string sProductID, string sDCDDEN_UseEntityCcyBasisInCalcutions, System.Data.DataTable dtAssests) {
            // Forwards with a null userState, the same way as the other single-call async
            // overloads.
            this.PELRORIO_WEBMTD_GetAssetDetails_V2Async(EntityId, AssetIdentifier, DepoCcy, UseProductTradablePair, sProductID, sDCDDEN_UseEntityCcyBasisInCalcutions, dtAssests, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetAssetDetails_V2Async(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, bool UseProductTradablePair, string sProductID, string sDCDDEN_UseEntityCcyBasisInCalcutions, System.Data.DataTable dtAssests, object userState) {
            // This field is separate from the GetAssetDetails callback field, so completions of
            // the two versions raise their own events and never each other's.
            if ((this.PELRORIO_WEBMTD_GetAssetDetails_V2OperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetAssetDetails_V2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetAssetDetails_V2OperationCompleted);
            }
            // InvokeAsync serializes this array against the blocking method named by its first
            // argument. The seven entries must therefore keep that method's parameter order and
            // types, or values land under the wrong elements.
            this.InvokeAsync("PELRORIO_WEBMTD_GetAssetDetails_V2", new object[] {
                        EntityId,
                        AssetIdentifier,
                        DepoCcy,
                        UseProductTradablePair,
                        sProductID,
                        sDCDDEN_UseEntityCcyBasisInCalcutions,
                        dtAssests}, this.PELRORIO_WEBMTD_GetAssetDetails_V2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the GetAssetDetails_V2 Completed event. A subscriber reads the returned table
        /// from the reply array carried in the event args, because the table passed to the Async
        /// overload is never updated.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetAssetDetails_V2OperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetAssetDetails_V2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetAssetDetails_V2Completed(this, new PELRORIO_WEBMTD_GetAssetDetails_V2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetAssetDetails", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetAssetDetails(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, bool UseProductTradablePair, string sProductID, ref System.Data.DataTable dtAssests) {
            // Six-element request. The table goes out with whatever the caller has in it and is
            // replaced by the service's table on return.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetAssetDetails", new object[] {
                        EntityId,
                        AssetIdentifier,
                        DepoCcy,
                        UseProductTradablePair,
                        sProductID,
                        dtAssests});
            // Reply index 1 is the table, the only ref parameter. Example: a two-element reply
            // [status, table] assigns the table here and returns the status.
            dtAssests = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetAssetDetailsAsync(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, bool UseProductTradablePair, string sProductID, System.Data.DataTable dtAssests) {
            // Passes null as userState, so the completion carries no caller token.
            this.PELRORIO_WEBMTD_GetAssetDetailsAsync(EntityId, AssetIdentifier, DepoCcy, UseProductTradablePair, sProductID, dtAssests, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetAssetDetailsAsync(string EntityId, Asset_Identifier AssetIdentifier, string DepoCcy, bool UseProductTradablePair, string sProductID, System.Data.DataTable dtAssests, object userState) {
            // The delegate is created on the first async GetAssetDetails call and reused
            // afterwards for this instance.
            if ((this.PELRORIO_WEBMTD_GetAssetDetailsOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetAssetDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetAssetDetailsOperationCompleted);
            }
            // Same array layout as the blocking PELRORIO_WEBMTD_GetAssetDetails, since InvokeAsync
            // maps entries to that method's parameters by position.
            this.InvokeAsync("PELRORIO_WEBMTD_GetAssetDetails", new object[] {
                        EntityId,
                        AssetIdentifier,
                        DepoCcy,
                        UseProductTradablePair,
                        sProductID,
                        dtAssests}, this.PELRORIO_WEBMTD_GetAssetDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the GetAssetDetails Completed event with the reply array, any error and the user
        /// state, or does nothing when no handler is attached.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetAssetDetailsOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetAssetDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetAssetDetailsCompleted(this, new PELRORIO_WEBMTD_GetAssetDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetBusinessDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetBusinessDate(long EntityId, string EnableTimeZone, string UseStoredProcedureForTimezone, ref string BusinessDate, ref string LocalDateTime) {
            // EntityId is sent as a long, unlike the string entity ids of the asset calls.
            // BusinessDate and LocalDateTime go out with the caller's current values because they
            // are ref parameters.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetBusinessDate", new object[] {
                        EntityId,
                        EnableTimeZone,
                        UseStoredProcedureForTimezone,
                        BusinessDate,
                        LocalDateTime});
            // The reply has three elements, [status, BusinessDate, LocalDateTime], following the
            // declaration order of the two ref parameters.
            BusinessDate = ((string)(results[1]));
            // LocalDateTime is the second ref parameter and so sits at reply index 2. If the ref
            // parameters were reordered in the signature, these indexes would have to change to
            // match.
            LocalDateTime = ((string)(results[2]));
            // The status is returned last, after both strings have been copied into the caller's
            // variables.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetBusinessDateAsync(long EntityId, string EnableTimeZone, string UseStoredProcedureForTimezone, string BusinessDate, string LocalDateTime) {
            // Forwards with a null userState to the overload that starts the call.
            this.PELRORIO_WEBMTD_GetBusinessDateAsync(EntityId, EnableTimeZone, UseStoredProcedureForTimezone, BusinessDate, LocalDateTime, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetBusinessDateAsync(long EntityId, string EnableTimeZone, string UseStoredProcedureForTimezone, string BusinessDate, string LocalDateTime, object userState) {
            // Builds the GetBusinessDate callback on first use and keeps it in a field for later
            // calls on this instance.
            if ((this.PELRORIO_WEBMTD_GetBusinessDateOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetBusinessDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetBusinessDateOperationCompleted);
            }
            // The two date strings are passed by value here, so the service's dates reach an async
            // caller only through the GetBusinessDate Completed event.
            this.InvokeAsync("PELRORIO_WEBMTD_GetBusinessDate", new object[] {
                        EntityId,
                        EnableTimeZone,
                        UseStoredProcedureForTimezone,
                        BusinessDate,
                        LocalDateTime}, this.PELRORIO_WEBMTD_GetBusinessDateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the finished GetBusinessDate call to subscribers. Results is the same layout the
        /// blocking method reads, with the status at 0 and the two strings at 1 and 2.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetBusinessDateOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetBusinessDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetBusinessDateCompleted(this, new PELRORIO_WEBMTD_GetBusinessDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetCalculatedDates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetCalculatedDates(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, ref string SpotDate, ref string ValueDate, ref string FixingDate, ref string MaturityDate, ref string ExpiryDays, ref string FwdDays, ref string DepositDays) {
            // Fourteen-entry request: seven inputs followed by seven ref strings, all of which are
            // sent with their current values. Tenor and the two settlement values are longs, while
            // TradeDate travels as a string.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetCalculatedDates", new object[] {
                        DepoCcy,
                        AltCcy,
                        BaseCcy,
                        TradeDate,
                        Tenor,
                        DR_Settlement_Date,
                        CR_Settlement_Date,
                        SpotDate,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        ExpiryDays,
                        FwdDays,
                        DepositDays});
            // Reply indexes count only the ref parameters. SpotDate is request entry 7 counting
            // from 0, but reply entry 1, and DepositDays is request entry 13 but reply entry 7,
            // giving an eight-element reply.
            SpotDate = ((string)(results[1]));
            ValueDate = ((string)(results[2]));
            FixingDate = ((string)(results[3]));
            MaturityDate = ((string)(results[4]));
            // ExpiryDays, FwdDays and DepositDays come back as strings, like the dates, so any
            // arithmetic on them needs parsing by the caller.
            ExpiryDays = ((string)(results[5]));
            FwdDays = ((string)(results[6]));
            DepositDays = ((string)(results[7]));
            // The status is returned only after all seven strings have been assigned, so on a
            // normal return every ref variable holds the service's value.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetCalculatedDatesAsync(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, string SpotDate, string ValueDate, string FixingDate, string MaturityDate, string ExpiryDays, string FwdDays, string DepositDays) {
            // Passes null as userState while keeping all fourteen arguments in place.
            this.PELRORIO_WEBMTD_GetCalculatedDatesAsync(DepoCcy, AltCcy, BaseCcy, TradeDate, Tenor, DR_Settlement_Date, CR_Settlement_Date, SpotDate, ValueDate, FixingDate, MaturityDate, ExpiryDays, FwdDays, DepositDays, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetCalculatedDatesAsync(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, long Tenor, long DR_Settlement_Date, long CR_Settlement_Date, string SpotDate, string ValueDate, string FixingDate, string MaturityDate, string ExpiryDays, string FwdDays, string DepositDays, object userState) {
            // Lazily creates the GetCalculatedDates callback, which is then shared by every later
            // async call of this operation on this instance.
            if ((this.PELRORIO_WEBMTD_GetCalculatedDatesOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetCalculatedDatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetCalculatedDatesOperationCompleted);
            }
            // The seven output strings go out by value. After completion they are not updated; the
            // computed dates are in the Completed event's reply array at indexes 1 to 7.
            this.InvokeAsync("PELRORIO_WEBMTD_GetCalculatedDates", new object[] {
                        DepoCcy,
                        AltCcy,
                        BaseCcy,
                        TradeDate,
                        Tenor,
                        DR_Settlement_Date,
                        CR_Settlement_Date,
                        SpotDate,
                        ValueDate,
                        FixingDate,
                        MaturityDate,
                        ExpiryDays,
                        FwdDays,
                        DepositDays}, this.PELRORIO_WEBMTD_GetCalculatedDatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the GetCalculatedDates Completed event, passing through the reply array, error,
        /// cancel flag and user state.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetCalculatedDatesOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetCalculatedDatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetCalculatedDatesCompleted(this, new PELRORIO_WEBMTD_GetCalculatedDatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetPairBidAskRate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetPairBidAskRate(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, ref double O_dblInverseDealRate, ref double O_dblSpotRate, ref double O_formatDecimatRate, ref double O_formatnumberspot) {
            // The four O_ doubles are sent as well as received, since ref parameters are
            // serialized both ways, so whatever the caller holds in them goes into the request.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetPairBidAskRate", new object[] {
                        I_Deposit_Ccy,
                        I_Alternate_Ccy,
                        I_vntEntity_Id,
                        I_strMode,
                        O_dblInverseDealRate,
                        O_dblSpotRate,
                        O_formatDecimatRate,
                        O_formatnumberspot});
            // Reply indexes 1 to 4 follow the four O_ parameters in order, so O_dblInverseDealRate
            // is request entry 4 but reply entry 1. Each double cast is an unboxing, so the reply
            // must carry doubles in these positions.
            O_dblInverseDealRate = ((double)(results[1]));
            O_dblSpotRate = ((double)(results[2]));
            O_formatDecimatRate = ((double)(results[3]));
            O_formatnumberspot = ((double)(results[4]));
            // The status is read last, after all four rates are written back to the caller.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetPairBidAskRateAsync(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, double O_dblInverseDealRate, double O_dblSpotRate, double O_formatDecimatRate, double O_formatnumberspot) {
            // Forwards with a null userState.
            this.PELRORIO_WEBMTD_GetPairBidAskRateAsync(I_Deposit_Ccy, I_Alternate_Ccy, I_vntEntity_Id, I_strMode, O_dblInverseDealRate, O_dblSpotRate, O_formatDecimatRate, O_formatnumberspot, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetPairBidAskRateAsync(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, double O_dblInverseDealRate, double O_dblSpotRate, double O_formatDecimatRate, double O_formatnumberspot, object userState) {
            // Sets up the GetPairBidAskRate callback once and reuses it for later async calls on
            // this instance.
            if ((this.PELRORIO_WEBMTD_GetPairBidAskRateOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetPairBidAskRateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetPairBidAskRateOperationCompleted);
            }
            // Eight-entry request in the blocking method's parameter order. The O_ values here are
            // copies, so results reach the caller only through the Completed event.
            this.InvokeAsync("PELRORIO_WEBMTD_GetPairBidAskRate", new object[] {
                        I_Deposit_Ccy,
                        I_Alternate_Ccy,
                        I_vntEntity_Id,
                        I_strMode,
                        O_dblInverseDealRate,
                        O_dblSpotRate,
                        O_formatDecimatRate,
                        O_formatnumberspot}, this.PELRORIO_WEBMTD_GetPairBidAskRateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the GetPairBidAskRate Completed event, or drops the outcome when no handler is
        /// attached.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetPairBidAskRateOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetPairBidAskRateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetPairBidAskRateCompleted(this, new PELRORIO_WEBMTD_GetPairBidAskRateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactor(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, ref double O_dblInverseDealRate, ref double O_dblSpotRate, ref double O_formatDecimatRate, ref double O_formatnumberspot, ref double O_SpotFactor) {
            // Same request as PELRORIO_WEBMTD_GetPairBidAskRate with O_SpotFactor appended ninth,
            // so the reply grows to six elements.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactor", new object[] {
                        I_Deposit_Ccy,
                        I_Alternate_Ccy,
                        I_vntEntity_Id,
                        I_strMode,
                        O_dblInverseDealRate,
                        O_dblSpotRate,
                        O_formatDecimatRate,
                        O_formatnumberspot,
                        O_SpotFactor});
            O_dblInverseDealRate = ((double)(results[1]));
            O_dblSpotRate = ((double)(results[2]));
            O_formatDecimatRate = ((double)(results[3]));
            O_formatnumberspot = ((double)(results[4]));
            // O_SpotFactor is the fifth ref parameter and therefore sits at reply index 5, after
            // the four rates that share their layout with GetPairBidAskRate.
            O_SpotFactor = ((double)(results[5]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorAsync(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, double O_dblInverseDealRate, double O_dblSpotRate, double O_formatDecimatRate, double O_formatnumberspot, double O_SpotFactor) {
            // Forwards with a null userState to the overload that starts the call.
            this.PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorAsync(I_Deposit_Ccy, I_Alternate_Ccy, I_vntEntity_Id, I_strMode, O_dblInverseDealRate, O_dblSpotRate, O_formatDecimatRate, O_formatnumberspot, O_SpotFactor, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorAsync(string I_Deposit_Ccy, string I_Alternate_Ccy, string I_vntEntity_Id, string I_strMode, double O_dblInverseDealRate, double O_dblSpotRate, double O_formatDecimatRate, double O_formatnumberspot, double O_SpotFactor, object userState) {
            // This operation has its own callback field, separate from the one used by
            // GetPairBidAskRate.
            if ((this.PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorOperationCompleted);
            }
            // Nine entries matching the blocking method's signature by position; the last five are
            // value copies of the output slots.
            this.InvokeAsync("PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactor", new object[] {
                        I_Deposit_Ccy,
                        I_Alternate_Ccy,
                        I_vntEntity_Id,
                        I_strMode,
                        O_dblInverseDealRate,
                        O_dblSpotRate,
                        O_formatDecimatRate,
                        O_formatnumberspot,
                        O_SpotFactor}, this.PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the GetPairBidAskRateWithSpotFactor Completed event with the six-element reply
        /// array when the call completes normally.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorCompleted(this, new PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetPairMidRate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PELRORIO_WEBMTD_GetPairMidRate(string I_strCcy1, string I_strCcy2, double i_strAmount1, string I_strMode, string strCheckGOpair, ref double o_strAmount2, ref double o_strMid_Rate) {
            // Unlike most operations here, the return value is a bool rather than
            // Database_Transaction_Response, so a false reply carries no status member explaining
            // it. The two output doubles are sent with their current values.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetPairMidRate", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        i_strAmount1,
                        I_strMode,
                        strCheckGOpair,
                        o_strAmount2,
                        o_strMid_Rate});
            // o_strAmount2 is reply index 1 and o_strMid_Rate is index 2; both are unboxed as
            // doubles despite their names.
            o_strAmount2 = ((double)(results[1]));
            o_strMid_Rate = ((double)(results[2]));
            // The bool at index 0 is cast last, after both outputs have been written back.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetPairMidRateAsync(string I_strCcy1, string I_strCcy2, double i_strAmount1, string I_strMode, string strCheckGOpair, double o_strAmount2, double o_strMid_Rate) {
            // Passes null as userState.
            this.PELRORIO_WEBMTD_GetPairMidRateAsync(I_strCcy1, I_strCcy2, i_strAmount1, I_strMode, strCheckGOpair, o_strAmount2, o_strMid_Rate, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetPairMidRateAsync(string I_strCcy1, string I_strCcy2, double i_strAmount1, string I_strMode, string strCheckGOpair, double o_strAmount2, double o_strMid_Rate, object userState) {
            // The GetPairMidRate callback is created on the first async call and kept for reuse.
            if ((this.PELRORIO_WEBMTD_GetPairMidRateOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetPairMidRateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetPairMidRateOperationCompleted);
            }
            // Seven entries matching the blocking signature; the two output values are sent as
            // given and are not updated afterwards.
            this.InvokeAsync("PELRORIO_WEBMTD_GetPairMidRate", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        i_strAmount1,
                        I_strMode,
                        strCheckGOpair,
                        o_strAmount2,
                        o_strMid_Rate}, this.PELRORIO_WEBMTD_GetPairMidRateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the GetPairMidRate Completed event; its reply array holds the bool at 0 and the
        /// two doubles at 1 and 2.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetPairMidRateOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetPairMidRateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetPairMidRateCompleted(this, new PELRORIO_WEBMTD_GetPairMidRateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetMaturity", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetMaturity(ref System.Data.DataTable I_dtDealType) {
            // The only argument is the ref table, so the request holds one element and the reply
            // two: the status, then the table.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetMaturity", new object[] {
                        I_dtDealType});
            // The caller's variable is replaced by the service's table; the table passed in is
            // only serialized and left as it was.
            I_dtDealType = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetMaturityAsync(System.Data.DataTable I_dtDealType) {
            // Forwards with a null userState.
            this.PELRORIO_WEBMTD_GetMaturityAsync(I_dtDealType, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetMaturityAsync(System.Data.DataTable I_dtDealType, object userState) {
            // Creates the GetMaturity callback once per instance.
            if ((this.PELRORIO_WEBMTD_GetMaturityOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetMaturityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetMaturityOperationCompleted);
            }
            // The table is sent by value here; the service's table appears only in the Completed
            // event's reply array at index 1.
            this.InvokeAsync("PELRORIO_WEBMTD_GetMaturity", new object[] {
                        I_dtDealType}, this.PELRORIO_WEBMTD_GetMaturityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the GetMaturity Completed event, passing through the reply array, error, cancel
        /// flag and user state.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetMaturityOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetMaturityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetMaturityCompleted(this, new PELRORIO_WEBMTD_GetMaturityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_DepoToSwapPoints", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PELRORIO_WEBMTD_DepoToSwapPoints(double S, double r, double q, double Tenure, double Basis1, double basis2, ref double Return_SwapPoints) {
            // Sends six double inputs and the current Return_SwapPoints. This method does no
            // arithmetic itself, so the swap-point value and the int result both come from the
            // service.
            object[] results = this.Invoke("PELRORIO_WEBMTD_DepoToSwapPoints", new object[] {
                        S,
                        r,
                        q,
                        Tenure,
                        Basis1,
                        basis2,
                        Return_SwapPoints});
            // Return_SwapPoints is the only ref parameter, so it is reply index 1. Example: a
            // reply [0, 0.0125] sets it to 0.0125 and returns 0.
            Return_SwapPoints = ((double)(results[1]));
            // The return value is an int rather than a status enum, so the unboxing requires an
            // int at index 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_DepoToSwapPointsAsync(double S, double r, double q, double Tenure, double Basis1, double basis2, double Return_SwapPoints) {
            // Forwards with a null userState.
            this.PELRORIO_WEBMTD_DepoToSwapPointsAsync(S, r, q, Tenure, Basis1, basis2, Return_SwapPoints, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_DepoToSwapPointsAsync(double S, double r, double q, double Tenure, double Basis1, double basis2, double Return_SwapPoints, object userState) {
            // Builds the DepoToSwapPoints callback on first use.
            if ((this.PELRORIO_WEBMTD_DepoToSwapPointsOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_DepoToSwapPointsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_DepoToSwapPointsOperationCompleted);
            }
            // Seven doubles in the blocking method's order; Return_SwapPoints is a value copy here
            // and is not updated.
            this.InvokeAsync("PELRORIO_WEBMTD_DepoToSwapPoints", new object[] {
                        S,
                        r,
                        q,
                        Tenure,
                        Basis1,
                        basis2,
                        Return_SwapPoints}, this.PELRORIO_WEBMTD_DepoToSwapPointsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the DepoToSwapPoints Completed event when the call finishes.
        /// </summary>
        private void OnPELRORIO_WEBMTD_DepoToSwapPointsOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_DepoToSwapPointsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_DepoToSwapPointsCompleted(this, new PELRORIO_WEBMTD_DepoToSwapPointsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetVolatility", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_GetVolatility(string CcyPair, string OptionType, double Strike, double Spot, double Basis1, double Basis2, double OptionDays, int ForwardDays, string VolatilitySurfaceModel, string VolSourceMode, string UserId, ref string strMsg) {
            // Returns the volatility directly as a double at index 0 instead of a status, so
            // strMsg at index 1 is the only other value the reply carries. ForwardDays is an int
            // while OptionDays is a double, and each is serialized with its own type.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetVolatility", new object[] {
                        CcyPair,
                        OptionType,
                        Strike,
                        Spot,
                        Basis1,
                        Basis2,
                        OptionDays,
                        ForwardDays,
                        VolatilitySurfaceModel,
                        VolSourceMode,
                        UserId,
                        strMsg});
            // strMsg is replaced by the service's string, and its current value is sent in the
            // request as well.
            strMsg = ((string)(results[1]));
            // The double is read last. If Invoke throws, neither strMsg nor a return value is
            // produced.
            return ((double)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetVolatilityAsync(string CcyPair, string OptionType, double Strike, double Spot, double Basis1, double Basis2, double OptionDays, int ForwardDays, string VolatilitySurfaceModel, string VolSourceMode, string UserId, string strMsg) {
            // Forwards to the overload that takes a userState, passing null. As with the other
            // operations, the volatility and strMsg reach an async caller only through the
            // operation's Completed event.
            this.PELRORIO_WEBMTD_GetVolatilityAsync(CcyPair, OptionType, Strike, Spot, Basis1, Basis2, OptionDays, ForwardDays, VolatilitySurfaceModel, VolSourceMode, UserId, strMsg, null);
        }
    }
}
